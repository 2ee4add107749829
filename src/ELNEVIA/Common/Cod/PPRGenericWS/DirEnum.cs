namespace com.quavanex.pprgenericws
{
	/**
	 * The direction in which relations are traversed.
	 */
	public enum DirEnum
	{
		Upwards = 1,
		Downwards = 2,
		Any = 3
	}
}
