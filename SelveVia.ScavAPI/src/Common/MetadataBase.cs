using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Common.Entities;
using SelveVia.ScavAPI.Sync;

namespace SelveVia.ScavAPI.Common
{
	#region IMetadataContributor
	/// <summary>
	/// Metadata contributor interface for user's plugins.
	/// </summary>
    public interface IMetadataContributor : IMetadataContributorBase , IScrubMetadataSupport
	{
		RawSourceCollectionEx ParseMetadata(IAbstractSource source);
        RawSourceCollectionEx ParseMetadata(IAbstractSource source, string[] descriptorPaths);
        RawSourceCollectionEx ParseMetadata(IAbstractSource source, DescriptorPathList descriptorPaths);
        RawSourceCollectionEx ParseMetadata(IAbstractSource source, EReturnedItemsType ReturnedItemsType);
        RawSourceCollectionEx ParseMetadata(IAbstractSource source, string[] descriptorPaths, EReturnedItemsType ReturnedItemsType);
        RawSourceCollectionEx ParseMetadata(IAbstractSource source, DescriptorPathList descriptorPaths, EReturnedItemsType ReturnedItemsType);
		
		bool UpdateMetadata(IAbstractSource target, RawSourceCollectionEx metadata);
		bool UpdateMetadata(IAbstractSource target, RawSourceCollectionEx metadata, EUpdateType updatetype);
	}

    /// <summary>
    /// This interface define async contribution. Metadata contributor callback rules:
    /// 1. Provided with source identificate specific metadata (Like as AlternateDesc in metadata).
    /// 2. Plugin can call callback for progress increment.
    /// 3. Callback must be called every 3 minutes.
    /// </summary>
    public interface IMetadataContributorAsync : IMetadataContributor
    {
        bool IsAsync { get; }
        bool IsAsyncSupports { get; }
        void SetCallBack(IContributorCallBack contributorCallBack);
    }

    public interface IFullTextContributor : IMetadataContributorBase
    {
        string ReadFullText(IAbstractSource source);
    }

	#endregion
}
