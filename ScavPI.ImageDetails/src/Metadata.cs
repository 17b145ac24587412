/*
 * Wraps a native metadata DLL through P/Invoke and adds a small set of value converters.
 * Exiv2Image keeps one native image handle in the inherited m_pPtr. Open sets it and Close
 * releases it. In between, the metadata properties read or replace EXIF, IPTC, ICC and PSIR
 * blocks, which come back as wrapper objects around native pointers. The comment and XMP packet
 * come back as strings. ReadMetadata loads the image's metadata into memory, the properties act on
 * that in-memory copy, and WriteMetadata stores it again. ICCData wraps a native ICC collection
 * and builds lookup by key and by tag as linear scans over its count and indexer. Most members
 * test the handle for zero, catch exceptions, log them through FMLog and return a neutral value
 * such as null, -1, false or amNone. The converters send Extract, Update and Convert into one
 * virtual Convert, which DateTimeConverter overrides to turn colon-separated date-time text into
 * date values and back.
 */
using System;
using System.Globalization;

using System.Runtime.InteropServices;

using FMLog = SelveVia.ScavAPI.Log.Log.FMLog;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Data;
using System.Drawing;

namespace SelveVia.ScavPI.ImageDetails
{
    /// <summary>
    /// Holds at most one open native image at a time; a zero m_pPtr means nothing is open, and each
    /// member checks for that before calling into the DLL, so a closed object or one whose open
    /// failed answers with defaults instead of passing a null handle to native code.
    /// </summary>
    internal class Exiv2Image : Exiv2WrapperBase
    {
        #region Functions

