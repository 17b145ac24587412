namespace SelveVia.ScavAPI.Data
{
	using System;
	using SelveVia.ScavAPI.Log;
	using SelveVia.ScavAPI;
	using SelveVia.ScavAPI.Collections;

	/// <summary>
	/// Summary description for RawValueCollection.
	/// </summary>
	public class RawValueCollection : SonicCollectionBase, ICollectionType, IValueType, IToString, IDisposable
	{
		/// <summary>
		/// Retrieves a RawValueEx at the zero-based specifed index
		/// </summary>
		public RawValueEx this[int iIndex]
		{
			get
			{
				if(iIndex >= 0 && iIndex < Count)
				{
					return (RawValueEx)m_alObjects[iIndex];
				}
				return null;
			}
		}

		RawValueEx m_RawValue = null;

		private RawValueEx Value
		{
			set
			{
				m_RawValue = value;
			}
			get
			{
				return m_RawValue;
			}
		}

		public int Remove( int iIndex )
		{
			if(iIndex >= 0 && iIndex < Count)
			{
				base.Remove(iIndex);
			}
			return Count;
		}

		public int Add(RawValueEx objValue)
		{
			return base.Add(objValue);
		}

		EType m_CurrentType = EType.typeUnknown;
		
		/// <summary>
		/// Current type getter and setter
		/// </summary>
		public EType CurrentType
		{
			set
			{
				m_CurrentType = value;
			}
			get
			{
				return m_CurrentType;
			}
		}

		public RawValueCollection()
		{
		}

		/// <summary>
		/// Convert collection into string
		/// </summary>
		///
		public override string ToString()
		{
			string s = "";

			for(int i = 0; i < m_alObjects.Count; i++)
			{
				if( s == "" )
					s += "{ ";
				else
					s += " , ";
				s += "\"" + m_alObjects[i].ToString() + "\"";
			}

			if( s != "" )
				s += " }";

			return s;
		}

		protected RawValueEx m_NullValue = null;

		/// <summary>
		/// Convert collection into string, using the alternate names where known
		/// </summary>
		public virtual string ToString(AlternateDesc alternate)
		{
			if( alternate == null )
				return ToString();

			string s = "";

			for(int i = 0; i < m_alObjects.Count; i++)
			{
				string sElement = alternate.Name(((RawValueEx)m_alObjects[i]).Value);
				if(sElement == null || sElement == "" )
				{
					sElement = m_alObjects[i].ToString();
				}
				if( s == "" )
					s += "{ ";
				else
					s += " , ";
				s += "\"" + sElement + "\"";
			}

			if( s != "" )
				s += " }";

			return s;
		}

		public int IndexOf(RawValueEx rawValue)
		{
			int i = 0;
			while( i < Count )
			{
				RawValueEx rvx = (RawValueEx)m_alObjects[i];
				if( rvx == null )
				{
				}
				else
				{
					if( rawValue.Equals(rvx) )
						return i;
				}
				i++;
			}
			return -1;
		}

		/// <summary>
		/// Retrieve the name of the current type without its prefix
		/// </summary>
		/// <returns>Returns the type name as a string</returns>
		public string Type
		{
			get
			{
				string s = m_CurrentType.ToString();
				if( s != null && s.Length > 4 )
					s = s.Substring(4);
				return s;
			}
		}

		public RawValueEx NullValue
		{
			set
			{
				m_NullValue = value;
			}
			get
			{
				return m_NullValue;
			}
		}
	}
}
