using System;
using System.IO;
using System.Xml;

namespace SelveVia.ScavAPI.MMF
{
	/// <summary>
	/// The host's info elements file (MMFAnalyzer.InfoElements), kept as the XML document it holds.
	/// </summary>
	public class VirtualInfoElements
	{
		private XmlDocument m_Document = null;

		/// <summary>
		/// Loads the file; false when it is absent or can't be read.
		/// </summary>
		public bool Load(string sFileName)
		{
			if (!File.Exists(sFileName))
				return false;
			try
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.XmlResolver = null;
				xdoc.Load(sFileName);
				m_Document = xdoc;
				return true;
			}
			catch (Exception exc)
			{
				Log.Log.FMLog.WriteLogException(exc);
				return false;
			}
		}
	}
}