        /// <summary>
        /// Every entry point comes from the same DLL and takes the image handle first; string
        /// parameters are marshaled as ANSI LPStr, so text goes to native code in the system ANSI
        /// code page rather than as UTF-16.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr Image_Open(
            [MarshalAs(UnmanagedType.LPStr)] String sFileName);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_Close(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_ReadMetadata(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_WriteMetadata(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_ClearExifData(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_ClearIptcData(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_ClearXmpPacket(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_ClearXmpData(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_ClearComment(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_ClearMetadata(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_SetComment(
            IntPtr pImage,
            [MarshalAs(UnmanagedType.LPStr)] String lpszComment);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern bool Image_Good(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_WriteXmpFromPacket(
            IntPtr pImage,
            Boolean flag);

        /// <summary>
        /// Native text comes back as a pointer plus a length rather than a managed string; the
        /// getters hand both values to PtrToString from the base class to build the String.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void Image_MimeType(
            IntPtr pImage,
            out IntPtr lpszMimeType,
            out int iLength);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern int Image_PixelWidth(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern int Image_PixelHeight(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_Comment(
            IntPtr pImage,
            out IntPtr lpszComment,
            out int iLength);

        /// <summary>
        /// Both queries take a MetadataId, so each call asks about one metadata kind only;
        /// DoesMetadataExists calls SupportsMetadata once for each kind it checks.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern AccessMode Image_CheckMode(
            IntPtr pImage,
            MetadataId metadataId);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern bool Image_SupportsMetadata(
            IntPtr pImage,
            MetadataId metadataId);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_SetExifData(
            IntPtr pImage,
            IntPtr pExifData);

        /// <summary>
        /// The data getters return raw native pointers; the properties below treat a zero pointer
        /// as no block and otherwise wrap it in a new managed object.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr Image_ExifData(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_XmpPacket(
            IntPtr pImage,
            out IntPtr lpszXmpPacket,
            out int iLength);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_SetXmpPacket(
            IntPtr pImage,
            [MarshalAs(UnmanagedType.LPStr)] String lpszXmpPacket);

        /// <summary>
        /// Takes a second image handle as the source; SetMetadata passes the other Exiv2Image's
        /// Handle here.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_SetMetadata(
            IntPtr pImage,
            IntPtr pSourceImage);
        
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_SetIptcData(
            IntPtr pImage,
            IntPtr pIptcData);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr Image_IptcData(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_SetICCData(
            IntPtr pImage,
            IntPtr pICCData);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr Image_ICCData(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_ClearICCData(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_SetPSIRData(
            IntPtr pImage,
            IntPtr pPSIRData);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr Image_PSIRData(
            IntPtr pImage);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void Image_ClearPSIRData(
            IntPtr pImage);

        #endregion Functions

        #region Constructor

        /// <summary>
        /// Leaves the handle at zero; until Open succeeds, every property returns its default and
        /// every method does nothing.
        /// </summary>
        public Exiv2Image()
        {
        }
        
        /// <summary>
        /// A constructor cannot return Open's bool, so a caller using this overload learns that the
        /// file failed to open only from later results, such as IsGood being false or the
        /// properties returning null or -1.
        /// </summary>
        public Exiv2Image(String sFileName)
            : this()
        {
            Open(sFileName);
        }

        #endregion Constructor

        #region Exiv2 Properties

        /// <summary>
        /// MIME-тип файла
        /// </summary>
        public String MimeType
        {
            get
            {
                IntPtr pMimeType = IntPtr.Zero;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        int nLength;
                        // The native call fills both out parameters; PtrToString builds the string
                        // from the pointer and the length together, so the text does not need to
                        // be null-terminated for this call.
                        Image_MimeType(m_pPtr, out pMimeType, out nLength);
                        return this.PtrToString(pMimeType, nLength);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                // Reached when no image is open or the native call threw; null tells the caller
                // there was no answer, as opposed to an empty MIME string.
                return null;
            }
        }

        /// <summary>
        /// Ширина изображения в пикселах
        /// </summary>
        public int PixelWidth
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        // The native width is returned as is; only the managed fallback below uses
                        // -1.
                        return Image_PixelWidth(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                // -1 marks no image or a failed call, so callers must test for a negative value
                // before using the width, for instance before multiplying width by height.
                return -1;
            }
        }

        /// <summary>
        /// Высота изображения в пикселах
        /// </summary>
        public int PixelHeight
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Image_PixelHeight(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                // Same sentinel as PixelWidth; a caller that checks only one of the two dimensions
                // can still receive -1 from the other.
                return -1;
            }
        }

        /// <summary>
        /// Признак интерпретации файла (состояния)
        /// В случае возникновения ошибки при интерпретации файла данное свойство будет возвращать false.
        /// </summary>
        /// <returns>
        /// true - Все нормально
        /// false - При открытии произошла ошибка интерпретации файла
        /// </returns>
        public Boolean IsGood
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        // False has two causes, no open handle or a native report that the file
                        // could not be interpreted, and callers cannot tell them apart from this
                        // property.
                        return Image_Good(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Текст COMMENT-тега
        /// </summary>
        public String Comment
        {
            get
            {
                IntPtr pComment = IntPtr.Zero;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        int nLength;
                        Image_Comment(m_pPtr, out pComment, out nLength);
                        return this.PtrToString(pComment, nLength);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                return null;
            }
            set
            {
                try
                {
                    // Null removes the comment through Image_ClearComment, while any non-null
                    // string, including an empty one, is written through Image_SetComment, so
                    // assigning "" stores an empty comment instead of removing it.
                    if (value == null)
                    {
                        if (m_pPtr != IntPtr.Zero)
                        {
                            Image_ClearComment(m_pPtr);
                        }
                    }
                    else
                    {
                        if (m_pPtr != IntPtr.Zero)
                        {
                            Image_SetComment(m_pPtr, value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
            }
        }

        /// <summary>
        /// EXIF-данные изображения
        /// </summary>
        public ExifData ExifData
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr pExifData;
                        // Each read asks the native side again and wraps the result in a new
                        // ExifData, so two reads give two distinct wrapper objects around whatever
                        // pointer the DLL returned each time.
                        pExifData = Image_ExifData(m_pPtr);
                        if (pExifData != IntPtr.Zero)
                            return new ExifData(pExifData);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                return null;
            }
            set
            {
                // Null clears the EXIF block, and any other value passes its Handle to the native
                // setter; this setter has no try/catch, so exceptions from the native call or from
                // reading value.Handle reach the caller instead of the log.
                if (value == null)
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        Image_ClearExifData(m_pPtr);
                    }
                }
                else
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        Image_SetExifData(m_pPtr, value.Handle);
                    }
                }
            }
        }

        /// <summary>
        /// IPTC-данные изображения
        /// </summary>
        public IptcData IptcData
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr pIptcData;
                        // Same pattern as ExifData: a zero pointer gives null, and any other
                        // pointer gets a fresh IptcData wrapper on each read.
                        pIptcData = Image_IptcData(m_pPtr);
                        if (pIptcData != IntPtr.Zero)
                            return new IptcData(pIptcData);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                return null;
            }
            set
            {
                // Null clears the IPTC block and a non-null value hands its Handle over; as with
                // ExifData, exceptions from this setter propagate to the caller.
                if (value == null)
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        Image_ClearIptcData(m_pPtr);
                    }
                }
                else
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        Image_SetIptcData(m_pPtr, value.Handle);
                    }
                }
            }
        }

        /// <summary>
        /// ICC-данные изображения
        /// </summary>
        public ICCData ICCData
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr pICCData;
                        // A zero pointer gives null, and any other pointer is adopted by the
                        // ICCData(IntPtr) constructor without creating a new native collection.
                        pICCData = Image_ICCData(m_pPtr);
                        if (pICCData != IntPtr.Zero)
                            return new ICCData(pICCData);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                return null;
            }
            set
            {
                // Null clears the ICC block and a non-null value passes its Handle; exceptions are
                // not caught here.
                if (value == null)
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        Image_ClearICCData(m_pPtr);
                    }
                }
                else
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        Image_SetICCData(m_pPtr, value.Handle);
                    }
                }
            }
        }

        /// <summary>
        /// PSIR-данные изображения
        /// </summary>
        public PSIRData PSIRData
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        // Returns null when the image has no PSIR block or no handle is open;
                        // otherwise it returns a new PSIRData around the pointer.
                        IntPtr pPSIRData = Image_PSIRData(m_pPtr);
                        if (pPSIRData != IntPtr.Zero)
                            return new PSIRData(pPSIRData);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                return null;
            }
            set
            {
                // Null clears the PSIR block and a non-null value hands its Handle over; no
                // exceptions are caught in this setter.
                if (value == null)
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        Image_ClearPSIRData(m_pPtr);
                    }
                }
                else
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        Image_SetPSIRData(m_pPtr, value.Handle);
                    }
                }
            }
        }

        /// <summary>
        /// Текст XMP-пакета
        /// </summary>
        public String XmpPacket
        {
            get
            {
                IntPtr pXmpPacket = IntPtr.Zero;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        int nLength;
                        // The packet text arrives as a pointer and length, and PtrToString turns
                        // the pair into a String, just as for MimeType and Comment.
                        Image_XmpPacket(m_pPtr, out pXmpPacket, out nLength);
                        return this.PtrToString(pXmpPacket, nLength);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                return null;
            }
            set
            {
                try
                {
                    // Null maps to Image_ClearXmpPacket and any other string to
                    // Image_SetXmpPacket, so "" stores an empty packet rather than removing it.
                    if (value == null)
                    {
                        if (m_pPtr != IntPtr.Zero)
                        {
                            Image_ClearXmpPacket(m_pPtr);
                        }
                    }
                    else
                    {
                        if (m_pPtr != IntPtr.Zero)
                        {
                            Image_SetXmpPacket(m_pPtr, value);
                        }
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
            }
        }

        #endregion Properties

        #region Image Methods

        /// <summary>
        /// Closes any open handle first, so reusing the same object for another file does not keep
        /// the earlier native image open; the result is true only when Image_Open gives back a
        /// non-zero handle.
        /// </summary>
        public bool Open(String sFileName)
        {
            try
            {
                Close();
                // If Image_Open throws, m_pPtr keeps the zero value that Close left, and the catch
                // returns false with the object still in the not-open state.
                m_pPtr = Image_Open(sFileName);
                return m_pPtr != IntPtr.Zero;
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Repeated calls are harmless: once the handle is zero, Close skips the native call and
        /// returns true.
        /// </summary>
        public override bool Close()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    Image_Close(m_pPtr);
                    // Zeroing after the native close stops a second Image_Close on the same
                    // pointer and makes later property reads return defaults; if Image_Close
                    // throws, this line is skipped, so the old handle stays in m_pPtr and the
                    // method returns false.
                    m_pPtr = IntPtr.Zero;
                }
                return true;
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Загрузка всех поддерживаемых типов метаданных
        /// </summary>
        public void ReadMetadata()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // Errors are only logged, so a caller cannot tell from this method whether the
                    // load succeeded; the data properties then return null for blocks that were
                    // not loaded.
                    Image_ReadMetadata(m_pPtr);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
        }

        /// <summary>
        /// Сохранение всех метаданных произведенных в памяти
        /// </summary>
        public void WriteMetadata()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // There is no return value, and failures are only logged, so a caller that
                    // must know whether the save worked has to check by other means, such as
                    // reopening the file.
                    Image_WriteMetadata(m_pPtr);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
        }

        /// <summary>
        /// Очистить все данные о метаданных
        /// </summary>
        public void ClearMetadata()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    Image_ClearMetadata(m_pPtr);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
        }

        /// <summary>
        /// Скопировать метаданные из другого изображения
        /// </summary>
        public void SetMetadata(Exiv2Image image)
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // image.Handle is read inside the try, so a null argument raises an exception
                    // that is caught and logged, and nothing is copied.
                    Image_SetMetadata(m_pPtr, image.Handle);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
        }

        #endregion Image Methods

        #region Static functions

        /// <summary>
        /// Opens a temporary image and returns true as soon as SupportsMetadata reports EXIF, IPTC,
        /// ICC or PSIR, checked in that order; ReadMetadata is never called here, so the answer
        /// rests on Image_SupportsMetadata alone, and a file that fails to open, or that throws,
        /// returns false.
        /// </summary>
        public static bool DoesMetadataExists(string sFileName)
        {
            Exiv2Image image = null;
            try
            {
                image = new Exiv2Image();
                if (image.Open(sFileName))
                {
                    if (image.SupportsMetadata(MetadataId.mdExif))
                        return true;
                    if (image.SupportsMetadata(MetadataId.mdIptc))
                        return true;
                    if (image.SupportsMetadata(MetadataId.mdICC))
                        return true;
                    if (image.SupportsMetadata(MetadataId.mdPSIR))
                        return true;
                    return false;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                FMLog.WriteLogException(e);
                return false;
            }
            finally
            {
                // The finally block runs on every path, including the early returns inside the
                // try, so the temporary image is always disposed.
                if (image != null)
                    image.Dispose();
                image = null;
            }
        }

        #endregion

        public AccessMode CheckMode(MetadataId metadataId)
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // The native mode is returned unchanged; amNone below also covers no handle
                    // and a thrown exception, so those cases look the same as a kind that allows
                    // no access.
                    return Image_CheckMode(m_pPtr, metadataId);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
            return AccessMode.amNone;
        }

        public bool SupportsMetadata(MetadataId metadataId)
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // False is returned for an unsupported kind, for a closed image and for a
                    // failed call alike.
                    return Image_SupportsMetadata(m_pPtr, metadataId);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
            return false;
        }
    }

    /// <summary>
    /// Wraps a native ICC collection; it either creates its own through the parameterless
    /// constructor or adopts a pointer, such as the one Exiv2Image.ICCData returns. Key and tag
    /// lookups are built on Count and the indexer.
    /// </summary>
    internal class ICCData : Exiv2WrapperBase
    {
        #region Functions

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr ICCData_Create();

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void ICCData_Close(IntPtr pICCData);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void ICCData_Clear(IntPtr pICCData);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void ICCData_SortByKey(IntPtr pICCData);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void ICCData_SortByTag(IntPtr pICCData);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr ICCData_Get(IntPtr pICCData, int iIndex);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void ICCData_Remove(IntPtr pICCData, int iIndex);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void ICCData_Add(IntPtr pICCData, IntPtr pICCdatum);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern void ICCData_Update(IntPtr pICCData, IntPtr pICCdatum);

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        static extern int ICCData_Count(IntPtr pICCData);

        #endregion Functions

        #region Constructors

        public ICCData ()
        {
            // Creates a new native collection that this wrapper releases through Close.
            m_pPtr = ICCData_Create();
        }

        public ICCData(IntPtr pICCData)
        {
            // Adopts the given pointer without copying; Close later passes that same pointer to
            // ICCData_Close.
            m_pPtr = pICCData;
        }

        #endregion

        #region ICCData Properties

        /// <summary>
        /// Количество метаданных
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return ICCData_Count(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                // -1 for no handle or an error; the IndexOf loops then run zero times, so lookups
                // on a closed collection report not found instead of failing.
                return -1;
            }
        }

        /// <summary>
        /// Выборка метаданных по индексу
        /// </summary>
        public ICCdatum this[int iIndex]
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr pICCdatum;

                        // The index goes to native code without a managed range check; a zero
                        // pointer gives null, and any other pointer gives a new ICCdatum wrapper
                        // on each access, which IndexOf disposes once it has checked it.
                        pICCdatum = ICCData_Get(m_pPtr, iIndex);
                        if (pICCdatum != IntPtr.Zero)
                            return new ICCdatum(pICCdatum);
                    }
                }
                catch (Exception ex)
                {
                    FMLog.WriteLogException(ex);
                }
                return null;
            }
        }

        #endregion

        #region ICCData Methods

        public override bool Close()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    ICCData_Close(m_pPtr);
                    // Zeroing the pointer after ICCData_Close makes Close repeatable and turns
                    // later calls into no-ops; if the native close throws, the pointer is kept and
                    // false is returned.
                    m_pPtr = IntPtr.Zero;
                }
                return true;
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Очистка метаданных
        /// </summary>
        public void Clear()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    ICCData_Clear(m_pPtr);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
        }

        /// <summary>
        /// Сортировка метаданных по ключу 
        /// </summary>
        public void SortByKey()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    ICCData_SortByKey(m_pPtr);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
        }

        /// <summary>
        /// Сортировка метаданных по тегу
        /// </summary>
        public void SortByTag()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    ICCData_SortByTag(m_pPtr);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
        }

        /// <summary>
        /// Добавить метаданные.
        /// ВНИМАНИЕ! Метаданные с таким же ключом не добавляются, а
        /// перезаписываются.
        /// </summary>
        /// <param name="pICCdatum">Метаданные (копия добавляется)</param>
        public void Add(ICCdatum pICCdatum)
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // pICCdatum.Handle is read inside the try, so a null datum is logged instead
                    // of thrown.
                    ICCData_Add(m_pPtr, pICCdatum.Handle);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
        }

        /// <summary>
        /// Добавить или обновить метаданные
        /// </summary>
        /// <param name="pICCdatum">Метаданные</param>
        public void Update(ICCdatum pICCdatum)
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // Like Add, the datum's Handle is passed to native code, and a null argument
                    // ends up only in the log.
                    ICCData_Update(m_pPtr, pICCdatum.Handle);
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
        }

        /// <summary>
        /// Удалить метаданные
        /// </summary>
        /// <param name="pICCdatum">Метаданные для удаления</param>
        /// <returns>
        /// true - данные успешно удалены
        /// false - данные не удалены
        /// </returns>
        public Boolean Remove(ICCdatum pICCdatum)
        {
            // Resolves the datum by its Key, so this removes the first entry whose key matches
            // case-insensitively, which need not be the object passed; this overload has no try,
            // so a null datum throws to the caller.
            return this.Remove(pICCdatum.Key);
        }

        /// <summary>
        /// Удалить метаданные по индексу
        /// </summary>
        /// <param name="iIndex">Индекс метаданных для удаления</param>
        /// <returns>
        /// true - данные успешно удалены
        /// false - данные не удалены
        /// </returns>
        public Boolean Remove(int iIndex)
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // True is returned whenever the native call comes back without throwing; the
                    // index is not checked here, so true means the call ran, not that an entry
                    // existed at that position.
                    ICCData_Remove(m_pPtr, iIndex);
                    return true;
                }
            }
            catch (Exception ex)
            {
                FMLog.WriteLogException(ex);
            }
            return false;
        }

        /// <summary>
        /// Удалить метаданные по ключу
        /// </summary>
        /// <param name="_key">Ключ метаданных для удаления</param>
        /// <returns>
        /// true - данные успешно удалены
        /// false - данные не удалены
        /// </returns>
        public Boolean Remove(String _key)
        {
            // Two steps: a linear IndexOf over every entry, then a native remove at the index
            // found; -1 means no match, and false is returned without a native call.
            int iIndex = this.IndexOf(_key);
            if (iIndex >= 0)
                return this.Remove(iIndex);
            return false;
        }

        /// <summary>
        /// Удалить метаданные по тегу
        /// </summary>
        /// <param name="_tag">Тег метаданных для удаления</param>
        /// <returns>
        /// true - данные успешно удалены
        /// false - данные не удалены (или определены)
        /// </returns>
        public Boolean Remove(ICCTagInfo _tag)
        {
            // Finds the index with the tag overload of IndexOf, which needs both ICCID and TagID
            // to match; only the first matching entry is removed.
            int iIndex = this.IndexOf(_tag);
            if (iIndex >= 0)
                return this.Remove(iIndex);
            return false;
        }

        /// <summary>
        /// Получение метаданных по ключу
        /// </summary>
        /// <param name="_key">Ключ метаданных</param>
        /// <returns>Метаданные</returns>
        public ICCdatum GetByKey(String _key)
        {
            // The result is a new wrapper built by the indexer; a missing key gives null.
            int iIndex = this.IndexOf(_key);
            if (iIndex >= 0)
                return this[iIndex];
            return null;
        }

        /// <summary>
        /// Получение метаданных по тегу
        /// </summary>
        /// <param name="_tag">Тег метаданных</param>
        /// <returns>Метаданные</returns>
        public ICCdatum GetByTag(ICCTagInfo _tag)
        {
            // Returns the first entry whose ICCID and Tag both match, as a new wrapper, or null
            // when there is none.
            int iIndex = this.IndexOf(_tag);
            if (iIndex >= 0)
                return this[iIndex];
            return null;
        }

        /// <summary>
        /// Определяет наличие метаданных по тегу в наборе данных
        /// </summary>
        /// <param name="_tag">Тег для проверки</param>
        /// <returns>
        /// true - метаданные с таким тегом существуют
        /// false - нет таких метаданных
        /// </returns>
        public Boolean IsExists(ICCTagInfo _tag)
        {
            // A closed collection has Count -1, so IndexOf returns -1 and this reports false.
            return this.IndexOf(_tag) != -1;
        }

        /// <summary>
        /// Определяет наличие метаданных по ключу в наборе данных
        /// </summary>
        /// <param name="_key">Ключ для проверки</param>
        /// <returns>
        /// true - метаданные с таким ключом существуют
        /// false - нет таких метаданных
        /// </returns>
        public Boolean IsExists(String _key)
        {
            return this.IndexOf(_key) != -1;
        }

        /// <summary>
        /// Получение индекса метаданных по их тегу в наборе данных
        /// </summary>
        /// <param name="_tag">Тег метаданных</param>
        /// <returns>
        /// -1 - неопределенный тег
        /// >=0 - индекс найденных метаданных
        /// </returns>
        public int IndexOf(ICCTagInfo _tag)
        {
            // Count is read once, before the loop, so entries added during the scan are not
            // visited; for entries (ICCID 1, Tag 5) and (ICCID 1, Tag 7) and a search for (1, 7),
            // index 0 fails on the tag and is disposed, and index 1 matches and returns 1.
            int iCount = this.Count;
            for (int i = 0; i < iCount; i++)
            {
                ICCdatum iccdatum = this[i];
                if (iccdatum.ICCID == _tag.ICCID && iccdatum.Tag == _tag.TagID)
                {
                    // Each wrapper made by the indexer is disposed before the next step or the
                    // return; only the index leaves this method, and the caller fetches the entry
                    // again through this[i].
                    iccdatum.Dispose();
                    return i;
                }
                iccdatum.Dispose();
            }

            return -1;
        }

        /// <summary>
        /// Получение индекса метаданных по их ключу в наборе данных
        /// </summary>
        /// <param name="_key">Ключ метаданных</param>
        /// <returns>
        /// -1 - неопределенный тег
        /// >=0 - индекс найденных метаданных
        /// </returns>
        public int IndexOf(String _key)
        {
            int iCount = this.Count;
            for (int i = 0; i < iCount; i++)
            {
                ICCdatum iccdatum = this[i];
                // Both sides are lowercased with the current culture, so "Foo.Bar" and "foo.bar"
                // match; the first entry that matches wins even if later entries share the key.
                if (iccdatum.Key.ToLower() == _key.ToLower())
                {
                    iccdatum.Dispose();
                    return i;
                }
                iccdatum.Dispose();
            }

            return -1;
        }

        #endregion

    } // class ICCData
}

