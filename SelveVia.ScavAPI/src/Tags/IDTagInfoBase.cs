using System;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;

namespace SelveVia.ScavAPI.Tags
{
	/// <summary>
	/// Holds an id tag
	/// </summary>
	public class IDTagInfoBase : TagInfoBase 
	{
		#region Construction/Destruction

		/// <summary>
		/// Details the id tag
		/// </summary>
		/// <param name="sTagID">Id of the metadata property - must be unique</param>
		/// <param name="sMetadataGroup">Group of storage</param>
		/// <param name="sMetadataNamespace">Vocabulary map</param>
		/// <param name="sTerm">Storage term</param>
		/// <param name="bIsReadOnly">Metadata property is read only?</param>
		/// <param name="currentType">Type from EType</param>
		/// <param name="formatter">Formatter used</param>
		/// <param name="range">Range of the storage property</param>
		/// <param name="objNullValue">Null value of the storage property</param>
		public IDTagInfoBase(string sTagID, string sMetadataGroup, string sMetadataNamespace, string sTerm, 
			bool bIsReadOnly, EType currentType, FormatterBase formatter, Range range, Object objNullValue) :
			base(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, currentType, formatter, range, objNullValue)
		{
			m_sTerm = sTerm;
			m_sTagID = sTagID;
		}

		/// <summary>
		/// Details the id tag
		/// </summary>
		/// <param name="sTagID">Id of the metadata property - must be unique</param>
		/// <param name="sMetadataGroup">Group of storage</param>
		/// <param name="sMetadataNamespace">Vocabulary map</param>
		/// <param name="sTerm">Storage term</param>
		public IDTagInfoBase(string sTagID, string sMetadataGroup, string sMetadataNamespace, string sTerm) :
			this(sTagID, sMetadataGroup, sMetadataNamespace, sTerm, true, EType.typeNull, null, null, null)
		{
		}

		/// <summary>
		/// Details the id tag
		/// </summary>
		/// <param name="sTagID">Id of the metadata property - must be unique</param>
		/// <param name="sMetadataGroup">Group of storage</param>
		/// <param name="sMetadataNamespace">Vocabulary map</param>
		/// <param name="sTerm">Storage term</param>
		/// <param name="bIsReadOnly">Metadata property is read only?</param>
		public IDTagInfoBase(string sTagID, string sMetadataGroup, string sMetadataNamespace, string sTerm, 
			bool bIsReadOnly) :
			this(sTagID, sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, EType.typeNull, null, null, null)
		{
		}
	
		/// <summary>
		/// Details the id tag
		/// </summary>
		/// <param name="sTagID">Id of the metadata property - must be unique</param>
		/// <param name="sMetadataGroup">Group of storage</param>
		/// <param name="sMetadataNamespace">Vocabulary map</param>
		/// <param name="sTerm">Storage term</param>
		/// <param name="bIsReadOnly">Metadata property is read only?</param>
		/// <param name="currentType">Type from EType</param>
		public IDTagInfoBase(string sTagID, string sMetadataGroup, string sMetadataNamespace, string sTerm, 
			bool bIsReadOnly, EType currentType) :
			this(sTagID, sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, currentType, null, null, null)
		{
		}

		/// <summary>
		/// Details the id tag
		/// </summary>
		/// <param name="sTagID">Id of the metadata property - must be unique</param>
		/// <param name="sMetadataGroup">Group of storage</param>
		/// <param name="sMetadataNamespace">Vocabulary map</param>
		/// <param name="sTerm">Storage term</param>
		/// <param name="currentType">Type from EType</param>
		public IDTagInfoBase(string sTagID, string sMetadataGroup, string sMetadataNamespace, string sTerm,
			EType currentType) :
			this(sTagID, sMetadataGroup, sMetadataNamespace, sTerm, true, currentType, null, null, null)
		{
		}		

		/// <summary>
		/// Details the id tag
		/// </summary>
		/// <param name="sTagID">Id of the metadata property - must be unique</param>
		/// <param name="sMetadataGroup">Group of storage</param>
		/// <param name="sMetadataNamespace">Vocabulary map</param>
		/// <param name="sTerm">Storage term</param>
		/// <param name="currentType">Type from EType</param>
		/// <param name="range">Range for the property</param>
		public IDTagInfoBase(string sTagID, string sMetadataGroup, string sMetadataNamespace, string sTerm,
			EType currentType, Range range) :
			this(sTagID, sMetadataGroup, sMetadataNamespace, sTerm, true, currentType, null, range, null)
		{
		}

		/// <summary>
		/// Details the id tag
		/// </summary>
		/// <param name="sTagID">Id of the metadata property - must be unique</param>
		/// <param name="sMetadataGroup">Group of storage</param>
		/// <param name="sMetadataNamespace">Vocabulary map</param>
		/// <param name="sTerm">Storage term</param>
		/// <param name="bIsReadOnly">Metadata property is read only?</param>
		/// <param name="range">Range of the property</param>
		public IDTagInfoBase(string sTagID, string sMetadataGroup, string sMetadataNamespace, string sTerm,
			bool bIsReadOnly, Range range) :
			this(sTagID, sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, EType.typeNull, null, range, null)
		{
		}

		/// <summary>
		/// Details the id tag
		/// </summary>
		/// <param name="sTagID">Id of the metadata property - must be unique</param>
		/// <param name="sMetadataGroup">Group of storage</param>
		/// <param name="sMetadataNamespace">Vocabulary map</param>
		/// <param name="sTerm">Storage term</param>
		/// <param name="bIsReadOnly">Metadata property is read only?</param>
		/// <param name="currentType">Type from EType</param>
		/// <param name="range">Range of the property</param>
		public IDTagInfoBase(string sTagID, string sMetadataGroup, string sMetadataNamespace, string sTerm,
			bool bIsReadOnly, EType currentType, Range range) :
			this(sTagID, sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, currentType, null, range, null)
		{
		}
		#endregion
	}
}
