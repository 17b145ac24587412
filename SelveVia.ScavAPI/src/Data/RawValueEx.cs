/*
 * Extends RawValue with a name and a string-keyed collection of custom properties that can change
 * how values are stored. Assigning through Value or SetValue looks for a formatter in those
 * properties, and a string value is turned into another object through that formatter before it
 * reaches the base value. Values passed to the constructors go straight to the base constructor
 * and are not formatted. The properties must therefore be in place before a value is assigned, or
 * the formatter has no effect. The type checks mostly repeat the base ones, except the binary and
 * thumbnail checks, which call GetValueType.
 */
using System;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Properties;

namespace SelveVia.ScavAPI.Data {
    public class RawValueEx : RawValue, IRawValueEx, System.ICloneable {

        #region Public Constructor

        public RawValueEx(Object objValue) : base(objValue) {
        }
        #endregion

        #region Public Constructors

        public RawValueEx(String sName, Object objValue)
            : this(objValue) {
            m_sName=sName;
        }

        /// <summary>
        /// The explicit type is used only if the base constructor left the current type as
        /// typeNull; for a non-null value the type worked out from the value itself wins.
        /// </summary>
        public RawValueEx(Object objValue, EType valueType)
            : this(objValue) {
            if(m_CurrentType==EType.typeNull) {
                m_CurrentType=valueType;
            }
        }

        public RawValueEx(String sName, Object objValue, EType valueType)
            : this(sName, objValue) {
            if(m_CurrentType==EType.typeNull) {
                m_CurrentType=valueType;
            }
        }
        #endregion

        #region IRawValueEx Members

        /// <summary>
        /// Returns the live collection, not a copy, so properties added by callers change how later
        /// SetValue calls behave.
        /// </summary>
        public SonicStringKeyCollection Properties {
            get {
                return m_slCustomProperties;
            }
        }

        protected String m_sName = "";
        public String Name {
            get {
                return m_sName;
            }
            set {
                m_sName=value;
            }
        }

        /// <summary>
        /// Field initializers run before any constructor body, so the name starts as "" and this
        /// collection exists from construction on.
        /// </summary>
        protected SonicStringKeyCollection m_slCustomProperties = new SonicStringKeyCollection();

        /// <summary>
        /// Hides the base Value so that assignments through a RawValueEx reference go through
        /// SetValue and its formatter, while reads come from the base unchanged.
        /// </summary>
        public new Object Value {
            get {
                return base.Value;
            }
            set {
                this.SetValue(value);
            }
        }

        new public Boolean IsNumeric {
            get {
                return base.IsNumeric;
            }
        }

        new public Boolean IsBool {
            get {
                return base.IsBool;
            }
        }

        new public Boolean IsFloating {
            get {
                return base.IsFloating;
            }
        }

        new public Boolean IsString {
            get {
                return base.IsString;
            }
        }

        new public bool IsRawSourceElement {
            get {
                return base.IsRawSourceElement;
            }
        }

        new public Boolean IsArray {
            get {
                return base.IsArray;
            }
        }

        new public Boolean IsUnknownType {
            get {
                return base.IsUnknownType;
            }
        }

        new public Boolean IsNull {
            get {
                return base.IsNull;
            }
        }

        new public Boolean IsDateTime {
            get {
                return base.IsDateTime;
            }
        }

        new public Boolean IsStructure {
            get {
                return base.IsStructure;
            }
        }

        new public Boolean IsNameValueCollection {
            get {
                return base.IsNameValueCollection;
            }
        }

        new public Boolean IsAlternate {
            get {
                return base.IsAlternate;
            }
        }

        /// <summary>
        /// Checks the type returned by GetValueType instead of a base flag; IsThumbnail below does
        /// the same for typeThumbnail.
        /// </summary>
        new public bool IsBinary {
            get {
                return this.GetValueType() == EType.typeBinary;
            }
        }

        new public bool IsThumbnail {
            get {
                return this.GetValueType() == EType.typeThumbnail;
            }
        }
        #endregion

        #region Public methods

        public override Boolean Equals(Object obj) {
            return base.Equals(obj);
        }

        public override String ToString() {
            return base.ToString();
        }

        public override Int32 GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// A new PropertiesProvider is built over the custom properties on every call, so changes
        /// to Properties take effect on the next assignment. Only values that GetValueType
        /// classifies as typeString are passed to Formatter.FromString; other values, and all
        /// values when no formatter is set, are stored as given.
        /// </summary>
        public void SetValue(Object objValue) {
            PropertiesProvider propertiesProvider = new PropertiesProvider(m_slCustomProperties);
            if(propertiesProvider.Formatter!=null) {
                EType valueType = this.GetValueType(objValue);

                if(valueType==EType.typeString) {
                    objValue=propertiesProvider.Formatter.FromString((String)objValue);
                }
            }

            base.Value=objValue;
        }

        /// <summary>
        /// The clone gets the name, the value from CloneValue and the current type, and a separate
        /// clone of NullValue when one is set. Its custom property collection starts empty, because
        /// the constructor creates a new one and nothing is copied into it.
        /// </summary>
        public override Object Clone() {
            RawValueEx rv = new RawValueEx(m_sName, CloneValue(), m_CurrentType);
            if(this.m_NullValue!=null) rv.NullValue=(RawValueEx)this.m_NullValue.Clone();
            return rv;
        }


        #endregion
    }
}
