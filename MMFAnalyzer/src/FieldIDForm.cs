using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace SelveVia.ScavPI.Tester
{
  /// <summary>
  /// Asks for the language code of a new language alternative, or the name of a new structure field,
  /// and refuses one that is empty or already used.
  /// </summary>
  public partial class FieldIDForm : Form
  {
    private StringCollection m_UsedFields = new StringCollection();

    public FieldIDForm()
    {
      InitializeComponent();
    }

    public bool IsLangAlt
    {
      set
      {
        Text = value ? "New language alternative" : "New structure field";
        lblField.Text = value ? "Language code (e.g. en-US):" : "Field name:";
      }
    }

    public StringCollection UsedFields
    {
      get { return m_UsedFields; }
    }

    public string Value
    {
      get { return tbField.Text.Trim(); }
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      if (Value == "" || m_UsedFields.Contains(Value))
      {
        MessageBox.Show(this, Value == "" ? "Please enter a value." : "\"" + Value + "\" is already used.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        DialogResult = DialogResult.None;
      }
    }
  }
}
