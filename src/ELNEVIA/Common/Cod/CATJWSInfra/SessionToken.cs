namespace com.quavanex.catjwsinfra
{
	/**
	 * Identifies the session of a logged in user.
	 */
	public class SessionToken
	{
		public string token;
	}
}
