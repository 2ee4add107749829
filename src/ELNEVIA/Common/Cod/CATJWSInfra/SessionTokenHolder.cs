namespace com.quavanex.catjwsinfra
{
	/**
	 * Holds the session token given back by the login.
	 */
	public class SessionTokenHolder
	{
		public SessionToken value;
	}
}
