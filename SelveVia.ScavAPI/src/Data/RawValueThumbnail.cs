/*
 * Adds image support to the byte wrapper. The bytes can come from an array or a Base64 string, and
 * GetPicture turns them into an Image through an optional converter.
 */
using System;
using System.Drawing;
using SelveVia.ScavAPI.Common.Thumbnails;

namespace SelveVia.ScavAPI.Data
{
    /// <summary>
    /// Summary description for RawValueThumbnail.
    /// </summary>
    public class RawValueThumbnail : RawValueBinary
    {
        #region Constructors...

        public RawValueThumbnail()
        {
            // NIL:
        }

        public RawValueThumbnail(byte[] abtData) : base(abtData)
        {
            // NIL:
        }

        public RawValueThumbnail(ImageConverterBase converter)
        {
            m_Converter = converter;
        }

        public RawValueThumbnail(byte[] abtData, ImageConverterBase converter) : base(abtData)
        {
            m_Converter = converter;
        }

        /// <summary>
        /// Convert.FromBase64String returns a new array, which is stored without a further copy.
        /// Text that is not valid Base64 throws FormatException, and null throws
        /// ArgumentNullException.
        /// </summary>
        public RawValueThumbnail(string sBase64String)
        {
            m_abtData = Convert.FromBase64String(sBase64String);
        }

        public RawValueThumbnail(string sBase64String, ImageConverterBase converter)
        {
            m_abtData = Convert.FromBase64String(sBase64String);
            m_Converter = converter;
        }

        #endregion

        #region Public properties...

        public ImageConverterBase Converter
        {
            get { return m_Converter; }
            set { m_Converter = value; }
        }
        #endregion
        #region Private data...

        private ImageConverterBase m_Converter = null;

        #endregion

        /// <summary>
        /// Uses DefaultImageConverter.Convert when no converter was given and the converter's
        /// GetPicture otherwise. Either one receives the bytes as stored, which may be null.
        /// </summary>
        public Image GetPicture()
        {
            if (m_Converter == null)
                return DefaultImageConverter.Convert(m_abtData);
            else
                return m_Converter.GetPicture(m_abtData);
        }
    }
}
