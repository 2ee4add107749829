namespace com.quavanex.catjwsinfra
{
	/**
	 * The status a service answers with.
	 */
	public class Status
	{
		public string statusCode;

		public Status(string iStatusCode)
		{
			statusCode = iStatusCode;
		}
	}
}
