namespace com.quavanex.pprgenericws
{
	/**
	 * A class and the extensions read with it.
	 */
	public class ClassAndExtensions
	{
		public ClassIdentifier type;
		public ClassIdentifier[] extensions;
	}
}
