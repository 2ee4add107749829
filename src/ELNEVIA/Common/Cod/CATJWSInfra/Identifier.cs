namespace com.quavanex.catjwsinfra
{
	/**
	 * Identifies an object.
	 */
	public class Identifier
	{
		public string externalIdentifier;
	}
}
