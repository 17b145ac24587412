/*
 * Describes one IPTC tag for the TagInfo base and records which IPTC record it belongs to. The
 * constructors mirror the EXIF variant: they forward the group, namespace, term and tag id, and
 * fill absent arguments with false read-only, EType.typeString, or a null formatter or converter.
 * Each then sets IptcRecord through the property, which stores the record in the custom property
 * list under "IFD-Record", the same key the EXIF class uses for its IFD. ToRawSourceElement adds
 * "IFD-Record" and "IsCustom" fallbacks to the output element where the custom list has none, then
 * defers to the base.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;

namespace SelveVia.ScavPI.ImageDetails
{
	public class IptcTagInfo : TagInfo
	{
		#region Properties

		/// <summary>
		/// Reading returns only the field. Writing replaces the "IFD-Record" custom entry, so
		/// whoever reads that key gets an IptcRecord for these tags and an IfdId for EXIF tags.
		/// </summary>
		internal IptcRecord IptcRecord
		{
			get
			{
				return m_IptcRecord;
			}

			set
			{
				m_IptcRecord = value;

				// Removing before adding keeps a single "IFD-Record" entry, so assigning a new
				// record replaces the earlier one instead of adding a second entry with the same
				// key.
				if (m_slCustomProperties.IndexOf("IFD-Record") != -1)
				{
					m_slCustomProperties.Remove("IFD-Record");
				}

				m_slCustomProperties.Add("IFD-Record", m_IptcRecord);
			}
		}

		/// <summary>
		/// Starts as invalidRecord until a constructor assigns the real record through the
		/// property. Writing this internal field directly changes the stored record without
		/// updating the custom list entry.
		/// </summary>
		internal IptcRecord	m_IptcRecord = IptcRecord.invalidRecord;

		#endregion

		#region Constructors

		#region Basic

		/// <summary>
		/// The Basic overloads build string-typed tags. When bIsReadOnly is omitted it becomes
		/// false, so for example a term with tag id 25 and a given record gives a writable string
		/// tag carrying that record.
		/// </summary>
		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							IptcRecord iptcRecord): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
														false, EType.typeString)
		{
			// Uses the property rather than the field, so the custom list holds "IFD-Record" as
			// soon as construction ends.
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, IptcRecord iptcRecord): base(sMetadataGroup, sMetadataNamespace,
																			sTerm, iTagID, bIsReadOnly,
																			EType.typeString)
		{
			IptcRecord = iptcRecord;
		}
		
		#endregion

		#region Formatter

		/// <summary>
		/// Adds a formatter to the base call; the converter and null-value arguments are left to
		/// the base's shorter overload.
		/// </summary>
		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							FormatterBase formatter, IptcRecord iptcRecord): base(sMetadataGroup,
																				sMetadataNamespace, sTerm,
																				iTagID, false, EType.typeString,
																				formatter)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, FormatterBase formatter, IptcRecord iptcRecord):
												base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
													bIsReadOnly, EType.typeString, formatter)
		{
			IptcRecord = iptcRecord;
		}

		#endregion

		#region Basic Type

		/// <summary>
		/// Typed overloads replace the string default with the given EType; read-only still
		/// defaults to false when it is omitted.
		/// </summary>
		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							EType etCurrentType, IptcRecord iptcRecord): base(sMetadataGroup,
																			sMetadataNamespace, sTerm, iTagID,
																			false, etCurrentType)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, EType etCurrentType,
							IptcRecord iptcRecord): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
															bIsReadOnly, etCurrentType)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							EType etCurrentType, FormatterBase formatter,
							IptcRecord iptcRecord): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
														false, etCurrentType, formatter)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, EType etCurrentType, FormatterBase formatter,
							IptcRecord iptcRecord): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
														bIsReadOnly, etCurrentType, formatter)
		{
			IptcRecord = iptcRecord;
		}
		
		#endregion

		#region NullValue
		
		/// <summary>
		/// Null-value overloads pass null in the converter position so that objNullValue lands in
		/// the base's final parameter.
		/// </summary>
		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							FormatterBase formatter, IptcRecord iptcRecord,
							object objNullValue): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
														false, EType.typeString, formatter, null, objNullValue)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, FormatterBase formatter, IptcRecord iptcRecord,
							object objNullValue): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
														bIsReadOnly, EType.typeString, formatter, null,
														objNullValue)
		{
			IptcRecord = iptcRecord;
		}
		
		#endregion

		#region Converter

		/// <summary>
		/// Converter overloads pass null for the formatter when none is given. The record argument
		/// comes before the converter here, unlike the earlier groups where it comes last.
		/// </summary>
		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							IptcRecord iptcRecord, ConverterBase converter): base(sMetadataGroup,
																					sMetadataNamespace,
																					sTerm, iTagID, false,
																					EType.typeString, null,
																					converter)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, IptcRecord iptcRecord, ConverterBase converter):
												base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
													bIsReadOnly, EType.typeString, null, converter)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							FormatterBase formatter, IptcRecord iptcRecord,
							ConverterBase converter): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
															false, EType.typeString, formatter, converter)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, FormatterBase formatter, IptcRecord iptcRecord,
							ConverterBase converter): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
															bIsReadOnly, EType.typeString, formatter, converter)
		{
			IptcRecord = iptcRecord;
		}

		/// <summary>
		/// Typed converter overloads combine the chosen EType with a converter and pass a null
		/// formatter.
		/// </summary>
		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							EType etCurrentType, IptcRecord iptcRecord,
							ConverterBase converter): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
															false, etCurrentType, null, converter)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, EType etCurrentType, IptcRecord iptcRecord,
							ConverterBase converter): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
															bIsReadOnly, etCurrentType, null, converter)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							EType etCurrentType, FormatterBase formatter, IptcRecord iptcRecord,
							ConverterBase converter): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
															false, etCurrentType, formatter, converter)
		{
			IptcRecord = iptcRecord;
		}

		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, EType etCurrentType, FormatterBase formatter,
							IptcRecord iptcRecord, ConverterBase converter): base(sMetadataGroup,
																				sMetadataNamespace, sTerm,
																				iTagID, bIsReadOnly,
																				etCurrentType, formatter,
																				converter)
		{
			IptcRecord = iptcRecord;
		}
		
		#endregion

		#region Converter + NullValue
		
		/// <summary>
		/// Supplies formatter, converter and null value together, keeping the string type and
		/// filling read-only with false when it is omitted.
		/// </summary>
		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							FormatterBase formatter, IptcRecord iptcRecord, ConverterBase converter,
							object objNullValue): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
														false, EType.typeString, formatter, converter,
														objNullValue)
		{
			IptcRecord = iptcRecord;
		}

		/// <summary>
		/// Same as the overload above, except the caller sets the read-only flag.
		/// </summary>
		internal IptcTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, FormatterBase formatter, IptcRecord iptcRecord,
							ConverterBase converter, object objNullValue): base(sMetadataGroup,
																				sMetadataNamespace, sTerm,
																				iTagID, bIsReadOnly,
																				EType.typeString, formatter,
																				converter, objNullValue)
		{
			IptcRecord = iptcRecord;
		}
		
		#endregion

		#endregion

		/// <summary>
		/// The fallbacks are written onto rseItem before the base call. Because every constructor
		/// sets IptcRecord through its property, the custom list normally already has "IFD-Record"
		/// and the first branch adds nothing. "IsCustom" is written as true whenever the custom
		/// list has no entry of its own.
		/// </summary>
		public override void ToRawSourceElement(RawSourceElementEx rseItem)
		{

			// Uses the field value here, so a record written straight to m_IptcRecord is what
			// appears if the custom entry is absent.
			if (m_slCustomProperties.IndexOf("IFD-Record") == -1)
			{
				rseItem.Properties.Add("IFD-Record", m_IptcRecord);
			}

			if (m_slCustomProperties.IndexOf("IsCustom") == -1)
			{
				rseItem.Properties.Add("IsCustom", true);
			}

			base.ToRawSourceElement(rseItem);
		}
	}
}
