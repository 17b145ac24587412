using System;
using System.Collections;

using SelveVia.ScavAPI.Data;

namespace SelveVia.ScavPI.ImageDetails
{
	/// <summary>
	/// The ICC profile tags the plug-in knows, beside ExifTags and IptcTags.
	/// </summary>
	/// <remarks>
	/// The native library (ScavPISC.IptcExif) gives the 17 header fields as ICCID.ICCHeader datums numbered 1..17
	/// in ICC.1 header order (keys ICC.ICCHeader.&lt;Name&gt;), and one ICCID.ICCProfile datum per tag-table entry,
	/// tag 0, with its 4-character signature (keys ICC.ICCProfile.&lt;Name&gt;). A value is the field's bytes, or the
	/// whole tag element (type signature, reserved, data), as decimal numbers each followed by a space;
	/// ProfileSize, ProfileFlags and RenderingIntent are plain numbers.
	/// </remarks>
	internal class ICCTags
	{
		// signature and name of the profile tags; the native library names them the same way
		private static readonly string[,] g_asProfileTags = new string[,] {
			{ "A2B0", "AToB0" }, { "A2B1", "AToB1" }, { "A2B2", "AToB2" }, { "B2A0", "BToA0" }, { "B2A1", "BToA1" },
			{ "B2A2", "BToA2" }, { "bXYZ", "BlueMatrixColumn" }, { "bTRC", "BlueTRC" }, { "bkpt", "MediaBlackPoint" },
			{ "calt", "CalibrationDateTime" }, { "chad", "ChromaticAdaptation" }, { "chrm", "Chromaticity" },
			{ "ciis", "ColorimetricIntentImageState" }, { "clro", "ColorantOrder" }, { "clrt", "ColorantTable" },
			{ "cprt", "Copyright" }, { "desc", "ProfileDescription" }, { "dmnd", "DeviceMfgDesc" },
			{ "dmdd", "DeviceModelDesc" }, { "gamt", "Gamut" }, { "gXYZ", "GreenMatrixColumn" }, { "gTRC", "GreenTRC" },
			{ "kTRC", "GrayTRC" }, { "lumi", "Luminance" }, { "meas", "Measurement" }, { "ncl2", "NamedColor2" },
			{ "pre0", "Preview0" }, { "pre1", "Preview1" }, { "pre2", "Preview2" }, { "pseq", "ProfileSequenceDesc" },
			{ "rXYZ", "RedMatrixColumn" }, { "rTRC", "RedTRC" }, { "rig0", "PerceptualRenderingIntentGamut" },
			{ "scrd", "ScreeningDesc" }, { "scrn", "Screening" }, { "targ", "CharTarget" }, { "tech", "Technology" },
			{ "vued", "ViewingCondDesc" }, { "view", "ViewingConditions" }, { "wtpt", "MediaWhitePoint" } };

		private static ICCTags m_Tags = new ICCTags();
		private ArrayList m_List = new ArrayList();

		protected ICCTags()
		{
			// the tag element's type signature picks the converter of its data
			ICCTypesConverter.Add("desc", new ICCDescConverter());
			ICCTypesConverter.Add("mluc", new ICCmlucConverter());
			ICCTypesConverter.Add("text", new ICCTextConverter());
			ICCTypesConverter.Add("XYZ ", new ICCXYZConverter());
			ICCTypesConverter.Add("curv", new ICCCurvConverter());
			ICCTypesConverter.Add("sf32", new ICCsf32Converter());
			ICCTypesConverter.Add("meas", new ICCMeasConverter());
			ICCTypesConverter.Add("sig ", new ICCSigConverter());
			ICCTypesConverter.Add("data", new ICCDataConverter());
			ICCTypesConverter.Add("dtim", new ICCDateTimeConverter());
			ICCTypesConverter.Add("chrm", new ICCChrmConverter());
			ICCTypesConverter.Add("scrn", new ICCScrnConverter());
			ICCTypesConverter.Add("view", new ICCViewConverter());

			StringValueConverter text = new StringValueConverter();
			AddHeader("ProfileSize", 1, EType.typeNumeric, null);
			AddHeader("PreferredCMMType", 2, EType.typeString, text);
			m_List.Add(new ICCTagInfo("ICC", "ICCHeader", "ProfileVersion", 3, new ICCVersionFormatter(), ICCID.ICCHeader));
			AddHeader("ProfileClass", 4, EType.typeString, text);
			AddHeader("ColorSpace", 5, EType.typeString, text);
			AddHeader("ConnectionSpace", 6, EType.typeString, text);
			AddHeader("DateTime", 7, EType.typeDateTime, new ICCDateTimeConverter());
			AddHeader("ProfileFileSignature", 8, EType.typeString, text);
			AddHeader("PrimaryPlatform", 9, EType.typeString, text);
			AddHeader("ProfileFlags", 10, EType.typeStructure, new ICCProfileFlagsConverter());
			AddHeader("DeviceManufacturer", 11, EType.typeString, text);
			AddHeader("DeviceModel", 12, EType.typeString, text);
			AddHeader("DeviceAttributes", 13, EType.typeStructure, new ICCDeviceAttributesConverter());
			AddHeader("RenderingIntent", 14, EType.typeNumeric, null);
			AddHeader("PCSIlluminant", 15, EType.typeStructure, new ICCXYZConverter());
			AddHeader("ProfileCreator", 16, EType.typeString, text);
			AddHeader("ProfileID", 17, EType.typeBinary, new BinaryValueConverter());

			ICCTypesConverter types = new ICCTypesConverter();
			for (int i = 0; i < g_asProfileTags.GetLength(0); i++)
			{
				m_List.Add(new ICCTagInfo("ICC", "ICCProfile", g_asProfileTags[i, 1], g_asProfileTags[i, 0], EType.typeString, ICCID.ICCProfile, types));
			}
		}

		private void AddHeader(string sTerm, int iTagID, EType type, ConverterBase converter)
		{
			m_List.Add(new ICCTagInfo("ICC", "ICCHeader", sTerm, iTagID, type, ICCID.ICCHeader, converter));
		}

		public static ArrayList GetList()
		{
			return m_Tags.m_List;
		}

		/// <summary>
		/// The header field with this number, or the profile tag with this signature; null when unknown.
		/// </summary>
		public static ICCTagInfo GetTagInfo(int iTagID, string sSignature, ICCID iccid)
		{
			foreach (ICCTagInfo tagInfo in m_Tags.m_List)
			{
				if (tagInfo.ICCID == iccid && (iccid == ICCID.ICCHeader ? tagInfo.TagID == iTagID : tagInfo.Signature == sSignature))
					return tagInfo;
			}
			return null;
		}
	}
}
