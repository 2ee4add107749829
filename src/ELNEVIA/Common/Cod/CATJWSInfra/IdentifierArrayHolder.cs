namespace com.quavanex.catjwsinfra
{
	/**
	 * Holds the identifiers given back by a service.
	 */
	public class IdentifierArrayHolder
	{
		public Identifier[] value;
	}
}
