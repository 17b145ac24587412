namespace SelveVia.ScavAPI.Properties
{
	using System;
	using System.Collections;
	using System.Xml;
	using SelveVia.ScavAPI.Collections;
	using SelveVia.ScavAPI.Common;

	/// <summary>
	/// Properties given to metadata items by descriptor path, loaded from RSEpropertiesList XML files
	/// (Items of RawSourceElement elements, as RSEItem reads and saves them).
	/// </summary>
	public class RSEPropertiesList : SonicCollectionBase
	{
		public RSEItem this[int iIndex]
		{
			get { return (RSEItem)m_alObjects[iIndex]; }
		}

		/// <summary>
		/// Adds the items of a properties file; false when it can't be read.
		/// </summary>
		public bool Add(string sFileName)
		{
			try
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.XmlResolver = null;
				xdoc.Load(sFileName);
				XmlNode itemsNode = xdoc.DocumentElement["Items"];
				if (xdoc.DocumentElement.Name.ToLower() != "rsepropertieslist" || itemsNode == null)
					return false;
				foreach (XmlNode node in itemsNode.ChildNodes)
				{
					RSEItem item = new RSEItem();
					if (node.NodeType == XmlNodeType.Element && item.Read(node))
						base.Add(item);
				}
				return true;
			}
			catch (Exception exc)
			{
				Log.Log.FMLog.WriteLogException(exc);
				return false;
			}
		}

		public bool IsPropertiesExists(DescriptorPath descriptorPath)
		{
			return GetAllProperties(descriptorPath).Length > 0;
		}

		/// <summary>
		/// The items whose descriptor path matches this one (wildcards included).
		/// </summary>
		public RSEItem[] GetAllProperties(DescriptorPath descriptorPath)
		{
			ArrayList items = new ArrayList();
			foreach (RSEItem item in m_alObjects)
			{
				if (item.DescriptorPath.IsValid(descriptorPath))
					items.Add(item);
			}
			return (RSEItem[])items.ToArray(typeof(RSEItem));
		}
	}
}
