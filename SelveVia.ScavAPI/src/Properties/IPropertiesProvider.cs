/*
 * Property bag for values. The Properties collection and a string-keyed indexer give generic
 * access, while the typed accessors share their names with the constants in Property, such as
 * Label or Range.
 */
using System;
using System.Collections;

using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;

namespace SelveVia.ScavAPI.Properties
{
    #region IPropertiesProvider
    public interface IPropertiesProvider
    {
        SonicStringKeyCollection Properties { get; }
        /// <summary>
        /// The indexer takes and returns object, so callers cast the result to the type expected
        /// for that name.
        /// </summary>
        object this[string sPropertyName] { get; set; }
        string Comment { get; set; }
        string Description { get; set; }
        string CategoryGroup { get; set; }
        string Label { get; set; }
        string Version { get; set; }
        AlternateDesc Alternate { get; set; }
        DescriptorPath DescriptorPath { get; set; }
        RawSourceCollectionBase Qualifiers { get; set; }
        FormatterBase Formatter { get; set; }
        ArrayList References { get; set; }
        string URI { get; set; }
        int Length { get; set; }
        Range Range { get; set; }
        bool IsSequensed { get; set; }
        bool IsLangAlt { get; set; }
        bool IsCustom { get; set; }
    }
    #endregion
}
