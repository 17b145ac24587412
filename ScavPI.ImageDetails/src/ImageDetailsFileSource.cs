/*
 * Reads an image file once, when the object is built, and keeps its pixel width, height and a JPEG
 * thumbnail held in memory. The properties and GetValue serve these stored values by name, GetTags
 * describes the same three values as tags, and Dispose frees the thumbnail stream before the base
 * cleanup. Any exception while loading is swallowed, so width and height stay -1 and there is no
 * thumbnail.
 */
using System;

using System.IO;
using System.Drawing;

using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Common;

using SelveVia.ScavAPI.Tags;
using SelveVia.ScavAPI.Common.Thumbnails;

namespace SelveVia.ScavPI.ImageDetails
{
	public class ImageDetailsFileSource : AbstractDataSourceBase
	{
		/// <summary>
		/// -1 means the dimensions were never read because loading failed.
		/// </summary>
		private int m_iWidth		= -1;
		private int m_iHeight		= -1;
		private Stream m_Thumbnail  = null;

		public ImageDetailsFileSource(string sFileName)
            : base(sFileName)
		{
			Image image = null;
			Image imageThumbnail = null;
			try
			{
				image = Image.FromFile(sFileName);
				m_iWidth = image.Width;
				m_iHeight = image.Height;

				Size sz = ImageConverterBase.CalcThumbnailSize(m_iWidth, m_iHeight);

				imageThumbnail = image.GetThumbnailImage(sz.Width, sz.Height, null, IntPtr.Zero);
				if (imageThumbnail != null)
				{
					this.m_Thumbnail = new MemoryStream();
					imageThumbnail.Save(this.m_Thumbnail, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Both GDI+ images are freed here whether or not loading succeeded; only the
				// encoded stream lives past the constructor.
				if (image != null)
				{
					image.Dispose();
					image = null;
				}

				if (imageThumbnail != null)
				{
					imageThumbnail.Dispose();
					imageThumbnail = null;
				}
			}
		}

        public int Width { get { return m_iWidth; } }
        public int Height { get { return m_iHeight; } }
        public RawValueThumbnail Thumbnail
        {
            get
            {
                if (m_Thumbnail != null)
                {
                    // Each get copies the whole stream into a new array, rewinding to 0 first
                    // because Save leaves the position at the end.
                    byte[] arThumbData = new byte[m_Thumbnail.Length];
                    m_Thumbnail.Position = 0;
                    m_Thumbnail.Read(arThumbData, 0, arThumbData.Length);
                    return (new SelveVia.ScavAPI.Data.RawValueThumbnail(arThumbData));
                }
                else
                    return null;
            }
        }

        public object GetValue(string sName)
        {
            // Matching ignores case and outer whitespace, so " Width " finds Width; unknown names
            // give null.
            switch (sName.ToLower().Trim())
            {
                case "width":
                    return Width;
                case "height":
                    return Height;
                case "thumbnail":
                    return Thumbnail;
            }
            return null;
        }

        public override void Dispose()
        {
            // Setting the field to null makes a second Dispose do nothing and makes Thumbnail
            // return null afterwards.
            if (this.m_Thumbnail != null)
            {
                this.m_Thumbnail.Dispose();
                this.m_Thumbnail = null;
            }

            base.Dispose();
        }

        public static TagInfoCollection GetTags()
        {
            TagInfoCollection tags = new TagInfoCollection();
            // The tag names match the GetValue keys once lowercased.
            tags.Add(new TagInfoBase("Image", "Basic", "Width", true, EType.typeNumeric));
            tags.Add(new TagInfoBase("Image", "Basic", "Height", true, EType.typeNumeric));
            tags.Add(new TagInfoBase("Image", "Basic", "Thumbnail", true, EType.typeBinary));
            return tags;
        }
	}
}
