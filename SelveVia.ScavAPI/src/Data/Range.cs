/*
 * Describes a half-open integer interval [Min, Max) used as a filter, where an invalid range
 * accepts every value.
 */
using System;

namespace SelveVia.ScavAPI.Data
{
    public class Range
    {
        #region Public methods...

        public Range()
        {
        }

        public Range(int iMin, int iMax)
        {
            m_iMin = iMin;
            m_iMax = iMax;
        }

        #endregion

        #region Public Properties...

        #region Min...

        public int Min
        {
            get { return m_iMin; }
            set { m_iMin = value; }
        }

        #endregion
        #region Max...

        public int Max
        {
            get { return m_iMax; }
            set { m_iMax = value; }
        }

        #endregion
        #region IsValid...

        /// <summary>
        /// Valid only when Min is strictly below Max; the defaults of -1 and -1, and any Min &gt;=
        /// Max, are invalid.
        /// </summary>
        public bool IsValid 
        { 
            get 
            { 
                return m_iMin != m_iMax && m_iMin < m_iMax; 
            } 
        }

        #endregion
        #endregion
        #region Public methods...

        #region IsInRange...

        /// <summary>
        /// Min is included and Max excluded, so Range(0, 10) accepts 0 and 9 but not 10. An invalid
        /// range, such as Range(5, 5), returns true for every value.
        /// </summary>
        public bool IsInRange(int iValue)
        {
            if(IsValid)
                return iValue >= m_iMin && iValue < m_iMax;
            else
                return true;
        }

        #endregion
        #region ToString...

        public override string ToString()
		{
			return "{Min : " + m_iMin.ToString() + ",Max : " + m_iMax.ToString() + "}";
		}
		#endregion

        #endregion
        /// <summary>
        /// Both default to -1, so a range made with the parameterless constructor is invalid until
        /// Max is set above Min.
        /// </summary>
        private int m_iMin = -1;
        private int m_iMax = -1;
    }
}
