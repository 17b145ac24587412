using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Properties;
using SelveVia.ScavAPI.Tags;

namespace SelveVia.ScavAPI.MMF
{
	/// <summary>
	/// A loaded plug-in: its assembly, its initialized IPluginInitialize(Ex) class, and its source factory and
	/// metadata contributor, through which the host parses, updates and scrubs files.
	/// </summary>
	public class PluginAssembly : IDisposable
	{
		private static readonly Vocabulary.Vocabulary g_Vocabulary = new Vocabulary.Vocabulary();
		private static readonly RSEPropertiesList g_RSEProperties = new RSEPropertiesList();
		private static readonly VirtualInfoElements g_InfoElements = new VirtualInfoElements();

		private string m_sPluginFileName;
		private string m_sMetadataFileName = null;
		private IPluginInitialize m_Initializer;
		private PluginInfo m_PluginInfo;
		private List<Type> m_Types;
		private IAbstractSourceFactory m_SourceFactory;
		private IMetadataContributor m_Contributor;
		private IAbstractSource m_Source = null;

		private PluginAssembly()
		{
		}

		/// <summary>
		/// The alternates (MMFAnalyzer.RSEalternates) the host knows.
		/// </summary>
		public static Vocabulary.Vocabulary Vocabulary
		{
			get { return g_Vocabulary; }
		}

		/// <summary>
		/// The properties (MMFAnalyzer.RSEproperties) the host knows.
		/// </summary>
		public static RSEPropertiesList RSEProperties
		{
			get { return g_RSEProperties; }
		}

		public static VirtualInfoElements InfoElements
		{
			get { return g_InfoElements; }
		}

		/// <summary>
		/// Loads the plug-in DLL and initializes it; null when it is not a plug-in or fails to initialize.
		/// </summary>
		public static PluginAssembly Create(string sFileName)
		{
			try
			{
				PluginAssembly plugin = new PluginAssembly();
				plugin.m_sPluginFileName = Path.GetFullPath(sFileName);
				plugin.m_Types = new List<Type>(Assembly.LoadFrom(plugin.m_sPluginFileName).GetExportedTypes());
				plugin.m_Initializer = (IPluginInitialize)plugin.CreateInstance(typeof(IPluginInitialize));
				if (plugin.m_Initializer == null)
					return null;
				if (plugin.m_Initializer is IPluginInitializeEx)
					((IPluginInitializeEx)plugin.m_Initializer).InitializeEx(out plugin.m_PluginInfo, null);
				else
					plugin.m_Initializer.Initialize(out plugin.m_PluginInfo);
				plugin.m_SourceFactory = (IAbstractSourceFactory)plugin.CreateInstance(typeof(IAbstractSourceFactory));
				plugin.m_Contributor = (IMetadataContributor)plugin.CreateInstance(typeof(IMetadataContributor));
				if (plugin.m_SourceFactory == null || plugin.m_Contributor == null)
				{
					plugin.Dispose();
					return null;
				}
				return plugin;
			}
			catch (Exception e)
			{
				Log.Log.FMLog.WriteLogException(e);
				return null;
			}
		}

		private object CreateInstance(Type tpInterface)
		{
			foreach (Type tp in m_Types)
			{
				if (tpInterface.IsAssignableFrom(tp) && tp.IsClass && !tp.IsAbstract && tp.GetConstructor(Type.EmptyTypes) != null)
					return Activator.CreateInstance(tp);
			}
			return null;
		}

		/// <summary>
		/// Hands the plug-in the parameters of its configuration file, when that file exists:
		/// each &lt;add key="..." value="..."/&gt; element; a key given more than once becomes a list.
		/// </summary>
		public bool LoadParams(string sFileName)
		{
			IPluginInitializeEx initializer = m_Initializer as IPluginInitializeEx;
			if (initializer == null || !File.Exists(sFileName))
				return false;
			try
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.XmlResolver = null;
				xdoc.Load(sFileName);
				PluginParams pluginParams = new PluginParams();
				foreach (XmlElement add in xdoc.SelectNodes("//add[@key]"))
				{
					string sKey = add.GetAttribute("key"), sValue = add.GetAttribute("value");
					object objExisting = pluginParams[sKey];
					if (objExisting == null)
					{
						pluginParams.Add(sKey, sValue);
						continue;
					}
					SonicStringsCollection values = objExisting as SonicStringsCollection;
					if (values == null)
					{
						values = new SonicStringsCollection();
						values.Add((string)objExisting);
						pluginParams[sKey] = values;
					}
					values.Add(sValue);
				}
				initializer.Params = pluginParams;
				return true;
			}
			catch (Exception e)
			{
				Log.Log.FMLog.WriteLogException(e);
				return false;
			}
		}

