using System;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Exceptions;
using SelveVia.ScavAPI.Properties;

namespace SelveVia.ScavAPI.Data
{
    /// <summary>
    /// This object is a base for name-value pair collections which stores name of TAGs and
    /// their data. 
    /// </summary>
    public class RawValuePairCollection : SonicNameValueCollectionBase, ICollectionType
    {
        #region Protected members
        private RawValueEx m_RawValue = null;
		private EType	m_CurrentType = EType.typeUnknown;
        protected RawValueEx m_NullValue = null;
        #endregion

        #region Constructors/destructors

        public RawValuePairCollection() : base()
        {
        }
        #endregion

        #region Public properties and events
        #region Operators
        /// <summary>
        /// Gets or sets the entry at the specified index of the
        /// <see cref="RawValuePairCollection"/>.
        /// </summary>
        /// <param name="iIndex">The zero-based index of the entry to locate in the 
        /// <see cref="RawValuePairCollection"/>.
        /// <para>
        /// -or-
        /// </para>
        /// <para>
        /// The zero-based index of the element to get or set.
        /// </para></param>
        /// <returns>
        /// <para>
        /// get:
        /// </para>
        /// <para>
        /// The <see cref="object"/> value of the
        /// specified index of the <see cref="RawValuePairCollection"/>, if found;
        /// otherwise, a null reference (<b>Nothing</b> in Visual Basic).
        /// </para>
        /// </returns>
        public RawValueEx this[int iIndex]
        {
            get
            {
                if (iIndex >= 0 && iIndex < Count)
                {
                    return (RawValueEx)m_alObjects[iIndex];
                }
                else
                {
                    return null;
                }
            }
        }

        public RawValueEx this[string sName]
        {
            get
            {
                int index = m_alNames.IndexOf(sName);
                return this[index];
            }
        }
        #endregion
        #region Simple properties

        /// <summary>
        /// Gets or sets the current value for data stored in the element of the 
        /// <see cref="RawValueCollection"/>
        /// </summary>
        private RawValueEx Value
        {
            get
            {
                return m_RawValue;
            }
            set
            {
                m_RawValue = value;
            }
        }

        #endregion
        #endregion

        #region Public functions
        /// <summary>
        /// Removes an entry with the specified index and <b>name</b> from the string collection.
        /// </summary>
        /// <param name="iIndex">The zero-based index of the entry to locate in the 
        /// <see cref="RawValuePairCollection"/>.</param>
        /// <returns>The number of entries remaining in the <see cref="RawValuePairCollection"/>.</returns>
        public new int Remove(int iIndex)
        {
            if (iIndex >= 0 && iIndex < m_alObjects.Count)
                return base.Remove(iIndex);
            else
                return Count;
        }
        /// <summary>
        /// Removes an entry with the specified <i>name</i> from the <see cref="RawValuePairCollection"/>.
        /// </summary>
        /// <param name="sName">The <see cref="String"/> name of the entry to remove. The name can be a null reference 
        /// (<b>Nothing</b> in Visual Basic).</param>
        /// <returns>The number of entries remaining in the <see cref="RawValuePairCollection"/> .</returns>
        public new int Remove(string sName)
        {
            if (m_alNames.IndexOf(sName) != -1)
                return base.Remove(sName);
            else
                return Count;
        }
        /// <summary>
        /// Adds an entry to the <see cref="RawValuePairCollection"/> with the specified <paramref name="sName"/> and
        /// <paramref name="objValue"/>.
        /// </summary>
        /// <param name="sName">The <see cref="String"/> name of the entry to be added to the 
        /// <see cref="RawValuePairCollection"/>. The name can not be a null reference 
        /// (<b>Nothing</b> in Visual Basic) or empty.</param>
        /// <param name="objValue">Value of the pair</param>
        /// <returns>The number of entries in the <see cref="RawValueCollection"/>.</returns>
        public new int Add(string sName, RawValueEx objValue)
        {
			if(sName != null && sName != "" && m_alNames.IndexOf(sName) == -1)
			{
				return base.Add(sName, objValue);
			}
			return Count;
        }

		public override string ToString()
		{
			string s = "";

			for (int i = 0; i < m_alObjects.Count; i++)
			{
				if (s == "")
					s += "{ ";
				else
					s += " , ";

				s += (string)m_alNames[i] + " = \"";
				s += m_alObjects[i].ToString() + "\"";
			}
			if (s != "")
				s += " }";

			return s;
		}
		/// <summary>
		/// This function returns the current value<para/>
		/// type in string format 
		/// </summary>
		public string Type
		{
			get
			{
				string sType = m_CurrentType.ToString();
				if(sType != null && sType.Length > 4)
					sType = sType.Substring(4);
				return sType;
			}
		}
		/// <summary>
		/// This function returns the current type
		/// </summary>
		public EType	CurrentType
		{
			get
			{
				return m_CurrentType;
			}
			set
			{
				m_CurrentType = value;
			}
		}

		public RawValueEx	NullValue
		{
			get
			{
				return m_NullValue;
			}
			set
			{
				m_NullValue = value;
			}
		}

		public string ToString(AlternateDesc alternate)
		{
			if(alternate == null)
				return ToString();
            string s = "";

            for (int i = 0; i < m_alObjects.Count; i++)
            {
				string a = alternate.Name(((RawValueEx)m_alObjects[i]).Value);
				if(a == null || a == "")
				{
					a = m_alObjects[i].ToString();
				}
                if (s == "")
                    s += "{ ";
                else
                    s += " , ";

                s += (string)m_alNames[i] + " = ";
				s += "\"" + a + "\"";
            }
            if (s != "")
                s += " }";

            return s;
		}

		public static implicit operator String(RawValuePairCollection collection)
		{
			return collection.ToString();
		}

		public static implicit operator LangAlternates(RawValuePairCollection collection)
		{
			LangAlternates alts = new LangAlternates();
			for(int i = 0; i < collection.Count ; i++)
			{
				alts.Add(collection.KeyByIndex(i), collection[i].ToString());
			}
			return alts;
        }
        #endregion
    }
}
