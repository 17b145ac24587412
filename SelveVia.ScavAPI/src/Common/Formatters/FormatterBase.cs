/*
 * Abstract base for converting values to and from text. ToString gives the stored default for null
 * and the value's own ToString otherwise, and FromString returns the text unchanged unless a
 * subclass overrides it. The ExpandableObjectConverter attribute lets property grids expand
 * instances.
 */
using System;
using System.ComponentModel;

namespace SelveVia.ScavAPI.Common.Formatters
{
    /// <summary>
    /// Summary description for FormatterBase.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))] 
    public abstract class FormatterBase
    {

        /// <summary>
        /// Returned by ToString for a null value; it stays empty unless set through the
        /// constructor.
        /// </summary>
        protected string m_sDefaultValue = "";

        public FormatterBase()
        {
            // NIL:
        }

        public FormatterBase(string sDefaultValue)
        {
            m_sDefaultValue = sDefaultValue;
        }

        public virtual string ToString(object objValue)
        {
            if (objValue == null)
                return m_sDefaultValue;
            else
                return objValue.ToString();
        }

        public virtual object FromString(string sValue)
        {
            return sValue;
        }
    }
}
