using System;
using System.Collections.Generic;

namespace com.quavanex.catjsystem.catjsyreplica
{
	/**
	 * A node of a tree of named values: the data that the services exchange.
	 */
	public class Replica
	{
		public string name;
		public string value;
		public List<Replica> children = new List<Replica>();

		public Replica(string iName, string iValue)
		{
			name = iName;
			value = iValue;
		}

		/**
		 * Adds a child.
		 * @return this replica
		 */
		public Replica add(Replica iChild)
		{
			children.Add( iChild);
			return this;
		}

		/**
		 * @return the first child of that name, or null
		 */
		public Replica getChild(string iName)
		{
			return children.Find( child => child.name == iName);
		}

		/**
		 * @return a line a node, "name = value", its children indented one tab
		 */
		public override string ToString()
		{
			string text = ( value == null ? name : name + " = " + value) + "\n";
			foreach ( Replica child in children)
				foreach ( string line in child.ToString().Split( '\n', StringSplitOptions.RemoveEmptyEntries))
					text += "\t" + line + "\n";
			return text;
		}
	}
}
