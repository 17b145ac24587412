/*
 * Holds an integer bit field together with a name-to-value collection of its parts and converts
 * between them. The constructor and the Value setter fill the collection through the virtual
 * Parse, while FromRawStructure refills it and rebuilds the value through the virtual Compose. The
 * bit helpers read the value through Convert.ToInt32 and log conversion errors instead of
 * throwing.
 */
namespace SelveVia.ScavPI.ImageDetails
{
    #region Using Directives

    using System;
    using SelveVia.ScavAPI.Data;
    using SelveVia.ScavAPI.Log;

    #endregion 

    #region class StructureBase
    /// <summary>
    /// Is a valued structure used in compound ScavPI structures, such as Material, Location, etc
    /// </summary>
    internal class StructureBase : ICloneable
    {
    	#region Constructors and Destructor

    	/// <summary>
    	/// Parse runs here as a virtual call before any derived constructor body, so overrides can
    	/// rely only on m_objValue and the already initialised field collection; a false result
    	/// aborts construction with an exception.
    	/// </summary>
    	protected StructureBase(object objValue)
    	{
    		m_objValue = objValue;
			if(!Parse()) throw new Exception("Structure parsing error");
    	}
    	
    	#endregion

		#region Public property
    	public object Value
		{
			get{ return m_objValue; }
			set
			{
				m_objValue = value;
				// The Parse result is ignored here, unlike in the constructor.
				Parse();
			}
		}
    	#endregion
    	
    	#region Protected Members
    	protected bool GetBit(int iIndex)
    	{
    		try
    		{
		    	int iValue = Convert.ToInt32 (m_objValue);
    			return (( iValue >> iIndex ) &1 ) > 0;
    		}
    		catch(Exception exc)
    		{
    			Log.FMLog.WriteLogException(exc);
    			return false;
    		}
    	}
    	
    	protected void SetBit(int iIndex)
    	{
    		try
    		{
    			SetByte ( iIndex, 1, 1 );
    		}
    		catch(Exception exc)
    		{
    			Log.FMLog.WriteLogException(exc);
    		}
    	}
    	
    	protected int GetByte(int iIndex, int iILength)
    	{
    		int iResult = 0;
    		try
    		{
    			int iValue = Convert.ToInt32(m_objValue);

    			for(int iT = 0; iT < iILength; iT++)
    			{
    				// Addition binds tighter than the shift, so bit iIndex + iT is read and placed
    				// at position iT; for example, value 26 (binary 11010) with GetByte(3, 2)
    				// reads bits 3 and 4, both 1, giving 3.
    				iResult +=  ((iValue >> iIndex + iT)&1) << iT;
    			}
    		}
    		catch(Exception exc)
    		{
    			Log.FMLog.WriteLogException(exc);
    		}
    		return iResult;
    	}
    	
    	protected void SetByte(int iIndex, int iILength, int iValue)
    	{	
    		try
    		{
    			int iOldValue = Convert.ToInt32(m_objValue);
    			// Builds a mask of iILength low one bits, e.g. 3 for length 2; lengths of 1 or
    			// less leave the mask at 1.
    			int iT = 1;
    			for(int iJ = 1; iJ < iILength; iJ++)
    			{
    				iT <<= 1;
    				iT |= 1;
    			}

    			// Input wider than the mask is cut off: SetByte(1, 2, 5) keeps 5 & 3 = 1 and ORs
    			// in 2. Bits already set are never cleared.
    			iT &= iValue;
	    		iT <<= iIndex;
    			
    			m_objValue = iOldValue|iT;
    		}
    		catch(Exception exc)
    		{
    			Log.FMLog.WriteLogException(exc);
    		}
    	}

    	protected virtual bool Parse(){ return true; }
    	protected virtual bool Compose(){ return true; }
    	#endregion

    	#region Public Members
    	#region	ICloneable Members
    	/// <summary> Converts native value to RawValueStructure </summary>
    	public RawValueStructure ToRawStructure()
    	{
    		RawValueStructure rawStructure = new RawValueStructure();
    		
    		for(int i=0; i < m_slFields.Count; i++)
    		{
    			RawValueEx v = new RawValueEx (m_slFields.KeyByIndex(i), m_slFields[i]);
    			rawStructure.Add(m_slFields.KeyByIndex(i),v);
    		}
    		return rawStructure;
    	}

    	/// <summary> Converts RawValueStructure to native value </summary>
    	public bool FromRawStructure(RawValueStructure _structure)
    	{
    		m_slFields.Clear();
    		
    		for(int i=0; i < _structure.Count; i++)
    		{
    			m_slFields.Add(_structure[i].Name, _structure[i].Value );
    		}
    		// The result is Compose's; the base version returns true without touching m_objValue.
    		return Compose();
    	}
    	
    	public virtual object Clone()
    	{
    		return new StructureBase(m_objValue);
    	}

    	#endregion
    	#endregion

    	#region Members
    	protected object m_objValue = null;
    	protected NameValuePairsCollection m_slFields = new NameValuePairsCollection();		// string name, object oValue !!!
   		#endregion
    }
   #endregion 
}
