/*
 * Supplies an entity's local and full path, which root source factories take as input when
 * creating a source.
 */
namespace SelveVia.ScavAPI.Common.Entities
{
    public interface IEntityMetaData
    {
        string LocalPath { get; }
        string FullPath { get; }

    };

}
