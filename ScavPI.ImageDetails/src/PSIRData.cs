/*
 * Wraps a native PSIR collection handle from ScavPISC.IptcExif.dll, exposing count, indexed
 * access, sorting, adding, updating and removal through P/Invoke calls on the pointer held in
 * m_pPtr. Each wrapper method checks that the handle is non-zero, and exceptions inside its try
 * block are logged rather than rethrown, so callers see -1, null or false instead. Lookups by key
 * or tag scan linearly through Count and the indexer, disposing each temporary PSIRdatum wrapper,
 * and the Remove, GetBy and IsExists helpers act on the index that scan returns. Close frees the
 * native object and zeroes the handle, after which the methods fall back to their default results.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Log = SelveVia.ScavAPI.Log;

namespace SelveVia.ScavPI.ImageDetails
{
    //It is not intended to be used outside of the ImageDetails assembly.
    /*
        Another important difference to note: in the C++ classes, there are forward iterators over properties (PSIRData::iterator),
        we use indexed properties here, as such indexed traversal is supported by, and more comfortable for .Net languages.
    */

    internal class PSIRData : Exiv2WrapperBase
    {
        #region P/Invokes

        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr PSIRData_Create();
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void PSIRData_Close(IntPtr pPSIRData);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void PSIRData_Clear(IntPtr pPSIRData);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void PSIRData_SortByKey(IntPtr pPSIRData);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void PSIRData_SortByTag(IntPtr pPSIRData);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr PSIRData_Get(IntPtr pPSIRData, int iIndex);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void PSIRData_Remove(IntPtr pPSIRData, int iIndex);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void PSIRData_Add(IntPtr pPSIRData, IntPtr pPSIRdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern void PSIRData_Update(IntPtr pPSIRData, IntPtr pPSIRdatum);
        [DllImport("ScavPISC.IptcExif.dll", CharSet = CharSet.Ansi)]
        private static extern int PSIRData_Count(IntPtr pPSIRData);

        #endregion

        #region CTOR

        public PSIRData()
        {
            // Allocates a new native collection; Close later releases it through PSIRData_Close.
            m_pPtr = PSIRData_Create();
        }

        public PSIRData(IntPtr pPSIRData)
        {
            // Adopts an existing native handle as is; Close will pass this same handle to
            // PSIRData_Close.
            m_pPtr = pPSIRData;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Yields -1 when the handle is zero or the native call throws, which makes the IndexOf
        /// loops run zero times and return -1.
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        return PSIRData_Count(m_pPtr);
                    }
                }
                catch(Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return -1;
            }
        }

        public PSIRdatum this[int iIndex]
        {
            get 
            {
                try
                {
                    if (m_pPtr != IntPtr.Zero)
                    {
                        // Every access builds a fresh PSIRdatum around the returned pointer, so
                        // the caller is responsible for disposing it, as IndexOf does; a zero
                        // handle, a zero pointer or an exception yields null.
                        IntPtr pPSIRdatum = PSIRData_Get(m_pPtr, iIndex);
                        if (pPSIRdatum != IntPtr.Zero)
                            return new PSIRdatum(pPSIRdatum);

                    }
                }
                catch (Exception ex)
                {
                    Log.Log.FMLog.WriteLogException(ex);
                }
                return null;
            }
        }

        #endregion

        #region IDispose

        public override bool Close()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    PSIRData_Close(m_pPtr);
                    // Zeroing the handle means a second Close skips the native call and simply
                    // returns true.
                    m_pPtr = IntPtr.Zero;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
                // False is returned only when the native close throws, in which case the handle is
                // left unchanged.
                return false;
            }
        }

        #endregion

        #region Datum Methods

        public void Clear()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    PSIRData_Clear(m_pPtr);
                }
            }
            catch (Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
            }
        }

        public void SortByKey()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    PSIRData_SortByKey(m_pPtr);
                }
            }
            catch (Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
            }
        }

        public void SortByTag()
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    PSIRData_SortByTag(m_pPtr);
                }
            }
            catch (Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
            }
        }

        public void Add(PSIRdatum pPSIRdatum)
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // Only the datum's native handle is passed; a null datum throws inside the try
                    // and is merely logged.
                    PSIRData_Add(m_pPtr, pPSIRdatum.Handle);
                }
            }
            catch (Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
            }
        }

        public void Update(PSIRdatum pPSIRdatum)
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    // Same pattern as Add: the datum's handle goes to the native update, and
                    // failures are only logged.
                    PSIRData_Update(m_pPtr, pPSIRdatum.Handle);
                }
            }
            catch (Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
            }
        }

        public bool Remove(PSIRdatum pPSIRdatum)
        {
            // Removes by the datum's key rather than by identity; Key is read outside any try
            // block, so a null datum throws to the caller.
            return Remove(pPSIRdatum.Key);
        }

        public bool Remove(int iIndex)
        {
            try
            {
                if (m_pPtr != IntPtr.Zero)
                {
                    PSIRData_Remove(m_pPtr, iIndex);
                    // True means the native call returned without throwing; the index itself is
                    // not range-checked here.
                    return true;
                }

            }
            catch (Exception ex)
            {
                Log.Log.FMLog.WriteLogException(ex);
            }
            return false;
        }

        public bool Remove(string _key)
        {
            // Resolves the key with the case-insensitive scan in IndexOf, so only the first
            // matching entry is removed.
            int iIndex = this.IndexOf(_key);
            if (iIndex >= 0)
            {
                return this.Remove(iIndex);
            }
            return false;
        }

        public bool Remove(TagInfo _tag)
        {
            // Only the first entry whose tag matches is removed; repeated calls are needed to
            // remove duplicates.
            int iIndex = this.IndexOf(_tag);
            if (iIndex >= 0)
            {
                return this.Remove(iIndex);
            }
            return false;
        }

        public PSIRdatum GetByKey(string _key)
        {
            int iIndex = this.IndexOf(_key);
            if (iIndex >= 0)
            {
                // Returns a new wrapper from the indexer, so the caller must dispose it.
                return this[iIndex];
            }
            return null;
        }

        public PSIRdatum GetByTag(TagInfo _tag)
        {
            int iIndex = this.IndexOf(_tag);
            if (iIndex >= 0)
            {
                return this[iIndex];
            }
            return null;
        }

        public bool IsExists(TagInfo _tag)
        {
            int iIndex = this.IndexOf(_tag);
            // IndexOf returns either -1 or a valid index, so comparing against -1 is sufficient.
            return iIndex != -1;
        }

        public bool IsExists(string _key)
        {
            int iIndex = this.IndexOf(_key);
            return iIndex != -1;
        }

        public int IndexOf(TagInfo _tag)
        {
            int icount = this.Count;
            for (int i = 0; i < icount; i++)
            {
                PSIRdatum pPSIRdatum = this[i];
                // First match wins: if entries 0 and 2 both carry the tag's TagID, the method
                // returns 0.
                if (pPSIRdatum.Tag == _tag.TagID)
                {
                    // The temporary wrapper is disposed before returning because only the index
                    // escapes the loop.
                    pPSIRdatum.Dispose();
                    return i;
                }
                pPSIRdatum.Dispose();
            }
            return -1;
        }

        public int IndexOf(string _key)
        {
            int icount = this.Count;
            for (int i = 0; i < icount; i++)
            {
                PSIRdatum pPSIRdatum = this[i];
                // Both sides are lowercased, so a stored key "Caption" matches a search for
                // "CAPTION".
                if (pPSIRdatum.Key.ToLower() == _key.ToLower())
                {
                    pPSIRdatum.Dispose();
                    return i;
                }
                pPSIRdatum.Dispose();
            }
            return -1;
        }
        #endregion
    }
}
