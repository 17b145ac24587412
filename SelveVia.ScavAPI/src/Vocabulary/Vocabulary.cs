using System;
using System.Xml;
using SelveVia.ScavAPI.Common;

namespace SelveVia.ScavAPI.Vocabulary {
    /// <summary>
    /// The main vocabulary class. 
    /// In it are contained the VocItems.<br/>
    /// Methods Add and Save serves for the adding and saving of MS1 and MS2 vocabularies.
    /// </summary>
    public class Vocabulary : Collections.SonicCollectionBase {
        private string									m_sVersion						= "00.60.02";

        public Vocabulary() : base() {
        }

        public Vocabulary(string sVocabluaryFileName) : this() {
            Add(sVocabluaryFileName);
        }
        #region public properties
        /// <summary>
        /// The vocabulary version. Majoin version is equal to version of xmp specification.
        /// </summary>
        public string Version {
            get { 
                return m_sVersion; 
            }
            set { 
                m_sVersion = value; 
            }
        }

        /// <summary>
        /// The indexer property.
        /// </summary>
        public VocItem this[int iIndex] {
            get {
                if(iIndex >= 0 && iIndex < Count)
                    return (VocItem)m_alObjects[iIndex];
                else return null;
            }
        }

        /// <summary>
        /// Indexer property for accessing to VocItems by descriptor path.
        /// </summary>
        public VocItem this[DescriptorPath descriptorPath] {
            get {
                for(int i = 0; i < m_alObjects.Count; i++) {
                    VocItem	vocItem = (VocItem) m_alObjects[i];
                    if(vocItem.DescriptorPath.IsValid(descriptorPath)) {
                        return vocItem;
                    }
                }
                return null;
            }
        }
        #endregion // public properties

        #region public methods
        /// <summary>
        /// Adding of vocabulary file.
        /// </summary>
        /// <param name="sVocabluaryFileName">The vocabulary file name.</param>
        /// <returns>Return <c>true</c> when vocabulary is successfully loaded,
        /// otherwise <c>false</c> is returned.</returns>
        public bool Add(string sVocabluaryFileName) {
            try {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(sVocabluaryFileName);
                return Add(xdoc.DocumentElement);
            } catch(Exception exc) {
                Log.Log.FMLog.WriteLogException(exc);
                return false;
            }
        }

        /// <summary>
        /// Adding of vocabulary node.
        /// </summary>
        /// <param name="_node">The vocabulary xml node.</param>
        public bool Add(XmlNode _node) {
            if(_node.Name.ToLower() != "rsealternateslist")
                return false;
            XmlNode _itemsNode = _node["Items"];
            if(_itemsNode != null) {
                XmlAttribute _attrVersion = _itemsNode.Attributes["Version"];
                if(_attrVersion != null) {
                    m_sVersion = _attrVersion.Value.Trim();
                }
                if(_itemsNode.HasChildNodes == true) {
                    for(int i = 0; i < _itemsNode.ChildNodes.Count; i++) {
                        try {
                            XmlNode _elementNode = _itemsNode.ChildNodes[i];
                            if(_elementNode.NodeType == XmlNodeType.Element && 
                                _elementNode.Name.ToLower() == "rawsourceelement") {
                                VocItem vocItem = new VocItem(_elementNode);
                                VocItem	vocItemExisted	= this[vocItem.DescriptorPath];
                                if(vocItemExisted != null) {
                                    m_alObjects.Remove(vocItemExisted);
                                    vocItemExisted.Dispose();
                                    vocItemExisted	= null;
                                }
                                base.Add(vocItem);
                            }
                        } catch {}
                    }
                }
                return true;
            } else return false;
        }

        public bool IsAlternateExists(DescriptorPath descriptorPath) {
            try {
                for(int i = 0; i < m_alObjects.Count; i++) {
                    VocItem	vocItem = (VocItem) m_alObjects[i];
                    if(vocItem.DescriptorPath.IsValid(descriptorPath)) {
                        return true;
                    }
                }
                return false;
            } catch(Exception exc) {
                Log.Log.FMLog.WriteLogException(exc);
                return false;
            }
        }

