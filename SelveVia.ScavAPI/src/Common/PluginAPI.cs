/*
 * Base class for plugins that holds their tags, descriptor paths, parameters and an optional
 * synchronizer, and registers each initialized instance in a static table keyed by guid.
 * Initialize runs the overridable InitializePlugin, assigns a guid when none is set, registers the
 * instance and then runs InitializeOptions. UnInitialize removes the registration and calls
 * UnInitializePlugin, and Dispose calls UnInitialize before releasing the descriptor paths. PI
 * looks an instance up by guid, so only one initialized instance per guid can be registered at a
 * time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Tags;
using SelveVia.ScavAPI.Vocabulary;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Log;

using SelveVia.ScavAPI.Sync;
using SelveVia.ScavAPI.Collections;

namespace SelveVia.ScavAPI.Common
{
	public class PIInitializeBase : IPluginInitializeEx, IPluginInitialize, ISynchronizationSupport, IDisposable
	{
		#region Members
		
		// plugin info
        protected SortedList m_slExtensions = new SortedList();
		protected TagInfoCollection m_Tags = new TagInfoCollection();
		protected PluginParams m_aPluginParams = null;
		protected SonicStringsCollection m_SupportedParams = new SonicStringsCollection();
        protected DescriptorPathList m_DescriptorPaths = new DescriptorPathList();
        protected PluginInfoEx m_PluginInfo = new PluginInfoEx();
        protected bool m_bIsInitialized = false;
        protected IPluginSynchronization m_pIPluginSync = null;
        
        // For singleton handling
        private static Hashtable _pi = new Hashtable();
        #endregion
		#region Constructors
		protected PIInitializeBase()
		{
			// PluginInfo and this object share one DescriptorPathList, so paths added later also
			// appear through PluginInfo.
			m_PluginInfo.descriptorPaths = m_DescriptorPaths;
            m_PluginInfo.PluginOptions = EPluginOptions.Default;
		}
        
        #endregion
        #region IPluginInitialize Members
        /// <summary>
        /// DescriptorPathList property. Returns 
        /// <see cref="T:SelveVia.ScavAPI.Common.DescriptorPathList"/> of available metadata
        /// </summary>
        public DescriptorPathList DescriptorPaths
        {
            get { return m_DescriptorPaths; }
        }

		public PluginInfo PluginInfo
		{
            get { return m_PluginInfo ; }
		}

        public bool IsInitialized
        {
            get { return m_bIsInitialized; }
        }
        protected virtual bool InitializePlugin()
        {
            return true;
        }
        protected virtual bool UnInitializePlugin()
        {
            return true;
        }
        protected virtual bool InitializeOptions()
        {
            return true;
        }

		public void Initialize(out PluginInfo pluginInfo)
		{
			pluginInfo = null;
            if (!m_bIsInitialized)
            {
                if (InitializePlugin())
                {
                    // A null or empty guid gets a fresh one in braced form before registration.
                    if ((m_PluginInfo.guid == null) || (m_PluginInfo.guid == "")) m_PluginInfo.guid = "{" + System.Guid.NewGuid().ToString() + "}";
                    // A guid already in the table throws before the flag is set, which leaves this
                    // instance uninitialized.
                    if (_pi.ContainsKey(m_PluginInfo.guid)) throw new Exception("Plugin already loaded");
                    else _pi.Add(m_PluginInfo.guid, this);
                    pluginInfo = m_PluginInfo;
                    m_bIsInitialized = true;
                    // The flag is set before InitializeOptions so that the UnInitialize call below
                    // actually removes the registration; without it, the guid would stay in the
                    // table.
                    bool bRet = InitializeOptions();
                    if (!bRet)
                    {
                        UnInitialize();
                        throw new Exception("Coudn't initialize specified plugin params.");
                    }
                }
                else 
                    throw new Exception(m_PluginInfo.failureDescription);
            }
		}

        public void UnInitialize()
        {
            if (m_bIsInitialized)
            {
                _pi.Remove(m_PluginInfo.guid);
                if (!UnInitializePlugin())
                {
                    throw new Exception(m_PluginInfo.failureDescription);
                }
            }
            m_bIsInitialized = false;
        }
		public virtual void Dispose()
		{
            // Unregistering first keeps the static table from holding a disposed instance;
            // afterwards, DescriptorPaths and PluginInfo return null.
            UnInitialize();
            m_DescriptorPaths.Dispose();
            m_DescriptorPaths = null;
			m_PluginInfo = null;
		}

        /// <summary>
        /// Returns the registered instance for a guid, or null when no instance is initialized
        /// under it.
        /// </summary>
        static public PIInitializeBase  PI(string sGuid)
        {
            if (_pi.ContainsKey(sGuid))
                return (PIInitializeBase) _pi[sGuid];
            else
                return null;
        }

		#endregion
		#region IPluginInitializeEx Members

		public TagInfoCollection Tags
		{
			get { return m_Tags; }
		}

		public string[] FileFormatNames
		{
			get 
			{ 
				if (m_slExtensions.Count > 0)
				{
				}
				return null;
			}
		}
		public string[] FileExtensions
		{
			get 
			{ 
				if (m_slExtensions.Count > 0)
				{
				}
				return null;
			}
		}
        
		public PluginParams Params
		{
			set 
			{ 
				m_aPluginParams = value;
				if (m_bIsInitialized)
				{
					// Replacing params on an initialized plugin reapplies the options, but the
					// result is ignored here, unlike in Initialize.
					InitializeOptions();
				}
			}
			get { return m_aPluginParams; }
		}
		public SonicStringsCollection SupportedParams
		{
			get { return m_SupportedParams; }
		}
		public void InitializeEx(out PluginInfo pluginInfo, PluginParams pluginParams)
		{
			pluginInfo = null;			
			// Params are stored first so InitializeOptions sees them; if the plugin is already
			// initialized, they are only stored and the options are not rerun.
			m_aPluginParams = pluginParams;
			Initialize(out pluginInfo);

        }
		#endregion		
		#region ISynchronizationSupport Members

		public bool IsSynchronizationSupported
		{
			get { return (m_pIPluginSync!=null);}
		}

		public IPluginSynchronization PluginSync
		{
            set { m_pIPluginSync = value; }
			get { return m_pIPluginSync; }
		}
        #endregion
        /// <summary>
        /// Adds one path per tag in the form base+group|namespace|term|. With base "R|", group "G",
        /// namespace "N" and term "T", the path is "R|G|N|T|". The base is joined as given, with no
        /// separator added.
        /// </summary>
        protected void TagCollectionToDescriptorPath(string sBaseString)
		{
			for (int i=0; i<m_Tags.Count; i++)
			{
				TagInfoBase ti = m_Tags[i];
				m_DescriptorPaths.Add(sBaseString + ti.MetadataGroup + "|" +
					ti.MetadataNamespace + "|" + ti.Term + "|");
			}
		}


    }
}
