namespace com.quavanex.pprgenericws
{
	/**
	 * Selects objects of a class with a where clause, and their attributes.
	 */
	public class SelectExpression
	{
		public ClassIdentifier type;
		public string whereClause;
		public SelectClause selectClause;
	}
}
