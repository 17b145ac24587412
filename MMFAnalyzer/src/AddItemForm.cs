/*
 * Builds a dialog for picking one metadata descriptor path and giving it a value. The path can be
 * picked from a combo of all paths or through cascading group, namespace and term combos, which
 * are kept in step through the m_bLockedChange flag. Each pick is parsed by the plugin assembly
 * into a single RawSourceElementEx. UpdateView then flattens that element and its nested
 * collections into a two-column list view. Set Value edits a clone in ValueForm and copies only
 * its value back, after which the path can no longer be changed and the caller reads the result
 * from Item.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using SelveVia.ScavAPI.Common;
using Formatters = SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.MMF;
using SelveVia.ScavAPI.Vocabulary;

namespace SelveVia.ScavPI.Tester
{
    public partial class AddItemForm : Form
    {
        /// <summary>
        /// Must be set before a path is picked, because GetRawSource calls ParseMetadata on it
        /// without a null check.
        /// </summary>
        private PluginAssembly m_PluginAssembly = null;

        /// <summary>
        /// Stays true while one selection handler is driving the other combos, so the handlers it
        /// triggers don't re-sync the controls that started the change.
        /// </summary>
        bool m_bLockedChange = false;
        /// <summary>
        /// Must be set before the form loads. Load reads MetadataGroups from it without a null
        /// check, and its order must match the items in cmboDescriptorPaths.
        /// </summary>
        private DescriptorPathList m_descriptorPathList;
        /// <summary>
        /// Used in GetRawSource to set up the alternate description of each parsed element, so it
        /// must be set before a path is picked.
        /// </summary>
        private Vocabulary m_Vocabulary = null;
        /// <summary>
        /// The element for the current path. It is disposed and replaced on every new pick, and the
        /// one left after the dialog closes is what Item returns.
        /// </summary>
        RawSourceElementEx m_rseItem = null;

        public PluginAssembly PluginAssembly
        {
            get
            {
                return this.m_PluginAssembly;
            }

            set
            {
                this.m_PluginAssembly = value;
            }
        }
        public DescriptorPathList DescriptorPathList
        {
            get { return m_descriptorPathList; }
            set { m_descriptorPathList = value; }
        }
        public Vocabulary Vocabulary
        {
            get { return m_Vocabulary; }
            set { m_Vocabulary = value; }
        }

        /// <summary>
        /// Null until a path has parsed to at least one element. Its Value is only set once the
        /// user confirms ValueForm.
        /// </summary>
        public RawSourceElementEx Item
        {
            get
            {
                return m_rseItem;
            }
        }

        public AddItemForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the path combo with one copy of each listed path, in list order, with its type
        /// replaced by "*". Because the order matches, an index from DescriptorPathList.IndexOf can
        /// be used directly as a combo index. Ok stays disabled until a value is set. Setting the
        /// group DataSource starts the group, namespace and term cascade.
        /// </summary>
        private void AddItemForm_Load(object sender, EventArgs e)
        {
            cmboDescriptorPaths.Items.Clear();

            if (m_descriptorPathList != null)
            {
                for (int i = 0; i < m_descriptorPathList.Count; i++)
                {
                    DescriptorPath descriptorPath = new DescriptorPath(m_descriptorPathList[i].ToString());
                    descriptorPath.Type.Clear();
                    descriptorPath.Type.FromString("*");
                    cmboDescriptorPaths.Items.Add(descriptorPath);
                }
            }

            btnOk.Enabled = false;

            cmboGroup.DataSource = m_descriptorPathList.MetadataGroups();
        }

        /// <summary>
        /// While not locked, moves the group, namespace and term combos to the parts of the chosen
        /// path; each assignment can fire the next combo's handler. The flag is cleared afterwards
        /// whichever branch ran. The element is re-parsed on every selection change, including
        /// changes made from cmboTerm_SelectedIndexChanged.
        /// </summary>
        private void cmboDescriptorPaths_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bLockedChange)
            {
                m_bLockedChange = true;

                cmboGroup.SelectedItem = (string)((DescriptorPath)cmboDescriptorPaths.SelectedItem).MetadataGroup;
                cmboNamespace.SelectedItem = (string)((DescriptorPath)cmboDescriptorPaths.SelectedItem).MetadataNamespace;
                cmboTerm.SelectedItem = (string)((DescriptorPath)cmboDescriptorPaths.SelectedItem).Term;
            }
            m_bLockedChange = false;
            GetRawSource((DescriptorPath)cmboDescriptorPaths.SelectedItem);
        }

        /// <summary>
        /// Changing the group rebinds the namespace list, which in turn fires the namespace handler
        /// and rebinds the terms.
        /// </summary>
        private void cmboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmboNamespace.DataSource = m_descriptorPathList.MetadataNamespaces((string)cmboGroup.SelectedItem);
        }

        private void cmboNamespace_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmboTerm.DataSource = m_descriptorPathList.MetadataTerms((string)cmboGroup.SelectedItem, 
                                                                        (string)cmboNamespace.SelectedItem);
        }

        /// <summary>
        /// Rebuilds a path from the three combos and looks it up in the list. If it is found, the
        /// path combo is moved to that index with the lock set, so its handler only re-parses and
        /// doesn't write back into these combos. With no match (-1) the path combo is left as it
        /// is.
        /// </summary>
        private void cmboTerm_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iSelectedIndex = m_descriptorPathList.IndexOf(DescriptorPath.Create((string)cmboGroup.SelectedItem, 
                                                                                    (string)cmboNamespace.SelectedItem, 
                                                                                    (string)cmboTerm.SelectedItem));

            if (iSelectedIndex != -1)
            {
                m_bLockedChange = true;
                cmboDescriptorPaths.SelectedIndex = iSelectedIndex;
                m_bLockedChange = false;
            }

        }

        /// <summary>
        /// Parses exactly one path by wrapping it in a new one-item list. Only the first returned
        /// element is kept. IncludingNullable is passed so that a term with no current value still
        /// yields an element. An empty or null result leaves no item, which disables Set Value and
        /// empties the view.
        /// </summary>
        private void GetRawSource(DescriptorPath descriptorPath)
        {
            DescriptorPathList descriptorPaths = new DescriptorPathList();
            descriptorPaths.Add(descriptorPath);
            
            if (m_rseItem != null)
            {
                // The previous element is disposed before parsing, so a reference obtained earlier
                // from Item must not be used after another path is picked.
                m_rseItem.Dispose();
                m_rseItem = null;
            }
            
            RawSourceCollectionEx rscolTemp = m_PluginAssembly.ParseMetadata(descriptorPaths, EReturnedItemsType.IncludingNullable);
            if(rscolTemp != null && rscolTemp.Count > 0)
            {
                m_rseItem = (RawSourceElementEx)rscolTemp[0];
                m_Vocabulary.SetupAlternate(m_rseItem);
            }
            else
            {
                m_rseItem = null;
            }

            btnSetValue.Enabled = (m_rseItem != null);
            UpdateView();
        }

        /// <summary>
        /// Lets the list view draw its own column headers.
        /// </summary>
        private void lvProperties_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Lets the list view draw its own items.
        /// </summary>
        private void lvProperties_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// True for the six container types that CollectionToListView knows how to expand. Any
        /// other value, including null, counts as a leaf and is shown through ToString.
        /// </summary>
        private bool IsCollection(object objValue)
        {
            if(objValue is AlternateDesc)
                return true;
            if(objValue is RawSourceCollectionBase)
                return true;
            if(objValue is ArrayList)
                return true;
            if(objValue is RawValueCollection)
                return true;
            if(objValue is RawValueStructure)
                return true;
            if(objValue is RawValuePairCollection)
                return true;

            return false;
        }
        /// <summary>
        /// Appends the contents of objValue to lv as indented rows, recursing into any nested
        /// container. bFirstDelim controls whether an opening "{" row is written. A closing "}" row
        /// is always written. bDelimInFirstColumn puts the braces in the first column instead of
        /// the second. Recursive calls always pass true and false, so each nested container is
        /// enclosed in a pair of braces in the value column.
        /// </summary>
        private void CollectionToListView(AlternateDesc alternate,
                                          ListView    lv,
                                          object      objValue, 
                                          bool        bFirstDelim, 
                                          bool        bDelimInFirstColumn)
        {
            ListViewItem item;
            string strValue;
            bool bCollection;
            if (bFirstDelim)
            {
                if (!bDelimInFirstColumn)
                {
                    item = new ListViewItem("");
                    item.SubItems.Add("{");
                }
                else
                {
                    item = new ListViewItem("{");
                    item.SubItems.Add("");
                }
                lv.Items.Add(item);
            }

            // Each type is checked with its own if. The only exclusion is between the
            // pair-collection and structure branches, so an object matching more than one other
            // branch would be listed more than once.
            if(objValue is AlternateDesc)
            {
                AlternateDesc ad = objValue as AlternateDesc;
                for (int i = 0; i < ad.Values.Count; i++)
                {
                    // A leaf child becomes a row shown as name = "value", or just "value" if it
                    // has no name. A nested child gets a row only when it has a name, and that row
                    // has no value column; its contents follow through recursion.
                    if (ad.Values[i] != null)
                    {
                        item = new ListViewItem("");

                        strValue = "";
                        if (ad.Values[i].Name != null && ad.Values[i].Name != "")
                        {
                            strValue += ad.Values[i].Name + " = ";
                        }

                        bCollection = true;
                        if(!IsCollection(ad.Values[i].Value))
                        {
                            bCollection = false;
                            strValue += "\"" + ad.Values[i].ToString() + "\"";
                            item.SubItems.Add(strValue);
                        }

                        // An unnamed collection child leaves strValue empty, so no row is added
                        // and only its braced contents appear.
                        if(strValue != "")
                            lv.Items.Add(item);

                        if(bCollection)
                        {
                            CollectionToListView(alternate,
                                                 lv,
                                                 ad.Values[i].Value,
                                                 true,
                                                 false);
                        }
                    }
                }
            }

            if(objValue is RawSourceCollectionBase)
            {
                RawSourceCollectionBase rscol = objValue as RawSourceCollectionBase;
                for (int i = 0; i < rscol.Count; i++)
                {
                    // Only RawSourceElementEx entries are listed, labelled by their Term. An entry
                    // whose Value is null is skipped entirely, with no row and no recursion.
                    if(rscol[i] is RawSourceElementEx)
                    {
                        item = new ListViewItem("");

                        strValue = "";
                        RawSourceElementEx rse = (RawSourceElementEx)rscol[i];
                        if (rse.Term != null && rse.Term != "")
                        {
                            strValue += rse.Term + " = ";
                        }

                        if (rse.Value != null)
                        {
                            bCollection = true;
                            if (!IsCollection(rse.Value))
                            {
                                bCollection = false;
                                strValue += "\"" + rse.Value.ToString() + "\"";
                                item.SubItems.Add(strValue);
                            }

                            if (strValue != "")
                                lv.Items.Add(item);

                            if (bCollection)
                            {
                                CollectionToListView(alternate,
                                                     lv,
                                                     rse.Value,
                                                     true,
                                                     false);
                            }
                        }
                    }
                }
            }

            // ArrayList entries have no name, so each leaf entry is shown as a quoted value only.
            // A nested entry produces no row of its own, just its braced contents. An entry that
            // is null counts as a leaf, and its ToString call would throw.
            if(objValue is ArrayList)
            {
                ArrayList al = objValue as ArrayList;
                for (int i = 0; i < al.Count; i++)
                {
                    item = new ListViewItem("");

                    bCollection = true;
                    if (!IsCollection(al[i]))
                    {
                        bCollection = false;
                        item.SubItems.Add("\"" + al[i].ToString() + "\"");
                        lv.Items.Add(item);
                    }

                    if(bCollection)
                    {
                        CollectionToListView(alternate,
                                             lv,
                                             al[i],
                                             true,
                                             false);
                    }
                }
            }

            // Leaf values here are formatted through ToString with the top-level alternate
            // description passed in. The other branches call ToString with no arguments.
            if(objValue is RawValueCollection)
            {
                RawValueCollection rvc = objValue as RawValueCollection;
                RawValueEx rve;
                for (int i = 0; i < rvc.Count; i++)
                {
                    rve = rvc[i];
                    if (rve != null)
                    {
                        item = new ListViewItem("");

                        strValue = "";
                        if (rve.Name != null && rve.Name != "")
                        {
                            strValue += rve.Name + " = ";
                        }

                        bCollection = true;
                        if (!IsCollection(rve.Value))
                        {
                            bCollection = false;
                            strValue += "\"" + rve.ToString(alternate) + "\"";
                            item.SubItems.Add(strValue);
                        }

                        if (strValue != "")
                            lv.Items.Add(item);

                        if (bCollection)
                        {
                            CollectionToListView(alternate,
                                                 lv,
                                                 rve.Value,
                                                 true,
                                                 false);
                        }
                    }
                }
            }

            // Structure members are labelled by their key, so strValue is never empty and every
            // member gets a row. For a nested member, the row shows the alternate default if the
            // member is an alternate with a default, and "" otherwise. For example, a key Mode
            // with default Fast gives Mode = "Fast", followed by the braced alternate values.
            if(objValue is RawValueStructure)
            {
                RawValueStructure rvs = objValue as RawValueStructure;
                RawValueEx rve;
                for (int i = 0; i < rvs.Count; i++)
                {
                    rve = rvs[i]; 
                    if (rve != null)
                    {
                        item = new ListViewItem("");

                        strValue = "";
                        strValue += rvs.KeyByIndex(i)+ " = ";

                        bCollection = true;
                        if (!IsCollection(rve.Value))
                        {
                            bCollection = false;
                            strValue += "\"" + rve.ToString() + "\"";
                            item.SubItems.Add(strValue);
                        }

                        if(strValue != "")
                        {
                            if (bCollection)
                            {
                                string strDefault = "";
                                if (rve.IsAlternate)
                                {
                                    if ((rve.Value as AlternateDesc).DefaultValue != null)
                                    {
                                        strDefault = (rve.Value as AlternateDesc).DefaultValue.ToString();
                                    }
                                }
                                strValue += "\"" + strDefault + "\"";
                                item.SubItems.Add(strValue);
                            }
                            lv.Items.Add(item);
                        }
                        if (bCollection)
                        {
                            CollectionToListView(alternate,
                                                 lv,
                                                 rve.Value,
                                                 true,
                                                 false);
                        }
                    }
                }
            }

            // The structure check keeps an object that is both types from being listed a second
            // time by this branch.
            if(objValue is RawValuePairCollection && !(objValue is RawValueStructure))
            {
                RawValuePairCollection rvpc = objValue as RawValuePairCollection;
                RawValueEx rve;
                for (int i = 0; i < rvpc.Count; i++)
                {
                    rve = rvpc[i]; 
                    if (rve != null)
                    {
                        item = new ListViewItem("");

                        strValue = "";
                        strValue += rvpc.KeyByIndex(i)+ " = ";

                        bCollection = true;
                        if (!IsCollection(rve.Value))
                        {
                            bCollection = false;
                            strValue += "\"" + rve.ToString() + "\"";
                            item.SubItems.Add(strValue);
                        }

                        if (strValue != "")
                            lv.Items.Add(item);

                        if (bCollection)
                        {
                            CollectionToListView(alternate,
                                                 lv,
                                                 rve.Value,
                                                 true,
                                                 false);
                        }
                    }
                }
            }

            // Top-level calls from UpdateView pass bFirstDelim false, because the property row
            // itself already shows "{". This closing row ends that block.
            if(!bDelimInFirstColumn)
            {
                item = new ListViewItem("");
                item.SubItems.Add("}");
            }
            else
            {
                item = new ListViewItem("}");
                item.SubItems.Add("");            
            }

            lv.Items.Add(item);
        }

        /// <summary>
        /// Rebuilds the list from scratch. It writes fixed rows for the element's identity, type,
        /// flags and value, then one row per property, and leaves the list empty when no element is
        /// loaded. Every value is shown in double quotes.
        /// </summary>
        private void UpdateView()
        {
            lvProperties.Items.Clear();

            if (m_rseItem != null)
            {
                ListViewItem item = new ListViewItem("MetadataGroup");
                item.SubItems.Add("\"" + m_rseItem.MetadataGroup + "\"");
                lvProperties.Items.Add(item);

                item = new ListViewItem("MetadataNamespace");
                item.SubItems.Add("\"" + m_rseItem.MetadataNamespace + "\"");
                lvProperties.Items.Add(item);

                item = new ListViewItem("Term");
                item.SubItems.Add("\"" + m_rseItem.Term + "\"");
                lvProperties.Items.Add(item);

                item = new ListViewItem("Type");
                // For a nullable element whose Type is "Null", the row shows CurrentType instead,
                // with the first four characters of its text removed.
                if (m_rseItem.Type == "Null")
                {
                    string strType = m_rseItem.CurrentType.ToString().Substring(4);
                    item.SubItems.Add("\"" + strType + "\"");
                }
                else
                {
                    item.SubItems.Add("\"" + m_rseItem.Type + "\"");
                }
                lvProperties.Items.Add(item);

                item = new ListViewItem("IsReadOnly");
                item.SubItems.Add("\"" + m_rseItem.IsReadOnly.ToString() + "\"");
                lvProperties.Items.Add(item);
   
                item = new ListViewItem("DoesHaveCustomProperties");
                item.SubItems.Add("\"" + m_rseItem.DoesHaveCustomProperties.ToString() + "\"");
                lvProperties.Items.Add(item);

                item = new ListViewItem("Value");
                // A null value leaves the row with an empty value column rather than a pair of
                // quotes.
                if (m_rseItem.Value != null)
                {
                    item.SubItems.Add("\"" + m_rseItem.Value.ToString() + "\"");
                }
                lvProperties.Items.Add(item);

                object objTemp;
                string strValue;
                bool bCollection;
                Range range;
                Formatters.FormatterBase formatter;

                // Each property is labelled by its key. bCollection here means the value is not
                // shown with the plain quoted ToString. Range, DescriptorPath and FormatterBase
                // values are formatted in one line. For example, a Range with Min 0 and Max 10
                // gives Min : 0 , Max : 10. AlternateDesc, RawSourceCollectionBase and ArrayList
                // keep the "{" placeholder.
                for (int i = 0; i < m_rseItem.Properties.Count; i++)
                {
                    objTemp = m_rseItem.Properties[i];
                    item = new ListViewItem(m_rseItem.Properties.KeyByIndex(i));

                    bCollection = false;
                    strValue = "{";
                    if (objTemp is Range)
                    {
                        range = (Range)objTemp;
                        strValue = "Min : " + range.Min.ToString() + " , Max : " + range.Max.ToString();
                        bCollection = true;
                    }
                    if (objTemp is AlternateDesc)
                    {
                        bCollection = true;
                    }
                    if (objTemp is DescriptorPath)
                    {
                        strValue = "\"" + objTemp.ToString() + "\"";
                        bCollection = true;
                    }
                    if (objTemp is RawSourceCollectionBase)
                    {
                        bCollection = true;
                    }
                    if (objTemp is Formatters.FormatterBase)
                    {
                        formatter = objTemp as Formatters.FormatterBase;
                        strValue = "\"" + formatter.ToString() + "\"";
                        bCollection = true;
                    }
                    if (objTemp is ArrayList)
                    {
                        bCollection = true;
                    }

                    if (!bCollection)
                        strValue = "\"" + objTemp.ToString() + "\"";
                    
                    item.SubItems.Add(strValue);
                    lvProperties.Items.Add(item);

                    // Only values that kept the "{" placeholder are expanded. Their closing brace
                    // comes from CollectionToListView, and the element's alternate description is
                    // passed down for formatting.
                    if (bCollection && strValue == "{")
                    {
                        CollectionToListView(m_rseItem.Alternate,
                                             lvProperties,
                                             objTemp,
                                             false,
                                             false);
                    }
                }
            }
        }

        /// <summary>
        /// The dialog gets a clone of the element, or a clone of its null value template if the
        /// element has no value but has such a template. Cancelling leaves m_rseItem untouched.
        /// After OK, only the value is copied back, Ok is enabled only if that value isn't null,
        /// and all path combos are disabled so the value can't be paired with a different path.
        /// </summary>
        private void btnSetValue_Click(object sender, EventArgs e)
        {
            ValueForm valueForm = new ValueForm();
            if(m_rseItem.Value != null || m_rseItem.NullValue == null)
            {
                valueForm.Value = (IRawValueEx)m_rseItem.Clone();
            }
            else
            {
                valueForm.Value = (IRawValueEx)m_rseItem.NullValue.Clone();
            }
            if (valueForm.ShowDialog(this) == DialogResult.OK)
            {
                m_rseItem.Value = valueForm.Value.Value;

                btnOk.Enabled = (m_rseItem != null && m_rseItem.Value != null);
                UpdateView();

                cmboDescriptorPaths.Enabled = false;
                cmboGroup.Enabled = false;
                cmboNamespace.Enabled = false;
                cmboTerm.Enabled = false;
            }
            // The dialog is disposed whether it was confirmed or cancelled, because ShowDialog
            // does not dispose a modal form.
            valueForm.Dispose();
            valueForm = null;
        }
    }
}
