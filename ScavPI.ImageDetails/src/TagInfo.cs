/*
 * Describes one metadata tag by adding a numeric tag ID, its hex text, a converter and a formatter
 * switch to the base tag description. When a null value is supplied, the constructor derives the
 * current type from that value's runtime type through GetValueType, replacing the type passed in.
 */
#region Using Directives

using System;
using SelveVia.ScavAPI.Tags;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;

#endregion

namespace SelveVia.ScavPI.ImageDetails
{
	public class TagInfo : TagInfoBase
	{
		protected TagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID, bool bIsReadOnly, EType etCurrentType, FormatterBase formatter = null, ConverterBase converter = null, object objNullValue = null)
		: base(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, etCurrentType, formatter, null, objNullValue)
		{
			m_iTagID = iTagID;
			// Example: tag ID 271 becomes "0x010F", four upper-case hex digits padded with zeros.
			m_sTagID = "0x" + m_iTagID.ToString("X4");
			// The base receives null for its converter argument, so the converter is kept only in
			// this class's own field.
			m_Converter = converter;
			if( m_objNullValue != null ) 
				m_CurrentType = GetValueType();
		}
		
		#region Public Members
		#region	Members
		public int TagID
		{
			get{ return m_iTagID; }
			// Only the integer changes; the hex text built in the constructor keeps the old ID.
			set{ m_iTagID = value; }
		}

		public ConverterBase Converter
		{
			get{ return m_Converter; }
			set{ m_Converter = value; }
		}
		
		/// <summary> Return true if NullValue is aggregate value </summary>
		public bool IsStructure
		{
			get{ return m_objNullValue != null && m_objNullValue is StructureBase; }
		}

		public bool AutoUseFormatter
		{
			get{ return m_bAutoUseFormatter; }
			set{ m_bAutoUseFormatter = value; }
		}
		#endregion
		
		#endregion

		#region Protected Members
		protected	EType GetValueType()
		{
			if(m_objNullValue != null)
			{
				Type type = m_objNullValue.GetType();
				
				if(type == typeof(bool) ) 					  { return EType.typeBool; }
				if(type == typeof(string) )					  { return EType.typeString;}
				// This is an exact type comparison: a subclass such as ExifFlash matches none of
				// these checks and yields typeUnknown, although IsStructure is true for it.
				if(type == typeof(StructureBase) )			  { return EType.typeStructure; }
				// char is counted as numeric here.
				if(( type == typeof(int) ) 		||
				   ( type == typeof(long) ) 	||
				   ( type == typeof(sbyte) ) 	||
				   ( type == typeof(byte) ) 	||
				   ( type == typeof(char) ) 	||
				   ( type == typeof(short) ) 	||
				   ( type == typeof(ushort) ) 	||
				   ( type == typeof(uint) ) 	||
				   ( type == typeof(ulong) ) 	) 			{ return EType.typeNumeric; }
				if(	( type == typeof(float) ) 	||
					( type == typeof(double) ) 	||
					( type == typeof(decimal) ) ) 	   		{ return EType.typeFloating; }
				if(type == typeof(AlternateDesc))	  		{ return EType.typeAlternateDesc; }
				if(( type == typeof(DateTime) ) 	||
				   ( type == typeof(DateTimeEx) ) ) 	   		{ return EType.typeDateTime; }
				if(type == typeof(RawValueBinary))			  { return EType.typeBinary; }
				if(type == typeof(RawValueThumbnail))		  { return EType.typeThumbnail; }
				return EType.typeUnknown;
			}
			else
			{
				// Reached only when no null value is set; the constructor never calls this in that
				// case.
				return EType.typeNull;
			}
		}

		#endregion

		#region Members
		protected int			m_iTagID	= -1;
		protected ConverterBase	m_Converter = null;
		protected bool			m_bAutoUseFormatter = true;
		#endregion
	}
}
