namespace com.quavanex.pprgenericws
{
	/**
	 * Holds the MIME information given back by a service.
	 */
	public class MimeInfoHolder
	{
		public MimeInfo value;
	}
}
