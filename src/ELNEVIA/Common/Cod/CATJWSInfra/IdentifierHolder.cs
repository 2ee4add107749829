namespace com.quavanex.catjwsinfra
{
	/**
	 * Holds an identifier given back by a service.
	 */
	public class IdentifierHolder
	{
		public Identifier value;
	}
}
