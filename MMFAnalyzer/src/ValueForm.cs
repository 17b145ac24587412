/*
 * Runs a Windows Forms dialog that edits one IRawValueEx in place, as a single value or as the
 * members of a name-value collection, structure or array. Load picks the mode, lays out the
 * controls and, for collections, fills cmboLangAlt with one entry per member. SetupValue shows the
 * current member in either tbValue or cmboValue, and UpdateValue writes the visible control back
 * into it. The shared flags m_bModified, m_bValueChanged and m_bLockModifing link the key,
 * selection and button handlers. Compound members are edited in a nested ValueForm on a clone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SelveVia.ScavAPI.Data;
using SelveVia.ScavAPI.Common.Formatters;
using SelveVia.ScavAPI.Properties;
using SelveVia.ScavAPI.Collections;

namespace SelveVia.ScavPI.Tester
{
  public partial class ValueForm : Form
  {
    public ValueForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Object being edited; changes from UpdateValue and from the add and remove buttons are
    /// written straight into it.
    /// </summary>
    private IRawValueEx m_Value = null;
    /// <summary>
    /// Formatter resolved by PropertiesProvider when Value is set; btnEdit_Click hands it to nested
    /// forms for date-time members.
    /// </summary>
    private FormatterBase m_Formatter = null;
    /// <summary>
    /// Private, but btnEdit_Click can still read and set it on a child instance because that code
    /// is in the same class.
    /// </summary>
    private FormatterBase Formatter
    {
      set { m_Formatter = value; }
      get { return m_Formatter; }
    }

    /// <summary>
    /// Setting null leaves the earlier formatter in place; only a non-null value refreshes it.
    /// </summary>
    public IRawValueEx Value
    {
      get { return m_Value; }
      set
      {
        m_Value = value;
        if (m_Value != null)
        {
          PropertiesProvider pp = new PropertiesProvider(m_Value);
          m_Formatter = pp.Formatter;
        }
      }
    }

    /// <summary>
    /// Member shown in the editor controls: m_Value itself in single-value mode, or the selected
    /// element in collection mode.
    /// </summary>
    private IRawValueEx m_CurrentValue = null;
    /// <summary>
    /// Set in Load when m_Value is a name-value collection, structure or array; it changes how OK
    /// and TextChanged behave.
    /// </summary>
    private bool m_bCollection = false;

    /// <summary>
    /// Default overload: outer alternates from m_Value are considered.
    /// </summary>
    private void SetupValue(IRawValueEx rawValue)
    {
      SetupValue(rawValue, true);
    }
    /// <summary>
    /// Chooses one editor for rawValue: a disabled empty text box for null, a true/false list for
    /// bools, an alternates combo, or the text box. Compound values are shown read-only with
    /// btnEdit visible.
    /// </summary>
    private void SetupValue(IRawValueEx rawValue, bool bCheckAlternate)
    {
      // Cleared so that a member that has just been loaded is not written back before the user
      // changes it.
      m_bValueChanged = false;
      btnEdit.Visible = false;
      tbValue.ReadOnly = false;
      
      m_CurrentValue = rawValue;
      if (rawValue == null)
      {
        tbValue.Text = "";
        tbValue.Enabled = false;
        tbValue.Visible = true;
        cmboValue.Visible = false;
      }
      else
      {
        tbValue.Enabled = true;
        // A null value that has a NullValue template takes its content from a clone of that
        // template, so the editor starts from the template.
        if(rawValue.IsNull)
        {
          if (rawValue.NullValue != null)
          {
            RawValueEx nullValue = (RawValueEx)rawValue.NullValue.Clone();
            rawValue.Value = nullValue.Value;
          }
        }

        if (rawValue.IsBool)
        {
          tbValue.Visible = false;
          cmboValue.Visible = true; 
          // WinForms does not allow Items to be changed while a DataSource is bound, so the
          // binding is removed first.
          cmboValue.DataSource = null;
          cmboValue.Items.Clear();
          cmboValue.Items.Add(true);
          cmboValue.Items.Add(false);
          // Selection matches the boxed bool by Equals against the two items added above.
          cmboValue.SelectedItem = rawValue.Value;
          cmboValue.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        else
        {
          // Alternates come from the outer m_Value even when rawValue is a collection element, so
          // each element of such an array gets the same choices.
          if (bCheckAlternate && m_Value is RawSourceElementEx && (m_Value as RawSourceElementEx).Alternate != null)
          {
            SetupAlternates((m_Value as RawSourceElementEx).Alternate, rawValue);
          }
          else
          {
            // A value whose content is itself an AlternateDesc is edited through that descriptor's
            // DefaultValue.
            if(rawValue.IsAlternate)
              SetupAlternates(rawValue.Value as AlternateDesc, 
                              (rawValue.Value as AlternateDesc).DefaultValue);
            else
            {
              tbValue.Text = rawValue.ToString();
              cmboValue.Visible = false;
              tbValue.Visible = true;

              // Compound values cannot be typed as text; the box shows ToString read-only and
              // btnEdit opens a nested editor.
              if (rawValue.IsNameValueCollection ||
                  rawValue.IsStructure ||
                  rawValue.IsArray)
              {
                btnEdit.Visible = true;
                // Puts the caret at the start so nothing is selected in the read-only text.
                tbValue.Select(0,0);
                tbValue.ReadOnly = true;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads tbValue if it is visible, otherwise cmboValue, and then uses Text for an editable
    /// combo or the selection for a strict list. Alternate-desc values store the result as a new
    /// DefaultValue, and others use SetValue. Any exception ends the update silently.
    /// </summary>
    private void UpdateValue(IRawValueEx rawValue)
    {
      if (rawValue != null)
      {
        try
        {
          if (rawValue.CurrentType == EType.typeAlternateDesc)
          {
            if (tbValue.Visible)
              (rawValue.Value as AlternateDesc).DefaultValue =
                  new RawValueEx(tbValue.Text);
            else
            {
              if (cmboValue.DropDownStyle == ComboBoxStyle.DropDownList)
              {
                // When items were added through Items rather than DataSource, as in the true/false
                // list, SelectedValue is null and the selected item itself is used.
                if (cmboValue.SelectedValue != null)
                {
                  (rawValue.Value as AlternateDesc).DefaultValue =
                         new RawValueEx(cmboValue.SelectedValue);
                }
                else
                {
                  // An item that is already a RawValueEx is stored as is rather than wrapped
                  // again.
                  if (cmboValue.SelectedItem is RawValueEx)
                  {
                    (rawValue.Value as AlternateDesc).DefaultValue =
                      (RawValueEx)cmboValue.SelectedItem;
                  }
                  else
                  {
                    (rawValue.Value as AlternateDesc).DefaultValue =
                           new RawValueEx(cmboValue.SelectedItem);
                  }
                }
              }
              else
              {
                (rawValue.Value as AlternateDesc).DefaultValue =
                       new RawValueEx(cmboValue.Text);
              }

            }
          }
          else
          {
            // Same choice of source control as above, passed to SetValue for conversion.
            if (tbValue.Visible)
              rawValue.SetValue(tbValue.Text);
            else
            {
              if (cmboValue.DropDownStyle == ComboBoxStyle.DropDownList)
              {
                if (cmboValue.SelectedValue != null)
                {
                  rawValue.SetValue(cmboValue.SelectedValue);
                }
                else
                {
                  rawValue.SetValue(cmboValue.SelectedItem);
                }
              }
              else
              {
                rawValue.SetValue(cmboValue.Text);
              }

            }
          }
        }
        catch { }
      }
    }

    /// <summary>
    /// Acts only when the kind is not None and at least one value exists; otherwise the controls
    /// stay as they were before the call.
    /// </summary>
    private void SetupAlternates(AlternateDesc alternate, IRawValueEx rawValue)
    {
      if (alternate.AlternateKind != AlternateKind.None && alternate.Values.Count > 0)
      {
        tbValue.Visible = false;
        cmboValue.Visible = true;
        // Locks cmboValue_SelectedIndexChanged so that the selection change raised by binding the
        // DataSource is not counted as a user edit.
        m_bLockModifing = true;
        cmboValue.DataSource = alternate.Values;
        // Named entries show Name and give back Value through SelectedValue. For unnamed entries,
        // if the current or default value is not in the list, the shared descriptor is changed to
        // Proposed so free text is allowed.
        if (alternate.Values[0].Name != "")
        {
          cmboValue.ValueMember = "Value";
          cmboValue.DisplayMember = "Name";
        }
        else
        {
          if ((rawValue is RawValueEx && alternate.Values.IndexOf(rawValue as RawValueEx) == -1) ||
                ((alternate.DefaultValue != null && alternate.Values.IndexOf(alternate.DefaultValue) == -1)))
          {
            alternate.AlternateKind = AlternateKind.Proposed;
          }
        }

        // Constrained: the user may only pick from the list. The default is selected first and
        // then the current value, and the lock is set before each assignment because the handler
        // clears it after every event.
        if (alternate.AlternateKind == AlternateKind.Constrained)
        {
          cmboValue.DropDownStyle = ComboBoxStyle.DropDownList;
          m_bLockModifing = true;
          cmboValue.SelectedItem = alternate.DefaultValue;
          m_bLockModifing = true;
          cmboValue.SelectedItem = rawValue;
        }
        else
        {
          // Other kinds allow free typing, and the text starts as the current value.
          cmboValue.DropDownStyle = ComboBoxStyle.DropDown;
          if (rawValue != null)
            cmboValue.Text = rawValue.ToString();
        }
      }
    }

    /// <summary>
    /// Sets the title and description, then hides the description group when it is empty, moving
    /// grpArrayValue up and shrinking the form by its height. It then places cmboLangAlt over the
    /// text box and chooses single-value or collection mode.
    /// </summary>
    private void ValueForm_Load(object sender, EventArgs e)
    {
      cmboValue.Visible = false;
      if (m_Value != null)
      {
        if (m_Value is RawSourceElementEx)
        {
          Text = "Modification of '" + (m_Value as RawSourceElementEx).Term + "'";
          lblDescription.Text = (m_Value as RawSourceElementEx).Description;
        }
        if (lblDescription.Text == "")
        {
          grpDescription.Visible = false;
          // The group is moved up before the form is shortened so that the array group stays
          // inside the client area.
          grpArrayValue.Top -= grpDescription.Height;
          Height -= grpDescription.Height;
        }

        cmboLangAlt.Left = tbValue.Left;
        cmboLangAlt.Top = tbValue.Top;
        if (m_Value.IsNameValueCollection ||
            m_Value.IsStructure ||
              m_Value.IsArray)
        {
          cmboLangAlt.Visible = true;
          // Makes room for the member selector. For example, a 300-wide box with an 80-wide
          // selector becomes 220 wide and starts 85 pixels further right.
          tbValue.Width = tbValue.Width - cmboLangAlt.Width;
          tbValue.Left += cmboLangAlt.Width + 5;
          m_bCollection = true;
        }
        else
          cmboLangAlt.Visible = false;

        // cmboValue copies the geometry of tbValue after the shift so both editors occupy the same
        // place, with only one of them visible at a time.
        cmboValue.Width = tbValue.Width;
        cmboValue.Top = tbValue.Top;
        cmboValue.Left = tbValue.Left;
        
        if (!m_bCollection)
        {
          grpArrayValue.Visible = false;
          Height -= grpArrayValue.Height;
          SetupValue(m_Value);
        }
        else
        {
          if (m_Value.IsNameValueCollection)
          {
            RawValuePairCollection rvpc = m_Value.Value as RawValuePairCollection;
            // An x-default entry holding an empty string is added when missing, so this list
            // always has at least one member and Remove starts enabled.
            if (!rvpc.IsExists("x-default"))
            {
              rvpc.Add("x-default",
                       new RawValueEx((object)"", EType.typeString));
            }

            for (int i = 0; i < rvpc.Count; ++i)
                cmboLangAlt.Items.Add(rvpc.KeyByIndex(i));
            btnRemove.Enabled = cmboLangAlt.Items.Count > 0;
            btnEdit.Enabled = btnRemove.Enabled;
          }
          if (m_Value.IsStructure)
          {
            RawValueStructure rvs = m_Value.Value as RawValueStructure;
            for (int i = 0; i < rvs.Count; ++i)
                cmboLangAlt.Items.Add(rvs.KeyByIndex(i));
            // A structure with a NullValue template has a fixed shape, so its fields cannot be
            // added or removed.
            btnAdd.Enabled = rvs.NullValue == null;
            btnRemove.Enabled = cmboLangAlt.Items.Count > 0  && rvs.NullValue == null;
          }
          if (m_Value.IsArray)
          {
            RawValueCollection rvc = m_Value.Value as RawValueCollection;
            // Labels are 1-based, but the selector index equals the collection index.
            for (int i = 0; i < rvc.Count; ++i)
                cmboLangAlt.Items.Add("Item #" + (i + 1));
            btnRemove.Enabled = cmboLangAlt.Items.Count > 0;
            btnEdit.Enabled = btnRemove.Enabled;
          }
          if (cmboLangAlt.Items.Count > 0)
          {
            // Raises cmboLangAlt_SelectedIndexChanged, which loads the first member through
            // SetupValue.
            cmboLangAlt.SelectedIndex = 0;
          }
          else
          {
            tbValue.Enabled = false;
            cmboLangAlt.Enabled = false;
          }
        }
      }
      else
      {
        // With no value, both groups are collapsed and the editor is disabled.
        cmboLangAlt.Visible = false;
        SetupValue(null);
        grpDescription.Visible = false;
        grpArrayValue.Top -= grpDescription.Height;
        Height -= grpDescription.Height;
        grpArrayValue.Visible = false;
        Height -= grpArrayValue.Height;
      }
      // Computes the initial enabled state of OK.
      tbValue_TextChanged(sender, e);
    }

    bool m_bModified = false;
    bool m_bValueChanged = false;

    /// <summary>
    /// Decides whether OK is enabled. A single value in the text box needs text that m_Value does
    /// not consider equal, a strict list needs m_bModified, and an editable combo compares
    /// m_CurrentValue with its text. Collections rely on m_bModified alone.
    /// </summary>
    private void tbValue_TextChanged(object sender, EventArgs e)
    {
      if (!m_bCollection)
      {
        if (tbValue.Visible)
        {
          btnOk.Enabled = m_Value != null && !m_Value.Equals(tbValue.Text);
        }
        else
          if(cmboValue.DropDownStyle == ComboBoxStyle.DropDownList)
            btnOk.Enabled = m_bModified;
          else
            btnOk.Enabled = m_CurrentValue != null && !m_CurrentValue.Equals(cmboValue.Text);
      }
      else
        btnOk.Enabled = m_bModified;
    }

    /// <summary>
    /// Collection members edited earlier were already written back when the selection changed, so
    /// only the member now shown is flushed, and only if it changed.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      if (!m_bCollection)
      {
        UpdateValue(m_Value);
      }
      else
      {
        if (m_bValueChanged)
          UpdateValue(m_CurrentValue);

        // With exactly x-default and one language, an edit to that language is mirrored into
        // x-default. For example, {x-default:"", de:"Hallo"} with de selected sets x-default to
        // "Hallo".
        if (m_Value.IsNameValueCollection && m_CurrentValue != null)
        {
          RawValuePairCollection rvpc = m_Value.Value as RawValuePairCollection;
          if (rvpc.Count == 2)
          {
            if (rvpc.KeyByIndex(cmboLangAlt.SelectedIndex) != "x-default" &&
               m_CurrentValue != null)
            {
              rvpc["x-default"].Value = m_CurrentValue.Value;
            }
          }
        }
      }
    }

    /// <summary>
    /// Backspace (0x08) always passes. Other keys are checked against the type of the current
    /// member: length for strings, digits and range for numbers, and digits or the decimal
    /// separator and range for floating values.
    /// </summary>
    private void tbValue_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar != 0x08)
      {
        if (m_CurrentValue != null)
        {
          if (m_CurrentValue.CurrentType == EType.typeString)
          {
            if (m_CurrentValue is RawSourceElementEx)
            {
              if (sender is TextBox)
              {
                // Keeps the text below Length. With Length 5, text "abcd" gives 4+1 >= 5, so the
                // key is dropped and at most 4 characters can be typed.
                if ((m_CurrentValue as RawSourceElementEx).Length != -1 &&
                    (tbValue.Text.Length + 1) >= (m_CurrentValue as RawSourceElementEx).Length)
                {
                  e.KeyChar = '\0';
                  e.Handled = true;
                }
              }
              else
              {
                if ((m_CurrentValue as RawSourceElementEx).Length != -1 &&
                    (cmboValue.Text.Length + 1) >= (m_CurrentValue as RawSourceElementEx).Length)
                {
                  e.KeyChar = '\0';
                  e.Handled = true;
                }
              }
            }
          }
          if (m_CurrentValue.CurrentType == EType.typeNumeric)
          {
            // Only '0' to '9' are accepted, so signs cannot be typed.
            if (e.KeyChar < 0x30 || e.KeyChar > 0x39)
            {
              e.KeyChar = '\0';
              e.Handled = true;
            }
            else
            {
              try
              {
                int pVal = 0;
                if (sender is TextBox)
                {
                  // Parses the text as it would be after the key. An int overflow throws, and the
                  // catch below then drops the key.
                  pVal = int.Parse(tbValue.Text + e.KeyChar);
                }
                else
                {
                  pVal = int.Parse(cmboValue.Text + e.KeyChar);
                }
                if (m_CurrentValue is RawSourceElementEx)
                {
                  if ((m_CurrentValue as RawSourceElementEx).Range != null &&
                      (m_CurrentValue as RawSourceElementEx).Range.IsValid)
                  {
                    // Below Min, the text jumps to Min and the key is swallowed. With Min 10 and
                    // an empty box, typing '5' gives "10".
                    if (pVal < (m_CurrentValue as RawSourceElementEx).Range.Min)
                    {
                      pVal = (m_CurrentValue as RawSourceElementEx).Range.Min;
                      if (sender is TextBox)
                        tbValue.Text = pVal.ToString();
                      else
                        cmboValue.Text = pVal.ToString();
                      e.KeyChar = '\0';
                      e.Handled = true;
                    }

                    // Above Max, the text is clamped. With range 1..100, text "10" plus '5' gives
                    // 105, so the text becomes "100".
                    if (pVal > (m_CurrentValue as RawSourceElementEx).Range.Max)
                    {
                      pVal = (m_CurrentValue as RawSourceElementEx).Range.Max;
                      if (sender is TextBox)
                        tbValue.Text = pVal.ToString();
                      else
                        cmboValue.Text = pVal.ToString();
                      e.KeyChar = '\0';
                      e.Handled = true;
                    }
                  }
                }
              }
              catch
              {
                e.KeyChar = '\0';
                e.Handled = true;
              }
            }
          }
          if (m_CurrentValue.CurrentType == EType.typeFloating)
          {
            // Digits or any character of the current culture's decimal separator pass. With "." as
            // the separator, "3" plus "." parses as 3 and is allowed.
            if ((e.KeyChar < 0x30 || e.KeyChar > 0x39) &&
                System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(e.KeyChar) == -1)
            {
              e.KeyChar = '\0';
              e.Handled = true;
            }
            else
            {
              try
              {
                double pVal = 0;
                if (sender is TextBox)
                {
                  pVal = double.Parse(tbValue.Text + e.KeyChar);
                }
                else
                {
                  pVal = double.Parse(cmboValue.Text + e.KeyChar);
                }
                if (m_CurrentValue is RawSourceElementEx)
                {
                  if ((m_CurrentValue as RawSourceElementEx).Range != null &&
                      (m_CurrentValue as RawSourceElementEx).Range.IsValid)
                  {
                    if (pVal < (m_CurrentValue as RawSourceElementEx).Range.Min)
                    {
                      pVal = (m_CurrentValue as RawSourceElementEx).Range.Min;
                      if (sender is TextBox)
                        tbValue.Text = pVal.ToString();
                      else
                        cmboValue.Text = pVal.ToString();
                      e.KeyChar = '\0';
                      e.Handled = true;
                    }

                    if (pVal > (m_CurrentValue as RawSourceElementEx).Range.Max)
                    {
                      pVal = (m_CurrentValue as RawSourceElementEx).Range.Max;
                      if (sender is TextBox)
                        tbValue.Text = pVal.ToString();
                      else
                        cmboValue.Text = pVal.ToString();
                      e.KeyChar = '\0';
                      e.Handled = true;
                    }
                  }
                }
              }
              catch
              {
                // Text that does not parse, such as a second separator in "3..", drops the key.
                e.KeyChar = '\0';
                e.Handled = true;
              }
            }
          }
        }

      }

      // Any key that is not blocked, including backspace and keys for other types, marks the value
      // changed; the flags are set before the text itself changes.
      if (!e.Handled)
      {
        m_bModified = true;
        m_bValueChanged = true;
      }
    }

    /// <summary>
    /// Writes the edits of the member that was shown, which m_CurrentValue still refers to, before
    /// loading the new one. The order matters because SetupValue replaces m_CurrentValue and clears
    /// m_bValueChanged.
    /// </summary>
    private void cmboLangAlt_SelectedIndexChanged(object sender, EventArgs e)
    {
      IRawValueEx lastValue = m_CurrentValue;

      if (m_bValueChanged)
        UpdateValue(m_CurrentValue);

      if (m_Value.IsNameValueCollection)
      {
        RawValuePairCollection rvpc = m_Value.Value as RawValuePairCollection;
        if (rvpc.Count == 2)
        {
          // With only two entries, switching to x-default first copies the previous member's value
          // into it.
          if (rvpc.KeyByIndex(cmboLangAlt.SelectedIndex) == "x-default" &&
              lastValue != null)
          {
            rvpc[cmboLangAlt.SelectedIndex].Value = lastValue.Value;
          }
        }

        SetupValue(rvpc[cmboLangAlt.SelectedIndex]);
        if (rvpc.KeyByIndex(cmboLangAlt.SelectedIndex) == "x-default")
        {
          // x-default is read-only while it only mirrors a single language, and it can never be
          // removed.
          if (rvpc.Count == 2)
            tbValue.ReadOnly = true;
          else
            tbValue.ReadOnly = false;
          btnRemove.Enabled = false;
        }
        else
        {
          btnRemove.Enabled = true;
        }
      }
      if (m_Value.IsStructure)
      {
        RawValueStructure rvs = m_Value.Value as RawValueStructure;
        SetupValue(rvs[cmboLangAlt.SelectedIndex]);
      }
      if (m_Value.IsArray)
      {
        RawValueCollection rvc = m_Value.Value as RawValueCollection;
        SetupValue(rvc[cmboLangAlt.SelectedIndex]);
      }
    }

    bool m_bLockModifing = false;
    /// <summary>
    /// Ignores events while locked. Otherwise it marks a change when the selection differs from the
    /// current member, and then clears the lock, so each lock suppresses one event.
    /// </summary>
    private void cmboValue_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!m_bLockModifing && m_CurrentValue != null)
      {
        m_bValueChanged = !m_CurrentValue.Equals(cmboValue.SelectedValue);
        m_bModified = m_bModified || m_bValueChanged;
        tbValue_TextChanged(sender, e);
      }
      m_bLockModifing = false;
    }

    /// <summary>
    /// Adds a member of the collection kind. Keys come from FieldIDForm, which is given the keys
    /// already used, and new entries are strings or, for arrays, take a type derived from the
    /// existing content.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      if (m_Value.IsNameValueCollection)
      {
        RawValuePairCollection rvpc = m_Value.Value as RawValuePairCollection;

        FieldIDForm fidf = new FieldIDForm();
        fidf.IsLangAlt = true;
        for (int i = 0; i < rvpc.Count; ++i)
          fidf.UsedFields.Add(rvpc.KeyByIndex(i));
        if (fidf.ShowDialog(this) == DialogResult.OK)
        {
          string val = "";
          // A new language starts with the x-default text when x-default is the only entry.
          if (rvpc.Count == 1 && rvpc.IsExists("x-default"))
          {
            // The cast holds for x-default entries created in Load, which are strings.
            val = (string)rvpc["x-default"].Value;
          }
          RawValueEx newVal = new RawValueEx((object)val, EType.typeString);
          rvpc.Add(fidf.Value, newVal);
          cmboLangAlt.Items.Add(fidf.Value);
          // Selecting the new entry loads it, because selector order mirrors collection order.
          cmboLangAlt.SelectedIndex = rvpc.Count - 1;
        }
        btnRemove.Enabled = cmboLangAlt.Items.Count > 0;
        fidf.Dispose();
        fidf = null;
      }

      if (m_Value.IsStructure)
      {
        RawValueStructure rvs = m_Value.Value as RawValueStructure;
        FieldIDForm fidf = new FieldIDForm();
        fidf.IsLangAlt = false;
        for (int i = 0; i < rvs.Count; ++i)
          fidf.UsedFields.Add(rvs.KeyByIndex(i));
        if (fidf.ShowDialog(this) == DialogResult.OK)
        {
          rvs.Add(fidf.Value, new RawValueEx((object)"", EType.typeString));
          cmboLangAlt.Items.Add(fidf.Value);
          cmboLangAlt.SelectedIndex = rvs.Count - 1;
        }
        fidf.Dispose();
        fidf = null;
        btnRemove.Enabled = cmboLangAlt.Items.Count > 0  && rvs.NullValue == null;
        // Reloads the selected field after the dialog closes, whether or not a field was added.
        SetupValue(rvs[cmboLangAlt.SelectedIndex]);
      }
      if (m_Value.IsArray)
      {
        RawValueCollection rvc = m_Value.Value as RawValueCollection;
        RawValueEx newVal = null;
        if (rvc.NullValue != null)
        {
          // Array element type: taken from the NullValue template, then from the first element,
          // then from the first Alternate entry with the default value, and otherwise an empty
          // string.
          newVal = new RawValueEx(
            (rvc.NullValue.Clone() as RawValueEx).Value,
            rvc.CurrentType);
        }
        else
        {
          if (rvc.Count > 0)
          {
            newVal = new RawValueEx((object)null, rvc[0].CurrentType);
          }
          else
          {
            if ((m_Value as RawSourceElementEx).Alternate != null)
            {
              AlternateDesc alt = (m_Value as RawSourceElementEx).Alternate;
              if (alt.Values.Count > 0)
              {
                object val = null;
                if (alt.DefaultValue != null)
                  val = alt.DefaultValue.Value;
                newVal = new RawValueEx(val, alt.Values[0].CurrentType);
              }
              else
                newVal = new RawValueEx((object)"", EType.typeString);
            }
            else
              newVal = new RawValueEx((object)"", EType.typeString);
          }
        }
        rvc.Add(newVal);
        cmboLangAlt.Items.Add("Item #" + rvc.Count);
        btnRemove.Enabled = cmboLangAlt.Items.Count > 0;
        cmboLangAlt.SelectedIndex = rvc.Count - 1;
      }
      // Marks the value modified even when the key dialog was cancelled.
      m_bModified = true;
      if (cmboLangAlt.Items.Count > 0)
      {
        cmboLangAlt.Enabled = true;
        btnEdit.Enabled = true;
        tbValue.Enabled = true;
      }
      else
      {
        cmboLangAlt.Enabled = false;
        btnEdit.Enabled = false;
        tbValue.Enabled = false;
        SetupValue(null);
      }
      tbValue_TextChanged(sender, e);
    }

    /// <summary>
    /// Removes the same index from the collection and from the selector; array labels are rebuilt
    /// so they stay "Item #1" to "Item #n".
    /// </summary>
    private void btnRemove_Click(object sender, EventArgs e)
    {
      if (m_Value.IsNameValueCollection)
      {
        RawValuePairCollection rvpc = m_Value.Value as RawValuePairCollection;
        rvpc.Remove(cmboLangAlt.SelectedIndex);
        cmboLangAlt.Items.RemoveAt(cmboLangAlt.SelectedIndex);
      }
      if (m_Value.IsStructure)
      {
        RawValueStructure rvs = m_Value.Value as RawValueStructure;
        rvs.Remove(cmboLangAlt.SelectedIndex);
        cmboLangAlt.Items.RemoveAt(cmboLangAlt.SelectedIndex);
      }
      if (m_Value.IsArray)
      {
        RawValueCollection rvc = m_Value.Value as RawValueCollection;
        rvc.Remove(cmboLangAlt.SelectedIndex);
        cmboLangAlt.Items.RemoveAt(cmboLangAlt.SelectedIndex);
        cmboLangAlt.Items.Clear();
        for (int i = 0; i < rvc.Count; ++i)
          cmboLangAlt.Items.Add("Item #" + (i + 1));
      }
      m_bModified = true;
      if (cmboLangAlt.Items.Count > 0)
      {
        btnRemove.Enabled = true;
        // Selecting index 0 loads the first remaining member through
        // cmboLangAlt_SelectedIndexChanged.
        cmboLangAlt.SelectedIndex = 0;
      }
      else
      {
        btnRemove.Enabled = false;
        cmboLangAlt.Enabled = false;
        SetupValue(null);
      }
      tbValue_TextChanged(sender, e);
    }

    /// <summary>
    /// Works only for a compound collection member shown read-only. The nested form edits a clone,
    /// so Cancel leaves the member as it was, and OK copies the clone's content back and redisplays
    /// it.
    /// </summary>
    private void btnEdit_Click(object sender, EventArgs e)
    {
      if (btnEdit.Visible && tbValue.ReadOnly && m_bCollection && m_CurrentValue != null)
      {
        ValueForm vf = new ValueForm();
        vf.Value = (IRawValueEx)m_CurrentValue.Clone();
        // A date-time member whose clone yields no formatter inherits this form's formatter.
        if (vf.Formatter == null &&
            m_CurrentValue.CurrentType == EType.typeDateTime)
        {
          vf.Formatter = m_Formatter;
        }
        if (vf.ShowDialog(this) == DialogResult.OK)
        {
          m_bModified = true;
          m_CurrentValue.Value = vf.Value.Value;
          SetupValue(m_CurrentValue);
        }
        vf.Dispose();
        vf = null;
      }
    }

  }

}
