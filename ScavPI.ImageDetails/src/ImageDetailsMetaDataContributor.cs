/*
 * Reads, edits, removes and strips embedded image metadata for a file source, translating between
 * Exiv2Image datum collections (Exif, IPTC, ICC, Photoshop image resources) and RawSourceElementEx
 * entries addressed by descriptor paths. GetMetadata walks each block in turn and builds a path of
 * the form "|File|StillImage|*|Metadata|group|namespace|term|" for every datum. It filters that
 * path against the caller's list and the plugin-wide exclude and hide lists held by
 * ImageDetailsMetaDataPIInitializer.This, and folds repeated datums into value lists.
 * ModifyMetadata and RemoveMetadata resolve each element back to an Exif or IPTC key, edit the
 * in-memory collections and write the file once, only when something changed. Each public method
 * opens its own Exiv2Image and disposes it in a finally block, so nothing carries over between
 * calls except the initializer's shared tag tables and lists.
 */
using System;
using System.Drawing;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.Tags;

namespace SelveVia.ScavPI.ImageDetails
{
    /// <summary>
    /// Plugs into MetaDataContributorBase as the image metadata contributor. It keeps no fields of
    /// its own; all configuration comes through the initializer singleton, both at construction and
    /// on every GetMetadata call.
    /// </summary>
    public class ImageDetailsMetaDataContributor : MetaDataContributorBase
    {
        /// <summary>
        /// The base constructor is handed the plugin options reached through
        /// ImageDetailsMetaDataPIInitializer.This.PluginInfo, so that singleton and its PluginInfo
        /// have to be populated before any instance is created; otherwise the member access throws
        /// before the body runs.
        /// </summary>
        public ImageDetailsMetaDataContributor()
            : base(ImageDetailsMetaDataPIInitializer.This.PluginInfo.PluginOptions)
        {
            Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor Constructor called");
        }

        /// <summary>
        /// Splits a dotted key into group, namespace and term around its first and last dots. For
        /// "Exif.Photo.FNumber" the first dot is at index 4 and the last at 10, giving group
        /// "Exif", namespace Substring(5, 5) = "Photo" and term "FNumber". With no dot the whole
        /// key becomes the term, and the group and namespace keep whatever the caller passed in by
        /// ref. Exceptions are logged rather than rethrown, so the ref values can be partly updated
        /// on return.
        /// </summary>
        private void ParseKey(string sKey, ref string sMetadataGroup, ref string sMetadataNamespace, ref string sTerm)
        {
            int ixFirstDot;
            int ixLastDot;
            try
            {

                // IndexOf and LastIndexOf return -1 together when there is no dot, so the pair of
                // checks below selects the split branch exactly when at least one dot exists.
                ixFirstDot = sKey.IndexOf('.');
                ixLastDot = sKey.LastIndexOf('.');
                if (ixFirstDot != -1 && ixLastDot != -1)
                {
                    sMetadataGroup = sKey.Substring(0, ixFirstDot);
                    sMetadataNamespace = sKey.Substring(ixFirstDot + 1, ixLastDot - ixFirstDot - 1);
                    sTerm = sKey.Substring(ixLastDot + 1);
                }
                else
                {
                    sTerm = sKey;
                }
            }
            catch (Exception e)
            {
                Log.FMLog.WriteLogException(e);
            }
        }

        /// <summary>
        /// Collapses the library's fine-grained TypeId into the coarser EType used by raw elements.
        /// Rationals map to typeString, so a fraction such as 28/10 is kept as text rather than a
        /// number. Integer widths and undefined map to typeNumeric, date and time to typeDateTime,
        /// the three XMP container kinds to typeArray, langAlt to typeAlternateDesc and the two
        /// floating TIFF kinds to typeFloating. Callers use this only when the tag table offers no
        /// type other than typeString, or knows nothing about the tag.
        /// </summary>
        private EType GetRawElementType(TypeId typeId)
        {
            switch (typeId)
            {
                case TypeId._string: return EType.typeString;
                case TypeId.asciiString: return EType.typeString;
                case TypeId.comment: return EType.typeString;
                case TypeId.signedRational: return EType.typeString;
                case TypeId.unsignedRational: return EType.typeString;

                case TypeId.date: return EType.typeDateTime;
                case TypeId.signedByte: return EType.typeNumeric;
                case TypeId.signedLong: return EType.typeNumeric;
                case TypeId.signedShort: return EType.typeNumeric;
                case TypeId.time: return EType.typeDateTime;
                case TypeId.undefined: return EType.typeNumeric;
                case TypeId.unsignedByte: return EType.typeNumeric;
                case TypeId.unsignedLong: return EType.typeNumeric;
                case TypeId.unsignedShort: return EType.typeNumeric;

                case TypeId.xmpAlt: return EType.typeArray;
                case TypeId.xmpBag: return EType.typeArray;
                case TypeId.xmpSeq: return EType.typeArray;
                case TypeId.xmpText: return EType.typeString;

                case TypeId.langAlt: return EType.typeAlternateDesc;

                case TypeId.tiffDouble: return EType.typeFloating;
                case TypeId.tiffFloat: return EType.typeFloating;
                case TypeId.tiffIfd: return EType.typeNumeric;

                // directory shares the default branch, so it and any TypeId not listed above come
                // back as typeUnknown.
                case TypeId.directory:
                default: return EType.typeUnknown;
            }
        }

        #region IMetadataContributor Members

        /// <summary>
        /// The out SourceOptions is a freshly constructed default object on every call. The answer
        /// depends only on whether Exiv2Image reports metadata for the source's file name; the
        /// source type and file existence are not checked here, unlike GetMetadata.
        /// </summary>
        public override bool CanBeParsed(IAbstractSource _source, out SourceOptions sourceOptions)
        {
            sourceOptions = new SourceOptions();
            return Exiv2Image.DoesMetadataExists(_source.FileName);
        }

        /// <summary>
        /// The source argument plays no part: every caller receives the same DescriptorPathList
        /// instance owned by the initializer, so changes made to it by one caller are seen by all.
        /// </summary>
        public override DescriptorPathList GetDescriptionPaths(IAbstractSource _source)
        {
            return ImageDetailsMetaDataPIInitializer.This.DescriptorPaths;
        }

