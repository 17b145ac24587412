using System;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Properties;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Collections;

namespace SelveVia.ScavAPI.Tags
{
	/// <summary>
	/// Defines the base implementation of a metadata tag
	/// </summary>
	public class TagInfoBase
	{
		/// <summary>
		/// Holds the metadata group
		/// </summary>
		protected string m_sMetadataGroup = "";
		/// <summary>
		/// Holds the metadata term
		/// </summary>
		protected string m_sMetadataNamespace = "";
		/// <summary>
		/// Holds the metadata value - supplement to metadata namespace/group
		/// </summary>
		protected string m_sTerm = "";
		/// <summary>
		/// Holds the null value
		/// </summary>
		protected Object m_objNullValue = null;
		/// <summary>
		/// Holds formatter
		/// </summary>
		protected FormatterBase m_Formatter = null;
		/// <summary>
		/// Holds the metadata is readonly
		/// </summary>
		protected bool m_bIsReadOnly = true;
		/// <summary>
		/// Holds the type
		/// </summary>
		protected EType m_CurrentType = EType.typeNull;
		/// <summary>
		/// Holds the range
		/// </summary>
		protected Range m_Range = null;
		/// <summary>
		/// Holds the stringly typed collection of custom properties
		/// </summary>
		protected SonicStringKeyCollection m_slCustomProperties = new SonicStringKeyCollection();

		#region Construction/Destruction
		/// <summary>
		/// Holds the id
		/// </summary>
		protected string m_sTagID = "";
		/// <summary>
		/// Holds if this tag is custom
		/// </summary>
		protected bool m_bIsCustom = false;

		/// <summary>
		/// Constructing the tag
		/// </summary>
		/// <param name="sMetadataGroup">The metadata group</param>
		/// <param name="sMetadataNamespace">The metadata namespace</param>
		/// <param name="sTerm">The metadata terms</param>
		/// <param name="bIsReadOnly">Is this item read only?</param>
		/// <param name="currentType">The data type (from EType)</param>
		/// <param name="formatter">Formatter for the data (format)</param>
		/// <param name="range">Value range for values</param>
		/// <param name="objNullValue">Null value for the item</param>
		public TagInfoBase(string sMetadataGroup, string sMetadataNamespace, string sTerm, 
			bool bIsReadOnly, EType currentType, FormatterBase formatter, Range range, Object objNullValue)
		{
			// get the term value
			m_sTerm = sTerm;
			// set the tag id = in case it was not set later
			m_sTagID = sTerm;
			// copy values..
			m_sMetadataGroup = sMetadataGroup;
			m_sMetadataNamespace = sMetadataNamespace;
			// ..and using getter
			// make sure the term was not sent in the terms namespace
			m_sTerm = DescriptorPath.Term;
			// if the ID = Term - mean nothing, remove it..
			if(m_sTagID == m_sTerm)
				m_sTagID = "";
			// the null value..
			m_objNullValue = objNullValue;
			// the formatter and range
			m_Formatter = formatter;
			// read only
			m_bIsReadOnly = bIsReadOnly;
			// the current type
			m_CurrentType = currentType;
			// the range
			m_Range = range;
		}

		/// <summary>
		/// Constructing the tag
		/// </summary>
		/// <param name="sMetadataGroup">The metadata group</param>
		/// <param name="sMetadataNamespace">The metadata namespace</param>
		/// <param name="sTerm">The metadata terms</param>
		public TagInfoBase(string sMetadataGroup, string sMetadataNamespace, string sTerm) :
			this(sMetadataGroup, sMetadataNamespace, sTerm, true, EType.typeNull, null, null, null)
		{
		}

		/// <summary>
		/// Constructing the tag
		/// </summary>
		/// <param name="sMetadataGroup">The metadata group</param>
		/// <param name="sMetadataNamespace">The metadata namespace</param>
		/// <param name="sTerm">The metadata terms</param>
		/// <param name="bIsReadOnly">Is the metadata property read only?</param>
		public TagInfoBase(string sMetadataGroup, string sMetadataNamespace, string sTerm, bool bIsReadOnly) :
			this(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, EType.typeNull, null, null, null)
		{
		}
	
		/// <summary>
		/// Constructing the tag
		/// </summary>
		/// <param name="sMetadataGroup">The metadata group</param>
		/// <param name="sMetadataNamespace">The metadata namespace</param>
		/// <param name="sTerm">The metadata terms</param>
		/// <param name="bIsReadOnly">Is the metadata property read only?</param>
		/// <param name="currentType">The data type (from EType)</param>
		public TagInfoBase(string sMetadataGroup, string sMetadataNamespace, string sTerm, 
			bool bIsReadOnly, EType currentType) :
			this(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, currentType, null, null, null)
		{
		}

