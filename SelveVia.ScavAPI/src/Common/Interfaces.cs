/*
 * Contracts for metadata sources. A source reports its file name and whether it exists, and
 * factories build sources from a file name or from another source. Committable sources track open
 * and updated state and expose Commit, and virtual sources expose a settable metadata collection.
 */
using System;

using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.Sync;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Common.Entities;
using SelveVia.ScavAPI.Configuration;

namespace SelveVia.ScavAPI.Common
{
	#region Common interfaces (not attached to plugins derivatives)
	
	public interface IContributorCallBack
	{
		/// <summary>
		/// bCancel is an out parameter, so every implementation must assign it before returning.
		/// </summary>
		void ContributorCallBack(string sTerm, RawSourceElementEx rawItem, EUpdateType updateAction, bool bError, out bool bCancel);
	}

	public enum EReturnedItemsType
	{
		OnlyExisting,
		IncludingNullable,
		OnlyWellKnownItems
	}

	public enum EUpdateType
	{
		Modify,
		Remove,
		Add
	}

	public interface ISourceOptions
	{
		SourceOptions GetOptions();
	};

	public interface IAbstractSource : IDisposable
	{
		bool IsExists { get; }
		string FileName { get; }
	}

	public interface IAbstractSourceFactory : IDisposable
	{
		IAbstractSource CreateFrom(IAbstractSource Source);
		IAbstractSource CreateFrom(string sFileName);
	}

	public interface ICommitableSource : IAbstractSource
	{
		bool IsOpened { get; }
		bool IsUpdated { get; set; }
		bool CommitOnClose { get; set; }
		bool Commit();
	}

	public interface IVirtualSource : IAbstractSource
	{
		bool IsVirtual { get; }
		RawSourceCollectionEx SourceMetadata { get; set; }
	}
	#endregion
}
