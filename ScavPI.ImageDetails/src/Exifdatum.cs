/*
 * Wraps one native Exif metadata record, reached through P/Invoke calls into
 * ScavPISC.IptcExif.dll, and exposes its key, names, tag, IFD, type, sizes and value as managed
 * properties. The record is held as a native handle in m_pPtr, which one of three constructors
 * sets and Close releases and zeroes. Every getter checks the handle first, calls the matching
 * native export and, for text, turns the returned pointer and length into a managed string with
 * PtrToString. When the handle is zero or an exception is caught, a getter returns a fixed
 * fallback instead of throwing; Value reads and writes the record as text, converting by type on
 * read.
 */
using System;


using System.Runtime.InteropServices;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavPI.ImageDetails
{
    /// <summary>
    /// Each instance owns at most one native handle; Close is the only member here that releases
    /// it, and after Close every getter returns its fallback value.
    /// </summary>
    internal class Exifdatum : Exiv2WrapperBase
    {
        #region Internal DLL functions

        /// <summary>
        /// Both Exifdatum_Create overloads share one managed name but bind to different native
        /// exports through EntryPoint: one takes a key string, the other a tag number with an IFD.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_CreateByKey", CharSet = CharSet.Ansi)]
        static extern IntPtr Exifdatum_Create(IntPtr lpszKey);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_CreateByTag", CharSet = CharSet.Ansi)]
        static extern IntPtr Exifdatum_Create(ushort nTag, IfdId _ifd);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_Close", CharSet = CharSet.Ansi)]
        static extern void Exifdatum_Close(IntPtr pExifdatum);

        /// <summary>
        /// The text-returning exports hand back a pointer and a length through out parameters
        /// rather than a marshaled string, so callers need both values to build the result.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_Key", CharSet = CharSet.Ansi)]
        static extern void Exifdatum_Key(IntPtr pExifdatum, out IntPtr lpszKey, out int iLength);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_GroupName", CharSet=CharSet.Ansi)]
        static extern void Exifdatum_GroupName(IntPtr pExifdatum, out IntPtr lpszGroupName, out int piLength);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_TagName", CharSet = CharSet.Ansi)]
        static extern void Exifdatum_TagName(IntPtr pExifdatum, out IntPtr lpszTagName, out int piLength);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_TagLabel", CharSet = CharSet.Ansi)]
        static extern void Exifdatum_TagLabel(IntPtr pExifdatum, out IntPtr lpszTagLabel, out int piLength);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_Tag", CharSet = CharSet.Ansi)]
        static extern ushort Exifdatum_Tag(IntPtr pExifdatum);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_IfdId", CharSet = CharSet.Ansi)]
        static extern IfdId Exifdatum_IfdId(IntPtr pExifdatum);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_IfdName", CharSet = CharSet.Ansi)]
        static extern void Exifdatum_IfdName(IntPtr pExifdatum, out IntPtr lpszIfdName, out int piLength);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_IfdItem", CharSet = CharSet.Ansi)]
        static extern void Exifdatum_IfdItem(IntPtr pExifdatum, out IntPtr lpszIfdItem, out int piLength);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_Idx", CharSet = CharSet.Ansi)]
        static extern int Exifdatum_Idx(IntPtr pExifdatum);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_TypeId", CharSet = CharSet.Ansi)]
        static extern TypeId Exifdatum_TypeId(IntPtr pExifdatum);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_TypeName", CharSet = CharSet.Ansi)]
        static extern void Exifdatum_TypeName(IntPtr pExifdatum, out IntPtr lpszTypeName, out int piLength);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_TypeSize", CharSet = CharSet.Ansi)]
        static extern int Exifdatum_TypeSize(IntPtr pExifdatum);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_Count", CharSet = CharSet.Ansi)]
        static extern int Exifdatum_Count(IntPtr pExifdatum);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_Size", CharSet = CharSet.Ansi)]
        static extern int Exifdatum_Size(IntPtr pExifdatum);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_SizeDataArea", CharSet = CharSet.Ansi)]
        static extern int Exifdatum_SizeDataArea(IntPtr pExifdatum);

        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_GetStringValue", CharSet = CharSet.Ansi)]
        static extern void Exifdatum_GetStringValue(IntPtr pExifdatum, out IntPtr lpszValue, out int piLength);

        /// <summary>
        /// Takes the new value as a native string pointer together with a TypeId.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Exifdatum_SetStringValue", CharSet = CharSet.Ansi)]
        static extern bool Exifdatum_SetStringValue(IntPtr pExifdatum, IntPtr lpszValue, TypeId _type);

        #endregion

        /// <summary>
        /// The tag number is cast to ushort to match the native tag parameter.
        /// </summary>
        public Exifdatum(ExifTagInfo _tag)
        {
            m_pPtr = Exifdatum_Create((ushort)_tag.TagID, _tag.IFD);
        }

        public Exifdatum(string _key)
        {
            // The key is copied into a native buffer that exists only for the create call.
            IntPtr ptrKey = StringToPtr(_key);

            m_pPtr = Exifdatum_Create(ptrKey);
            // The buffer is freed as soon as creation returns, so this object keeps no reference
            // to the key text.
            FreeStringPtr(ptrKey);
        }

        /// <summary>
        /// Adopts an existing handle as-is; closing this wrapper passes that same handle to
        /// Exifdatum_Close.
        /// </summary>
        public Exifdatum(IntPtr pExifdatum)
        {
            m_pPtr = pExifdatum;
        }

        /// <summary>
        /// Returns null when the handle is zero or the native call throws; the exception is logged
        /// and not rethrown. GroupName, TagName, TagLabel, IfdName, IfdItem and TypeName follow the
        /// same pattern.
        /// </summary>
        public string Key
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;

                        int iLength;
                        Exifdatum_Key(m_pPtr, out ptr, out iLength);

                        // Both the pointer and the length from the native call are needed here;
                        // the length bounds the text that PtrToString reads.
                        return PtrToString(ptr, iLength);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return null;
            }
        }

        public string GroupName
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;

                        int iLength;
                        Exifdatum_GroupName(m_pPtr, out ptr, out iLength);

                        return PtrToString(ptr, iLength);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return null;
            }
        }

        public string TagName
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;

                        int iLength;
                        Exifdatum_TagName(m_pPtr, out ptr, out iLength);

                        return PtrToString(ptr, iLength);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return null;
            }
        }

        public string TagLabel
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;

                        int iLength;
                        Exifdatum_TagLabel(m_pPtr, out ptr, out iLength);

                        return PtrToString(ptr, iLength);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return null;
            }
        }

        /// <summary>
        /// The fallback is 0, which a caller cannot tell apart from a real tag numbered 0.
        /// </summary>
        public ushort Tag
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Exifdatum_Tag(m_pPtr);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return 0;
            }
        }

        /// <summary>
        /// The fallback is ifd0Id, so a closed or failed record looks like a record in that IFD.
        /// </summary>
        public IfdId IfdId
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Exifdatum_IfdId(m_pPtr);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return IfdId.ifd0Id;
            }
        }

        public string IfdName
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;

                        int iLength;
                        Exifdatum_IfdName(m_pPtr, out ptr, out iLength);

                        return PtrToString(ptr, iLength);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return null;
            }
        }

        public string IfdItem
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;

                        int iLength;
                        Exifdatum_IfdItem(m_pPtr, out ptr, out iLength);

                        return PtrToString(ptr, iLength);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return null;
            }
        }

        /// <summary>
        /// Returns -1 when the handle is zero or the call throws.
        /// </summary>
        public int Idx
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Exifdatum_Idx(m_pPtr);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return -1; 
            }
        }

        /// <summary>
        /// Returns invalidTypeId on a zero handle or error, which also makes Value skip all type
        /// conversions.
        /// </summary>
        public TypeId TypeId
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Exifdatum_TypeId(m_pPtr);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return TypeId.invalidTypeId;
            }
        }

        public string TypeName
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;

                        int iLength;
                        Exifdatum_TypeName(m_pPtr, out ptr, out iLength);

                        return PtrToString(ptr, iLength);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return null;
            }
        }

        /// <summary>
        /// TypeSize, Count, Size and SizeDataArea all use -1 as the fallback; a caller should check
        /// for it before using the number in arithmetic.
        /// </summary>
        public int TypeSize
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Exifdatum_TypeSize(m_pPtr);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return -1;
            }
        }

        public int Count
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Exifdatum_Count(m_pPtr);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return -1;
            }
        }

        public int Size
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Exifdatum_Size(m_pPtr);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return -1;
            }
        }

        public int SizeDataArea
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Exifdatum_SizeDataArea(m_pPtr);
                    }
                }
                catch (Exception ex) { Log.FMLog.WriteLogException(ex); }

                return -1;
            }
        }

        /// <summary>
        /// Reads the text form, then converts integer and date/time types to a managed type one
        /// size wider than the Exif type: signedByte to Int16, signedShort to Int32 and signedLong
        /// to Int64, with the unsigned types matched the same way. For example, unsignedShort text
        /// "65535" comes back as UInt32 65535. Any other type is returned as the string.
        /// </summary>
        public object Value
        {
            get
            {
                // Starts as an empty string, so a zero handle yields "" here rather than the null
                // that the other text getters return.
                string val = "";
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;

                        int iLength;
                        Exifdatum_GetStringValue(m_pPtr, out ptr, out iLength);

                        val = PtrToString(ptr, iLength);

                        // Reading TypeId here makes a second native call on the same handle.
                        switch  (this.TypeId)
                        {
                            case TypeId.signedByte:
                                return Convert.ToInt16(val);
                            case TypeId.signedLong:
                                return Convert.ToInt64(val);
                            case TypeId.signedShort:
                                return Convert.ToInt32(val);
                            case TypeId.unsignedByte:
                                return Convert.ToUInt16(val);
                            case TypeId.unsignedLong:
                                return Convert.ToUInt64(val);
                            case TypeId.unsignedShort:
                                return Convert.ToUInt32(val);
                            case TypeId.date:
                                // Convert.ToDateTime parses with the current culture; text it
                                // cannot parse throws and ends in the catch below.
                                return Convert.ToDateTime(val);
                            case TypeId.time:
                                return Convert.ToDateTime(val);
                        }
                    }
                }
                catch { }

                // Reached when no conversion applies or a conversion threw. The empty catch logs
                // nothing, so unparsable text such as several space-separated numbers comes back
                // as the raw string.
                return val;
            }
            // Writes any value as text. Null becomes an empty string, and other objects go through
            // ToString, so numbers and dates are formatted with the current culture.
            set
            {
                try
                {
                    IntPtr ptr;
                    string val;
                    if (m_pPtr != IntPtr.Zero)
                    {
                        ptr = IntPtr.Zero;
                        val = "";

                        // This check is needed because calling value.ToString() on null would
                        // throw.
                        if (value != null)
                        {
                            val = value.ToString();
                        }

                        ptr = StringToPtr(val);

                        // The type argument is always TypeId.undefined, whatever type the record
                        // reports through TypeId.
                        Exifdatum_SetStringValue(m_pPtr, ptr, TypeId.undefined);
                        // The native copy of the text is freed right after the set call returns.
                        FreeStringPtr(ptr);
                    }
                }
                catch (Exception ex) 
                { 
                    // Errors in the setter are logged and swallowed, so the caller gets no sign
                    // that the write failed.
                    Log.FMLog.WriteLogException(ex); 
                }
            }
        }

        /// <summary>
        /// Can be called more than once: after the first release the handle is zero, so later calls
        /// skip the native close and still return true. It returns false only when an exception is
        /// caught.
        /// </summary>
        public override bool Close()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    Exifdatum_Close(m_pPtr);
                    // Zeroing the handle right after release stops a second Close from releasing
                    // it again and sends every later getter to its fallback.
                    m_pPtr = IntPtr.Zero;
                }

                return true;
            }
            catch (Exception ex) 
            { 
                Log.FMLog.WriteLogException(ex);

                return false;
            }
        }
    }
}