		/// <summary>
		/// Constructing the tag
		/// </summary>
		/// <param name="sMetadataGroup">The metadata group</param>
		/// <param name="sMetadataNamespace">The metadata namespace</param>
		/// <param name="sTerm">The metadata terms</param>
		/// <param name="currentType">The data type (from EType)</param>
		public TagInfoBase(string sMetadataGroup, string sMetadataNamespace, string sTerm,
			EType currentType) :
			this(sMetadataGroup, sMetadataNamespace, sTerm, true, currentType, null, null, null)
		{
		}		

		/// <summary>
		/// Constructing the tag
		/// </summary>
		/// <param name="sMetadataGroup">The metadata group</param>
		/// <param name="sMetadataNamespace">The metadata namespace</param>
		/// <param name="sTerm">The metadata terms</param>
		/// <param name="currentType">The data type (from EType)</param>
		/// <param name="range">The range for the value</param>
		public TagInfoBase(string sMetadataGroup, string sMetadataNamespace, string sTerm,
			EType currentType, Range range) :
			this(sMetadataGroup, sMetadataNamespace, sTerm, true, currentType, null, range, null)
		{
		}

		/// <summary>
		/// Constructing the tag
		/// </summary>
		/// <param name="sMetadataGroup">The metadata group</param>
		/// <param name="sMetadataNamespace">The metadata namespace</param>
		/// <param name="sTerm">The metadata terms</param>
		/// <param name="bIsReadOnly">Is the metadata property read only?</param>
		/// <param name="range">The range for the value</param>
		public TagInfoBase(string sMetadataGroup, string sMetadataNamespace, string sTerm,
			bool bIsReadOnly, Range range) :
			this(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, EType.typeNull, null, range, null)
		{
		}

		/// <summary>
		/// Constructing the tag
		/// </summary>
		/// <param name="sMetadataGroup">The metadata group</param>
		/// <param name="sMetadataNamespace">The metadata namespace</param>
		/// <param name="sTerm">The metadata terms</param>
		/// <param name="bIsReadOnly">Is the metadata property read only?</param>
		/// <param name="currentType">The data type (from EType)</param>
		/// <param name="range">The range for the value</param>
		public TagInfoBase(string sMetadataGroup, string sMetadataNamespace, string sTerm,
			bool bIsReadOnly, EType currentType, Range range) :
			this(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, currentType, null, range, null)
		{
		}
		#endregion

		#region Getters/Setters
		/// <summary>
		/// Getter for the item id - tag id. if not supplied, term is used
		/// </summary>
		public string ID
		{
			get
			{
				if(m_sTagID == "")
					return m_sTerm;
				else
					return m_sTagID;
			}
			set
			{
				m_sTagID = value;
			}
		}

		/// <summary>
		/// Holds the metadata group
		/// </summary>
		public string MetadataGroup
		{
			get
			{
				return m_sMetadataGroup;
			}
			set
			{
				m_sMetadataGroup = value;
			}
		}

		/// <summary>
		/// Holds the metadata term
		/// </summary>
		public string MetadataNamespace
		{
			get
			{
				return m_sMetadataNamespace;
			}
			set
			{
				m_sMetadataNamespace = value;
			}
		}

		/// <summary>
		/// Holds the metadata value - supplement to metadata namespace/group
		/// </summary>
		public string Term
		{
			get
			{
				return m_sTerm;
			}
			set
			{
				m_sTerm = value;
			}
		}

		/// <summary>
		/// Holds the null value
		/// </summary>
		public Object NullValue
		{
			get
			{
				return m_objNullValue;
			}
			set
			{
				m_objNullValue = value;
			}
		}

		/// <summary>
		/// Holds formatter
		/// </summary>
		public FormatterBase Formatter
		{
			get
			{
				return m_Formatter;
			}
			set
			{
				m_Formatter = value;
			}
		}

