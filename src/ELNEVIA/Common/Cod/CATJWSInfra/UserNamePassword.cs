namespace com.quavanex.catjwsinfra
{
	/**
	 * The identity a user logs in with.
	 */
	public class UserNamePassword
	{
		public string userName;
		public string password;
	}
}
