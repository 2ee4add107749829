namespace com.quavanex.pprgenericws.pprvisualdef
{
	/**
	 * Pairs the attributes of a class with their display behaviors, in the same order.
	 */
	public class PPRDisplayDefinition
	{
		public string classIdentifier;
		public string[] attributeIdentifiers;
		public string[] displayBehaviors;
	}
}
