/*
 * Represents a data source with no backing file. The file name is cleared on construction, and the
 * source always reports that it exists and is virtual. Its content is a metadata collection
 * supplied through the constructor or the SourceMetadata property.
 */
using SelveVia.ScavAPI.Data;

namespace SelveVia.ScavAPI.Common
{
	public class VirtualDataSourceBase : AbstractDataSourceBase, IVirtualSource
	{
		#region Protected properties
		/// <summary>
		/// Metadata
		/// </summary>
		protected RawSourceCollectionEx	m_Metadata = null;

		public VirtualDataSourceBase():base()
		{
			m_sFileName = null;
		}

		public VirtualDataSourceBase(RawSourceCollectionEx	metadata):this()
		{
			m_Metadata = metadata;
		}
		#endregion

		#region Overriden properties
		public override bool IsExists
		{
			get
			{
				// Existence is reported unconditionally, because no file is checked.
				return true;
			}
		}
		#endregion

		#region IVirtualSource Members

		/// <summary>
		/// Checks does the source virtual
		/// </summary>
		public bool	IsVirtual
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Metadata of the souce file.
		/// </summary>
		public RawSourceCollectionEx SourceMetadata
		{
			get
			{
				// Returns null when the parameterless constructor was used and nothing was
				// assigned since.
				return m_Metadata;
			}
			set
			{
				m_Metadata = value;
			}
		}

		#endregion
	}
}
