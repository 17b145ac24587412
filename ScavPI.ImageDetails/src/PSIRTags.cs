/*
 * Builds the table of Photoshop image resources once, through the static instance, giving each
 * resource id its term, value type and converter. GetList hands out that table, and GetTagInfo
 * looks up one resource by its id. The table's order, ascending by id, is the order callers of
 * GetList see.
 */
using System;
using System.Collections;

using SelveVia.ScavAPI.Data;

namespace SelveVia.ScavPI.ImageDetails
{
	/// <summary>
	/// The Photoshop image resources (8BIM blocks) the plug-in knows, beside ExifTags and IptcTags.
	/// </summary>
	/// <remarks>
	/// The native library (ScavPISC.IptcExif) gives one datum per resource block: tag = resource id,
	/// key Photoshop.ImageResources.&lt;Name&gt; (names as below, else 0x&lt;id&gt;), value = the block's data bytes
	/// as decimal numbers each followed by a space.
	/// </remarks>
	internal class PSIRTags
	{
		/// <summary>
		/// The static instance is created before either static method reads m_List; its constructor
		/// is what fills the list.
		/// </summary>
		private static PSIRTags m_Tags = new PSIRTags();
		private ArrayList m_List = new ArrayList();

		protected PSIRTags()
		{
			BinaryValueConverter binary = new BinaryValueConverter();
			StringValueConverter text = new StringValueConverter();
			Add(0x03E9, "MacPrintInfo", EType.typeBinary, binary);
			Add(0x03ED, "ResolutionInfo", EType.typeBinary, binary);
			Add(0x03EE, "AlphaChannelsNames", EType.typeBinary, binary);
			Add(0x03EF, "DisplayInfo", EType.typeBinary, binary);
			Add(0x03F0, "Caption", EType.typeString, text);
			Add(0x03F1, "BorderInfo", EType.typeBinary, binary);
			Add(0x03F2, "BackgroundColor", EType.typeBinary, binary);
			Add(0x03F3, "PrintFlags", EType.typeBinary, binary);
			Add(0x03F5, "ColorHalftoningInfo", EType.typeBinary, binary);
			Add(0x03F8, "ColorTransferFuncs", EType.typeBinary, binary);
			Add(0x0400, "LayerStateInfo", EType.typeBinary, binary);
			Add(0x0402, "LayersGroupInfo", EType.typeBinary, binary);
			Add(0x0404, "IPTC-NAA", EType.typeBinary, binary);
			Add(0x0406, "JPEGQuality", EType.typeBinary, binary);
			Add(0x0408, "GridGuidesInfo", EType.typeBinary, binary);
			Add(0x0409, "ThumbnailPS4", EType.typeBinary, binary);
			Add(0x040A, "CopyrightFlag", EType.typeBool, new BooleanValueConverter());
			Add(0x040B, "URL", EType.typeString, text);
			Add(0x040C, "Thumbnail", EType.typeBinary, binary);
			Add(0x040D, "GlobalAngle", EType.typeBinary, binary);
			Add(0x040F, "ICC_Profile", EType.typeBinary, binary);
			Add(0x0411, "ICCUntaggedProfile", EType.typeBinary, binary);
			Add(0x0414, "DocumentIDSeed", EType.typeBinary, binary);
			Add(0x0415, "UnicodeAlphaNames", EType.typeBinary, binary);
			Add(0x0419, "GlobalAltitude", EType.typeBinary, binary);
			Add(0x041A, "Slices", EType.typeBinary, binary);
			Add(0x041D, "AlphaIdentifiers", EType.typeBinary, binary);
			Add(0x041E, "URLList", EType.typeBinary, binary);
			Add(0x0421, "VersionInfo", EType.typeBinary, binary);
			Add(0x0422, "ExifInfo", EType.typeBinary, binary);
			Add(0x0424, "XMP", EType.typeString, text);
			Add(0x0425, "CaptionDigest", EType.typeBinary, binary);
			Add(0x0426, "PrintScale", EType.typeBinary, binary);
			Add(0x0428, "PixelAspectRatio", EType.typeBinary, binary);
			Add(0x043A, "PrintInfo", EType.typeBinary, binary);
			Add(0x043B, "PrintStyle", EType.typeBinary, binary);
			Add(0x2710, "PrintFlagsInfo", EType.typeBinary, binary);
		}

		/// <summary>
		/// Every entry gets group Photoshop, namespace ImageResources and PSIRID.PSIR, so only the
		/// id, term, type and converter differ between calls.
		/// </summary>
		private void Add(int iTagID, string sTerm, EType type, ConverterBase converter)
		{
			m_List.Add(new PSIRTagInfo("Photoshop", "ImageResources", sTerm, iTagID, type, PSIRID.PSIR, converter));
		}

		/// <summary>
		/// This is the shared list itself, not a copy, so a caller that changes it also changes
		/// what GetTagInfo searches.
		/// </summary>
		public static ArrayList GetList()
		{
			return m_Tags.m_List;
		}

		/// <summary>
		/// The resource with this id, or null.
		/// </summary>
		public static PSIRTagInfo GetTagInfo(int iTagID)
		{
			// This is a linear scan. The ids in the table are all distinct, so the first match is
			// the only one. An id that is not listed, such as 0x03F4 between PrintFlags and
			// ColorHalftoningInfo, falls through to null.
			foreach (PSIRTagInfo tagInfo in m_Tags.m_List)
			{
				if (tagInfo.TagID == iTagID)
					return tagInfo;
			}
			return null;
		}
	}
}
