namespace servis
{
    public partial class KartyKonfiguracji
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgPodzespoly = new servis.controls.myGrid(this.components);
            this.lp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nr_podz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wer_podz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.druk_kk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id_podz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id_urz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kod_podz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sn_podz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbSN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btZapisz = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.tbNazwa = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbNowySN = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btUsun = new System.Windows.Forms.Button();
            this.btZmień = new System.Windows.Forms.Button();
            this.btDodaj = new System.Windows.Forms.Button();
            this.tbNowyNazwa = new System.Windows.Forms.TextBox();
            this.btDrukuj = new System.Windows.Forms.Button();
            this.tbData = new System.Windows.Forms.TextBox();
            this.btEvtenoKopiuj = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgPodzespoly)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPodzespoly
            // 
            this.dgPodzespoly.AllowUserToAddRows = false;
            this.dgPodzespoly.AllowUserToDeleteRows = false;
            this.dgPodzespoly.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPodzespoly.BackgroundColor = System.Drawing.Color.White;
            this.dgPodzespoly.ColumnHeadersHeight = 35;
            this.dgPodzespoly.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPodzespoly.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.lp,
            this.nazwa,
            this.nr_podz,
            this.wer_podz,
            this.druk_kk,
            this.status,
            this.id_podz,
            this.id_urz,
            this.kod_podz,
            this.sn_podz});
            this.dgPodzespoly.Drzewo = false;
            this.dgPodzespoly.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgPodzespoly.Location = new System.Drawing.Point(12, 58);
            this.dgPodzespoly.LpVisible = false;
            this.dgPodzespoly.Name = "dgPodzespoly";
            this.dgPodzespoly.NoColumnForResize = -1;
            this.dgPodzespoly.readOnly = false;
            this.dgPodzespoly.ReadOnly = true;
            this.dgPodzespoly.RowHeadersVisible = false;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            this.dgPodzespoly.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgPodzespoly.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPodzespoly.Size = new System.Drawing.Size(867, 400);
            this.dgPodzespoly.TabIndex = 3;
            this.dgPodzespoly.WspomagajPustePozycje = false;
            // 
            // lp
            // 
            this.lp.DataPropertyName = "lp";
            this.lp.HeaderText = "Lp.";
            this.lp.Name = "lp";
            this.lp.ReadOnly = true;
            this.lp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.lp.Width = 30;
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.nazwa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // nr_podz
            // 
            this.nr_podz.DataPropertyName = "nr_podz";
            this.nr_podz.HeaderText = "SN";
            this.nr_podz.Name = "nr_podz";
            this.nr_podz.ReadOnly = true;
            this.nr_podz.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // wer_podz
            // 
            this.wer_podz.DataPropertyName = "wer_podz";
            this.wer_podz.HeaderText = "Wersja";
            this.wer_podz.Name = "wer_podz";
            this.wer_podz.ReadOnly = true;
            this.wer_podz.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // druk_kk
            // 
            this.druk_kk.DataPropertyName = "druk_kk";
            this.druk_kk.FalseValue = "false";
            this.druk_kk.HeaderText = "Drukuj";
            this.druk_kk.Name = "druk_kk";
            this.druk_kk.ReadOnly = true;
            this.druk_kk.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.druk_kk.TrueValue = "true";
            this.druk_kk.Width = 40;
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            this.status.HeaderText = "status";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.status.Visible = false;
            // 
            // id_podz
            // 
            this.id_podz.DataPropertyName = "id_podz";
            this.id_podz.HeaderText = "id_podz";
            this.id_podz.Name = "id_podz";
            this.id_podz.ReadOnly = true;
            this.id_podz.Visible = false;
            // 
            // id_urz
            // 
            this.id_urz.DataPropertyName = "id_urz";
            this.id_urz.HeaderText = "id_urz";
            this.id_urz.Name = "id_urz";
            this.id_urz.ReadOnly = true;
            this.id_urz.Visible = false;
            // 
            // kod_podz
            // 
            this.kod_podz.DataPropertyName = "kod_podz";
            this.kod_podz.HeaderText = "kod_podz";
            this.kod_podz.Name = "kod_podz";
            this.kod_podz.ReadOnly = true;
            this.kod_podz.Visible = false;
            // 
            // sn_podz
            // 
            this.sn_podz.DataPropertyName = "sn_podz";
            this.sn_podz.HeaderText = "sn_podz";
            this.sn_podz.Name = "sn_podz";
            this.sn_podz.ReadOnly = true;
            this.sn_podz.Visible = false;
            // 
            // tbSN
            // 
            this.tbSN.Location = new System.Drawing.Point(43, 12);
            this.tbSN.Name = "tbSN";
            this.tbSN.Size = new System.Drawing.Size(87, 20);
            this.tbSN.TabIndex = 0;
            this.tbSN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "SN";
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZapisz.Location = new System.Drawing.Point(804, 473);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 3;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAnuluj.Location = new System.Drawing.Point(711, 473);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 4;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // tbNazwa
            // 
            this.tbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNazwa.Location = new System.Drawing.Point(136, 12);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.ReadOnly = true;
            this.tbNazwa.Size = new System.Drawing.Size(282, 20);
            this.tbNazwa.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(424, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Nowy SN";
            // 
            // tbNowySN
            // 
            this.tbNowySN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNowySN.Location = new System.Drawing.Point(482, 12);
            this.tbNowySN.Name = "tbNowySN";
            this.tbNowySN.Size = new System.Drawing.Size(99, 20);
            this.tbNowySN.TabIndex = 7;
            this.tbNowySN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbNowySN_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Podzespoły";
            // 
            // btUsun
            // 
            this.btUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUsun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUsun.Location = new System.Drawing.Point(107, 473);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(75, 23);
            this.btUsun.TabIndex = 11;
            this.btUsun.Text = "Usuń";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            // 
            // btZmień
            // 
            this.btZmień.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btZmień.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZmień.Location = new System.Drawing.Point(202, 473);
            this.btZmień.Name = "btZmień";
            this.btZmień.Size = new System.Drawing.Size(75, 23);
            this.btZmień.TabIndex = 10;
            this.btZmień.Text = "Zmień";
            this.btZmień.UseVisualStyleBackColor = true;
            this.btZmień.Click += new System.EventHandler(this.btZmień_Click);
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDodaj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDodaj.Location = new System.Drawing.Point(12, 473);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new System.Drawing.Size(75, 23);
            this.btDodaj.TabIndex = 12;
            this.btDodaj.Text = "Dodaj";
            this.btDodaj.UseVisualStyleBackColor = true;
            this.btDodaj.Click += new System.EventHandler(this.btDodaj_Click);
            // 
            // tbNowyNazwa
            // 
            this.tbNowyNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNowyNazwa.Location = new System.Drawing.Point(587, 12);
            this.tbNowyNazwa.Name = "tbNowyNazwa";
            this.tbNowyNazwa.ReadOnly = true;
            this.tbNowyNazwa.Size = new System.Drawing.Size(292, 20);
            this.tbNowyNazwa.TabIndex = 13;
            // 
            // btDrukuj
            // 
            this.btDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDrukuj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDrukuj.Location = new System.Drawing.Point(620, 473);
            this.btDrukuj.Name = "btDrukuj";
            this.btDrukuj.Size = new System.Drawing.Size(75, 23);
            this.btDrukuj.TabIndex = 14;
            this.btDrukuj.Text = "Drukuj";
            this.btDrukuj.UseVisualStyleBackColor = true;
            this.btDrukuj.Click += new System.EventHandler(this.btDrukuj_Click);
            // 
            // tbData
            // 
            this.tbData.Location = new System.Drawing.Point(136, 35);
            this.tbData.Name = "tbData";
            this.tbData.ReadOnly = true;
            this.tbData.Size = new System.Drawing.Size(74, 20);
            this.tbData.TabIndex = 15;
            // 
            // btEvtenoKopiuj
            // 
            this.btEvtenoKopiuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btEvtenoKopiuj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEvtenoKopiuj.Location = new System.Drawing.Point(382, 473);
            this.btEvtenoKopiuj.Name = "btEvtenoKopiuj";
            this.btEvtenoKopiuj.Size = new System.Drawing.Size(108, 23);
            this.btEvtenoKopiuj.TabIndex = 16;
            this.btEvtenoKopiuj.Text = "Evteno-Kopiuj KK";
            this.btEvtenoKopiuj.UseVisualStyleBackColor = true;
            this.btEvtenoKopiuj.Visible = false;
            this.btEvtenoKopiuj.Click += new System.EventHandler(this.btEvtenoKopiuj_Click);
            // 
            // KartyKonfiguracji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(891, 499);
            this.ControlBox = false;
            this.Controls.Add(this.btEvtenoKopiuj);
            this.Controls.Add(this.tbData);
            this.Controls.Add(this.btDrukuj);
            this.Controls.Add(this.tbNowyNazwa);
            this.Controls.Add(this.btDodaj);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btZmień);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbNowySN);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbSN);
            this.Controls.Add(this.dgPodzespoly);
            this.MinimumSize = new System.Drawing.Size(891, 499);
            this.Name = "KartyKonfiguracji";
            this.ShowIcon = false;
            this.Text = "Karta Konfiguracji";
            ((System.ComponentModel.ISupportInitialize)(this.dgPodzespoly)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private servis.controls.myGrid dgPodzespoly;
        private System.Windows.Forms.TextBox tbSN;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.TextBox tbNazwa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbNowySN;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btUsun;
        private System.Windows.Forms.Button btZmień;
        private System.Windows.Forms.Button btDodaj;
        private System.Windows.Forms.TextBox tbNowyNazwa;
        private System.Windows.Forms.Button btDrukuj;
        private System.Windows.Forms.TextBox tbData;
        private System.Windows.Forms.DataGridViewTextBoxColumn lp;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn nr_podz;
        private System.Windows.Forms.DataGridViewTextBoxColumn wer_podz;
        private System.Windows.Forms.DataGridViewCheckBoxColumn druk_kk;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn id_podz;
        private System.Windows.Forms.DataGridViewTextBoxColumn id_urz;
        private System.Windows.Forms.DataGridViewTextBoxColumn kod_podz;
        private System.Windows.Forms.DataGridViewTextBoxColumn sn_podz;
        private System.Windows.Forms.Button btEvtenoKopiuj;
    }
}
