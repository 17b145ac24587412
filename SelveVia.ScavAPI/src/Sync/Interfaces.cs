/*
 * Plugin synchronization contracts. ParseMetadata takes a source, descriptor paths and a
 * returned-items filter and fills a collection passed by ref, UpdateMetadata applies a collection
 * to a target for a given update type, and ISynchronizationSupport exposes the synchronizer.
 */
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Common;

namespace SelveVia.ScavAPI.Sync
{
	#region IPluginSynchronization
	public interface IPluginSynchronization
	{
		bool IsLocked { get; }
		void ParseMetadata(ref RawSourceCollectionEx metadata, IMetadataContributor contributor, IAbstractSource source, DescriptorPathList descriptorPaths, EReturnedItemsType ReturnedItemsType);
		bool UpdateMetadata(IMetadataContributor contributor, IAbstractSource target, ref RawSourceCollectionEx metadata, EUpdateType updatetype);
	}
	#endregion
	#region ISynchronizationSupport
	public interface ISynchronizationSupport
	{
		bool IsSynchronizationSupported { get;}
		IPluginSynchronization PluginSync { set; get; }
	}
	#endregion
}
