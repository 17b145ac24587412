/*
 * Shared vocabulary for raw values. EType tags what a value holds, AlternateKind classifies
 * alternates, and Property lists the well-known property names, each constant equal to its own
 * name.
 */
using System;
using System.Xml.Schema;

using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data.ExceptionHandling;
using SelveVia.ScavAPI.Properties;

namespace SelveVia.ScavAPI.Data
{
    /// <summary>
    /// Enumerates var types supported by SelveVia.ScavAPI RawVal
    /// </summary>
    public enum EType
    {
        /// <summary>
        /// Values are implicit, from typeBool at 0 through typeThumbnail at 13, so inserting a
        /// member renumbers every later one for anything that stores the number.
        /// </summary>
        typeBool,
        typeNumeric,
        typeFloating,
        typeString,
        typeRawSource,
        typeArray,
        typeUnknown,
        typeNull,
        typeDateTime,
        typeStructure,
        typeNameValueCollection,
        typeAlternateDesc,
        typeBinary,
        typeThumbnail
    };

    public enum AlternateKind
    {
        /// <summary>
        /// Explicit values keep None at 0, which is the default for an uninitialized field.
        /// </summary>
        None = 0,
        Proposed = 1,
        Constrained = 2
    };

    /// <summary>
    /// Names of the well known value properties.
    /// </summary>
    public static class Property
    {
        /// <summary>
        /// Sixteen of these names match IPropertiesProvider members one for one; Term, IsReadOnly,
        /// MetadataGroup and MetadataNamespace have no typed accessor there.
        /// </summary>
        public const string Term = "Term";
        public const string IsReadOnly = "IsReadOnly";
        public const string MetadataGroup = "MetadataGroup";
        public const string MetadataNamespace = "MetadataNamespace";
        public const string Comment = "Comment";
        public const string Description = "Description";
        public const string CategoryGroup = "CategoryGroup";
        public const string Label = "Label";
        public const string Version = "Version";
        public const string Alternate = "Alternate";
        public const string DescriptorPath = "DescriptorPath";
        public const string Qualifiers = "Qualifiers";
        public const string Formatter = "Formatter";
        public const string References = "References";
        public const string URI = "URI";
        public const string Length = "Length";
        public const string Range = "Range";
        public const string IsSequensed = "IsSequensed";
        public const string IsLangAlt = "IsLangAlt";
        public const string IsCustom = "IsCustom";
    }
}
