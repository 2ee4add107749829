namespace com.quavanex.pprgenericws.pprvisualdef
{
	/**
	 * Holds the display definitions given back by a service.
	 */
	public class PPRDisplayDefinitionArrayHolder
	{
		public PPRDisplayDefinition[] value;
	}
}
