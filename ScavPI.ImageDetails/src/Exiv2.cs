/*
 * Formats metadata values for display and declares the error type, log callback interface and
 * enumerations used around an Exiv2 wrapper. GPSCoordinatesFormatter turns text of up to three
 * space-separated rationals into degrees, minutes and seconds. ICCVersionFormatter joins
 * space-separated digit groups with dots. Both fall back to FormatterBase.ToString or the raw
 * value when the input does not fit, and they log any exception through FMLog rather than
 * rethrowing it. Exiv2Exception and IExiv2LogCallback carry the same category, code, message,
 * details and additional-info fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Log;


namespace SelveVia.ScavPI.ImageDetails
{
    public class GPSCoordinatesFormatter : FormatterBase
    {
        /// <summary>
        /// Only a string made solely of digits, spaces and '/' is formatted; any other character, a
        /// non-string value or a token without '/' returns the base text. For example, "51/1 30/1
        /// 0/1" gives 51, 30 and 0, and since the seconds are zero the result is "51° 30'".
        /// </summary>
        public override string ToString(object objValue)
        {
            const string validChars = "0123456789 /";
            try
            {
                List<string> items = new List<string>();

                if (objValue is string)
                {
                    string sValue = (string)objValue;
                    string sTemp = "";

                    // The appended space makes the loop flush the last token when it reaches the
                    // end of the string.
                    sValue = sValue.Trim() + ' ';

                    // Break the value into ugly pieces
                    for (int i = 0; i < sValue.Length; ++i)
                    {
                        if (validChars.IndexOf(sValue[i]) == -1)
                            return base.ToString(objValue);
                        // Runs of spaces add no empty tokens, because a token is only added when
                        // it holds characters.
                        if (sValue[i] == ' ')
                        {
                            if (sTemp != "")
                            {
                                items.Add(sTemp);
                                sTemp = "";
                            }
                        }
                        else
                        {
                            sTemp += sValue[i];
                        }
                    }

                    //Make sure everything's pusehd in the array.
                    if (sTemp != "")
                    {
                        items.Add(sTemp);
                        sTemp = "";
                    }

                    //Idiot Proofing- I've seen them eliminate an item.(Low population and shitty camera EXIF support)
                    while (items.Count < 3)
                        items.Add("0/1");

                    //Convert the ugly pieces into pretty ones
                    sValue = "";
                    List<double> GPSComponents = new List<double>();
                    for (int i = 0; i < items.Count; ++i)
                    {
                        double fVal;
                        sTemp = items[i];
                        // A bare number such as "48" has no '/' and makes the whole value fall
                        // back to the base text.
                        int nDiv = sTemp.IndexOf('/');

                        if (nDiv == -1)
                            return base.ToString(objValue);

                        string strVal1 = sTemp.Substring(0, nDiv);
                        string strVal2 = sTemp.Substring(nDiv + 1, sTemp.Length - nDiv - 1);
                        // uint.Parse throws on an empty side, as in "/5", on a token like "1/2/3"
                        // whose right side is "2/3", or on values beyond uint range; the catch
                        // below logs the exception and returns the base text.
                        double nVal1 = uint.Parse(strVal1);
                        double nVal2 = uint.Parse(strVal2);

                        // A zero denominator is read as 1, so "5/0" yields 5 rather than infinity.
                        if (nVal2 == 0)
                            nVal2 = 1;

                        fVal = nVal1 / nVal2;

                        // Every token is converted, but only the first three components appear in
                        // the output.
                        GPSComponents.Add(fVal);
                    }


                    // Leave out the seconds when they are zero, showing fractional minutes instead.
                    if (GPSComponents[2] == 0)
                        sValue = GPSComponents[0].ToString("00") + '\u00B0' + " " + GPSComponents[1].ToString("00.###", CultureInfoEx.CultureInfo) + "'";
                    else
                        sValue = GPSComponents[0].ToString("00") + '\u00B0' + " " + GPSComponents[1].ToString("00") + "' " + GPSComponents[2].ToString("00.##", CultureInfoEx.CultureInfo) + '\"';

                    // With non-zero seconds, "5/1 7/1 1234/100" gives 5, 7 and 12.34, shown as 05°
                    // 07' 12.34"; degrees and minutes are padded to two digits.
                    return sValue;
                }
            }
            catch (Exception ex)
            {
                // After logging, control falls through to the base text below.
                ScavAPI.Log.Log.FMLog.WriteLogException(ex);
            }

            return base.ToString(objValue);
        }
    }

    public class ICCVersionFormatter : FormatterBase
    {
        public override string ToString(object objValue)
        {
            if (objValue == null)
                return base.ToString(objValue);
            
            //Join the space separated digit groups with dots; a value holding other characters
            //is returned as it is.
            
            try
            {
                // A non-string value makes this cast throw; the catch logs it and returns
                // objValue.ToString().
                string sValue = (string)objValue;
                const string sValidChars = "0123456789 ";
                string sTemp = "";
                string sString = "";

                for (int i = 0; i < sValue.Length; ++i)
                {
                    if (sValidChars.IndexOf(sValue[i]) != -1)
                    {
                        if (sValue[i] != ' ')
                            sTemp += sValue[i];
                        else
                        {
                            if (sString != "")
                                sString += '.';
                            sString += sTemp;
                            sTemp = "";
                        }
                    }
                    else
                    {
                        // At the first character that is neither a digit nor a space, the raw
                        // value is returned, wrapped as "0.abc.0" only when it is shorter than
                        // four characters.
                        if(sValue.Length<4)
                            sValue = "0." + sValue + ".0";
                        return sValue;
                    }
                }
                // Short results get a leading "0." and a trailing ".0", so "4 " becomes "0.4.0".
                if (sString.Length < 4)
                    sString = "0." + sString + ".0";

                return sString;
            }
            catch (Exception ex)
            {
                ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                return objValue.ToString();
            }
        }

        /// <summary>
        /// Parsing is left unchanged from FormatterBase.
        /// </summary>
        public override object FromString(string sValue)
        {
            return base.FromString(sValue);
        }
    }
    
    /// <summary>
    /// This exception is thrown by Exiv2 Wrapper whenever the wrrraper reports a problem.   It includes
    /// three strings that the wrapper fills out: a primary message (exception),  detailed information (eg 
    /// error code description), and additional information (variable, for instance an info message.
    /// </summary> 
    public class Exiv2Exception : Exception
    {
        /// <summary>
        /// These defaults (Error, code -1, empty strings) remain when a constructor that omits them
        /// is used.
        /// </summary>
        private LogCategory m_Category = LogCategory.Error;
        private Int16 m_nErrorCode = -1;
        private String m_sDetails = "";
        private String m_sAdditionalInfo = "";

        public LogCategory Category
        {
            get { return m_Category; }
        }

        public Int16 ErrorCode
        {
            get { return m_nErrorCode; }
        }

        public String Details
        {
            get { return m_sDetails; }
        }

        public String AdditionalInfo
        {
            get { return m_sAdditionalInfo; }
        }

        public Exiv2Exception(LogCategory _category, String _message)
            : base(_message)
        {
            m_Category = _category;
        }

        /// <summary>
        /// Each constructor chains to one with fewer arguments and then sets the one extra field,
        /// so every field is assigned in a single place.
        /// </summary>
        public Exiv2Exception(LogCategory _category, String _message, String _details)
               : this(_category, _message)
        {
            m_sDetails = _details;
        }

        public Exiv2Exception(LogCategory _category, Int16 _code, String _message)
            : this(_category, _message)
        {
            m_nErrorCode = _code;
        }

        public Exiv2Exception(LogCategory _category, Int16 _code, String _message, String _details)
            : this(_category, _code, _message)
        {
            m_sDetails = _details;
        }

        public Exiv2Exception(LogCategory _category, Int16 _code, String _message, String _details, String _info)
            : this(_category, _code, _message, _details)
        {
            m_sAdditionalInfo = _info;
        }


        /// <summary>
        /// The exception itself is passed to LogMessage, which decides what to take from it.
        /// </summary>
        public LogMessage GetLogMessage()
        {
            return new LogMessage(this);
        }
    }
    

    #region Managed Wrapper Enums and Flags
    //=============== Enums and flags ================//

    /// <summary>
    /// represent access mode constants
    /// </summary>
    enum AccessMode
    {
        /// <summary>
        /// amRead is 1 and the next members follow in order, so amReadWrite is 3, the same value as
        /// amRead | amWrite.
        /// </summary>
        amNone,
        amRead = 1,
        amWrite,
        amReadWrite
    }

    /// <summary>
    /// represent ByteOrder constants
    /// </summary>
    enum ByteOrder
    {
        /// <summary>
        /// Values are 0, 1 and 2, so a default-initialised ByteOrder is invalidByteOrder.
        /// </summary>
        invalidByteOrder,
        littleEndian,
        bigEndian
    }

    /// <summary>
    /// value type request to use on convert    
    /// </summary>
    public enum ConvertDirection
    {
        Auto,
        Extract,
        Update
    }


    enum EConversionType
    {
        AsType = 0,
        Structure,
        ASCII
    }

    /// <summary>
    /// JPEG marker markers. definition
    /// </summary>
    enum ICCID : ushort
    {
        invalidICC,
        ICCHeader,
        ICCProfile
    }

    public enum ICCTextMode
    {
        Structure,
        String
    }

    /// <summary>
    /// Contracts for Exiv2 Log Callback.
    /// Implement this interface in .Net managed code for receiving logs from under beneath unmanaged Exiv2.
    /// </summary>
    [ComVisible(false)]
    [Guid("01BA9D35-3BC8-4396-AF19-EF8159CD3926")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExiv2LogCallback
    {
        /// <summary>
        /// PreserveSig makes the int return value pass straight back to the caller instead of being
        /// treated as an HRESULT, and the LPWStr marshalling sends the strings as UTF-16.
        /// </summary>
        [PreserveSig]
        int WriteLogMessage(LogCategory nCategory, [MarshalAs(UnmanagedType.LPWStr)] String lpwstrMessage);
        
        /// <summary>
        /// Carries the same fields as the Exiv2Exception constructor that takes five arguments.
        /// </summary>
        [PreserveSig]
        int WriteLogError(LogCategory nCategory, Int16 nErrorCode, [MarshalAs(UnmanagedType.LPWStr)] String lpwstrMessage, [MarshalAs(UnmanagedType.LPWStr)] String lpwstrDetails, [MarshalAs(UnmanagedType.LPWStr)] String lpwstrAdditionalInfo);
    }

    enum IfdId : ushort
    {
        /// <summary>
        /// Members are numbered in order from 0, so ifd0Id is 1 and hpIfdId is 46; inserting a
        /// member shifts every later value. lastIfdId is 40 and comes before casioIfdId, so it is
        /// not the highest value.
        /// </summary>
        ifdIdNotSet = 0,
        ifd0Id,
        exifIfdId,
        gpsIfdId,
        iopIfdId,
        ifd1Id,
        ifd2Id,
        subImage1Id,
        subImage2Id,
        subImage3Id,
        subImage4Id,
        mnIfdId,
        canonIfdId,
        canonCsIfdId,
        canonSiIfdId,
        canonCfIfdId,
        canonPiIfdId,
        canonPaIfdId,
        fujiIfdId,
        minoltaIfdId,
        minoltaCs5DIfdId,
        minoltaCs7DIfdId,
        minoltaCsOldIfdId,
        minoltaCsNewIfdId,
        nikon1IfdId,
        nikon2IfdId,
        nikon3IfdId,
        nikonPvIfdId,
        olympusIfdId,
        olympus2IfdId,
        olympusCsIfdId,
        olympusEqIfdId,
        olympusRdIfdId,
        olympusRd2IfdId,
        olympusIpIfdId,
        olympusFiIfdId,
        panasonicIfdId,
        pentaxIfdId,
        sigmaIfdId,
        sonyIfdId,
        lastIfdId,
        casioIfdId,
        kodakIfdId,
        ricohIfdId,
        sanyoIfdId,
        jvcIfdId,
        hpIfdId,
        // the names ExifTags uses
        IFD0 = ifd0Id, Photo = exifIfdId, GPS = gpsIfdId, Interoperability = iopIfdId, IFD1 = ifd1Id,
        /// <summary>
        /// These aliases share values with the members above; for a shared value, Enum.ToString may
        /// return either name.
        /// </summary>
        Canon = canonIfdId, CanonCameraSettings = canonCsIfdId, CanonShot = canonSiIfdId, FujiFilm = fujiIfdId,
        MinoltaMaker = minoltaIfdId, NikonType3 = nikon3IfdId, Olympus = olympusIfdId, PanasonicRaw = panasonicIfdId,
        Pentax = pentaxIfdId, SigmaMaker = sigmaIfdId, Sony = sonyIfdId, CasioType2 = casioIfdId, Kodak = kodakIfdId,
        Ricoh = ricohIfdId, Sanyo = sanyoIfdId, Jvc = jvcIfdId, PhotoMaker = hpIfdId
    }

    /// <summary>
    /// IPTC record number. IPTC marker 0x1c
    /// </summary>
    enum IptcRecord : ushort
    {
        /// <summary>
        /// invalidRecord is 0, envelope 1 and application2 2; Envelope and Application share those
        /// values.
        /// </summary>
        invalidRecord,
        envelope,
        application2,
        // the names IptcTags uses
        Envelope = envelope, Application = application2
    }

    /// <summary>
    /// level of logging to use.
    /// </summary>
    public enum LogCategory : Int16
    {
        /// <summary>
        /// The values are -1 for None and then 0 to 4 from Info to Failure, stored as Int16.
        /// </summary>
        None = -1,
        Info,
        Trace,
        Warning,
        Error,
        Failure
    }

    enum MetadataId
    {
        mdNone,
        /// <summary>
        /// Each member takes its own bit, so values can be combined, e.g. mdExif | mdXmp is 9;
        /// without [Flags], ToString of such a combination shows the number.
        /// </summary>
        mdExif = 1 << 0,
        mdIptc = 1 << 1,
        mdComment = 1 << 2,
        mdXmp = 1 << 3,
        mdICC = 1 << 4,
        mdPSIR = 1 << 5
    }

    /// <summary>
    /// PSIR id
    /// </summary>
    enum PSIRID : ushort
    {
        invalidPSIR,
        PSIR
    }
    
    /// <summary>
    /// EXIF type ids
    /// </summary>
    enum TypeId
    {
        /// <summary>
        /// The TIFF type codes run from 1 to 13 (tiffIfd).
        /// </summary>
        unsignedByte = 1,
        asciiString,
        unsignedShort,
        unsignedLong,
        unsignedRational,
        signedByte,
        undefined,
        signedShort,
        signedLong,
        signedRational,
        tiffFloat,
        tiffDouble,
        tiffIfd,

        /// <summary>
        /// The non-TIFF types start at 65536 and count up, so date is 65537 and langAlt is 65545;
        /// lastTypeId and invalidTypeId are the two values just below 0x20000.
        /// </summary>
        _string = 65536,
        date,
        time,
        comment,
        directory,

        xmpText,

        xmpAlt,

        xmpBag,

        xmpSeq,

        langAlt,

        lastTypeId = 0x1fffe,

        invalidTypeId = 0x1ffff
    }
    #endregion
}
