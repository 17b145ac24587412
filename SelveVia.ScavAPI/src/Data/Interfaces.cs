/*
 * Contracts for raw metadata values. A value reports its type as text and as an EType, renders
 * itself as text (optionally per alternate), carries a property collection and can be cloned.
 * Value collections add indexed reads, removal and clearing, and alternates tie a descriptor path
 * to an alternate description.
 */
using System;
using System.Collections;

using SelveVia.ScavAPI.Properties;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Data.ExceptionHandling;

namespace SelveVia.ScavAPI.Data
{
    #region IRawValueEx
    /// <summary>
    /// The Is... predicates line up by name with the EType members, one per member.
    /// </summary>
    public interface IRawValueEx : IValueType, IToString, ICloneable
    {
        SonicStringKeyCollection Properties { get;}
        bool IsNumeric { get;}
        bool IsBool { get;}
        bool IsFloating { get;}
        bool IsString { get;}
        bool IsRawSourceElement { get;}
        bool IsArray { get;}
        bool IsUnknownType { get;}
        bool IsNull {get;}
        bool IsDateTime {get;}
        bool IsStructure { get;}
        bool IsNameValueCollection {get;}
        bool IsAlternate { get;}
        bool IsBinary { get;}
        bool IsThumbnail { get;}

        object Value {set;get;}

        bool Equals(object obj);
        void SetValue(object objValue);
    }
    #endregion IRawValueEx

    #region IToString
    public interface IToString
    {
        string ToString();
        string ToString(AlternateDesc alternate);
    } 
    #endregion IToString

    #region IValueType
    public interface IValueType
    {
        string Type { get; }
        EType CurrentType {get; set;}
        RawValueEx NullValue { get; set; }
    }
    #endregion IValueType

    #region ICollection
    public interface ICollectionType : IValueType, IToString, IDisposable
    {
        int Remove(int iIndex);
        bool Clear();
        int Count {get;}
        /// <summary>
        /// The indexer is read-only, so within this interface items change only through Remove and
        /// Clear.
        /// </summary>
        RawValueEx this [int iIndex]{ get;}
    }
    #endregion ICollection

    #region IAlternate
    public interface IAlternate : IToString
	{
        DescriptorPath DescriptorPath { get; set; }
        AlternateDesc Alternate { get; set; }
	}
    #endregion
}
