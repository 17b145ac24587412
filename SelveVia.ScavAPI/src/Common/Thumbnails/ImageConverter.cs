/*
 * Turns raw image bytes into a thumbnail whose longer side is capped while the aspect ratio is
 * kept. Each CalcThumbnailSize overload ends in the (max, Size) version, and the overloads without
 * a max use the static g_ciThumbnailWidth. The base GetPicture returns null. DefaultImageConverter
 * overrides it and is reached through the static Convert, which uses one private shared instance.
 * Decoding errors are logged and give null.
 */
namespace SelveVia.ScavAPI.Common.Thumbnails
{
	using System;
	using System.Drawing;
	using System.IO;

	public class ImageConverterBase
	{
		// maximal size in pixels of thumbnail's longer side
		static public int g_ciThumbnailWidth = 600;

		// calculating size of thumb, keep proportion
		static public Size	CalcThumbnailSize(Size _actual)
		{
			return CalcThumbnailSize(g_ciThumbnailWidth, _actual);
		}

		static public Size	CalcThumbnailSize(int _actualWidth, int _actualHeight)
		{
			return CalcThumbnailSize(g_ciThumbnailWidth, _actualWidth, _actualHeight);
		}
		
		static public Size	CalcThumbnailSize(int _max, int _actualWidth, int _actualHeight)
		{
			return CalcThumbnailSize(_max, new Size(_actualWidth, _actualHeight));
		}

		static public Size	CalcThumbnailSize(int _max, Size _actual)
		{
			Size	sCalculatedSize = new Size();
			
			try
			{
				double	dFactor;

				// Square images take this branch, so for them the width is compared with the max.
				if(_actual.Width >= _actual.Height)
				{
					if (_actual.Width > _max) 
					{
						sCalculatedSize.Width = _max;
						// For example, 1200x800 with max 600 gives a factor of 2.0 and a result of
						// 600x400; the int cast truncates any fraction.
						dFactor = (double)_actual.Width/(double)_max;
						sCalculatedSize.Height = (int)((double)_actual.Height / dFactor);
					}
					else
					{
						// Images already within the max keep their size and are never enlarged.
						sCalculatedSize.Width = _actual.Width;
						sCalculatedSize.Height = _actual.Height;
					}
				}
				else
				{
					if(_actual.Height > _max)
					{
						sCalculatedSize.Height = _max;
						dFactor = (double)_actual.Height/(double)_max;
						sCalculatedSize.Width= (int)((double)_actual.Width / dFactor);
					}
					else
					{
						sCalculatedSize.Width = _actual.Width;
						sCalculatedSize.Height = _actual.Height;
					}
				}
			}
			catch
			{
				sCalculatedSize.Width	= _actual.Width;
				sCalculatedSize.Height	= _actual.Height;
			}
			return sCalculatedSize;
		}

		/// <summary>
		/// Gets image and create thumbnail on it
		/// </summary>
		public virtual Image GetPicture(byte[] abtData)
		{
			return null;
		} 
	}

	public class DefaultImageConverter
		: ImageConverterBase
	{
		public static Image Convert(byte[] abtData)
		{
			// Every call goes through the single instance held in m_Converter.
			return m_Converter.GetPicture(abtData);
		}

		/// <summary>
		/// The constructor is private, so the static field below holds the only instance.
		/// </summary>
		private DefaultImageConverter(){}
		
		static DefaultImageConverter m_Converter = new DefaultImageConverter();

		/// <summary>
		/// Gets image and create thumbnail on it
		/// </summary>
		public override Image GetPicture(byte[] abtData)
		{
			// Null or empty input returns null before any stream is created.
			if(abtData == null || abtData.Length <= 0)
				return null;

			Stream		sreamImage = new MemoryStream();
			Bitmap		bmpImage = null;


			try
			{
				sreamImage.Write(abtData, 0, abtData.Length);
				// An image that is not a Bitmap makes this cast throw, and the catch below logs it
				// and returns null.
				bmpImage = (Bitmap)Image.FromStream(sreamImage);
				Size	sImageSize = ImageConverterBase.CalcThumbnailSize(bmpImage.Width, bmpImage.Height);

				// GetThumbnailImage returns a new image, so the source bitmap can be disposed in
				// finally while the thumbnail is still returned.
				return bmpImage.GetThumbnailImage(
					sImageSize.Width, sImageSize.Height,
					null, System.IntPtr.Zero
					);
			}
			catch(Exception excp)
			{
				SelveVia.ScavAPI.Log.Log.FMLog.WriteLogException(excp);
				return null;
			}
			finally
			{
				// bmpImage is still null here if decoding failed before it was assigned.
				if(bmpImage != null)
					bmpImage.Dispose();
	
				sreamImage.Close();
				sreamImage = null;
			}
		}

	}
}