        /// <summary>
        /// Builds the result in a fixed order: basic image properties from the file source, then
        /// Exif, IPTC, ICC and Photoshop resources, then, for IncludingNullable, empty placeholders
        /// for known tags. ReturnedItemsType set to OnlyWellKnownItems drops datums that have no
        /// tag-table entry. The outer catch turns any failure in the setup steps into a logged
        /// null, while the inner catch keeps whatever had been collected before a failure in the
        /// block reading.
        /// </summary>
        public override RawSourceCollectionEx GetMetadata(IAbstractSource source, DescriptorPathList descriptorPaths, EReturnedItemsType ReturnedItemsType, IContributorCallBack contributorCallBack)
        {
            Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor ParseMetadata Method called");
            Exiv2Image image = null;
            // A null request list is replaced by whatever DescriptorPathList.CreateList returns,
            // so every IsExists call below has an instance to work on.
            if (descriptorPaths == null)
            {
                descriptorPaths = DescriptorPathList.CreateList();
            }
            try
            {
                // Only ImageDetailsFileSource is accepted. Any other source type, and a file that
                // does not exist, throw here; the outer catch logs the exception and the method
                // returns null rather than propagating it.
                ImageDetailsFileSource file = source as ImageDetailsFileSource;
                if (file == null)
                    throw new NotImplementedException("Image Properties Class Not Implemented");

                if (!file.IsExists)
                    throw new System.IO.FileNotFoundException("Specified File Not Found", file.FileName);

                // The prefix is joined with group, namespace and term using "|" separators and a
                // trailing "|". For group "Exif", namespace "Photo" and term "FNumber" the full
                // path is "|File|StillImage|*|Metadata|Exif|Photo|FNumber|", which must match the
                // form stored in the requested and plugin-wide lists for IsExists to succeed.
                string sDescriptorPath_Prefix = "|File|StillImage|*|Metadata", sDescriptorPath;
                // Single accumulator shared by all the blocks. Its Find lookup by group, namespace
                // and term is how a repeated datum is recognised and merged into an existing
                // element instead of producing a second one.
                RawSourceCollectionEx rawSourceCollection = new RawSourceCollectionEx();
                RawSourceElementEx rawSourceElement =  null;

                // A width of -1 on the file source is taken to mean no basic image properties are
                // available, so the static tag list is skipped. Otherwise every tag whose path was
                // requested gets an element whose value comes from file.GetValue by term; these
                // elements enter the collection before any block datum and carry no Key property
                // of their own.
                if (file.Width != -1)
                {
                    TagInfoCollection imageTags = ImageDetailsFileSource.GetTags();
                    for (int ix = 0; ix < imageTags.Count; ix++)
                    {
                        if (descriptorPaths.IsExists(imageTags[ix].DescriptorPath))
                        {
                            rawSourceElement = new RawSourceElementEx(file.GetValue(imageTags[ix].Term));
                            imageTags[ix].ToRawSourceElement(rawSourceElement);
                            rawSourceCollection.Add(rawSourceElement);
                        }
                    }
                }

                // Failures while reading the metadata blocks are caught separately: if nothing has
                // been collected yet the method returns null, otherwise it falls through and
                // returns the partial collection. This catch does not log the exception.
                try
                {
                    // Three plugin-wide lists shape the output. ExcludeList drops a path whether
                    // or not the tag is known, ExcludeUnknownList drops it only when no tag-table
                    // entry was found, and HideUnknownList keeps the element but adds an IsHidden
                    // property set to true.
                    DescriptorPathList ExcludeList = ImageDetailsMetaDataPIInitializer.This.ExcludeList;
                    DescriptorPathList ExcludeUnknownList = ImageDetailsMetaDataPIInitializer.This.ExcludeUnknownList;
                    DescriptorPathList HideUnknownList = ImageDetailsMetaDataPIInitializer.This.HideUnknownList;

                    // When the library reports no supported metadata, the FileLoadException thrown
                    // here lands in the inner catch, so basic image properties gathered above are
                    // still returned; with none gathered the result is null.
                    if (Exiv2Image.DoesMetadataExists(file.FileName) == false)
                        throw new System.IO.FileLoadException("No Supported metadata in selected file", file.FileName);

                    // The blocks below are read from this instance only after ReadMetadata has run
                    // on it; the instance is disposed in the outer finally on every path,
                    // including the early null returns.
                    image = new Exiv2Image(file.FileName);
                    image.ReadMetadata();

                    ExifData exifData = image.ExifData;
                    if (exifData != null)
                    {
                        // The count is taken once before the loop, and each datum fetched by index
                        // is disposed at the end of its iteration or just before any continue that
                        // follows a dispose call.
                        int count = exifData.Count;
                        for (int ix = 0; ix < count; ix++)
                        {
                            Exifdatum exifdatum = exifData[ix];
                            if (exifdatum != null)
                            {
                                // "Exif" for both group and namespace, and an empty term, are only
                                // fallbacks; they are replaced either from the tag table or from
                                // the datum's own IFD and tag name.
                                string sMetadataGroup = "Exif", sMetadataNamespace = "Exif", sTerm = "";
                                bool bIsReadOnly = true;
                                IfdId ifdId = exifdatum.IfdId;
                                // The lookup uses the numeric tag together with the IFD, so the
                                // same tag number can resolve to different entries, or to none,
                                // depending on which directory the datum came from.
                                ExifTagInfo tagInfo = ExifTags.GetTagInfo((int)exifdatum.Tag, ifdId);
                                if (tagInfo != null)
                                {
                                    sMetadataGroup = tagInfo.MetadataGroup;
                                    sMetadataNamespace = tagInfo.MetadataNamespace;
                                    sTerm = tagInfo.Term;
                                }
                                else
                                {
                                    // With OnlyWellKnownItems, an unknown datum is disposed and
                                    // skipped before any path is built, so neither the request
                                    // list nor the exclude lists are consulted for it.
                                    if (ReturnedItemsType == EReturnedItemsType.OnlyWellKnownItems) { exifdatum.Dispose(); continue; }
                                    // The namespace starts as the datum's IfdItem and is then
                                    // adjusted by two switches applied in order. The first sets
                                    // "Exif" for ifd0, ifd1, interoperability, not-set and last;
                                    // the second then overrides specific IFDs. So an unknown tag
                                    // in ifd0Id ends as "Tiff", one in ifd1Id stays "Exif", one in
                                    // gpsIfdId becomes "GPS", and one in an IFD listed in neither
                                    // switch keeps its IfdItem text.
                                    sMetadataNamespace = exifdatum.IfdItem;
                                    switch (ifdId)
                                    {
                                        case IfdId.ifd0Id:
                                        case IfdId.ifd1Id:
                                        case IfdId.iopIfdId:
                                        case IfdId.ifdIdNotSet:
                                        case IfdId.lastIfdId:
                                            sMetadataNamespace = "Exif"; break;
                                    }
                                    switch (ifdId)
                                    {
                                        case IfdId.gpsIfdId: sMetadataNamespace = "GPS"; break;
                                        case IfdId.exifIfdId: sMetadataNamespace = "Exif"; break;
                                        case IfdId.ifd0Id: sMetadataNamespace = "Tiff"; break;
                                        case IfdId.canonIfdId: sMetadataNamespace = "Canon"; break;
                                        case IfdId.canonCsIfdId: sMetadataNamespace = "CanonCamSettings"; break;
                                        case IfdId.canonSiIfdId: sMetadataNamespace = "CanonShotInfo"; break;
                                        case IfdId.fujiIfdId: sMetadataNamespace = "FujiFilm"; break;
                                        case IfdId.olympusIfdId: sMetadataNamespace = "Olympus"; break;
                                    }

                                    // Unknown Exif tags use the library's tag name as the term, so
                                    // their paths depend on that naming rather than on the tag
                                    // table.
                                    sTerm = exifdatum.TagName;
                                }

                                // Any entry whose term is MakerNote, known or unknown, is left out
                                // of the result entirely.
                                if (sTerm == "MakerNote") continue;
                                
                                sDescriptorPath = sDescriptorPath_Prefix + "|" + sMetadataGroup + "|" + sMetadataNamespace + "|" + sTerm + "|";
                                DescriptorPath dpath = new DescriptorPath(sDescriptorPath);
                                // An element is produced only when the path was requested and is
                                // not on the global exclude list; every other datum is simply
                                // disposed further down.
                                if (descriptorPaths.IsExists(dpath) && !ExcludeList.IsExists(dpath))
                                {
                                    // ExcludeUnknownList applies only when the tag table had no
                                    // entry; a known tag with the same path is still returned.
                                    if (tagInfo == null && ExcludeUnknownList.IsExists(dpath)) 
                                    {
                                        exifdatum.Dispose();
                                        continue;
                                    }
                                    // The library value is used as-is for unknown tags; known tags
                                    // may reshape it through a structure template and then a
                                    // converter, in that order.
                                    object rawValue = exifdatum.Value;
                                    if (tagInfo != null)
                                    {
                                        bIsReadOnly = tagInfo.IsReadOnly;
                                        // For structure tags the tag's NullValue serves as a
                                        // shared StructureBase template: the raw value is loaded
                                        // into it, flattened with ToRawStructure, and the
                                        // template's Value is cleared again so the shared object
                                        // does not keep this datum's value into later calls.
                                        if (tagInfo.IsStructure)
                                        {
                                            StructureBase sb = tagInfo.NullValue as StructureBase;
                                            sb.Value = rawValue;
                                            rawValue = sb.ToRawStructure();
                                            sb.Value = null; sb = null;
                                        }

                                        // The converter's Extract returns the converted value and
                                        // its EType, and that type is written back into the
                                        // tag-table entry. Because the entry is shared, the stored
                                        // CurrentType is what the type selection below reads for
                                        // this element and what later elements of the same tag
                                        // start from.
                                        if (tagInfo.Converter != null)
                                        {
                                            EType et;
                                            rawValue = tagInfo.Converter.Extract(rawValue, out et);
                                            tagInfo.CurrentType = et;

                                            // A converter may return a StructureBase; it is
                                            // flattened so that only raw structures, never live
                                            // StructureBase objects, end up in element values.
                                            if (rawValue is StructureBase)
                                            {
                                                StructureBase sb = rawValue as StructureBase;
                                                rawValue = sb.ToRawStructure();
                                            }
                                        }
                                    }
                                    RawValueEx NewRawValueEx = null;
                                    RawValueCollection List = null;

                                    // Looks for an element already created with the same group,
                                    // namespace and term, which happens when a tag occurs more
                                    // than once in the block.
                                    rawSourceElement = rawSourceCollection.Find(sMetadataGroup, sMetadataNamespace, sTerm) as RawSourceElementEx;

                                    // Merging also requires the stored Key to equal this datum's
                                    // key, so two different keys that map to the same names
                                    // produce separate elements. For a key seen three times the
                                    // first datum creates a scalar element, the second turns it
                                    // into a list holding both values, and the third is appended
                                    // to that list.
                                    if (rawSourceElement != null && (string)rawSourceElement.Properties["Key"] == exifdatum.Key)
                                    {
                                        // A scalar element is converted in place: its current
                                        // value is wrapped as the first RawValueEx of a new
                                        // RawValueCollection, which then becomes the element's
                                        // value before the new datum is appended.
                                        if (rawSourceElement.IsArray == false)
                                        {
                                            NewRawValueEx = new RawValueEx(rawSourceElement.Value);
                                            List = new RawValueCollection();
                                            List.Add(NewRawValueEx);
                                            rawSourceElement.Value = null;
                                            rawSourceElement.Value = List;
                                        }
                                        NewRawValueEx = new RawValueEx(rawValue);
                                        List = rawSourceElement.Value as RawValueCollection;
                                        List.Add(NewRawValueEx);
                                    }
                                    else
                                    {
                                        // First occurrence: a new element is created carrying the
                                        // read-only flag from the tag table, or true when the tag
                                        // is unknown.
                                        rawSourceElement = new RawSourceElementEx(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, rawValue);
                                        if (tagInfo != null)
                                        {
                                            if (tagInfo.NullValue != null) rawSourceElement.NullValue = new RawValueEx(tagInfo.NullValue);
                                            if (tagInfo.Formatter != null) rawSourceElement.Formatter = tagInfo.Formatter;
                                            // The tag table's type wins unless it is typeString,
                                            // in which case the datum's TypeId decides. For
                                            // example, a table type of typeString with an
                                            // unsignedShort datum gives typeNumeric, while a table
                                            // type of typeFloating is kept regardless of the datum
                                            // type.
                                            if (tagInfo.CurrentType != EType.typeString)
                                            {
                                                rawSourceElement.CurrentType = tagInfo.CurrentType;
                                            }
                                            else
                                            {
                                                rawSourceElement.CurrentType = GetRawElementType(exifdatum.TypeId);
                                            }
                                            // ToRawSourceElement runs after the null value,
                                            // formatter and type have been assigned, and any
                                            // properties it adds are kept by the only-if-absent
                                            // checks further down.
                                            tagInfo.ToRawSourceElement(rawSourceElement);
                                        }
                                        else
                                        {
                                            // Unknown tags get no null value or formatter; the
                                            // hide list can only mark them with IsHidden.
                                            if (HideUnknownList.IsExists(dpath))
                                            {
                                                rawSourceElement.Properties.Add("IsHidden", true);
                                            }
                                            rawSourceElement.CurrentType = GetRawElementType(exifdatum.TypeId);
                                        }
                                        // Rational values get a RationalFormatter only when no
                                        // formatter is set yet and the tag is known with
                                        // AutoUseFormatter true; unknown rationals keep no
                                        // formatter and are typed as strings by GetRawElementType.
                                        if (exifdatum.TypeId == TypeId.signedRational || exifdatum.TypeId == TypeId.unsignedRational)
                                        {
                                            if (rawSourceElement.Formatter == null)
                                            {
                                                if (tagInfo != null && tagInfo.AutoUseFormatter == true)
                                                {
                                                    rawSourceElement.Formatter = new RationalFormatter();
                                                }
                                            }
                                        }
                                        // Each property is added only if absent, so values already
                                        // set by ToRawSourceElement win. TagID is the tag number
                                        // as four uppercase hex digits with a 0x prefix: tag 271
                                        // gives "0x010F" and tag 0x829D gives "0x829D". Key is
                                        // what the merge check compares against later datums.
                                        if (rawSourceElement.Properties.IsExists("TagID") == false) rawSourceElement.Properties.Add("TagID", "0x" + exifdatum.Tag.ToString("X4"));
                                        if (rawSourceElement.Properties.IsExists("Key") == false) rawSourceElement.Properties.Add("Key", exifdatum.Key);
                                        if (rawSourceElement.Properties.IsExists("RawType") == false) rawSourceElement.Properties.Add("RawType", exifdatum.TypeId);
                                        if (rawSourceElement.Properties.IsExists("IFD-Record") == false) rawSourceElement.Properties.Add("IFD-Record", exifdatum.IfdId);
                                        rawSourceElement.DescriptorPath = dpath;
                                        rawSourceCollection.Add(rawSourceElement);
                                    }
                                }
                                // The datum is released whether or not it produced an element; the
                                // whole Exif collection is disposed once the loop has finished.
                                exifdatum.Dispose();
                            }
                        }

                        exifData.Dispose();
                    }

                    IptcData iptcData = image.IptcData;
                    if (iptcData != null)
                    {
                        int count = iptcData.Count;
                        for (int ix = 0; ix < count; ix++)
                        {
                            Iptcdatum iptcdatum = iptcData[ix];
                            if (iptcdatum != null)
                            {
                                // "Iptc" for group and namespace are fallbacks; the tag table
                                // replaces them for known tags, and unknown tags keep them with
                                // the library's tag name as term.
                                string sMetadataGroup = "Iptc", sMetadataNamespace = "Iptc", sTerm = "";
                                bool bIsReadOnly = true;
                                IptcRecord record = iptcdatum.Record;
                                // IPTC tags are looked up by tag number within their record, and
                                // unlike the Exif block the value is read before any filtering
                                // decision.
                                IptcTagInfo tagInfo = IptcTags.GetTagInfo((int)iptcdatum.Tag, record);
                                object rawValue = iptcdatum.Value;
                                if (tagInfo != null)
                                {
                                    sMetadataGroup = tagInfo.MetadataGroup;
                                    sMetadataNamespace = tagInfo.MetadataNamespace;
                                    sTerm = tagInfo.Term;
                                    bIsReadOnly = tagInfo.IsReadOnly;
                                    // Same shared-template flattening as for Exif structure tags.
                                    // There is no converter step in this block, so known
                                    // non-structure values pass through unchanged.
                                    if (tagInfo.IsStructure)
                                    {
                                        StructureBase sb = tagInfo.NullValue as StructureBase;
                                        sb.Value = rawValue;
                                        rawValue = sb.ToRawStructure();
                                        sb.Value = null; sb = null;
                                    }
                                }
                                else
                                {
                                    sMetadataNamespace = "Iptc";
                                    sTerm = iptcdatum.TagName;
                                }

                                sDescriptorPath = sDescriptorPath_Prefix + "|" + sMetadataGroup + "|" + sMetadataNamespace + "|" + sTerm + "|";
                                DescriptorPath dpath = new DescriptorPath(sDescriptorPath);
                                if (descriptorPaths.IsExists(dpath) && !ExcludeList.IsExists(dpath))
                                {
                                    // Unknown IPTC datums are dropped here, after the path check,
                                    // for either OnlyWellKnownItems or a matching
                                    // ExcludeUnknownList entry; a datum failing the path check is
                                    // disposed anyway, so the outcome matches the Exif block's
                                    // earlier check.
                                    if (tagInfo == null && (ReturnedItemsType == EReturnedItemsType.OnlyWellKnownItems || ExcludeUnknownList.IsExists(dpath)))
                                    {
                                        iptcdatum.Dispose();
                                        continue;
                                    }

                                    RawValueEx NewRawValueEx = null;
                                    RawValueCollection List = null;

                                    rawSourceElement = rawSourceCollection.Find(sMetadataGroup, sMetadataNamespace, sTerm) as RawSourceElementEx;
                                    // IPTC merging matches on group, namespace and term only, with
                                    // no Key comparison. When a scalar is converted, the new list
                                    // takes the CurrentType of its first value.
                                    if (rawSourceElement != null)
                                    {
                                        if (rawSourceElement.IsArray == false)
                                        {
                                            NewRawValueEx = new RawValueEx(rawSourceElement.Value);
                                            List = new RawValueCollection();
                                            List.Add(NewRawValueEx);
                                            List.CurrentType = NewRawValueEx.CurrentType;
                                            rawSourceElement.Value = null;
                                            rawSourceElement.Value = List;
                                        }
                                        NewRawValueEx = new RawValueEx(rawValue);
                                        List = rawSourceElement.Value as RawValueCollection;
                                        List.Add(NewRawValueEx);
                                    }
                                    else
                                    {
                                        if (tagInfo != null)
                                        {
                                            // A known tag typed typeArray is stored as a one-item
                                            // list even on its first datum, so a repeatable field
                                            // is a list whether it appears once or many times, and
                                            // later datums with the same names are added through
                                            // the merge branch above.
                                            if (tagInfo.CurrentType == EType.typeArray)
                                            {
                                                NewRawValueEx = new RawValueEx(rawValue);
                                                List = new RawValueCollection();
                                                List.CurrentType = NewRawValueEx.CurrentType;
                                                List.Add(NewRawValueEx);
                                                rawSourceElement = new RawSourceElementEx(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, List);
                                            }
                                            else
                                            {
                                                rawSourceElement = new RawSourceElementEx(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, rawValue);

                                                // In this block the hide list is checked for known,
                                                // non-array tags, whereas unknown IPTC tags created
                                                // further down are never marked hidden.
                                                if (HideUnknownList.IsExists(dpath))
                                                {
                                                    rawSourceElement.Properties.Add("IsHidden", true);
                                                }
                                            }
                                            // For structure tags the null value is built from the
                                            // template with Value cleared, so the element receives
                                            // an empty raw structure rather than a reference to
                                            // the shared template object.
                                            if (tagInfo.NullValue != null)
                                            {
                                                if (tagInfo.IsStructure)
                                                {
                                                    StructureBase sb = tagInfo.NullValue as StructureBase;
                                                    sb.Value = null;
                                                    rawSourceElement.NullValue = new RawValueEx(sb.ToRawStructure());
                                                    sb = null;
                                                }
                                                else
                                                {
                                                    rawSourceElement.NullValue = new RawValueEx(tagInfo.NullValue);
                                                }
                                            }
                                            if (tagInfo.Formatter != null) rawSourceElement.Formatter = tagInfo.Formatter;
                                            // Same type rule as in the Exif block: the tag table's
                                            // type unless it is typeString, otherwise the datum's
                                            // TypeId mapped through GetRawElementType.
                                            if (tagInfo.CurrentType != EType.typeString)
                                            {
                                                rawSourceElement.CurrentType = tagInfo.CurrentType;
                                            }
                                            else
                                            {
                                                rawSourceElement.CurrentType = GetRawElementType(iptcdatum.TypeId);
                                            }
                                            tagInfo.ToRawSourceElement(rawSourceElement);
                                        }
                                        else
                                        {
                                            rawSourceElement = new RawSourceElementEx(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, rawValue);
                                            rawSourceElement.CurrentType = GetRawElementType(iptcdatum.TypeId);
                                        }
                                        rawSourceElement.DescriptorPath = dpath;
                                        // Properties are added only when missing; IFD-Record holds
                                        // the IPTC record rather than an IFD in this block.
                                        if (rawSourceElement.Properties.IsExists("TagID") == false) rawSourceElement.Properties.Add("TagID", "0x" + iptcdatum.Tag.ToString("X4"));
                                        if (rawSourceElement.Properties.IsExists("Key") == false) rawSourceElement.Properties.Add("Key", iptcdatum.Key);
                                        if (rawSourceElement.Properties.IsExists("RawType") == false) rawSourceElement.Properties.Add("RawType", iptcdatum.TypeId);
                                        if (rawSourceElement.Properties.IsExists("IFD-Record") == false) rawSourceElement.Properties.Add("IFD-Record", iptcdatum.Record);
                                        rawSourceCollection.Add(rawSourceElement);
                                    }
                                }
                                iptcdatum.Dispose();
                            }
                        }

                        iptcData.Dispose();
                    }

                    ICCData iccData = image.ICCData;
                    if (iccData != null)
                    {
                        int count = iccData.Count;
                        for (int ix = 0; ix < count; ix++)
                        {
                            ICCdatum iccdatum = iccData[ix];
                            if (iccdatum != null)
                            {
                                // ICC defaults take the namespace from the profile name and the
                                // term from the tag name, replaced by tag-table values when an
                                // entry exists.
                                string sMetadataGroup = "ICC", sMetadataNamespace = iccdatum.ICCName, sTerm = iccdatum.TagName;
                                bool bIsReadOnly = true;
                                ICCID id = iccdatum.ICCID;
                                // ICC lookup needs the tag number, the four-character signature
                                // and the ICCID together; any mismatch makes the tag unknown.
                                ICCTagInfo tagInfo = ICCTags.GetTagInfo((int)iccdatum.Tag, iccdatum.Signature, id);
                                if (tagInfo != null)
                                {
                                    sMetadataGroup = tagInfo.MetadataGroup;
                                    sMetadataNamespace = tagInfo.MetadataNamespace;
                                    sTerm = tagInfo.Term;
                                }
                                else
                                {
                                    // Same early drop of unknown datums as the Exif block when
                                    // only well-known items are wanted.
                                    if (ReturnedItemsType == EReturnedItemsType.OnlyWellKnownItems) { iccdatum.Dispose(); continue; }
                                }

                                sDescriptorPath = sDescriptorPath_Prefix + "|" + sMetadataGroup + "|" + sMetadataNamespace + "|" + sTerm + "|";
                                DescriptorPath dpath = new DescriptorPath(sDescriptorPath);
                                if (descriptorPaths.IsExists(dpath) && !ExcludeList.IsExists(dpath))
                                {
                                    if (tagInfo == null && ExcludeUnknownList.IsExists(dpath))
                                    {
                                        iccdatum.Dispose();
                                        continue;
                                    }
                                    object rawValue = iccdatum.Value;
                                    if (tagInfo != null)
                                    {
                                        bIsReadOnly = tagInfo.IsReadOnly;
                                        if (tagInfo.IsStructure)
                                        {
                                            // Unlike the Exif and Photoshop blocks, structure
                                            // flattening here runs only when the tag supplies a
                                            // non-null template; without one the raw value goes on
                                            // to the converter step unchanged.
                                            if (tagInfo.NullValue != null)
                                            {
                                                StructureBase sb = tagInfo.NullValue as StructureBase;
                                                sb.Value = rawValue;
                                                rawValue = sb.ToRawStructure();
                                                sb.Value = null; sb = null;
                                            }
                                        }

                                        if (tagInfo.Converter != null)
                                        {
                                            EType et;
                                            rawValue = tagInfo.Converter.Extract(rawValue, out et);
                                            tagInfo.CurrentType = et;

                                            if (rawValue is StructureBase)
                                            {
                                                StructureBase sb = rawValue as StructureBase;
                                                rawValue = sb.ToRawStructure();
                                            }
                                        }
                                    }
                                    RawValueEx NewRawValueEx = null;
                                    RawValueCollection List = null;

                                    rawSourceElement = rawSourceCollection.Find(sMetadataGroup, sMetadataNamespace, sTerm) as RawSourceElementEx;

                                    // ICC merging requires both matching names and a matching Key,
                                    // as in the Exif block.
                                    if (rawSourceElement != null && (string)rawSourceElement.Properties["Key"] == iccdatum.Key)
                                    {
                                        if (rawSourceElement.IsArray == false)
                                        {
                                            NewRawValueEx = new RawValueEx(rawSourceElement.Value);
                                            List = new RawValueCollection();
                                            List.Add(NewRawValueEx);
                                            rawSourceElement.Value = null;
                                            rawSourceElement.Value = List;
                                        }
                                        NewRawValueEx = new RawValueEx(rawValue);
                                        List = rawSourceElement.Value as RawValueCollection;
                                        List.Add(NewRawValueEx);
                                    }
                                    else
                                    {
                                        rawSourceElement = new RawSourceElementEx(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, rawValue);
                                        if (tagInfo != null)
                                        {
                                            if (tagInfo.NullValue != null) rawSourceElement.NullValue = new RawValueEx(tagInfo.NullValue);
                                            if (tagInfo.Formatter != null) rawSourceElement.Formatter = tagInfo.Formatter;
                                            if (tagInfo.CurrentType != EType.typeString)
                                            {
                                                rawSourceElement.CurrentType = tagInfo.CurrentType;
                                            }
                                            else
                                            {
                                                rawSourceElement.CurrentType = GetRawElementType(iccdatum.TypeId);
                                            }
                                            tagInfo.ToRawSourceElement(rawSourceElement);
                                        }
                                        else
                                        {
                                            if (HideUnknownList.IsExists(dpath))
                                            {
                                                rawSourceElement.Properties.Add("IsHidden", true);
                                            }
                                            rawSourceElement.CurrentType = GetRawElementType(iccdatum.TypeId);
                                        }
                                        if (iccdatum.TypeId == TypeId.signedRational || iccdatum.TypeId == TypeId.unsignedRational)
                                        {
                                            if (rawSourceElement.Formatter == null)
                                            {
                                                if (tagInfo != null && tagInfo.AutoUseFormatter == true)
                                                {
                                                    rawSourceElement.Formatter = new RationalFormatter();
                                                }
                                            }
                                        }
                                        // TagID is set only for a non-zero tag, and a TagID that
                                        // ToRawSourceElement had already added is removed when the
                                        // tag is zero. Tag 0x10 yields "0x0010"; tag 0 yields no
                                        // TagID at all.
                                        int tag = iccdatum.Tag;
                                        if (rawSourceElement.Properties.IsExists("TagID") == false)
                                        {
                                            if (tag != 0)
                                            {
                                                rawSourceElement.Properties.Add("TagID", "0x" + iccdatum.Tag.ToString("X4"));                                                
                                            }
                                        }
                                        else
                                        {
                                            if (tag == 0)
                                            {
                                                rawSourceElement.Properties.Remove("TagID");                                               
                                            }
                                        }

                                        // The Signature property is kept only when the datum's
                                        // signature is exactly four characters; a null or
                                        // other-length signature removes any Signature the tag
                                        // table had supplied.
                                        string signature = iccdatum.Signature;
                                        if (rawSourceElement.Properties.IsExists("Signature") == false)
                                        {
                                            if (signature != null && signature.Length == 4)
                                            {
                                                rawSourceElement.Properties.Add("Signature", signature);
                                            }
                                        }
                                        else
                                        {
                                            if (signature == null || signature.Length != 4)
                                            {
                                                rawSourceElement.Properties.Remove("Signature");
                                            }
                                        }

                                        if (rawSourceElement.Properties.IsExists("Key") == false) rawSourceElement.Properties.Add("Key", iccdatum.Key);
                                        if (rawSourceElement.Properties.IsExists("RawType") == false) rawSourceElement.Properties.Add("RawType", iccdatum.TypeId);
                                        // ICCID is recorded as a property in place of the
                                        // IFD-Record used by the Exif and IPTC blocks.
                                        if (rawSourceElement.Properties.IsExists("ICCID") == false) rawSourceElement.Properties.Add("ICCID", iccdatum.ICCID);
                                        rawSourceElement.DescriptorPath = dpath;
                                        rawSourceCollection.Add(rawSourceElement);
                                    }
                                }
                                iccdatum.Dispose();
                            }
                        }

                        iccData.Dispose();
                    }

                    PSIRData psirData = image.PSIRData;
                    if (psirData != null)
                    {
                        int count = psirData.Count;
                        for (int ix = 0; ix < count; ix++)
                        {
                            PSIRdatum psirdatum = psirData[ix];
                            if (psirdatum != null)
                            {
                                // Photoshop resources default to group "Photoshop" and namespace
                                // "ImageResources" with the library's tag name as term.
                                string sMetadataGroup = "Photoshop", sMetadataNamespace = "ImageResources", sTerm = psirdatum.TagName;
                                bool bIsReadOnly = true;
                                // Photoshop lookup is by tag number alone, with no record or
                                // directory qualifier.
                                TagInfo tagInfo = PSIRTags.GetTagInfo((int)psirdatum.Tag);
                                if (tagInfo != null)
                                {
                                    sMetadataGroup = tagInfo.MetadataGroup;
                                    sMetadataNamespace = tagInfo.MetadataNamespace;
                                    sTerm = tagInfo.Term;
                                }
                                else
                                {
                                    // Same early drop of unknown datums under OnlyWellKnownItems.
                                    if (ReturnedItemsType == EReturnedItemsType.OnlyWellKnownItems) { psirdatum.Dispose(); continue; }
                                }

                                sDescriptorPath = sDescriptorPath_Prefix + "|" + sMetadataGroup + "|" + sMetadataNamespace + "|" + sTerm + "|";
                                DescriptorPath dpath = new DescriptorPath(sDescriptorPath);
                                if (descriptorPaths.IsExists(dpath) && !ExcludeList.IsExists(dpath))
                                {
                                    if (tagInfo == null && ExcludeUnknownList.IsExists(dpath))
                                    {
                                        psirdatum.Dispose();
                                        continue;
                                    }
                                    object rawValue = psirdatum.Value;
                                    if (tagInfo != null)
                                    {
                                        bIsReadOnly = tagInfo.IsReadOnly;
                                        // Structure flattening follows the Exif pattern, then the
                                        // optional converter, then flattening of any StructureBase
                                        // the converter returns.
                                        if (tagInfo.IsStructure)
                                        {
                                            StructureBase sb = tagInfo.NullValue as StructureBase;
                                            sb.Value = rawValue;
                                            rawValue = sb.ToRawStructure();
                                            sb.Value = null; sb = null;
                                        }

                                        if (tagInfo.Converter != null)
                                        {
                                            EType et;
                                            rawValue = tagInfo.Converter.Extract(rawValue, out et);
                                            tagInfo.CurrentType = et;

                                            if (rawValue is StructureBase)
                                            {
                                                StructureBase sb = rawValue as StructureBase;
                                                rawValue = sb.ToRawStructure();
                                            }
                                        }
                                    }
                                    RawValueEx NewRawValueEx = null;
                                    RawValueCollection List = null;

                                    rawSourceElement = rawSourceCollection.Find(sMetadataGroup, sMetadataNamespace, sTerm) as RawSourceElementEx;

                                    // Merging again requires a matching Key as well as matching
                                    // names.
                                    if (rawSourceElement != null && (string)rawSourceElement.Properties["Key"] == psirdatum.Key)
                                    {
                                        if (rawSourceElement.IsArray == false)
                                        {
                                            NewRawValueEx = new RawValueEx(rawSourceElement.Value);
                                            List = new RawValueCollection();
                                            List.Add(NewRawValueEx);
                                            rawSourceElement.Value = null;
                                            rawSourceElement.Value = List;
                                        }
                                        NewRawValueEx = new RawValueEx(rawValue);
                                        List = rawSourceElement.Value as RawValueCollection;
                                        List.Add(NewRawValueEx);
                                    }
                                    else
                                    {
                                        rawSourceElement = new RawSourceElementEx(sMetadataGroup, sMetadataNamespace, sTerm, bIsReadOnly, rawValue);
                                        if (tagInfo != null)
                                        {
                                            if (tagInfo.NullValue != null) rawSourceElement.NullValue = new RawValueEx(tagInfo.NullValue);
                                            if (tagInfo.Formatter != null) rawSourceElement.Formatter = tagInfo.Formatter;
                                            if (tagInfo.CurrentType != EType.typeString)
                                            {
                                                rawSourceElement.CurrentType = tagInfo.CurrentType;
                                            }
                                            else
                                            {
                                                rawSourceElement.CurrentType = GetRawElementType(psirdatum.TypeId);
                                            }
                                            tagInfo.ToRawSourceElement(rawSourceElement);
                                        }
                                        else
                                        {
                                            if (HideUnknownList.IsExists(dpath))
                                            {
                                                rawSourceElement.Properties.Add("IsHidden", true);
                                            }
                                            rawSourceElement.CurrentType = GetRawElementType(psirdatum.TypeId);
                                        }
                                        if (psirdatum.TypeId == TypeId.signedRational || psirdatum.TypeId == TypeId.unsignedRational)
                                        {
                                            if (rawSourceElement.Formatter == null)
                                            {
                                                if (tagInfo != null && tagInfo.AutoUseFormatter == true)
                                                {
                                                    rawSourceElement.Formatter = new RationalFormatter();
                                                }
                                            }
                                        }
                                        // Photoshop elements get TagID, Key and RawType but no
                                        // IFD-Record property.
                                        if (rawSourceElement.Properties.IsExists("TagID") == false) rawSourceElement.Properties.Add("TagID", "0x" + psirdatum.Tag.ToString("X4"));
                                        if (rawSourceElement.Properties.IsExists("Key") == false) rawSourceElement.Properties.Add("Key", psirdatum.Key);
                                        if (rawSourceElement.Properties.IsExists("RawType") == false) rawSourceElement.Properties.Add("RawType", psirdatum.TypeId);
                                        rawSourceElement.DescriptorPath = dpath;
                                        rawSourceCollection.Add(rawSourceElement);
                                    }
                                }
                                psirdatum.Dispose();
                            }
                        }

                        psirData.Dispose();
                    }

                    // IncludingNullable adds an empty element for every known tag in the
                    // initializer's Tags whose path is requested and not excluded. No Find is made
                    // against elements already collected, so a tag present in the file also gets
                    // this placeholder; ToRawSourceElement fills it and the hide list can mark it
                    // hidden.
                    if (ReturnedItemsType == EReturnedItemsType.IncludingNullable)
                    {
                        TagInfoCollection imageTags = ImageDetailsMetaDataPIInitializer.This.Tags;
                        for (int ix = 0; ix < imageTags.Count; ix++)
                        {
                            sDescriptorPath = sDescriptorPath_Prefix + "|" + imageTags[ix].MetadataGroup + "|" + imageTags[ix].MetadataNamespace + "|" + imageTags[ix].Term + "|";
                            DescriptorPath dpath = new DescriptorPath(sDescriptorPath);
                            if (descriptorPaths.IsExists(dpath) && !ExcludeList.IsExists(dpath))
                            {
                                rawSourceElement = new RawSourceElementEx();
                                rawSourceElement.DescriptorPath = dpath;
                                imageTags[ix].ToRawSourceElement(rawSourceElement);
                                if (HideUnknownList.IsExists(dpath))
                                {
                                    rawSourceElement.Properties.Add("IsHidden", true);
                                }
                                rawSourceCollection.Add(rawSourceElement);
                            }
                        }
                    }
                }
                catch
                {
                    if (rawSourceCollection.Count == 0) return null;
                }
                Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor ParseMetadata Method finished");
                // Reached both after a clean pass and after the inner catch kept a non-empty
                // partial collection.
                return rawSourceCollection;
            }
            catch (Exception ex)
            {
                // Setup failures such as a wrong source type or a missing file end here: logged,
                // with null returned.
                Log.FMLog.WriteLogException(ex);
                return null;
            }
            finally
            {
                // Runs on every exit, including the returns inside the try blocks, so the image is
                // released exactly once per call.
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }
        }