		/// <summary>
		/// Holds the metadata is readonly
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return m_bIsReadOnly;
			}
			set
			{
				m_bIsReadOnly = value;
			}
		}

		/// <summary>
		/// Holds the type
		/// </summary>
		public EType CurrentType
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

		/// <summary>
		/// Holds the range
		/// </summary>
		public Range Range
		{
			get
			{
				return m_Range;
			}
			set
			{
				m_Range = value;
			}
		}

		/// <summary>
		/// Converts the fields into a descriptor path
		/// </summary>
		public DescriptorPath DescriptorPath
		{
			get
			{
				return DescriptorPath.Create(m_sMetadataGroup, m_sMetadataNamespace, m_sTerm);
			}
		}

		/// <summary>
		/// Additional custom properties
		/// </summary>
		public SonicStringKeyCollection Properties
		{
			get
			{
				return m_slCustomProperties;
			}
		}

		/// <summary>
		/// Is this item has any custom properties other than simple read only/null/type values?
		/// </summary>
		public bool HaveCustomProperties
		{
			get
			{
				return m_slCustomProperties.Count > 0 || m_Range != null || m_Formatter != null || m_sTagID != "";
			}
		}

		/// <summary>
		/// Warning: Use it only if you wants to create a new item not from the Vocabulary, DTD or Schema...
		/// Indicates whether this tag was created or loaded from a storage.
		/// </summary>
		public bool IsCustom
		{
			get
			{
				return m_bIsCustom;
			}
			set
			{
				m_bIsCustom = value;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Converts the stringly type collection to a raw source element
		/// </summary>
		/// <param name="rseItem">Raw source element to use</param>
		public virtual void ToRawSourceElement(RawSourceElementEx rseItem)
		{
			if(m_objNullValue != null)
				rseItem.NullValue = new RawValueEx(m_objNullValue);
			if(m_Range != null)
			{
				// string is a special case where the range is handled as a length property
				if(m_CurrentType == EType.typeString)
				{
					rseItem.Length = m_Range.Max;
				}
				else
				{
					rseItem.Range = m_Range;
				}
			}
			if(m_Formatter != null)
				rseItem.Formatter = m_Formatter;
			if(m_CurrentType != EType.typeNull)
				rseItem.CurrentType = m_CurrentType;
			rseItem.IsReadOnly = m_bIsReadOnly;
			rseItem.MetadataGroup = m_sMetadataGroup;
			rseItem.MetadataNamespace = m_sMetadataNamespace;
			rseItem.Term = m_sTerm;
			// the id is a custom metadata in the properties collection
			if(m_sTagID != "")
				rseItem.Properties.Add("TagID", m_sTagID);
			// the properties
			PropertiesProvider propHolder = (PropertiesProvider)rseItem;
			if(m_bIsCustom)
			{
				if(!propHolder.IsExists("IsCustom"))
					propHolder.IsCustom = m_bIsCustom;
			}
			for (int i = 0; i < m_slCustomProperties.Count; i++ )
			{
				propHolder[m_slCustomProperties.KeyByIndex(i)] = m_slCustomProperties[i];
			}
		}

		/// <summary>
		/// Guesses the value type from the null value alone
		/// </summary>
		protected virtual EType GetValueType()
		{
			// use the null value
			if (m_objNullValue != null)
			{
				Type type = m_objNullValue.GetType();
	
				// is it a boolean
				if (type == typeof(Boolean))
					return EType.typeBool;
				if (type == typeof(String))
					return EType.typeString;
				// is it raw structure
				else if (type == typeof(RawValueStructure))
					return EType.typeStructure;
				// is it a nameValueCollection
				else if (type == typeof(RawValuePairCollection))
					return EType.typeNameValueCollection;
				// is it a raw value collection
				else if (type == typeof(RawValueCollection))
					return EType.typeArray;
				// is it a raw source element
				else if (type == typeof(RawSourceElementBase))
					return EType.typeRawSource;
				// is it a numeric value?
				else if (type == typeof(int) ||
					type == typeof(Int64) ||
					type == typeof(sbyte) ||
					type == typeof(byte) ||
					type == typeof(Char) ||
					type == typeof(Int16) ||
					type == typeof(UInt16) ||
					type == typeof(UInt32) ||
					type == typeof(UInt64))
					return EType.typeNumeric;
				// floating value
				else if (type == typeof(Single) ||
					type == typeof(double) ||
					type == typeof(decimal))
					return EType.typeFloating;
				// an alternate desc
				else if (type == typeof(AlternateDesc))
					return EType.typeAlternateDesc;
				// date time
				else if (type == typeof(DateTime) || 
					type == typeof(DateTimeEx))
					return EType.typeDateTime;
				// binary
				else if (type == typeof(RawValueBinary))
					return EType.typeBinary;
				// thumbnail
				else if (type == typeof(RawValueThumbnail))
					return EType.typeThumbnail;
				// unknown..
				else
					return EType.typeUnknown;
			}
			else
				return EType.typeNull;
		}
		#endregion
	}
}
