using System;
using System.Collections;
using SelveVia.ScavAPI.Vocabulary;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Data;

namespace SelveVia.ScavAPI.Properties {

    /// <summary>
    /// The class provides access to custom properties of the <see cref="Collections.SonicStringKeyCollection"/>.
    /// </summary>
    public class PropertiesProvider : IPropertiesProvider {
        private SonicStringKeyCollection				m_slCustomProperties					= null;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_rawValue">The <see cref="RawValueEx"/> object, to provide its custom properties.</param>
        public PropertiesProvider(IRawValueEx _rawValue) {
            m_slCustomProperties = _rawValue.Properties;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_property">The <see cref="CustomPropertyBase"/> object, to provide its custom properties.</param>
        public PropertiesProvider(CustomPropertyBase _property) {
            m_slCustomProperties = _property;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_collection">The collection object.</param>
        public PropertiesProvider(SonicStringKeyCollection _collection) {
            m_slCustomProperties = _collection;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_rse">The <see cref="RawSourceElement"/> object, to provide its custom properties.</param>
        public PropertiesProvider(RawSourceElementBase _rse) {
            m_slCustomProperties = _rse.Properties;
        }

        /// <summary>
        /// Provides access to all custom properties.
        /// </summary>
        public SonicStringKeyCollection Properties {
            get {
                return m_slCustomProperties;
            }
	    }

        /// <summary>
        /// The indexer to provide access to all custom properties by its names.
        /// </summary>
        public object this[string	sPropertyName] {
            get {
                if(m_slCustomProperties.IndexOf(sPropertyName) != -1) {
                    return m_slCustomProperties[sPropertyName];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf(sPropertyName) != -1) {
                    m_slCustomProperties[sPropertyName] = value;
                } else {
                    m_slCustomProperties.Add(sPropertyName, value);
                }
            }
        }

        /// <summary>
        /// Access to Comment property (the string).
        /// </summary>
        public string	Comment {
            get {
                if(m_slCustomProperties.IndexOf("Comment") != -1) {
                    return (String) m_slCustomProperties["Comment"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("Comment") != -1) {
                    m_slCustomProperties["Comment"] = value;
                } else {
                    m_slCustomProperties.Add("Comment", value);
                }
            }
        }

        /// <summary>
        /// Access to Description property (the string).
        /// </summary>
        public string	Description {
            get {
                if(m_slCustomProperties.IndexOf("Description") != -1) {
                    return (String) m_slCustomProperties["Description"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("Description") != -1) {
                    m_slCustomProperties["Description"] = value;
                } else {
                    m_slCustomProperties.Add("Description", value);
                }
            }
        }

        /// <summary>
        /// Access to CategoryGroup property (the string).
        /// </summary>
        public string	CategoryGroup {
            get {
                if(m_slCustomProperties.IndexOf("CategoryGroup") != -1) {
                    return (String)m_slCustomProperties["CategoryGroup"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("CategoryGroup") != -1) {
                    m_slCustomProperties["CategoryGroup"] = value;
                } else {
                    m_slCustomProperties.Add("CategoryGroup", value);
                }
            }
        }

        /// <summary>
        /// Access to_Label property (the string).
        /// </summary>
        public string	Label {
            get {
                if(m_slCustomProperties.IndexOf("Label") != -1) {
                    return m_slCustomProperties["Label"].ToString();
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("Label") != -1) {
                    m_slCustomProperties["Label"] = value;
                } else {
                    m_slCustomProperties.Add("Label", value);
                }
            }
        }

        /// <summary>
        /// Access to Version property (the string).
        /// This attribute allows to hold the version number of the propery specification.
        /// </summary>
        public string	Version {
            get {
                if(m_slCustomProperties.IndexOf("Version") != -1) {
                    return (String) m_slCustomProperties["Version"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("Version") != -1) {
                    m_slCustomProperties["Version"] = value;
                } else {
                    m_slCustomProperties.Add("Version", value);
                }
            }
        }

        /// <summary>
        /// Access to Alternate property (the AlternateDesc).
        /// </summary>
        public AlternateDesc Alternate {
            get {
                if(m_slCustomProperties.IndexOf("Alternate") != -1) {
                    return (AlternateDesc) m_slCustomProperties["Alternate"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("Alternate") != -1) {
                    m_slCustomProperties["Alternate"] = value;
                } else {
                    m_slCustomProperties.Add("Alternate", value);
                }
            }
        }

        /// <summary>
        /// Access to DescriptorPath property (the <see cref="DescriptorPath"/>).
        /// </summary>
        public DescriptorPath	DescriptorPath {
            get {
                if(m_slCustomProperties.IndexOf("DescriptorPath") != -1) {
                    return (DescriptorPath) m_slCustomProperties["DescriptorPath"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("DescriptorPath") != -1) {
                    m_slCustomProperties["DescriptorPath"] = value;
                } else {
                    m_slCustomProperties.Add("DescriptorPath", value);
                }
            }
        }

        /// <summary>
        /// Access to Qualifiers property (the <see cref="RawSourceCollectionBase"/>).
        /// </summary>
        public RawSourceCollectionBase Qualifiers {
            get {
                if(m_slCustomProperties.IndexOf("Qualifiers") != -1) {
                    return (RawSourceCollectionBase) m_slCustomProperties["Qualifiers"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("Qualifiers") != -1) {
                    m_slCustomProperties["Qualifiers"] = value;
                } else {
                    m_slCustomProperties.Add("Qualifiers", value);
                }
            }
        }

        /// <summary>
        /// Access to Formatter property (the <see cref="FormatterBase"/>).
        /// </summary>
        public FormatterBase Formatter {
            get {
                if(m_slCustomProperties.IndexOf("Formatter") != -1) {
                    return (FormatterBase) m_slCustomProperties["Formatter"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("Formatter") != -1) {
                    m_slCustomProperties["Formatter"] = value;
                } else {
                    m_slCustomProperties.Add("Formatter", value);
                }
            }
        }

        /// <summary>
        /// Access to References property (the list).
        /// </summary>
        public ArrayList	References {
            get {
                if(m_slCustomProperties.IndexOf("References") != -1) {
                    return (ArrayList) m_slCustomProperties["References"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("References") != -1) {
                    m_slCustomProperties["References"] = value;
                } else {
                    m_slCustomProperties.Add("References", value);
                }
            }
        }

        /// <summary>
        /// Access to URI property (the string).
        /// </summary>
        public string URI {
            get {
                if(m_slCustomProperties.IndexOf("URI") != -1) {
                    return (String) m_slCustomProperties["URI"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("URI") != -1) {
                    m_slCustomProperties["URI"] = value;
                } else {
                    m_slCustomProperties.Add("URI", value);
                }
            }
        }

        /// <summary>
        /// Access to Length property (the number).
        /// The value used for indication of <see cref="Data.RawInt"/> raw size - in bits.
        /// </summary>
        public int Length {
            get {
                if(m_slCustomProperties.IndexOf("Length") != -1) {
                    return (int) m_slCustomProperties["Length"];
                } else return -1;
            }
            set {
                if(m_slCustomProperties.IndexOf("Length") != -1) {
                    m_slCustomProperties["Length"] = value;
                } else {
                    m_slCustomProperties.Add("Length", value);
                }
            }
        }

        /// <summary>
        /// Access to Range property (the Range).
        /// The property is used to access value range for the integer <see cref="Data.RawSourceElement"/> remainder.
        /// </summary>
        public Data.Range Range {
            get {
                if(m_slCustomProperties.IndexOf("Range") != -1) {
                    return (Data.Range) m_slCustomProperties["Range"];
                } else return null;
            }
            set {
                if(m_slCustomProperties.IndexOf("Range") != -1) {
                    m_slCustomProperties["Range"] = value;
                } else {
                    m_slCustomProperties.Add("Range", value);
                }
            }
        }

        /// <summary>
        /// Access to IsSequensed property (the boolean).
        /// The property is used to indicate for the number that is was increasing (as page number).
        /// </summary>
        public bool IsSequensed {
            get {
                if(m_slCustomProperties.IndexOf("IsSequensed") != -1) {
                    return (bool) m_slCustomProperties["IsSequensed"];
                } else return false;
            }
            set {
                if(m_slCustomProperties.IndexOf("IsSequensed") != -1) {
                    m_slCustomProperties["IsSequensed"] = value;
                } else {
                    m_slCustomProperties.Add("IsSequensed", value);
                }
            }
        }

        /// <summary>
        /// Access to IsLangAlt property (the boolean).
        /// </summary>
        public bool IsLangAlt {
            get {
                if(m_slCustomProperties.IndexOf("IsLangAlt") != -1) {
                    return (bool) m_slCustomProperties["IsLangAlt"];
                } else return false;
            }
            set {
                if(m_slCustomProperties.IndexOf("IsLangAlt") != -1) {
                    m_slCustomProperties["IsLangAlt"] = value;
                } else {
                    m_slCustomProperties.Add("IsLangAlt", value);
                }
            }
        }

        /// <summary>
        /// Access to IsCustom property (the boolean).
        /// </summary>
        public bool IsCustom {
            get {
                if(m_slCustomProperties.IndexOf("IsCustom") != -1) {
                    return (bool) m_slCustomProperties["IsCustom"];
                } else return false;
            }
            set {
                if(m_slCustomProperties.IndexOf("IsCustom") != -1) {
                    m_slCustomProperties["IsCustom"] = value;
                } else {
                    m_slCustomProperties.Add("IsCustom", value);
                }
            }
        }

        /// <summary>
        /// Checks property on existance.
        /// </summary>
        /// <param name="sPropertyName">The property name.</param>
        /// <returns>Returns the boolean value.</returns>
        public bool IsExists(string sPropertyName) {
            return m_slCustomProperties.IndexOf(sPropertyName) != -1;
        }

        /// <summary>
        /// Removes the property from collection.
        /// </summary>
        /// <param name="sPropertyName">The name of property to remove.</param>
        /// <returns>Returns the boolean value. The <c>true</c> is returned 
        /// if the operation was successful otherwise <c>false</c> is returned.</returns>
        public bool Remove(string sPropertyName) {
            if(m_slCustomProperties.IndexOf(sPropertyName) != -1) {
                m_slCustomProperties.Remove(sPropertyName);
                return true;
            } else return false;
        }

        public static explicit operator PropertiesProvider(SonicStringKeyCollection _collection) {
            return new PropertiesProvider(_collection);
        }

        public static explicit operator PropertiesProvider(CustomPropertyBase _property) {
            return new PropertiesProvider(_property);
        }

        public static explicit operator PropertiesProvider(RawValueEx _rawValue) {
            return new PropertiesProvider((IRawValueEx) _rawValue);
        }

        public static explicit operator PropertiesProvider(RawSourceElementEx _rawValue) {
            return new PropertiesProvider((IRawValueEx) _rawValue);
        }

        public static explicit operator PropertiesProvider(RawSourceElementBase _rse) {
            return new PropertiesProvider(_rse);
        }
    }
}
