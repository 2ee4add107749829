namespace com.quavanex.pprgenericws.pprvisualdef
{
	/**
	 * Holds a display definition given back by a service.
	 */
	public class PPRDisplayDefinitionHolder
	{
		public PPRDisplayDefinition value;
	}
}
