namespace servis
{
    partial class WybierzKodyTK
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.tbFind = new System.Windows.Forms.TextBox();
            this.dgKodyWyrobów = new servis.controls.myGrid(this.components);
            this.dgKodyDK = new servis.controls.myGrid(this.components);
            this.cb2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nazwa2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btOk = new servis.controls.myButton(this.components);
            this.cb = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.kod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgKodyWyrobów)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKodyDK)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Szukaj";
            // 
            // tbFind
            // 
            this.tbFind.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbFind.Location = new System.Drawing.Point(57, 12);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(683, 20);
            this.tbFind.TabIndex = 13;
            this.tbFind.TextChanged += new System.EventHandler(this.tbFind_TextChanged);
            // 
            // dgKodyWyrobów
            // 
            this.dgKodyWyrobów.AllowUserToAddRows = false;
            this.dgKodyWyrobów.AllowUserToDeleteRows = false;
            this.dgKodyWyrobów.AllowUserToResizeColumns = false;
            this.dgKodyWyrobów.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgKodyWyrobów.BackgroundColor = System.Drawing.Color.White;
            this.dgKodyWyrobów.ColumnHeadersHeight = 35;
            this.dgKodyWyrobów.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgKodyWyrobów.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cb,
            this.kod,
            this.nazwa});
            this.dgKodyWyrobów.Drzewo = false;
            this.dgKodyWyrobów.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgKodyWyrobów.Location = new System.Drawing.Point(12, 48);
            this.dgKodyWyrobów.LpVisible = true;
            this.dgKodyWyrobów.Name = "dgKodyWyrobów";
            this.dgKodyWyrobów.NoColumnForResize = 1;
            this.dgKodyWyrobów.readOnly = false;
            this.dgKodyWyrobów.Size = new System.Drawing.Size(728, 481);
            this.dgKodyWyrobów.TabIndex = 10;
            // 
            // dgKodyDK
            // 
            this.dgKodyDK.AllowUserToAddRows = false;
            this.dgKodyDK.AllowUserToDeleteRows = false;
            this.dgKodyDK.AllowUserToResizeColumns = false;
            this.dgKodyDK.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgKodyDK.BackgroundColor = System.Drawing.Color.White;
            this.dgKodyDK.ColumnHeadersHeight = 35;
            this.dgKodyDK.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgKodyDK.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cb2,
            this.nazwa2,
            this.pid2});
            this.dgKodyDK.Drzewo = false;
            this.dgKodyDK.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgKodyDK.Location = new System.Drawing.Point(12, 48);
            this.dgKodyDK.LpVisible = true;
            this.dgKodyDK.Name = "dgKodyDK";
            this.dgKodyDK.NoColumnForResize = 1;
            this.dgKodyDK.readOnly = false;
            this.dgKodyDK.Size = new System.Drawing.Size(728, 470);
            this.dgKodyDK.TabIndex = 12;
            // 
            // cb2
            // 
            this.cb2.DataPropertyName = "cb";
            this.cb2.FalseValue = "0";
            this.cb2.HeaderText = "";
            this.cb2.Name = "cb2";
            this.cb2.TrueValue = "1";
            this.cb2.Width = 35;
            // 
            // nazwa2
            // 
            this.nazwa2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nazwa2.DataPropertyName = "nazwa";
            this.nazwa2.HeaderText = "Nazwa";
            this.nazwa2.Name = "nazwa2";
            // 
            // pid2
            // 
            this.pid2.DataPropertyName = "pid";
            this.pid2.HeaderText = "pid";
            this.pid2.Name = "pid2";
            this.pid2.Visible = false;
            this.pid2.Width = 36765;
            // 
            // btOk
            // 
            this.btOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOk.Location = new System.Drawing.Point(339, 535);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 11;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Wlaczony = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // cb
            // 
            this.cb.DataPropertyName = "cb";
            this.cb.FalseValue = "0";
            this.cb.HeaderText = "";
            this.cb.Name = "cb";
            this.cb.TrueValue = "1";
            this.cb.Width = 35;
            // 
            // kod
            // 
            this.kod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.kod.DataPropertyName = "kod_wyr";
            this.kod.HeaderText = "Kod wyrobu";
            this.kod.Name = "kod";
            this.kod.Width = 83;
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            // 
            // WybierzKodyTK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 571);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbFind);
            this.Controls.Add(this.dgKodyWyrobów);
            this.Controls.Add(this.dgKodyDK);
            this.Controls.Add(this.btOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "WybierzKodyTK";
            this.ZwykleOkno = true;
            this.Load += new System.EventHandler(this.WybierzKodyTK_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgKodyWyrobów)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKodyDK)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private controls.myGrid dgKodyWyrobów;
        private controls.myButton btOk;
        private System.Windows.Forms.BindingSource bs = new System.Windows.Forms.BindingSource();
        private controls.myGrid dgKodyDK;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cb2;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa2;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid2;
        private System.Windows.Forms.TextBox tbFind;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn cb;
        private System.Windows.Forms.DataGridViewTextBoxColumn kod;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa;
    }
}
