namespace SelveVia.ScavPI.Tester
{
  partial class FieldIDForm
  {
    private System.Windows.Forms.Label lblField;
    private System.Windows.Forms.TextBox tbField;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;

    private void InitializeComponent()
    {
      this.lblField = new System.Windows.Forms.Label();
      this.tbField = new System.Windows.Forms.TextBox();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //
      // lblField
      //
      this.lblField.Location = new System.Drawing.Point(12, 12);
      this.lblField.Size = new System.Drawing.Size(260, 16);
      this.lblField.Text = "Field name:";
      //
      // tbField
      //
      this.tbField.Location = new System.Drawing.Point(12, 32);
      this.tbField.Size = new System.Drawing.Size(260, 20);
      //
      // btnOk
      //
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(116, 64);
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.Text = "OK";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      //
      // btnCancel
      //
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(197, 64);
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.Text = "Cancel";
      //
      // FieldIDForm
      //
      this.AcceptButton = this.btnOk;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(284, 99);
      this.Controls.Add(this.lblField);
      this.Controls.Add(this.tbField);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "New structure field";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
