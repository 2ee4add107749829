namespace com.quavanex.pprgenericws
{
	/**
	 * The attributes to select.
	 */
	public class SelectClause
	{
		public string[] attributes;
	}
}
