/*
 * Base class for metadata plug-ins. Its public ParseMetadata, UpdateMetadata and ScrubMetadata
 * overloads all funnel into a few virtual hooks (GetMetadata, Modify/Add/RemoveMetadata, the list
 * form of ScrubMetadata) that subclasses override; the defaults here return null or false. When
 * async support was given at construction and a callback has been set through SetCallBack, parse
 * and update calls are packed into settings objects and run on a new thread through ThreadProc,
 * returning at once. Otherwise they run inline, passing through the optional synchronization
 * object when it is not locked. The option flags decide which update kinds may run on either path.
 */
using System;
using System.IO;
using System.Threading;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Sync;


namespace SelveVia.ScavAPI.Common
{
	public class MetaDataContributorBase:IMetadataContributorAsync
	{
		#region Private classes
		/// <summary>
		/// Carries a call's arguments to the worker thread, since ParameterizedThreadStart hands
		/// over a single object.
		/// </summary>
		internal class ThreadSettings
		{
			public MetaDataContributorBase	_Contributor = null;
			public IAbstractSource			_Source = null;
			public IContributorCallBack		_ContributorCallBack = null;

			public ThreadSettings(MetaDataContributorBase	contributor, IAbstractSource	source, IContributorCallBack contributorCallBack)
			{
				_Contributor = contributor;
				_ContributorCallBack = contributorCallBack;
				_Source = source;
			}
		}

		/// <summary>
		/// Adds the parse arguments; ThreadProc recognises a get request by this type.
		/// </summary>
		internal class ThreadGetMetadataSettings:ThreadSettings
		{
			public DescriptorPathList		_DescriptorPaths = null;
			public EReturnedItemsType		_ReturnedItemsType = EReturnedItemsType.OnlyExisting;

			public ThreadGetMetadataSettings(MetaDataContributorBase	contributor, IAbstractSource	source, DescriptorPathList	descriptorPaths, EReturnedItemsType ReturnedItemsType, IContributorCallBack contributorCallBack):base(contributor, source, contributorCallBack)
			{
				_DescriptorPaths = descriptorPaths;
				_ReturnedItemsType = ReturnedItemsType;
			}
		}

		/// <summary>
		/// Adds the update arguments; ThreadProc recognises an update request by this type and
		/// dispatches on _UpdateType.
		/// </summary>
		internal class ThreadUpdateMetadataSettings:ThreadSettings
		{
			public RawSourceCollectionEx		_Metadata = null;
			public EUpdateType		_UpdateType = EUpdateType.Modify;

			public ThreadUpdateMetadataSettings(MetaDataContributorBase	contributor, IAbstractSource	source, RawSourceCollectionEx	metadata, EUpdateType updatetype, IContributorCallBack contributorCallBack):base(contributor, source, contributorCallBack)
			{
				_Metadata = metadata;
				_UpdateType = updatetype;
			}
		}
		#endregion

		#region Protected members

		/// <summary>
		/// Tested bitwise as UInt16 before each update kind; a missing bit makes that kind do
		/// nothing.
		/// </summary>
		protected	EPluginOptions	m_PluginOptions = EPluginOptions.Default;
		/// <summary>
		/// A non-null value makes IsAsync true; it is set only through SetCallBack.
		/// </summary>
		protected	IContributorCallBack	m_ContributorCallBack = null;
		protected	bool	m_bIsAsyncSupports = false;
		/// <summary>
		/// Optional; it is consulted only on the synchronous paths of ParseMetadata and
		/// UpdateMetadata.
		/// </summary>
		protected	IPluginSynchronization	m_pIPluginSync = null;
		#endregion

		#region Constructor/Destructor
		protected MetaDataContributorBase(EPluginOptions pluginOptions)
		{
			m_PluginOptions = pluginOptions;
		}

		protected MetaDataContributorBase(EPluginOptions pluginOptions, bool bIsAsyncSupports):this(pluginOptions)
		{
			m_bIsAsyncSupports = bIsAsyncSupports;
		}

		protected MetaDataContributorBase(EPluginOptions pluginOptions, IPluginSynchronization pIPluginSync):this(pluginOptions)
		{
			m_pIPluginSync = pIPluginSync;
		}

		protected MetaDataContributorBase(EPluginOptions pluginOptions, bool bIsAsyncSupports, IPluginSynchronization pIPluginSync):this(pluginOptions, bIsAsyncSupports)
		{
			m_pIPluginSync = pIPluginSync;
		}

		#endregion

