using System;
using System.Runtime.CompilerServices;

using com.quavanex.collabdesignaccess;

namespace com.quavanex.collabdesignaccessimpl
{
	/**
	 * Gives the data access installed on this server.
	 */
	public class DataAccessFactory
	{
		private static IDataAccess access;

		/**
		 * Returns the singleton data access: the class that the setting COLLABDESIGN_DATA_ACCESS names, created once.
		 * @return the data access, or null while none is installed
		 */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static IDataAccess getAccess()
		{
			if ( access == null)
			{
				string name = Environment.GetEnvironmentVariable( "COLLABDESIGN_DATA_ACCESS");
				Type type = name == null ? null : Type.GetType( name);
				if ( type != null)
					access = (IDataAccess) Activator.CreateInstance( type);
			}
			return access;
		}
	}
}
