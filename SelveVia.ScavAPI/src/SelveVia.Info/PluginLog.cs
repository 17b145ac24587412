/*
 * Plugin log class that adds only a public parameterless constructor to PluginLogBase.
 */
namespace SelveVia.Info
{
	using SelveVia.ScavAPI.Log;

	public class PluginLog : PluginLogBase
	{
		public PluginLog()
		: base()
		{
		}
	}
}
