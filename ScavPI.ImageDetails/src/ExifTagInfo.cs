/*
 * Describes one EXIF tag for the TagInfo base and records which IFD it belongs to. Every
 * constructor forwards the group, namespace, term and tag id to the base. Where an overload leaves
 * an argument out, it passes false for read-only, EType.typeString for the type, and null for the
 * formatter or converter. It then assigns IFD through the property, whose setter mirrors the value
 * into the base's custom property list under "IFD-Record". ToRawSourceElement puts "IFD-Record"
 * and "IsCustom" entries on the output element only where that list lacks them, then passes the
 * element to the base.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;

namespace SelveVia.ScavPI.ImageDetails
{
	public class ExifTagInfo : TagInfo
	{

		#region Properties

		/// <summary>
		/// Reading returns only the field. Writing also replaces the "IFD-Record" entry in the
		/// custom property list, so the field and the list agree only while writes go through this
		/// property.
		/// </summary>
		internal IfdId IFD
		{
			get
			{
				return m_IFD;
			}

			set
			{
				m_IFD = value;

				// Removing any earlier entry before adding leaves one "IFD-Record" entry per tag,
				// so setting IFD a second time replaces the stored value instead of adding a
				// second entry beside it.
				if (m_slCustomProperties.IndexOf("IFD-Record") != -1)
				{
					m_slCustomProperties.Remove("IFD-Record");
				}

				m_slCustomProperties.Add("IFD-Record", m_IFD);
			}
		}

		/// <summary>
		/// Starts as ifd0Id, but every constructor below overwrites it through the property.
		/// Assigning this internal field directly skips the custom list update that the IFD setter
		/// performs.
		/// </summary>
		internal IfdId	m_IFD = IfdId.ifd0Id;

		#endregion

		#region Constructors

		#region Basic

		/// <summary>
		/// The overloads differ only in which base arguments the caller supplies; read-only false
		/// and string type fill the gaps. Example: passing a term, tag id 5 and ifd0Id builds a
		/// writable string tag with id 5 whose custom list holds "IFD-Record" = ifd0Id.
		/// </summary>
		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							IfdId ifd): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, false,
																				EType.typeString)
		{
			// Goes through the property rather than the field, so that construction always leaves
			// the "IFD-Record" entry in the custom list.
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, IfdId ifd): base(sMetadataGroup, sMetadataNamespace, sTerm,
																iTagID, bIsReadOnly, EType.typeString)
		{
			IFD = ifd;
		}
		
		#endregion

		#region Formatter

		/// <summary>
		/// Formatter overloads add a formatter to the base call and leave the converter and
		/// null-value arguments at the base's own handling.
		/// </summary>
		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							FormatterBase formatter, IfdId ifd): base(sMetadataGroup, sMetadataNamespace,
																	sTerm, iTagID, false, EType.typeString,
																	formatter)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, FormatterBase formatter, IfdId ifd): base(sMetadataGroup,
																						sMetadataNamespace,
																						sTerm, iTagID,
																						bIsReadOnly,
																						EType.typeString,
																						formatter)
		{
			IFD = ifd;
		}

		#endregion

		#region Basic Type

		/// <summary>
		/// Typed overloads let the caller choose the EType in place of the string default; the IFD
		/// argument still comes last.
		/// </summary>
		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							EType etCurrentType, IfdId ifd): base(sMetadataGroup, sMetadataNamespace, sTerm,
																	iTagID, false, etCurrentType)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, EType etCurrentType, IfdId ifd): base(sMetadataGroup,
																					sMetadataNamespace, sTerm,
																					iTagID, bIsReadOnly,
																					etCurrentType)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							EType etCurrentType, FormatterBase formatter, IfdId ifd): base(sMetadataGroup,
																							sMetadataNamespace,
																							sTerm, iTagID,
																							false,
																							etCurrentType,
																							formatter)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, EType etCurrentType, FormatterBase formatter,
							IfdId ifd): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
											bIsReadOnly, etCurrentType, formatter)
		{
			IFD = ifd;
		}
		
		#endregion

		#region NullValue
		
		/// <summary>
		/// Null-value overloads pass null in the converter position so that objNullValue reaches
		/// the base's last parameter.
		/// </summary>
		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							FormatterBase formatter, IfdId ifd, object objNullValue): base(sMetadataGroup,
																							sMetadataNamespace,
																							sTerm, iTagID,
																							false,
																							EType.typeString,
																							formatter, null,
																							objNullValue)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, FormatterBase formatter, IfdId ifd,
							object objNullValue): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
														bIsReadOnly, EType.typeString, formatter, null,
														objNullValue)
		{
			IFD = ifd;
		}
		
		#endregion

		#region Converter

		/// <summary>
		/// Converter overloads pass null for the formatter unless one is given. Here the IFD
		/// argument comes before the converter, not last.
		/// </summary>
		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							IfdId ifd, ConverterBase converter): base(sMetadataGroup, sMetadataNamespace,
																	sTerm, iTagID, false, EType.typeString, null,
																	converter)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, IfdId ifd, ConverterBase converter): base(sMetadataGroup,
																						sMetadataNamespace,
																						sTerm, iTagID,
																						bIsReadOnly,
																						EType.typeString, null,
																						converter)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							FormatterBase formatter, IfdId ifd, ConverterBase converter):
												base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, false,
													EType.typeString, formatter, converter)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, FormatterBase formatter, IfdId ifd,
							ConverterBase converter): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
															bIsReadOnly, EType.typeString, formatter, converter)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							EType etCurrentType, IfdId ifd, ConverterBase converter): base(sMetadataGroup,
																							sMetadataNamespace,
																							sTerm, iTagID,
																							false,
																							etCurrentType,
																							null, converter)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, EType etCurrentType, IfdId ifd,
							ConverterBase converter): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
															bIsReadOnly, etCurrentType, null, converter)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							EType etCurrentType, FormatterBase formatter, IfdId ifd, ConverterBase converter):
												base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, false,
													etCurrentType, formatter, converter)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, EType etCurrentType, FormatterBase formatter, IfdId ifd,
							ConverterBase converter): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
															bIsReadOnly, etCurrentType, formatter, converter)
		{
			IFD = ifd;
		}
		
		#endregion

		#region Converter + NullValue
		
		/// <summary>
		/// Supplies formatter, converter and null value together. Read-only and type are the only
		/// arguments filled with defaults.
		/// </summary>
		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							FormatterBase formatter, IfdId ifd, ConverterBase converter,
							object objNullValue): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
														false, EType.typeString, formatter, converter,
														objNullValue)
		{
			IFD = ifd;
		}

		internal ExifTagInfo(string sMetadataGroup, string sMetadataNamespace, string sTerm, int iTagID,
							bool bIsReadOnly, FormatterBase formatter, IfdId ifd, ConverterBase converter,
							object objNullValue): base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID,
														bIsReadOnly, EType.typeString, formatter, converter,
														objNullValue)
		{
			IFD = ifd;
		}
		
		#endregion

		#endregion

		/// <summary>
		/// The fallback entries go onto rseItem before the base call, so they are already present
		/// when the base runs. For a tag built by any constructor here, the custom list already
		/// holds "IFD-Record" unless something has removed it since, so the first branch then adds
		/// nothing. "IsCustom" is added as true unless the custom list carries its own entry.
		/// </summary>
		public override void ToRawSourceElement(RawSourceElementEx rseItem)
		{
			if (m_slCustomProperties.IndexOf("IFD-Record") == -1)
			{
				rseItem.Properties.Add("IFD-Record", m_IFD);
			}

			if (m_slCustomProperties.IndexOf("IsCustom") == -1)
			{
				rseItem.Properties.Add("IsCustom", true);
			}

			base.ToRawSourceElement(rseItem);
		}
	}
}
