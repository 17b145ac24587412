/*
 * Wraps one native ICC profile datum from ScavPISC.IptcExif.dll behind a handle kept in m_pPtr,
 * which every member reads. A datum is created from a tag number, a signature or a key, or an
 * existing handle is adopted. Read-only properties ask the native side for a value. Strings come
 * back as a pointer and a length, which PtrToString turns into a managed string. Value reads the
 * datum's text and converts it to a .NET type chosen by TypeId, and its setter writes text back.
 * Errors are logged and replaced by a fallback value; Close releases the handle, after which every
 * property returns that fallback.
 */
using System;
using System.Runtime.InteropServices;
using Log = SelveVia.ScavAPI.Log;

namespace SelveVia.ScavPI.ImageDetails
{
    //It is not intended to be used outside of the ImageDetails assembly.
    internal class ICCdatum : Exiv2WrapperBase
    {
        #region P/Invokes

        /// <summary>
        /// The three create imports share one C# name and differ only in their parameters; each
        /// EntryPoint ties an overload to its own export. Strings are passed as IntPtr, so callers
        /// build and free the buffer themselves, as the constructors below do.
        /// </summary>
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ICCdatum_CreateByKey", CharSet = CharSet.Ansi)]
        private static extern IntPtr ICCdatum_Create(IntPtr lpszKey);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ICCdatum_CreateByTag", CharSet = CharSet.Ansi)]
        private static extern IntPtr ICCdatum_Create(UInt16 nTag,ICCID _iccid);
        [DllImport("ScavPISC.IptcExif.dll", EntryPoint = "ICCdatum_CreateBySignature", CharSet = CharSet.Ansi)]
        private static extern IntPtr ICCdatum_Create(IntPtr lpszSignature, ICCID _iccid);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void ICCdatum_Close(IntPtr pICCdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void ICCdatum_Key(IntPtr pICCdatum, out IntPtr lpszKey, out int iLength);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void ICCdatum_Signature(IntPtr pICCdatum, out IntPtr lpszSignature, out int iLength);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void ICCdatum_GroupName(IntPtr pICCdatum, out IntPtr lpszGroupName, out int piLength);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void ICCdatum_TagName(IntPtr pICCdatum, out IntPtr lpszTagName, out int piLength);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void ICCdatum_TagLabel(IntPtr pICCdatum, out IntPtr lpszTagLabel, out int piLength);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern UInt16 ICCdatum_Tag(IntPtr pICCdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern ICCID ICCdatum_ICCID(IntPtr pICCdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void ICCdatum_ICCName(IntPtr pICCdatum, out IntPtr lpszIfdName, out int piLength);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern TypeId ICCdatum_TypeId(IntPtr pICCdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void ICCdatum_TypeName(IntPtr pICCdatum, out IntPtr lpszTypeName, out int piLength);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern int ICCdatum_TypeSize(IntPtr pICCdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern int ICCdatum_Count(IntPtr pICCdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern int ICCdatum_Size(IntPtr pICCdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern int ICCdatum_SizeDataArea(IntPtr pICCdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void ICCdatum_GetStringValue(IntPtr pICCdatum, out IntPtr lpszValue, out int piLength);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern bool ICCdatum_SetStringValue(IntPtr pICCdatum, IntPtr lpszValue, TypeId _type);

        #endregion

        #region CTOR

        /// <summary>
        /// A nonzero TagID selects the tag-number export, while TagID 0 switches to looking the
        /// datum up by its Signature string; both paths pass the tag's ICCID. For example, TagID 5
        /// calls ICCdatum_CreateByTag(5, iccid), and TagID 0 calls
        /// ICCdatum_CreateBySignature(signature, iccid).
        /// </summary>
        public ICCdatum(ICCTagInfo _tag)
        {
            if (_tag.TagID != 0)
            {
                m_pPtr = ICCdatum_Create((UInt16)_tag.TagID, _tag.ICCID);
            }
            else
            {
                // The signature buffer exists only around the create call and is freed as soon as
                // it returns.
                IntPtr ptr = StringToPtr(_tag.Signature);
                m_pPtr = ICCdatum_Create(ptr, _tag.ICCID);
                FreeStringPtr(ptr);
            }
        }

        /// <summary>
        /// Builds the datum from a full key string using the same temporary-buffer pattern. Nothing
        /// checks whether creation gave a handle; if it returns IntPtr.Zero, every property takes
        /// its fallback branch.
        /// </summary>
        public ICCdatum(string _key)
        {
            IntPtr ptr = StringToPtr(_key);
            m_pPtr = ICCdatum_Create(ptr);
            FreeStringPtr(ptr);
        }


        /// <summary>
        /// Adopts a handle made elsewhere without creating a new native object. Close passes this
        /// handle to ICCdatum_Close, so this wrapper becomes the one that releases it, and closing
        /// it elsewhere too would release it twice.
        /// </summary>
        public ICCdatum(IntPtr pICCdatum)
        {
            m_pPtr = pICCdatum;
        }


        #endregion

        #region Methods

        /// <summary>
        /// Returns null when there is no handle or the native call throws; the exception is logged
        /// and not rethrown. GroupName, TagName, TagLabel, TypeName, ICCName and Signature follow
        /// the same guard, call, convert and log steps with the same null result.
        /// </summary>
        public string Key
        {
            get
            {
                string key = null;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        int iLength = 0;
                        ICCdatum_Key(m_pPtr, out ptr, out iLength);
                        key = PtrToString(ptr, iLength);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return key;
            }
        }

        /// <summary>
        /// Group name as reported by the native datum; null on a closed handle or on failure.
        /// </summary>
        public string GroupName
        {
            get
            {
                string stemp = null;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        int ireturnlength = 0;
                        ICCdatum_GroupName(m_pPtr, out ptr, out ireturnlength);
                        stemp = PtrToString(ptr, ireturnlength);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return stemp;
            }
        }

        /// <summary>
        /// Tag name text from the native side; null on a closed handle or on failure.
        /// </summary>
        public string TagName
        {
            get
            {
                string stemp = null;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        int ireturnlength = 0;
                        ICCdatum_TagName(m_pPtr, out ptr, out ireturnlength);
                        stemp = PtrToString(ptr, ireturnlength);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }

                return stemp;
            }
        }

        /// <summary>
        /// Tag label text from the native side; null on a closed handle or on failure.
        /// </summary>
        public string TagLabel
        {
            get
            {
                string stemp = null;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        int ireturnlength = 0;
                        ICCdatum_TagLabel(m_pPtr, out ptr, out ireturnlength);
                        stemp = PtrToString(ptr, ireturnlength);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return stemp;
            }
        }

        /// <summary>
        /// Returns 0 when there is no handle or the call throws. The tag-info constructor also
        /// treats 0 as "no tag number", so a 0 here alone does not show which case occurred.
        /// </summary>
        public UInt16 Tag
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return ICCdatum_Tag(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return 0;
            }
        }

        /// <summary>
        /// Falls back to ICCID.invalidICC on a closed handle or a logged failure.
        /// </summary>
        public ICCID ICCID
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return ICCdatum_ICCID(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return SelveVia.ScavPI.ImageDetails.ICCID.invalidICC;
                
            }
        }

        /// <summary>
        /// Falls back to TypeId.invalidTypeId. Value reads this property to pick its conversion, so
        /// an invalid id makes Value return plain text.
        /// </summary>
        public TypeId TypeId
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return ICCdatum_TypeId(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return SelveVia.ScavPI.ImageDetails.TypeId.invalidTypeId;
            }
        }

        /// <summary>
        /// Type name text for the datum's value type; null on a closed handle or on failure.
        /// </summary>
        public string TypeName
        {
            get
            {
                string stemp = null;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        int ireturnlength = 0;
                        ICCdatum_TypeName(m_pPtr, out ptr, out ireturnlength);
                        stemp = PtrToString(ptr, ireturnlength);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return stemp;
            }
        }

        /// <summary>
        /// TypeSize, Count, Size and SizeDataArea all return -1 for a closed handle or a logged
        /// failure, which keeps 0 available as a real answer.
        /// </summary>
        public int TypeSize
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return ICCdatum_TypeSize(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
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
                        return ICCdatum_Count(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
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
                        return ICCdatum_Size(m_pPtr);
                    }
                }
                catch(Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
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
                        return ICCdatum_SizeDataArea(m_pPtr);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return -1; 
            }
        }

        /// <summary>
        /// The getter reads the text form first and then makes a second native call, through
        /// TypeId, to decide how to convert it.
        /// </summary>
        public object Value
        {
            get
            {
                string svalue = "";
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        int ireturnlength = 0;
                        ICCdatum_GetStringValue(m_pPtr, out ptr, out ireturnlength);
                        svalue = PtrToString(ptr, ireturnlength);
                        // Each integer type is returned one size wider than its name. For example,
                        // signedByte text "-5" becomes Int16 -5, and unsignedShort "65535" becomes
                        // UInt32 65535. Date and time go through Convert.ToDateTime, which parses
                        // with the current culture. Every other id, including invalidTypeId,
                        // returns the text unchanged.
                        switch (this.TypeId)
                        {
                            //convert to .NET specific values
                            case SelveVia.ScavPI.ImageDetails.TypeId.signedByte:
                                return Convert.ToInt16(svalue);
                            case SelveVia.ScavPI.ImageDetails.TypeId.signedLong:
                                return Convert.ToInt64(svalue);
                            case SelveVia.ScavPI.ImageDetails.TypeId.signedShort:
                                return Convert.ToInt32(svalue);
                            case SelveVia.ScavPI.ImageDetails.TypeId.unsignedByte:
                                return Convert.ToUInt16(svalue);
                            case SelveVia.ScavPI.ImageDetails.TypeId.unsignedLong:
                                return Convert.ToUInt64(svalue);
                            case SelveVia.ScavPI.ImageDetails.TypeId.unsignedShort:
                                return Convert.ToUInt32(svalue);
                            case SelveVia.ScavPI.ImageDetails.TypeId.date:
                            case SelveVia.ScavPI.ImageDetails.TypeId.time:
                                return Convert.ToDateTime(svalue);
                            default:
                                return svalue;
                        }
                    }
                }
                catch 
                {
                }
                // Reached when there is no handle or anything above throws. A failed conversion,
                // such as "abc" under signedLong, is dropped by the empty catch without logging
                // and the raw text is returned; if the native read itself threw, svalue is still
                // "".
                return svalue;
            }
            // Any value is turned into text with its own ToString, so a DateTime or double follows
            // the current culture's format. A null value is written as an empty string.
            set
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        string svalue = "";
                        if (value != null)
                        {
                            svalue = value.ToString();
                        }
                        ptr = StringToPtr(svalue);
                        ICCdatum_SetStringValue(m_pPtr, ptr, TypeId.undefined); //NOTE: File Format style = always update datum from the string value
                        // The temporary buffer is released once the native setter has returned.
                        FreeStringPtr(ptr);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
            }
        }