namespace SelveVia.ScavPI.ImageDetails
{
    /// <summary>
    /// Abstract class for converters.
    /// </summary>
    /// <remarks>
    /// Derived object must know how to convert data to/from string span ( char* ) or byte span ( byte* )
    /// </remarks>
    public class ConverterBase
    {
        #region Construction
        /// <summary>
        /// The constructor is protected, so ConverterBase itself cannot be created with new; only
        /// derived converters such as DateTimeConverter can construct it.
        /// </summary>
        protected ConverterBase()
        {
        }
        #endregion Construction
        #region API
        /// <summary>
        /// Converts piece of raw data to its standard representation / internal type
        /// </summary>
        /// <param name="objValue">Raw value to convert. Expecting either String, char* or byte*</param>
        /// <param name="type">Internal type</param>
        /// <returns>Converted object</returns>
        public Object Extract(Object objValue, out EType type) 
        {
            // Forces the Extract direction whatever the runtime type of objValue is, skipping
            // GetConvertionDirection.
            return Convert(objValue, out type, ConvertDirection.Extract);
        }
        /// <summary>
        /// Converts piece of raw data to its standard representation / internal type
        /// </summary>
        /// <param name="objValue">Raw value to convert. Expecting one of the types returned by Extract method</param>
        /// <param name="type">Internal type</param>
        /// <returns>Converted object</returns>
        public Object Update(Object objValue, out EType type)
        {
            // Forces the Update direction; how much the direction matters depends on the override,
            // since DateTimeConverter branches on the value's type instead.
            return Convert(objValue, out type, ConvertDirection.Update);
        }

