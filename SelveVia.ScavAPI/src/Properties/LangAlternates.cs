/*
 * Holds one string per culture name, keyed by names such as "en-US" or "x-default", on top of a
 * name/value collection base. Read and Save move entries between the collection and an XML node
 * whose "Type" attribute is "LangAlt" and whose children are items with an optional "Culture"
 * attribute. ToString picks one string by going through a fallback chain of cultures, and the
 * implicit conversions reuse that choice or copy every entry into a RawValuePairCollection.
 * Lookups by CultureInfo use its Name, so they match only an exact culture name string.
 */
using System;
using System.Xml;
using System.Globalization;
using SelveVia.ScavAPI.Common;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Collections;
using FMLog = SelveVia.ScavAPI.Log.Log.FMLog;

namespace SelveVia.ScavAPI.Properties
{
   public class LangAlternates : SonicNameValueCollectionBase
   {
      #region Public Constructors
      public LangAlternates()
      {
      }

      public LangAlternates(XmlNode node)
         : this()
      {
         this.Read(node);
      }
      #endregion

      #region Public Properties

      /// <summary>
      /// Out-of-range indexes give null instead of throwing; the string and CultureInfo indexers
      /// rely on this, since IndexOf returns -1 for a missing name.
      /// </summary>
      public string this[int iIndex]
      {
         get
         {
            if (iIndex >= 0 && iIndex < this.Count)
            {
               return (string)m_alObjects[iIndex];
            }
            else
            {
               return null;
            }
         }
      }

      public string this[string sCulture]
      {
         get
         {
            int iIndex = m_alNames.IndexOf(sCulture);

            return this[iIndex];
         }
      }

      /// <summary>
      /// The culture is matched by exact Name, so asking for "en" does not find an entry stored as
      /// "en-US"; a null CultureInfo throws when Name is read.
      /// </summary>
      public string this[CultureInfo ciCulture]
      {
         get
         {
            int iIndex = m_alNames.IndexOf(ciCulture.Name);

            return this[iIndex];
         }
      }
      #endregion

      #region Public Methods

      /// <summary>
      /// Returns the current Count without changing anything when the index is out of range.
      /// </summary>
      public int Remove(int iIndex)
      {
         if (iIndex >= 0 && iIndex < m_alObjects.Count)
            return base.Remove(iIndex);
         else
            return base.Count;
      }

      /// <summary>
      /// Returns the current Count without changing anything when no entry has that culture name.
      /// </summary>
      public int Remove(string sCultureName)
      {
         if (m_alNames.IndexOf(sCultureName) != -1)
            return base.Remove(sCultureName);
         else
            return base.Count;
      }

      public int Remove(CultureInfo ciCulture)
      {
         return this.Remove(ciCulture.Name);
      }

      public bool IsExists(CultureInfo ciCulture)
      {
         return this.IsExists(ciCulture.Name);
      }

      public bool IsExists(string sCultureName)
      {
         return base.IsExists (sCultureName);
      }

      public int Add(string sCultureName, string sValue)
      {
         return base.Add(sCultureName, sValue);
      }

      public int Add(CultureInfo ciCulture, string sValue)
      {
         return this.Add(ciCulture.Name, sValue);
      }

      /// <summary>
      /// "x-default" is compared after trimming and lowercasing and maps to the invariant culture;
      /// any other stored name goes to the CultureInfo constructor, which throws for names the
      /// system does not know.
      /// </summary>
      public CultureInfo CultureByIndex(int iIndex)
      {
         string sCulture = (string)m_alNames[iIndex];
         if (sCulture.Trim().ToLower() == "x-default")
         {
            return CultureInfo.InvariantCulture;
         }
         else
            return new CultureInfo(sCulture);
      }

