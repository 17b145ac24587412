/*
 * Renders a named collection of values as text in the form { name = "value" , name = "value" }.
 * When a RawValueEx element has a Label property, the label replaces the stored name. One overload
 * takes element text from an alternate-name table, falling back to each element's ToString.
 */
using System;
using SelveVia.ScavAPI.Collections;

namespace SelveVia.ScavAPI.Data
{
	public class RawValueStructure:RawValuePairCollection
	{
		#region Constructors
		public RawValueStructure():base()
		{}
		#endregion
		#region Public functions

		public override string ToString()
		{
			string s = "";

			// The opening brace is written before the first element and a separator before each
			// later one. An empty collection returns an empty string without braces. For example,
			// names a and b with values printing as 1 and 2 give { a = "1" , b = "2" }.
			for (int i = 0; i < m_alObjects.Count; i++)
			{
				if (s == "")
					s += "{ ";
				else
					s += " , ";

				string sName = (string)m_alNames[i];
				if(m_alObjects[i] is RawValueEx)
				{
					RawValueEx rv = m_alObjects[i] as RawValueEx;
					if(rv.Properties.IsExists("Label"))
					{
						sName = Convert.ToString(rv.Properties["Label"]);
					}
				}
				s += sName + " = \"";
				s += m_alObjects[i].ToString() + "\"";
			}
			if (s != "")
				s += " }";

			return s;
        }

		public string ToString(AlternateDesc alternate)
		{
			// With no table, the output is the same as the parameterless overload.
			if(alternate == null)
				return ToString();
			string s = "";

			for (int i = 0; i < m_alObjects.Count; i++)
			{
				// Every element is cast to RawValueEx here, so all elements must be of that type.
				// An element whose name is null or empty falls back to its ToString.
				string a = alternate.Name(((RawValueEx)m_alObjects[i]).Value);
				if(a == null || a == "")
				{
					a = m_alObjects[i].ToString();
				}

				string sName = (string)m_alNames[i];
				if(m_alObjects[i] is RawValueEx)
				{
					RawValueEx rv = m_alObjects[i] as RawValueEx;
					if(rv.Properties.IsExists("Label"))
					{
						sName = Convert.ToString(rv.Properties["Label"]);
					}
				}
				if (s == "")
					s += "{ ";
				else
					s += " , ";

				s += sName + " = ";
				s += "\"" + a + "\"";
			}
			if (s != "")
				s += " }";

			return s;
        }
		#endregion
	}
}
