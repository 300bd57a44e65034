namespace servis
{
    partial class porownanieKlientow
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
        /// Metoda wymagana przez Projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgSrv = new servis.controls.myGrid(this.components);
            this.clNazwa1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clKod1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clMiasto1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clUlica1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clNip1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgSAP = new servis.controls.myGrid(this.components);
            this.clNazwa2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clKod2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clMiasto2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clUlica2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clLp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clNip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clKunnr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btTen = new servis.controls.myButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgSrv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSAP)).BeginInit();
            this.SuspendLayout();
            // 
            // dgSrv
            // 
            this.dgSrv.AllowUserToAddRows = false;
            this.dgSrv.AllowUserToDeleteRows = false;
            this.dgSrv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgSrv.ColumnHeadersHeight = 30;
            this.dgSrv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgSrv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNazwa1,
            this.clKod1,
            this.clMiasto1,
            this.clUlica1,
            this.clNip1,
            this.clId1});
            this.dgSrv.Location = new System.Drawing.Point(12, 29);
            this.dgSrv.MultiSelect = false;
            this.dgSrv.Name = "dgSrv";
            this.dgSrv.ReadOnly = true;
            this.dgSrv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgSrv.Size = new System.Drawing.Size(795, 171);
            this.dgSrv.TabIndex = 0;
            this.dgSrv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSrv_RowEnter);
            // 
            // clNazwa1
            // 
            this.clNazwa1.DataPropertyName = "nazwa";
            this.clNazwa1.HeaderText = "Nazwa";
            this.clNazwa1.Name = "clNazwa1";
            this.clNazwa1.ReadOnly = true;
            this.clNazwa1.Width = 250;
            // 
            // clKod1
            // 
            this.clKod1.DataPropertyName = "kod";
            this.clKod1.HeaderText = "Kod";
            this.clKod1.Name = "clKod1";
            this.clKod1.ReadOnly = true;
            this.clKod1.Width = 70;
            // 
            // clMiasto1
            // 
            this.clMiasto1.DataPropertyName = "miasto";
            this.clMiasto1.HeaderText = "Miasto";
            this.clMiasto1.Name = "clMiasto1";
            this.clMiasto1.ReadOnly = true;
            this.clMiasto1.Width = 150;
            // 
            // clUlica1
            // 
            this.clUlica1.DataPropertyName = "ulica";
            this.clUlica1.HeaderText = "Ulica";
            this.clUlica1.Name = "clUlica1";
            this.clUlica1.ReadOnly = true;
            this.clUlica1.Width = 250;
            // 
            // clNip1
            // 
            this.clNip1.DataPropertyName = "nip";
            this.clNip1.HeaderText = "nip";
            this.clNip1.Name = "clNip1";
            this.clNip1.ReadOnly = true;
            this.clNip1.Visible = false;
            // 
            // clId1
            // 
            this.clId1.DataPropertyName = "id";
            this.clId1.HeaderText = "id";
            this.clId1.Name = "clId1";
            this.clId1.ReadOnly = true;
            this.clId1.Visible = false;
            // 
            // dgSAP
            // 
            this.dgSAP.AllowUserToAddRows = false;
            this.dgSAP.AllowUserToDeleteRows = false;
            this.dgSAP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgSAP.ColumnHeadersHeight = 30;
            this.dgSAP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgSAP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNazwa2,
            this.clKod2,
            this.clMiasto2,
            this.clUlica2,
            this.clId2,
            this.clLp,
            this.clNip,
            this.clKunnr,
            this.clTel});
            this.dgSAP.Location = new System.Drawing.Point(12, 232);
            this.dgSAP.Name = "dgSAP";
            this.dgSAP.ReadOnly = true;
            this.dgSAP.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgSAP.Size = new System.Drawing.Size(795, 161);
            this.dgSAP.TabIndex = 1;
            // 
            // clNazwa2
            // 
            this.clNazwa2.DataPropertyName = "nazwa";
            this.clNazwa2.HeaderText = "Nazwa";
            this.clNazwa2.Name = "clNazwa2";
            this.clNazwa2.ReadOnly = true;
            this.clNazwa2.Width = 250;
            // 
            // clKod2
            // 
            this.clKod2.DataPropertyName = "kod";
            this.clKod2.HeaderText = "Kod";
            this.clKod2.Name = "clKod2";
            this.clKod2.ReadOnly = true;
            this.clKod2.Width = 70;
            // 
            // clMiasto2
            // 
            this.clMiasto2.DataPropertyName = "miasto";
            this.clMiasto2.HeaderText = "Miasto";
            this.clMiasto2.Name = "clMiasto2";
            this.clMiasto2.ReadOnly = true;
            this.clMiasto2.Width = 150;
            // 
            // clUlica2
            // 
            this.clUlica2.DataPropertyName = "ulica";
            this.clUlica2.HeaderText = "Ulica";
            this.clUlica2.Name = "clUlica2";
            this.clUlica2.ReadOnly = true;
            this.clUlica2.Width = 250;
            // 
            // clId2
            // 
            this.clId2.DataPropertyName = "id";
            this.clId2.HeaderText = "id";
            this.clId2.Name = "clId2";
            this.clId2.ReadOnly = true;
            this.clId2.Visible = false;
            // 
            // clLp
            // 
            this.clLp.DataPropertyName = "lp";
            this.clLp.HeaderText = "lp";
            this.clLp.Name = "clLp";
            this.clLp.ReadOnly = true;
            this.clLp.Visible = false;
            // 
            // clNip
            // 
            this.clNip.DataPropertyName = "nip";
            this.clNip.HeaderText = "nip";
            this.clNip.Name = "clNip";
            this.clNip.ReadOnly = true;
            this.clNip.Visible = false;
            // 
            // clKunnr
            // 
            this.clKunnr.DataPropertyName = "kunnr";
            this.clKunnr.HeaderText = "kunnr";
            this.clKunnr.Name = "clKunnr";
            this.clKunnr.ReadOnly = true;
            this.clKunnr.Visible = false;
            // 
            // clTel
            // 
            this.clTel.DataPropertyName = "tel";
            this.clTel.HeaderText = "tel";
            this.clTel.Name = "clTel";
            this.clTel.ReadOnly = true;
            this.clTel.Visible = false;
            // 
            // btTen
            // 
            this.btTen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btTen.Location = new System.Drawing.Point(732, 399);
            this.btTen.Name = "btTen";
            this.btTen.Size = new System.Drawing.Size(75, 23);
            this.btTen.TabIndex = 2;
            this.btTen.Text = "Ten";
            this.btTen.UseVisualStyleBackColor = true;
            this.btTen.Click += new System.EventHandler(this.btTen_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(9, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 15);
            this.label1.TabIndex = 3;
            this.label1.Text = "Lista nowych z Serwisu";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(9, 214);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Wybierz klienta z SAP";
            // 
            // porownanieKlientow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 425);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btTen);
            this.Controls.Add(this.dgSAP);
            this.Controls.Add(this.dgSrv);
            this.Name = "porownanieKlientow";
            this.Text = "Nowi klienci z SAP";
            this.Load += new System.EventHandler(this.porownanieKlientow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgSrv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSAP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
