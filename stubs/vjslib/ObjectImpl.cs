// Stand-in for the Visual J# runtime library (vjslib), which no package registry serves:
// only the two members that the upgraded code calls.
using System.Reflection;

namespace com.ms.vjsharp.lang
{
	/**
	 * The java.lang.Object behaviour of the Visual J# runtime.
	 */
	public class ObjectImpl
	{
		/**
		 * @return a shallow copy of the object
		 */
		public static object clone(object iObject)
		{
			return typeof( object).GetMethod( "MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke( iObject, null);
		}

		/**
		 * @return the object as java.lang.Object prints it: its class name, '@' and its hash code in hexadecimal
		 */
		public static string jloToString(object iObject)
		{
			return iObject.GetType().FullName + "@" + iObject.GetHashCode().ToString( "x");
		}
	}
}
