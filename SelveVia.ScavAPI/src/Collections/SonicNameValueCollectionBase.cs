/*
 * Stores name/value pairs in two parallel ArrayLists, where the name at index i belongs to the
 * value at index i. Add appends to both and Remove deletes from both, so the two lists must only
 * be changed together. Lookups by name use ArrayList.IndexOf, which compares strings
 * case-sensitively and returns the first match, since Add does not reject repeated names. Removing
 * a value disposes it if its type implements IDisposable, and Clear and Dispose drain the
 * collection from index 0.
 */
using System;
using System.Collections;
using System.Reflection;
using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavAPI.Collections
{
	/// <summary>
	/// Summary description for SonicNameValueCollectionBase.
	/// </summary>
	public class SonicNameValueCollectionBase : IDisposable
	{
		#region Public Properties...

		#region Count...

		public int Count { get { return m_alObjects.Count; } }
		#endregion

		#endregion
		#region Protected member data...

		protected ArrayList m_alObjects = new ArrayList();
		protected ArrayList m_alNames = new ArrayList();

		#endregion
		#region Constructors...

		protected SonicNameValueCollectionBase()
		{
			// NIL:
		}

		#endregion
		#region Public methods...

		#region Clear...

		public bool Clear()
		{
			try
			{
				while(m_alObjects.Count > 0)
				{
					Remove(0);
				}

				return true;
			}
			catch(Exception e)
			{
				Log.Log.FMLog.WriteLogException(e);
				return false;
			}
		}

		#endregion
		#region IsExists...

		public bool IsExists(string sName)
		{
			return !(m_alNames.IndexOf(sName) == -1);
		}

		#endregion
		#region IndexOf...

		public int IndexOf(string sName)
		{
			return m_alNames.IndexOf(sName);
		}

		#endregion

		#region Remove...

		protected virtual int Remove(int iIndex)
		{
			object objObject = m_alObjects[iIndex];

			Type objType = objObject.GetType();

			if(objType.GetInterfaces().Length > 0)
			{
				if(objType.GetInterface(typeof(System.IDisposable).FullName) != null)
				{
					(objObject as System.IDisposable).Dispose();
				}
			}
                
			// Both lists drop the same index so that every later name stays aligned with its
			// value.
			m_alNames.RemoveAt(iIndex);
			m_alObjects.RemoveAt(iIndex);

			objObject = null;

			return Count;
		}

		/// <summary>
		/// A name that is not present yields -1, and the indexer in Remove(int) then throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		protected virtual int Remove(string sName)
		{
			return Remove(m_alNames.IndexOf(sName));
		}

		#endregion

		protected virtual int Add(string sName, object objObject)
		{
			m_alNames.Add(sName);
			m_alObjects.Add(objObject);

			return Count;
		}

		public string KeyByIndex(int iIndex)
		{
			// An out-of-range index gives an empty string instead of an exception.
			if (iIndex >= 0 && iIndex < m_alObjects.Count)
			{
				return (string)m_alNames[iIndex];
			}
			return ""; 
		}

		public bool Replace(string sName, object objObject)
		{
			// An unknown name yields -1, which the index check in Replace(int, object) turns into
			// false.
			int iIndex = m_alNames.IndexOf(sName);

			return Replace(iIndex, objObject);
		}

		public bool Replace(int iIndex, object objObject)
		{
			if(iIndex > -1 && iIndex < m_alObjects.Count)
			{
				// Only the value changes; the name stays, and the old value is not disposed,
				// unlike in Remove.
				m_alObjects[iIndex] = objObject;
                
				return true;
			}
			else
				return false;
		}

		#endregion

		#region IDisposable implementations...

		public void Dispose()
		{
			Clear();
		}

		#endregion
	}
}