		#region Private functions
		/// <summary>
		/// Runs on the worker thread. The collection returned by GetMetadata is not kept here, so
		/// results reach the caller only through the callback passed along. The synchronization
		/// object is not consulted on this path.
		/// </summary>
		private void ThreadProc(Object threadSettings) 
		{
			try
			{
				if(threadSettings is ThreadGetMetadataSettings)
				{
					ThreadGetMetadataSettings	tgms = (ThreadGetMetadataSettings)threadSettings;
					tgms._Contributor.GetMetadata(tgms._Source, tgms._DescriptorPaths, tgms._ReturnedItemsType, tgms._ContributorCallBack);
				}
				// The two settings types are siblings, so at most one of these branches runs for a
				// given object.
				if(threadSettings is ThreadUpdateMetadataSettings)
				{
					ThreadUpdateMetadataSettings	tums = (ThreadUpdateMetadataSettings)threadSettings;
					switch(tums._UpdateType)
					{
						case EUpdateType.Modify:
							// For example, with options that include the AllowModify bit the AND
							// is non-zero and the hook runs; without it the request is dropped
							// with no report.
							if(((UInt16)m_PluginOptions & (UInt16)EPluginOptions.AllowModify) > 0)
								tums._Contributor.ModifyMetadata(tums._Source, tums._Metadata, tums._ContributorCallBack);
							break;
						case EUpdateType.Add:
							if(((UInt16)m_PluginOptions & (UInt16)EPluginOptions.AllowAddValue) > 0)
								tums._Contributor.AddMetadata(tums._Source, tums._Metadata, tums._ContributorCallBack);
							break;
						case EUpdateType.Remove:
							if(((UInt16)m_PluginOptions & (UInt16)EPluginOptions.AllowRemoveValues) > 0)
								tums._Contributor.RemoveMetadata(tums._Source, tums._Metadata, tums._ContributorCallBack);
							break;
					}
				}
			}
			catch
			{
			}
		}
		#endregion

		#region Overriden functions
		/// <summary>
		/// Default hooks report failure; a subclass overrides the kinds it supports.
		/// </summary>
		public virtual bool ModifyMetadata(IAbstractSource target, RawSourceCollectionEx metadata, IContributorCallBack contributorCallBack)
		{
			return false;
		}

		public virtual bool AddMetadata(IAbstractSource target, RawSourceCollectionEx metadata, IContributorCallBack contributorCallBack)
		{
			return false;
		}

		public virtual bool RemoveMetadata(IAbstractSource target, RawSourceCollectionEx metadata, IContributorCallBack contributorCallBack)
		{
			return false;
		}

		/// <summary>
		/// Returns null by default, which also makes the synchronous ParseMetadata skip the
		/// synchronization step.
		/// </summary>
		public virtual RawSourceCollectionEx GetMetadata(IAbstractSource source, DescriptorPathList descriptorPaths, EReturnedItemsType ReturnedItemsType, IContributorCallBack contributorCallBack)
		{
			return null;
		}

		/// <summary>
		/// Each short overload fills in OnlyExisting and/or a null path list and forwards to the
		/// full overload.
		/// </summary>
		public RawSourceCollectionEx ParseMetadata(IAbstractSource source)
		{
			return ParseMetadata(source, (DescriptorPathList)null, EReturnedItemsType.OnlyExisting);
		}

		public RawSourceCollectionEx ParseMetadata(IAbstractSource source, string[] descriptorPaths)
		{
			return ParseMetadata(source, new DescriptorPathList(descriptorPaths), EReturnedItemsType.OnlyExisting);
		}

		public RawSourceCollectionEx ParseMetadata(IAbstractSource source, DescriptorPathList descriptorPaths)
		{
			return ParseMetadata(source, descriptorPaths, EReturnedItemsType.OnlyExisting);
		}

		public RawSourceCollectionEx ParseMetadata(IAbstractSource source, EReturnedItemsType ReturnedItemsType)
		{
			return ParseMetadata(source, (DescriptorPathList)null, ReturnedItemsType);
		}

		public RawSourceCollectionEx ParseMetadata(IAbstractSource source, string[] descriptorPaths, EReturnedItemsType ReturnedItemsType)
		{
			return ParseMetadata(source, new DescriptorPathList(descriptorPaths), ReturnedItemsType);
		}

		/// <summary>
		/// The callback is captured when the thread is created, so a later SetCallBack does not
		/// affect a running call.
		/// </summary>
		public RawSourceCollectionEx ParseMetadata(IAbstractSource source, DescriptorPathList descriptorPaths, EReturnedItemsType ReturnedItemsType)
		{
			if(IsAsync && m_bIsAsyncSupports)
			{
				ThreadGetMetadataSettings	tgms = new ThreadGetMetadataSettings(this, source, descriptorPaths, ReturnedItemsType, this.m_ContributorCallBack);
				Thread                      t = new Thread(new ParameterizedThreadStart(ThreadProc));
				t.Start(tgms);
				// In async mode the caller always gets null; the data arrives only through the
				// callback.
				return null;
			}
			else
			{
				// A null callback marks the inline call as synchronous to the hook.
				RawSourceCollectionEx	md = GetMetadata(source, descriptorPaths, ReturnedItemsType, null);
				if(m_pIPluginSync != null && !m_pIPluginSync.IsLocked && md != null)
				{
					// The synchronization object may replace md through the ref parameter; it is
					// skipped when it is locked or md is null.
					m_pIPluginSync.ParseMetadata(ref md, this, source, descriptorPaths, ReturnedItemsType);
				}
				return md;
			}
		}

		public bool	UpdateMetadata(IAbstractSource target, RawSourceCollectionEx	metadata)
		{
			return UpdateMetadata(target, metadata, EUpdateType.Modify);
		}

