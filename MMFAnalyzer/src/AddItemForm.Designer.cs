namespace SelveVia.ScavPI.Tester
{
    partial class AddItemForm
    {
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
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmboDescriptorPaths = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmboTerm = new System.Windows.Forms.ComboBox();
            this.cmboNamespace = new System.Windows.Forms.ComboBox();
            this.cmboGroup = new System.Windows.Forms.ComboBox();
            this.lvProperties = new System.Windows.Forms.ListView();
            this.clmnName = new System.Windows.Forms.ColumnHeader();
            this.clmnValue = new System.Windows.Forms.ColumnHeader();
            this.btnSetValue = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(277, 351);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(358, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cmboDescriptorPaths
            // 
            this.cmboDescriptorPaths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboDescriptorPaths.FormattingEnabled = true;
            this.cmboDescriptorPaths.Location = new System.Drawing.Point(7, 19);
            this.cmboDescriptorPaths.Name = "cmboDescriptorPaths";
            this.cmboDescriptorPaths.Size = new System.Drawing.Size(413, 21);
            this.cmboDescriptorPaths.TabIndex = 2;
            this.cmboDescriptorPaths.SelectedIndexChanged += new System.EventHandler(this.cmboDescriptorPaths_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmboDescriptorPaths);
            this.groupBox1.Location = new System.Drawing.Point(5, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(426, 53);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Descriptor Path";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cmboTerm);
            this.groupBox2.Controls.Add(this.cmboNamespace);
            this.groupBox2.Controls.Add(this.cmboGroup);
            this.groupBox2.Location = new System.Drawing.Point(5, 57);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(426, 58);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Metadata Item";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(282, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Term";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(144, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Namespace";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Group";
            // 
            // cmboTerm
            // 
            this.cmboTerm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboTerm.FormattingEnabled = true;
            this.cmboTerm.Location = new System.Drawing.Point(285, 29);
            this.cmboTerm.Name = "cmboTerm";
            this.cmboTerm.Size = new System.Drawing.Size(136, 21);
            this.cmboTerm.TabIndex = 5;
            this.cmboTerm.SelectedIndexChanged += new System.EventHandler(this.cmboTerm_SelectedIndexChanged);
            // 
            // cmboNamespace
            // 
            this.cmboNamespace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboNamespace.FormattingEnabled = true;
            this.cmboNamespace.Location = new System.Drawing.Point(147, 29);
            this.cmboNamespace.Name = "cmboNamespace";
            this.cmboNamespace.Size = new System.Drawing.Size(136, 21);
            this.cmboNamespace.TabIndex = 4;
            this.cmboNamespace.SelectedIndexChanged += new System.EventHandler(this.cmboNamespace_SelectedIndexChanged);
            // 
            // cmboGroup
            // 
            this.cmboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboGroup.FormattingEnabled = true;
            this.cmboGroup.Location = new System.Drawing.Point(7, 29);
            this.cmboGroup.Name = "cmboGroup";
            this.cmboGroup.Size = new System.Drawing.Size(136, 21);
            this.cmboGroup.TabIndex = 3;
            this.cmboGroup.SelectedIndexChanged += new System.EventHandler(this.cmboGroup_SelectedIndexChanged);
            // 
            // lvProperties
            // 
            this.lvProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnName,
            this.clmnValue});
            this.lvProperties.FullRowSelect = true;
            this.lvProperties.GridLines = true;
            this.lvProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvProperties.HideSelection = false;
            this.lvProperties.Location = new System.Drawing.Point(5, 149);
            this.lvProperties.MultiSelect = false;
            this.lvProperties.Name = "lvProperties";
            this.lvProperties.OwnerDraw = true;
            this.lvProperties.ShowItemToolTips = true;
            this.lvProperties.Size = new System.Drawing.Size(426, 196);
            this.lvProperties.TabIndex = 11;
            this.lvProperties.UseCompatibleStateImageBehavior = false;
            this.lvProperties.View = System.Windows.Forms.View.Details;
            this.lvProperties.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvProperties_DrawItem);
            this.lvProperties.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvProperties_DrawColumnHeader);
            // 
            // clmnName
            // 
            this.clmnName.Text = "Name";
            this.clmnName.Width = 150;
            // 
            // clmnValue
            // 
            this.clmnValue.Text = "Value";
            this.clmnValue.Width = 375;
            // 
            // btnSetValue
            // 
            this.btnSetValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetValue.Location = new System.Drawing.Point(349, 121);
            this.btnSetValue.Name = "btnSetValue";
            this.btnSetValue.Size = new System.Drawing.Size(75, 23);
            this.btnSetValue.TabIndex = 12;
            this.btnSetValue.Text = "Set Value";
            this.btnSetValue.UseVisualStyleBackColor = true;
            this.btnSetValue.Click += new System.EventHandler(this.btnSetValue_Click);
            // 
            // AddItemForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(436, 377);
            this.Controls.Add(this.btnSetValue);
            this.Controls.Add(this.lvProperties);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddItemForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adding new metadata item";
            this.Load += new System.EventHandler(this.AddItemForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmboDescriptorPaths;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmboTerm;
        private System.Windows.Forms.ComboBox cmboNamespace;
        private System.Windows.Forms.ComboBox cmboGroup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lvProperties;
        private System.Windows.Forms.ColumnHeader clmnName;
        private System.Windows.Forms.ColumnHeader clmnValue;
        private System.Windows.Forms.Button btnSetValue;
    }
}
