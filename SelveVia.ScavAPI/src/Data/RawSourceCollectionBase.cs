using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;

namespace SelveVia.ScavAPI.Data
{
	/// <summary>
	/// The metadata items a contributor returns or is given to write.
	/// </summary>
	public class RawSourceCollectionBase : SonicCollectionBase
	{
		private string m_sMetadataGroup = null;
		private string m_sMetadataNamespace = null;

		public RawSourceCollectionBase()
			: base()
		{
		}

		public string MetadataGroup
		{
			get { return m_sMetadataGroup; }
			set { m_sMetadataGroup = value; }
		}

		public string MetadataNamespace
		{
			get { return m_sMetadataNamespace; }
			set { m_sMetadataNamespace = value; }
		}

		public RawSourceElementBase this[int iIndex]
		{
			get { return (RawSourceElementBase)m_alObjects[iIndex]; }
		}

		public int Add(RawSourceElementBase element)
		{
			return base.Add(element);
		}

		/// <summary>
		/// The item with this group, namespace and term, or null.
		/// </summary>
		public RawSourceElementBase Find(string sMetadataGroup, string sMetadataNamespace, string sTerm)
		{
			foreach (RawSourceElementBase element in m_alObjects)
			{
				if (element.MetadataGroup == sMetadataGroup && element.MetadataNamespace == sMetadataNamespace && element.Term == sTerm)
					return element;
			}
			return null;
		}

		/// <summary>
		/// True when an item's group, namespace and term match the descriptor path (wildcards included).
		/// </summary>
		public bool IsExists(DescriptorPath descriptorPath)
		{
			foreach (RawSourceElementBase element in m_alObjects)
			{
				if (DescriptorPath.Create(element.MetadataGroup, element.MetadataNamespace, element.Term) == descriptorPath)
					return true;
			}
			return false;
		}
	}
}