		/// <summary>
		/// Mirrors ThreadProc's dispatch, but inline and with the synchronization step first.
		/// </summary>
		public bool	UpdateMetadata(IAbstractSource target, RawSourceCollectionEx	metadata, EUpdateType updatetype)
		{
			if(IsAsync && m_bIsAsyncSupports)
			{
				ThreadUpdateMetadataSettings	tums = new ThreadUpdateMetadataSettings(this, target, metadata, updatetype, this.m_ContributorCallBack);
				Thread                      t = new Thread(new ParameterizedThreadStart(ThreadProc));
				t.Start(tums);
				// True only means the thread was started, not that the update succeeded.
				return true;
			}
			else
			{
				if(m_pIPluginSync != null && !m_pIPluginSync.IsLocked && metadata != null)
				{
					// The synchronization object can veto the update by returning false, and may
					// replace metadata through ref before the hook sees it.
					if(!m_pIPluginSync.UpdateMetadata(this, target, ref metadata, updatetype))
						return false;
				}
				switch(updatetype)
				{
					case EUpdateType.Modify:
						if(((UInt16)m_PluginOptions & (UInt16)EPluginOptions.AllowModify) > 0)
							return ModifyMetadata(target, metadata, null);
						return false;
					case EUpdateType.Add:
						if(((UInt16)m_PluginOptions & (UInt16)EPluginOptions.AllowAddValue) > 0)
							return AddMetadata(target, metadata, null);
						return false;
					case EUpdateType.Remove:
						if(((UInt16)m_PluginOptions & (UInt16)EPluginOptions.AllowRemoveValues) > 0)
							return RemoveMetadata(target, metadata, null);
						return false;
				}
				// Reached for any update type other than the three handled above.
				return false;
			}
		}

		public bool	CanBeParsed(IAbstractSource _source)
		{
			SourceOptions	so;
			// Same check with the reported source options discarded.
			return CanBeParsed(_source, out so);
		}

		public virtual DescriptorPathList GetDescriptionPaths(IAbstractSource _source)
		{
			return DescriptorPathList.CreateList();
		}

		public virtual bool	CanBeParsed(IAbstractSource _source, out SourceOptions sourceOptions)
		{
			sourceOptions = null;
			// By default any source is accepted and no options are reported.
			return true;
		}
		/// <summary>This function checkes plug-in’s support of asinhronious functions</summary>
		/// <value>True if the plug-in has asinhronious functions</value>
		public bool IsAsyncSupports
		{
			get
			{
				return m_bIsAsyncSupports;
			}
		}
		/// <summary>This function checkes plug-in’s asinhronious status</summary>
		/// <value>True if the plug-in is asinhronious</value>
		public bool IsAsync
		{
			get
			{
				// Async mode depends only on a callback being present, so passing null to
				// SetCallBack turns it off again.
				return (this.m_ContributorCallBack != null);
			}
		}

		public void SetCallBack(IContributorCallBack contributorCallBack)
		{
			// Ignored for plug-ins built without async support, so IsAsync stays false for them.
			if(this.m_bIsAsyncSupports)
			{
				this.m_ContributorCallBack = contributorCallBack;
			}
		}

		#endregion

		#region IScrubMetadataSupport implementation
		public virtual bool ScrubMetadata(IAbstractSource _source, DescriptorPathList _descriptorPathList)
		{
			return false;
		}

		public virtual bool CanScrub(IAbstractSource _source, DescriptorPath _descriptorPath)
		{
			return false;
		}

		public virtual bool	IsScrubSupported(IAbstractSource _source)
		{
			return false;
		}

		public bool CanScrub(IAbstractSource _source, string sMetadataGroup)
		{
            DescriptorPath descr = DescriptorPath.Create();
            // Builds a path with only its group set, using the explicit conversion from string.
            descr.MetadataGroup = (PathGroup)sMetadataGroup;
            return CanScrub(_source, descr);
		}

		public bool ScrubMetadata(IAbstractSource _source, DescriptorPath _descriptorPath)
		{
			DescriptorPathList list = new DescriptorPathList();
			// Wrapping the path in a list leaves the list overload as the only scrub hook a
			// subclass has to override.
			list.Add(_descriptorPath);
			return ScrubMetadata(_source, list);
		}

		public bool ScrubMetadata(IAbstractSource _source, string	sMetadataGroup)
		{
            DescriptorPath descr = DescriptorPath.Create();
            descr.MetadataGroup = (PathGroup)sMetadataGroup;
            return ScrubMetadata(_source, descr);
		}

		public bool ScrubMetadata(IAbstractSource _source, string[]	asMetadataGroup)
		{
			DescriptorPathList dpList = new DescriptorPathList();
			// A null array throws here; an empty array passes an empty list to the hook.
			foreach(string s in asMetadataGroup)
			{
				DescriptorPath descr = DescriptorPath.Create();
				descr.MetadataGroup = (PathGroup)s;
				dpList.Add(descr);
			}
			return ScrubMetadata(_source, dpList);
		}
		#endregion
	}
}
