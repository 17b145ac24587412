/*
 * Wraps an existing source as an image-details file source, carrying over only its file name.
 */
using SelveVia.ScavAPI.Common;

namespace SelveVia.ScavPI.ImageDetails
{
    public class ImageDetailsSourceFactory : SourceFactoryBase
    {
        public override IAbstractSource CreateFrom(IAbstractSource Source)
        {
            // A null input returns null instead of throwing, so callers must handle a null result.
            if (Source == null)
                return null;
            return new ImageDetailsFileSource(Source.FileName);
        }
    }
}