		public string PluginFileName
		{
			get { return m_sPluginFileName; }
		}

		/// <summary>
		/// The file parsed last.
		/// </summary>
		public string MetadataFileName
		{
			get { return m_sMetadataFileName; }
		}

		public PluginInfo PluginInfo
		{
			get { return m_PluginInfo; }
		}

		public TagInfoCollection Tags
		{
			get { return m_Initializer is IPluginInitializeEx ? ((IPluginInitializeEx)m_Initializer).Tags : null; }
		}

		/// <summary>
		/// The types the plug-in assembly exports.
		/// </summary>
		public List<Type> Types
		{
			get { return m_Types; }
		}

		public FileVersionInfo AssemblyVersion
		{
			get { return FileVersionInfo.GetVersionInfo(m_sPluginFileName); }
		}

		public RawSourceCollectionEx ParseMetadata(string sFileName, DescriptorPathList descriptorPaths)
		{
			return ParseMetadata(sFileName, descriptorPaths, EReturnedItemsType.OnlyExisting);
		}

		/// <summary>
		/// Makes the source of the file through the plug-in's factory and parses it; the file becomes MetadataFileName.
		/// </summary>
		public RawSourceCollectionEx ParseMetadata(string sFileName, DescriptorPathList descriptorPaths, EReturnedItemsType returnedItemsType)
		{
			if (m_Source != null)
				m_Source.Dispose();
			m_sMetadataFileName = sFileName;
			m_Source = m_SourceFactory.CreateFrom(sFileName);
			return m_Contributor.ParseMetadata(m_Source, descriptorPaths, returnedItemsType);
		}

		public RawSourceCollectionEx ParseMetadata()
		{
			return ParseMetadata(m_sMetadataFileName, DescriptorPathList.CreateList());
		}

		public RawSourceCollectionEx ParseMetadata(DescriptorPathList descriptorPaths, EReturnedItemsType returnedItemsType)
		{
			return ParseMetadata(m_sMetadataFileName, descriptorPaths, returnedItemsType);
		}

		public bool UpdateMetadata(RawSourceCollectionEx metadata)
		{
			return UpdateMetadata(metadata, EUpdateType.Modify);
		}

		/// <summary>
		/// Writes the items to the file parsed last.
		/// </summary>
		public bool UpdateMetadata(RawSourceCollectionEx metadata, EUpdateType updateType)
		{
			if (m_Source == null)
				return false;
			return m_Contributor.UpdateMetadata(m_Source, metadata, updateType);
		}

		public bool ShouldCommit
		{
			get { return m_Source is ICommitableSource && ((ICommitableSource)m_Source).IsUpdated; }
		}

		public bool Commit()
		{
			return m_Source is ICommitableSource && ((ICommitableSource)m_Source).Commit();
		}

		/// <summary>
		/// Removes the metadata the descriptor paths name from the file.
		/// </summary>
		public bool ScrubMetadata(string sFileName, DescriptorPathList descriptorPaths)
		{
			using (IAbstractSource source = m_SourceFactory.CreateFrom(sFileName))
				return m_Contributor.ScrubMetadata(source, descriptorPaths);
		}

		public void Dispose()
		{
			if (m_Source != null)
				m_Source.Dispose();
			m_Source = null;
			if (m_SourceFactory != null)
				m_SourceFactory.Dispose();
			m_SourceFactory = null;
			if (m_Initializer != null)
				m_Initializer.UnInitialize();
			m_Initializer = null;
		}
	}
}
