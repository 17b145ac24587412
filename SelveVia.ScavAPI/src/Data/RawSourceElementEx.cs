/*
 * Extends the base raw element in three ways: a value setter that can parse strings through a
 * formatter, named optional attributes kept in the custom property list, and text output that
 * consults an alternate-name table and a formatter. Each attribute is read and written by its key
 * in m_slCustomProperties, so a missing key gives a default (null, -1 or false) rather than an
 * error. SetValue, ToString and GetAlternateValueFromRawValue read Formatter and Alternate from
 * that list, so whatever is stored there changes how later values are parsed and printed. Clone
 * copies both property lists, the value, its type and the null value into a new element.
 */
using System;
using System.Drawing.Imaging;
using System.Collections;
using SelveVia.ScavAPI.Properties;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Common;

namespace SelveVia.ScavAPI.Data
{
	public class RawSourceElementEx : RawSourceElementBase, IRawValueEx
    {
		#region Constructors
        public RawSourceElementEx()
            : base()
        {
        }

        public RawSourceElementEx(Object objValue)
            : this()
        {
			// This assigns through the base setter, so it skips the string parsing that SetValue
			// does with a Formatter.
			base.Value = objValue;
        }

        /// <summary>
        /// Each longer overload first chains to a shorter one, so the value is stored before the
        /// term, group, namespace and read-only flag are applied on the way back out.
        /// </summary>
        public RawSourceElementEx(string sTerm, Object objValue)
            : this(objValue)
        {
            Term = sTerm;
        }

        public RawSourceElementEx(string sTerm, bool bReadOnly, Object objValue)
            : this(sTerm, objValue)
        {
            IsReadOnly = bReadOnly;
        }

        public RawSourceElementEx(string sMetadataGroup, string sTerm, Object objValue)
            : this(sTerm, objValue)
        {
            MetadataGroup = sMetadataGroup;
        }

        public RawSourceElementEx(string sMetadataGroup, string sTerm, bool bReadOnly, Object objValue)
            : this(sMetadataGroup, sTerm, objValue)
        {
            IsReadOnly = bReadOnly;
        }

        public RawSourceElementEx(string sMetadataGroup, string sMetadataNamespace, string sTerm, Object objValue)
            : this(sMetadataGroup, sTerm, objValue)
        {
            MetadataNamespace = sMetadataNamespace;
        }

        public RawSourceElementEx(string sMetadataGroup, string sMetadataNamespace, string sTerm, bool bReadOnly, Object objValue)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, objValue)
        {
            IsReadOnly = bReadOnly;
        }

        public RawSourceElementEx(Object objValue, EType valueType)
            : this(objValue)
        {
            // The explicit valueType is used only when storing the value left the type as
            // typeNull; otherwise the type derived from the value is kept.
            if (m_CurrentType == EType.typeNull)
            {
                m_CurrentType = valueType;
            }
        }

        public RawSourceElementEx(string sTerm, Object objValue, EType valueType)
            : this(objValue, valueType)
        {
            Term = sTerm;
        }

        public RawSourceElementEx(string sTerm, bool bReadOnly, Object objValue, EType valueType)
            : this(sTerm, objValue, valueType)
        {
            IsReadOnly = bReadOnly;
        }

        public RawSourceElementEx(string sMetadataGroup, string sTerm, Object objValue, EType valueType)
            : this(sTerm, objValue, valueType)
        {
            MetadataGroup = sMetadataGroup;
        }

        public RawSourceElementEx(string sMetadataGroup, string sTerm, bool bReadOnly, Object objValue, EType valueType)
            : this(sMetadataGroup, sTerm, objValue, valueType)
        {
            IsReadOnly = bReadOnly;
        }

        public RawSourceElementEx(string sMetadataGroup, string sMetadataNamespace, string sTerm, Object objValue, EType valueType)
            : this(sMetadataGroup, sTerm, objValue, valueType)
        {
            MetadataNamespace = sMetadataNamespace;
        }