        /// <summary>
        /// Converts object automatically based on the type of the object. 
        /// It is slower than the explicit methods
        /// </summary>
        /// <param name="objValue">Value to convert. 
        /// If string, span or pointer - we are converting to frimware rep
        /// if another type - we are converting to its string(or similar) rep</param>
        /// <param name="type">Suggested internal type</param>
        /// <returns>Converted object</returns>
        /// <remarks>
        ///  Uses GetConversionDirection method to determine which conversion to use
        /// </remarks>
        public Object Convert(Object objValue, out EType type)
        {
            // Picks the direction from GetConvertionDirection; with the base implementation this
            // is always Auto.
            return Convert(objValue, out type, GetConvertionDirection(objValue));
        }
        #endregion
        #region Abstract & Virtual
        /// <summary>
        /// Determines direction of conversion
        /// </summary>
        /// <param name="objValue">Object to analyze</param>
        /// <returns>Direction of conversion</returns>
        /// <remarks>
        /// Defaults to auto. Try derived objects to return true amount of information
        /// </remarks>
        protected virtual ConvertDirection GetConvertionDirection(Object objValue)
        {
            // Auto is also the fallback that derived converters return for values they do not
            // recognise.
            return ConvertDirection.Auto;
        }
        /// <summary>
        /// Core virtual method to override and provide convertion
        /// </summary>
        /// <param name="objValue">object to convert</param>
        /// <param name="type">Suggested type of converted value</param>
        /// <param name="_direction">Direction of conversion</param>
        /// <returns>Converted value</returns>
        protected virtual Object Convert(Object objValue, out EType type, ConvertDirection _direction)
        {
            // The default conversion ignores the direction, returns the value unchanged and labels
            // it typeString; derived converters fall back to this for types they do not handle.
            type = EType.typeString;
            return objValue;
        }
        #endregion Virtual
    }
    /// <summary>
    /// Converts data/time object from/to string.
    /// </summary>
    public class DateTimeConverter : ConverterBase
    {
        #region Construcion
        public DateTimeConverter()
        {
        }
        #endregion

