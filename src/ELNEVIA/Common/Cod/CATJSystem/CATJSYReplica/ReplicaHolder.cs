namespace com.quavanex.catjsystem.catjsyreplica
{
	/**
	 * Holds a replica given back by a service.
	 */
	public class ReplicaHolder
	{
		public Replica value;
	}
}
