/*
 * Describes a metadata tag from an ICC profile, extending TagInfo with an ICCID and an optional
 * signature string. There are two families of constructor overloads. One is keyed by an integer
 * tag ID. The other is keyed by a signature string and passes 0 as the base tag ID. Each overload
 * fills in defaults (read-only true, type EType.typeString, null formatter) and chains to a
 * terminal constructor, which calls the base class and then sets ICCID. The ICCID and Signature
 * setters mirror their values into the inherited m_slCustomProperties list. ToRawSourceElement
 * adds whichever of Signature, ICCID and IsCustom that list lacks to the output element, then
 * hands over to the base class.
 */
using System;

using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Log;

namespace SelveVia.ScavPI.ImageDetails
{
    /// <summary>
    /// Defines a tag that belongs to the ICC standard.
    /// </summary>
    public class ICCTagInfo : TagInfo
    {
        #region Fields (2) 

        /// <summary>
        /// Every constructor replaces this default through the ICCID property, which also records
        /// the value in the custom-property list. Writing the field directly changes the stored ID
        /// but leaves that list holding the older value.
        /// </summary>
        internal ICCID m_iccid = SelveVia.ScavPI.ImageDetails.ICCID.invalidICC;
        /// <summary>
        /// Public, so code can assign it without going through Signature; such writes skip the
        /// custom-property list. ToRawSourceElement reads this field itself, so a four-character
        /// value written here still reaches the output element.
        /// </summary>
        public   String m_sSignature = null;

        #endregion Fields 

        #region Constructors (40) 

