namespace com.quavanex.pprgenericws
{
	/**
	 * Holds the package definitions given back by a service.
	 */
	public class PackageDefinitionArrayHolder
	{
		public PackageDefinition[] value;
	}
}