        /// <summary>
        /// Name text from the native ICCName call; null on a closed handle or on failure.
        /// </summary>
        public string ICCName
        {
            get
            {
                string stemp = null;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        int ireturnlength = 0;
                        ICCdatum_ICCName(m_pPtr, out ptr, out ireturnlength);
                        stemp = PtrToString(ptr, ireturnlength);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return stemp;
            }
        }

        /// <summary>
        /// Signature text of the datum; null on a closed handle or on failure. This is the same
        /// string the tag-info constructor uses when TagID is 0.
        /// </summary>
        public string Signature
        {
            get
            {
                string stemp = null;
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        IntPtr ptr = IntPtr.Zero;
                        int ireturnlength = 0;
                        ICCdatum_Signature(m_pPtr, out ptr, out ireturnlength);
                        stemp = PtrToString(ptr, ireturnlength);
                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return stemp;
            }
        }

        #endregion

        #region IDispose

        /// <summary>
        /// Zeroing m_pPtr after release means a second Close skips the native call and still
        /// returns true, and every property then returns its fallback. It returns false only when
        /// the native close throws; in that case m_pPtr keeps its value, so a later Close tries
        /// again.
        /// </summary>
        public override bool Close()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    ICCdatum_Close(m_pPtr);
                    m_pPtr = IntPtr.Zero;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
                return false;
            }
        }

        #endregion
    }
}