      /// <summary>
      /// Entries are added to those already present, so Read merges and does not replace. The Type
      /// check throws XmlException, which the catch turns into a logged false return.
      /// </summary>
      public bool Read(XmlNode node)
      {
         try
         {
            XmlAttribute attr = node.Attributes["Type"];
            if (attr == null)
               throw new XmlException("Attribute \"Type\" not specified");
            else if (attr.Value.Trim() != "LangAlt")
               throw new XmlException("Attribute \"Type\" value not acceptable");

            if (node.HasChildNodes)
            {
               for (int i = 0; i < node.ChildNodes.Count; i++)
               {
                  // Child element names are not checked; any child is read, and its Culture
                  // attribute is used, trimmed, when present.
                  XmlNode nodeLangAlt = node.ChildNodes[i];
                  attr = nodeLangAlt.Attributes["Culture"];
                  string sCulture = "x-default";
                  if (attr != null)
                  {
                     sCulture = attr.Value.Trim();
                  }
                  // When a culture occurs more than once, the first occurrence wins, both against
                  // existing entries and within the node.
                  if (!m_alNames.Contains(sCulture))
                  {
                     this.Add(sCulture, nodeLangAlt.InnerText);
                  }
               } // for (i)
            } // if (node.HasChildNodes)

            // If an exception stops the loop partway, the entries read before it stay in the
            // collection even though Read returns false.
            return true;
         }

         catch (Exception e)
         {
            FMLog.WriteLogException(e);
            return false;
         }
      }

      /// <summary>
      /// Existing children of the node are kept, so each call appends another set of Item elements;
      /// the Type attribute is created if absent and always set to LangAlt.
      /// </summary>
      public bool Save(XmlDocument xmlDoc, XmlNode node)
      {
         try
         {
            XmlAttribute attrib = node.Attributes["Type"];
            if (attrib == null)
            {
               attrib = xmlDoc.CreateAttribute("Type");
               node.Attributes.Append(attrib);
            }
            attrib.Value = "LangAlt";

            for (int i = 0; i < m_alNames.Count; i++)
            {
               string sCulture = (string)m_alNames[i];
               string sValue = (string)m_alObjects[i];
               XmlNode nodeLangAlt = xmlDoc.CreateElement("Item");
               attrib = xmlDoc.CreateAttribute("Culture");
               attrib.Value = sCulture;
               nodeLangAlt.Attributes.Append(attrib);
               nodeLangAlt.InnerText = sValue;

               node.AppendChild(nodeLangAlt);
            } // for (i)

            return true;
         }

         catch (Exception e)
         {
            FMLog.WriteLogException(e);
            return false;
         }
      }

      /// <summary>
      /// Fallback order is the current thread culture, then "x-default", then
      /// CultureInfoEx.CultureInfo, then the first entry. For example, with entries en-US="Hi" and
      /// x-default="Hello" and a current culture of de-DE, the result is "Hello".
      /// </summary>
      public override String ToString()
      {
         if (this.IsExists(CultureInfo.CurrentCulture))
         {
            return this[CultureInfo.CurrentCulture];
         }
         else if (this.IsExists("x-default"))
         {
            return this["x-default"];
         }
         else if (this.IsExists(CultureInfoEx.CultureInfo))
         {
            return this[CultureInfoEx.CultureInfo];
         }
         else if (this.Count > 0)
         {
            return this[0];
         }
         return base.ToString();
      }

      /// <summary>
      /// A null LangAlternates throws here, because ToString is called on it.
      /// </summary>
      public static implicit operator string (LangAlternates langAlternates)
      {
         return langAlternates.ToString();
      }

      /// <summary>
      /// Copies each culture name and its string as RawValueEx pairs in index order; the collection
      /// is typed as string, and its null value is an empty string.
      /// </summary>
      public static implicit operator RawValuePairCollection (LangAlternates langAlternates)
      {
         RawValuePairCollection rc = new RawValuePairCollection();
         rc.CurrentType = EType.typeString;
         rc.NullValue = new RawValueEx("");
         for (int i=0;i<langAlternates.Count;i++)
         {
            rc.Add(langAlternates.KeyByIndex(i), new RawValueEx(langAlternates[i]));
         }
         return rc;
      }
      #endregion
   }
}
