/*
 * Describes a tag from a PSIR block, extending TagInfo with a PSIRID value. Constructor overloads
 * fill in defaults (read-only true, type EType.typeString, null formatter, no converter or null
 * value). They chain down to four terminal constructors, each of which calls the base class and
 * then sets PSIRID. The PSIRID is kept only in its field: unlike the ICC tag type, it is not
 * copied into the custom-property list or the output element. ToRawSourceElement adds just an
 * IsCustom flag before handing over to the base class.
 */
using System;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavPI.ImageDetails
{
    public class PSIRTagInfo : TagInfo
    {
        #region Fields (1) 

        /// <summary>
        /// Every constructor sets this through the PSIRID property, whose setter only assigns the
        /// field.
        /// </summary>
        internal PSIRID m_PSIRID;

        #endregion Fields 

        #region Constructors (20) 

        /// <summary>
        /// Shortest form: read-only, string type, no formatter, no converter.
        /// </summary>
        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, PSIRID psirid)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, psirid)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, PSIRID psirid)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, null, psirid)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, FormatterBase formatter, PSIRID psirid)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, formatter, psirid)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, FormatterBase formatter, PSIRID psirid)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, formatter, psirid)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, EType etCurrentType, PSIRID psirid)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, etCurrentType, psirid)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, EType etCurrentType, PSIRID psirid)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, etCurrentType, null, psirid)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, EType etCurrentType, FormatterBase formatter, PSIRID psirid)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, etCurrentType, formatter, psirid)
        { }

        /// <summary>
        /// Terminal constructor without converter or null value; every overload that takes neither
        /// ends here.
        /// </summary>
        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, EType etCurrentType, FormatterBase formatter, PSIRID psirid)
            : base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, etCurrentType, formatter, null, null)
        {
            PSIRID = psirid;
        }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, FormatterBase formatter, PSIRID psirid, Object objNullValue)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, formatter, psirid, objNullValue)
        { }

        /// <summary>
        /// Overloads taking objNullValue forward it to the base constructor with the type fixed to
        /// EType.typeString, since none of them accepts a type.
        /// </summary>
        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, FormatterBase formatter, PSIRID psirid, Object objNullValue)
            : base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, formatter, null, objNullValue)
        {
            PSIRID = psirid;
        }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, PSIRID psirid, ConverterBase converter)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, psirid, converter)
        { }

        /// <summary>
        /// Chains to the terminal converter constructor, which already sets PSIRID.
        /// </summary>
        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, Boolean bIsReadOnly, PSIRID psirid, ConverterBase converter)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, null, psirid, converter)
        {
            // Repeats that assignment. Because the setter only stores the field, the repeat leaves
            // the same value.
            PSIRID = psirid;
        }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, FormatterBase formatter, PSIRID psirid, ConverterBase converter)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, formatter, psirid, converter)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, Boolean bIsReadOnly, FormatterBase formatter, PSIRID psirid, ConverterBase converter)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, formatter, psirid, converter)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, EType etCurrentType, PSIRID psirid, ConverterBase converter)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, etCurrentType, psirid, converter)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, EType etCurrentType, PSIRID psirid, ConverterBase converter)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, etCurrentType, null, psirid, converter)
        { }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, EType etCurrentType, FormatterBase formatter, PSIRID psirid, ConverterBase converter)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, etCurrentType, formatter, psirid, converter)
        { }

        /// <summary>
        /// Terminal constructor forwarding both formatter and converter, with no null value.
        /// </summary>
        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, EType etCurrentType, FormatterBase formatter, PSIRID psirid, ConverterBase converter)
            : base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, etCurrentType, formatter, converter, null)
        {
            PSIRID = psirid;
        }

        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, FormatterBase formatter, PSIRID psirid, ConverterBase converter, Object objNullValue)
            : this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, formatter, psirid, converter, objNullValue)
        { }

        /// <summary>
        /// Terminal constructor forwarding formatter, converter and null value, with the type fixed
        /// to a string.
        /// </summary>
        internal PSIRTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, FormatterBase formatter, PSIRID psirid, ConverterBase converter, Object objNullValue)
            : base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, formatter, converter, objNullValue)
        {
            PSIRID = psirid;
        }

        #endregion Constructors 

        #region Methods (1) 

        // Public Methods (1) 

        public override void ToRawSourceElement(RawSourceElementEx rseItem)
        {
            // IsCustom is the only entry this method adds, as true, and only when the
            // custom-property list lacks that key. The PSIRID does not reach rseItem from here.
            if (this.m_slCustomProperties.IndexOf("IsCustom") == -1)
            {
                rseItem.Properties.Add("IsCustom", true);
            }

            base.ToRawSourceElement(rseItem);
        }

        #endregion Methods 

        #region Properties (1) 

        /// <summary>
        /// Wrapper over m_PSIRID with no side effects; unlike ICCID in the ICC tag type, it never
        /// touches m_slCustomProperties.
        /// </summary>
        internal PSIRID PSIRID
        {
            get
            {
                return m_PSIRID;
            }

            set
            {
                m_PSIRID = value;
            }
        }
        #endregion Properties 
    }
}
