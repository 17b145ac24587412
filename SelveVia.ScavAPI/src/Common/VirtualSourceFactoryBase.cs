namespace SelveVia.ScavAPI.Common
{
	using System;
	using SelveVia.ScavAPI.Common;

	/// <summary>
	/// Descendant of IAbstractSourceFactory interface. Is base implementation of
	/// factory for create objects implement IVirtalSource interface.
	/// </summary>
	public class VirtualSourceFactoryBase : IAbstractSourceFactory, IDisposable
	{
		#region IAbstractSourceFactory Members

		public virtual IAbstractSource CreateFrom(IAbstractSource Source)
		{
			return new VirtualDataSourceBase();
		}

		public virtual IAbstractSource CreateFrom(string sFileName)
		{
			return new VirtualDataSourceBase();
		}

		#endregion

		#region IDisposable Members

		public virtual void Dispose()
		{
		}

		#endregion
	}
}
