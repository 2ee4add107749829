namespace com.quavanex.pprgenericws
{
	/**
	 * Identifies a class of the data model.
	 */
	public class ClassIdentifier
	{
		public string internalIdentifier;
		public string externalIdentifier;
		public string name;
	}
}
