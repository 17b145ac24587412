/*
 * Root sources expose the entity metadata, local and full path, they were created from; the
 * factory creates one from such metadata and takes a read-only flag.
 */
using System;
using System.Xml.XPath;

using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.Exceptions.Common;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Configuration;
using SelveVia.ScavAPI.Tags;

namespace SelveVia.ScavAPI.Common
{
	#region IScavengerRootSource
	public interface IScavengerRootSource : IAbstractSource
    {
        Entities.IEntityMetaData EntityMetaData { get; }
    }

	public interface IScavengerRootSourceFactory : IDisposable
	{
		IScavengerRootSource CreateFrom(Entities.IEntityMetaData entityMetaData, bool readOnly);
	}
	#endregion
}
