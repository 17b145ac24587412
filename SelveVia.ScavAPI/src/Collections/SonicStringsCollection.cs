namespace SelveVia.ScavAPI.Collections
{
	using System;

	/// <summary>
	/// Summary description for SonicStringsCollection.
	/// </summary>
	public class SonicStringsCollection : SonicCollectionBase
	{
		/// <summary>
		/// Retrieves, or sets a string at the zero-based specifed index
		/// </summary>
		public string this[int iIndex]
		{
			get
			{
				return (string)m_alObjects[iIndex];
			}
			set
			{
				m_alObjects[iIndex] = value;
			}
		}

		public int Add(string sValue)
		{
			return base.Add(sValue);
		}

		public int Remove(int iIndex)
		{
			return base.Remove(iIndex);
		}

		/// <summary>
		/// Test for existance of specified value (AnsiString)
		/// </summary>
		public bool IsExists(string sValue)
		{
			return IndexOf(sValue) == -1 ? false : true;
		}

		/// <summary>
		/// Retrieve an index of a given string
		/// </summary>
		public int IndexOf(string sValue)
		{
			return m_alObjects.IndexOf(sValue);
		}
	}
}
