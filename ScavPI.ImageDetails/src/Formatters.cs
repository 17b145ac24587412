/*
 * Formatters that convert tag values between a stored form, which is decimal byte numbers
 * separated by spaces, and readable text. Each ToString reads digits into a token and converts it
 * only when a space follows. A character outside the accepted set means the value is already
 * readable text, and it is returned unchanged or only padded. Each FromString override first calls
 * ToString on its input. If the result equals the input, the text is treated as readable and
 * encoded into byte numbers; otherwise the work is passed to FormatterBase. Parse errors are
 * logged through FMLog and the raw value is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using SelveVia.ScavAPI.Log;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;

namespace SelveVia.ScavPI.ImageDetails
{
    /// <summary>
    /// Formatter class for ASCII character array values
    /// </summary>
    public class ASCIIFormatter : FormatterBase
    {
        public ASCIIFormatter()
            : base()
        {
        }

        /// <summary>
        /// Converts ASCII pieces into a string
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public override string ToString(object objValue)
        {
            // byte.Parse throws on an empty token (from a leading space or two spaces in a row)
            // and on numbers above 255; the catch logs the error and returns the raw text.
            try
            {
                if (objValue == null)
                    return base.ToString(objValue);

                // objValue must be a string; any other type fails the cast and ends in the same
                // catch.
                string sValue = (string)objValue;
                string sKeyValues = "0123456789 ";
                string str = "";
                string sByte = "";
                // Read into a byte array
                for (int i = 0; i < sValue.Length; i++)
                {
                    // A character that is not a digit or space means the text is already readable,
                    // so it is returned unchanged; FromString relies on this to recognise readable
                    // text.
                    if (sKeyValues.IndexOf(sValue[i]) != -1)
                    {
                        // A token is converted only when a space follows it, so a final number
                        // without a trailing space is dropped. For example, "72 105 0 " gives 'H',
                        // 'i' and a NUL character.
                        if (sValue[i] != ' ')
                            str += sValue[i];
                        else
                        {
                            sByte += (char)byte.Parse(str);
                            str = "";
                        }
                    }
                    else
                        return sValue;
                }

                return sByte;
            }
            catch (Exception ex) { Log.FMLog.WriteLogException(ex); return objValue.ToString(); }
        }

        /// <summary>
        /// Readable text is any text that ToString returns unchanged: text holding a non-digit,
        /// non-space character, or the empty string. Digit-and-space input such as "72 105 "
        /// changes under ToString and goes to the base class.
        /// </summary>
        public override object FromString(string sValue)
        {
            if (sValue == null)
                return null;

            if (ToString(sValue) == sValue)
            {
                string sBytes = "";
                // Encoding.Default is the system default encoding, so the byte numbers produced
                // depend on the platform this runs on.
                byte[] bySValue = Encoding.Default.GetBytes(sValue);

                for (int i = 0; i < bySValue.Length; i++)
                {
                    if (sBytes != "")
                        sBytes += ' ';
                    sBytes += bySValue[i];
                }
                if (sBytes != "")
                    sBytes += ' ';
                // The text gets a "0 0" ending with no trailing space. "Hi" gives "72 105 0 0",
                // and ToString reads that back as "Hi" plus one NUL, because the last 0 is never
                // committed.
                sBytes += "0 0";
                return sBytes;
            }
            else
                return base.FromString(sValue);
        }
    }

    /// <summary>
    /// Formatter class for ExifVersion and JPEGInterexcahangeFormat values
    /// </summary>
    public class VersionFormatter : FormatterBase
    {
        public VersionFormatter(string sDefaultValue)
            : base(sDefaultValue)
        {
        }

        public VersionFormatter()
            : base()
        {

        }

        /// <summary>
        /// Converts bytes into Exif or JPEG interexchange format version string representation
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public override string ToString(object objValue)
        {
            try
            {
                if (objValue == null)
                    return base.ToString(objValue);

                string sValue = (string)objValue;
                string sKeyValues = "0123456789 ";
                string str = "";
                string sByte = "";
                // Read into a byte array
                for (int i = 0; i < sValue.Length; i++)
                {
                    if (sKeyValues.IndexOf(sValue[i]) != -1)
                    {
                        // Not a space
                        if (sValue[i] != ' ')
                            str += sValue[i];
                        else
                        {
                            if (sByte != "")
                                sByte += '.';
                            byte btTemp = byte.Parse(str);
                            // Numerical form
                            if (btTemp < 10)
                                sByte += str;
                            // Character form
                            else
                                sByte += (char)btTemp;
                            str = "";
                        }
                    }
                    else
                    {
                        if (sValue.Length < 4)
                            sValue = "0." + sValue + ".0";
                        return sValue;
                    }
                }
                // The result is wrapped, not extended. With no complete token the result is
                // "0..0".
                if (sByte.Length < 4)
                    sByte = "0." + sByte + ".0";

                return sByte;
            }
            catch (Exception ex) { Log.FMLog.WriteLogException(ex); return objValue.ToString(); }
        }

        public override object FromString(string sValue)
        {
            if (sValue == null)
                return null;

            if (ToString(sValue) == sValue)
            {
                bool bHasData = false;
                List<byte> listBytes = new List<byte>();
                for (int i = 0; i < sValue.Length; i++)
                {
                    // Ignore, delimiter
                    if (sValue[i] == '.')
                        continue;
                    else
                    {
                        bHasData = true;
                        // Each character is stored as its character code, not its digit value, so
                        // '2' becomes 50.
                        listBytes.Add((byte)sValue[i]);
                    }
                }
                // More than four characters, or nothing but dots, cannot form the four-byte value,
                // so the text is returned unchanged.
                if (listBytes.Count > 4 || bHasData == false)
                    return sValue;

                // Pad if not enough bytes
                while (listBytes.Count < 4)
                    listBytes.Add((byte)'0');

                string sFinal = "";
                for (int i = 0; i < listBytes.Count; i++)
                {
                    sFinal += listBytes[i].ToString() + ' ';
                }
                return sFinal;
            }
            else
                return base.FromString(sValue);
        }
    }

    /// <summary>
    /// Formatter for GPSVersionId values
    /// </summary>
    public class GPSVersionFormatter : FormatterBase
    {
        public GPSVersionFormatter(string sDefaultValue)
            : base(sDefaultValue)
        {
        }

        public GPSVersionFormatter()
            : base()
        {

        }
        /// <summary>
        /// Converts bytes into GPSVersionID versions string representation
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public override string ToString(object objValue)
        {
            try
            {
                if (objValue == null)
                    return base.ToString(objValue);

                string sValue = (string)objValue;
                string sKeyValues = "0123456789 ";
                string str = "";
                string sByte = "";
                // Read into a byte array
                for (int i = 0; i < sValue.Length; i++)
                {
                    if (sKeyValues.IndexOf(sValue[i]) != -1)
                    {
                        // Not a space
                        if (sValue[i] != ' ')
                            str += sValue[i];
                        else
                        {
                            if (sByte != "")
                                sByte += '.';
                            byte btTemp = byte.Parse(str);
                            // Numerical form, if not then return string as is
                            if (btTemp >= 10)
                                return objValue.ToString();
                            sByte += str;
                            str = "";

                        }
                    }
                    else
                    {
                        if (sValue.Length < 4)
                            sValue += ".0.0";
                        return sValue;
                    }
                }
                if (sByte.Length < 4)
                    sByte += ".0.0";
                return sByte;
            }
            catch (Exception ex) { Log.FMLog.WriteLogException(ex); return objValue.ToString(); }
        }

        public override object FromString(string sValue)
        {
            if (sValue == null)
                return null;
            if (ToString(sValue) == sValue)
            {
                bool bHasData = false;
                List<char> listBytes = new List<char>();
                for (int i = 0; i < sValue.Length; i++)
                {
                    // Ignore, delimiter
                    if (sValue[i] == '.')
                        continue;
                    else
                    {
                        bHasData = true;
                        listBytes.Add(sValue[i]);
                    }
                }
                if (listBytes.Count > 4 || bHasData == false)
                    return sValue;

                // Pad if not enough entries
                while (listBytes.Count < 4)
                    listBytes.Add('0');

                string sFinal = "";
                for (int i = 0; i < listBytes.Count; i++)
                {
                    sFinal += listBytes[i].ToString() + ' ';
                }
                return sFinal;
            }
            else
                return base.FromString(sValue);
        }
    }

    /// <summary>
    /// Formatter for the ComponentsConfiguration values
    /// </summary>
    public class ConfigurationFormatter : FormatterBase
    {
        public ConfigurationFormatter()
            : base()
        {
        }
        public ConfigurationFormatter(string sDefaultValue)
            : base(sDefaultValue)
        {
        }

        /// <summary>
        /// Maps a component code to its label. Code 0 and any code above 6 become a space.
        /// </summary>
        private string GetComponentsChararcter(byte btComponent)
        {
            switch (btComponent)
            {
                case 0:
                    return " ";

                case 1:
                    return "Y";

                case 2:
                    return "Cb";

                case 3:
                    return "Cr";

                case 4:
                    return "R";

                case 5:
                    return "G";

                case 6:
                    return "B";

                default:
                    return " ";
            }
        }

        /// <summary>
        /// When the text built so far matches one label exactly (ignoring case), returns that code
        /// plus a space and clears the caller's string through ref; FromString counts that as one
        /// finished component. Otherwise it returns an empty string and leaves the text to grow.
        /// </summary>
        private string GetComponentsByteString(ref string sValue)
        {
            string temp = sValue.ToLower();
            string actualdata = "";
            if (temp == " ")
                actualdata = "0 ";
            if (temp == "y")
                actualdata = "1 ";
            if (temp == "cb")
                actualdata = "2 ";
            if (temp == "cr")
                actualdata = "3 ";
            if (temp == "r")
                actualdata = "4 ";
            if (temp == "g")
                actualdata = "5 ";
            if (temp == "b")
                actualdata = "6 ";
            if (actualdata != "")
                sValue = "";

            return actualdata;
        }

        /// <summary>
        /// Converts ComponentsConfiguration values into a string
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public override string ToString(object objValue)
        {
            try
            {
                if (objValue == null)
                    return base.ToString(objValue);
                string sValue = (string)objValue;
                // Only digits 0 to 6 are accepted. A token holding 7, 8 or 9 returns the whole
                // input unchanged instead of mapping to a space.
                string sKeyValues = "0123456 ";
                string str = "";
                string sByte = "";
                // Read into a byte array
                for (int i = 0; i < sValue.Length; i++)
                {
                    if (sKeyValues.IndexOf(sValue[i]) != -1)
                    {
                        if (sValue[i] != ' ')
                            str += sValue[i];
                        else
                        {
                            // For example, "1 2 3 0 " gives "Y", "Cb", "Cr" and a space, that is
                            // "YCbCr ".
                            sByte += GetComponentsChararcter(byte.Parse(str));
                            str = "";
                        }
                    }
                    else
                        return sValue;
                }

                return sByte;
            }
            catch (Exception ex) { Log.FMLog.WriteLogException(ex); return objValue.ToString(); }
        }

        /// <summary>
        /// Converts ComponentsConfiguration strings into byte values
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public override object FromString(string sValue)
        {
            if (sValue == null)
                return null;

            // Labels such as "YCbCr " pass this check because their letters are not byte digits.
            if (ToString(sValue) == sValue)
            {
                string sKeyValues = "ycbcrrgb ";
                string str = "";
                string sFinal = "";
                string sValue2 = sValue.ToLower();
                int iComponents = 0;
                // Read into a string
                for (int i = 0; i < sValue2.Length; i++)
                {
                    // Letters build up in str until they form a label. A lone "c" waits for "b" or
                    // "r", so "YCbCr " gives the codes 1, 2, 3 and, for the space, 0.
                    if (sKeyValues.IndexOf(sValue2[i]) != -1)
                    {
                        str += sValue2[i];
                        sFinal += GetComponentsByteString(ref str);
                        if (str == "")
                            iComponents++;
                    }
                    else
                    {
                        // Any other character, such as a digit, returns the input unchanged.
                        return sValue;
                    }
                }
                // If no label matched, or leftover letters never formed one (for example a
                // trailing "c"), the text is not a valid configuration and is returned as it is.
                if (sFinal == "" || str != "")
                    return sValue;
                // Pad to four components
                while (iComponents < 4)
                {
                    // Fewer than four components are padded with code 0, so "RGB" gives "4 5 6 0
                    // ". More than four are kept, not cut.
                    sFinal += "0 ";
                    iComponents++;
                }
                return sFinal;
            }
            else
                return base.FromString(sValue);
        }
    }

    /// <summary>
    /// Formatter for YCbCrSubSampling values
    /// </summary>
    public class SubSamplingFormatter : FormatterBase
    {
        /// <summary>
        /// This class overrides only ToString, so converting text back is left to FormatterBase.
        /// </summary>
        public SubSamplingFormatter()
            : base()
        {
        }

        /// <summary>
        /// Converts bytes that represent subsampling parameters into a string
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public override string ToString(object objValue)
        {
            try
            {
                if (objValue == null)
                    return base.ToString(objValue);

                string sValue = (string)objValue;
                string sKeyValues = "124 ";
                string str = "";
                string sByte = "";
                // Read into a byte array
                for (int i = 0; i < sValue.Length; i++)
                {
                    // Only the digits 1, 2 and 4 and spaces are accepted; any other character
                    // returns the input unchanged. Tokens are copied as text without parsing, so
                    // no byte range is checked.
                    if (sKeyValues.IndexOf(sValue[i]) != -1)
                    {
                        if (sValue[i] != ' ')
                            str += sValue[i];
                        else
                        {
                            if (sByte != "")
                                sByte += " ";
                            sByte += str;
                            str = "";
                        }
                    }
                    else
                        return sValue;
                }

                // Pick up any remaining bytes
                if (str != "")
                {
                    // Unlike the other formatters, a final number with no trailing space is kept.
                    // Both "2 1 " and "2 1" give "2 1".
                    if (sByte != "")
                        sByte += " ";
                    sByte += str;
                    str = "";
                }

                return sByte;
            }
            catch (Exception ex) { Log.FMLog.WriteLogException(ex); return objValue.ToString(); }
        }
    }

    /// <summary>
    /// Formatter for ShutterSpeedApexValue values, modified APEX representation (Tv)
    /// </summary>
    public class ShutterSpeedApexValueFormatter : RationalFormatter
    {
        public ShutterSpeedApexValueFormatter()
            : base()
        {
        }

        /// <summary>
        /// Converts APEX Tv values into a fractional string
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public override string ToString(object objValue)
        {
            // These settings are reset on each call because the branch below switches FormatMode
            // to floating point. That change, and BaseRationalPart, stay on the instance after the
            // call.
            FormatMode = Mode.rational;
            FloatCharacters = 5;
            
            // Get as a double
            string v = base.ToString(objValue);
            // The base text is parsed using CultureInfoEx.CultureInfo. This method has no catch,
            // so text that is not a number makes double.Parse throw to the caller.
            double dTemp = double.Parse(v, CultureInfoEx.CultureInfo);

            // Fractional part, return sign fixed power of two (FormatMode.rational). If dTemp is positive,
            // Shutter speed is the reciprocal of the result.
            if (Math.Abs(dTemp) >= 1.0)
            {
                if (dTemp > 0)
                {
                    // Tv is the base-two logarithm of the reciprocal exposure time. Tv 8 gives 2^8
                    // = 256, shown as "1/256". Convert.ToInt32 rounds, so Tv 6.5 (2^6.5 ≈ 90.5)
                    // gives "1/91".
                    return "1/" + Convert.ToInt32(Math.Pow(2, dTemp)).ToString();
                }
                else
                {
                    // Negative values are whole seconds: Tv -2 gives 2^2 = 4, shown as "4".
                    return Convert.ToInt32(Math.Pow(2, Math.Abs(dTemp))).ToString();
                }
            }

            // Integral part, 2^0 is always 1
            if (dTemp == 0)
            {
                // Tv 0 is 2^0, which is one second.
                return "1";
            }
            else
            {
                // Float part, return value as is (FormatMode.float)
                FormatMode = Mode.floatingpoint;
                // Values strictly between -1 and 1 are not shown as a power of two. They are
                // passed to the base formatter in floating-point mode with a base part of 1.0.
                BaseRationalPart = 1.0;
                return base.ToString(objValue);
            }
        }
    }

    /// <summary>
    /// Formatter for ExposureTime values, APEX representation (Tv)
    /// </summary>
    public class ExposureTimeValueFormatter : RationalFormatter
    {
        public ExposureTimeValueFormatter()
            : base(1.0, Mode.floatingpoint)
        {
            // The base is set once, at construction, to floating-point mode with base part 1.0 and
            // FloatCharacters 0. ToString adds nothing to the base behaviour.
            FloatCharacters = 0;
        }

        /// <summary>
        /// Converts APEX Tv values into a display string
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public override string ToString(object objValue)
        {
            return base.ToString(objValue);
        }
    }

    /// <summary>
    /// Formatter for UCS2 (byte array) strings
    /// </summary>
    public class UCS2StringFormatter : FormatterBase
    {
        public UCS2StringFormatter()
            : base()
        {
        }

        /// <summary>
        /// Converts a UCS2 encoded byte array into a string
        /// </summary>
        /// <param name="objValue"></param>
        /// <returns></returns>
        public override string ToString(object objValue)
        {
            try
            {
                if (objValue == null)
                    return base.ToString(objValue);

                string sValue = (string)objValue;
                List<byte> listBytes = new List<byte>();
                string sKeyValues = "0123456789 ";
                string str = "";

                // Read into a byte array
                for (int i = 0; i < sValue.Length; i++)
                {
                    // As in ASCIIFormatter, only numbers followed by a space are collected, and
                    // any other character returns the input unchanged.
                    if (sKeyValues.IndexOf(sValue[i]) != -1)
                    {
                        if (sValue[i] != ' ')
                            str += sValue[i];
                        else
                        {
                            listBytes.Add(byte.Parse(str));
                            str = "";
                        }
                    }
                    else
                        return sValue;
                }

                // Collected bytes are decoded as UTF-16 little-endian pairs, so "72 0 105 0 "
                // gives "Hi".
                string val = Encoding.Unicode.GetString(listBytes.ToArray());

                return val;
            }
            catch (Exception ex) { Log.FMLog.WriteLogException(ex); return objValue.ToString(); }
        }

        public override object FromString(string sValue)
        {
            if (sValue == null)
                return null;

            if (ToString(sValue) == sValue)
            {
                string sBytes = "";
                // Readable text is encoded as two bytes per character and ends with "0 0", so "Hi"
                // gives "72 0 105 0 0 0".
                byte[] bySValue = Encoding.Unicode.GetBytes(sValue);

                for (int i = 0; i < bySValue.Length; i++)
                {
                    if (sBytes != "")
                        sBytes += ' ';
                    sBytes += bySValue[i];
                }
                if (sBytes != "")
                    sBytes += ' ';
                sBytes += "0 0";
                return sBytes;
            }
            else
                return base.FromString(sValue);
        }
    }
}
