/*
 * Keeps named objects in the base collection's parallel name and object lists, readable by
 * position or by name; adding a name that is already present replaces its object instead of making
 * a second entry.
 */
namespace SelveVia.ScavPI.ImageDetails
{
    #region Using Directives

    using System;
    using SelveVia.ScavAPI.Collections;

    #endregion

    #region class NameValuePairsCollection
    internal class NameValuePairsCollection : SonicNameValueCollectionBase
    {
    	#region Constructors
    	public NameValuePairsCollection()
    	{}
    	#endregion

    	#region Public Members
    	public object this[int iIndex] 
    	{
    		get { return m_alObjects[iIndex]; }
    	}

    	public object this[string sName]
    	{
    		get { return this[ m_alNames.IndexOf(sName) ]; }
    	}

    	public int Add(string sName, object objObject)
    	{
    		int iIndex = m_alNames.IndexOf(sName);
    		if(iIndex == -1)
    			return base.Add(sName, objObject);
    		else
    		{
    			// An existing name keeps its position, and the return is then the count, which the
    			// replacement leaves unchanged.
    			m_alObjects[iIndex] = objObject;
    			return base.Count;
    		}
    	}

		public int Remove(int iIndex)
		{
			return base.Remove(iIndex);
		}

		public int Remove(string sName)
		{
			return base.Remove (sName);
		}

    	#endregion
    }
    #endregion
}
