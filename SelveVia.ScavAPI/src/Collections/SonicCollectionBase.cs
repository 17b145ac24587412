/*
 * Keeps objects in an ArrayList that subclasses fill through the protected Add and Remove, and
 * exposes that same list for data binding through IListSource. Removing an item disposes it first
 * when its runtime type implements IDisposable. Clear empties the list by repeated removal at
 * index 0, and Dispose simply calls Clear, so disposing the collection also disposes the items it
 * still holds.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavAPI.Collections
{
	/// <summary>
	/// Summary description for SonicCollectionBase.
	/// </summary>
	public class SonicCollectionBase : IDisposable, IListSource
	{
		#region Public Properties...

		#region Count...

		public int Count { get { return m_alObjects.Count; } }
		#endregion

		#endregion

		#region Protected member data...

		/// <summary>
		/// The single store: Count, GetList, Add and Remove all read or change it directly, in
		/// insertion order.
		/// </summary>
		protected ArrayList m_alObjects = new ArrayList();

		#endregion

		#region Constructors...

		protected SonicCollectionBase()
		{
			// NIL:
		}

		#endregion

		#region Public methods...
        #region Clear...

        /// <summary>
        /// Returns false if any removal throws; the exception is logged and the items not yet
        /// reached stay in the list.
        /// </summary>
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

		#region Remove...

		protected virtual int Remove(int iIndex)
		{
			object objObject = m_alObjects[iIndex];

			Type objType = objObject.GetType();

			if(objType.GetInterfaces().Length > 0)
			{
				// The interface is looked up by its full name, so any item whose type implements
				// IDisposable is disposed before it leaves the list.
				if(objType.GetInterface(typeof(System.IDisposable).FullName) != null)
				{
					(objObject as System.IDisposable).Dispose();
				}
			}
                
			m_alObjects.RemoveAt(iIndex);

			objObject = null;

			return Count;
		}

		#endregion

		protected virtual int Add(object objObject)
		{
			m_alObjects.Add(objObject);

			return Count;
		}

		#endregion
		#region IDisposable implementations...

		public void Dispose()
		{
			Clear();
		}

        #endregion

        #region IListSource Members

        public bool ContainsListCollection
        {
            get { return false; }
        }

        public IList GetList()
        {
            // Hands out the live list, not a copy, so a bound consumer sees later changes, and
            // removals made through it skip the disposal that Remove performs.
            return m_alObjects;
        }

        #endregion
    }
}
