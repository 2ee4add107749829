namespace com.quavanex.pprgenericws
{
	/**
	 * A package: a fragment of the data model.
	 */
	public class PackageDefinition
	{
		public string externalIdentifier;
		public string internalIdentifier;
		public string name;
	}
}
