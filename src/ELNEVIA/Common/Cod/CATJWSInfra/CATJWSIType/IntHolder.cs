namespace com.quavanex.catjwsinfra.catjwsitype
{
	/**
	 * Holds an integer given back by a service.
	 */
	public class IntHolder
	{
		public int value;
	}
}
