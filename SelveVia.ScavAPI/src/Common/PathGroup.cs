#region Using directives

using System;
using System.Collections.Generic;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Log;

#endregion

namespace SelveVia.ScavAPI.Common
{
	/// <summary>
	/// Defines an folder tag list used to describe the relative folder path.
	/// </summary>
	public class PathGroup : SonicCollectionBase
	{
		#region Globals
		/// <summary>
		/// The valid characters
		/// </summary>
		private const string g_csValidCharacters = "-1234567890qwertyuiopasdfghjklzxcvbnmQWERTYUIOPASDFGHJKLZXCVBNM_*";
		#endregion

		#region Construction/Destruction
		/// <summary>
		/// Holds an empty constructor
		/// </summary>
		public PathGroup()
		{
		}

		/// <summary>
		/// Holds an array based constructor
		/// </summary>
		/// <param name="asParts">Passes an array of items</param>
		public PathGroup(string[] asParts) : this()
		{
			Add(asParts);
		}

		/// <summary>
		/// Holds a string based constructor
		/// </summary>
		/// <param name="sFormatString">Passes a string of items - semi colons seperate items</param>
		public PathGroup(string sFormatString) : this()
		{
			FromString(sFormatString);
		}
		#endregion

		#region Getters/Setters
		/// <summary>
		/// Holds the internal relative item wise folder list
		/// </summary>
		public string this[int iIndex]
		{
			get
			{
				if(iIndex >= 0 && iIndex < Count)
					return m_alObjects[iIndex] as string;
				else
					return null;
			}
			set
			{
				if(iIndex >= 0 && iIndex < Count && IsValid(value))
					m_alObjects[iIndex] = value.Trim().ToLower();
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Adds an item
		/// </summary>
		/// <param name="asItems"></param>
		/// <returns></returns>
		public int Add(string[] asItems)
		{
			for(int i = 0; i< asItems.Length; i++)
			{
				Add(asItems[i]);
			}
			return Count;
		}

		/// <summary>
		/// Adds an item
		/// </summary>
		/// <param name="sItem"></param>
		/// <returns></returns>
		public int Add(string sItem)
		{
			if(sItem != null)
			{
				if(!this.IsExists(sItem))
				{
					if(!IsValid(sItem))
					{
						sItem = TrimToValid(sItem);		
					}
					return base.Add(sItem);
				}
			}
			return Count;
		}

		/// <summary>
		/// Remove an item
		/// </summary>
		/// <param name="iIndex"></param>
		/// <returns></returns>
		public int Remove(int iIndex)
		{
			if(iIndex >=0 && iIndex < Count)
			{
				return base.Remove(iIndex);
			}
			return Count;
		}

		/// <summary>
		/// Remove an item
		/// </summary>
		/// <param name="sItem"></param>
		/// <returns></returns>
		public int Remove(string sItem)
		{
			return Remove(this.IndexOf(sItem));
		}

		/// <summary>
		/// Returns the index (location of item) in the collection
		/// </summary>
		/// <param name="sItem"></param>
		/// <returns></returns>
		public int IndexOf(string sItem)
		{
			for(int i = 0;i<m_alObjects.Count;i++)
			{
				string sTempHolder = m_alObjects[i] as string;
				if(sTempHolder.ToLower() == sItem.Trim().ToLower())
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Determines if item exists in the collection
		/// </summary>
		/// <param name="sItem"></param>
		/// <returns></returns>
		public bool IsExists(string sItem)
		{
			return IndexOf(sItem) !=-1;
		}

		/// <summary>
		/// Determines if any item in the given group is part of this group.
		/// </summary>
		/// <param name="sFormatString">format group string</param>
		public bool IsAnyExists(string sFormatString)
		{
			PathGroup pgTemp = null;
			try 
			{
				pgTemp = new PathGroup(sFormatString);
				return this.IsAnyExists(pgTemp);
			}
			catch(Exception exc)
			{
				Log.Log.FMLog.WriteLogException(exc);
				return false;
			}
			finally
			{
				if(pgTemp!=null)
					pgTemp.Dispose();
			}
		}
			
		/// <summary>
		/// Determines if any item in the given group is part of this group.
		/// </summary>
		/// <param name="_group">The first group</param>
		public bool IsAnyExists(PathGroup _group)
		{
			try 
			{
				// a wildcard on either side matches everything..
				if(IsExists("*"))
					return true;
				if(_group.IsExists("*"))
					return true;
				// otherwise evulate
				for(int i = 0; i<_group.Count; i++)
				{
					if(this.IsExists(_group[i]))
						return true;
				}
				return false;
			}
			catch(Exception exc)
			{
				Log.Log.FMLog.WriteLogException(exc);
				return false;
			}
		}

		/// <summary>
		/// Convert to array
		/// </summary>
		public string[] ToArray()
		{
			if(Count == 0)
				return null;
			string[] asValues = new string[Count];
			for(int i = 0; i<Count; i++)
			{
				asValues[i] = m_alObjects[i] as string;
			}

			return asValues;
		}

		/// <summary>
		/// Trims to valid set of chars..
		/// </summary>
		/// <param name="sTemp"></param>
		/// <returns></returns>
		protected virtual string TrimToValid(string sTemp)
		{
			string sTempValid = "";
			for(int i = 0; i< sTemp.Length; i++)
			{
				if(g_csValidCharacters.IndexOf(sTemp[i]) != -1)
				{
					sTempValid += sTemp[i];
				}
			}
			// ok remove hyphens at the start and end
			while(sTempValid.Length > 0 && sTempValid.EndsWith("-"))
				sTempValid = sTempValid.Remove(sTempValid.Length-1, 1);
			while(sTempValid.Length > 0 && sTempValid.StartsWith("-"))
				sTempValid = sTempValid.Remove(0, 1);
			return sTempValid;
		}

		/// <summary>
		/// Determines if the value is valid..
		/// </summary>
		/// <param name="sValue"></param>
		/// <returns></returns>
		public virtual bool IsValid(String sValue)
		{
			for(int i = 0; i< sValue.Length; i++)
			{
				if(g_csValidCharacters.IndexOf(sValue[i]) == -1)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Sets the group from a string format group string
		/// </summary>
		/// <param name="sFormatString">format group string</param>
		/// <returns></returns>
		public virtual bool FromString(string sFormatString)
		{
			try
			{
				Clear();
				if(sFormatString == null)
				{
					return true;
				}
				sFormatString = sFormatString.Trim();
				if(sFormatString == "*")
				{
					Add(sFormatString);
					return true;
				}
				int iPos = sFormatString.IndexOf(';');
				int iPosOld = -1;
				string sToken=null;
				while(iPos != -1)
				{
					sToken = sFormatString.Substring(iPosOld +1, iPos - iPosOld-1);
					Add(sToken);
					iPosOld = iPos;
					iPos = sFormatString.IndexOf(';', iPosOld+1);
				}
				sToken = sFormatString.Substring(iPosOld +1);
				Add(sToken);

				return true;
			}
			catch(Exception exc)
			{
				Log.Log.FMLog.WriteLogException(exc);
				return false;
			}
		}

		/// <summary>
		/// Overrides the ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			try
			{
				string sReturn = "";
				for(int i = 0; i< this.m_alObjects.Count; i++)
				{
					if(sReturn != "")
						sReturn += ';';
					sReturn += (string)m_alObjects[i];
				}
				return sReturn;
			}
			catch(Exception exc)
			{
				Log.Log.FMLog.WriteLogException(exc);
				return "";
			}
		}

		/// <summary>
		/// An overloaded operator for needed streaming conversion.
		/// </summary>
		/// <param name="_group">the object for conversion</param>
		public static implicit operator string(PathGroup _group)
		{
			if(_group != null)
			{
				return _group.ToString();
			}
			return "";
		}

		/// <summary>
		/// An overloaded operator for needed streaming conversion.
		/// </summary>
		/// <param name="sFormatString">the string for conversion</param>
		public static explicit operator PathGroup(string sFormatString)
		{
			return new PathGroup(sFormatString);
		}
		#endregion
	}
}
