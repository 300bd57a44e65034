namespace servis
{
    partial class WZ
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgPozWz = new servis.controls.myGrid(this.components);
            this.clNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIlosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clUwagi = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId_dok = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_pr_poz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btZapisz = new servis.controls.myButton(this.components);
            this.cb3 = new System.Windows.Forms.CheckBox();
            this.hrWydrukowany = new System.Windows.Forms.CheckBox();
            this.btDrukuj = new servis.controls.myButton(this.components);
            this.btAnuluj = new servis.controls.myButton(this.components);
            this.hrKto = new System.Windows.Forms.ComboBox();
            this.hrPrzez = new System.Windows.Forms.ComboBox();
            this.btUsun = new servis.controls.myButton(this.components);
            this.btDodaj = new servis.controls.myButton(this.components);
            this.hrList = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btZakoncz = new servis.controls.myButton(this.components);
            this.nuDok = new servis.controls.numeryDok();
            this.klientPlatnik1 = new servis.controls.KlientPlatnik();
            this.btWyslijDoSAP = new servis.controls.myButton(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.tbWaga = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgPozWz)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPozWz
            // 
            this.dgPozWz.AllowUserToAddRows = false;
            this.dgPozWz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPozWz.BackgroundColor = System.Drawing.Color.White;
            this.dgPozWz.ColumnHeadersHeight = 35;
            this.dgPozWz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPozWz.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNazwa,
            this.index,
            this.clSN,
            this.clIlosc,
            this.clUwagi,
            this.clId,
            this.clId_dok,
            this.pid_pr_poz});
            this.dgPozWz.Drzewo = false;
            this.dgPozWz.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgPozWz.Location = new System.Drawing.Point(17, 184);
            this.dgPozWz.LpVisible = true;
            this.dgPozWz.Name = "dgPozWz";
            this.dgPozWz.NoColumnForResize = 0;
            this.dgPozWz.readOnly = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgPozWz.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgPozWz.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPozWz.Size = new System.Drawing.Size(910, 210);
            this.dgPozWz.TabIndex = 0;
            this.dgPozWz.WspomagajPustePozycje = false;
            // 
            // clNazwa
            // 
            this.clNazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clNazwa.DataPropertyName = "nazwa";
            this.clNazwa.HeaderText = "Nazwa";
            this.clNazwa.Name = "clNazwa";
            this.clNazwa.ReadOnly = true;
            this.clNazwa.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clNazwa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clNazwa.Width = 380;
            // 
            // index
            // 
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "Indeks";
            this.index.Name = "index";
            // 
            // clSN
            // 
            this.clSN.DataPropertyName = "sn";
            this.clSN.HeaderText = "Numer seryjny";
            this.clSN.Name = "clSN";
            this.clSN.Width = 150;
            // 
            // clIlosc
            // 
            this.clIlosc.DataPropertyName = "ilosc";
            dataGridViewCellStyle2.Format = "N0";
            this.clIlosc.DefaultCellStyle = dataGridViewCellStyle2;
            this.clIlosc.HeaderText = "Ilość";
            this.clIlosc.Name = "clIlosc";
            this.clIlosc.Width = 40;
            // 
            // clUwagi
            // 
            this.clUwagi.DataPropertyName = "id_uwagi";
            this.clUwagi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clUwagi.HeaderText = "Uwagi";
            this.clUwagi.Name = "clUwagi";
            this.clUwagi.Width = 180;
            // 
            // clId
            // 
            this.clId.DataPropertyName = "id";
            this.clId.HeaderText = "id";
            this.clId.Name = "clId";
            this.clId.Visible = false;
            // 
            // clId_dok
            // 
            this.clId_dok.DataPropertyName = "id_dok";
            this.clId_dok.HeaderText = "id_dok";
            this.clId_dok.Name = "clId_dok";
            this.clId_dok.Visible = false;
            // 
            // pid_pr_poz
            // 
            this.pid_pr_poz.DataPropertyName = "pid_pr_poz";
            this.pid_pr_poz.HeaderText = "pid_pr_poz";
            this.pid_pr_poz.Name = "pid_pr_poz";
            this.pid_pr_poz.Visible = false;
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZapisz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZapisz.Location = new System.Drawing.Point(768, 400);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 3;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Wlaczony = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // cb3
            // 
            this.cb3.AutoSize = true;
            this.cb3.Location = new System.Drawing.Point(635, 161);
            this.cb3.Name = "cb3";
            this.cb3.Size = new System.Drawing.Size(72, 17);
            this.cb3.TabIndex = 9;
            this.cb3.Text = "drukuj x 3";
            this.cb3.UseVisualStyleBackColor = true;
            // 
            // hrWydrukowany
            // 
            this.hrWydrukowany.AutoSize = true;
            this.hrWydrukowany.Enabled = false;
            this.hrWydrukowany.Location = new System.Drawing.Point(713, 161);
            this.hrWydrukowany.Name = "hrWydrukowany";
            this.hrWydrukowany.Size = new System.Drawing.Size(94, 17);
            this.hrWydrukowany.TabIndex = 4;
            this.hrWydrukowany.Text = "Wydrukowany";
            this.hrWydrukowany.UseVisualStyleBackColor = true;
            // 
            // btDrukuj
            // 
            this.btDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDrukuj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDrukuj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDrukuj.Location = new System.Drawing.Point(681, 400);
            this.btDrukuj.Name = "btDrukuj";
            this.btDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btDrukuj.TabIndex = 8;
            this.btDrukuj.Text = "Drukuj";
            this.btDrukuj.UseVisualStyleBackColor = true;
            this.btDrukuj.Wlaczony = true;
            this.btDrukuj.Click += new System.EventHandler(this.btDrukuj_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btAnuluj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAnuluj.Location = new System.Drawing.Point(594, 400);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 9;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // hrKto
            // 
            this.hrKto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hrKto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hrKto.FormattingEnabled = true;
            this.hrKto.Items.AddRange(new object[] {
            "Odebrał",
            "Wysłano przez"});
            this.hrKto.Location = new System.Drawing.Point(16, 157);
            this.hrKto.Name = "hrKto";
            this.hrKto.Size = new System.Drawing.Size(121, 21);
            this.hrKto.TabIndex = 12;
            this.hrKto.SelectedIndexChanged += new System.EventHandler(this.cbWysylka_SelectionChangeCommitted);
            // 
            // hrPrzez
            // 
            this.hrPrzez.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.hrPrzez.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.hrPrzez.FormattingEnabled = true;
            this.hrPrzez.Location = new System.Drawing.Point(143, 157);
            this.hrPrzez.Name = "hrPrzez";
            this.hrPrzez.Size = new System.Drawing.Size(190, 21);
            this.hrPrzez.TabIndex = 13;
            // 
            // btUsun
            // 
            this.btUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUsun.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btUsun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUsun.Location = new System.Drawing.Point(85, 400);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(60, 23);
            this.btUsun.TabIndex = 15;
            this.btUsun.Text = "Usuń";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Wlaczony = true;
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDodaj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDodaj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDodaj.Location = new System.Drawing.Point(17, 400);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new System.Drawing.Size(62, 23);
            this.btDodaj.TabIndex = 14;
            this.btDodaj.Text = "Dodaj";
            this.btDodaj.UseVisualStyleBackColor = true;
            this.btDodaj.Wlaczony = true;
            this.btDodaj.Click += new System.EventHandler(this.btDodaj_Click);
            // 
            // hrList
            // 
            this.hrList.Location = new System.Drawing.Point(371, 158);
            this.hrList.Name = "hrList";
            this.hrList.Size = new System.Drawing.Size(246, 20);
            this.hrList.TabIndex = 10;
            this.hrList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hrList_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(339, 161);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "List:";
            // 
            // btZakoncz
            // 
            this.btZakoncz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZakoncz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZakoncz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZakoncz.Location = new System.Drawing.Point(855, 400);
            this.btZakoncz.Name = "btZakoncz";
            this.btZakoncz.Size = new System.Drawing.Size(75, 23);
            this.btZakoncz.TabIndex = 17;
            this.btZakoncz.Text = "Zakończ";
            this.btZakoncz.UseVisualStyleBackColor = true;
            this.btZakoncz.Wlaczony = true;
            this.btZakoncz.Click += new System.EventHandler(this.btZakoncz_Click);
            // 
            // nuDok
            // 
            this.nuDok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nuDok.DataDok = null;
            this.nuDok.GlownyDok = servis.controls.numeryDok.Glowny.None;
            this.nuDok.IDGlownegoDok = 0;
            this.nuDok.Location = new System.Drawing.Point(752, 12);
            this.nuDok.Name = "nuDok";
            this.nuDok.DocumentNumber = null;
            this.nuDok.Size = new System.Drawing.Size(180, 140);
            this.nuDok.TabIndex = 18;
            // 
            // klientPlatnik1
            // 
            this.klientPlatnik1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.klientPlatnik1.Dokument = null;
            this.klientPlatnik1.Location = new System.Drawing.Point(16, 12);
            this.klientPlatnik1.Name = "klientPlatnik1";
            this.klientPlatnik1.Size = new System.Drawing.Size(730, 140);
            this.klientPlatnik1.TabIndex = 19;
            // 
            // btWyslijDoSAP
            // 
            this.btWyslijDoSAP.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btWyslijDoSAP.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btWyslijDoSAP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWyslijDoSAP.Location = new System.Drawing.Point(342, 400);
            this.btWyslijDoSAP.Name = "btWyslijDoSAP";
            this.btWyslijDoSAP.Size = new System.Drawing.Size(120, 23);
            this.btWyslijDoSAP.TabIndex = 20;
            this.btWyslijDoSAP.Text = "Wyślij do SAP";
            this.btWyslijDoSAP.UseVisualStyleBackColor = true;
            this.btWyslijDoSAP.Wlaczony = true;
            this.btWyslijDoSAP.Click += new System.EventHandler(this.btWyslijDoSAP_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(808, 161);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Waga:";
            // 
            // tbWaga
            // 
            this.tbWaga.Location = new System.Drawing.Point(853, 158);
            this.tbWaga.Name = "tbWaga";
            this.tbWaga.Size = new System.Drawing.Size(40, 20);
            this.tbWaga.TabIndex = 22;
            this.tbWaga.Text = "0,1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(893, 162);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "kg";
            // 
            // WZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(942, 433);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbWaga);
            this.Controls.Add(this.btWyslijDoSAP);
            this.Controls.Add(this.klientPlatnik1);
            this.Controls.Add(this.nuDok);
            this.Controls.Add(this.hrWydrukowany);
            this.Controls.Add(this.cb3);
            this.Controls.Add(this.btZakoncz);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.hrList);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btDodaj);
            this.Controls.Add(this.hrPrzez);
            this.Controls.Add(this.hrKto);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btDrukuj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.dgPozWz);
            this.Name = "WZ";
            this.Text = "WZ";
            this.Load += new System.EventHandler(this.WZ_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPozWz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private servis.controls.myGrid dgPozWz;
        private servis.controls.myButton btZapisz;
        private System.Windows.Forms.CheckBox hrWydrukowany;
        private servis.controls.myButton btDrukuj;
        private servis.controls.myButton btAnuluj;
        private System.Windows.Forms.ComboBox hrKto;
        private System.Windows.Forms.ComboBox hrPrzez;
        private servis.controls.myButton btUsun;
        private servis.controls.myButton btDodaj;
        private System.Windows.Forms.CheckBox cb3;
        private System.Windows.Forms.TextBox hrList;
        private System.Windows.Forms.Label label6;
        private servis.controls.myButton btZakoncz;
        private servis.controls.numeryDok nuDok;
        private servis.controls.KlientPlatnik klientPlatnik1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn clSN;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIlosc;
        private System.Windows.Forms.DataGridViewComboBoxColumn clUwagi;
        private System.Windows.Forms.DataGridViewTextBoxColumn clId;
        private System.Windows.Forms.DataGridViewTextBoxColumn clId_dok;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_pr_poz;
        private servis.controls.myButton btWyslijDoSAP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbWaga;
        private System.Windows.Forms.Label label2;
    }
}
