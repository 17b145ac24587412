#region Using directives

using System;
using System.Collections.Generic;
using System.Xml;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.Data;

#endregion

namespace SelveVia.ScavAPI.Vocabulary
{
	/// <summary>
	/// Defines a particular item in the vocabulary.
	/// It stores information as "key items" where then key
	/// is a vocabulary and the item is the defenition of that vocabulary. 
	/// Also holds a type of the item
	/// </summary>
	public class VocItem : SonicNameValueCollectionBase
	{
		#region Globals
		/// <summary>
		/// Holds the vocabulary item type
		/// </summary>
		private ItemType m_Type = ItemType.String;
		/// <summary>
		/// Holds the item descriptor path
		/// </summary>
		private DescriptorPath m_descriptorPath = null;
		/// <summary>
		/// Holds the alternates kind..
		/// </summary>
		private AlternateKind m_Kind = AlternateKind.Proposed;
		#endregion

		#region Construction/Destruction
		/// <summary>
		/// Base item
		/// </summary>
		internal VocItem()
		{
		}

		/// <summary>
		/// Internal
		/// </summary>
		/// <param name="descriptorPath">Descriptor path</param>
		internal VocItem(DescriptorPath descriptorPath) : this()
		{
			m_descriptorPath = descriptorPath;
		}

		/// <summary>
		/// Internal
		/// </summary>
		/// <param name="descriptorPath">Descriptor path</param>
		/// <param name="type">Type of the item</param>
		internal VocItem(DescriptorPath descriptorPath, ItemType type) : this(descriptorPath)
		{
			m_Type = type;
		}

		/// <summary>
		/// Internal
		/// </summary>
		/// <param name="node">Xml node</param>
		internal VocItem(XmlNode node) : this()
		{
			Read(node);
		}
		#endregion