        public RawSourceElementEx(string sMetadataGroup, string sMetadataNamespace, string sTerm, bool bReadOnly, Object objValue, EType valueType)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, objValue, valueType)
        {
            IsReadOnly = bReadOnly;
        }

        #endregion

        #region Public properties and events
        /// <summary>
        /// Because this is declared new and not as an override, SetValue and its formatter parsing
        /// run only when the element is used through a RawSourceElementEx reference. A
        /// RawSourceElementBase reference reaches the base setter directly.
        /// </summary>
        public new Object Value
        {
            get
            {
				return base.Value;
			}
            set
            {
				SetValue(value);
			}
        }

		/// <summary>
		/// This and the following type checks only forward to the base members they hide.
		/// </summary>
		public new bool	IsNumeric
		{
			get
			{
				return base.IsNumeric;
			}
		}

		public new bool	IsBool
		{
			get
			{
				return base.IsBool;
			}
		}

		public new bool	IsFloating
		{
			get
			{
				return base.IsFloating;
			}
		}

		public new bool	IsString
		{
			get
			{
				return base.IsString;
			}
		}

		public new bool	IsRawSourceElement
		{
			get
			{
				return base.IsRawSourceElement;
			}
		}

		public new bool	IsArray
		{
			get
			{
				return base.IsArray;
			}
		}

		public new bool	IsUnknownType
		{
			get
			{
				return base.IsUnknownType;
			}
		}

		public new bool	IsNull
		{
			get
			{
				return base.IsNull;
			}
		}

		public new bool	IsDateTime
		{
			get
			{
				return base.IsDateTime;
			}
		}

		public new bool	IsStructure
		{
			get
			{
				return base.IsStructure;
			}
		}

		public new bool	IsNameValueCollection
		{
			get
			{
				return base.IsNameValueCollection;
			}
		}

		public new bool	IsAlternate
		{
			get
			{
				return base.IsAlternate;
			}
		}

		public new bool	IsBinary
		{
			get
			{
				return base.IsBinary;
			}
		}

		public new bool	IsThumbnail
		{
			get
			{
				return base.IsThumbnail;
			}
		}

		public new bool	IsReadOnly
		{
			get
			{
				return base.IsReadOnly;
			}
			set
			{
				base.IsReadOnly = value;
			}
		}

		public new string	Term
		{
			get
			{
				return base.Term;
			}
			set
			{
				base.Term = value;
			}
		}

		public new string	MetadataGroup
		{
			get
			{
				return base.MetadataGroup;
			}
			set
			{
				base.MetadataGroup = value;
			}
		}

		public new string	MetadataNamespace
		{
			get
			{
				return base.MetadataNamespace;
			}
			set
			{
				base.MetadataNamespace = value;
			}
		}

		public string	Comment
		{
			get
			{
				// The indexer is read only after IndexOf finds the key, and a missing key gives
				// null. The stored object is cast to string, so anything else stored under this
				// key throws.
				if(m_slCustomProperties.IndexOf("Comment") != -1)
				{
					return (string)m_slCustomProperties["Comment"];
				}
				return null;
			}
			set
			{
				// This setter overwrites the entry when the key is present and adds it otherwise,
				// so it never adds a second entry for the key. The setters below follow the same
				// pattern. Assigning null leaves the key present with a null value.
				if(m_slCustomProperties.IndexOf("Comment") != -1)
				{
					m_slCustomProperties["Comment"] = value;
				}
				else
				{
					m_slCustomProperties.Add("Comment", value);
				}
			}
		}

		public string	Description
		{
			get
			{
				if(m_slCustomProperties.IndexOf("Description") != -1)
				{
					return (string)m_slCustomProperties["Description"];
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("Description") != -1)
				{
					m_slCustomProperties["Description"] = value;
				}
				else
				{
					m_slCustomProperties.Add("Description", value);
				}
			}
		}

		public string	CategoryGroup
		{
			get
			{
				if(m_slCustomProperties.IndexOf("CategoryGroup") != -1)
				{
					return (string)m_slCustomProperties["CategoryGroup"];
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("CategoryGroup") != -1)
				{
					m_slCustomProperties["CategoryGroup"] = value;
				}
				else
				{
					m_slCustomProperties.Add("CategoryGroup", value);
				}
			}
		}

		public string	Label
		{
			get
			{
				if(m_slCustomProperties.IndexOf("Label") != -1)
				{
					// Unlike the casting accessors, Label converts whatever object is stored by
					// calling ToString, so a non-string label still comes back as text.
					return m_slCustomProperties["Label"].ToString();
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("Label") != -1)
				{
					m_slCustomProperties["Label"] = value;
				}
				else
				{
					m_slCustomProperties.Add("Label", value);
				}
			}
		}

		public string	Version
		{
			get
			{
				if(m_slCustomProperties.IndexOf("Version") != -1)
				{
					return (string)m_slCustomProperties["Version"];
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("Version") != -1)
				{
					m_slCustomProperties["Version"] = value;
				}
				else
				{
					m_slCustomProperties.Add("Version", value);
				}
			}
		}

		public AlternateDesc	Alternate
		{
			get
			{
				if(m_slCustomProperties.IndexOf("Alternate") != -1)
				{
					// A stored object that is not an AlternateDesc makes this cast throw; the same
					// holds for the other typed attributes below.
					return (AlternateDesc)m_slCustomProperties["Alternate"];
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("Alternate") != -1)
				{
					m_slCustomProperties["Alternate"] = value;
				}
				else
				{
					m_slCustomProperties.Add("Alternate", value);
				}
			}
		}

		public DescriptorPath DescriptorPath
		{
			get
			{
                if (m_slCustomProperties.IndexOf("DescriptorPath") != -1)
				{
					return (DescriptorPath)m_slCustomProperties["DescriptorPath"];
				}
				return null;
			}
			set
			{
                if (m_slCustomProperties.IndexOf("DescriptorPath") != -1)
				{
					m_slCustomProperties["DescriptorPath"] = value;
				}
				else
				{
					m_slCustomProperties.Add("DescriptorPath", value);
				}
			}
		}

		public RawSourceCollectionBase	Qualifiers
		{
			get
			{
				if(m_slCustomProperties.IndexOf("Qualifiers") != -1)
				{
					return (RawSourceCollectionBase)m_slCustomProperties["Qualifiers"];
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("Qualifiers") != -1)
				{
					m_slCustomProperties["Qualifiers"] = value;
				}
				else
				{
					m_slCustomProperties.Add("Qualifiers", value);
				}
			}
		}

		public FormatterBase	Formatter
		{
			get
			{
				if(m_slCustomProperties.IndexOf("Formatter") != -1)
				{
					return (FormatterBase)m_slCustomProperties["Formatter"];
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("Formatter") != -1)
				{
					m_slCustomProperties["Formatter"] = value;
				}
				else
				{
					m_slCustomProperties.Add("Formatter", value);
				}
			}
		}

		public ArrayList References
		{
			get
			{
				if(m_slCustomProperties.IndexOf("References") != -1)
				{
					return (ArrayList)m_slCustomProperties["References"];
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("References") != -1)
				{
					m_slCustomProperties["References"] = value;
				}
				else
				{
					m_slCustomProperties.Add("References", value);
				}
			}
		}

		public string URI
		{
			get
			{
				if(m_slCustomProperties.IndexOf("URI") != -1)
				{
					return (string)m_slCustomProperties["URI"];
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("URI") != -1)
				{
					m_slCustomProperties["URI"] = value;
				}
				else
				{
					m_slCustomProperties.Add("URI", value);
				}
			}
		}

		public int Length
		{
			get
			{
				if(m_slCustomProperties.IndexOf("Length") != -1)
				{
					// -1 marks a length that was never set. The stored object is unboxed as int,
					// and the setter always stores an int.
					return (int)m_slCustomProperties["Length"];
				}
				return -1;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("Length") != -1)
				{
					m_slCustomProperties["Length"] = value;
				}
				else
				{
					m_slCustomProperties.Add("Length", value);
				}
			}
		}

		public Range Range
		{
			get
			{
				if(m_slCustomProperties.IndexOf("Range") != -1)
				{
					return (Range)m_slCustomProperties["Range"];
				}
				return null;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("Range") != -1)
				{
					m_slCustomProperties["Range"] = value;
				}
				else
				{
					m_slCustomProperties.Add("Range", value);
				}
			}
		}

		public bool IsSequensed
		{
			get
			{
				if(m_slCustomProperties.IndexOf("IsSequensed") != -1)
				{
					// An unset flag reads as false; the same holds for IsLangAlt and IsCustom.
					return (bool)m_slCustomProperties["IsSequensed"];
				}
				return false;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("IsSequensed") != -1)
				{
					m_slCustomProperties["IsSequensed"] = value;
				}
				else
				{
					m_slCustomProperties.Add("IsSequensed", value);
				}
			}
		}

		public bool IsLangAlt
		{
			get
			{
				if(m_slCustomProperties.IndexOf("IsLangAlt") != -1)
				{
					return (bool)m_slCustomProperties["IsLangAlt"];
				}
				return false;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("IsLangAlt") != -1)
				{
					m_slCustomProperties["IsLangAlt"] = value;
				}
				else
				{
					m_slCustomProperties.Add("IsLangAlt", value);
				}
			}
		}

		public bool IsCustom
		{
			get
			{
				if(m_slCustomProperties.IndexOf("IsCustom") != -1)
				{
					return (bool)m_slCustomProperties["IsCustom"];
				}
				return false;
			}
			set
			{
				if(m_slCustomProperties.IndexOf("IsCustom") != -1)
				{
					m_slCustomProperties["IsCustom"] = value;
				}
				else
				{
					m_slCustomProperties.Add("IsCustom", value);
				}
			}
		}
		#endregion

		#region Overriden functions
        #region Overriden functions
        /// <summary>
        /// Returns the alternate name for the given value only when this element has an Alternate
        /// and is an array. Otherwise, or when the name is null or empty, it returns the value's
        /// own ToString.
        /// </summary>
        public string GetAlternateValueFromRawValue(RawValueEx value)
        {
            try
            {
                AlternateDesc ad = Alternate;
                if (ad != null && IsArray == true)
                {
                    string a = ad.Name(value.Value);
                    if (a != null && a != "")
                    {
                        return a;
                    }
                }
                return value.ToString();
            }
            catch (Exception e)
            {
                Log.Log.FMLog.WriteLogException(e);
                // Any exception is logged and the method falls back to the plain text of the
                // value, so callers always get a string back.
                return value.ToString();
            }
        }
        /// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms
		/// and data structures like a hash table
		/// </summary>
		/// <returns>A hash code for the current <see cref="object"/>.</returns>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Chooses between the alternate name, the formatter and the base text, depending on
        /// whether the value is null and whether Alternate and Formatter are set.
        /// </summary>
        public override string ToString()
        {
            FormatterBase pFormatter = Formatter;
            // A null value bypasses the alternate lookup: the formatter receives null if one is
            // set, and otherwise the base text is used.
            if (this.m_objValue == null)
            {
                if (pFormatter == null)
                    return base.ToString();
                return pFormatter.ToString(this.m_objValue);
            }
            AlternateDesc ad = Alternate;
            if (ad != null)
            {
                // An array with no formatter is printed element by element through the
                // collection's alternate-aware ToString when it is a RawValueCollection, and
                // through the base text otherwise.
                if (IsArray == true && pFormatter == null)
                {
                    if (this.m_objValue is RawValueCollection)
                    {
                        return ((RawValueCollection)this.m_objValue).ToString(ad);
                    }
                    return base.ToString();
                }
                Object objValue = this.m_objValue;
                if (pFormatter != null)
                    objValue = pFormatter.ToString(objValue);
                string a = ad.Name(objValue);
                if (a != null && a != "")
                {
                    return a;
                }
                // When no alternate name is found, the output is the same as with no Alternate at
                // all: formatter text, or base text when there is no formatter.
                if (pFormatter == null)
                {
                    return base.ToString();
                }
                else
                {
                    return pFormatter.ToString(this.m_objValue);
                }
            }
            if (pFormatter == null)
                return base.ToString();
            return pFormatter.ToString(this.m_objValue);
        }
        #endregion

        /// <summary>
        /// A string value is converted with the formatter's FromString before it is stored, so the
        /// base holds the parsed object and not the text. Values of other types, or any value when
        /// no formatter is set, are stored unchanged.
        /// </summary>
        public void SetValue(Object objValue)
        {
            // The formatter is read through a PropertiesProvider over the same custom property
            // list, not through the Formatter property.
            PropertiesProvider pp = new PropertiesProvider(m_slCustomProperties);
            FormatterBase pFormatter = pp.Formatter;
            if (pFormatter != null)
            {
                EType rdt = GetValueType(objValue);
                if (rdt == EType.typeString)
                {
                    objValue = pFormatter.FromString((string)objValue);
                }
            }
            base.Value = objValue;
        }

        /// <summary>
        /// Builds a new element with the parameterless constructor, then copies the state field by
        /// field instead of going through the constructors or SetValue, so no formatter parsing
        /// runs again.
        /// </summary>
        public override object Clone()
        {
            RawSourceElementEx rse = new RawSourceElementEx();
            // Copy list
			int j = 0;
			for(; j < m_slBasicProperties.Count; j++)
			{
				// Entries are copied in index order with their keys, and Clone is not called on
				// the entry values themselves.
				rse.m_slBasicProperties.Add(m_slBasicProperties.KeyByIndex(j), m_slBasicProperties[j]);
			}
            j = 0;
            for (; j < m_slCustomProperties.Count; j++)
            {
                rse.m_slCustomProperties.Add(m_slCustomProperties.KeyByIndex(j), m_slCustomProperties[j]);
            }
            // value
            rse.m_objValue = CloneValue();
            // The type is copied and not re-derived, so a type given explicitly through a
            // constructor is kept by the copy.
            rse.m_CurrentType = m_CurrentType;
            // The null value is deep-cloned only when one is set; otherwise the copy keeps
            // whatever the constructor gave it.
            if (m_NullValue != null)
                rse.NullValue = (RawValueEx)m_NullValue.Clone();
            return rse;
        }
		#endregion
    }

}