        protected override ConvertDirection GetConvertionDirection(Object objValue)
        {
            // A string is raw text to parse, and DateTime or DateTimeEx values are to be turned
            // into text; anything else falls through to Auto.
            if (objValue is System.String)
                return ConvertDirection.Extract;
            if (objValue is System.DateTime || objValue is DateTimeEx)
                return ConvertDirection.Update;
            return base.GetConvertionDirection(objValue);
        }
        /// <summary>
        /// The branch is chosen by the runtime type of objValue, not by _direction, so Extract
        /// called with a DateTime still formats it as text and Update called with a string still
        /// parses it.
        /// </summary>
        protected override Object Convert(Object objValue, out EType type, ConvertDirection _direction)
        {
            // A new CultureInfo instance is writable, which allows both separators to be set to
            // ':'; the object is built again on every call, so changes stay local to this call.
            DateTimeFormatInfo dtfi = new CultureInfo("en-US").DateTimeFormat;
            dtfi.TimeSeparator = ":";
            dtfi.DateSeparator = ":";
            type = EType.typeString;

            // "F" formats with FullDateTimePattern, so output is a four-digit year, then two-digit
            // month and day joined by colons, a space, and 24-hour hours, minutes and seconds
            // joined by colons.
            dtfi.FullDateTimePattern = "yyyy:MM:dd HH:mm:ss";
            if (objValue is System.String)
            {
                String s = (String)objValue;
                // The pattern is registered on DateTimeEx.CustomFormats, a member of the type
                // rather than of this converter, so it persists after this call; the IsExists
                // check keeps repeated string conversions from adding it again.
                if (!DateTimeEx.CustomFormats.IsExists(dtfi.FullDateTimePattern))
                {
                    DateTimeEx.CustomFormats.Add(dtfi.FullDateTimePattern);
                }
                // The type is set to typeDateTime before parsing; if DateTimeEx.Parse throws,
                // nothing here catches it and the exception reaches the caller.
                type = EType.typeDateTime;
                return DateTimeEx.Parse(s);
            }
            if (objValue is System.DateTime)
            {
                System.DateTime dt = (System.DateTime)objValue;
                // Uses the colon-separated pattern set up above, so the text matches the pattern
                // that the string branch registers for parsing.
                return dt.ToString("F", dtfi);
            }
            if (objValue is DateTimeEx)
            {
                // The wrapped DateTime is taken out of the DateTimeEx and formatted the same way
                // as a plain DateTime.
                System.DateTime dt = ((DateTimeEx)objValue).DateTime;
                return dt.ToString("F", dtfi);
            }
            // Any other type passes through the base unchanged and is labelled typeString.
            return base.Convert(objValue, out type, _direction);
        }

    }
    /// <summary>
    /// Converts data to copyright sign if possible
    /// </summary>
    public class CopyrightConverter : ConverterBase
    {
        #region Construction
        public CopyrightConverter()
        {
        }
        #endregion Construction
        protected override Object Convert(Object objValue, out EType type, ConvertDirection _direction)
        {
            // The base call assigns type again and returns the value unchanged, so the result is
            // the input labelled typeString, exactly as ConverterBase would return it.
            type = EType.typeString;
            return base.Convert(objValue, out type, _direction);
        }
    }
}
