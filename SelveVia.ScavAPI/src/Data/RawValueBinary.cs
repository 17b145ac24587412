/*
 * Wraps a byte array, copying the input when it is set through the constructor or the Data setter,
 * and renders the content as hex text for display.
 */
using System;
using System.Collections.Generic;

namespace SelveVia.ScavAPI.Data
{
    /// <summary>
    /// Summary description for RawValueBinary.
    /// </summary>
    public class RawValueBinary
    {
        #region Public Properties...

        #region Size...

        /// <summary>
        /// Zero both when there is no data and when the array is empty.
        /// </summary>
        public long Size
        {
            get
            {
                if (m_abtData == null)
                    return 0;
                else
                    return m_abtData.Length;
            }
        }

        #endregion

        #region Data...

        public byte[] Data
        {
            // The getter hands out the stored array itself, so callers can change the held bytes;
            // the setter stores a copy, and null clears the data.
            get { return m_abtData; }
            set
            {
                if (value != null)
                    Set(value);
                else
                {
                    m_abtData = null;
                }
            }
        }

        #endregion

        #endregion

        #region Protected data...

        /// <summary>
        /// Subclasses may assign this directly, which skips the copy made in Set.
        /// </summary>
        protected byte[] m_abtData = null;

        #endregion

        #region Constructors...
        public RawValueBinary()
        {
            // NIL:
        }
        public RawValueBinary(byte[] abtData)
        {
            if (abtData != null)
                Set(abtData);
        }
        #endregion
        #region Private methods...

        /// <summary>
        /// Allocates a new array of the same length and copies into it, so later changes to the
        /// caller's array do not reach this object.
        /// </summary>
        private void Set(byte[] abtData)
        {
            m_abtData = null;

            if (abtData != null)
            {
                m_abtData = new byte[abtData.Length];
                abtData.CopyTo(m_abtData, 0);
            }
        }

        #endregion
        /// <summary>
        /// Null data gives an empty string. Otherwise each byte becomes two lower-case hex digits
        /// inside '[ ' and ' ]', with no separators: bytes 0x0A, 0xFF give '[ 0aff ]'. Only the
        /// first 5120 bytes are written, followed by '...' when there are more.
        /// </summary>
        public override string ToString()
        {
            string sReturn = "";

            if (m_abtData != null)
            {
                sReturn += "[ ";

                for (int iPos = 0; iPos < m_abtData.Length; iPos++)
                {
                    if (iPos < 1024 * 5)
                    {
                        byte bt = m_abtData[iPos];
                        sReturn += bt.ToString("x2");
                    }
                    else
                    {
                        sReturn += "...";
                        break;
                    }
                }

                sReturn += " ]";
            }

            return sReturn;
        }
    }

}
