using System.IO;

namespace SelveVia.ScavAPI.Common
{
	/// <summary>
	/// A metadata source that is a file on disk.
	/// </summary>
	public class AbstractDataSourceBase : IAbstractSource
	{
		protected string m_sFileName = null;

		public AbstractDataSourceBase()
		{
		}

		public AbstractDataSourceBase(string sFileName)
			: this()
		{
			m_sFileName = sFileName;
		}

		public virtual bool IsExists
		{
			get { return m_sFileName != null && File.Exists(m_sFileName); }
		}

		public string FileName
		{
			get { return m_sFileName; }
		}

		public virtual void Dispose()
		{
		}
	}
}
