/*
 * Builds one process-wide table of ExifTagInfo entries and answers lookups against it. Each entry
 * describes a metadata tag by group, namespace, term, numeric tag ID and IFD. The protected
 * constructor runs once, through the static m_Tags initializer. It appends entries in a fixed
 * order: the interoperability IFD, IFD0, the Photo IFD, the thumbnail IFD1, the GPS IFD, and then
 * a run of maker-note IFDs whose namespace comes from the reused sSection string. Many entries
 * also get a Key and a RawType in their Properties bag, and some get a formatter, a converter or a
 * NullValue object. Callers read the whole table through GetList, or find one entry by tag ID plus
 * IFD or by its group/namespace/term path; both lookups scan from the start and return the first
 * match or null.
 */
using System;
using System.Collections;

using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavPI
{
  namespace ImageDetails
  {

    /// <summary>
    /// Summary description for ExifTags.
    /// </summary>
    /// 
    internal class ExifTags
    {

      //-----------------------------------------------------

      #region Member variables

      static private ExifTags m_Tags = new ExifTags();
      /// <summary>
      /// Holds every ExifTagInfo the constructor creates, in creation order, and that order is also
      /// the order both GetTagInfo overloads scan. It is an untyped ArrayList, so it stores object
      /// references and every read in the lookups casts back to ExifTagInfo. Nothing here removes
      /// or sorts entries. Position only matters when two entries could match the same lookup; then
      /// the one added earlier is returned and the later one is never reached by that lookup.
      /// </summary>
      private ArrayList m_List = new ArrayList();


      #endregion

      //-----------------------------------------------------

      #region Protected constructor

      protected ExifTags()
      {

        // Holds the namespace string for the maker-note blocks near the end of the constructor;
        // from that point on, every entry passes sSection as its second argument. The
        // interoperability, TIFF, Exif, thumbnail and GPS blocks above use string literals
        // instead. The variable is therefore reassigned before it is first read, and its starting
        // value never reaches an entry. When adding a new maker-note block, assign sSection before
        // its first entry. Otherwise the new tags are filed under the namespace of the block
        // before it, and path lookups would then look for them under the wrong name.
        string sSection = "";


        // Working reference for entries that need more than a constructor call. The pattern is:
        // assign a new ExifTagInfo; fill its Properties or set Formatter, Converter, NullValue or
        // AutoUseFormatter; then add it to m_List. The list keeps the reference, so reusing this
        // variable for the next entry does not disturb the one already stored. The danger is in
        // the other direction. A new block that keeps the Properties calls but drops the
        // assignment would write those values onto the previous entry and add that same object to
        // the list a second time.
        ExifTagInfo info = null;


        //-----

        // InteroperabilityIndex 
        info = new ExifTagInfo( "Exif",
                                "Iop",
                                "InteroperabilityIndex",
                                1,
                                false,
                                EType.typeString,
                                IfdId.Interoperability);
        // Key is a literal dotted string; nothing computes it from the constructor arguments. Its
        // middle part does not always match the namespace argument. Here both read Iop, but
        // entries in namespace Tiff use Image, entries in namespace Exif use Photo, thumbnail
        // entries also use Image, and GPS entries use GPSInfo. Renaming a term or moving a tag
        // between blocks therefore means editing the Key by hand. No lookup in this file reads
        // Key, so a stale Key goes unnoticed here.
        info.Properties.Add("Key", "Exif.Iop.InteroperabilityIndex");
        // RawType stores a TypeId value as a separate fact from the EType passed to the
        // constructor, and the two classifications do not map one to one. This tag is typeString
        // with raw asciiString, but later entries pair typeString with undefined, unsignedByte,
        // unsignedShort or rational raw types. Code that needs the storage type has to read this
        // property rather than infer it from the EType. Entries built with the short constructor
        // never receive a RawType, so that code also needs a path for its absence.
        info.Properties.Add("RawType", TypeId.asciiString);
        // The add comes after the Properties calls. Because the list holds this same object, later
        // changes to it would still be visible through the list. This starts the interoperability
        // block: IfdId.Interoperability, with IDs 1, 2 and then 4096 to 4098. ID 1 appears again
        // below as GPSLatitudeRef in the GPS IFD and again in maker-note IFDs, so a tag ID alone
        // never identifies an entry; the IFD must go with it.
        m_List.Add(info);


        // InteroperabilityVersion 
        info = new ExifTagInfo( "Exif",
                                "Iop",
                                "InteroperabilityVersion",
                                2,
                                false,
                                EType.typeString, 
                                new VersionFormatter(),
                                IfdId.Interoperability);
        // This VersionFormatter goes in through the constructor overload that takes a formatter
        // just before the IfdId. ExifVersion and FlashpixVersion, further down, attach the same
        // formatter type by setting the Formatter property after construction. Both patterns
        // appear in this file, so a search for where formatters are attached has to cover
        // constructor arguments as well as property assignments. The GPS block uses the
        // constructor form for its coordinate, altitude and direction formatters too.
        info.Properties.Add("Key", "Exif.Iop.InteroperabilityVersion");
        // TypeId.undefined paired with typeString. The same pairing recurs for ExifVersion,
        // FlashpixVersion, ComponentsConfiguration, OECF, MakerNote, UserComment, FileSource,
        // SceneType, CFAPattern, DeviceSettingDescription, SpatialFrequencyResponse, the two GPS
        // text blocks, ImageResources, InterColorProfile and PrintImageMatching. In this table,
        // undefined raw data is always declared with the string EType.
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // RelatedImageFileFormat 
        info = new ExifTagInfo( "Exif",
                                "Iop",
                                "RelatedImageFileFormat",
                                4096,
                                false,
                                EType.typeString,
                                IfdId.Interoperability);
        // Tag 4096 is in the interoperability IFD. GetTagInfo(4096, IfdId.Interoperability)
        // reaches this entry because no earlier entry shares that IFD and ID. The same number with
        // any other IfdId fails the IFD test and does not return this entry.
        info.Properties.Add("Key", "Exif.Iop.RelatedImageFileFormat");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // RelatedImageWidth 
        info = new ExifTagInfo( "Exif",
                                "Iop",
                                "RelatedImageWidth",
                                4097,
                                false,
                                EType.typeNumeric,
                                IfdId.Interoperability);
        // typeNumeric with raw unsignedLong. Across the table, typeNumeric goes only with
        // unsignedShort, unsignedLong or unsignedByte raw types. No numeric entry has a rational
        // raw type, because every rational here is declared typeString, apart from GPSTimeStamp.
        info.Properties.Add("Key", "Exif.Iop.RelatedImageWidth");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // RelatedImageLength 
        info = new ExifTagInfo( "Exif",
                                "Iop",
                                "RelatedImageLength",
                                4098,
                                false,
                                EType.typeNumeric,
                                IfdId.Interoperability);
        // Completes the related-image pair at 4098, using the same unsignedLong and typeNumeric
        // pairing as RelatedImageWidth. This is the last interoperability entry before the TIFF
        // block begins.
        info.Properties.Add("Key", "Exif.Iop.RelatedImageLength");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        //-----

        // ProcessingSoftware 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "ProcessingSoftware",
                                11,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // First entry of the IFD0 block: namespace Tiff, IfdId.IFD0, but the Key segment is Image.
        // Tag 11 is low and is reused elsewhere: the GPS block gives 11 to GPSDOP. So
        // GetTagInfo(11, IfdId.IFD0) returns ProcessingSoftware, GetTagInfo(11, IfdId.GPS) returns
        // GPSDOP, and GetTagInfo(11, IfdId.Photo) returns null because nothing in the Photo IFD
        // uses 11.
        info.Properties.Add("Key", "Exif.Image.ProcessingSoftware");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // NewSubfileType 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "NewSubfileType",
                                254,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // NewSubfileType at 254 gets a Key and a RawType. The next entry, SubfileType at 255, uses
        // the five-argument constructor with group, namespace, term, ID and IFD only. It never
        // gets Properties, an EType or a formatter from this table. Many IFD0 and Photo tags and
        // every maker-note tag follow that short form, so consumers of Properties must handle
        // missing keys.
        info.Properties.Add("Key", "Exif.Image.NewSubfileType");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // SubfileType 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "SubfileType",
                                    255,
                                    IfdId.IFD0));


        // ImageWidth 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "ImageWidth",
                                256,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // ImageWidth is registered twice under different paths. Here it is term ImageWidth in
        // namespace Tiff at tag 256 in IFD0. Later it appears in namespace Exif at tag 48256 in
        // the Photo IFD, with no Key. A path lookup ("Exif", "Tiff", "ImageWidth") should select
        // this entry and ("Exif", "Exif", "ImageWidth") the other one. An ID lookup never confuses
        // them, because both the number and the IFD differ.
        info.Properties.Add("Key", "Exif.Image.ImageWidth");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // ImageLength 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "ImageLength",
                                257,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // ImageLength at 257 mirrors ImageWidth, with the same unsignedLong raw type and
        // typeNumeric EType. The Photo block has its own ImageHeight at 48257 rather than a second
        // ImageLength.
        info.Properties.Add("Key", "Exif.Image.ImageLength");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // BitsPerSample 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "BitsPerSample",
                                258,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // BitsPerSample is stored as unsignedShort, yet its EType is the same typeNumeric used by
        // the unsignedLong width and length above. The EType therefore says nothing about the size
        // of the stored integer; only RawType separates 16-bit from 32-bit storage in this table.
        info.Properties.Add("Key", "Exif.Image.BitsPerSample");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // Compression 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "Compression",
                                259,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // Compression at 259 appears again in the thumbnail block under IfdId.IFD1, with an
        // identical Key and RawType. The two entries differ only in namespace (Tiff here,
        // Thumbnail there) and in IFD, which is what each lookup uses to tell them apart.
        // GetTagInfo(259, IfdId.IFD1) rejects this entry on the IFD test and goes on to the
        // thumbnail entry.
        info.Properties.Add("Key", "Exif.Image.Compression");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // PhotometricInterpretation 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "PhotometricInterpretation",
                                262,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // PhotometricInterpretation is unsignedShort with typeNumeric. The three tags after it,
        // 263 to 265, use the short constructor and carry no Key, RawType or EType.
        info.Properties.Add("Key", "Exif.Image.PhotometricInterpretation");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // Threshholding 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "Threshholding",
                                    263,
                                    IfdId.IFD0));


        // CellWidth 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CellWidth",
                                    264,
                                    IfdId.IFD0));


        // CellLength 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CellLength",
                                    265,
                                    IfdId.IFD0));


        // FillOrder 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "FillOrder",
                                266,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // FillOrder at 266 returns to the full pattern of EType, Key and unsignedShort RawType
        // after the short-constructor run at 263 to 265. Tags 267 and 268 have no entry at all, so
        // an ID lookup for them in IFD0 returns null.
        info.Properties.Add("Key", "Exif.Image.FillOrder");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // DocumentName 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "DocumentName",
                                269,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        info.Properties.Add("Key", "Exif.Image.DocumentName");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // ImageDescription 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "ImageDescription",
                                270,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // ImageDescription at 270 is plain ASCII text. It has no thumbnail twin, unlike Make and
        // Model, which follow it.
        info.Properties.Add("Key", "Exif.Image.ImageDescription");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // Make 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "Make",
                                271,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // Make at 271 is duplicated in the thumbnail block with the same Key and RawType. A path
        // lookup with namespace Tiff should return this entry and one with namespace Thumbnail the
        // IFD1 entry. GetTagInfo(271, IfdId.IFD0) and GetTagInfo(271, IfdId.IFD1) split the same
        // way.
        info.Properties.Add("Key", "Exif.Image.Make");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // Model 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "Model",
                                272,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // Model at 272 has a thumbnail twin, just like Make, and shares its Key with it.
        info.Properties.Add("Key", "Exif.Image.Model");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // StripOffsets 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "StripOffsets",
                                273,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // Strip offsets are typeNumeric with raw unsignedLong. RowsPerStrip and StripByteCounts
        // use the same raw type, while Orientation and SamplesPerPixel between them use
        // unsignedShort. The raw types within this group alternate, so each line has to be checked
        // on its own rather than copied from a neighbour.
        info.Properties.Add("Key", "Exif.Image.StripOffsets");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // Orientation 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "Orientation",
                                274,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // Orientation at 274 is also registered in IFD1 with the same Key. A consumer that looks
        // only at Key sees two Orientation entries and can separate them only by IFD or namespace.
        info.Properties.Add("Key", "Exif.Image.Orientation");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // SamplesPerPixel 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "SamplesPerPixel",
                                277,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // SamplesPerPixel at 277 is unsignedShort. Tags 275 and 276 have no entries, so an IFD0
        // lookup for them returns null.
        info.Properties.Add("Key", "Exif.Image.SamplesPerPixel");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // RowsPerStrip 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "RowsPerStrip",
                                278,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // RowsPerStrip at 278 is stored as unsignedLong, the same as StripOffsets and
        // StripByteCounts.
        info.Properties.Add("Key", "Exif.Image.RowsPerStrip");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // StripByteCounts 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "StripByteCounts",
                                279,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // StripByteCounts at 279 is unsignedLong. The next two tags, MinSampleValue and
        // MaxSampleValue, take the short constructor.
        info.Properties.Add("Key", "Exif.Image.StripByteCounts");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // MinSampleValue 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MinSampleValue",
                                    280,
                                    IfdId.IFD0));


        // MaxSampleValue 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MaxSampleValue",
                                    281,
                                    IfdId.IFD0));


        // XResolution 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "XResolution",
                                282,
                                false, 
                                EType.typeString,
                                IfdId.IFD0);
        // XResolution is the first rational entry. Every entry in this table with an
        // unsignedRational or signedRational RawType is declared typeString, except GPSTimeStamp,
        // which is typeDateTime. A rational value is therefore exposed through the string EType.
        // Any numeric presentation has to come from an attached formatter, which XResolution does
        // not have, or from the consumer. Its Key, Exif.Image.XResolution, is shared with the IFD1
        // XResolution further down.
        info.Properties.Add("Key", "Exif.Image.XResolution");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // YResolution 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "YResolution",
                                283,
                                false, 
                                EType.typeString,
                                IfdId.IFD0);
        // YResolution at 283 mirrors XResolution: typeString, unsignedRational, no formatter, and
        // a twin in IFD1 with the same Key.
        info.Properties.Add("Key", "Exif.Image.YResolution");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // PlanarConfiguration 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "PlanarConfiguration",
                                284,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // PlanarConfiguration at 284 is typeNumeric with unsignedShort. Tags 285 to 291 after it,
        // from PageName to GrayResponseCurve, use the short constructor.
        info.Properties.Add("Key", "Exif.Image.PlanarConfiguration");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // PageName 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "PageName",
                                    285,
                                    IfdId.IFD0));


        // XPosition 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "XPosition",
                                    286,
                                    IfdId.IFD0));


        // YPosition 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "YPosition",
                                    287,
                                    IfdId.IFD0));


        // FreeOffsets 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "FreeOffsets",
                                    288,
                                    IfdId.IFD0));


        // FreeByteCounts 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "FreeByteCounts",
                                    289,
                                    IfdId.IFD0));


        // GrayResponseUnit 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "GrayResponseUnit",
                                    290,
                                    IfdId.IFD0));


        // GrayResponseCurve 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "GrayResponseCurve",
                                    291,
                                    IfdId.IFD0));


        // T4Options 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "T4Options",
                                292,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        info.NullValue = new TiffT4Options(0);
        m_List.Add(info);


        // T6Options 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "T6Options",
                                293,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // T6Options follows the T4Options recipe with its own TiffT6Options built from 0, and it
        // also has no Key or RawType. Each entry gets a fresh object rather than a shared
        // instance.
        info.NullValue = new TiffT6Options(0);
        m_List.Add(info);


        // ResolutionUnit 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "ResolutionUnit",
                                296,
                                false,
                                EType.typeNumeric, 
                                IfdId.IFD0);
        // ResolutionUnit at 296 is typeNumeric and unsignedShort. It is repeated in IFD1 with an
        // identical Key, like the two resolution values before it.
        info.Properties.Add("Key", "Exif.Image.ResolutionUnit");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // PageNumber 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "PageNumber",
                                    297,
                                    IfdId.IFD0));


        // ColorResponseUnit 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ColorResponseUnit",
                                    300,
                                    IfdId.IFD0));


        // TransferFunction 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "TransferFunction",
                                301,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // TransferFunction is typeNumeric with raw unsignedShort, the same pairing TransferRange
        // uses at 342. PageNumber and ColorResponseUnit, just before it, use the short
        // constructor.
        info.Properties.Add("Key", "Exif.Image.TransferFunction");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // Software 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "Software",
                                305,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // Software at 305 is plain ASCII text declared typeString. It differs from
        // ProcessingSoftware at tag 11 only in ID and Key; both live in IFD0.
        info.Properties.Add("Key", "Exif.Image.Software");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // DateTime 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "DateTime",
                                306,
                                false,
                                EType.typeDateTime,
                                IfdId.IFD0);
        // DateTime at 306 shares one recipe with DateTimeOriginal, DateTimeDigitized and the IFD1
        // DateTime: typeDateTime, raw asciiString, the same DateTimeFormat text and a new
        // DateTimeConverter. GPSDateStamp is also typeDateTime over asciiString, but with a
        // date-only pattern. GPSTimeStamp is typeDateTime over rationals.
        info.Properties.Add("Key", "Exif.Image.DateTime");
        info.Properties.Add("RawType", TypeId.asciiString);
        // DateTimeFormat is stored as a plain string value in Properties. Each date entry has its
        // own Add call with this text, so changing the pattern means editing DateTime,
        // DateTimeOriginal, DateTimeDigitized and the IFD1 DateTime separately. The GPS date and
        // time entries carry shorter patterns of their own that would not follow such a change.
        info.Properties.Add("DateTimeFormat", "YYYY-MM-DDThh:mm:ss");
        // Each of the four asciiString date entries gets its own DateTimeConverter instance rather
        // than sharing one. In all four, Converter is assigned after the Properties calls.
        // GPSTimeStamp assigns its converter before its DateTimeFormat property.
        info.Converter = new DateTimeConverter();
        m_List.Add(info);


        // Artist 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "Artist",
                                315,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // Artist at 315 is ASCII text with typeString and no converter.
        info.Properties.Add("Key", "Exif.Image.Artist");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // HostComputer 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "HostComputer",
                                316,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // HostComputer at 316 is ASCII text. Predictor at 317 after it takes the short
        // constructor.
        info.Properties.Add("Key", "Exif.Image.HostComputer");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // Predictor 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "Predictor",
                                    317,
                                    IfdId.IFD0));


        // WhitePoint 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "WhitePoint",
                                318,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // WhitePoint at 318 and PrimaryChromaticities at 319 are rationals declared typeString
        // with no formatter. Whatever text a consumer shows for them comes from outside this
        // table.
        info.Properties.Add("Key", "Exif.Image.WhitePoint");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // PrimaryChromaticities 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "PrimaryChromaticities",
                                319,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // PrimaryChromaticities follows WhitePoint's pattern. From ColorMap at 320 on, the next
        // two dozen tags use the short constructor.
        info.Properties.Add("Key", "Exif.Image.PrimaryChromaticities");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // ColorMap 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ColorMap",
                                    320,
                                    IfdId.IFD0));


        // HalftoneHints 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "HalftoneHints",
                                    321,
                                    IfdId.IFD0));


        // TileWidth 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "TileWidth",
                                    322,
                                    IfdId.IFD0));


        // TileLength 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "TileLength",
                                    323,
                                    IfdId.IFD0));


        // TileOffsets 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "TileOffsets",
                                    324,
                                    IfdId.IFD0));


        // TileByteCounts 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "TileByteCounts",
                                    325,
                                    IfdId.IFD0));


        // BadFaxLines 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BadFaxLines",
                                    326,
                                    IfdId.IFD0));


        // CleanFaxData 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CleanFaxData",
                                    327,
                                    IfdId.IFD0));


        // ConsecutiveBadFaxLines 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ConsecutiveBadFaxLines",
                                    328,
                                    IfdId.IFD0));


        // InkSet 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "InkSet",
                                    332,
                                    IfdId.IFD0));


        // InkNames 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "InkNames",
                                    333,
                                    IfdId.IFD0));


        // NumberOfInks 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "NumberOfInks",
                                    334,
                                    IfdId.IFD0));


        // DotRange 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DotRange",
                                    336,
                                    IfdId.IFD0));


        // TargetPrinter 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "TargetPrinter",
                                    337,
                                    IfdId.IFD0));


        // ExtraSamples 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ExtraSamples",
                                    338,
                                    IfdId.IFD0));


        // SampleFormat 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "SampleFormat",
                                    339,
                                    IfdId.IFD0));


        // SMinSampleValue 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "SMinSampleValue",
                                    340,
                                    IfdId.IFD0));


        // SMaxSampleValue 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "SMaxSampleValue",
                                    341,
                                    IfdId.IFD0));


        // TransferRange 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "TransferRange",
                                342,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // TransferRange at 342 is the only entry given a Key and RawType between ColorMap at 320
        // and JPEGProc at 512. Every other tag in that stretch uses the short form, and
        // CodingMethods at 403 uses its special null/object form.
        info.Properties.Add("Key", "Exif.Image.TransferRange");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // ClipPath 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ClipPath",
                                    343,
                                    IfdId.IFD0));


        // XClipPathUnits 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "XClipPathUnits",
                                    344,
                                    IfdId.IFD0));


        // YClipPathUnits 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "YClipPathUnits",
                                    345,
                                    IfdId.IFD0));


        // Indexed 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "Indexed",
                                    346,
                                    IfdId.IFD0));


        // JPEGTables 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "JPEGTables",
                                    347,
                                    IfdId.IFD0));


        // OPIProxy 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "OPIProxy",
                                    351,
                                    IfdId.IFD0));


        // ProfileType 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileType",
                                    401,
                                    IfdId.IFD0));


        // FaxProfile 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "FaxProfile",
                                    402,
                                    IfdId.IFD0));


        // CodingMethods 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CodingMethods",
                                    403,
                                    null,
                                    IfdId.IFD0,
                                    new TiffCodingMethods(0)));


        // VersionYear 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "VersionYear",
                                    404,
                                    IfdId.IFD0));


        // ModeNumber 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ModeNumber",
                                    405,
                                    IfdId.IFD0));


        // Decode 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "Decode",
                                    433,
                                    IfdId.IFD0));


        // DefaultImageColor 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DefaultImageColor",
                                    434,
                                    IfdId.IFD0));


        // JPEGProc 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "JPEGProc",
                                512,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // JPEGProc at 512 starts the JPEG group. JPEGProc, JPEGInterchangeFormat and
        // JPEGInterchangeFormatLength get unsignedLong raw types, while 515 to 521 take the short
        // constructor.
        info.Properties.Add("Key", "Exif.Image.JPEGProc");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // JPEGInterchangeFormat 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "JPEGInterchangeFormat",
                                513,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // JPEGInterchangeFormat at 513 and its length at 514 are registered again in IFD1 with the
        // same keys. An ID lookup for 513 needs the IFD to choose between the two.
        info.Properties.Add("Key", "Exif.Image.JPEGInterchangeFormat");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // JPEGInterchangeFormatLength 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "JPEGInterchangeFormatLength",
                                514,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // JPEGInterchangeFormatLength pairs with 513: both are unsignedLong and typeNumeric, here
        // and in the IFD1 copies.
        info.Properties.Add("Key", "Exif.Image.JPEGInterchangeFormatLength");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // JPEGRestartInterval 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "JPEGRestartInterval",
                                    515,
                                    IfdId.IFD0));


        // JPEGLosslessPredictors 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "JPEGLosslessPredictors",
                                    517,
                                    IfdId.IFD0));


        // JPEGPointTransforms 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "JPEGPointTransforms",
                                    518,
                                    IfdId.IFD0));


        // JPEGQTables 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "JPEGQTables",
                                    519,
                                    IfdId.IFD0));


        // JPEGDCTables 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "JPEGDCTables",
                                    520,
                                    IfdId.IFD0));


        // JPEGACTables 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "JPEGACTables",
                                    521,
                                    IfdId.IFD0));


        // YCbCrCoefficients 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "YCbCrCoefficients",
                                529,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // YCbCrCoefficients is a rational declared typeString with no formatter, like WhitePoint
        // and ReferenceBlackWhite.
        info.Properties.Add("Key", "Exif.Image.YCbCrCoefficients");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // YCbCrSubSampling
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "YCbCrSubSampling",
                                530,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // YCbCrSubSampling is typeNumeric with unsignedShort, like YCbCrPositioning after it, but
        // it alone also receives a formatter.
        info.Properties.Add("Key", "Exif.Image.YCbCrSubSampling");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        // SubSamplingFormatter is attached through the Formatter property after the Properties
        // calls. No other entry uses this formatter type.
        info.Formatter = new SubSamplingFormatter();
        m_List.Add(info);


        // YCbCrPositioning 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "YCbCrPositioning",
                                531,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // YCbCrPositioning at 531 also appears in IFD1. Its IFD1 copy has no formatter either.
        info.Properties.Add("Key", "Exif.Image.YCbCrPositioning");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // ReferenceBlackWhite 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "ReferenceBlackWhite",
                                532,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // ReferenceBlackWhite at 532 is unsignedRational declared typeString. StripRowCounts at
        // 559 after it uses the short constructor.
        info.Properties.Add("Key", "Exif.Image.ReferenceBlackWhite");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // StripRowCounts 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "StripRowCounts",
                                    559,
                                    IfdId.IFD0));


        // Rating 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "Rating",
                                18246,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // Rating at 18246 and RatingPercent at 18249 are typeNumeric unsignedShort entries placed
        // after StripRowCounts. Each block is roughly in ascending ID order, but neither lookup
        // depends on that, because both scan every entry until a match.
        info.Properties.Add("Key", "Exif.Image.Rating");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // RatingPercent 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "RatingPercent",
                                18249,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // RatingPercent follows Rating's pairing. The following run from 32781 upward uses the
        // short constructor until CFARepeatPatternDim.
        info.Properties.Add("Key", "Exif.Image.RatingPercent");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // ImageID 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ImageID",
                                    32781,
                                    IfdId.IFD0));


        // WangAnnotation 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "WangAnnotation",
                                    32932,
                                    IfdId.IFD0));


        // Matteing 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "Matteing",
                                    32995,
                                    IfdId.IFD0));


        // DataType 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DataType",
                                    32996,
                                    IfdId.IFD0));


        // ImageDepth 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ImageDepth",
                                    32997,
                                    IfdId.IFD0));


        // TileDepth 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "TileDepth",
                                    32998,
                                    IfdId.IFD0));


        // Model2 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "Model2",
                                    33405,
                                    IfdId.IFD0));


        // CFARepeatPatternDim 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "CFARepeatPatternDim",
                                33421,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // CFARepeatPatternDim at 33421 is typeNumeric and unsignedShort. It sits between
        // short-constructor entries.
        info.Properties.Add("Key", "Exif.Image.CFARepeatPatternDim");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // CFAPattern2 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "CFAPattern2",
                                33422,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // This Key ends in CFAPattern although the term is CFAPattern2, which shows that keys are
        // independent literals rather than copies of the term. The Photo-block entry CFAPattern at
        // 41730 has Key Exif.Photo.CFAPattern and raw type undefined. The two keys therefore
        // differ in their middle segment, and the two raw types differ as well.
        info.Properties.Add("Key", "Exif.Image.CFAPattern");
        // Raw unsignedByte with typeNumeric. TIFFEPStandardID and GPSAltitudeRef use the same
        // pairing. The XP tags and GPSVersionID also have unsignedByte raw types but are declared
        // typeString.
        info.Properties.Add("RawType", TypeId.unsignedByte);
        m_List.Add(info);


        // BatteryLevel 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "BatteryLevel",
                                33423,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // BatteryLevel at 33423 is stored as unsignedRational and declared typeString, with no
        // formatter.
        info.Properties.Add("Key", "Exif.Image.BatteryLevel");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // Copyright 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "Copyright",
                                33432,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        info.Properties.Add("Key", "Exif.Image.Copyright");
        info.Properties.Add("RawType", TypeId.asciiString);
        info.NullValue = new ExifCopyright("");
        m_List.Add(info);


        // MDFileTag 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MDFileTag",
                                    33445,
                                    IfdId.IFD0));


        // MDScalePixel 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MDScalePixel",
                                    33446,
                                    IfdId.IFD0));


        // MDColorTable 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MDColorTable",
                                    33447,
                                    IfdId.IFD0));


        // MDLabName 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MDLabName",
                                    33448,
                                    IfdId.IFD0));


        // MDSampleInfo 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MDSampleInfo",
                                    33449,
                                    IfdId.IFD0));


        // MDPrepDate 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MDPrepDate",
                                    33450,
                                    IfdId.IFD0));


        // MDPrepTime 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MDPrepTime",
                                    33451,
                                    IfdId.IFD0));


        // MDFileUnits 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MDFileUnits",
                                    33452,
                                    IfdId.IFD0));


        // ModelPixelScale 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ModelPixelScale",
                                    33550,
                                    IfdId.IFD0));


        // IntergraphPacketData 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "IntergraphPacketData",
                                    33918,
                                    IfdId.IFD0));


        // IntergraphFlagRegisters 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "IntergraphFlagRegisters",
                                    33919,
                                    IfdId.IFD0));


        // IntergraphMatrix 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "IntergraphMatrix",
                                    33920,
                                    IfdId.IFD0));


        // ModelTiepoint 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ModelTiepoint",
                                    33922,
                                    IfdId.IFD0));


        // Site 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "Site",
                                    34016,
                                    IfdId.IFD0));


        // ColorSequence 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ColorSequence",
                                    34017,
                                    IfdId.IFD0));


        // IT8Header 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "IT8Header",
                                    34018,
                                    IfdId.IFD0));


        // RasterPadding 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "RasterPadding",
                                    34019,
                                    IfdId.IFD0));


        // BitsPerRunLength 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BitsPerRunLength",
                                    34020,
                                    IfdId.IFD0));


        // BitsPerExtendedRunLength 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BitsPerExtendedRunLength",
                                    34021,
                                    IfdId.IFD0));


        // ColorTable 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ColorTable",
                                    34022,
                                    IfdId.IFD0));


        // ImageColorIndicator 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ImageColorIndicator",
                                    34023,
                                    IfdId.IFD0));


        // BackgroundColorIndicator 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BackgroundColorIndicator",
                                    34024,
                                    IfdId.IFD0));


        // ImageColorValue 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ImageColorValue",
                                    34025,
                                    IfdId.IFD0));


        // BackgroundColorValue 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BackgroundColorValue",
                                    34026,
                                    IfdId.IFD0));


        // PixelIntensityRange 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "PixelIntensityRange",
                                    34027,
                                    IfdId.IFD0));


        // TransparencyIndicator 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "TransparencyIndicator",
                                    34028,
                                    IfdId.IFD0));


        // ColorCharacterization 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ColorCharacterization",
                                    34029,
                                    IfdId.IFD0));


        // HCUsage 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "HCUsage",
                                    34030,
                                    IfdId.IFD0));


        // TrapIndicator 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "TrapIndicator",
                                    34031,
                                    IfdId.IFD0));


        // CMYKEquivalent 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CMYKEquivalent",
                                    34032,
                                    IfdId.IFD0));


        // SEMInfo 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "SEMInfo",
                                    34118,
                                    IfdId.IFD0));


        // ModelTransformation 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ModelTransformation",
                                    34264,
                                    IfdId.IFD0));


        // ImageResources 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "ImageResources",
                                34377,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // ImageResources at 34377 and InterColorProfile at 34675 both carry raw undefined data
        // declared typeString, with no formatter.
        info.Properties.Add("Key", "Exif.Image.ImageResources");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // InterColorProfile 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "InterColorProfile",
                                34675,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // InterColorProfile follows ImageResources' pattern; ImageLayer and the entries after it
        // go back to the short constructor.
        info.Properties.Add("Key", "Exif.Image.InterColorProfile");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // ImageLayer 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ImageLayer",
                                    34732,
                                    IfdId.IFD0));


        // GeoKeyDirectory 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "GeoKeyDirectory",
                                    34735,
                                    IfdId.IFD0));


        // GeoDoubleParams 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "GeoDoubleParams",
                                    34736,
                                    IfdId.IFD0));


        // GeoAsciiParams 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "GeoAsciiParams",
                                    34737,
                                    IfdId.IFD0));


        // FaxRecvParams 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "FaxRecvParams",
                                    34908,
                                    IfdId.IFD0));


        // FaxSubAddress 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "FaxSubAddress",
                                    34909,
                                    IfdId.IFD0));


        // FaxRecvTime 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "FaxRecvTime",
                                    34910,
                                    IfdId.IFD0));


        // TIFFEPStandardID 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "TIFFEPStandardID",
                                37398,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD0);
        // TIFFEPStandardID at 37398 is raw unsignedByte declared typeNumeric, the same pairing as
        // CFAPattern2.
        info.Properties.Add("Key", "Exif.Image.TIFFEPStandardID");
        info.Properties.Add("RawType", TypeId.unsignedByte);
        m_List.Add(info);


        // GDALMetadata 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "GDALMetadata",
                                    42112,
                                    IfdId.IFD0));


        // GDALNoData 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "GDALNoData",
                                    42113,
                                    IfdId.IFD0));


        // OceScanjobDescription 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "OceScanjobDescription",
                                    50215,
                                    IfdId.IFD0));


        // OceApplicationSelector 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "OceApplicationSelector",
                                    50216,
                                    IfdId.IFD0));


        // OceIdentificationNumber 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "OceIdentificationNumber",
                                    50217,
                                    IfdId.IFD0));


        // OceImageLogicCharacteristics 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "OceImageLogicCharacteristics",
                                    50218,
                                    IfdId.IFD0));


        // DNGVersion 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DNGVersion",
                                    50706,
                                    IfdId.IFD0));


        // DNGBackwardVersion 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DNGBackwardVersion",
                                    50707,
                                    IfdId.IFD0));


        // UniqueCameraModel 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "UniqueCameraModel",
                                    50708,
                                    IfdId.IFD0));


        // LocalizedCameraModel 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "LocalizedCameraModel",
                                    50709,
                                    IfdId.IFD0));


        // CFAPlaneColor 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CFAPlaneColor",
                                    50710,
                                    IfdId.IFD0));


        // CFALayout 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CFALayout",
                                    50711,
                                    IfdId.IFD0));


        // LinearizationTable 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "LinearizationTable",
                                    50712,
                                    IfdId.IFD0));


        // BlackLevelRepeatDim 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BlackLevelRepeatDim",
                                    50713,
                                    IfdId.IFD0));


        // BlackLevel 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BlackLevel",
                                    50714,
                                    IfdId.IFD0));


        // BlackLevelDeltaH 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BlackLevelDeltaH",
                                    50715,
                                    IfdId.IFD0));


        // BlackLevelDeltaV 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BlackLevelDeltaV",
                                    50716,
                                    IfdId.IFD0));


        // WhiteLevel 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "WhiteLevel",
                                    50717,
                                    IfdId.IFD0));


        // DefaultScale 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DefaultScale",
                                    50718,
                                    IfdId.IFD0));


        // DefaultCropOrigin 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DefaultCropOrigin",
                                    50719,
                                    IfdId.IFD0));


        // DefaultCropSize 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DefaultCropSize",
                                    50720,
                                    IfdId.IFD0));


        // ColorMatrix1 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ColorMatrix1",
                                    50721,
                                    IfdId.IFD0));


        // ColorMatrix2 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ColorMatrix2",
                                    50722,
                                    IfdId.IFD0));


        // CameraCalibration1 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CameraCalibration1",
                                    50723,
                                    IfdId.IFD0));


        // CameraCalibration2 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CameraCalibration2",
                                    50724,
                                    IfdId.IFD0));


        // ReductionMatrix1 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ReductionMatrix1",
                                    50725,
                                    IfdId.IFD0));


        // ReductionMatrix2 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ReductionMatrix2",
                                    50726,
                                    IfdId.IFD0));


        // AnalogBalance 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "AnalogBalance",
                                    50727,
                                    IfdId.IFD0));


        // AsShotNeutral 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "AsShotNeutral",
                                    50728,
                                    IfdId.IFD0));


        // AsShotWhiteXY 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "AsShotWhiteXY",
                                    50729,
                                    IfdId.IFD0));


        // BaselineExposure 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BaselineExposure",
                                    50730,
                                    IfdId.IFD0));


        // BaselineNoise 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BaselineNoise",
                                    50731,
                                    IfdId.IFD0));


        // BaselineSharpness 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BaselineSharpness",
                                    50732,
                                    IfdId.IFD0));


        // BayerGreenSplit 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BayerGreenSplit",
                                    50733,
                                    IfdId.IFD0));


        // LinearResponseLimit 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "LinearResponseLimit",
                                    50734,
                                    IfdId.IFD0));


        // CameraSerialNumber 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CameraSerialNumber",
                                    50735,
                                    IfdId.IFD0));


        // DNGLensInfo 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DNGLensInfo",
                                    50736,
                                    IfdId.IFD0));


        // ChromaBlurRadius 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ChromaBlurRadius",
                                    50737,
                                    IfdId.IFD0));


        // AntiAliasStrength 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "AntiAliasStrength",
                                    50738,
                                    IfdId.IFD0));


        // ShadowScale 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ShadowScale",
                                    50739,
                                    IfdId.IFD0));


        // DNGPrivateData 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "DNGPrivateData",
                                    50740,
                                    IfdId.IFD0));


        // MakerNoteSafety 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MakerNoteSafety",
                                    50741,
                                    IfdId.IFD0));


        // RawImageSegmentation 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "RawImageSegmentation",
                                    50752,
                                    IfdId.IFD0));


        // CalibrationIlluminant1 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CalibrationIlluminant1",
                                    50778,
                                    IfdId.IFD0));


        // CalibrationIlluminant2 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CalibrationIlluminant2",
                                    50779,
                                    IfdId.IFD0));


        // BestQualityScale 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "BestQualityScale",
                                    50780,
                                    IfdId.IFD0));


        // RawDataUniqueID 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "RawDataUniqueID",
                                    50781,
                                    IfdId.IFD0));


        // AliasLayerMetadata 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "AliasLayerMetadata",
                                    50784,
                                    IfdId.IFD0));


        // OriginalRawFileName 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "OriginalRawFileName",
                                    50827,
                                    IfdId.IFD0));


        // OriginalRawFileData 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "OriginalRawFileData",
                                    50828,
                                    IfdId.IFD0)); 


        // ActiveArea 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ActiveArea",
                                    50829,
                                    IfdId.IFD0));


        // MaskedAreas 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "MaskedAreas",
                                    50830,
                                    IfdId.IFD0));


        // AsShotICCProfile 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "AsShotICCProfile",
                                    50831,
                                    IfdId.IFD0));


        // AsShotPreProfileMatrix 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "AsShotPreProfileMatrix",
                                    50832,
                                    IfdId.IFD0));


        // CurrentICCProfile 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CurrentICCProfile",
                                    50833,
                                    IfdId.IFD0));


        // CurrentPreProfileMatrix 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "CurrentPreProfileMatrix",
                                    50834,
                                    IfdId.IFD0));


        // ColorimetricReference 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ColorimetricReference",
                                    50879,
                                    IfdId.IFD0));


        // Title 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "Title",
                                    50898,
                                    IfdId.IFD0));


        // CameraCalibrationSig 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",

                                    "CameraCalibrationSig",
                                    50931,
                                    IfdId.IFD0));


        // ProfileCalibrationSig 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileCalibrationSig",
                                    50932,
                                    IfdId.IFD0));


        // ProfileIFD 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileIFD",
                                    50933,
                                    IfdId.IFD0));


        // AsShotProfileName 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "AsShotProfileName",
                                    50934,
                                    IfdId.IFD0));


        // NoiseReductionApplied 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "NoiseReductionApplied",
                                    50935,
                                    IfdId.IFD0));


        // ProfileName 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileName",
                                    50936,
                                    IfdId.IFD0));


        // ProfileHueSatMapDims 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileHueSatMapDims",
                                    50937,
                                    IfdId.IFD0));


        // ProfileHueSatMapData1 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileHueSatMapData1",
                                    50938,
                                    IfdId.IFD0));


        // ProfileHueSatMapData2 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileHueSatMapData2",
                                    50939,
                                    IfdId.IFD0));


        // ProfileToneCurve 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileToneCurve",
                                    50940,
                                    IfdId.IFD0));


        // ProfileEmbedPolicy 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileEmbedPolicy",
                                    50941,
                                    IfdId.IFD0));


        // ProfileCopyright 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileCopyright",
                                    50942,
                                    IfdId.IFD0));


        // ForwardMatrix1 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ForwardMatrix1",
                                    50964,
                                    IfdId.IFD0));


        // ForwardMatrix2 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ForwardMatrix2",
                                    50965,
                                    IfdId.IFD0));


        // PreviewApplicationName 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "PreviewApplicationName",
                                    50966,
                                    IfdId.IFD0));


        // PreviewApplicationVersion 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "PreviewApplicationVersion",
                                    50967,
                                    IfdId.IFD0));


        // PreviewSettingsName 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "PreviewSettingsName",
                                    50968,
                                    IfdId.IFD0));


        // PreviewSettingsDigest 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "PreviewSettingsDigest",
                                    50969,
                                    IfdId.IFD0));


        // PreviewColorSpace 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "PreviewColorSpace",
                                    50970,
                                    IfdId.IFD0));


        // PreviewDateTime 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "PreviewDateTime",
                                    50971,
                                    IfdId.IFD0));


        // RawImageDigest 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "RawImageDigest",
                                    50972,
                                    IfdId.IFD0));


        // OriginalRawFileDigest 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "OriginalRawFileDigest",
                                    50973,
                                    IfdId.IFD0));


        // SubTileBlockSize 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "SubTileBlockSize",
                                    50974,
                                    IfdId.IFD0));


        // RowInterleaveFactor 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "RowInterleaveFactor",
                                    50975,
                                    IfdId.IFD0));


        // ProfileLookTableDims 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileLookTableDims",
                                    50981,
                                    IfdId.IFD0));


        // ProfileLookTableData 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Tiff",
                                    "ProfileLookTableData",
                                    50982,
                                    IfdId.IFD0));


        // ImageSourceData 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "ImageSourceData",
                                37724,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // ImageSourceData uses the seven-argument constructor but gets no Key, RawType or
        // NullValue. Its ID, 37724, is added after entries in the 50900 range, so the IFD0 block
        // is not strictly ascending. The lookups do not care, because they test every entry until
        // one matches.
        m_List.Add(info);


        // XPTitle 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "XPTitle",
                                40091,
                                false,
                                EType.typeString,
                                IfdId.IFD0,
                                new UCS2StringConverter());
        // XPTitle passes a UCS2StringConverter as the final constructor argument, after the IFD,
        // instead of setting Converter afterwards as the date entries do. The five XP entries,
        // XPTitle through XPSubject at 40091 to 40095, all follow this recipe, each with its own
        // converter instance.
        info.Properties.Add("Key", "Exif.Image.XPTitle");
        // Raw unsignedByte with typeString. Only the five XP entries and GPSVersionID pair
        // unsignedByte with the string EType; the other unsignedByte entries are typeNumeric.
        info.Properties.Add("RawType", TypeId.unsignedByte);
        // This add follows the converter-in-constructor pattern; the XPComment, XPAuthor,
        // XPKeywords and XPSubject blocks below repeat the same constructor call with a new ID and
        // term.
        m_List.Add(info);


        // XPComment 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "XPComment",
                                40092,
                                false,
                                EType.typeString,
                                IfdId.IFD0,
                                new UCS2StringConverter());
        // XPComment at 40092: same constructor form, converter and raw type as XPTitle.
        info.Properties.Add("Key", "Exif.Image.XPComment");
        info.Properties.Add("RawType", TypeId.unsignedByte);
        m_List.Add(info);


        // XPAuthor 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "XPAuthor",
                                40093,
                                false,
                                EType.typeString,
                                IfdId.IFD0,
                                new UCS2StringConverter());
        // XPAuthor at 40093 follows the XP recipe.
        info.Properties.Add("Key", "Exif.Image.XPAuthor");
        info.Properties.Add("RawType", TypeId.unsignedByte);
        m_List.Add(info);


        // XPKeywords 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "XPKeywords",
                                40094,
                                false,
                                EType.typeString,
                                IfdId.IFD0,
                                new UCS2StringConverter());
        // XPKeywords at 40094 follows the XP recipe.
        info.Properties.Add("Key", "Exif.Image.XPKeywords");
        info.Properties.Add("RawType", TypeId.unsignedByte);
        m_List.Add(info);


        // XPSubject 
        info = new ExifTagInfo( "Exif",
                                "Tiff",
                                "XPSubject",
                                40095,
                                false,
                                EType.typeString,
                                IfdId.IFD0,
                                new UCS2StringConverter());
        // XPSubject at 40095 is the last XP entry and the last entry of the IFD0 block.
        info.Properties.Add("Key", "Exif.Image.XPSubject");
        info.Properties.Add("RawType", TypeId.unsignedByte);
        m_List.Add(info);


        //-----

        // CustomRendered 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "CustomRendered",
                                41985,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // First entry of the Photo block: namespace Exif, IfdId.Photo, Key segment Photo. The
        // block starts at 41985. The lower Photo IDs, from 33434 on, come after a detour through
        // PrintImageMatching and ApplicationNotes, so the order here is not by ID.
        info.Properties.Add("Key", "Exif.Photo.CustomRendered");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // ExposureMode 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ExposureMode",
                                41986,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // ExposureMode at 41986 is typeNumeric and unsignedShort, like most of the enumerated
        // Photo settings from 41985 to 41994.
        info.Properties.Add("Key", "Exif.Photo.ExposureMode");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // WhiteBalance 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "WhiteBalance",
                                41987,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // WhiteBalance at 41987 in the Photo IFD. Several maker-note sections also define a term
        // WhiteBalance, but with their own namespace and IFD, so neither lookup confuses them with
        // this one.
        info.Properties.Add("Key", "Exif.Photo.WhiteBalance");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // DigitalZoomRatio 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "DigitalZoomRatio",
                                41988,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // DigitalZoomRatio is the only rational among 41985 to 41994 and is declared typeString,
        // while its neighbours are numeric.
        info.Properties.Add("Key", "Exif.Photo.DigitalZoomRatio");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // FocalLengthIn35mmFilm 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "FocalLengthIn35mmFilm",
                                41989,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // FocalLengthIn35mmFilm is stored as unsignedShort, not as a rational like FocalLength at
        // 37386, so it is typeNumeric and has no formatter.
        info.Properties.Add("Key", "Exif.Photo.FocalLengthIn35mmFilm");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // SceneCaptureType 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SceneCaptureType",
                                41990,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // SceneCaptureType at 41990 follows the numeric unsignedShort pattern.
        info.Properties.Add("Key", "Exif.Photo.SceneCaptureType");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // GainControl 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "GainControl",
                                41991,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // GainControl at 41991 follows the numeric unsignedShort pattern.
        info.Properties.Add("Key", "Exif.Photo.GainControl");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // Contrast 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "Contrast",
                                41992,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // Contrast at 41992 in the Photo IFD. The maker-note sections have their own Contrast
        // terms, which are separated by namespace and IFD.
        info.Properties.Add("Key", "Exif.Photo.Contrast");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // Saturation 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "Saturation",
                                41993,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // Saturation at 41993 follows the numeric unsignedShort pattern.
        info.Properties.Add("Key", "Exif.Photo.Saturation");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // Sharpness 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "Sharpness",
                                41994,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // Sharpness at 41994 is the last of this run. DeviceSettingDescription at 41995 and
        // SubjectDistanceRange at 41996 are defined much further down.
        info.Properties.Add("Key", "Exif.Photo.Sharpness");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // PrintImageMatching 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "PrintImageMatching",
                                50341,
                                false,
                                EType.typeString,
                                IfdId.IFD0);
        // PrintImageMatching is written with namespace Exif like its Photo-block neighbours, but
        // it is filed under IfdId.IFD0 with an Image key. A path lookup therefore has to use
        // namespace Exif, while an ID lookup has to pair 50341 with IfdId.IFD0. GetTagInfo(50341,
        // IfdId.Photo) returns null.
        info.Properties.Add("Key", "Exif.Image.PrintImageMatching");
        info.Properties.Add("RawType", TypeId.undefined);
        // ASCIIFormatter is attached to raw undefined data through the Formatter property. No
        // other entry uses this formatter type.
        info.Formatter = new ASCIIFormatter();
        m_List.Add(info);


        // ApplicationNotes 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "ApplicationNotes",
                                    700,
                                    IfdId.Photo));


        // ExposureTime 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ExposureTime",
                                33434,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // ExposureTimeValueFormatter is assigned before the Properties calls here. FNumber puts
        // its formatter between Key and RawType, and FocalLength puts it first. The order of these
        // statements varies from entry to entry.
        info.Formatter = new ExposureTimeValueFormatter();
        info.Properties.Add("Key", "Exif.Photo.ExposureTime");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // FNumber 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "FNumber",
                                33437,
                                false,
                                EType.typeString,
                                IfdId.Photo);




        // FNumber at 33437 is unsignedRational declared typeString, like every rational, but it
        // also gets a formatter.
        info.Properties.Add("Key", "Exif.Photo.FNumber");
        // RationalFormatter in Mode.ASDECIMAL with 1 as second argument. ApertureValue,
        // FocalLength and Gamma are built the same way, while GPSAltitude and GPSImgDirection pass
        // 2. Each entry creates its own formatter instance.
        info.Formatter = new RationalFormatter(RationalFormatter.Mode.ASDECIMAL, 1);
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);



        // ExposureProgram 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ExposureProgram",
                                34850,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // ExposureProgram at 34850 is typeNumeric and unsignedShort.
        info.Properties.Add("Key", "Exif.Photo.ExposureProgram");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // SpectralSensitivity 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SpectralSensitivity",
                                34852,
                                false,
                                EType.typeString ,
                                IfdId.Photo);
        // SpectralSensitivity is ASCII text declared typeString.
        info.Properties.Add("Key", "Exif.Photo.SpectralSensitivity");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // ISOSpeedRatings 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ISOSpeedRatings",
                                34855,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // ISOSpeedRatings at 34855 is unsignedShort with typeNumeric.
        info.Properties.Add("Key", "Exif.Photo.ISOSpeedRatings");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // OECF 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "OECF",
                                34856,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // OECF carries raw undefined data declared typeString, without a formatter. Interlace,
        // TimeZoneOffset and SelfTimerMode after it use the short constructor.
        info.Properties.Add("Key", "Exif.Photo.OECF");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // Interlace 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Interlace",
                                    34857,
                                    IfdId.Photo));


        // TimeZoneOffset 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "TimeZoneOffset",
                                    34858,
                                    IfdId.Photo));


        // SelfTimerMode 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "SelfTimerMode",
                                    34859,
                                    IfdId.Photo));


        // ExifVersion 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ExifVersion",
                                36864,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // ExifVersion at 36864 is undefined raw data declared typeString.
        info.Properties.Add("Key", "Exif.Photo.ExifVersion");
        info.Properties.Add("RawType", TypeId.undefined);
        // VersionFormatter is attached through the property here, while InteroperabilityVersion
        // received the same type through its constructor; FlashpixVersion repeats the property
        // form.
        info.Formatter = new VersionFormatter();
        m_List.Add(info);


        // DateTimeOriginal 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "DateTimeOriginal",
                                36867,
                                false,
                                EType.typeDateTime,
                                IfdId.Photo);
        // DateTimeOriginal at 36867 in the Photo IFD repeats the DateTime recipe: typeDateTime,
        // asciiString, a DateTimeFormat pattern and its own DateTimeConverter.
        info.Properties.Add("Key", "Exif.Photo.DateTimeOriginal");
        info.Properties.Add("RawType", TypeId.asciiString);
        // This DateTimeFormat text must be kept the same as the other three asciiString date
        // entries by hand; nothing here shares one constant.
        info.Properties.Add("DateTimeFormat", "YYYY-MM-DDThh:mm:ss");
        // A fresh DateTimeConverter, assigned after the properties, as in DateTime and
        // DateTimeDigitized.
        info.Converter = new DateTimeConverter();
        m_List.Add(info);


        // DateTimeDigitized 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "DateTimeDigitized",
                                36868,
                                false,
                                EType.typeDateTime,
                                IfdId.Photo);
        // DateTimeDigitized at 36868 follows the same recipe as DateTimeOriginal.
        info.Properties.Add("Key", "Exif.Photo.DateTimeDigitized");
        info.Properties.Add("RawType", TypeId.asciiString);
        info.Properties.Add("DateTimeFormat", "YYYY-MM-DDThh:mm:ss");
        info.Converter = new DateTimeConverter();
        // Closes the date trio of the Photo block. The SubSecTime entries further down are
        // separate ASCII entries, not date types.
        m_List.Add(info);


        // ComponentsConfiguration 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ComponentsConfiguration",
                                37121,
                                false,
                                EType.typeString, 
                                IfdId.Photo);
        // ComponentsConfiguration at 37121 is undefined raw data declared typeString.
        info.Properties.Add("Key", "Exif.Photo.ComponentsConfiguration");
        info.Properties.Add("RawType", TypeId.undefined);
        // ConfigurationFormatter receives a fixed string argument when it is built. This is the
        // only entry using that formatter type.
        info.Formatter = new ConfigurationFormatter("4 5 6 0");
        m_List.Add(info);


        // CompressedBitsPerPixel 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "CompressedBitsPerPixel",
                                37122,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // CompressedBitsPerPixel is unsignedRational declared typeString, with no formatter.
        info.Properties.Add("Key", "Exif.Photo.CompressedBitsPerPixel");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // ShutterSpeedValue 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ShutterSpeedValue",
                                37377,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // ShutterSpeedValue at 37377 gets a dedicated formatter rather than RationalFormatter.
        info.Properties.Add("Key", "Exif.Photo.ShutterSpeedValue");
        // ShutterSpeedApexValueFormatter is assigned between the Key and RawType calls; no other
        // entry uses it.
        info.Formatter = new ShutterSpeedApexValueFormatter();
        // signedRational. ShutterSpeedValue, BrightnessValue and ExposureBiasValue are the only
        // signed rationals in the table, and all three are declared typeString.
        info.Properties.Add("RawType", TypeId.signedRational);
        m_List.Add(info);


        // ApertureValue 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ApertureValue",
                                37378,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // ApertureValue at 37378 is unsignedRational with typeString.
        info.Properties.Add("Key", "Exif.Photo.ApertureValue");
        // Plain RationalFormatter with 1 as the second argument, the same construction as FNumber,
        // rather than a dedicated formatter like ShutterSpeedValue's.
        info.Formatter = new RationalFormatter(RationalFormatter.Mode.ASDECIMAL, 1);
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // BrightnessValue 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "BrightnessValue",
                                37379,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // BrightnessValue is signedRational declared typeString and, unlike ShutterSpeedValue, has
        // no formatter.
        info.Properties.Add("Key", "Exif.Photo.BrightnessValue");
        info.Properties.Add("RawType", TypeId.signedRational);
        m_List.Add(info);


        // ExposureBiasValue 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ExposureBiasValue",
                                37380,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // ExposureBiasValue is signedRational declared typeString with no formatter.
        info.Properties.Add("Key", "Exif.Photo.ExposureBiasValue");
        info.Properties.Add("RawType", TypeId.signedRational);
        m_List.Add(info);


        // MaxApertureValue 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "MaxApertureValue",
                                37381,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // MaxApertureValue is unsignedRational with no formatter, unlike ApertureValue just above.
        info.Properties.Add("Key", "Exif.Photo.MaxApertureValue");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // SubjectDistance 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SubjectDistance",
                                37382,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // SubjectDistance is unsignedRational declared typeString with no formatter.
        info.Properties.Add("Key", "Exif.Photo.SubjectDistance");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // MeteringMode 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "MeteringMode",
                                37383,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // MeteringMode at 37383 is unsignedShort and typeNumeric. Maker-note sections define their
        // own MeteringMode terms under other namespaces.
        info.Properties.Add("Key", "Exif.Photo.MeteringMode");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // LightSource 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "LightSource",
                                37384,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // LightSource at 37384 is unsignedShort and typeNumeric.
        info.Properties.Add("Key", "Exif.Photo.LightSource");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // Flash 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "Flash",
                                37385,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // Flash is raw unsignedShort but declared typeString. No other unsignedShort entry uses
        // typeString; all the rest are typeNumeric.
        info.Properties.Add("Key", "Exif.Photo.Flash");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        info.NullValue = new ExifFlash(0);
        m_List.Add(info);


        // FocalLength 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "FocalLength",
                                37386,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // FocalLength at 37386 gets RationalFormatter with argument 1, assigned before its
        // properties.
        info.Formatter = new RationalFormatter(RationalFormatter.Mode.ASDECIMAL, 1);
        info.Properties.Add("Key", "Exif.Photo.FocalLength");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // Noise 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Noise",
                                    37389,
                                    IfdId.Photo));


        // ImageNumber 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "ImageNumber",
                                    37393,
                                    EType.typeNumeric,
                                    IfdId.Photo));


        // SecurityClassification 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "SecurityClassification",
                                    37394,
                                    IfdId.Photo));


        // ImageHistory 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "ImageHistory",
                                    37395,
                                    EType.typeString,
                                    IfdId.Photo));


        // SubjectArea 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SubjectArea",
                                37396,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // SubjectArea at 37396 is unsignedShort and typeNumeric. The entries around it (Noise,
        // ImageNumber, SecurityClassification, ImageHistory, StoNits) carry no properties.
        // ImageNumber and ImageHistory use the overload that takes an EType directly before the
        // IFD.
        info.Properties.Add("Key", "Exif.Photo.SubjectArea");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // StoNits 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "StoNits",
                                    37439,
                                    IfdId.Photo));


        // MakerNote 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "MakerNote",
                                37500,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // MakerNote at 37500 is undefined raw data declared typeString. The maker-note IFDs listed
        // at the end of the constructor are separate entries with their own IfdId values.
        info.Properties.Add("Key", "Exif.Photo.MakerNote");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // UserComment 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "UserComment",
                                37510,
                                false,
                                EType.typeString,
                                IfdId.Photo,
                                new UserCommentConverter());
        // UserComment passes a UserCommentConverter as the last constructor argument, like the XP
        // tags. Its raw type is undefined rather than unsignedByte.
        info.Properties.Add("Key", "Exif.Photo.UserComment");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // SubSecTime 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SubSecTime",
                                37520,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // SubSecTime and its Original and Digitized variants are plain ASCII entries declared
        // typeString, not typeDateTime. They get no converter and no DateTimeFormat.
        info.Properties.Add("Key", "Exif.Photo.SubSecTime");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // SubSecTimeOriginal 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SubSecTimeOriginal",
                                37521,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // SubSecTimeOriginal at 37521 follows SubSecTime's pattern.
        info.Properties.Add("Key", "Exif.Photo.SubSecTimeOriginal");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // SubSecTimeDigitized 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SubSecTimeDigitized",
                                37522,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // SubSecTimeDigitized at 37522 follows SubSecTime's pattern.
        info.Properties.Add("Key", "Exif.Photo.SubSecTimeDigitized");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // FlashpixVersion 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "FlashpixVersion",
                                40960,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // FlashpixVersion at 40960 is undefined raw data declared typeString.
        info.Properties.Add("Key", "Exif.Photo.FlashpixVersion");
        info.Properties.Add("RawType", TypeId.undefined);
        // VersionFormatter attached through the property, as for ExifVersion.
        info.Formatter = new VersionFormatter();
        m_List.Add(info);


        // ColorSpace 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ColorSpace",
                                40961,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // ColorSpace at 40961 is unsignedShort and typeNumeric. A maker-note ColorSpace under
        // another namespace is a separate entry.
        info.Properties.Add("Key", "Exif.Photo.ColorSpace");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // PixelXDimension 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "PixelXDimension",
                                40962,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // PixelXDimension is stored as unsignedLong, while the TIFF ImageWidth also uses
        // unsignedLong but with a different ID and IFD.
        info.Properties.Add("Key", "Exif.Photo.PixelXDimension");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // PixelYDimension 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "PixelYDimension",
                                40963,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);    
        // PixelYDimension at 40963 pairs with PixelXDimension, with the same raw type.
        info.Properties.Add("Key", "Exif.Photo.PixelYDimension");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // RelatedSoundFile 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "RelatedSoundFile",
                                40964,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // RelatedSoundFile at 40964 is ASCII text.
        info.Properties.Add("Key", "Exif.Photo.RelatedSoundFile");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // FlashEnergy 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "FlashEnergy",
                                41483,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // FlashEnergy at 41483 is unsignedRational declared typeString.
        info.Properties.Add("Key", "Exif.Photo.FlashEnergy");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // SpatialFrequencyResponse 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SpatialFrequencyResponse",
                                41484,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // SpatialFrequencyResponse at 41484 is undefined data declared typeString.
        info.Properties.Add("Key", "Exif.Photo.SpatialFrequencyResponse");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // FocalPlaneXResolution 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "FocalPlaneXResolution",
                                41486,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // FocalPlaneXResolution at 41486 is unsignedRational declared typeString, like the TIFF
        // resolutions.
        info.Properties.Add("Key", "Exif.Photo.FocalPlaneXResolution");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // FocalPlaneYResolution 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "FocalPlaneYResolution",
                                41487,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // FocalPlaneYResolution at 41487 mirrors the X resolution.
        info.Properties.Add("Key", "Exif.Photo.FocalPlaneYResolution");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // FocalPlaneResolutionUnit 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "FocalPlaneResolutionUnit",
                                41488,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // FocalPlaneResolutionUnit at 41488 is typeNumeric and unsignedShort, like ResolutionUnit
        // in IFD0.
        info.Properties.Add("Key", "Exif.Photo.FocalPlaneResolutionUnit");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // SubjectLocation 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SubjectLocation",
                                41492,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // SubjectLocation at 41492 is unsignedShort and typeNumeric.
        info.Properties.Add("Key", "Exif.Photo.SubjectLocation");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // ExposureIndex 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ExposureIndex",
                                41493,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // ExposureIndex at 41493 is unsignedRational declared typeString.
        info.Properties.Add("Key", "Exif.Photo.ExposureIndex");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // SensingMethod 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SensingMethod",
                                41495,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // SensingMethod at 41495 is unsignedShort and typeNumeric.
        info.Properties.Add("Key", "Exif.Photo.SensingMethod");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // FileSource 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "FileSource",
                                41728,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // FileSource at 41728 is undefined data declared typeString. A maker-note FileSource is a
        // separate entry under its own namespace.
        info.Properties.Add("Key", "Exif.Photo.FileSource");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // SceneType 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SceneType",
                                41729,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // SceneType at 41729 is undefined data declared typeString.
        info.Properties.Add("Key", "Exif.Photo.SceneType");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // CFAPattern 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "CFAPattern",
                                41730,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // CFAPattern at 41730 is undefined data declared typeString, while the IFD0 CFAPattern2 at
        // 33422 is unsignedByte declared typeNumeric.
        info.Properties.Add("Key", "Exif.Photo.CFAPattern");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // DeviceSettingDescription 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "DeviceSettingDescription",
                                41995,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // DeviceSettingDescription at 41995 is undefined data declared typeString.
        info.Properties.Add("Key", "Exif.Photo.DeviceSettingDescription");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // SubjectDistanceRange 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "SubjectDistanceRange",
                                41996,
                                false,
                                EType.typeNumeric,
                                IfdId.Photo);
        // SubjectDistanceRange at 41996 is unsignedShort and typeNumeric.
        info.Properties.Add("Key", "Exif.Photo.SubjectDistanceRange");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // ImageUniqueID 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "ImageUniqueID",
                                42016,
                                false,
                                EType.typeString,
                                IfdId.Photo);
        // ImageUniqueID at 42016 is ASCII text. After it, every remaining Photo entry uses the
        // short form or a special form.
        info.Properties.Add("Key", "Exif.Photo.ImageUniqueID");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // Gamma 
        info = new ExifTagInfo( "Exif",
                                "Exif",
                                "Gamma",
                                42240,
                                IfdId.Photo);
        // Gamma uses the five-argument constructor, so it has no EType, Key or RawType, yet it
        // receives a RationalFormatter. It is the only entry that combines the short constructor
        // with a formatter.
        info.Formatter = new RationalFormatter(RationalFormatter.Mode.ASDECIMAL, 1);
        // Gamma is added after its formatter is set. The entries from PixelFormat to MoireFilter
        // that follow carry no extra data.
        m_List.Add(info);


        // PixelFormat 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "PixelFormat",
                                    48129,
                                    IfdId.Photo));


        // Transformation 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Transformation",
                                    48130,
                                    IfdId.Photo));


        // Uncompressed 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Uncompressed",
                                    48131,
                                    IfdId.Photo));


        // ImageType 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "ImageType",
                                    48132,
                                    null,
                                    IfdId.Photo,
                                    new ExifImageType(0)));


        // ImageWidth 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "ImageWidth",
                                    48256,
                                    IfdId.Photo));


        // ImageHeight 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "ImageHeight",
                                    48257,
                                    IfdId.Photo));


        // WidthResolution 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "WidthResolution",
                                    48258,
                                    IfdId.Photo));


        // HeightResolution 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "HeightResolution",
                                    48259,
                                    IfdId.Photo));


        // ImageOffset 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "ImageOffset",
                                    48320,
                                    IfdId.Photo));


        // ImageByteCount 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "ImageByteCount",
                                    48321,
                                    IfdId.Photo));


        // AlphaOffset 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "AlphaOffset",
                                    48322,
                                    IfdId.Photo));


        // AlphaByteCount 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "AlphaByteCount",
                                    48323,
                                    IfdId.Photo));


        // ImageDataDiscard 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "ImageDataDiscard",
                                    48324,
                                    IfdId.Photo));


        // AlphaDataDiscard 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "AlphaDataDiscard",
                                    48325,
                                    IfdId.Photo));


        // Annotations 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Annotations",
                                    50255,
                                    IfdId.Photo));


        // Padding 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Padding",
                                    59932,
                                    IfdId.Photo));


        // OffsetSchema 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "OffsetSchema",
                                    59933,
                                    IfdId.Photo));


        // OwnerName 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "OwnerName",
                                    65000,
                                    IfdId.Photo));


        // SerialNumber 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "SerialNumber",
                                    65001,
                                    IfdId.Photo));


        // Lens 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Lens",
                                    65002,
                                    IfdId.Photo));


        // RawFile 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "RawFile",
                                    65100,
                                    IfdId.Photo));


        // Converter 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Converter",
                                    65101,
                                    IfdId.Photo));


        // Exposure 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Exposure",
                                    65105,
                                    IfdId.Photo));


        // Shadows 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Shadows",
                                    65106,
                                    IfdId.Photo));


        // Brightness 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Brightness",
                                    65107,
                                    IfdId.Photo));
        
        
        // Smoothness 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "Smoothness",
                                    65111,
                                    IfdId.Photo));


        // MoireFilter 
        m_List.Add(new ExifTagInfo( "Exif",
                                    "Exif",
                                    "MoireFilter",
                                    65112,
                                    IfdId.Photo));



        //-----

        // XResolution 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "XResolution",
                                282,
                                false,
                                EType.typeString,
                                IfdId.IFD1);
        // Start of the thumbnail block. Each entry here repeats an IFD0 tag ID and Key, but with
        // namespace Thumbnail and IfdId.IFD1. For example, GetTagInfo(282, IfdId.IFD0) returns the
        // earlier Tiff XResolution, GetTagInfo(282, IfdId.IFD1) returns this one, and the path
        // ("Exif", "Thumbnail", "XResolution") should select this one too. Because the Key is
        // shared, a consumer keyed only on Key cannot tell the two apart.
        info.Properties.Add("Key", "Exif.Image.XResolution");
        // Same raw type as the IFD0 XResolution. The thumbnail entries copy the TypeId and EType
        // of their IFD0 twins.
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // YResolution 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "YResolution",
                                283,
                                false,
                                EType.typeString,
                                IfdId.IFD1);
        // YResolution in IFD1 mirrors the IFD0 YResolution entry.
        info.Properties.Add("Key", "Exif.Image.YResolution");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // ResolutionUnit 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "ResolutionUnit",
                                296,
                                false,
                                EType.typeNumeric, 
                                IfdId.IFD1);
        // ResolutionUnit in IFD1 mirrors the IFD0 entry.
        info.Properties.Add("Key", "Exif.Image.ResolutionUnit");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // Compression 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "Compression",
                                259,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD1);
        // Compression at 259 in IFD1 mirrors the IFD0 entry.
        info.Properties.Add("Key", "Exif.Image.Compression");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // JPEGInterchangeFormat 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "JPEGInterchangeFormat",
                                513,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD1);
        // JPEGInterchangeFormat in IFD1 uses the same Key and unsignedLong raw type as its IFD0
        // entry.
        info.Properties.Add("Key", "Exif.Image.JPEGInterchangeFormat");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // JPEGInterchangeFormatLength 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "JPEGInterchangeFormatLength",
                                514,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD1);
        // JPEGInterchangeFormatLength in IFD1 mirrors the IFD0 entry.
        info.Properties.Add("Key", "Exif.Image.JPEGInterchangeFormatLength");
        info.Properties.Add("RawType", TypeId.unsignedLong);
        m_List.Add(info);


        // Orientation 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "Orientation",
                                274,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD1);
        // Orientation in IFD1 mirrors the IFD0 entry.
        info.Properties.Add("Key", "Exif.Image.Orientation");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // YCbCrPositioning 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "YCbCrPositioning",
                                531,
                                false,
                                EType.typeNumeric,
                                IfdId.IFD1);
        // YCbCrPositioning in IFD1 mirrors the IFD0 entry. Unlike YCbCrSubSampling, it never had a
        // formatter.
        info.Properties.Add("Key", "Exif.Image.YCbCrPositioning");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);


        // Make 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "Make",
                                271,
                                false,
                                EType.typeString,
                                IfdId.IFD1);
        // Make in IFD1 shares Key Exif.Image.Make with IFD0.
        info.Properties.Add("Key", "Exif.Image.Make");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // Model 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "Model",
                                272,
                                false,
                                EType.typeString,
                                IfdId.IFD1);
        // Model in IFD1 shares its Key with IFD0.
        info.Properties.Add("Key", "Exif.Image.Model");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // DateTime 
        info = new ExifTagInfo( "Exif",
                                "Thumbnail",
                                "DateTime",
                                306,
                                false,
                                EType.typeDateTime,
                                IfdId.IFD1);
        // DateTime in IFD1 repeats the IFD0 date recipe in full. It is the last thumbnail entry.
        info.Properties.Add("Key", "Exif.Image.DateTime");
        info.Properties.Add("RawType", TypeId.asciiString);
        info.Properties.Add("DateTimeFormat", "YYYY-MM-DDThh:mm:ss");
        // A separate DateTimeConverter instance for the thumbnail date.
        info.Converter = new DateTimeConverter();
        m_List.Add(info);



        //-----

        // GPSVersionID 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSVersionID",
                                0,
                                false,
                                EType.typeString,
                                new GPSVersionFormatter(),
                                IfdId.GPS);
        // Start of the GPS block: namespace GPS, IfdId.GPS, keys under GPSInfo. Tag 0 is a valid
        // ID here, so GetTagInfo(0, IfdId.GPS) returns this entry. Several maker-note IFDs also
        // use 0, and the IFD argument is what separates them. GPSVersionFormatter is passed
        // through the constructor.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSVersionID");
        // unsignedByte with typeString, the same pairing as the XP tags.
        info.Properties.Add("RawType", TypeId.unsignedByte);
        m_List.Add(info);


        // GPSLatitudeRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSLatitudeRef",
                                1,
                                false,
                                EType.typeString, 
                                IfdId.GPS);
        // The GPS Ref entries are all ASCII, declared typeString, with no formatter.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSLatitudeRef");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSLatitude 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSLatitude",
                                2,
                                false,
                                EType.typeString,
                                new GPSCoordinatesFormatter(),
                                IfdId.GPS);
        // GPSCoordinatesFormatter is passed through the constructor for latitude, longitude and
        // both destination coordinates, each with its own instance. The matching Ref tags are
        // separate ASCII entries that this table does not link to them.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSLatitude");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSLongitudeRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSLongitudeRef",
                                3,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        info.Properties.Add("Key", "Exif.GPSInfo.GPSLongitudeRef");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSLongitude 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSLongitude",
                                4,
                                false,
                                EType.typeString,
                                new GPSCoordinatesFormatter(),
                                IfdId.GPS);
        // GPSLongitude at 4 repeats the latitude recipe with its own formatter.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSLongitude");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSAltitudeRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSAltitudeRef",
                                5,
                                false,
                                EType.typeNumeric,
                                IfdId.GPS);
        // GPSAltitudeRef at 5 is unsignedByte declared typeNumeric.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSAltitudeRef");
        info.Properties.Add("RawType", TypeId.unsignedByte);
        m_List.Add(info);


        // GPSAltitude 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSAltitude",
                                6,
                                false,
                                EType.typeString,
                                new RationalFormatter(RationalFormatter.Mode.ASDECIMAL, 2),
                                IfdId.GPS);
        // GPSAltitude uses RationalFormatter in Mode.ASDECIMAL with 2 as the second argument,
        // passed through the constructor; GPSImgDirection is built the same way.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSAltitude");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSTimeStamp 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSTimeStamp",
                                7,
                                false,
                                EType.typeDateTime,
                                IfdId.GPS);
        // GPSTimeStamp at 7 is the only typeDateTime entry whose raw type is rational; the other
        // date entries are asciiString.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSTimeStamp");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        // AutoUseFormatter is set to false only on this entry; no other entry in the table touches
        // it.
        info.AutoUseFormatter = false;
        // A GPSTimeStamp converter is used here instead of DateTimeConverter, assigned before the
        // DateTimeFormat property.
        info.Converter = new GPSTimeStampConverter();
        // DateTimeFormat holds a time-only pattern. It is added after Converter, the reverse of
        // the order used for the other date entries.
        info.Properties.Add("DateTimeFormat", "hh:mm:ss");
        m_List.Add(info);


        // GPSSatellites 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSSatellites",
                                8,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSSatellites at 8 is ASCII text.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSSatellites");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSStatus 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSStatus",
                                9,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSStatus at 9 is ASCII text.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSStatus");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSMeasureMode 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSMeasureMode",
                                10,     
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSMeasureMode at 10 is ASCII text.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSMeasureMode");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSDOP 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDOP",
                                11,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSDOP at 11 is a rational declared typeString with no formatter. The same ID in IFD0 is
        // ProcessingSoftware.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDOP");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSSpeedRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSSpeedRef",
                                12,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSSpeedRef at 12 is an ASCII Ref tag.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSSpeedRef");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSSpeed 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSSpeed",
                                13,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSSpeed at 13 is a rational with no formatter.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSSpeed");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSTrackRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSTrackRef",
                                14,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSTrackRef at 14 is an ASCII Ref tag.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSTrackRef");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSTrack 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSTrack",
                                15,     
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSTrack at 15 is a rational with no formatter.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSTrack");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSImgDirectionRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSImgDirectionRef",
                                16,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSImgDirectionRef at 16 is an ASCII Ref tag.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSImgDirectionRef");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSImgDirection 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSImgDirection",
                                17,
                                false,
                                EType.typeString,
                                new RationalFormatter(RationalFormatter.Mode.ASDECIMAL, 2), 
                                IfdId.GPS);
        // GPSImgDirection at 17 uses a RationalFormatter with argument 2 passed to the
        // constructor, like GPSAltitude.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSImgDirection");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSMapDatum 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSMapDatum",
                                18,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSMapDatum at 18 is ASCII text.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSMapDatum");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSDestLatitudeRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDestLatitudeRef",
                                19,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSDestLatitudeRef at 19 is an ASCII Ref tag.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDestLatitudeRef");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSDestLatitude 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDestLatitude",
                                20,
                                false,
                                EType.typeString,
                                new GPSCoordinatesFormatter(),
                                IfdId.GPS);
        // GPSDestLatitude at 20 uses a new GPSCoordinatesFormatter instance.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDestLatitude");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSDestLongitudeRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDestLongitudeRef",
                                21,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSDestLongitudeRef at 21 is an ASCII Ref tag.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDestLongitudeRef");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSDestLongitude 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDestLongitude",
                                22,
                                false,
                                EType.typeString,
                                new GPSCoordinatesFormatter(),
                                IfdId.GPS);
        // GPSDestLongitude at 22 uses a new GPSCoordinatesFormatter instance.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDestLongitude");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSDestBearingRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDestBearingRef",
                                23,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSDestBearingRef at 23 is an ASCII Ref tag.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDestBearingRef");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSDestBearing 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDestBearing",
                                24,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSDestBearing at 24 is a rational without a formatter, unlike GPSImgDirection.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDestBearing");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSDestDistanceRef 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDestDistanceRef",
                                25,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSDestDistanceRef at 25 is an ASCII Ref tag.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDestDistanceRef");
        info.Properties.Add("RawType", TypeId.asciiString);
        m_List.Add(info);


        // GPSDestDistance 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDestDistance",
                                26,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSDestDistance at 26 is a rational with no formatter.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDestDistance");
        info.Properties.Add("RawType", TypeId.unsignedRational);
        m_List.Add(info);


        // GPSProcessingMethod 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSProcessingMethod",
                                27,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSProcessingMethod at 27 is undefined data declared typeString.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSProcessingMethod");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // GPSAreaInformation 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSAreaInformation",
                                28,
                                false,
                                EType.typeString,
                                IfdId.GPS);
        // GPSAreaInformation at 28 is undefined data declared typeString.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSAreaInformation");
        info.Properties.Add("RawType", TypeId.undefined);
        m_List.Add(info);


        // GPSDateStamp 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDateStamp",
                                29,
                                false,
                                EType.typeDateTime,
                                IfdId.GPS);
        // GPSDateStamp at 29 is typeDateTime over asciiString.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDateStamp");
        info.Properties.Add("RawType", TypeId.asciiString);
        // A date-only DateTimeFormat pattern, shorter than the date-and-time pattern of the other
        // asciiString date entries.
        info.Properties.Add("DateTimeFormat", "YYYY-MM-DD");
        m_List.Add(info);


        // GPSDifferential 
        info = new ExifTagInfo( "Exif",
                                "GPS",
                                "GPSDifferential",
                                30,
                                false,
                                EType.typeNumeric,
                                IfdId.GPS);
        // GPSDifferential at 30 closes the GPS block. After this, maker-note entries use sSection
        // and the short constructor only, with no properties.
        info.Properties.Add("Key", "Exif.GPSInfo.GPSDifferential");
        info.Properties.Add("RawType", TypeId.unsignedShort);
        m_List.Add(info);



        //-----        

        sSection = "Canon";

        // CanonCameraSettings 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonCameraSettings", 1, IfdId.Canon));


        // CanonFocalLength 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonFocalLength", 2, IfdId.Canon));


        // CanonFlashInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonFlashInfo", 3, IfdId.Canon));


        // CanonShotInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonShotInfo", 4, IfdId.Canon));


        // CanonPanorama 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonPanorama", 5, IfdId.Canon));


        // CanonImageType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonImageType", 6, IfdId.Canon));


        // CanonFirmwareVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonFirmwareVersion", 7, IfdId.Canon));


        // FileNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FileNumber", 8, IfdId.Canon));


        // OwnerName 
        m_List.Add(new ExifTagInfo("Exif", sSection, "OwnerName", 9, IfdId.Canon));


        // UnknownD30 
        m_List.Add(new ExifTagInfo("Exif", sSection, "UnknownD30", 10, IfdId.Canon));


        // SerialNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SerialNumber", 12, IfdId.Canon));


        // CanonCameraInfo1D 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonCameraInfo1D", 13, IfdId.Canon));


        // CanonFileLength 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonFileLength", 14, IfdId.Canon));


        // CustomFunctions1D 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CustomFunctions1D", 15, IfdId.Canon));


        // CanonModelID 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonModelID", 16, IfdId.Canon));


        // CanonAFInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonAFInfo", 18, IfdId.Canon));


        // ThumbnailImageValidArea 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ThumbnailImageValidArea", 19, IfdId.Canon));


        // SerialNumberFormat 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SerialNumberFormat", 21, IfdId.Canon));


        // SuperMacro 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SuperMacro", 26, IfdId.Canon));


        // DateStampMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DateStampMode", 28, IfdId.Canon));


        // MyColors 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MyColors", 29, IfdId.Canon));


        // FirmwareRevision 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FirmwareRevision", 30, IfdId.Canon));


        // Categories 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Categories", 35, IfdId.Canon));


        // FaceDetect1 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FaceDetect1", 36, IfdId.Canon));


        // FaceDetect2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FaceDetect2", 37, IfdId.Canon));


        // CanonAFInfo2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonAFInfo2", 38, IfdId.Canon));


        // RawDataOffset 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RawDataOffset", 129, IfdId.Canon));


        // OriginalDecisionDataOffset 
        m_List.Add(new ExifTagInfo("Exif", sSection, "OriginalDecisionDataOffset", 131, IfdId.Canon));


        // CustomFunctions1D2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CustomFunctions1D2", 144, IfdId.Canon));


        // PersonalFunctions 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PersonalFunctions", 145, IfdId.Canon));


        // PersonalFunctionValues 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PersonalFunctionValues", 146, IfdId.Canon));


        // CanonFileInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonFileInfo", 147, IfdId.Canon));


        // AFPointsInFocus1D 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFPointsInFocus1D", 148, IfdId.Canon));


        // LensModel 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensModel", 149, IfdId.Canon));


        // SerialInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SerialInfo", 150, IfdId.Canon));


        // DustRemovalData 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DustRemovalData", 151, IfdId.Canon));


        // CustomFunctions2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CustomFunctions2", 153, IfdId.Canon));


        // ProccessingInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ProccessingInfo", 160, IfdId.Canon));


        // ToneCurveTable 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ToneCurveTable", 161, IfdId.Canon));


        // SharpnessTable 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SharpnessTable", 162, IfdId.Canon));


        // SharpnessFreqTable 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SharpnessFreqTable", 163, IfdId.Canon));


        // WhiteBalanceTable 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalanceTable", 164, IfdId.Canon));


        // ColorBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorBalance", 169, IfdId.Canon));


        // ColorTemperature 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorTemperature", 174, IfdId.Canon));


        // CanonFlags 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonFlags", 176, IfdId.Canon));


        // ModifiedInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ModifiedInfo", 177, IfdId.Canon));


        // ToneCurveMatching 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ToneCurveMatching", 178, IfdId.Canon));


        // WhiteBalanceMatching 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalanceMatching", 179, IfdId.Canon));


        // ColorSpace 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorSpace", 180, IfdId.Canon));


        // PreviewImageInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageInfo", 182, IfdId.Canon));


        // VRDOffset 
        m_List.Add(new ExifTagInfo("Exif", sSection, "VRDOffset", 208, IfdId.Canon));


        // SensorInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SensorInfo", 224, IfdId.Canon));


        // ColorBalance1 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorBalance1", 16385, IfdId.Canon));


        // UnknownBlock1 
        m_List.Add(new ExifTagInfo("Exif", sSection, "UnknownBlock1", 16386, IfdId.Canon));


        // ColorInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorInfo", 16387, IfdId.Canon));


        // UnknownBlock2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "UnknownBlock2", 16389, IfdId.Canon));


        // BlackLevel 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BlackLevel", 16392, IfdId.Canon));


        //-----

        sSection = "CanonCamSettings";

        // MacroMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MacroMode", 1, IfdId.CanonCameraSettings));


        // SelfTimer 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SelfTimer", 2, IfdId.CanonCameraSettings));


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 3, IfdId.CanonCameraSettings));


        // CanonFlashMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonFlashMode", 4, IfdId.CanonCameraSettings));


        // ContinuousDrive 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ContinuousDrive", 5, IfdId.CanonCameraSettings));


        // FocusMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusMode", 7, IfdId.CanonCameraSettings));


        // RecordMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RecordMode", 9, IfdId.CanonCameraSettings));


        // CanonImageSize 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonImageSize", 10, IfdId.CanonCameraSettings));


        // EasyMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "EasyMode", 11, IfdId.CanonCameraSettings));


        // DigitalZoom 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DigitalZoom", 12, IfdId.CanonCameraSettings));


        // Contrast 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Contrast", 13, IfdId.CanonCameraSettings));


        // Saturation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Saturation", 14, IfdId.CanonCameraSettings));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 15, IfdId.CanonCameraSettings));


        // CameraISO 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CameraISO", 16, IfdId.CanonCameraSettings));


        // MeteringMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MeteringMode", 17, IfdId.CanonCameraSettings));


        // FocusRange 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusRange", 18, IfdId.CanonCameraSettings));


        // AFPoint 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFPoint", 19, IfdId.CanonCameraSettings));


        // CanonExposureMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CanonExposureMode", 20, IfdId.CanonCameraSettings));


        // LensType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensType", 22, IfdId.CanonCameraSettings));


        // LongFocal 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LongFocal", 23, IfdId.CanonCameraSettings));


        // ShortFocal 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ShortFocal", 24, IfdId.CanonCameraSettings));


        // FocalUnits 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocalUnits", 25, IfdId.CanonCameraSettings));


        // MaxAperture 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MaxAperture", 26, IfdId.CanonCameraSettings));


        // MinAperture 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinAperture", 27, IfdId.CanonCameraSettings));


        // FlashActivity 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashActivity", 28, IfdId.CanonCameraSettings));


        // FlashBits 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashBits", 29, IfdId.CanonCameraSettings));


        // FocusContinuous 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusContinuous", 32, IfdId.CanonCameraSettings));


        // AESetting 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AESetting", 33, IfdId.CanonCameraSettings));


        // ImageStabilization 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageStabilization", 34, IfdId.CanonCameraSettings));


        // DisplayAperture 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DisplayAperture", 35, IfdId.CanonCameraSettings));


        // ZoomSourceWidth 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ZoomSourceWidth", 36, IfdId.CanonCameraSettings));


        // ZoomTargetWidth 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ZoomTargetWidth", 37, IfdId.CanonCameraSettings));


        // SpotMeteringMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SpotMeteringMode", 39, IfdId.CanonCameraSettings));


        // PhotoEffect 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PhotoEffect", 40, IfdId.CanonCameraSettings));


        // ManualFlashOutput 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ManualFlashOutput", 41, IfdId.CanonCameraSettings));


        // ColorTone 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorTone", 42, IfdId.CanonCameraSettings));


        //------ 

        sSection = "CanonShotInfo";


        // AutoISO 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AutoISO", 1, IfdId.CanonShot));


        // BaseISO 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BaseISO", 2, IfdId.CanonShot));


        // MeasuredEV 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MeasuredEV", 3, IfdId.CanonShot));


        // TargetAperture 
        m_List.Add(new ExifTagInfo("Exif", sSection, "TargetAperture", 4, IfdId.CanonShot));


        // TargetExposureTime 
        m_List.Add(new ExifTagInfo("Exif", sSection, "TargetExposureTime", 5, IfdId.CanonShot));


        // ExposureCompensation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureCompensation", 6, IfdId.CanonShot));


        // WhiteBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalance", 7, IfdId.CanonShot));


        // SlowShutter 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SlowShutter", 8, IfdId.CanonShot));


        // SequenceNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SequenceNumber", 9, IfdId.CanonShot));


        // OpticalZoomCode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "OpticalZoomCode", 10, IfdId.CanonShot));


        // FlashGuideNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashGuideNumber", 13, IfdId.CanonShot));


        // AFPointsInFocus 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFPointsInFocus", 14, IfdId.CanonShot));


        // FlashExposureComp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashExposureComp", 15, IfdId.CanonShot));


        // AutoExposureBracketing 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AutoExposureBracketing", 16, IfdId.CanonShot));


        // AEBBracketValue 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AEBBracketValue", 17, IfdId.CanonShot));


        // ControlMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ControlMode", 18, IfdId.CanonShot));


        // FocusDistanceUpper 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusDistanceUpper", 19, IfdId.CanonShot));


        // FocusDistanceLower 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusDistanceLower", 20, IfdId.CanonShot));


        // FNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FNumber", 21, IfdId.CanonShot));


        // ExposureTime 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureTime", 22, IfdId.CanonShot));


        // BulbDuration 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BulbDuration", 24, IfdId.CanonShot));


        // CameraType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CameraType", 26, IfdId.CanonShot));


        // AutoRotate 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AutoRotate", 27, IfdId.CanonShot));


        // NDFilter 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NDFilter", 28, IfdId.CanonShot));


        // SelfTimer2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SelfTimer2", 29, IfdId.CanonShot));


        // FlashOutput 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashOutput", 33, IfdId.CanonShot));


        //----- 

        sSection = "FujiFilm";


        // Version 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Version", 0x0000, IfdId.FujiFilm));


        // InternalSerialNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "InternalSerialNumber", 0x0010, IfdId.FujiFilm));


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 0x1000, IfdId.FujiFilm));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 0x1001, IfdId.FujiFilm));


        // WhiteBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalance", 0x1002, IfdId.FujiFilm));


        // Saturation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Saturation", 0x1003, IfdId.FujiFilm));


        // Contrast 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Contrast", 0x1004, IfdId.FujiFilm));


        // ColorTemperature 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorTemperature", 0x1005, IfdId.FujiFilm));


        // Brightness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Brightness", 0x1006, IfdId.FujiFilm));


        // WhiteBalanceFineTune
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalanceFineTune", 0x100a, IfdId.FujiFilm));


        // NoiseReduction
        m_List.Add(new ExifTagInfo("Exif", sSection, "NoiseReduction", 0x100b, IfdId.FujiFilm));


        // FujiFlashMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FujiFlashMode", 0x1010, IfdId.FujiFilm));


        // FlashExposureComp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashExposureComp", 0x1011, IfdId.FujiFilm));


        // Macro 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Macro", 0x1020, IfdId.FujiFilm));


        // FocusMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusMode", 0x1021, IfdId.FujiFilm));


        // FocusPixel 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusPixel", 0x1023, IfdId.FujiFilm));


        // SlowSync 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SlowSync", 0x1030, IfdId.FujiFilm));


        // PictureMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PictureMode", 0x1031, IfdId.FujiFilm));


        // AutoBracketing 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AutoBracketing", 0x1100, IfdId.FujiFilm));


        // SequenceNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SequenceNumber", 0x1101, IfdId.FujiFilm));


        // ColorMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMode", 0x1210, IfdId.FujiFilm));


        // BlurWarning 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BlurWarning", 0x1300, IfdId.FujiFilm));


        // FocusWarning 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusWarning", 0x1301, IfdId.FujiFilm));


        // ExposureWarning 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureWarning", 0x1302, IfdId.FujiFilm));


        // DynamicRange 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DynamicRange", 0x1400, IfdId.FujiFilm));


        // FilmMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FilmMode", 0x1401, IfdId.FujiFilm));


        // DynamicRangeSetting 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DynamicRangeSetting", 0x1402, IfdId.FujiFilm));


        // DevelopmentDynamicRange 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DevelopmentDynamicRange", 0x1403, IfdId.FujiFilm));


        // MinFocalLength 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinFocalLength", 0x1404, IfdId.FujiFilm));


        // MaxFocalLength 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MaxFocalLength", 0x1405, IfdId.FujiFilm));


        // MaxApertureAtMinFocal 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MaxApertureAtMinFocal", 0x1406, IfdId.FujiFilm));


        // MaxApertureAtMaxFocal 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MaxApertureAtMaxFocal", 0x1407, IfdId.FujiFilm));


        // FileSource 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FileSource", 0x8000, IfdId.FujiFilm));


        // OrderNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "OrderNumber", 0x8002, IfdId.FujiFilm));


        // FrameNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FrameNumber", 0x8003, IfdId.FujiFilm));


        //----- 

        sSection = "Olympus";


        // MakerNoteVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MakerNoteVersion", 0x0000, IfdId.Olympus));


        // MinoltaCameraSettingsOld 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaCameraSettingsOld", 0x0001, IfdId.Olympus));


        // MinoltaCameraSettings 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaCameraSettings", 0x0003, IfdId.Olympus));


        // CompressedImageSize 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CompressedImageSize", 0x0040, IfdId.Olympus));


        // PreviewImageData 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageData", 0x0081, IfdId.Olympus));


        // PreviewImageStart 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageStart", 0x0088, IfdId.Olympus));


        // PreviewImageLength 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageLength", 0x0089, IfdId.Olympus));


        // ThumbnailImage 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ThumbnailImage", 0x0100, IfdId.Olympus));


        // ColorMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMode", 0x0101, IfdId.Olympus));


        // MinoltaQuality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaQuality", 0x0102, IfdId.Olympus));


        // MinoltaQuality2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaQuality2", 0x0103, IfdId.Olympus));


        // BodyFirmwareVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BodyFirmwareVersion", 0x0104, IfdId.Olympus));


        // SpecialMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SpecialMode", 0x0200, IfdId.Olympus));


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 0x0201, IfdId.Olympus));


        // Macro 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Macro", 0x0202, IfdId.Olympus));


        // BWMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BWMode", 0x0203, IfdId.Olympus));


        // DigitalZoom 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DigitalZoom", 0x0204, IfdId.Olympus));


        // FocalPlaneDiagonal 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocalPlaneDiagonal", 0x0205, IfdId.Olympus));


        // LensDistortionParams 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensDistortionParams", 0x0206, IfdId.Olympus));


        // CameraType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CameraType", 0x0207, IfdId.Olympus));


        // TextInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "TextInfo", 0x0208, IfdId.Olympus));


        // CameraID 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CameraID", 0x0209, IfdId.Olympus));


        // EpsonImageWidth 
        m_List.Add(new ExifTagInfo("Exif", sSection, "EpsonImageWidth", 0x020b, IfdId.Olympus));


        // EpsonImageHeight 
        m_List.Add(new ExifTagInfo("Exif", sSection, "EpsonImageHeight", 0x020c, IfdId.Olympus));


        // EpsonSoftware 
        m_List.Add(new ExifTagInfo("Exif", sSection, "EpsonSoftware", 0x020d, IfdId.Olympus));


        // PreviewImage 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImage", 0x0280, IfdId.Olympus));


        // PreCaptureFrames 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreCaptureFrames", 0x0300, IfdId.Olympus));


        // WhiteBoard 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBoard", 0x0301, IfdId.Olympus));


        // OneTouchWB 
        m_List.Add(new ExifTagInfo("Exif", sSection, "OneTouchWB", 0x0302, IfdId.Olympus));


        // WhiteBalanceBracket 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalanceBracket", 0x0303, IfdId.Olympus));


        // WhiteBalanceBias 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalanceBias", 0x0304, IfdId.Olympus));


        // SceneMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneMode", 0x0403, IfdId.Olympus));


        // SerialNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SerialNumber", 0x0404, IfdId.Olympus));


        // Firmware 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Firmware", 0x0405, IfdId.Olympus));


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0e00, IfdId.Olympus));


        // DataDump 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DataDump", 0x0f00, IfdId.Olympus));


        // DataDump2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DataDump2", 0x0f01, IfdId.Olympus));


        // ShutterSpeedValue 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ShutterSpeedValue", 0x1000, IfdId.Olympus));


        // ISOValue 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ISOValue", 0x1001, IfdId.Olympus));


        // ApertureValue 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ApertureValue", 0x1002, IfdId.Olympus));


        // BrightnessValue 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BrightnessValue", 0x1003, IfdId.Olympus));


        // FlashMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashMode", 0x1004, IfdId.Olympus));


        // FlashDevice 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashDevice", 0x1005, IfdId.Olympus));


        // ExposureCompensation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureCompensation", 0x1006, IfdId.Olympus));


        // SensorTemperature 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SensorTemperature", 0x1007, IfdId.Olympus));


        // LensTemperature 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensTemperature", 0x1008, IfdId.Olympus));


        // LightCondition 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LightCondition", 0x1009, IfdId.Olympus));


        // FocusRange 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusRange", 0x100a, IfdId.Olympus));


        // FocusMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusMode", 0x100b, IfdId.Olympus));


        // ManualFocusDistance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ManualFocusDistance", 0x100c, IfdId.Olympus));


        // ZoomStepCount 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ZoomStepCount", 0x100d, IfdId.Olympus));


        // FocusStepCount 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusStepCount", 0x100e, IfdId.Olympus));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 0x100f, IfdId.Olympus));


        // FlashChargeLevel 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashChargeLevel", 0x1010, IfdId.Olympus));


        // ColorMatrix 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMatrix", 0x1011, IfdId.Olympus));


        // BlackLevel 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BlackLevel", 0x1012, IfdId.Olympus));


        // ColorTemperatureBG 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorTemperatureBG", 0x1013, IfdId.Olympus));


        // ColorTemperatureRG 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorTemperatureRG", 0x1014, IfdId.Olympus));


        // WBMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WBMode", 0x1015, IfdId.Olympus));


        // RedBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RedBalance", 0x1017, IfdId.Olympus));


        // BlueBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BlueBalance", 0x1018, IfdId.Olympus));


        // ColorMatrixNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMatrixNumber", 0x1019, IfdId.Olympus));


        // SerialNumber2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SerialNumber2", 0x101a, IfdId.Olympus));


        // ExternalFlashAE1_0 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExternalFlashAE1_0", 0x101b, IfdId.Olympus));


        // ExternalFlashAE2_0 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExternalFlashAE2_0", 0x101c, IfdId.Olympus));


        // InternalFlashAE1_0 
        m_List.Add(new ExifTagInfo("Exif", sSection, "InternalFlashAE1_0", 0x101d, IfdId.Olympus));


        // InternalFlashAE2_0 
        m_List.Add(new ExifTagInfo("Exif", sSection, "InternalFlashAE2_0", 0x101e, IfdId.Olympus));


        // ExternalFlashAE1 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExternalFlashAE1", 0x101f, IfdId.Olympus));


        // ExternalFlashAE2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExternalFlashAE2", 0x1020, IfdId.Olympus));


        // InternalFlashAE1 
        m_List.Add(new ExifTagInfo("Exif", sSection, "InternalFlashAE1", 0x1021, IfdId.Olympus));


        // InternalFlashAE2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "InternalFlashAE2", 0x1022, IfdId.Olympus));


        // FlashExposureComp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashExposureComp", 0x1023, IfdId.Olympus));


        // InternalFlashTable 
        m_List.Add(new ExifTagInfo("Exif", sSection, "InternalFlashTable", 0x1024, IfdId.Olympus));


        // ExternalFlashGValue 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExternalFlashGValue", 0x1025, IfdId.Olympus));


        // ExternalFlashBounce 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExternalFlashBounce", 0x1026, IfdId.Olympus));


        // ExternalFlashZoom 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExternalFlashZoom", 0x1027, IfdId.Olympus));


        // ExternalFlashMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExternalFlashMode", 0x1028, IfdId.Olympus));


        // Contrast 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Contrast", 0x1029, IfdId.Olympus));


        // SharpnessFactor 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SharpnessFactor", 0x102a, IfdId.Olympus));


        // ColorControl 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorControl", 0x102b, IfdId.Olympus));


        // ValidBits 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ValidBits", 0x102c, IfdId.Olympus));


        // CoringFilter 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CoringFilter", 0x102d, IfdId.Olympus));


        // OlympusImageWidth 
        m_List.Add(new ExifTagInfo("Exif", sSection, "OlympusImageWidth", 0x102e, IfdId.Olympus));


        // OlympusImageHeight 
        m_List.Add(new ExifTagInfo("Exif", sSection, "OlympusImageHeight", 0x102f, IfdId.Olympus));


        // SceneDetect 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneDetect", 0x1030, IfdId.Olympus));


        // SceneArea? 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneArea?", 0x1031, IfdId.Olympus));


        // SceneDetectData 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneDetectData", 0x1033, IfdId.Olympus));


        // CompressionRatio 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CompressionRatio", 0x1034, IfdId.Olympus));


        // PreviewImageValid 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageValid", 0x1035, IfdId.Olympus));


        // AFResult 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFResult", 0x1038, IfdId.Olympus));


        // CCDScanMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CCDScanMode", 0x1039, IfdId.Olympus));


        // NoiseReduction 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NoiseReduction", 0x103A, IfdId.Olympus));


        // InfinityLensStep 
        m_List.Add(new ExifTagInfo("Exif", sSection, "InfinityLensStep", 0x103B, IfdId.Olympus));


        // NearLensStep 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NearLensStep", 0x103C, IfdId.Olympus));


        // LightValueCenter 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LightValueCenter", 0x103D, IfdId.Olympus));


        // LightValuePeriphery 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LightValuePeriphery", 0x103E, IfdId.Olympus));


        // FieldCount 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FieldCount", 0x103F, IfdId.Olympus));


        // Equipment 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Equipment", 0x2010, IfdId.Olympus));


        // CameraSettings 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CameraSettings", 0x2020, IfdId.Olympus));


        // RawDevelopment 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RawDevelopment", 0x2030, IfdId.Olympus));


        // RawDev2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RawDev2", 0x2031, IfdId.Olympus));


        // ImageProcessing 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageProcessing", 0x2040, IfdId.Olympus));


        // FocusInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusInfo", 0x2050, IfdId.Olympus));


        // Olympus2100 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Olympus2100", 0x2100, IfdId.Olympus));


        // Olympus2200 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Olympus2200", 0x2200, IfdId.Olympus));


        // Olympus2300 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Olympus2300", 0x2300, IfdId.Olympus));


        // Olympus2400 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Olympus2400", 0x2400, IfdId.Olympus));


        // Olympus2500 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Olympus2500", 0x2500, IfdId.Olympus));


        // Olympus2600 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Olympus2600", 0x2600, IfdId.Olympus));


        // Olympus2700 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Olympus2700", 0x2700, IfdId.Olympus));


        // Olympus2800 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Olympus2800", 0x2800, IfdId.Olympus));


        // Olympus2900 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Olympus2900", 0x2900, IfdId.Olympus));


        // RawInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RawInfo", 0x3000, IfdId.Olympus));


        //----- 

        sSection = "Panasonic";


        // ImageQuality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageQuality", 0x0001, IfdId.PanasonicRaw));


        // FirmwareVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FirmwareVersion", 0x0002, IfdId.PanasonicRaw));


        // WhiteBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalance", 0x0003, IfdId.PanasonicRaw));


        // FocusMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusMode", 0x0007, IfdId.PanasonicRaw));


        // AFMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFMode", 0x000f, IfdId.PanasonicRaw));


        // ImageStabilization 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageStabilization", 0x001a, IfdId.PanasonicRaw));


        // MacroMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MacroMode", 0x001c, IfdId.PanasonicRaw));


        // ShootingMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ShootingMode", 0x001f, IfdId.PanasonicRaw));


        // Audio 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Audio", 0x0020, IfdId.PanasonicRaw));


        // DataDump 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DataDump", 0x0021, IfdId.PanasonicRaw));


        // WhiteBalanceBias 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalanceBias", 0x0023, IfdId.PanasonicRaw));


        // FlashBias 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashBias", 0x0024, IfdId.PanasonicRaw));


        // InternalSerialNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "InternalSerialNumber", 0x0025, IfdId.PanasonicRaw));


        // PanasonicExifVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PanasonicExifVersion", 0x0026, IfdId.PanasonicRaw));


        // ColorEffect 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorEffect", 0x0028, IfdId.PanasonicRaw));


        // TimeSincePowerOn 
        m_List.Add(new ExifTagInfo("Exif", sSection, "TimeSincePowerOn", 0x0029, IfdId.PanasonicRaw));


        // BurstMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BurstMode", 0x002a, IfdId.PanasonicRaw));


        // SequenceNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SequenceNumber", 0x002b, IfdId.PanasonicRaw));


        // Contrast 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Contrast", 0x002c, IfdId.PanasonicRaw));


        // NoiseReduction 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NoiseReduction", 0x002d, IfdId.PanasonicRaw));


        // SelfTimer 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SelfTimer", 0x002e, IfdId.PanasonicRaw));


        // Rotation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Rotation", 0x0030, IfdId.PanasonicRaw));


        // ColorMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMode", 0x0032, IfdId.PanasonicRaw));


        // BabyAge 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BabyAge", 0x0033, IfdId.PanasonicRaw));


        // OpticalZoomMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "OpticalZoomMode", 0x0034, IfdId.PanasonicRaw));


        // ConversionLens 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ConversionLens", 0x0035, IfdId.PanasonicRaw));


        // TravelDay 
        m_List.Add(new ExifTagInfo("Exif", sSection, "TravelDay", 0x0036, IfdId.PanasonicRaw));


        // WorldTimeLocation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WorldTimeLocation", 0x003a, IfdId.PanasonicRaw));


        // ProgramISO 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ProgramISO", 0x003c, IfdId.PanasonicRaw));


        // Saturation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Saturation", 0x0040, IfdId.PanasonicRaw));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 0x0041, IfdId.PanasonicRaw));


        // FilmMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FilmMode", 0x0042, IfdId.PanasonicRaw));


        // WBAdjustAB 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WBAdjustAB", 0x0046, IfdId.PanasonicRaw));


        // WBAdjustGM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WBAdjustGM", 0x0047, IfdId.PanasonicRaw));


        // LensType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensType", 0x0051, IfdId.PanasonicRaw));


        // LensSerialNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensSerialNumber", 0x0052, IfdId.PanasonicRaw));


        // AccessoryType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AccessoryType", 0x0053, IfdId.PanasonicRaw));


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0e00, IfdId.PanasonicRaw));


        // MakerNoteVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MakerNoteVersion", 0x8000, IfdId.PanasonicRaw));


        // SceneMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneMode", 0x8001, IfdId.PanasonicRaw));


        // WBRedLevel 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WBRedLevel", 0x8004, IfdId.PanasonicRaw));


        // WBGreenLevel 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WBGreenLevel", 0x8005, IfdId.PanasonicRaw));


        // WBBlueLevel 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WBBlueLevel", 0x8006, IfdId.PanasonicRaw));


        //----- 

        sSection = "Sony";


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 0x0102, IfdId.Sony));


        // FlashExposureComp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashExposureComp", 0x0104, IfdId.Sony));


        // Teleconverter 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Teleconverter", 0x105, IfdId.Sony));


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0e00, IfdId.Sony));


        // PreviewImage 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImage", 0x2001, IfdId.Sony));


        // ColorReproduction 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorReproduction", 0xb020, IfdId.Sony));


        // ColorTemperature 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorTemperature", 0xb021, IfdId.Sony));


        // SceneMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneMode", 0xb023, IfdId.Sony));


        // ZoneMatching 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ZoneMatching", 0xb024, IfdId.Sony));


        // DynamicRangeOptimizer 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DynamicRangeOptimizer", 0xb025, IfdId.Sony));


        // ImageStabilization 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageStabilization", 0xb026, IfdId.Sony));


        // LensType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensType", 0xb027, IfdId.Sony));


        // MinoltaMakerNote 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaMakerNote", 0xb028, IfdId.Sony));


        // ColorMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMode", 0xb029, IfdId.Sony));


        // Macro 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Macro", 0xb040, IfdId.Sony));


        // ExposureMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureMode", 0xb041, IfdId.Sony));


        // ImageQuality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageQuality", 0xb047, IfdId.Sony));


        // Anti-Blur 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Anti-Blur", 0xb04b, IfdId.Sony));


        // LongExposureNoiseReduction 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LongExposureNoiseReduction", 0xb04e, IfdId.Sony));


        //----- 

        sSection = "Casio";


        // RecordingMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RecordingMode", 0x0001, IfdId.CasioType2));


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 0x0002, IfdId.CasioType2));


        // FocusMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusMode", 0x0003, IfdId.CasioType2));


        // FlashMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashMode", 0x0004, IfdId.CasioType2));


        // FlashIntensity 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashIntensity", 0x0005, IfdId.CasioType2));


        // ObjectDistance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ObjectDistance", 0x0006, IfdId.CasioType2));


        // WhiteBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalance", 0x0007, IfdId.CasioType2));


        // DigitalZoom 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DigitalZoom", 0x000a, IfdId.CasioType2));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 0x000b, IfdId.CasioType2));


        // Contrast 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Contrast", 0x000c, IfdId.CasioType2));


        // Saturation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Saturation", 0x000d, IfdId.CasioType2));


        // ISO 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ISO", 0x0014, IfdId.CasioType2));


        // FirmwareDate 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FirmwareDate", 0x0015, IfdId.CasioType2));


        // Enhancement 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Enhancement", 0x0016, IfdId.CasioType2));


        // ColorFilter 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorFilter", 0x0017, IfdId.CasioType2));


        // AFPoint 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFPoint", 0x0018, IfdId.CasioType2));


        // FlashIntensity2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashIntensity2", 0x0019, IfdId.CasioType2));


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0e00, IfdId.CasioType2));


        //----- 

        sSection = "Kodak";


        // KodakModel 
        m_List.Add(new ExifTagInfo("Exif", sSection, "KodakModel", 0x0000, IfdId.Kodak));


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 0x0009, IfdId.Kodak));


        // BurstMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BurstMode", 0x000a, IfdId.Kodak));


        // KodakImageWidth 
        m_List.Add(new ExifTagInfo("Exif", sSection, "KodakImageWidth", 0x000c, IfdId.Kodak));


        // KodakImageHeight 
        m_List.Add(new ExifTagInfo("Exif", sSection, "KodakImageHeight", 0x000e, IfdId.Kodak));


        // YearCreated 
        m_List.Add(new ExifTagInfo("Exif", sSection, "YearCreated", 0x0010, IfdId.Kodak));


        // MonthDayCreated 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MonthDayCreated", 0x0012, IfdId.Kodak));


        // TimeCreated 
        m_List.Add(new ExifTagInfo("Exif", sSection, "TimeCreated", 0x0014, IfdId.Kodak));


        // BurstMode2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BurstMode2", 0x0018, IfdId.Kodak));


        // ShutterMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ShutterMode", 0x001b, IfdId.Kodak));


        // MeteringMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MeteringMode", 0x001c, IfdId.Kodak));


        // SequenceNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SequenceNumber", 0x001d, IfdId.Kodak));


        // FNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FNumber", 0x001e, IfdId.Kodak));


        // ExposureTime 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureTime", 0x0020, IfdId.Kodak));


        // ExposureCompensation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureCompensation", 0x0024, IfdId.Kodak));


        // VariousModes 
        m_List.Add(new ExifTagInfo("Exif", sSection, "VariousModes", 0x0026, IfdId.Kodak));


        // Distance1 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Distance1", 0x0028, IfdId.Kodak));


        // Distance2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Distance2", 0x002c, IfdId.Kodak));


        // Distance3 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Distance3", 0x0030, IfdId.Kodak));


        // Distance4 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Distance4", 0x0034, IfdId.Kodak));


        // FocusMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusMode", 0x0038, IfdId.Kodak));


        // VariousModes2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "VariousModes2", 0x003a, IfdId.Kodak));


        // PanoramaMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PanoramaMode", 0x003c, IfdId.Kodak));


        // SubjectDistance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SubjectDistance", 0x003e, IfdId.Kodak));


        // WhiteBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalance", 0x0040, IfdId.Kodak));


        // FlashMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashMode", 0x005c, IfdId.Kodak));


        // FlashFired 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashFired", 0x005d, IfdId.Kodak));


        // ISOSetting 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ISOSetting", 0x005e, IfdId.Kodak));


        // ISO 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ISO", 0x0060, IfdId.Kodak));


        // TotalZoom 
        m_List.Add(new ExifTagInfo("Exif", sSection, "TotalZoom", 0x0062, IfdId.Kodak));


        // DateTimeStamp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DateTimeStamp", 0x0064, IfdId.Kodak));


        // ColorMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMode", 0x0066, IfdId.Kodak));


        // DigitalZoom 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DigitalZoom", 0x0068, IfdId.Kodak));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 0x006b, IfdId.Kodak));


        //----- 

        sSection = "Minolta";


        // MakerNoteVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MakerNoteVersion", 0x0000, IfdId.MinoltaMaker));


        // MinoltaCameraSettingsOld 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaCameraSettingsOld", 0x0001, IfdId.MinoltaMaker));


        // MinoltaCameraSettings 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaCameraSettings", 0x0003, IfdId.MinoltaMaker));


        // MinoltaCameraSettings7D 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaCameraSettings7D", 0x0004, IfdId.MinoltaMaker));


        // CompressedImageSize 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CompressedImageSize", 0x0040, IfdId.MinoltaMaker));


        // PreviewImage 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImage", 0x0081, IfdId.MinoltaMaker));


        // PreviewImageStart 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageStart", 0x0088, IfdId.MinoltaMaker));


        // PreviewImageLength 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageLength", 0x0089, IfdId.MinoltaMaker));


        // SceneMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneMode", 0x0100, IfdId.MinoltaMaker));


        // ColorMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMode", 0x0101, IfdId.MinoltaMaker));


        // MinoltaQuality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaQuality", 0x0102, IfdId.MinoltaMaker));


        // MinoltaQuality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaQuality", 0x0103, IfdId.MinoltaMaker));


        // FlashExposureComp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashExposureComp", 0x0104, IfdId.MinoltaMaker));


        // Teleconverter 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Teleconverter", 0x0105, IfdId.MinoltaMaker));


        // ImageStabilization 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageStabilization", 0x0107, IfdId.MinoltaMaker));


        // ZoneMatching 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ZoneMatching", 0x010a, IfdId.MinoltaMaker));


        // ColorTemperature 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorTemperature", 0x010b, IfdId.MinoltaMaker));


        // LensType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensType", 0x010c, IfdId.MinoltaMaker));


        // MinoltaCameraSettings5D 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaCameraSettings5D", 0x0114, IfdId.MinoltaMaker));


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0e00, IfdId.MinoltaMaker));


        // MinoltaCameraSettings2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MinoltaCameraSettings2", 0x0f00, IfdId.MinoltaMaker));


        //----- 

        sSection = "Nikon";


        // MakerNoteVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MakerNoteVersion", 0x0001, IfdId.NikonType3));


        // ISO 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ISO", 0x0002, IfdId.NikonType3));


        // ColorMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMode", 0x0003, IfdId.NikonType3));


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 0x0004, IfdId.NikonType3));


        // WhiteBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalance", 0x0005, IfdId.NikonType3));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 0x0006, IfdId.NikonType3));


        // FocusMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusMode", 0x0007, IfdId.NikonType3));


        // FlashSetting 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashSetting", 0x0008, IfdId.NikonType3));


        // FlashType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashType", 0x0009, IfdId.NikonType3));


        // WhiteBalanceFineTune 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalanceFineTune", 0x000b, IfdId.NikonType3));


        // ColorBalance1 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorBalance1", 0x000c, IfdId.NikonType3));


        // ProgramShift 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ProgramShift", 0x000d, IfdId.NikonType3));


        // ExposureDifference 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureDifference", 0x000e, IfdId.NikonType3));


        // ISOSelection 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ISOSelection", 0x000f, IfdId.NikonType3));


        // DataDump 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DataDump", 0x0010, IfdId.NikonType3));


        // NikonPreview 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NikonPreview", 0x0011, IfdId.NikonType3));


        // FlashExposureComp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashExposureComp", 0x0012, IfdId.NikonType3));


        // ISOSetting 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ISOSetting", 0x0013, IfdId.NikonType3));


        // ImageBoundary 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageBoundary", 0x0016, IfdId.NikonType3));


        // FlashExposureBracketValue 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashExposureBracketValue", 0x0018, IfdId.NikonType3));


        // ExposureBracketValue 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureBracketValue", 0x0019, IfdId.NikonType3));


        // ImageProcessing 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageProcessing", 0x001a, IfdId.NikonType3));


        // CropHiSpeed 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CropHiSpeed", 0x001b, IfdId.NikonType3));


        // ColorSpace 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorSpace", 0x001e, IfdId.NikonType3));


        // VRInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "VRInfo", 0x001f, IfdId.NikonType3));


        // ImageAuthentication 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageAuthentication", 0x0020, IfdId.NikonType3));


        // ActiveD-Lighting 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ActiveD-Lighting", 0x0022, IfdId.NikonType3));


        // PictureControl 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PictureControl", 0x0023, IfdId.NikonType3));


        // WorldTime 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WorldTime", 0x0024, IfdId.NikonType3));


        // ISOInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ISOInfo", 0x0025, IfdId.NikonType3));


        // VignetteControl 
        m_List.Add(new ExifTagInfo("Exif", sSection, "VignetteControl", 0x002A, IfdId.NikonType3));


        // ImageAdjustment 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageAdjustment", 0x0080, IfdId.NikonType3));


        // ToneComp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ToneComp", 0x0081, IfdId.NikonType3));


        // AuxiliaryLens 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AuxiliaryLens", 0x0082, IfdId.NikonType3));


        // LensType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensType", 0x0083, IfdId.NikonType3));


        // Lens 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Lens", 0x0084, IfdId.NikonType3));


        // ManualFocusDistance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ManualFocusDistance", 0x0085, IfdId.NikonType3));


        // DigitalZoom 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DigitalZoom", 0x0086, IfdId.NikonType3));


        // FlashMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashMode", 0x0087, IfdId.NikonType3));


        // AFInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFInfo", 0x0088, IfdId.NikonType3));


        // ShootingMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ShootingMode", 0x0089, IfdId.NikonType3));


        // AutoBracketRelease 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AutoBracketRelease", 0x008A, IfdId.NikonType3));


        // LensFStops 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensFStops", 0x008B, IfdId.NikonType3));


        // ContrastCurve 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ContrastCurve", 0x008C, IfdId.NikonType3));


        // ColorHue 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorHue", 0x008D, IfdId.NikonType3));


        // SceneMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneMode", 0x008F, IfdId.NikonType3));


        // LightSource 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LightSource", 0x0090, IfdId.NikonType3));


        // ShotInfoD80 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ShotInfoD80", 0x0091, IfdId.NikonType3));


        // HueAdjustment 
        m_List.Add(new ExifTagInfo("Exif", sSection, "HueAdjustment", 0x0092, IfdId.NikonType3));


        // NEFCompression 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NEFCompression", 0x0093, IfdId.NikonType3));


        // Saturation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Saturation", 0x0094, IfdId.NikonType3));


        // NoiseReduction 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NoiseReduction", 0x0095, IfdId.NikonType3));


        // LinearizationTable 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LinearizationTable", 0x0096, IfdId.NikonType3));


        // ColorBalance0100 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorBalance0100", 0x0097, IfdId.NikonType3));


        // LensData0100 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensData0100", 0x0098, IfdId.NikonType3));


        // RawImageCenter 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RawImageCenter", 0x0099, IfdId.NikonType3));


        // SensorPixelSize 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SensorPixelSize", 0x009A, IfdId.NikonType3));


        // SceneAssist 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneAssist", 0x009C, IfdId.NikonType3));


        // RetouchHistory 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RetouchHistory", 0x009E, IfdId.NikonType3));


        // SerialNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SerialNumber", 0x00A0, IfdId.NikonType3));


        // ImageDataSize 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageDataSize", 0x00A2, IfdId.NikonType3));


        // ImageCount 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageCount", 0x00A5, IfdId.NikonType3));


        // DeletedImageCount 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DeletedImageCount", 0x00A6, IfdId.NikonType3));


        // ShutterCount 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ShutterCount", 0x00A7, IfdId.NikonType3));


        // FlashInfo0100 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashInfo0100", 0x00A8, IfdId.NikonType3));


        // ImageOptimization 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageOptimization", 0x00A9, IfdId.NikonType3));


        // VariProgram 
        m_List.Add(new ExifTagInfo("Exif", sSection, "VariProgram", 0x00AB, IfdId.NikonType3));


        // ImageStabilization 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageStabilization", 0x00AC, IfdId.NikonType3));


        // AFResponse 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFResponse", 0x00AD, IfdId.NikonType3));


        // MultiExposure 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MultiExposure", 0x00B0, IfdId.NikonType3));


        // HighISONoiseReduction 
        m_List.Add(new ExifTagInfo("Exif", sSection, "HighISONoiseReduction", 0x00B1, IfdId.NikonType3));


        // ToningEffect 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ToningEffect", 0x00B3, IfdId.NikonType3));


        // AFInfo2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFInfo2", 0x00B7, IfdId.NikonType3));


        // FileInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FileInfo", 0x00B8, IfdId.NikonType3));


        // Nikon_0x00b9 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Nikon_0x00b9", 0x00B9, IfdId.NikonType3));


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0e00, IfdId.NikonType3));


        // NikonCaptureData 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NikonCaptureData", 0x0e01, IfdId.NikonType3));


        // NikonCaptureVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NikonCaptureVersion", 0x0e09, IfdId.NikonType3));


        // NikonCaptureOffsets 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NikonCaptureOffsets", 0x0e0e, IfdId.NikonType3));


        // NikonScanIFD 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NikonScanIFD", 0x0e10, IfdId.NikonType3));


        // NikonICCProfile 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NikonICCProfile", 0x0e1d, IfdId.NikonType3));


        //-----

        sSection = "Pentax";


        // PentaxVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PentaxVersion", 0x0000, IfdId.Pentax));


        // PentaxModelType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PentaxModelType", 0x0001, IfdId.Pentax));


        // PreviewImageSize 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageSize", 0x0002, IfdId.Pentax));


        // PreviewImageLength 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageLength", 0x0003, IfdId.Pentax));


        // PreviewImageStart 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageStart", 0x0004, IfdId.Pentax));


        // PentaxModelID 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PentaxModelID", 0x0005, IfdId.Pentax));


        // Date 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Date", 0x0006, IfdId.Pentax));


        // Time 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Time", 0x0007, IfdId.Pentax));


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 0x0008, IfdId.Pentax));


        // PentaxImageSize 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PentaxImageSize", 0x0009, IfdId.Pentax));


        // PictureMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PictureMode", 0x000B, IfdId.Pentax));


        // FlashMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashMode", 0x000C, IfdId.Pentax));


        // FocusMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusMode", 0x000D, IfdId.Pentax));


        // AFPointSelected 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFPointSelected", 0x000E, IfdId.Pentax));


        // AFPointsInFocus 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFPointsInFocus", 0x000F, IfdId.Pentax));


        // FocusPosition 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusPosition", 0x0010, IfdId.Pentax));


        // ExposureTime 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureTime", 0x0012, IfdId.Pentax));


        // FNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FNumber", 0x0013, IfdId.Pentax));


        // ISO 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ISO", 0x0014, IfdId.Pentax));


        // LightReading 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LightReading", 0x0015, IfdId.Pentax));


        // ExposureCompensation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureCompensation", 0x0016, IfdId.Pentax));


        // MeteringMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MeteringMode", 0x0017, IfdId.Pentax));


        // AutoBracketing 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AutoBracketing", 0x0018, IfdId.Pentax));


        // WhiteBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalance", 0x0019, IfdId.Pentax));


        // WhiteBalanceMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalanceMode", 0x001A, IfdId.Pentax));


        // BlueBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BlueBalance", 0x001B, IfdId.Pentax));


        // RedBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RedBalance", 0x001C, IfdId.Pentax));


        // FocalLength 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocalLength", 0x001D, IfdId.Pentax));


        // DigitalZoom 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DigitalZoom", 0x001E, IfdId.Pentax));


        // Saturation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Saturation", 0x001F, IfdId.Pentax));


        // Contrast 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Contrast", 0x0020, IfdId.Pentax));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 0x0021, IfdId.Pentax));


        // WorldTimeLocation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WorldTimeLocation", 0x0022, IfdId.Pentax));


        // HometownCity 
        m_List.Add(new ExifTagInfo("Exif", sSection, "HometownCity", 0x0023, IfdId.Pentax));


        // DestinationCity 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DestinationCity", 0x0024, IfdId.Pentax));


        // HometownDST 
        m_List.Add(new ExifTagInfo("Exif", sSection, "HometownDST", 0x0025, IfdId.Pentax));


        // DestinationDST 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DestinationDST", 0x0026, IfdId.Pentax));


        // DSPFirmwareVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DSPFirmwareVersion", 0x0027, IfdId.Pentax));


        // CPUFirmwareVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CPUFirmwareVersion", 0x0028, IfdId.Pentax));


        // FrameNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FrameNumber", 0x0029, IfdId.Pentax));


        // EffectiveLV 
        m_List.Add(new ExifTagInfo("Exif", sSection, "EffectiveLV", 0x002D, IfdId.Pentax));


        // ImageProcessing 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageProcessing", 0x0032, IfdId.Pentax));


        // DriveMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DriveMode", 0x0034, IfdId.Pentax));


        // ColorSpace 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorSpace", 0x0037, IfdId.Pentax));


        // ImageAreaOffset 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageAreaOffset", 0x0038, IfdId.Pentax));


        // RawImageSize 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RawImageSize", 0x0039, IfdId.Pentax));


        // PreviewImageBorders 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageBorders", 0x003E, IfdId.Pentax));


        // LensType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensType", 0x003F, IfdId.Pentax));


        // SensitivityAdjust 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SensitivityAdjust", 0x0040, IfdId.Pentax));


        // ImageProcessingCount 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageProcessingCount", 0x0041, IfdId.Pentax));


        // CameraTemperature 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CameraTemperature", 0x0047, IfdId.Pentax));


        // AELock 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AELock", 0x0048, IfdId.Pentax));


        // NoiseReduction 
        m_List.Add(new ExifTagInfo("Exif", sSection, "NoiseReduction", 0x0049, IfdId.Pentax));


        // FlashExposureComp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashExposureComp", 0x004D, IfdId.Pentax));


        // ImageTone 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageTone", 0x004F, IfdId.Pentax));


        // ColorTemperature 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorTemperature", 0x0050, IfdId.Pentax));


        // ShakeReductionInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ShakeReductionInfo", 0x005C, IfdId.Pentax));


        // ShutterCount 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ShutterCount", 0x005D, IfdId.Pentax));


        // DynamicRangeExpansion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DynamicRangeExpansion", 0x0069, IfdId.Pentax));


        // HighISONoiseReduction 
        m_List.Add(new ExifTagInfo("Exif", sSection, "HighISONoiseReduction", 0x0071, IfdId.Pentax));


        // AFAdjustment 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFAdjustment", 0x0072, IfdId.Pentax));


        // BlackPoint 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BlackPoint", 0x0200, IfdId.Pentax));


        // WhitePoint 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhitePoint", 0x0201, IfdId.Pentax));


        // ColorMatrixA 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMatrixA", 0x0203, IfdId.Pentax));


        // ColorMatrixB 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorMatrixB", 0x0204, IfdId.Pentax));


        // CameraSettings 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CameraSettings", 0x0205, IfdId.Pentax));


        // AEInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AEInfo", 0x0206, IfdId.Pentax));


        // LensInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensInfo", 0x0207, IfdId.Pentax));


        // FlashInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashInfo", 0x0208, IfdId.Pentax));


        // AEMeteringSegments 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AEMeteringSegments", 0x0209, IfdId.Pentax));


        // FlashMeteringSegments 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashMeteringSegments", 0x020A, IfdId.Pentax));


        // SlaveFlashMeteringSegments 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SlaveFlashMeteringSegments", 0x020B, IfdId.Pentax));


        // WB_RGGBLevelsDaylight 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WB_RGGBLevelsDaylight", 0x020D, IfdId.Pentax));


        // WB_RGGBLevelsShade 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WB_RGGBLevelsShade", 0x020E, IfdId.Pentax));


        // WB_RGGBLevelsCloudy 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WB_RGGBLevelsCloudy", 0x020F, IfdId.Pentax));


        // WB_RGGBLevelsTungsten 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WB_RGGBLevelsTungsten", 0x0210, IfdId.Pentax));


        // WB_RGGBLevelsFluorescentD 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WB_RGGBLevelsFluorescentD", 0x0211, IfdId.Pentax));


        // WB_RGGBLevelsFluorescentN 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WB_RGGBLevelsFluorescentN", 0x0212, IfdId.Pentax));


        // WB_RGGBLevelsFluorescentW 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WB_RGGBLevelsFluorescentW", 0x0213, IfdId.Pentax));


        // WB_RGGBLevelsFlash 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WB_RGGBLevelsFlash", 0x0214, IfdId.Pentax));


        // CameraInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CameraInfo", 0x0215, IfdId.Pentax));


        // BatteryInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "BatteryInfo", 0x0216, IfdId.Pentax));


        // SaturationInfo? 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SaturationInfo?", 0x021B, IfdId.Pentax));


        // AFInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFInfo", 0x021F, IfdId.Pentax));


        // ColorInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorInfo", 0x0222, IfdId.Pentax));


        // EVStepInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "EVStepInfo", 0x0224, IfdId.Pentax));


        // DataDump 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DataDump", 0x03FE, IfdId.Pentax));


        // UnknownInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "UnknownInfo", 0x03FF, IfdId.Pentax));


        // ToneCurve 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ToneCurve", 0x0402, IfdId.Pentax));


        // ToneCurves 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ToneCurves", 0x0403, IfdId.Pentax));


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0E00, IfdId.Pentax));


        //----- 

        sSection = "Ricoh";


        // MakerNoteType 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MakerNoteType", 0x0001, IfdId.Ricoh));


        // MakerNoteVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MakerNoteVersion", 0x0002, IfdId.Ricoh));


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0e00, IfdId.Ricoh));


        // ImageInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ImageInfo", 0x1001, IfdId.Ricoh));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 0x1003, IfdId.Ricoh));


        // RicohSubdir 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RicohSubdir", 0x2001, IfdId.Ricoh));


        //----- 

        sSection = "Sanyo";


        // MakerNoteOffset 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MakerNoteOffset", 0x00ff, IfdId.Sanyo));


        // SanyoThumbnail 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SanyoThumbnail", 0x0100, IfdId.Sanyo));


        // SpecialMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SpecialMode", 0x0200, IfdId.Sanyo));


        // SanyoQuality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SanyoQuality", 0x0201, IfdId.Sanyo));


        // Macro 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Macro", 0x0202, IfdId.Sanyo));


        // DigitalZoom 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DigitalZoom", 0x0204, IfdId.Sanyo));


        // SoftwareVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SoftwareVersion", 0x0207, IfdId.Sanyo));


        // PictInfo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PictInfo", 0x0208, IfdId.Sanyo));


        // CameraID 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CameraID", 0x0209, IfdId.Sanyo));


        // SequentialShot 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SequentialShot", 0x020E, IfdId.Sanyo));


        // WideRange 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WideRange", 0x020F, IfdId.Sanyo));


        // ColorAdjustmentMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorAdjustmentMode", 0x0210, IfdId.Sanyo));


        // QuickShot 
        m_List.Add(new ExifTagInfo("Exif", sSection, "QuickShot", 0x0213, IfdId.Sanyo));


        // SelfTimer 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SelfTimer", 0x0214, IfdId.Sanyo));


        // VoiceMemo 
        m_List.Add(new ExifTagInfo("Exif", sSection, "VoiceMemo", 0x0216, IfdId.Sanyo));


        // RecordShutterRelease 
        m_List.Add(new ExifTagInfo("Exif", sSection, "RecordShutterRelease", 0x0217, IfdId.Sanyo));


        // FlickerReduce 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlickerReduce", 0x0218, IfdId.Sanyo));


        // OpticalZoomOn 
        m_List.Add(new ExifTagInfo("Exif", sSection, "OpticalZoomOn", 0x0219, IfdId.Sanyo));


        // DigitalZoomOn 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DigitalZoomOn", 0x021b, IfdId.Sanyo));


        // LightSourceSpecial 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LightSourceSpecial", 0x021d, IfdId.Sanyo));


        // Resaved 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Resaved", 0x021E, IfdId.Sanyo));


        // SceneSelect 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SceneSelect", 0x021F, IfdId.Sanyo));


        // ManualFocusDistance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ManualFocusDistance", 0x0223, IfdId.Sanyo));


        // SequenceShotInterval 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SequenceShotInterval", 0x0224, IfdId.Sanyo));


        // FlashMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashMode", 0x0225, IfdId.Sanyo));


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0E00, IfdId.Sanyo));


        // DataDump 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DataDump", 0x0F00, IfdId.Sanyo));


        //----- 

        sSection = "Sigma";


        // SerialNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "SerialNumber", 0x0002, IfdId.SigmaMaker));


        // DriveMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "DriveMode", 0x0003, IfdId.SigmaMaker));


        // ResolutionMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ResolutionMode", 0x0004, IfdId.SigmaMaker));


        // AFMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AFMode", 0x0005, IfdId.SigmaMaker));


        // FocusSetting 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FocusSetting", 0x0006, IfdId.SigmaMaker));


        // WhiteBalance 
        m_List.Add(new ExifTagInfo("Exif", sSection, "WhiteBalance", 0x0007, IfdId.SigmaMaker));


        // ExposureMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureMode", 0x0008, IfdId.SigmaMaker));


        // MeteringMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MeteringMode", 0x0009, IfdId.SigmaMaker));


        // Lens 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Lens", 0x000A, IfdId.SigmaMaker));


        // ColorSpace 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorSpace", 0x000B, IfdId.SigmaMaker));


        // ExposureCompensation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureCompensation", 0x000C, IfdId.SigmaMaker));


        // Contrast 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Contrast", 0x000D, IfdId.SigmaMaker));


        // Shadow 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Shadow", 0x000E, IfdId.SigmaMaker));


        // Highlight 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Highlight", 0x000F, IfdId.SigmaMaker));


        // Saturation 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Saturation", 0x0010, IfdId.SigmaMaker));


        // Sharpness 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Sharpness", 0x0011, IfdId.SigmaMaker));


        // X3FillLight 
        m_List.Add(new ExifTagInfo("Exif", sSection, "X3FillLight", 0x0012, IfdId.SigmaMaker));


        // ColorAdjustment 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ColorAdjustment", 0x0014, IfdId.SigmaMaker));


        // AdjustmentMode 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AdjustmentMode", 0x0015, IfdId.SigmaMaker));


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 0x0016, IfdId.SigmaMaker));


        // Firmware 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Firmware", 0x0017, IfdId.SigmaMaker));


        // Software 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Software", 0x0018, IfdId.SigmaMaker));


        // AutoBracket 
        m_List.Add(new ExifTagInfo("Exif", sSection, "AutoBracket", 0x0019, IfdId.SigmaMaker));


        // PreviewImageStart 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageStart", 0x001A, IfdId.SigmaMaker));


        // PreviewImageLength 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageLength", 0x001B, IfdId.SigmaMaker));


        // PreviewImageSize 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PreviewImageSize", 0x001C, IfdId.SigmaMaker));


        // MakerNoteVersion 
        m_List.Add(new ExifTagInfo("Exif", sSection, "MakerNoteVersion", 0x001D, IfdId.SigmaMaker));


        // LensApertureRange 
        m_List.Add(new ExifTagInfo("Exif", sSection, "LensApertureRange", 0x0030, IfdId.SigmaMaker));


        // FNumber 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FNumber", 0x0031, IfdId.SigmaMaker));


        // ExposureTime 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureTime", 0x0032, IfdId.SigmaMaker));


        // ExposureTime2 
        m_List.Add(new ExifTagInfo("Exif", sSection, "ExposureTime2", 0x0033, IfdId.SigmaMaker));


        // FlashExposureComp 
        m_List.Add(new ExifTagInfo("Exif", sSection, "FlashExposureComp", 0x003A, IfdId.SigmaMaker));


        //-----

        sSection = "JVC";


        // CPUVersions 
        m_List.Add(new ExifTagInfo("Exif", sSection, "CPUVersions", 0x0002, IfdId.Jvc));


        // Quality 
        m_List.Add(new ExifTagInfo("Exif", sSection, "Quality", 0x0003, IfdId.Jvc));


        //-----

        sSection = "HP";


        // PrintIM 
        m_List.Add(new ExifTagInfo("Exif", sSection, "PrintIM", 0x0e00, IfdId.PhotoMaker));
      }
      #endregion

      //-----------------------------------------------------

      #region Public methods

      public static ArrayList GetList()
      {
        // Returns the shared list itself, not a copy. Adding, removing or reordering through this
        // reference changes what every later GetTagInfo call sees, for every caller. m_Tags is
        // created by its static field initializer before this static method can read it, so the
        // list is already filled when it is returned.
        return m_Tags.m_List;
      }

      /// <summary>
      /// Finds the entry for a numeric tag within one IFD. Both parts are needed because IDs repeat
      /// across IFDs: 1 is InteroperabilityIndex in the interoperability IFD and GPSLatitudeRef in
      /// the GPS IFD, and 282 is XResolution in both IFD0 and IFD1. Each call scans the list from
      /// the start.
      /// </summary>
      public static ExifTagInfo GetTagInfo(int iTagID, 
                                           IfdId IFD)
      {
        // Walks indices from 0 upward. If two entries ever shared both IFD and ID, the one added
        // first in the constructor would always be returned, and this overload could never reach
        // the later one.
        for (int i = 0; i < m_Tags.m_List.Count; ++i) 
        {
          // Casts from object. The cast throws InvalidCastException if something other than an
          // ExifTagInfo was put into the list through GetList.
          ExifTagInfo info = (ExifTagInfo) m_Tags.m_List[i];
          // Both fields must match. Trace for (274, IfdId.IFD1): the IFD0 Orientation fails the
          // IFD test and the scan continues; the thumbnail Orientation then passes both tests.
          if (info.IFD == IFD && info.TagID == iTagID)  
          {
            // Returns the first match at once; later entries are not examined.
            return info; 
          }
        }

        // Returns null when nothing matches, for example an ID absent from that IFD, such as 267
        // in IFD0. Callers must check for null before using the result.
        return null;
      }


      /// <summary>
      /// Convenience overload: builds a DescriptorPath with DescriptorPath.Create and delegates to
      /// the descriptor lookup. The three strings come in the same order as the first three
      /// constructor arguments used throughout this file, for example ("Exif", "GPS",
      /// "GPSLatitude").
      /// </summary>
      public static ExifTagInfo GetTagInfo( string sMetadataGroup,
                                            string sMetadataNamespace,
                                            string sTerm )
      {
        // Adds no checks of its own on the strings; whatever DescriptorPath.Create does with null
        // or empty input applies unchanged.
        return GetTagInfo(DescriptorPath.Create(sMetadataGroup,sMetadataNamespace,sTerm));
      }


      /// <summary>
      /// Looks up an entry by descriptor path rather than by tag ID. Paths separate same-named
      /// terms across namespaces, such as the Tiff and Thumbnail XResolution or the Tiff and Exif
      /// ImageWidth. If two entries ever produce equal paths, the one added first wins.
      /// </summary>
      public static ExifTagInfo GetTagInfo(DescriptorPath _descriptor)
      {
        // A linear scan in creation order, the same as the ID lookup.
        for(int i=0; i<m_Tags.m_List.Count; i++)
        {
          // Same cast as in the ID lookup, with the same exception if a foreign object is in the
          // list.
          ExifTagInfo info = (ExifTagInfo)m_Tags.m_List[i];
          // Compares with the == operator on DescriptorPath. If that type does not overload ==,
          // this is a reference comparison and only the identical instance would match. Correct
          // results therefore depend on how DescriptorPath defines ==.
          if(info.DescriptorPath==_descriptor)
          {
            // Returns the first entry whose path compares equal.
            return info;
          }
        }

        // Returns null when no path matches; callers must check.
        return null;
      }
    


      #endregion
      //-----------------------------------------------------
    }

  }

}
