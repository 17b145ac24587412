namespace SelveVia.ScavPI.Tester
{
  partial class ValueForm
  {
    private System.Windows.Forms.GroupBox grpValue;
    private System.Windows.Forms.GroupBox grpDescription;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.grpValue = new System.Windows.Forms.GroupBox();
      this.cmboLangAlt = new System.Windows.Forms.ComboBox();
      this.cmboValue = new System.Windows.Forms.ComboBox();
      this.tbValue = new System.Windows.Forms.TextBox();
      this.grpDescription = new System.Windows.Forms.GroupBox();
      this.lblDescription = new System.Windows.Forms.Label();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.grpArrayValue = new System.Windows.Forms.GroupBox();
      this.btnEdit = new System.Windows.Forms.Button();
      this.btnRemove = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.grpValue.SuspendLayout();
      this.grpDescription.SuspendLayout();
      this.grpArrayValue.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpValue
      // 
      this.grpValue.Controls.Add(this.cmboLangAlt);
      this.grpValue.Controls.Add(this.cmboValue);
      this.grpValue.Controls.Add(this.tbValue);
      this.grpValue.Location = new System.Drawing.Point(3, 1);
      this.grpValue.Name = "grpValue";
      this.grpValue.Size = new System.Drawing.Size(374, 41);
      this.grpValue.TabIndex = 0;
      this.grpValue.TabStop = false;
      this.grpValue.Text = "Value";
      // 
      // cmboLangAlt
      // 
      this.cmboLangAlt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmboLangAlt.FormattingEnabled = true;
      this.cmboLangAlt.Location = new System.Drawing.Point(72, 11);
      this.cmboLangAlt.Name = "cmboLangAlt";
      this.cmboLangAlt.Size = new System.Drawing.Size(121, 21);
      this.cmboLangAlt.TabIndex = 2;
      this.cmboLangAlt.SelectedIndexChanged += new System.EventHandler(this.cmboLangAlt_SelectedIndexChanged);
      // 
      // cmboValue
      // 
      this.cmboValue.FormattingEnabled = true;
      this.cmboValue.Location = new System.Drawing.Point(10, 15);
      this.cmboValue.Name = "cmboValue";
      this.cmboValue.Size = new System.Drawing.Size(121, 21);
      this.cmboValue.TabIndex = 1;
      this.cmboValue.SelectedIndexChanged += new System.EventHandler(this.cmboValue_SelectedIndexChanged);
      this.cmboValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbValue_KeyPress);
      this.cmboValue.TextChanged += new System.EventHandler(this.tbValue_TextChanged);
      this.cmboValue.SelectedValueChanged += new System.EventHandler(this.cmboValue_SelectedIndexChanged);
      // 
      // tbValue
      // 
      this.tbValue.Location = new System.Drawing.Point(10, 15);
      this.tbValue.Name = "tbValue";
      this.tbValue.Size = new System.Drawing.Size(353, 20);
      this.tbValue.TabIndex = 0;
      this.tbValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbValue_KeyPress);
      this.tbValue.TextChanged += new System.EventHandler(this.tbValue_TextChanged);
      // 
      // grpDescription
      // 
      this.grpDescription.Controls.Add(this.lblDescription);
      this.grpDescription.Location = new System.Drawing.Point(3, 43);
      this.grpDescription.Name = "grpDescription";
      this.grpDescription.Size = new System.Drawing.Size(374, 58);
      this.grpDescription.TabIndex = 1;
      this.grpDescription.TabStop = false;
      this.grpDescription.Text = "Description";
      // 
      // lblDescription
      // 
      this.lblDescription.Location = new System.Drawing.Point(10, 17);
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size(358, 35);
      this.lblDescription.TabIndex = 0;
      // 
      // btnOk
      // 
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(221, 150);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 2;
      this.btnOk.Text = "OK";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(301, 149);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // grpArrayValue
      // 
      this.grpArrayValue.Controls.Add(this.btnEdit);
      this.grpArrayValue.Controls.Add(this.btnRemove);
      this.grpArrayValue.Controls.Add(this.btnAdd);
      this.grpArrayValue.Location = new System.Drawing.Point(3, 101);
      this.grpArrayValue.Name = "grpArrayValue";
      this.grpArrayValue.Size = new System.Drawing.Size(374, 43);
      this.grpArrayValue.TabIndex = 4;
      this.grpArrayValue.TabStop = false;
      // 
      // btnEdit
      // 
      this.btnEdit.Location = new System.Drawing.Point(168, 14);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(75, 23);
      this.btnEdit.TabIndex = 2;
      this.btnEdit.Text = "Edit";
      this.btnEdit.UseVisualStyleBackColor = true;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // btnRemove
      // 
      this.btnRemove.Location = new System.Drawing.Point(87, 14);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(75, 23);
      this.btnRemove.TabIndex = 1;
      this.btnRemove.Text = "Remove";
      this.btnRemove.UseVisualStyleBackColor = true;
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // btnAdd
      // 
      this.btnAdd.Location = new System.Drawing.Point(6, 14);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(75, 23);
      this.btnAdd.TabIndex = 0;
      this.btnAdd.Text = "Add";
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // ValueForm
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(378, 177);
      this.Controls.Add(this.grpArrayValue);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.grpDescription);
      this.Controls.Add(this.grpValue);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ValueForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Value Modification";
      this.Load += new System.EventHandler(this.ValueForm_Load);
      this.grpValue.ResumeLayout(false);
      this.grpValue.PerformLayout();
      this.grpDescription.ResumeLayout(false);
      this.grpArrayValue.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.TextBox tbValue;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.ComboBox cmboValue;
    private System.Windows.Forms.ComboBox cmboLangAlt;
    private System.Windows.Forms.GroupBox grpArrayValue;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnEdit;
  }
}