        /// <summary>
        /// Setting up Alternate object of <see cref="Data.RawSourceElementEx"/> object.
        /// </summary>
        /// <param name="rseItem">The <see cref="Data.RawSourceElementEx"/> object, are to setup Alternate object.</param>
        public void SetupAlternate(Data.RawSourceElementEx rseItem) {
            DescriptorPath descriptorPath = rseItem.DescriptorPath;
            if(descriptorPath == null) {
                descriptorPath = DescriptorPath.Create(rseItem.MetadataGroup, rseItem.MetadataNamespace, rseItem.Term);
            }
            if(IsAlternateExists(descriptorPath)) {
                VocItem	vocItem = this[descriptorPath];

                Data.AlternateDesc _alternate = rseItem.Alternate;
                if(_alternate == null) {
                    _alternate = new Data.AlternateDesc();
                    _alternate.AlternateKind = Data.AlternateKind.Proposed;
                    rseItem.Alternate = _alternate;
                }
                vocItem.ToAlternateDesc(_alternate);
            }
        }

        /// <summary>
        /// Adding of <see cref="Data.RawSourceElementEx"/> object.
        /// </summary>
        /// <param name="rseItem">The <see cref="Data.RawSourceElementEx"/> object.</param>
        /// <returns>The method returns true.</returns>
        public bool Add(Data.RawSourceElementEx	rseItem) {
            try {
                if(rseItem != null && rseItem.Alternate != null) {

                    Data.AlternateDesc alternate = rseItem.Alternate;
                    DescriptorPath descriptorPath = rseItem.DescriptorPath;
                    if(descriptorPath == null) {
                        descriptorPath = DescriptorPath.Create(rseItem.MetadataGroup, rseItem.MetadataNamespace, rseItem.Term);
                    }
                    ItemType itemType = ItemType.String;
                    if(rseItem.IsNumeric)
                        itemType = ItemType.Int;
                    VocItem vocItem = new VocItem(descriptorPath, itemType);

                    for(int i = 0; i < alternate.Values.Count; i++) {
                        if(i == 0) {
                            if(alternate.Values[i].IsNumeric) {
                                vocItem.Type = alternate.Values[i].Value is UInt32 
                                    ? ItemType.UInt
                                    : ItemType.Int;
                            }
                        }
                        if(alternate.Values[i].Name != null && alternate.Values[i].Name != "") {
                            vocItem.Add(alternate.Values[i].Name, alternate.Values[i].Value);
                        } else {
                            vocItem.Add(alternate.Values[i].Value.ToString(), "");
                        }
                    }
                    base.Add(vocItem);
                }
                return true;
            } catch(Exception exc) {
                Log.Log.FMLog.WriteLogException(exc);
                return false;
            }
        }

        /// <summary>
        /// Save vocabulary to xml-file.
        /// </summary>
        /// <param name="sOutputFileName">The output file name.</param>
        /// <returns>Returns <c>true</c> if save was successfuly finished.</returns>
        public bool Save(string sOutputFileName) {
            try {
                XmlDocument xdoc = new XmlDocument();
                if(Save(xdoc)) {
                    xdoc.Save(sOutputFileName);
                }
                xdoc	= null;
                return true;
            } catch(Exception exc) {
                Log.Log.FMLog.WriteLogException(exc);
                return false;
            }
        }

        /// <summary>
        /// Save vocabulary to xml-document.
        /// </summary>
        /// <param name="_doc">The xml document to save vocabulary.</param>
        /// <returns>Returns <c>true</c> if save was successfuly finished.</returns>
        public bool Save(XmlDocument _doc) {
            return Save(_doc, null);
        }

        /// <summary>
        /// Save vocabulary to xml-document.
        /// </summary>
        /// <param name="_doc">The xml document to save vocabulary.</param>
        /// <param name="_node">The parent node, or <c>null</c> to save as document root.</param>
        /// <returns>Returns <c>true</c> if save was successfuly finished.</returns>
        public bool Save(XmlDocument _doc, XmlNode _node) {
            XmlNode _alternates = _doc.CreateElement("RSEalternatesList");
            if(_node == null) {
                _doc.AppendChild(_alternates);
                // create the declarationnode, and insert it before rootnode
                XmlDeclaration _decl = _doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                _doc.InsertBefore(_decl, _alternates);
            } else {
                _node.AppendChild(_alternates);
            }
            XmlNode _items = _doc.CreateElement("Items");
            _alternates.AppendChild(_items);

            if(m_sVersion != null && m_sVersion != "") {
                XmlAttribute _attrVersion = _doc.CreateAttribute("Version");
                _attrVersion.Value = m_sVersion;
                _items.Attributes.Append(_attrVersion);
            }
            
            for(int i = 0; i < m_alObjects.Count; i++) {
                VocItem vocItem = (VocItem) m_alObjects[i];
                vocItem.Save(_doc, _items);
            }
            return true;
        }
        #endregion // public methods
    }
}
