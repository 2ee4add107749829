namespace com.quavanex.pprgenericws
{
	/**
	 * Holds the class identifiers given back by a service.
	 */
	public class ClassIdentifierArrayHolder
	{
		public ClassIdentifier[] value;
	}
}