        /// <summary>
        /// Applies elements whose group is "exif" or "iptc" (compared case-insensitively) to one
        /// opened image; other groups are ignored. A failure on one element is swallowed and the
        /// next element is processed. The file is written once at the end, only if either block was
        /// changed, and the return value reports whether a change was made. The outer catch logs
        /// errors and returns false.
        /// </summary>
        public override bool ModifyMetadata(IAbstractSource target, RawSourceCollectionEx metadata, IContributorCallBack contributorCallBack)
        {
            Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor UpdateMetadata Method called");
            Exiv2Image image = null;
            try
            {
                ImageDetailsFileSource file = target as ImageDetailsFileSource;
                if (file == null)
                    throw new NotImplementedException("Image Properties Class Not Implemented");

                if (!file.IsExists)
                    throw new System.IO.FileNotFoundException("Specified File Not Found", file.FileName);

                image = new Exiv2Image(file.FileName);
                image.ReadMetadata();

                // Either collection may be null when the file has none; it is created on first use
                // by an element of that group, and both are disposed after writing.
                ExifData exifData = image.ExifData;
                IptcData iptcData = image.IptcData;

                bool bIsExifModified = false, bIsIptcModified = false;
                for (int ix = 0; ix < metadata.Count; ix++)
                {
                    try
                    {
                        RawSourceElementEx sourceElement = metadata[ix] as RawSourceElementEx;
                        if (sourceElement.MetadataGroup.ToLower() == "exif")
                        {
                            if (exifData == null)
                            {
                                exifData = new ExifData();
                            }

                            // The tag-table entry is looked up by the element's names, not by any
                            // key it carries.
                            ExifTagInfo tagInfo = ExifTags.GetTagInfo(sourceElement.MetadataGroup, sourceElement.MetadataNamespace, sourceElement.Term);
                            // Key resolution order: the element's own Key property, then the tag
                            // table's Key property, otherwise the empty string, which later
                            // switches lookup to the tag-table entry itself.
                            string key = "";
                            if (sourceElement.Properties.IsExists("Key"))
                            {
                                key = (string)sourceElement.Properties["Key"];
                            }
                            if (key == "")
                            {
                                if (tagInfo.Properties.IsExists("Key"))
                                {
                                    key = (string)tagInfo.Properties["Key"];
                                }
                            }

                            Exifdatum exifdatum = null;
                            bool bIsNew = false;
                            // Arrays replace the tag wholesale: every datum with the key is
                            // removed, then one datum per list item is added. If the file held
                            // three values and the list holds two, three are removed and two
                            // added. The modified flag is set before removal, so an empty list or
                            // a non-list value still deletes all existing values and triggers a
                            // write.
                            if (sourceElement.IsArray)
                            {
                                bIsExifModified = true;
                                while (exifData.IsExists(key))
                                    exifData.Remove(key);

                                if (sourceElement.Value != null && sourceElement.Value is RawValueCollection)
                                {
                                    RawValueCollection List = sourceElement.Value as RawValueCollection;
                                    for (int x = 0; x < List.Count; x++)
                                    {
                                        exifdatum = new Exifdatum(key);
                                        // An alternate value writes only its default entry, passed
                                        // through the converter's Update when one exists; other
                                        // alternatives are discarded and a missing default writes
                                        // null.
                                        if (List[x].IsAlternate)
                                        {
                                            AlternateDesc ad = List[x].Value as AlternateDesc;
                                            if (ad.DefaultValue != null)
                                            {
                                                if (tagInfo.Converter != null)
                                                {
                                                    EType et;
                                                    exifdatum.Value = tagInfo.Converter.Update(ad.DefaultValue.Value, out et);
                                                }
                                                else
                                                {
                                                    exifdatum.Value = ad.DefaultValue.Value;
                                                }
                                            }
                                            else
                                            {
                                                exifdatum.Value = null;
                                            }
                                        }
                                        else
                                        {
                                            if (tagInfo != null && tagInfo.Converter != null)
                                            {
                                                EType et;
                                                exifdatum.Value = tagInfo.Converter.Update(List[x].Value, out et);
                                            }
                                            else
                                            {
                                                // Structure items are rebuilt on a clone of the
                                                // template, so the shared NullValue is not modified,
                                                // and the clone's Value becomes the datum value.
                                                if (tagInfo != null && tagInfo.IsStructure && List[x].IsStructure)
                                                {
                                                    StructureBase sb = (tagInfo.NullValue as StructureBase).Clone() as StructureBase;
                                                    sb.FromRawStructure(List[x].Value as RawValueStructure);
                                                    exifdatum.Value = sb.Value;
                                                }
                                                else
                                                {
                                                    exifdatum.Value = List[x].Value;
                                                }
                                            }
                                        }
                                        // Each new datum is added to the collection and the local
                                        // instance disposed right away.
                                        exifData.Add(exifdatum);
                                        exifdatum.Dispose();
                                    }
                                }
                            }
                            else
                            {
                                // A resolved key selects an existing datum by key or a new one for
                                // it; with no key, the tag-table entry is used for both the
                                // existence check and creation.
                                if (key != "")
                                {
                                    if (exifData.IsExists(key) == false)
                                    {
                                        exifdatum = new Exifdatum(key);
                                        bIsNew = true;
                                    }
                                    else
                                    {
                                        exifdatum = exifData.GetByKey(key);
                                    }
                                }
                                else
                                {
                                    if (exifData.IsExists(tagInfo) == false)
                                    {
                                        exifdatum = new Exifdatum(tagInfo);
                                        bIsNew = true;
                                    }
                                    else
                                    {
                                        exifdatum = exifData.GetByTag(tagInfo);
                                    }
                                }

                                if (exifdatum != null)
                                {
                                    // Value selection mirrors the array branch: alternate default,
                                    // else converter Update, else structure rebuild from a cloned
                                    // template, else the raw value.
                                    if (sourceElement.IsAlternate)
                                    {
                                        AlternateDesc ad = sourceElement.Value as AlternateDesc;
                                        if (ad.DefaultValue != null)
                                        {
                                            if (tagInfo.Converter != null)
                                            {
                                                EType et;
                                                exifdatum.Value = tagInfo.Converter.Update(ad.DefaultValue.Value, out et);
                                            }
                                            else
                                            {
                                                exifdatum.Value = ad.DefaultValue.Value;
                                            }
                                        }
                                        else
                                        {
                                            exifdatum.Value = null;
                                        }
                                    }
                                    else
                                    {
                                        if (tagInfo != null && tagInfo.Converter != null)
                                        {
                                            EType et;
                                            exifdatum.Value = tagInfo.Converter.Update(sourceElement.Value, out et);
                                        }
                                        else
                                        {
                                            if (tagInfo != null && tagInfo.IsStructure && sourceElement.IsStructure)
                                            {
                                                StructureBase sb = (tagInfo.NullValue as StructureBase).Clone() as StructureBase;
                                                sb.FromRawStructure(sourceElement.Value as RawValueStructure);
                                                exifdatum.Value = sb.Value;
                                            }
                                            else
                                            {
                                                exifdatum.Value = sourceElement.Value;
                                            }
                                        }
                                    }
                                    // New datums are added while existing ones go through Update;
                                    // in both cases the local datum is disposed and the Exif block
                                    // counts as modified.
                                    if (bIsNew)
                                    {
                                        exifData.Add(exifdatum);
                                    }
                                    else
                                    {
                                        exifData.Update(exifdatum);
                                    }
                                    exifdatum.Dispose();
                                    bIsExifModified = true;
                                }
                            }
                        }
                        else if (sourceElement.MetadataGroup.ToLower() == "iptc")
                        {
                            // IPTC edits follow the Exif pattern but without converters or
                            // structure rebuilding: plain values and alternate defaults are
                            // written as they come.
                            if (iptcData == null)
                            {
                                iptcData = new IptcData();
                            }
                            IptcTagInfo tagInfo = IptcTags.GetTagInfo(sourceElement.MetadataGroup, sourceElement.MetadataNamespace, sourceElement.Term);
                            
                            string key = "";
                            if (sourceElement.Properties.IsExists("Key"))
                            {
                                key = (string)sourceElement.Properties["Key"];
                            }
                            if (key == "")
                            {
                                if (tagInfo.Properties.IsExists("Key"))
                                {
                                    key = (string)tagInfo.Properties["Key"];
                                }
                            }

                            Iptcdatum iptcdatum = null;
                            bool bIsNew = false;
                            if (sourceElement.IsArray)
                            {
                                // As with Exif arrays, all existing datums for the key are removed
                                // first and the flag is set even when the value is null or not a
                                // list, so the tag can end up deleted.
                                bIsIptcModified = true;
                                while (iptcData.IsExists(key))
                                    iptcData.Remove(key);

                                if (sourceElement.Value != null)
                                {
                                    if (sourceElement.Value is RawValueCollection)
                                    {
                                        RawValueCollection List = sourceElement.Value as RawValueCollection;
                                        for (int x = 0; x < List.Count; x++)
                                        {
                                            iptcdatum = new Iptcdatum(key);
                                            if (List[x].IsAlternate)
                                            {
                                                AlternateDesc ad = List[x].Value as AlternateDesc;
                                                if (ad.DefaultValue != null)
                                                {
                                                    iptcdatum.Value = ad.DefaultValue.Value;
                                                }
                                                else
                                                {
                                                    iptcdatum.Value = null;
                                                }
                                            }
                                            else
                                            {
                                                iptcdatum.Value = List[x].Value;
                                            }
                                            iptcData.Add(iptcdatum);
                                            iptcdatum.Dispose();
                                        }
                                    }
                                }
                            }
                            else
                            { 
                                // Non-array IPTC values update the datum found by key, or by
                                // tag-table entry when no key was resolved, creating it when
                                // absent.
                                if (key != "")
                                    {
                                    if (iptcData.IsExists(key) == false)
                                    {
                                        iptcdatum = new Iptcdatum(key);
                                        bIsNew = true;
                                    }
                                    else
                                    {
                                        iptcdatum = iptcData.GetByKey(key);
                                    }
                                }
                                else
                                {
                                    if (iptcData.IsExists(tagInfo) == false)
                                    {
                                        iptcdatum = new Iptcdatum(tagInfo);
                                        bIsNew = true;
                                    }
                                    else
                                    {
                                        iptcdatum = iptcData.GetByTag(tagInfo);
                                    }
                                }

                                if (iptcdatum != null)
                                {
                                    if (sourceElement.IsAlternate)
                                    {
                                        AlternateDesc ad = sourceElement.Value as AlternateDesc;
                                        if (ad.DefaultValue != null)
                                        {
                                            iptcdatum.Value = ad.DefaultValue.Value;
                                        }
                                        else
                                        {
                                            iptcdatum.Value = null;
                                        }
                                    }
                                    else
                                    {
                                        iptcdatum.Value = sourceElement.Value;
                                    }
                                    if (bIsNew)
                                    {
                                        iptcData.Add(iptcdatum);
                                    }
                                    else
                                    {
                                        iptcData.Update(iptcdatum);
                                    }
                                    iptcdatum.Dispose();
                                    bIsIptcModified = true;
                                }
                            }
                        }
                    }
                    catch
                    {
                        /* Ignore to handle next request to modify */
                    }
                }

                // Only blocks that were actually touched are assigned back, and the image is
                // written once after both assignments.
                if (bIsExifModified || bIsIptcModified)
                {
                    if (bIsExifModified)
                    {
                        image.ExifData = exifData;
                    }
                    if (bIsIptcModified)
                    {
                        // When IPTC data changes, an Iptc.Application2.RecordVersion datum with
                        // value 4 is added if none exists; an existing one is left untouched.
                        if (iptcData.IsExists("Iptc.Application2.RecordVersion") == false)
                        {
                            Iptcdatum iptcdatum = new Iptcdatum("Iptc.Application2.RecordVersion");
                            iptcdatum.Value = 4;
                            iptcData.Add(iptcdatum);
                            iptcdatum.Dispose();
                        }
                        image.IptcData = iptcData;
                    }
                    image.WriteMetadata();
                }

                if (iptcData != null) iptcData.Dispose();
                if (exifData != null) exifData.Dispose();

                Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor UpdateMetadata Method finished");
                // True when at least one Exif or IPTC change was applied and written. Collections
                // were disposed above after writing, and the image itself is disposed in finally.
                return bIsExifModified | bIsIptcModified;

            }
            catch (Exception ex)
            {
                Log.FMLog.WriteLogException(ex);
                return false;
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }
        }

