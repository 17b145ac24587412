namespace SelveVia.ScavAPI.Properties
{
	using System;
	using System.Xml;
	using SelveVia.ScavAPI.Common;
	using SelveVia.ScavAPI.Data;
	using SelveVia.ScavAPI.Log;

	/// <summary>
	/// Summary description for RSEItem.
	/// </summary>
	public class RSEItem : CustomPropertyBase
	{
		DescriptorPath m_descriptorPath = null;
		public DescriptorPath DescriptorPath
		{
			set
			{
				m_descriptorPath = value;
			}
			get
			{
				return m_descriptorPath;
			}
		}

		public RSEItem() {}
		public RSEItem(DescriptorPath descriptorPath) : this()
		{
			m_descriptorPath = descriptorPath;
		}
		public RSEItem(XmlNode node) : this()
		{
			Read(node);
		}

		/// <summary>
		/// Write properties into a vector<RawValue>
		/// </summary>
		public override void ToRawSourceElement(IRawValueEx rawSourceItem)
		{
			try
			{
				int i;
				string sName;

				for(i = 0; i < Count; i++)
				{
					sName = (string)m_alNames[i];

					if( NonOverWrittenProperties.IsExists(sName) )
						continue;

					// Check if property already exists, if so replace
					if( rawSourceItem.Properties.IsExists(sName) )
					{
						rawSourceItem.Properties[sName] = m_alObjects[i];
					}
					else
					{
						rawSourceItem.Properties.Add(sName, m_alObjects[i]);
					}
				}

				if( m_Structure != null )
				{
					if( rawSourceItem.IsStructure )
					{
						RawValueStructure rvs = (RawValueStructure)rawSourceItem.Value;
						if ( rvs != null )
						{
							// At this point we need to go through each entry in our Structure
							// vector and if the item exists in the source element, recursively call RSPv002 ToRawSourceItem
							// This will allow structures within structures within structures within etc
							for( i = 0; i < rvs.Count; i++ )
							{
								int nIndex = m_Structure.IndexOf(rvs.KeyByIndex(i));
								if( nIndex != -1 )
								{
									RawValueEx rvx = rvs[i];
									m_Structure[nIndex].ToRawSourceElement(rvx);
								}
							}
						}
					}
					else
					{
						if( rawSourceItem.IsArray )
						{
							RawValueCollection objCollection = (RawValueCollection)rawSourceItem.Value;
							if( objCollection != null )
							{
								for(int x = 0; x < objCollection.Count; x++)
								{
									RawValueEx rvx = objCollection[x];
									if(rvx.IsStructure)
									{
										RawValueStructure rvs = (RawValueStructure)rvx.Value;
										if ( rvs != null )
										{
											// At this point we need to go through each entry in our Structure
											// vector and if the item exists in the source element, recursively call RSPv002 ToRawSourceItem
											// This will allow structures within structures within structures within etc
											for( i = 0; i < rvs.Count; i++ )
											{
												int nIndex = m_Structure.IndexOf(rvs.KeyByIndex(i));
												if( nIndex != -1 )
												{
													RawValueEx rve = rvs[i];
													m_Structure[nIndex].ToRawSourceElement(rve);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch(Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
			}
		}

		public override bool Read(System.Xml.XmlNode node)
		{
			return Read(node, true);
		}

		public bool Read(System.Xml.XmlNode node, bool bCheckDescriptorPath)
		{
			try
			{
				XmlAttribute objAttrib;

				if( node.Name == "RawSourceElement" || !bCheckDescriptorPath )
				{
					if( bCheckDescriptorPath )
					{
						objAttrib = node.Attributes["ID"];
						if( objAttrib == null )
							return false;
						
						m_descriptorPath = DescriptorPath.Create(objAttrib.Value);
						if( m_descriptorPath == null )
							return false;
					}

					objAttrib = node.Attributes["Reference"];
					if( objAttrib != null )
					{
						m_sReference = objAttrib.Value;
					}
					else
					{
						m_sReference = null;
					}

					// Check child nodes
					if( node.HasChildNodes )
					{
						for(int i = 0; i < node.ChildNodes.Count; i++)
						{
							try
							{
								XmlNode objChild = node.ChildNodes[i];
								// Are we an element
								if( objChild.NodeType == XmlNodeType.Element )
								{
									// Is there an existing vector element
									if(!m_alNames.Contains(objChild.Name))
									{
										// Get the Type if it exists
										PropertyType propType = PropertyType.String;
										objAttrib = objChild.Attributes["Type"];
										if( objAttrib != null )
										{
											propType = (PropertyType)System.Enum.Parse(typeof(PropertyType), objAttrib.Value.Trim());
										}

										// We should now have a Property Type
										object objValue = "";

										switch( propType )
										{
											case PropertyType.Int:
												objValue = int.Parse(objChild.InnerText);
												break;
											case PropertyType.Float:
												objValue = double.Parse(objChild.InnerText, CultureInfoEx.CultureInfo);
												break;
											case PropertyType.Bool:
												objValue = bool.Parse(objChild.InnerText);
												break;
											case PropertyType.DateTime:
												objValue = DateTime.Parse(objChild.InnerText, CultureInfoEx.CultureInfo);
												break;
											case PropertyType.LangAlt:
												objValue = new LangAlternates(objChild);
												break;
											default:
												objValue = objChild.InnerText;
												break;
										}
										Add(objChild.Name, objValue);
									}
								}
							}
							catch(System.Exception exc)
							{
								Log.FMLog.WriteLogException(exc);
							}
						}
					}
				}
				return true;
			}
			catch(System.Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
				return false;
			}
		}

		public override bool Save(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode itemsNode)
		{
			return Save(xmlDoc, itemsNode, true);
		}
		/// <summary>
		/// Save Element into XMLNode
		/// </summary>
		public bool Save(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode itemsNode, bool bAppend)
		{
			try
			{
				XmlNode objNode;
				XmlAttribute objAttrib;

				// If we are appending a new element, then we
				// need to create this RSE region.  If we are
				// not appending, we are reusing the current
				// element
				if( bAppend )
				{
					// Create the RSE Node
					objNode = xmlDoc.CreateElement("RawSourceElement");
					itemsNode.AppendChild(objNode);

					// Create the ID attribute
					objAttrib = xmlDoc.CreateAttribute("ID");
					objAttrib.Value = m_descriptorPath.ToString();
					objNode.Attributes.Append(objAttrib);

					if( m_sReference != null && m_sReference != "" )
					{
						objAttrib = xmlDoc.CreateAttribute("Reference");
						objAttrib.Value = m_sReference;
						objNode.Attributes.Append(objAttrib);
					}
				}
				else
				{
					objNode = itemsNode;
				}

				int i;
				for(i = 0; i < m_alNames.Count; i++)
				{
					string sName = (string)m_alNames[i];
					object objValue = m_alObjects[i];
					PropertyType propType = GetPropertyType(objValue);

					XmlNode objItemNode = xmlDoc.CreateElement(sName);

					// Create type
					objAttrib = xmlDoc.CreateAttribute("Type");
					objAttrib.Value = propType.ToString();
					objItemNode.Attributes.Append(objAttrib);

					string sValue = "";

					switch(propType)
					{
						case PropertyType.Bool:
							sValue = objValue.ToString();
							break;
						case PropertyType.Int:
							sValue = objValue.ToString();
							break;
						case PropertyType.Float:
							sValue = Convert.ToDouble(objValue, CultureInfoEx.CultureInfo).ToString(CultureInfoEx.CultureInfo);
							break;
						case PropertyType.DateTime:
							sValue = ((DateTime)objValue).ToString(CultureInfoEx.CultureInfo);
							break;
						case PropertyType.String:
							if(objValue != null) 
								sValue = (string)objValue;
							break;
						case PropertyType.LangAlt:
							sValue = "";
							if( objValue != null )
							{
								((LangAlternates)(objValue)).Save(xmlDoc, objItemNode);
							}
							break;
					}
					// a language alternative's values are the Item elements LangAlternates.Save appended
					if( propType != PropertyType.LangAlt )
						objItemNode.InnerText = sValue;
					objNode.AppendChild(objItemNode);
				}
				return true;
			}
			catch(System.Exception exc)
			{
				Log.FMLog.WriteLogException(exc);
				return false;
			}
		}
	}
}
