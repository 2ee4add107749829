using com.quavanex.pprgenericws;

namespace com.quavanex.collabdesignaccess
{
	/**
	 * The data access: offers the very operations that the service hands on.
	 */
	public interface IDataAccess : IPPRGenericServices2
	{
	}
}
