/*
 * Wraps a single value of any supported kind and classifies it by its exact runtime type into an
 * EType. Once CurrentType holds something other than typeNull, later assignments through Value try
 * to convert incoming data to that type. When the conversion throws, or when no conversion exists
 * for the locked type, the data is stored unchanged and the type is recomputed from it. Equality
 * compares trimmed, lower-cased text, so values of different types can be equal. Clone and
 * CloneValue copy collection and alternate values item by item, while other values are copied by
 * reference.
 */
using System;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Properties;

namespace SelveVia.ScavAPI.Data {
    /// <summary>
    /// Базовый класс, предназначенный для хранения значений в <see cref="RawValueCollection">RawValueCollection</see> и <see cref="RawValueStructure">RawValueStructure</see>.
    /// </summary>
    public class RawValue : ICloneable, IToString, IValueType {

        #region Находится в разработке
        public String Type {
            get {
                // Returns the enum name with its first four characters removed. For example,
                // typeString becomes "String" and typeNull becomes "Null".
                String sType = GetValueType().ToString();
                if(sType!=null && sType.Length>4)
                    sType=sType.Substring(4);
                return sType;
            }
        }
        #endregion

        #region Protected Fields

        protected Object m_objValue = null;
        /// <summary>
        /// Holds the type that assignments convert to. It starts as typeNull, which means no type
        /// is locked yet.
        /// </summary>
        protected EType m_CurrentType = EType.typeNull;
        /// <summary>
        /// Carried along with the value and cloned with it by Clone and CloneValue.
        /// </summary>
        protected RawValueEx m_NullValue = null;
        #endregion


        #region Protected Constructor

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        protected RawValue() {

        }

        /// <summary>
        ///  Конструктор.
        /// </summary>
        protected RawValue(Object objValue) {
            // Goes through the Value setter. Because m_CurrentType is still typeNull at this
            // point, the value is stored unchanged and its type is inferred from it.
            this.Value=objValue;
        }
        #endregion


        #region Public Properties

        public EType CurrentType {
            get {
                return m_CurrentType;
            }
            set {
                // The type can only be set while none is recorded. After that it changes only
                // through the Value setter's fallback path or through Clone.
                if(m_CurrentType==EType.typeNull) {
                    m_CurrentType=value;
                }
            }
        }

        /// <summary>
        /// Значение <see cref="Object">Object</see> объекта.<br/>
        /// Инициализируется при создании объекта.
        /// </summary>
        protected virtual Object Value {
            get {
                return m_objValue;
            }
            set {
                Boolean isConvert = false;
                // Conversion is attempted only for a non-null value when the locked type is known.
                // For example, with typeNumeric locked, assigning "42" stores the Int32 42 and the
                // type stays typeNumeric.
                if(value!=null && m_CurrentType!=EType.typeNull && m_CurrentType!=EType.typeUnknown) {
                    EType type = this.GetValueType(value);
                    if(type!=m_CurrentType) {
                        // If a Convert call throws, for example on "abc" with typeNumeric locked,
                        // the catch leaves isConvert false. The raw value is then stored and the
                        // type becomes typeString.
                        try {
                            if(m_CurrentType==EType.typeString) {
                                m_objValue=Convert.ToString(value);
                                isConvert=true;
                            }
                            if(m_CurrentType==EType.typeBool) {
                                m_objValue=Convert.ToBoolean(value);
                                isConvert=true;
                            }
                            if(m_CurrentType==EType.typeFloating) {
                                m_objValue=Convert.ToDouble(value);
                                isConvert=true;
                            }
                            if(m_CurrentType==EType.typeNumeric) {
                                m_objValue=Convert.ToInt32(value);
                                isConvert=true;
                            }
                            if(m_CurrentType==EType.typeDateTime) {
                                // The mask is taken from the DateTimeEx already stored, if there
                                // is one. Only when that yields an empty mask is the
                                // DateTimeFormat property consulted. This is why the old value is
                                // read before anything is overwritten.
                                String sMask = "";

                                if(this.m_objValue!=null && this.m_objValue is DateTimeEx) {
                                    sMask=(this.m_objValue as DateTimeEx).Mask;
                                }

                                if(sMask=="" && this is IRawValueEx) {
                                    PropertiesProvider propertiesProvider = new PropertiesProvider((IRawValueEx)this);
                                    if(propertiesProvider.IsExists("DateTimeFormat")) {
                                        sMask=(String)propertiesProvider["DateTimeFormat"];
                                    }
                                }

                                if(value is DateTime) {
                                    if(this.m_objValue!=null && this.m_objValue is DateTimeEx) {
                                        (this.m_objValue as DateTimeEx).DateTime=(DateTime)value;
                                    }
                                    else {
                                        m_objValue=new DateTimeEx((DateTime)value, DateTimeMode.FmtDate|DateTimeMode.FmtTime|DateTimeMode.SubSeconds, UTC.Local);
                                        (m_objValue as DateTimeEx).Mask=sMask;
                                    }
                                    isConvert=true;
                                }
                                else if(value is DateTimeEx) {
                                    m_objValue=(DateTimeEx)value;
                                    (m_objValue as DateTimeEx).Mask=sMask;
                                    isConvert=true;
                                }
                                else if(value is String) {
                                    // The string is parsed using the mask. If parsing returns
                                    // null, the previous value is kept, yet isConvert is still
                                    // set, so the locked type remains typeDateTime.
                                    Object obj = DateTimeEx.Parse(value, sMask);
                                    if(obj!=null) {
                                        m_objValue=obj;
                                    }

                                    isConvert=true;
                                }
                                else {
                                    // Any other type goes through Convert.ToDateTime, and the
                                    // result is wrapped with the mask found above.
                                    m_objValue=new DateTimeEx(Convert.ToDateTime(value));
                                    (m_objValue as DateTimeEx).Mask=sMask;

                                    isConvert=true;
                                }
                            }
                        }
                        catch {
                        }
                    }
                }

                // This path covers null values, no locked type, types that already match,
                // unsupported locked types such as typeArray, and failed conversions. Here the
                // type is always recomputed from what was stored, so assigning null resets the
                // lock to typeNull.
                if(!isConvert) {
                    m_objValue=value;
                    m_CurrentType=this.GetValueType();
                }
            }
        }
            #endregion


