namespace SelveVia.ScavAPI.Properties
{
	using System;
	using System.Xml;
	using SelveVia.ScavAPI.Collections;
	using SelveVia.ScavAPI.Common;
	using SelveVia.ScavAPI.Data;
	using SelveVia.ScavAPI.Log;
	using SelveVia.ScavAPI.Registration;

	/// <summary>
	/// Summary description for CustomProperty.
	/// </summary>
	public class CustomPropertyBase : SonicStringKeyCollection
	{
		protected enum PropertyType
		{
			Int,
			Bool,
			Float,
			String,
			DateTime,
			LangAlt
		};

		protected StructureType m_Structure = null;
		static SonicStringsCollection m_NonOverWrittenProperties = new SonicStringsCollection();
		internal static SonicStringsCollection StaticNonOverWrittenProperties
		{
			get
			{
				if( !m_NonOverWrittenProperties.IsExists("IsReadOnly") )
				{
					m_NonOverWrittenProperties.Add("IsReadOnly");
				}
				return m_NonOverWrittenProperties;
			}
		}

		public SonicStringsCollection NonOverWrittenProperties
		{
			get
			{ 
				return StaticNonOverWrittenProperties;
			}
		}

		public StructureType Structure
		{
			set
			{
				m_Structure = value;
			}
			get
			{
				return m_Structure;
			}
		}

		protected string m_sReference = null;

		public string RefrenceID
		{
			get
			{
				return m_sReference;
			}
		}

		public int Remove( int iIndex )
		{
			if(iIndex >= 0 && iIndex < m_alObjects.Count )
				return base.Remove(iIndex);
			return Count;
		}

		public int Remove(string sName)
		{
			if( m_alNames.IndexOf(sName) != -1 )
				return base.Remove(sName);
			return Count;
		}

		public int Add(string sName, object objValue)
		{
			return base.Add(sName, objValue);
		}

		/// <summary>
		/// Find out what kind of data we are dealing with
		/// </summary>
		protected PropertyType GetPropertyType(object objValue)
		{
			if( objValue != null )
			{
				Type t = objValue.GetType();
				if(t == typeof(bool))
					return PropertyType.Bool;
				if(t == typeof(string))
					return PropertyType.String;
				if(t == typeof(LangAlternates))
					return PropertyType.LangAlt;
				if(t == typeof(int) || t == typeof(long) || t == typeof(sbyte) || t == typeof(byte) || t == typeof(char) || t == typeof(short) || t == typeof(ushort) || t == typeof(uint) || t == typeof(ulong))
					return PropertyType.Int;
				if(t == typeof(float) || t == typeof(double) || t == typeof(decimal) )
					return PropertyType.Float;
				if(t == typeof(DateTime) || t == typeof(DateTimeEx) )
					return PropertyType.DateTime;
			}
			return PropertyType.String;
		}

		public CustomPropertyBase() {}
		public CustomPropertyBase(XmlNode node) : this()
		{
			Read(node);
		}

		/// <summary>
		/// Append Properties to RawSourceElement
		/// </summary>
		public virtual void ToRawSourceElement(IRawValueEx rawSourceItem)
		{
			try
			{
				int i;
				string sName;
				for(i = 0; i < Count; i++)
				{
					sName = (string)m_alNames[i];

					if( m_NonOverWrittenProperties.IsExists(sName) )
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

		public virtual bool Read(XmlNode _node)
		{
			return true;
		}
		public virtual bool Save(XmlDocument _doc, XmlNode _node)
		{
			return true;
		}
	}
}
