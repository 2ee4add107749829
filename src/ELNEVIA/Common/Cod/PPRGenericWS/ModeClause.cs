namespace com.quavanex.pprgenericws
{
	/**
	 * The mode of an attribute definition request.
	 */
	public class ModeClause
	{
	}
}
