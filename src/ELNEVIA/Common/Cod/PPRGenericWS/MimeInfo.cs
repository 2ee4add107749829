namespace com.quavanex.pprgenericws
{
	/**
	 * The MIME type of a document.
	 */
	public class MimeInfo
	{
		public string mimeType;
	}
}