            #region Protected Properties

            /// <summary>
            /// Возвращает true если объект содержит число.
            /// </summary>
        protected virtual Boolean IsNumeric {
            get {
                // This and the following Is checks classify the current stored value through
                // GetValueType each time they are read. They do not use the locked CurrentType, so
                // after a successful conversion both agree, but a subclass overriding Value could
                // make them differ.
                return this.GetValueType()==EType.typeNumeric;
            }
        }

        /// <summary>
        /// Возвращает true если объект содержит  логическое значение.
        /// </summary>
        protected virtual Boolean IsBool {
            get {
                return this.GetValueType()==EType.typeBool;
            }
        }

        /// <summary>
        /// Возвращает true если объект содержит число с плавающей точкой.
        /// </summary>
        protected virtual Boolean IsFloating {
            get {
                return this.GetValueType()==EType.typeFloating;
            }
        }

        /// <summary>
        /// Возвращает true если объект содержит строку.
        /// </summary>
        protected virtual Boolean IsString {
            get {
                return this.GetValueType()==EType.typeString;
            }
        }

        protected virtual Boolean IsRawSourceElement {
            get {
                return this.GetValueType()==EType.typeRawSource;
            }
        }

        /// <summary>
        /// Возвращает true если объект содержит ссылку на экземпляр коллекции <see cref="RawValueCollection">RawValueCollection</see>.
        /// </summary>
        protected virtual Boolean IsArray {
            get {
                return this.GetValueType()==EType.typeArray;
            }
        }

        /// <summary>
        /// Возвращает true если объект содержит неопределяемое значение.
        /// </summary>
        protected virtual Boolean IsUnknownType {
            get {
                return this.GetValueType()==EType.typeUnknown;
            }
        }

        /// <summary>
        /// Возвращает true если объект содержит неопределеное значение ссылающееся на null.
        /// </summary>
        protected virtual Boolean IsNull {
            get {
                return this.GetValueType()==EType.typeNull;
            }
        }

        /// <summary>
        /// Возвращает true если объект содержит дату и время.
        /// </summary>
        protected virtual Boolean IsDateTime {
            get {
                return this.GetValueType()==EType.typeDateTime;
            }
        }

        /// <summary>
        /// Возвращает true если объект содержит ссылку на экземпляр коллекции <see cref="RawValueStructure">RawValueStructure</see>.
        /// </summary>
        protected virtual Boolean IsStructure {
            get {
                return this.GetValueType()==EType.typeStructure;
            }
        }

        protected virtual Boolean IsNameValueCollection {
            get {
                return this.GetValueType()==EType.typeNameValueCollection;
            }
        }

        protected virtual Boolean IsAlternate {
            get {
                return this.GetValueType()==EType.typeAlternateDesc;
            }
        }

        protected virtual Boolean IsBinary {
            get {
                return this.GetValueType() == EType.typeBinary;
            }
        }

