#region Using directives

using System;

using SelveVia.ScavAPI.Log;

#endregion

namespace SelveVia.ScavAPI.Common
{
	/// <summary>
	/// Handles abstraction of sources (used for the common metadata collection)
	/// </summary>
	public class SourceFactoryBase : IAbstractSourceFactory, IDisposable
	{
        #region IAbstractSourceFactory Members

		/// <summary>
		/// this function is shared by all source factories
		/// </summary>
		/// <param name="Source">base source to copy from</param>
		/// <returns></returns>
		public virtual IAbstractSource CreateFrom(IAbstractSource Source)
		{
			if(Source == null)
				return null;
			else
				return new AbstractDataSourceBase(Source.FileName);
		}

		/// <summary>
		/// this function is shared by all source factories
		/// </summary>
		/// <param name="sFileName">base source filename</param>
		/// <returns></returns>
		public IAbstractSource CreateFrom(string sFileName)
		{
			return CreateFrom(new AbstractDataSourceBase(sFileName));
		}
        #endregion
        #region IDisposable Members

		/// <summary>
		/// Implements standard disposing
		/// </summary>
		public virtual void Dispose()
        {
        }

        #endregion
    }
}