        /// <summary>
        /// Shortest integer-ID form: read-only, string type, no formatter.
        /// </summary>
        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, iccid)
        {
            // The chained constructor has already set ICCID, so this is a second assignment. It
            // leaves a single entry because the setter removes any existing "ICCID" entry before
            // adding the new one.
            ICCID = iccid;
        }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, null, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, FormatterBase formatter, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, formatter, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, FormatterBase formatter, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, formatter, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, EType etCurrentType, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, etCurrentType, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, EType etCurrentType, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, etCurrentType, null, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, EType etCurrentType, FormatterBase formatter, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, etCurrentType, formatter, iccid)
        { }

        /// <summary>
        /// Terminal integer-ID constructor without converter or null value. ICCID is set in the
        /// body, after the base constructor has run, because its setter writes into the inherited
        /// m_slCustomProperties.
        /// </summary>
        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, EType etCurrentType, FormatterBase formatter, ICCID iccid) :
            base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, etCurrentType, formatter, null, null)
        {
            ICCID = iccid;
        }

        /// <summary>
        /// Overloads taking objNullValue pass it through to the base constructor. Their type is
        /// always EType.typeString, since no overload here takes both a type and a null value.
        /// </summary>
        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, FormatterBase formatter, ICCID iccid, Object objNullValue) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, formatter, iccid, objNullValue)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, FormatterBase formatter, ICCID iccid, Object objNullValue) :
            base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, formatter, null, objNullValue)
        {
            ICCID = iccid;
        }

        /// <summary>
        /// Converter-taking overloads follow the same default pattern as the ones above and end in
        /// the terminal constructor that forwards the converter to the base. As with the first
        /// overload, the assignment in this body repeats one already made down the chain.
        /// </summary>
        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, iccid, converter)
        {
            ICCID = iccid;
        }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, Boolean bIsReadOnly, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, null, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, FormatterBase formatter, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, formatter, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, Boolean bIsReadOnly, FormatterBase formatter, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, formatter, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, EType etCurrentType, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, etCurrentType, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, Boolean bIsReadOnly, EType etCurrentType, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, etCurrentType, null, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, EType etCurrentType, FormatterBase formatter, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, etCurrentType, formatter, iccid, converter)
        { }

        /// <summary>
        /// Terminal integer-ID constructor that forwards both the formatter and the converter, with
        /// no null value.
        /// </summary>
        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, EType etCurrentType, FormatterBase formatter, ICCID iccid, ConverterBase converter) :
            base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, etCurrentType, formatter, converter, null)
        {
            ICCID = iccid;
        }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, int iTagID, FormatterBase formatter, ICCID iccid, ConverterBase converter, Object objNullValue) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, true, formatter, iccid, converter, objNullValue)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, Int32 iTagID, Boolean bIsReadOnly, FormatterBase formatter, ICCID iccid, ConverterBase converter, Object objNullValue) :
            base(sMetadataGroup, sMetadataNamespace, sTerm, iTagID, bIsReadOnly, EType.typeString, formatter, converter, objNullValue)
        {
            ICCID = iccid;
        }

        /// <summary>
        /// Signature-keyed overloads mirror the integer ones but pass 0 as the base tag ID and keep
        /// the signature string in Signature instead.
        /// </summary>
        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, ICCID iccid) :
                this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, bIsReadOnly, EType.typeString, null, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, FormatterBase formatter, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, formatter, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, FormatterBase formatter, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, bIsReadOnly, EType.typeString, formatter, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, EType etCurrentType, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, etCurrentType, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, EType etCurrentType, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, bIsReadOnly, etCurrentType, null, iccid)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, EType etCurrentType, FormatterBase formatter, ICCID iccid) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, etCurrentType, formatter, iccid)
        { }

        /// <summary>
        /// Sets ICCID before Signature. The two setters touch separate keys, so swapping them would
        /// not change the list. A signature that is not exactly four characters long is stored in
        /// the field but not recorded in the list.
        /// </summary>
        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, EType etCurrentType, FormatterBase formatter, ICCID iccid) :
            base(sMetadataGroup, sMetadataNamespace, sTerm, 0, bIsReadOnly, etCurrentType, formatter, null, null)
        {
            ICCID = iccid;
            Signature = sSignature;
        }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, FormatterBase formatter, ICCID iccid, Object objNullValue) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, formatter, iccid, objNullValue)
        { }

        /// <summary>
        /// Same as the terminal above but with a null value and a fixed string type. Signature
        /// again goes through the setter so the four-character rule applies.
        /// </summary>
        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, FormatterBase formatter, ICCID iccid, Object objNullValue) :
            base(sMetadataGroup, sMetadataNamespace, sTerm, 0, bIsReadOnly, EType.typeString, formatter, null, objNullValue)
        {
            ICCID = iccid;
            Signature = sSignature;
        }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, bIsReadOnly, EType.typeString, null, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, FormatterBase formatter, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, formatter, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, FormatterBase formatter, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, bIsReadOnly, EType.typeString, formatter, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, EType etCurrentType, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, etCurrentType, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, EType etCurrentType, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, bIsReadOnly, etCurrentType, null, iccid, converter)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, EType etCurrentType, FormatterBase formatter, ICCID iccid, ConverterBase converter) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, etCurrentType, formatter, iccid, converter)
        { }

        /// <summary>
        /// Terminal signature constructor with a converter; the integer-ID counterpart differs only
        /// in passing the real tag ID instead of 0.
        /// </summary>
        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, EType etCurrentType, FormatterBase formatter, ICCID iccid, ConverterBase converter) :
            base(sMetadataGroup, sMetadataNamespace, sTerm, 0, bIsReadOnly, etCurrentType, formatter, converter, null)
        {
            ICCID = iccid;
            Signature = sSignature;
        }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, FormatterBase formatter, ICCID iccid, ConverterBase converter, Object objNullValue) :
            this(sMetadataGroup, sMetadataNamespace, sTerm, sSignature, true, formatter, iccid, converter, objNullValue)
        { }

        internal ICCTagInfo(String sMetadataGroup, String sMetadataNamespace, String sTerm, String sSignature, Boolean bIsReadOnly, FormatterBase formatter, ICCID iccid, ConverterBase converter, Object objNullValue) :
            base(sMetadataGroup, sMetadataNamespace, sTerm, 0, bIsReadOnly, EType.typeString, formatter, converter, objNullValue)
        {
            ICCID = iccid;
            Signature = sSignature;
        }

        #endregion Constructors 

        #region Methods (1) 

        // Public Methods (1) 

        public override void ToRawSourceElement(RawSourceElementEx rseItem)
        {
            // Each of the three keys is added here only when the custom-property list does not
            // already contain it. The signature test repeats the setter's rule: "abcd" is added,
            // while null or a three-character string is not. This covers a signature assigned
            // straight to m_sSignature, which never reached the list.
            if ((null != m_sSignature) && (4 == m_sSignature.Length))
            {
                if (this.m_slCustomProperties.IndexOf("Signature") == -1)
                {
                    rseItem.Properties.Add("Signature", m_sSignature);
                }
            }

            // Every constructor sets ICCID through the property, so after construction the list
            // holds "ICCID". This branch therefore adds it only if that entry has since been taken
            // out of the list.
            if (this.m_slCustomProperties.IndexOf("ICCID") == -1)
            {
                rseItem.Properties.Add("ICCID", m_iccid);
            }

            // IsCustom is added as true; when the list already has an IsCustom key, nothing is
            // added here.
            if (this.m_slCustomProperties.IndexOf("IsCustom") == -1)
            {
                rseItem.Properties.Add("IsCustom", true);
            }

            // Runs after the ICC-specific entries have been placed in rseItem.Properties.
            base.ToRawSourceElement(rseItem);
        }

        #endregion Methods 

        #region Properties (2) 

        internal ICCID ICCID
        {
            get
            {
                return m_iccid;
            }

            set
            {
                m_iccid = value;

                // Replaces rather than appends: any old "ICCID" entry is removed before the new
                // value is added. Repeated assignments therefore keep one entry holding the latest
                // ID.
                if (-1 != m_slCustomProperties.IndexOf("ICCID"))
                {
                    m_slCustomProperties.Remove("ICCID");
                }
                m_slCustomProperties.Add("ICCID", m_iccid);
            }
        }

        public String Signature
        {
            get
            {
                return m_sSignature;
            }

            set
            {
                m_sSignature = value;

                // The old entry is removed no matter what the new value is, so an invalid
                // signature also clears a recorded one. For example, setting "abcd" and then null
                // leaves the list without a Signature entry.
                if (-1 != m_slCustomProperties.IndexOf("Signature"))
                {
                    m_slCustomProperties.Remove("Signature");
                }

                // Only a value of exactly four characters is recorded. "abc" or "abcde" are kept
                // in the field but not listed, and ToRawSourceElement applies the same length
                // test.
                if ((null != m_sSignature) && (4 == m_sSignature.Length))
                {
                    m_slCustomProperties.Add("Signature", m_sSignature);
                }
            }
        }

        #endregion Properties 
    }
}
