using System.Drawing;

using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Common.Entities;
using SelveVia.ScavAPI.Sync;

namespace SelveVia.ScavAPI.Common
{
	#region Interfaces
	public interface IMetadataContributorBase
	{
        bool CanBeParsed(IAbstractSource _source);
        bool CanBeParsed(IAbstractSource _source, out SourceOptions sourceOptions );
        DescriptorPathList GetDescriptionPaths(IAbstractSource _source);
	};

	public interface IScrubMetadataSupport
	{
		/// <summary>
		/// Метод проверят возможность очистки источника метаданных.
		/// Очищает метаданные, если источник найден и он его поддерживает очистку метаданных.
		/// </summary> 
		/// <param name="_source">Источник метаданных. Не должен быть Null.</param>
		/// <param name="_descriptorPath">Метаданные, принадлежащие определенному неймспейсу.</param>
		bool CanScrub(IAbstractSource _source, DescriptorPath _descriptorPath);

		/// <summary>
		/// Метод проверят возможность очистки источника метаданных.
		/// Очищает метаданные, если источник найден и он его поддерживает очистку метаданных.
		/// </summary> 
		/// <param name="_source">Источник метаданных. Не должен быть Null.</param>
		/// <param name="sMetadataGroup">Группа метаданных, пр. IPTC.</param>
		bool CanScrub(IAbstractSource _source, string sMetadataGroup);

		/// <summary>
		/// Метод очищает источник метаданных
		/// Очищает метаданные, если источник найден и он его поддерживает очистку метаданных.
		/// </summary> 
		/// <param name="_source">Источник метаданных. Не должен быть Null.</param>
		/// <param name="_descriptorPath">Метаданные, принадлежащие определенному неймспейсу.</param>
		bool ScrubMetadata(IAbstractSource _source, DescriptorPath _descriptorPath);
		/// <summary>
		/// Метод очищает источник метаданных
		/// Очищает метаданные, если источник найден и он его поддерживает очистку метаданных.
		/// </summary> 
		/// <param name="_source">Источник метаданных. Не должен быть Null.</param>
		/// <param name="_descriptorPathList">Коллекция метаданных, пр. IPTC|XMP|EXIF .</param>
		bool ScrubMetadata(IAbstractSource _source, DescriptorPathList _descriptorPathList);

		/// <summary>
		/// Метод очищает источник метаданных
		/// Очищает метаданные, если источник найден и он его поддерживает очистку метаданных.
		/// </summary> 
		/// <param name="_source">Источник метаданных. Не должен быть Null.</param>
		/// <param name="sMetadataGroup">Коллекция метаданных.</param>
		bool ScrubMetadata(IAbstractSource _source, string sMetadataGroup);

		/// <summary>
		/// Метод очищает источник метаданных
		/// Очищает метаданные, если источник найден и он его поддерживает очистку метаданных.
		/// </summary> 
		/// <param name="_source">Источник метаданных. Не должен быть Null.</param>
		/// <param name="asMetadataGroup">Коллекция метаданных.</param>
		bool ScrubMetadata(IAbstractSource _source, string[] asMetadataGroup);

        /// <summary>
        /// Return True if source type supports scrub metadata
        /// </summary>
        /// <param name="_source"></param>
        /// <returns></returns>
        bool IsScrubSupported(IAbstractSource _source);
	}
	public interface IThumbnailContributor : IMetadataContributorBase
	{
		object[] CreateThumbnails(IAbstractSource source, System.Drawing.Size[] thumbSizes);
        int Priority { get;  }
	}
	#endregion

}