        protected virtual Boolean IsThumbnail {
            get {
                return this.GetValueType() == EType.typeThumbnail;
            }
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Возвращает строковое представление объекта.
        /// </summary>
        /// <returns></returns>
        public override String ToString() {
            // A null value is rendered as an empty string rather than null.
            if(m_objValue==null)
                return "";
            else {
                return m_objValue.ToString();
            }

        }

        public virtual String ToString(AlternateDesc alternate) {
            if(alternate!=null) {
                // The description's item name for the stored value is preferred. An empty or
                // missing name falls back to the plain text form.
                String sAlterName = alternate.Name(m_objValue);
                if(sAlterName!=null && sAlterName!="") {
                    return sAlterName;
                }
                else {
                    return this.ToString();
                }
            }
            else {
                return this.ToString();
            }
        }

        /// <summary>
        /// Проверяет равенство объектов.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override Boolean Equals(Object obj) {
            // With no stored value, equality falls back to reference comparison.
            if(m_objValue==null)
                return base.Equals(obj);
            else {
                if(obj is RawValue) {
                    RawValue rv = obj as RawValue;
                    EType t_right = rv.GetValueType();
                    if(t_right==this.GetValueType()) {
                        // Matching types are compared as trimmed, lower-cased text. For example, "
                        // Yes" equals "yes".
                        if(t_right==EType.typeString) {
                            String t_i=((String)m_objValue).Trim().ToLower();
                            String t_j=((String)rv.Value).Trim().ToLower();
                            return t_i==t_j;
                        }
                        else {
                            return m_objValue.ToString().Trim().ToLower()==rv.Value.ToString().Trim().ToLower();
                        }
                    }
                    else {
                        // Mismatched types are still compared by text. For example, Int32 5 equals
                        // a RawValue holding "5", but nothing equals a RawValue whose value is
                        // null.
                        if(rv.Value==null)
                            return false;
                        else
                            return m_objValue.ToString().Trim().ToLower()==rv.Value.ToString().Trim().ToLower();
                    }
                }
                else {
                    if(obj is String) {
                        String t_i = "";
                        // A plain string argument is compared against the text of any stored
                        // value. For example, a stored true matches "TRUE".
                        if(!this.IsString) {
                            t_i=m_objValue.ToString().Trim().ToLower();
                        }
                        else {
                            t_i=((String)m_objValue).Trim().ToLower();
                        }

                        String t_j=((String)obj).Trim().ToLower();
                        return t_i==t_j;
                    }
                    else {
                        if(obj==null)
                            return false;
                        else
                            return m_objValue.ToString().Trim().ToLower()==obj.ToString().Trim().ToLower();
                    }
                }
            }
        }


        /// <summary>
        /// хэш-функция по умолчанию. Реализует поведение для сравнения в хэш-коллекциях.
        /// </summary>
        /// <returns></returns>
        public override Int32 GetHashCode() {
            // The hash is taken from the stored object itself, with a reference-based hash when it
            // is null.
            if(m_objValue==null)
                return base.GetHashCode();
            else {
                return m_objValue.GetHashCode();
            }
        }

        /// <summary>
        /// Метод, определяющий тип значения в экземпляре, инициализированный текущим объектом.
        /// </summary>
        /// <returns></returns>
        protected EType GetValueType() {
            return GetValueType(m_objValue);
        }

        /// <summary>
        /// Метод, определяющий тип значения, указанного объекта.
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        protected EType GetValueType(Object objValue) {
            if(objValue!=null) {
                // Types are matched exactly with ==, not with is. An instance of a class derived
                // from any listed type therefore classifies as typeUnknown.
                System.Type t = objValue.GetType();

                if(t==typeof(System.Boolean))
                    return EType.typeBool;

                if(t==typeof(System.String))
                    return EType.typeString;

                if(t==typeof(RawValueCollection))
                    return EType.typeArray;

                if(t==typeof(RawValueStructure))
                    return EType.typeStructure;

                if(t==typeof(RawValuePairCollection))
                    return EType.typeNameValueCollection;

                // Char and every integer width, signed or unsigned, count as typeNumeric.
                if(t==typeof(System.Int32) ||
                  t==typeof(System.Int64) ||
                  t==typeof(System.SByte) ||
                  t==typeof(System.Byte) ||
                  t==typeof(System.Char) ||
                  t==typeof(System.Int16) ||
                  t==typeof(System.UInt16) ||
                  t==typeof(System.UInt32) ||
                  t==typeof(System.UInt64))
                    return EType.typeNumeric;

                if(t==typeof(System.Single) ||
                t==typeof(System.Double) ||
                t==typeof(System.Decimal))
                    return EType.typeFloating;

                if(t==typeof(AlternateDesc))
                    return EType.typeAlternateDesc;

                // Both DateTime and DateTimeEx map to typeDateTime. Under a typeDateTime lock,
                // assigning either one matches directly and skips conversion.
                if(t==typeof(System.DateTime) || t==typeof(DateTimeEx))
                    return EType.typeDateTime;

                if(t==typeof(RawSourceElementBase))
                    return EType.typeRawSource;

                if(t==typeof(RawValueBinary))
                    return EType.typeBinary;
                if(t==typeof(RawValueThumbnail))
                    return EType.typeThumbnail;

                return EType.typeUnknown;
            }


            // Only a null reference yields typeNull. Any unrecognised non-null object yields
            // typeUnknown instead.
            return EType.typeNull;
        }
        #endregion


