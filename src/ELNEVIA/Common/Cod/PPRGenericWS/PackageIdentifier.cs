namespace com.quavanex.pprgenericws
{
	/**
	 * Identifies a package.
	 */
	public class PackageIdentifier
	{
		public string internalIdentifier;
	}
}