        /// <summary>
        /// Adding and modifying share one path, because ModifyMetadata creates a datum whenever the
        /// key or tag is not already present.
        /// </summary>
        public override bool AddMetadata(IAbstractSource target, RawSourceCollectionEx metadata, IContributorCallBack contributorCallBack)
        {
            return ModifyMetadata(target, metadata, contributorCallBack);
        }

        /// <summary>
        /// Removes every datum matching each Exif or IPTC element from the opened image, writing
        /// only when at least one removal reported success. Blocks that are null in the file are
        /// skipped, per-element failures are swallowed, and the outer catch logs and returns false.
        /// </summary>
        public override bool RemoveMetadata(IAbstractSource target, RawSourceCollectionEx metadata, IContributorCallBack contributorCallBack)
        {
            Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor RemoveMetadata Method called");
            Exiv2Image image = null;
            try
            {
                ImageDetailsFileSource file = target as ImageDetailsFileSource;
                if (file == null)
                    throw new NotImplementedException("Image Properties Class Not Implemented");

                if (!file.IsExists)
                    throw new System.IO.FileNotFoundException("Specified File Not Found", file.FileName);


                image = new Exiv2Image(file.FileName);
                image.ReadMetadata();

                bool bIsModified = false;
                ExifData exifData = image.ExifData;
                IptcData iptcData = image.IptcData;

                for (int ix = 0; ix < metadata.Count; ix++)
                {
                    try
                    {
                        RawSourceElementEx sourceElement = metadata[ix] as RawSourceElementEx;
                        // An element is handled only when its group's collection exists, so a
                        // request for a block the file lacks is ignored.
                        if (exifData != null && sourceElement.MetadataGroup.ToLower() == "exif")
                        {
                            ExifTagInfo tagInfo = ExifTags.GetTagInfo(sourceElement.MetadataGroup, sourceElement.MetadataNamespace, sourceElement.Term);
                            string key = "";
                            if (sourceElement.Properties.IsExists("Key"))
                            {
                                key = (string)sourceElement.Properties["Key"];
                            }
                            if (key == "")
                            {
                                if (tagInfo.Properties.IsExists("Key"))
                                {
                                    key = (string)tagInfo.Properties["Key"];
                                }
                            }

                            // The key is resolved as in ModifyMetadata. Removal loops until no
                            // datum matches, so a tag repeated three times takes three removals,
                            // and the modified flag accumulates each Remove result.
                            if (key != "")
                            {
                                while (exifData.IsExists(key))
                                    bIsModified |= exifData.Remove(key);
                            }
                            else
                            {
                                while (exifData.IsExists(tagInfo))
                                    bIsModified |= exifData.Remove(tagInfo);
                            }
                        }
                        else if (iptcData != null && sourceElement.MetadataGroup.ToLower() == "iptc")
                        {
                            IptcTagInfo tagInfo = IptcTags.GetTagInfo(sourceElement.MetadataGroup, sourceElement.MetadataNamespace, sourceElement.Term);
                            string key = "";
                            if (sourceElement.Properties.IsExists("Key"))
                            {
                                key = (string)sourceElement.Properties["Key"];
                            }
                            if (key == "")
                            {
                                if (tagInfo.Properties.IsExists("Key"))
                                {
                                    key = (string)tagInfo.Properties["Key"];
                                }
                            }

                            if (key != "")
                            {
                                while (iptcData.IsExists(key))
                                    bIsModified |= iptcData.Remove(key);
                            }
                            else
                            {
                                while (iptcData.IsExists(tagInfo))
                                    bIsModified |= iptcData.Remove(tagInfo);
                            }
                        }
                    }
                    catch
                    {
                        /* Ignore to handle next request to modify */
                    }
                }

                // Both collections are assigned back whenever they exist, even if only one of them
                // had removals, and the file is written once.
                if (bIsModified)
                {
                    if (exifData != null)
                    {
                        image.ExifData = exifData;
                    }

                    if (iptcData != null)
                    {
                        image.IptcData = iptcData;
                    }
                    image.WriteMetadata();
                }

                if (iptcData != null) iptcData.Dispose();
                if (exifData != null) exifData.Dispose();

                Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor RemoveMetadata Method finished");
                return bIsModified;

            }
            catch (Exception ex)
            {
                Log.FMLog.WriteLogException(ex);
                return false;
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }
        }