        #region Protected Methods

        protected Object CloneValue(Object objValue) {
            if(objValue is RawValueCollection) {
                RawValueCollection rvcIn = objValue as RawValueCollection;
                RawValueCollection rvcOut = new RawValueCollection();
                for(int i = 0; i<rvcIn.Count; i++) {
                    rvcOut.Add((RawValueEx)rvcIn[i].Clone());
                }
                // The item type and the null value are copied along with the items, so the copy
                // keeps the source's CurrentType.
                rvcOut.CurrentType=rvcIn.CurrentType;
                if(rvcIn.NullValue!=null) {
                    rvcOut.NullValue=(RawValueEx)rvcIn.NullValue.Clone();
                }
                return rvcOut;
            }
            else if(objValue is RawValueStructure) {
                RawValueStructure rvcIn = objValue as RawValueStructure;
                RawValueStructure rvcOut = new RawValueStructure();
                for(int i = 0; i<rvcIn.Count; i++) {
                    // Keys are copied in index order together with cloned items. The pair
                    // collection below follows the same pattern.
                    rvcOut.Add(rvcIn.KeyByIndex(i), (RawValueEx)rvcIn[i].Clone());
                }
                rvcOut.CurrentType=rvcIn.CurrentType;
                if(rvcIn.NullValue!=null) {
                    rvcOut.NullValue=(RawValueEx)rvcIn.NullValue.Clone();
                }
                return rvcOut;
            }
            else if(objValue is RawValuePairCollection) {
                RawValuePairCollection rvpcIn = objValue as RawValuePairCollection;
                RawValuePairCollection rvpcOut = new RawValuePairCollection();
                for(int i=0;i<rvpcIn.Count;i++)
                {
                    rvpcOut.Add(rvpcIn.KeyByIndex (i), (RawValueEx)rvpcIn[i].Clone());
                }

                rvpcOut.CurrentType = rvpcIn.CurrentType;
                if (rvpcIn.NullValue != null)
                {
                    rvpcOut.NullValue = (RawValueEx)rvpcIn.NullValue.Clone();
                }

                return rvpcOut;
            }
            else if(objValue is AlternateDesc) {
                AlternateDesc alterIn = objValue as AlternateDesc;
                AlternateDesc alterOut = new AlternateDesc();
                alterOut.AlternateKind=alterIn.AlternateKind;
                for(int i = 0; i<alterIn.Values.Count; i++) {
                    alterOut.Values.Add((RawValueEx)alterIn.Values[i].Clone());
                }
                // The source default is assigned after the items are copied, so the setter looks
                // it up in the copied list. If it is not found there, the same detached instance
                // ends up shared by both descriptions.
                alterOut.DefaultValue=alterIn.DefaultValue;
                return alterOut;
            }
            else if(objValue is RawSourceElementEx) {
                return (objValue as RawSourceElementEx).Clone();
            }
            // Any other value, such as strings, numbers, DateTimeEx, binary or thumbnail objects,
            // is returned as the same reference.
            return objValue;
        }

        protected Object CloneValue() {
            return this.CloneValue(m_objValue);
        }
        #endregion

        #region IClone Members
        public virtual Object Clone() {
            // The constructor infers a type from the copied value. The source's m_CurrentType is
            // then written directly, bypassing the setter's rule that only replaces typeNull, so a
            // locked type carries over to the copy.
            RawValue rv = new RawValue(CloneValue());
            rv.m_CurrentType=this.m_CurrentType;
            // The null value is cloned rather than shared, and it is assigned through the public
            // property.
            if(this.m_NullValue!=null) rv.NullValue=(RawValueEx)this.m_NullValue.Clone();
            return rv;
        }

        #endregion

        public RawValueEx NullValue {
            get {
                return this.m_NullValue;
            }
            set {
                m_NullValue=value;
            }
        }
    }
}
