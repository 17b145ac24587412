using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavAPI.MMF
{
	/// <summary>
	/// The host's side of the plug-ins: the logger that Log.FMLog writes to.
	/// </summary>
	public class PluginsCollection
	{
		private static readonly PluginsCollection m_This = new PluginsCollection();
		private ILogMessageEvent m_Logger = null;

		public static PluginsCollection This
		{
			get { return m_This; }
		}

		public ILogMessageEvent Logger
		{
			get { return m_Logger; }
			set { m_Logger = value; }
		}
	}
}