		#region Getters/Setters
		/// <summary>
		/// Holds the item type
		/// </summary>
		public ItemType Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type = value;
			}
		}

		/// <summary>
		/// Holds the item descriptor path
		/// </summary>
		public DescriptorPath DescriptorPath
		{
			get
			{
				return m_descriptorPath;
			}
			set
			{
				m_descriptorPath = value;
			}
		}

		/// <summary>
		/// Returns the key item by it item index
		/// </summary>
		/// <param name="iIndex"></param>
		/// <returns></returns>
		public object this[int iIndex]
		{
			get
			{
				if (iIndex >= 0 && iIndex < Count)
				{
					return m_alObjects[iIndex];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Returns the key item by its key/name value
		/// </summary>
		/// <param name="sName"></param>
		/// <returns></returns>
		public object this[string sName]
		{
			get
			{
				int iIndex = m_alNames.IndexOf(sName);
				return this[iIndex];
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Removes item in the collection
		/// </summary>
		/// <param name="iIndex">index to remove</param>
		internal int Remove(int iIndex)
		{
			if (iIndex >= 0 && iIndex < m_alObjects.Count)
				return base.Remove(iIndex);

			return Count;
		}

		/// <summary>
		/// Removes item in the collection
		/// </summary>
		/// <param name="sName">index to remove</param>
		internal int Remove(string sName)
		{
			if (m_alNames.IndexOf(sName) != -1)
				return base.Remove(sName);

			return Count;
		}

		/// <summary>
		/// Adds a name/value pair to the collection
		/// </summary>
		/// <param name="sName">the name (label) of the item</param>
		/// <param name="objValue">the value inserted</param>
		/// <returns>index</returns>
		internal int Add(string sName, object objValue)
		{
			return base.Add(sName, objValue);
		} 
		#endregion

		#region IO Functions
		/// <summary>
		/// Converts to an alternate description
		/// </summary>
		/// <param name="alternate">Alternate desc to use</param>
		public void ToAlternateDesc(AlternateDesc alternate)
		{
			try
			{
				// update the constrained if not..
				if(alternate.AlternateKind != AlternateKind.Constrained)
				{
					alternate.AlternateKind = this.m_Kind;
				}
				// clear existing values
				alternate.Values.Clear();
				// add this as a value pair storage
				RawValueEx rvalPairValue = null;
				for(int i = 0; i<m_alObjects.Count; i++)
				{
					if(m_alObjects[i] != null && m_alObjects[i] != "")
					{
						rvalPairValue = new RawValueEx(m_alNames[i] as string, m_alObjects[i]);
					}
					else
					{
						rvalPairValue = new RawValueEx(m_alNames[i]);
					}
					alternate.Values.Add(rvalPairValue);
				}
			}
			catch(Exception exc)
			{
				Log.Log.FMLog.WriteLogException(exc);
			}
		}

		/// <summary>
		/// Reads item from xmlnode
		/// </summary>
		/// <param name="node">XML node</param>
		/// <returns>true on success</returns>
		public bool Read(XmlNode node)
		{
			try
			{
				// get raw source element which holds all items in a particular grouping..
				if (node.Name.ToLower() == "rawsourceelement")
				{
					// get the id which is the vocabulary name..
					XmlAttribute attrIDs = node.Attributes["ID"];
					// quit
					if(attrIDs == null)
						return false;
					
					m_descriptorPath = DescriptorPath.Create(attrIDs.Value);
					if(m_descriptorPath == null)
						return false;
					
					// get the type..
					attrIDs = node.Attributes["Type"];
					// set type if possible..
					if (attrIDs != null)
					{
						m_Type = (ItemType)Enum.Parse(typeof(ItemType), attrIDs.Value.Trim());
					}
					// get the kind
					attrIDs = node.Attributes["Kind"];
					if(attrIDs != null)
					{
						m_Kind = (AlternateKind)Enum.Parse(typeof(AlternateKind), attrIDs.Value.Trim());
					}
					// read the names and the ids from all
					// alternates listed..
					if(node.HasChildNodes)
					{
						for(int i = 0; i<node.ChildNodes.Count; i++)
						{
							XmlNode childNode = node.ChildNodes[i];
							if(childNode.NodeType != XmlNodeType.Element)
								continue;

							// only alternate elements are read..
							if(childNode.Name.ToLower() != "alternate")
								continue;

							attrIDs = childNode.Attributes["ID"];
							// output id..
							object objId = "";
							if(attrIDs!= null)
							{
								switch(m_Type)
								{
									case ItemType.Int :
										objId = int.Parse(attrIDs.Value);
										break;
									case ItemType.UInt :
										objId = uint.Parse(attrIDs.Value);
										break;
									case ItemType.String :
									default :
										objId = attrIDs.Value;
										break;
								}
							}
							// output lable..
							this.Add(childNode.InnerText, objId);
						}					
					}
				}
				return true;
			}
			catch(Exception exc)
			{
				Log.Log.FMLog.WriteLogException(exc);
				return false;
			}
		}
        
		/// <summary>
		/// Adds item to xml node
		/// </summary>
		/// <param name="xmlDoc">The XML document to use</param>
		/// <param name="itemsNode">The item node to be used</param>
		/// <returns>true on success</returns>
		public bool Save(XmlDocument xmlDoc, XmlNode itemsNode)
		{
			return Save(xmlDoc, itemsNode, true);
		}
		/// <summary>
		/// Adds item to xml node
		/// </summary>
		/// <param name="xmlDoc">The XML document to use</param>
		/// <param name="itemsNode">The item node to be used</param>
		/// <param name="bAppend">Append a new element to the item node, or write into the item node itself</param>
		/// <returns>true on success</returns>
		public bool Save(XmlDocument xmlDoc, XmlNode itemsNode, bool bAppend)
		{
			try
			{
				XmlNode node;
				if(bAppend)
				{
					node = xmlDoc.CreateElement("RawSourceElement");
					itemsNode.AppendChild(node);
					XmlAttribute attrIDs = xmlDoc.CreateAttribute("ID");
					attrIDs.Value = m_descriptorPath.ToString();
					node.Attributes.Append(attrIDs);
				}
				else
				{
					node = itemsNode;
				}
				// the type..
				if(m_Type != ItemType.String)
				{
					XmlAttribute attrType = xmlDoc.CreateAttribute("Type");
					attrType.Value = m_Type.ToString();
					node.Attributes.Append(attrType);
				}
				// the kind..
				if(m_Kind != AlternateKind.Proposed)
				{
					XmlAttribute attrKind = xmlDoc.CreateAttribute("Kind");
					attrKind.Value = m_Kind.ToString();
					node.Attributes.Append(attrKind);
				}
				// for all all..
				for(int i = 0; i< m_alNames.Count; i++)
				{
					XmlNode xmlAltNode = xmlDoc.CreateElement("Alternate");
					if(m_alObjects[i] != null && m_alObjects[i] != "")
					{
						XmlAttribute attrID = xmlDoc.CreateAttribute("ID");
						attrID.Value = m_alObjects[i].ToString();
						xmlAltNode.Attributes.Append(attrID);
					}
					xmlAltNode.InnerText = m_alNames[i] as string;
					node.AppendChild(xmlAltNode);
				}
				return true;
			}
			catch (Exception exc)
			{
				Log.Log.FMLog.WriteLogException(exc);
				return false;
			}
		} 
		#endregion
	}
}