        /// <summary>
        /// Checks only that the source is non-null and exists and that the library reports metadata
        /// for the file. A null source or missing file raises an exception that is caught here and
        /// logged, so the caller receives false rather than an exception.
        /// </summary>
        public override bool IsScrubSupported(IAbstractSource _source)
        {
            Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor IsScrubSupported Method called");
            try
            {
                if (_source == null)
                    throw new NotImplementedException("Image Properties Class Not Implemented");

                if (_source.IsExists == false)
                    throw new System.IO.FileNotFoundException("Specified File Not Found", _source.FileName);

                return Exiv2Image.DoesMetadataExists(_source.FileName);
            }
            catch (Exception ex)
            {
                Log.FMLog.WriteLogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Unlike IsScrubSupported, the null-source and missing-file checks sit outside the try
        /// block, so those exceptions reach the caller. A null path returns false; otherwise the
        /// image is opened, and only "exif" or "iptc" groups can return true, according to whether
        /// the format supports that block.
        /// </summary>
        public override bool CanScrub(IAbstractSource _source, DescriptorPath _descriptorPath)
        {
            Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor CanScrub Method called");
            if (_source == null)
                throw new NotImplementedException("Image Properties Class Not Implemented");

            if (_source.IsExists == false)
                throw new System.IO.FileNotFoundException("Specified File Not Found", _source.FileName);

            if (_descriptorPath == null)
                return false;

            Exiv2Image image = null;
            try
            {
                image = new Exiv2Image();
                // If Open fails, or the group is neither Exif nor IPTC, control falls past the try
                // and the method returns false after the image is disposed.
                if (image.Open(_source.FileName))
                {
                    if (((string)_descriptorPath.MetadataGroup).ToLower() == "exif")
                    {
                        return image.SupportsMetadata(MetadataId.mdExif);
                    }
                    else if (((string)_descriptorPath.MetadataGroup).ToLower() == "iptc")
                    {
                        return image.SupportsMetadata(MetadataId.mdIptc);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FMLog.WriteLogException(ex);
                return false;
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }

            return false;
        }

        /// <summary>
        /// Strips whole blocks rather than single tags: for each path whose group is "exif" or
        /// "iptc" the corresponding block on the image is set to null; the path's namespace and
        /// term are not consulted. The same pre-checks as CanScrub throw to the caller, and a null
        /// list returns false.
        /// </summary>
        public override bool ScrubMetadata(IAbstractSource _source, DescriptorPathList _descriptorPathList)
        {
            Log.FMLog.WriteLogMessage("ImageDetailsMetaDataContributor ScrubMetadata Method called");
            if (_source == null)
                throw new NotImplementedException("Image Properties Class Not Implemented");

            if (_source.IsExists == false)
                throw new System.IO.FileNotFoundException("Specified File Not Found", _source.FileName);

            if (_descriptorPathList == null)
                return false;

            Exiv2Image image = null;
            try
            {
                bool bIsStripRequired = false;
                image = new Exiv2Image(_source.FileName);
                // Several paths in the same group simply repeat the same null assignment; for
                // example, two Exif paths and one path of another group clear ExifData, leave
                // IptcData alone and return true.
                for (int ix = 0; ix < _descriptorPathList.Count; ix++)
                {
                    if (((string)_descriptorPathList[ix].MetadataGroup).ToLower() == "exif")
                    {
                        bIsStripRequired = true;
                        image.ExifData = null;
                    }

                    if (((string)_descriptorPathList[ix].MetadataGroup).ToLower() == "iptc")
                    {
                        bIsStripRequired = true;
                        image.IptcData = null;
                    }
                }
                // The file is written only when at least one path named Exif or IPTC; otherwise
                // nothing is written and false is returned.
                if (bIsStripRequired)
                {
                    image.WriteMetadata();
                }
                return bIsStripRequired;
            }
            catch (Exception ex)
            {
                Log.FMLog.WriteLogException(ex);
                return false;
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            }
        }
        #endregion

    }
}
