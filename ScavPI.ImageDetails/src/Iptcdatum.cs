/*
 * Wraps a single IPTC datum owned by a native library and addressed through the handle in m_pPtr.
 * The object is created from tag info, from a key string, or by adopting a handle obtained
 * elsewhere. After that, each property forwards to one native export as long as the handle is
 * non-zero. Text comes back as a pointer and a length and is copied into a managed string by
 * PtrToString. Failures become sentinel results rather than exceptions; most members log them,
 * while the Value getter drops them silently. Close releases the native object and zeroes the
 * handle, after which getters return their sentinels and the setter does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace SelveVia.ScavPI.ImageDetails
{
    internal class Iptcdatum : Exiv2WrapperBase
    {
        #region Extern

        /// <summary>
        /// Two overloads share the name Iptcdatum_Create but bind to different native entry points,
        /// one taking a key string pointer and one taking a tag number with its record.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_CreateByKey", CharSet=CharSet.Ansi)]
        static extern IntPtr Iptcdatum_Create(IntPtr lpszKey);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_CreateByTag", CharSet = CharSet.Ansi)]
        static extern IntPtr Iptcdatum_Create(UInt16 nTag, IptcRecord nRecord);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_Close", CharSet=CharSet.Ansi)]
        static extern void Iptcdatum_Close(IntPtr pIptcdatum);
        /// <summary>
        /// Exports that yield text fill a pointer and a length through out parameters instead of
        /// returning a string; the getters pass both to PtrToString.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_Key", CharSet=CharSet.Ansi)]
        static extern void Iptcdatum_Key(IntPtr pIptcdatum, out IntPtr lpszKey, out Int32 iLength);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_TagName", CharSet=CharSet.Ansi)]
        static extern void Iptcdatum_TagName(IntPtr pIptcdatum, out IntPtr lpszTagName, out Int32 piLength);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_TagLabel", CharSet=CharSet.Ansi)]
        static extern void Iptcdatum_TagLabel(IntPtr pIptcdatum, out IntPtr lpszTagLabel, out Int32 piLength);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_Tag", CharSet=CharSet.Ansi)]
        static extern UInt16 Iptcdatum_Tag(IntPtr pIptcdatum);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_TypeId", CharSet=CharSet.Ansi)]
        static extern TypeId Iptcdatum_TypeId(IntPtr pIptcdatum);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_TypeName", CharSet=CharSet.Ansi)]
        static extern void Iptcdatum_TypeName(IntPtr pIptcdatum, out IntPtr lpszTypeName, out Int32 piLength);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_TypeSize", CharSet=CharSet.Ansi)]
        static extern Int32 Iptcdatum_TypeSize(IntPtr pIptcdatum);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_Count", CharSet=CharSet.Ansi)]
        static extern Int32 Iptcdatum_Count(IntPtr pIptcdatum);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_Size", CharSet=CharSet.Ansi)]
        static extern Int32 Iptcdatum_Size(IntPtr pIptcdatum);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_GetStringValue", CharSet=CharSet.Ansi)]
        static extern void Iptcdatum_GetStringValue(IntPtr pIptcdatum, out IntPtr lpszValue, out Int32 piLength);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_Record", CharSet=CharSet.Ansi)]
        static extern IptcRecord Iptcdatum_Record(IntPtr pIptcdatum);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_RecordName", CharSet=CharSet.Ansi)]
        static extern void Iptcdatum_RecordName(IntPtr pIptcdatum, out IntPtr lpszRecordName, out Int32 piLength);
        /// <summary>
        /// The setter always passes TypeId.undefined for the type argument.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "Iptcdatum_SetStringValue", CharSet=CharSet.Ansi)]
        static extern bool Iptcdatum_SetStringValue(IntPtr pIptcdatum, IntPtr lpszValue, TypeId _type);

        #endregion

        /// <summary>
        /// The tag ID is cast to 16 bits and passed together with the record from the same tag
        /// info.
        /// </summary>
        public Iptcdatum(IptcTagInfo _tag)
			:base()
        {
            m_pPtr = Iptcdatum_Create((UInt16)_tag.TagID, _tag.IptcRecord);
        }

        public Iptcdatum(string _key)
            : base()
        {
            // The native copy of the key is needed only for the create call, so it is freed as
            // soon as that call returns.
            IntPtr pKey = StringToPtr(_key);
            m_pPtr = Iptcdatum_Create(pKey);
            FreeStringPtr(pKey);
        }

        /// <summary>
        /// Adopts an existing handle as it is; Close on this object releases it through
        /// Iptcdatum_Close, so the same handle should not be released elsewhere too.
        /// </summary>
        public Iptcdatum(IntPtr pIptcdatum)
        {
            m_pPtr = pIptcdatum;
        }

        /// <summary>
        /// Returns null when the handle is zero or the native call throws; the key text is copied
        /// using the length the export reports.
        /// </summary>
        public string Key
        {
            get 
            {
                try
                {
                    // Each accessor checks the handle first, so calls after Close never reach the
                    // native side with a zero pointer.
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr lpszKey = IntPtr.Zero;
                        Int32 iLength;
                        Iptcdatum_Key(m_pPtr, out lpszKey, out iLength);
                        return PtrToString(lpszKey, iLength);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return null; 
            }
        }

        /// <summary>
        /// Same null-on-failure rule as Key, reading the tag's name from the native datum.
        /// </summary>
        public string TagName
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr lpszTagName = IntPtr.Zero;
                        Int32 iLength;
                        Iptcdatum_TagName(m_pPtr, out lpszTagName, out iLength);
                        return PtrToString(lpszTagName, iLength);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return null; 
            }
        }

        /// <summary>
        /// A null result means there is no handle or a logged failure, not an empty label.
        /// </summary>
        public string TagLabel
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr lpszTagLabel = IntPtr.Zero;
                        Int32 iLength;
                        Iptcdatum_TagLabel(m_pPtr, out lpszTagLabel, out iLength);
                        return PtrToString(lpszTagLabel, iLength);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return null; 
            }
        }

        /// <summary>
        /// 0 is returned both for a closed handle and on error, so it cannot be told apart from a
        /// real tag number 0.
        /// </summary>
        public UInt16 Tag
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Iptcdatum_Tag(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return 0; 
            }
        }

        /// <summary>
        /// invalidTypeId is the fallback. Value uses this property to choose its conversion, so a
        /// failure here leaves Value returning the raw string.
        /// </summary>
        public TypeId TypeId
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Iptcdatum_TypeId(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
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
                        IntPtr lpszTypeName = IntPtr.Zero;
                        Int32 iLength;
                        Iptcdatum_TypeName(m_pPtr, out lpszTypeName, out iLength);
                        return PtrToString(lpszTypeName, iLength);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return null; 
            }
        }

        /// <summary>
        /// -1 marks a zero handle or a logged error.
        /// </summary>
        public int TypeSize
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Iptcdatum_TypeSize(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return -1; 
            }
        }

        /// <summary>
        /// Also -1 for a zero handle or an error, so callers must check for it before using the
        /// result as a length.
        /// </summary>
        public int Count
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Iptcdatum_Count(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return -1; 
            }
        }

        /// <summary>
        /// Uses the same -1 rule as TypeSize and Count.
        /// </summary>
        public int Size
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Iptcdatum_Size(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return -1; 
            }
        }

        /// <summary>
        /// Reads the value as text, then converts it to a number or date according to TypeId. When
        /// conversion fails or the type has no case, the string itself is returned.
        /// </summary>
        public object Value
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr lpszValue = IntPtr.Zero;
                        Int32 iLength;
                        Iptcdatum_GetStringValue(m_pPtr, out lpszValue, out iLength);
                        string strValue = PtrToString(lpszValue, iLength);
                        // For example, with signedShort and the text "12" the result is the Int16
                        // 12. With "abc", ToInt16 throws, the empty catch falls through to break,
                        // and "abc" is returned.
                        switch (TypeId)
                        {
                            case TypeId.signedByte:
                                try { return Convert.ToByte(strValue); }
                                catch { }
                                break;
                            case TypeId.signedLong:
                                try { return Convert.ToInt32(strValue); }
                                catch { }
                                break;
                            case TypeId.signedShort:
                                try { return Convert.ToInt16(strValue); }
                                catch { }
                                break;
                            case TypeId.unsignedByte:
                                try { return Convert.ToByte(strValue); }
                                catch { }
                                break;
                            case TypeId.unsignedLong:
                                try { return Convert.ToInt32(strValue); }
                                catch { }
                                break;
                            case TypeId.unsignedShort:
                                try { return Convert.ToInt16(strValue); }
                                catch { }
                                break;
                            // Date and time types are both parsed by DateTimeEx.Parse, and a parse
                            // failure again yields the raw string.
                            case TypeId.date:
                                try { return ScavAPI.Common.DateTimeEx.Parse(strValue); }
                                catch { }
                                break;
                            case TypeId.time:
                                try { return ScavAPI.Common.DateTimeEx.Parse(strValue); }
                                catch { }
                                break;
                        }
                        return strValue;
                    }
                }
                catch { }
                return null; 
            }

            set
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr pTemp = IntPtr.Zero;

                        // A null value is written as an empty string rather than skipped; any
                        // other value is written as its ToString text.
                        string strValue="";
                        if(value != null)
                            strValue = value.ToString();

                        pTemp = StringToPtr(strValue);
                        // The native string pointer is freed straight after this call, so it only
                        // has to outlive the call itself.
                        Iptcdatum_SetStringValue(m_pPtr, pTemp, TypeId.undefined);
                        FreeStringPtr(pTemp);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
            }
        }

        /// <summary>
        /// invalidRecord is the fallback for a zero handle or a logged error.
        /// </summary>
        public IptcRecord Record
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return Iptcdatum_Record(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return IptcRecord.invalidRecord; 
            }
        }

        /// <summary>
        /// Record name text, or null for a zero handle or an error.
        /// </summary>
        public string RecordName
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr lpszRecordName = IntPtr.Zero;
                        Int32 iLength;
                        Iptcdatum_RecordName(m_pPtr, out lpszRecordName, out iLength);
                        return PtrToString(lpszRecordName, iLength);
                    }
                }
                catch (Exception ex)
                {
                    ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                }
                return null; 
            }
        }

        /// <summary>
        /// Zeroing m_pPtr makes a second Close a no-op that still returns true. False is returned
        /// only when the native release throws, and then the handle is left unchanged.
        /// </summary>
        public override bool Close()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    Iptcdatum_Close(m_pPtr);
                    m_pPtr = IntPtr.Zero;
                }
                return true;
            }
            catch (Exception ex)
            {
                ScavAPI.Log.Log.FMLog.WriteLogException(ex);
                return false;
            }
        }
    }
}
