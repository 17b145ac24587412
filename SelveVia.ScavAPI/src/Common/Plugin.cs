using System;

namespace SelveVia.ScavAPI.Common
{
	using SelveVia.ScavAPI.Collections;

	public class PluginInfo  
	{
		/// <summary>
		/// Plugin's real name
		/// </summary>
		public string	title;

		/// <summary>
		/// Plugin's GUID, which defines plugin unique in system
		/// </summary>
		public string	guid;

		/// <summary>
		/// Plugin's version as string
		/// </summary>
		public string	version;
		
		/// <summary>
		/// Paths for templates which are required by plugin
		/// </summary>
		public DescriptorPathList	descriptorPaths;

		/// <summary>
		/// If plugin were in system with error, there will be keeped error string
		/// </summary>
		public string	failureDescription;
		
		/// <summary>
		/// Plugins custom options
		/// </summary>
		public EPluginOptions	PluginOptions;
	}

	/// <summary>
	/// Descendant of PluginInfo class.
	/// </summary>
	public class PluginInfoEx : PluginInfo
	{
		/// <summary>
		/// This class contain names for plugin scan options (flags).
		/// </summary>
		private class PreDefinedProperties
		{
			public static string IsVirtual = "IsVirtual";
		}

		/// <summary>
		/// Holds additional properties.
		/// </summary>
		private	SonicStringKeyCollection	m_aProperties = new SonicStringKeyCollection();

		/// <summary>
		/// Name to object map, holds additional properties
		/// </summary>
		public SonicStringKeyCollection Properties
		{
			get
			{
				return m_aProperties;
			}
		}

		/// <summary>
		/// This plugin support virtual sources with differrent offsets of item. In other words
		/// it's possible open one source several times with difference offsets.
		/// </summary>
		public bool IsVirtual
		{
			get
			{
				return (bool)GetProperty(
					PluginInfoEx.PreDefinedProperties.IsVirtual, false);
			}
			set
			{
				SetProperty(
					PluginInfoEx.PreDefinedProperties.IsVirtual, value);
			}
		}

		protected object GetProperty(
			string sName
			)
		{
			return GetProperty(sName, null);
		}
		
		protected object GetProperty(
			string sName,
			object objDefault
			)
		{
			if(!(m_aProperties.IndexOf(sName) == -1))
			{
				return m_aProperties[sName];
			}
			return objDefault;
		}

		protected void SetProperty(
			string sName,
			object objValue
			)
		{
			SetProperty(sName, objValue, true);
		}

		protected void SetProperty(
			string sName,
			object objValue,
			bool bShouldReplace
			)
		{
			if(!(m_aProperties.IndexOf(sName) == -1))
			{
				if(objValue == null)
				{
					m_aProperties.Remove(sName);
				}
				else
				{
					if(bShouldReplace)
					{
						m_aProperties.Replace(sName, objValue);
					}
				}
			}
			else
			{
				if(objValue != null)
				{
					m_aProperties.Add(sName, objValue);
				}
			}
		}
	}
}
