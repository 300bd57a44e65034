namespace servis.controls
{
    partial class numeryDok
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbDataKL = new System.Windows.Forms.DateTimePicker();
            this.lbZN = new System.Windows.Forms.LinkLabel();
            this.cbWZ = new System.Windows.Forms.ComboBox();
            this.cbKL = new System.Windows.Forms.ComboBox();
            this.lbWZ = new System.Windows.Forms.LinkLabel();
            this.lbPZ = new System.Windows.Forms.LinkLabel();
            this.tbDataPZ = new System.Windows.Forms.DateTimePicker();
            this.tbPZ = new System.Windows.Forms.TextBox();
            this.tbDataWZ = new System.Windows.Forms.DateTimePicker();
            this.lbKL = new System.Windows.Forms.LinkLabel();
            this.tbDataPR = new System.Windows.Forms.DateTimePicker();
            this.tbPR = new System.Windows.Forms.TextBox();
            this.lbPR = new System.Windows.Forms.LinkLabel();
            this.tbDataZN = new System.Windows.Forms.DateTimePicker();
            this.tbZN = new System.Windows.Forms.TextBox();
            this.tbKL = new System.Windows.Forms.TextBox();
            this.tbWZ = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbWZ);
            this.groupBox1.Controls.Add(this.tbKL);
            this.groupBox1.Controls.Add(this.tbDataKL);
            this.groupBox1.Controls.Add(this.lbZN);
            this.groupBox1.Controls.Add(this.cbWZ);
            this.groupBox1.Controls.Add(this.cbKL);
            this.groupBox1.Controls.Add(this.lbWZ);
            this.groupBox1.Controls.Add(this.lbPZ);
            this.groupBox1.Controls.Add(this.tbDataPZ);
            this.groupBox1.Controls.Add(this.tbPZ);
            this.groupBox1.Controls.Add(this.tbDataWZ);
            this.groupBox1.Controls.Add(this.lbKL);
            this.groupBox1.Controls.Add(this.tbDataPR);
            this.groupBox1.Controls.Add(this.tbPR);
            this.groupBox1.Controls.Add(this.lbPR);
            this.groupBox1.Controls.Add(this.tbDataZN);
            this.groupBox1.Controls.Add(this.tbZN);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(180, 140);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Dokumenty ";
            // 
            // tbDataKL
            // 
            this.tbDataKL.Enabled = false;
            this.tbDataKL.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbDataKL.Location = new System.Drawing.Point(98, 87);
            this.tbDataKL.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.tbDataKL.Name = "tbDataKL";
            this.tbDataKL.Size = new System.Drawing.Size(75, 20);
            this.tbDataKL.TabIndex = 34;
            this.tbDataKL.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // lbZN
            // 
            this.lbZN.AutoSize = true;
            this.lbZN.Location = new System.Drawing.Point(4, 24);
            this.lbZN.Name = "lbZN";
            this.lbZN.Size = new System.Drawing.Size(25, 13);
            this.lbZN.TabIndex = 33;
            this.lbZN.TabStop = true;
            this.lbZN.Text = "ZN:";
            this.lbZN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbZN_LinkClicked);
            // 
            // cbWZ
            // 
            this.cbWZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbWZ.FormattingEnabled = true;
            this.cbWZ.Location = new System.Drawing.Point(37, 110);
            this.cbWZ.Name = "cbWZ";
            this.cbWZ.Size = new System.Drawing.Size(55, 21);
            this.cbWZ.TabIndex = 32;
            this.cbWZ.SelectedIndexChanged += new System.EventHandler(this.cbWZ_SelectedIndexChanged);
            // 
            // cbKL
            // 
            this.cbKL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbKL.FormattingEnabled = true;
            this.cbKL.Location = new System.Drawing.Point(37, 87);
            this.cbKL.Name = "cbKL";
            this.cbKL.Size = new System.Drawing.Size(55, 21);
            this.cbKL.TabIndex = 31;
            this.cbKL.SelectedIndexChanged += new System.EventHandler(this.cbKL_SelectedIndexChanged);
            // 
            // lbWZ
            // 
            this.lbWZ.AutoSize = true;
            this.lbWZ.Location = new System.Drawing.Point(4, 113);
            this.lbWZ.Name = "lbWZ";
            this.lbWZ.Size = new System.Drawing.Size(28, 13);
            this.lbWZ.TabIndex = 30;
            this.lbWZ.TabStop = true;
            this.lbWZ.Text = "WZ:";
            this.lbWZ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbWZ_LinkClicked);
            // 
            // lbPZ
            // 
            this.lbPZ.AutoSize = true;
            this.lbPZ.Location = new System.Drawing.Point(4, 46);
            this.lbPZ.Name = "lbPZ";
            this.lbPZ.Size = new System.Drawing.Size(24, 13);
            this.lbPZ.TabIndex = 29;
            this.lbPZ.TabStop = true;
            this.lbPZ.Text = "PZ:";
            this.lbPZ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbPZ_LinkClicked);
            // 
            // tbDataPZ
            // 
            this.tbDataPZ.Enabled = false;
            this.tbDataPZ.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbDataPZ.Location = new System.Drawing.Point(98, 43);
            this.tbDataPZ.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.tbDataPZ.Name = "tbDataPZ";
            this.tbDataPZ.Size = new System.Drawing.Size(75, 20);
            this.tbDataPZ.TabIndex = 28;
            this.tbDataPZ.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // tbPZ
            // 
            this.tbPZ.Enabled = false;
            this.tbPZ.Location = new System.Drawing.Point(37, 43);
            this.tbPZ.Name = "tbPZ";
            this.tbPZ.Size = new System.Drawing.Size(55, 20);
            this.tbPZ.TabIndex = 27;
            // 
            // tbDataWZ
            // 
            this.tbDataWZ.Enabled = false;
            this.tbDataWZ.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbDataWZ.Location = new System.Drawing.Point(98, 110);
            this.tbDataWZ.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.tbDataWZ.Name = "tbDataWZ";
            this.tbDataWZ.Size = new System.Drawing.Size(75, 20);
            this.tbDataWZ.TabIndex = 26;
            this.tbDataWZ.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // lbKL
            // 
            this.lbKL.AutoSize = true;
            this.lbKL.Location = new System.Drawing.Point(4, 90);
            this.lbKL.Name = "lbKL";
            this.lbKL.Size = new System.Drawing.Size(23, 13);
            this.lbKL.TabIndex = 24;
            this.lbKL.TabStop = true;
            this.lbKL.Text = "KL:";
            this.lbKL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbKL_LinkClicked);
            // 
            // tbDataPR
            // 
            this.tbDataPR.Enabled = false;
            this.tbDataPR.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbDataPR.Location = new System.Drawing.Point(98, 65);
            this.tbDataPR.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.tbDataPR.Name = "tbDataPR";
            this.tbDataPR.Size = new System.Drawing.Size(75, 20);
            this.tbDataPR.TabIndex = 23;
            this.tbDataPR.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // tbPR
            // 
            this.tbPR.Enabled = false;
            this.tbPR.Location = new System.Drawing.Point(37, 65);
            this.tbPR.Name = "tbPR";
            this.tbPR.Size = new System.Drawing.Size(55, 20);
            this.tbPR.TabIndex = 22;
            // 
            // lbPR
            // 
            this.lbPR.AutoSize = true;
            this.lbPR.Location = new System.Drawing.Point(4, 68);
            this.lbPR.Name = "lbPR";
            this.lbPR.Size = new System.Drawing.Size(25, 13);
            this.lbPR.TabIndex = 21;
            this.lbPR.TabStop = true;
            this.lbPR.Text = "PR:";
            this.lbPR.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbPR_LinkClicked);
            // 
            // tbDataZN
            // 
            this.tbDataZN.Enabled = false;
            this.tbDataZN.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbDataZN.Location = new System.Drawing.Point(98, 21);
            this.tbDataZN.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.tbDataZN.Name = "tbDataZN";
            this.tbDataZN.Size = new System.Drawing.Size(75, 20);
            this.tbDataZN.TabIndex = 20;
            this.tbDataZN.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // tbZN
            // 
            this.tbZN.Enabled = false;
            this.tbZN.Location = new System.Drawing.Point(37, 21);
            this.tbZN.Name = "tbZN";
            this.tbZN.ReadOnly = true;
            this.tbZN.Size = new System.Drawing.Size(55, 20);
            this.tbZN.TabIndex = 19;
            // 
            // tbKL
            // 
            this.tbKL.Enabled = false;
            this.tbKL.Location = new System.Drawing.Point(37, 88);
            this.tbKL.Name = "tbKL";
            this.tbKL.Size = new System.Drawing.Size(55, 20);
            this.tbKL.TabIndex = 35;
            this.tbKL.Visible = false;
            // 
            // tbWZ
            // 
            this.tbWZ.Enabled = false;
            this.tbWZ.Location = new System.Drawing.Point(37, 110);
            this.tbWZ.Name = "tbWZ";
            this.tbWZ.Size = new System.Drawing.Size(55, 20);
            this.tbWZ.TabIndex = 36;
            this.tbWZ.Visible = false;
            // 
            // numeryDok
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "numeryDok";
            this.Size = new System.Drawing.Size(180, 140);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel lbPZ;
        private System.Windows.Forms.DateTimePicker tbDataPZ;
        private System.Windows.Forms.TextBox tbPZ;
        private System.Windows.Forms.DateTimePicker tbDataWZ;
        private System.Windows.Forms.LinkLabel lbKL;
        private System.Windows.Forms.DateTimePicker tbDataPR;
        private System.Windows.Forms.TextBox tbPR;
        private System.Windows.Forms.LinkLabel lbPR;
        private System.Windows.Forms.DateTimePicker tbDataZN;
        private System.Windows.Forms.TextBox tbZN;
        private System.Windows.Forms.ComboBox cbKL;
        private System.Windows.Forms.LinkLabel lbWZ;
        private System.Windows.Forms.DateTimePicker tbDataKL;
        private System.Windows.Forms.LinkLabel lbZN;
        private System.Windows.Forms.ComboBox cbWZ;
        private System.Windows.Forms.TextBox tbWZ;
        private System.Windows.Forms.TextBox tbKL;
    }
}
