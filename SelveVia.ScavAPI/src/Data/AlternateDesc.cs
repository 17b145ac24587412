/*
 * Holds a list of alternative values with an optional default, names raw values by matching them
 * against that list, and builds such lists from value collections. The default is kept either as a
 * position in Values or as a separate detached value, and the DefaultValue getter picks between
 * the two each time it is read. Both explicit conversions clone every source element, so the new
 * description does not share items with the source collection. The implicit conversion lets a
 * description stand in wherever its default value is expected.
 */
using System;
using FMLog = SelveVia.ScavAPI.Log.Log.FMLog;

namespace SelveVia.ScavAPI.Data {
    public class AlternateDesc:IDisposable {
        AlternateKind m_eAlternateKind = AlternateKind.None;
        public AlternateKind AlternateKind {
            get {
                return m_eAlternateKind;
            }
            set {
                m_eAlternateKind=value;
            }
        }

        RawValueCollection m_Values = new RawValueCollection();
        public RawValueCollection Values {
            get {
                return m_Values;
            }
        }

        /// <summary>
        /// The default is stored in one of two ways: as an index into m_Values when the default is
        /// one of the list's items, or in m_DefaultValue when it is not. An index of -1 means no
        /// item is the default.
        /// </summary>
        Int32 m_iDefaultValueIndex = -1;
        RawValueEx m_DefaultValue = null;
        public RawValueEx DefaultValue {
            get {
                // Reading the property has side effects. A valid index clears the detached value.
                // An index that has become out of range, for example 2 after Values shrank to two
                // items, is reset to -1, and the detached value is returned instead, which may be
                // null.
                if(m_iDefaultValueIndex> -1 && m_iDefaultValueIndex<m_Values.Count) {
                    m_DefaultValue=null;
                    return m_Values[m_iDefaultValueIndex];
                }
                else {
                    m_iDefaultValueIndex= -1;
                    return m_DefaultValue;
                }
            }
            set {
                if(value!=null) {
                    // The lookup goes through IndexOf on the collection. The detached copy is kept
                    // only when no item matches, and it is not cleared here when a match is found;
                    // the getter clears it later.
                    m_iDefaultValueIndex=m_Values.IndexOf(value);
                    if(m_iDefaultValueIndex==-1) {
                        m_DefaultValue=value;
                    }
                }
                else {
                    m_DefaultValue=null;
                    m_iDefaultValueIndex=-1;
                }
            }
        }

        /// <summary>
        /// Returns the Name of the matching item only when it is neither null nor empty. Otherwise
        /// it returns null, including when any step throws, and in that case the exception is
        /// logged first.
        /// </summary>
        public String Name(Object objValue) {
            try {
                RawValueEx rv = new RawValueEx(objValue);
                Int32 iIndex = m_Values.IndexOf(rv);

                if(iIndex!=-1) {
                    if(m_Values[iIndex].Name!=null && m_Values[iIndex].Name!="") {
                        return m_Values[iIndex].Name;
                    }
                }
                return null;
            }
            catch(Exception e) {
                FMLog.WriteLogException(e);
                return null;
            }
        }
        #region IDisposable Members

        public void Dispose() {
            m_Values.Dispose();
        }

        #endregion

        public override String ToString() {
            String sDefault = "";
            if(this.DefaultValue!=null) {
                RawValueEx rvx = this.DefaultValue;
                // A non-empty string default is shown as is. Any other non-null default is
                // formatted with this description passed in, so its alternate name can be used.
                if(!rvx.IsNull) {
                    if(rvx.IsString) {
                        String sValue = ((String)rvx.Value);
                        if(sValue!="") {
                            sDefault=sValue;
                        }
                    }
                    else {
                        sDefault=rvx.ToString(this);
                    }
                }
            }
            return sDefault;
        }

        public static implicit operator RawValueEx(AlternateDesc desc) {
            if(desc!=null) {
                return desc.DefaultValue;
            }
            else {
                return null;
            }
        }


        public static explicit operator AlternateDesc(RawValueCollection collection) {
            AlternateDesc alternateDesc = new AlternateDesc();
            // A plain collection becomes a Proposed description whose items keep whatever names
            // their clones carry.
            alternateDesc.m_eAlternateKind=AlternateKind.Proposed;
            for(int i = 0; i<collection.Count; i++) {
                alternateDesc.Values.Add((RawValueEx)collection[i].Clone());
            }
            return alternateDesc;
        }

        public static explicit operator AlternateDesc(RawValuePairCollection collection) {
            AlternateDesc alternateDesc = new AlternateDesc();
            alternateDesc.m_eAlternateKind=AlternateKind.Constrained;
            for(int i = 0; i<collection.Count; i++) {
                RawValueEx rve = (RawValueEx)collection[i].Clone();
                // Each cloned item is named after its key in the pair collection, which is what
                // later lets Name resolve a value to that key.
                rve.Name=collection.KeyByIndex(i);
                alternateDesc.Values.Add(rve);
            }
            return alternateDesc;
        }

    }
}
