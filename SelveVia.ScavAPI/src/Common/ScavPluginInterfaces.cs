using System.Runtime.InteropServices;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Sync;
using SelveVia.ScavAPI.Tags;

namespace SelveVia.ScavAPI.Common
{
	#region IPluginInitialize

	public interface IPluginInitialize
	{
		void Initialize(out PluginInfo pluginInfo);
		void UnInitialize();    
	}

	/// <summary>
	/// Extended plugin initialize interface. Provides access to plugin details, supported formats, extensions
	/// and user's defined params for plugin.
	/// </summary>
	[ComVisible(false)]
	
	public interface IPluginInitializeEx : IPluginInitialize
	{
		/// <summary>
		/// Returns collection of custom tags supported by plugin.
		/// </summary>
		TagInfoCollection Tags { get; }
		/// <summary>
		/// Returns collection of custom file formats names supported by plugin.
		/// </summary>
		string[] FileFormatNames { get; }
		string[] FileExtensions { get; }
		PluginParams Params { set; get; }


		SonicStringsCollection SupportedParams { get; }
		/// <summary>
		/// Extended initialization function. Called by Scavenger before parsing of metadata.
		/// </summary>
		/// <param name="pluginInfo">Returning plugin info structure</param>
		/// <param name="pluginParams">User's input params for initialization plug-in</param>
		void InitializeEx(out PluginInfo pluginInfo, PluginParams pluginParams);
	}
	#endregion
}
