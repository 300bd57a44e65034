namespace servis
{
    partial class PRCzesci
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tbNazwa = new System.Windows.Forms.TextBox();
            this.tbSN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgPoz = new servis.controls.myGrid(this.components);
            this.clNazwa = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clIlosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clCena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clRabat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clCenaPoRabat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clTyp = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.wartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clWartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_pr_poz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.waga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modul_fiskalny = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_prna_poz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btUsun = new servis.controls.myButton();
            this.btZapisz = new servis.controls.myButton();
            this.btDodaj = new servis.controls.myButton();
            this.btAnuluj = new servis.controls.myButton();
            this.tbUwagi = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgPoz)).BeginInit();
            this.SuspendLayout();
            // 
            // tbNazwa
            // 
            this.tbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNazwa.Location = new System.Drawing.Point(140, 12);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.ReadOnly = true;
            this.tbNazwa.Size = new System.Drawing.Size(749, 20);
            this.tbNazwa.TabIndex = 9;
            // 
            // tbSN
            // 
            this.tbSN.Enabled = false;
            this.tbSN.Location = new System.Drawing.Point(34, 12);
            this.tbSN.Name = "tbSN";
            this.tbSN.ReadOnly = true;
            this.tbSN.Size = new System.Drawing.Size(100, 20);
            this.tbSN.TabIndex = 200;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "SN:";
            // 
            // dgPoz
            // 
            this.dgPoz.AllowUserToAddRows = false;
            this.dgPoz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPoz.BackgroundColor = System.Drawing.Color.White;
            this.dgPoz.ColumnHeadersHeight = 30;
            this.dgPoz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPoz.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNazwa,
            this.clIlosc,
            this.clCena,
            this.clRabat,
            this.clCenaPoRabat,
            this.clTyp,
            this.wartosc,
            this.clWartosc,
            this.pid,
            this.pid_pr_poz,
            this.waga,
            this.modul_fiskalny,
            this.pid_prna_poz});
            this.dgPoz.Location = new System.Drawing.Point(6, 91);
            this.dgPoz.Name = "dgPoz";
            this.dgPoz.NoColumnForResize = 0;
            this.dgPoz.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPoz.Size = new System.Drawing.Size(883, 255);
            this.dgPoz.TabIndex = 0;
            this.dgPoz.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPoz_RowEnter);
            this.dgPoz.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPozKl_CellEndEdit);
            // 
            // clNazwa
            // 
            this.clNazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clNazwa.DataPropertyName = "nazwa";
            this.clNazwa.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.clNazwa.HeaderText = "Nazwa";
            this.clNazwa.Name = "clNazwa";
            this.clNazwa.Width = 438;
            // 
            // clIlosc
            // 
            this.clIlosc.DataPropertyName = "ilosc";
            dataGridViewCellStyle1.Format = "N0";
            this.clIlosc.DefaultCellStyle = dataGridViewCellStyle1;
            this.clIlosc.HeaderText = "Ilość";
            this.clIlosc.Name = "clIlosc";
            this.clIlosc.Width = 30;
            // 
            // clCena
            // 
            this.clCena.DataPropertyName = "cena";
            this.clCena.HeaderText = "Cena klienta";
            this.clCena.Name = "clCena";
            this.clCena.Width = 65;
            // 
            // clRabat
            // 
            this.clRabat.DataPropertyName = "rabat";
            dataGridViewCellStyle2.Format = "N0";
            this.clRabat.DefaultCellStyle = dataGridViewCellStyle2;
            this.clRabat.HeaderText = "Rabat";
            this.clRabat.Name = "clRabat";
            this.clRabat.Width = 35;
            // 
            // clCenaPoRabat
            // 
            this.clCenaPoRabat.DataPropertyName = "cena_po_rabat";
            this.clCenaPoRabat.HeaderText = "Cena dealera";
            this.clCenaPoRabat.Name = "clCenaPoRabat";
            this.clCenaPoRabat.Width = 65;
            // 
            // clTyp
            // 
            this.clTyp.DataPropertyName = "typ";
            this.clTyp.HeaderText = "Typ ";
            this.clTyp.Name = "clTyp";
            this.clTyp.Width = 60;
            // 
            // wartosc
            // 
            this.wartosc.DataPropertyName = "wartosc";
            this.wartosc.HeaderText = "Wartość klienta";
            this.wartosc.Name = "wartosc";
            this.wartosc.ReadOnly = true;
            this.wartosc.Width = 65;
            // 
            // clWartosc
            // 
            this.clWartosc.DataPropertyName = "wartosc_po_rabat";
            dataGridViewCellStyle3.Format = "N2";
            this.clWartosc.DefaultCellStyle = dataGridViewCellStyle3;
            this.clWartosc.HeaderText = "Wartosc dealera";
            this.clWartosc.Name = "clWartosc";
            this.clWartosc.ReadOnly = true;
            this.clWartosc.Width = 65;
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.Visible = false;
            // 
            // pid_pr_poz
            // 
            this.pid_pr_poz.DataPropertyName = "pid_pr_poz";
            this.pid_pr_poz.HeaderText = "pid_pr_poz";
            this.pid_pr_poz.Name = "pid_pr_poz";
            this.pid_pr_poz.Visible = false;
            // 
            // waga
            // 
            this.waga.DataPropertyName = "waga";
            this.waga.HeaderText = "Waga";
            this.waga.Name = "waga";
            this.waga.Visible = false;
            // 
            // modul_fiskalny
            // 
            this.modul_fiskalny.DataPropertyName = "modul_fiskalny";
            this.modul_fiskalny.HeaderText = "modul_fiskalny";
            this.modul_fiskalny.Name = "modul_fiskalny";
            this.modul_fiskalny.Visible = false;
            // 
            // pid_prna_poz
            // 
            this.pid_prna_poz.DataPropertyName = "pid_prna_poz";
            this.pid_prna_poz.HeaderText = "pid_prna_poz";
            this.pid_prna_poz.Name = "pid_prna_poz";
            this.pid_prna_poz.Visible = false;
            // 
            // btUsun
            // 
            this.btUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUsun.Location = new System.Drawing.Point(98, 352);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(75, 23);
            this.btUsun.TabIndex = 40;
            this.btUsun.Text = "Usuń";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.Location = new System.Drawing.Point(814, 352);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 39;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDodaj.Location = new System.Drawing.Point(6, 352);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new System.Drawing.Size(75, 23);
            this.btDodaj.TabIndex = 42;
            this.btDodaj.Text = "Dodaj";
            this.btDodaj.UseVisualStyleBackColor = true;
            this.btDodaj.Click += new System.EventHandler(this.btDodaj_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.Location = new System.Drawing.Point(721, 352);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 43;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // tbUwagi
            // 
            this.tbUwagi.Location = new System.Drawing.Point(6, 51);
            this.tbUwagi.Multiline = true;
            this.tbUwagi.Name = "tbUwagi";
            this.tbUwagi.Size = new System.Drawing.Size(883, 34);
            this.tbUwagi.TabIndex = 201;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 202;
            this.label2.Text = "Uwagi:";
            // 
            // PRCzesci
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(897, 377);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbUwagi);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btDodaj);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.dgPoz);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.tbSN);
            this.Controls.Add(this.label1);
            this.Name = "PRCzesci";
            this.Text = "Części, czynności i transport";
            this.Load += new System.EventHandler(this.PRCzesci_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPoz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbNazwa;
        private System.Windows.Forms.TextBox tbSN;
        private System.Windows.Forms.Label label1;
        private controls.myGrid dgPoz;
        private controls.myButton btUsun;
        private controls.myButton btZapisz;
        private controls.myButton btDodaj;
        private controls.myButton btAnuluj;
        private System.Windows.Forms.DataGridViewComboBoxColumn clNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIlosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCena;
        private System.Windows.Forms.DataGridViewTextBoxColumn clRabat;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCenaPoRabat;
        private System.Windows.Forms.DataGridViewComboBoxColumn clTyp;
        private System.Windows.Forms.DataGridViewTextBoxColumn wartosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clWartosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_pr_poz;
        private System.Windows.Forms.DataGridViewTextBoxColumn waga;
        private System.Windows.Forms.DataGridViewTextBoxColumn modul_fiskalny;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_prna_poz;
        private System.Windows.Forms.TextBox tbUwagi;
        private System.Windows.Forms.Label label2;
    }
}
