namespace com.quavanex.catjwsinfra.catjwsitype
{
	/**
	 * Holds a string given back by a service.
	 */
	public class StringHolder
	{
		public string value;
	}
}
