/*
 * Makes the protected name/value operations of the base collection public and adds indexers by
 * position and by key.
 */
using System;

namespace SelveVia.ScavAPI.Collections
{
	/// <summary>
	/// Summary description for SonicStringKeyCollection.
	/// </summary>
	public class SonicStringKeyCollection : SonicNameValueCollectionBase
	{
		public SonicStringKeyCollection()
		{

		}

		public object this[int iIndex]
		{
			get
			{
				return m_alObjects[iIndex];
			}
			// Out-of-range writes are ignored because Replace returns false, while the getter
			// above throws.
			set
			{
				Replace(iIndex, value);
			}
		}

		/// <summary>
		/// Reading a missing key returns null; writing to a missing key goes through Replace and is
		/// dropped rather than adding the key.
		/// </summary>
		public object this[string sKey]
		{
			get
			{
				int iIndex = m_alNames.IndexOf(sKey);
				if(iIndex != -1)
					return m_alObjects[iIndex];
				else
					return null;
			}
			set
			{
				Replace(sKey, value);
			}
		}

		public int Add(string sKey, object objObject)
		{
			return base.Add (sKey, objObject);
		}

		public int Remove(int iIndex)
		{
			return base.Remove (iIndex);
		}

		public int Remove(string sKey)
		{
			return base.Remove (sKey);
		}
	}
}
