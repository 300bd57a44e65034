namespace servis
{
    partial class PZ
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
            this.dgPozPz = new servis.controls.myGrid(this.components);
            this.btDodaj = new servis.controls.myButton(this.components);
            this.btUsun = new servis.controls.myButton(this.components);
            this.btZapisz = new servis.controls.myButton(this.components);
            this.hrList = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.hrWydrukowany = new System.Windows.Forms.CheckBox();
            this.btDrukuj = new servis.controls.myButton(this.components);
            this.btAnuluj = new servis.controls.myButton(this.components);
            this.btPR = new servis.controls.myButton(this.components);
            this.btWZ = new servis.controls.myButton(this.components);
            this.tbNotatka = new System.Windows.Forms.TextBox();
            this.btZakoncz = new servis.controls.myButton(this.components);
            this.nuDok = new servis.controls.numeryDok();
            this.klientPlatnik1 = new servis.controls.KlientPlatnik();
            this.clNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIlosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId_dok = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id_rma_poz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.haczyk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kod_wyrobu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgPozPz)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPozPz
            // 
            this.dgPozPz.AllowUserToAddRows = false;
            this.dgPozPz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPozPz.BackgroundColor = System.Drawing.Color.White;
            this.dgPozPz.ColumnHeadersHeight = 35;
            this.dgPozPz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPozPz.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNazwa,
            this.index,
            this.clSN,
            this.clIlosc,
            this.clId,
            this.clId_dok,
            this.id_rma_poz,
            this.haczyk,
            this.kod_wyrobu});
            this.dgPozPz.Drzewo = false;
            this.dgPozPz.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgPozPz.Location = new System.Drawing.Point(17, 179);
            this.dgPozPz.LpVisible = true;
            this.dgPozPz.Name = "dgPozPz";
            this.dgPozPz.NoColumnForResize = 0;
            this.dgPozPz.readOnly = false;
            this.dgPozPz.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPozPz.Size = new System.Drawing.Size(919, 329);
            this.dgPozPz.TabIndex = 0;
            this.dgPozPz.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPozPz_RowEnter);
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDodaj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDodaj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDodaj.Location = new System.Drawing.Point(17, 569);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new System.Drawing.Size(62, 23);
            this.btDodaj.TabIndex = 1;
            this.btDodaj.Text = "Dodaj";
            this.btDodaj.UseVisualStyleBackColor = true;
            this.btDodaj.Wlaczony = true;
            this.btDodaj.Click += new System.EventHandler(this.btDodaj_Click);
            // 
            // btUsun
            // 
            this.btUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUsun.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btUsun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUsun.Location = new System.Drawing.Point(85, 569);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(60, 23);
            this.btUsun.TabIndex = 2;
            this.btUsun.Text = "Usuń";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Wlaczony = true;
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZapisz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZapisz.Location = new System.Drawing.Point(780, 569);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 3;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Wlaczony = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // hrList
            // 
            this.hrList.Location = new System.Drawing.Point(83, 154);
            this.hrList.Name = "hrList";
            this.hrList.Size = new System.Drawing.Size(105, 20);
            this.hrList.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 157);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "List przew:";
            // 
            // hrWydrukowany
            // 
            this.hrWydrukowany.AutoSize = true;
            this.hrWydrukowany.Enabled = false;
            this.hrWydrukowany.Location = new System.Drawing.Point(210, 156);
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
            this.btDrukuj.Location = new System.Drawing.Point(618, 569);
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
            this.btAnuluj.Location = new System.Drawing.Point(699, 569);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 9;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btPR
            // 
            this.btPR.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btPR.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btPR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPR.Location = new System.Drawing.Point(362, 569);
            this.btPR.Name = "btPR";
            this.btPR.Size = new System.Drawing.Size(75, 23);
            this.btPR.TabIndex = 10;
            this.btPR.Text = "Protokół";
            this.btPR.UseVisualStyleBackColor = true;
            this.btPR.Wlaczony = true;
            this.btPR.Click += new System.EventHandler(this.btPR_Click);
            // 
            // btWZ
            // 
            this.btWZ.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btWZ.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btWZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWZ.Location = new System.Drawing.Point(443, 569);
            this.btWZ.Name = "btWZ";
            this.btWZ.Size = new System.Drawing.Size(75, 23);
            this.btWZ.TabIndex = 11;
            this.btWZ.Text = "WZ";
            this.btWZ.UseVisualStyleBackColor = true;
            this.btWZ.Wlaczony = true;
            this.btWZ.Click += new System.EventHandler(this.btWZ_Click);
            // 
            // tbNotatka
            // 
            this.tbNotatka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNotatka.Location = new System.Drawing.Point(19, 514);
            this.tbNotatka.Multiline = true;
            this.tbNotatka.Name = "tbNotatka";
            this.tbNotatka.ReadOnly = true;
            this.tbNotatka.Size = new System.Drawing.Size(917, 49);
            this.tbNotatka.TabIndex = 13;
            // 
            // btZakoncz
            // 
            this.btZakoncz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZakoncz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZakoncz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZakoncz.Location = new System.Drawing.Point(861, 569);
            this.btZakoncz.Name = "btZakoncz";
            this.btZakoncz.Size = new System.Drawing.Size(75, 23);
            this.btZakoncz.TabIndex = 14;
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
            this.nuDok.Location = new System.Drawing.Point(756, 12);
            this.nuDok.Name = "nuDok";
            this.nuDok.DocumentNumber = null;
            this.nuDok.Size = new System.Drawing.Size(180, 138);
            this.nuDok.TabIndex = 15;
            // 
            // klientPlatnik1
            // 
            this.klientPlatnik1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.klientPlatnik1.Dokument = null;
            this.klientPlatnik1.Location = new System.Drawing.Point(13, 12);
            this.klientPlatnik1.Name = "klientPlatnik1";
            this.klientPlatnik1.Size = new System.Drawing.Size(737, 138);
            this.klientPlatnik1.TabIndex = 16;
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
            this.clNazwa.Width = 519;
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
            this.clSN.Width = 200;
            // 
            // clIlosc
            // 
            this.clIlosc.DataPropertyName = "ilosc";
            dataGridViewCellStyle1.Format = "N0";
            this.clIlosc.DefaultCellStyle = dataGridViewCellStyle1;
            this.clIlosc.HeaderText = "Ilość";
            this.clIlosc.Name = "clIlosc";
            this.clIlosc.Width = 40;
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
            // id_rma_poz
            // 
            this.id_rma_poz.DataPropertyName = "id_rma_poz";
            this.id_rma_poz.HeaderText = "id_rma_poz";
            this.id_rma_poz.Name = "id_rma_poz";
            this.id_rma_poz.ReadOnly = true;
            this.id_rma_poz.Visible = false;
            // 
            // haczyk
            // 
            this.haczyk.DataPropertyName = "haczyk";
            this.haczyk.HeaderText = "haczyk";
            this.haczyk.Name = "haczyk";
            this.haczyk.Visible = false;
            // 
            // kod_wyrobu
            // 
            this.kod_wyrobu.DataPropertyName = "kod_wyrobu";
            this.kod_wyrobu.HeaderText = "kod_wyrobu";
            this.kod_wyrobu.Name = "kod_wyrobu";
            this.kod_wyrobu.Visible = false;
            // 
            // PZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(951, 602);
            this.Controls.Add(this.klientPlatnik1);
            this.Controls.Add(this.hrWydrukowany);
            this.Controls.Add(this.hrList);
            this.Controls.Add(this.nuDok);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btZakoncz);
            this.Controls.Add(this.tbNotatka);
            this.Controls.Add(this.btWZ);
            this.Controls.Add(this.btPR);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btDrukuj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btDodaj);
            this.Controls.Add(this.dgPozPz);
            this.Name = "PZ";
            this.Text = "PZ";
            this.Load += new System.EventHandler(this.PZ_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPozPz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private servis.controls.myGrid dgPozPz;
        private servis.controls.myButton btDodaj;
        private servis.controls.myButton btUsun;
        private servis.controls.myButton btZapisz;
        private System.Windows.Forms.CheckBox hrWydrukowany;
        private servis.controls.myButton btDrukuj;
        private servis.controls.myButton btAnuluj;
        private servis.controls.myButton btPR;
        private servis.controls.myButton btWZ;
        private System.Windows.Forms.TextBox hrList;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbNotatka;
        private servis.controls.myButton btZakoncz;
        private servis.controls.numeryDok nuDok;
        private servis.controls.KlientPlatnik klientPlatnik1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn clSN;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIlosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clId;
        private System.Windows.Forms.DataGridViewTextBoxColumn clId_dok;
        private System.Windows.Forms.DataGridViewTextBoxColumn id_rma_poz;
        private System.Windows.Forms.DataGridViewTextBoxColumn haczyk;
        private System.Windows.Forms.DataGridViewTextBoxColumn kod_wyrobu;
    }
}
