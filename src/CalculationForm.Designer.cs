namespace servis
{
    partial class CalculationForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgPozKl = new servis.controls.myGrid(this.components);
            this.clNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIlosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clCena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clRabat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clCenaPoRabat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clTyp = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clWartoscKlienta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clWartoscDealera = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId_dok = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.waga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modul_fiskalny = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nowa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_pr_poz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btDodaj = new servis.controls.myButton(this.components);
            this.btUsun = new servis.controls.myButton(this.components);
            this.btZapisz = new servis.controls.myButton(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.hrWysylka = new servis.controls.myComboBox(this.components);
            this.lbBrutto = new System.Windows.Forms.Label();
            this.lbNetto = new System.Windows.Forms.Label();
            this.hrWagaBrutto = new servis.controls.myTextBox();
            this.hrWagaNetto = new servis.controls.myTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbPlatnosc = new System.Windows.Forms.ComboBox();
            this.hrNrSAP = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.hrIloscPaczek = new servis.controls.myTextBox();
            this.lbPaczki = new System.Windows.Forms.Label();
            this.hrZlecenie = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.hrWydrukowany = new System.Windows.Forms.CheckBox();
            this.btDrukuj = new servis.controls.myButton(this.components);
            this.btAnuluj = new servis.controls.myButton(this.components);
            this.btWyslijDoSAP = new servis.controls.myButton(this.components);
            this.btZakoncz = new servis.controls.myButton(this.components);
            this.RemarksBox = new System.Windows.Forms.TextBox();
            this.nuDok = new servis.controls.numeryDok();
            this.klientPlatnik1 = new servis.controls.KlientPlatnik();
            this.hrUwagi2 = new System.Windows.Forms.TextBox();
            this.cbDrukujJednaKL = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbSumaDealera = new servis.controls.myTextBox();
            this.tbSumaKlienta = new servis.controls.myTextBox();
            this.btWZ = new servis.controls.myButton(this.components);
            this.hrReferent = new servis.controls.myTextBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgPozKl)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPozKl
            // 
            this.dgPozKl.AllowUserToAddRows = false;
            this.dgPozKl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPozKl.BackgroundColor = System.Drawing.Color.White;
            this.dgPozKl.ColumnHeadersHeight = 35;
            this.dgPozKl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPozKl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNazwa,
            this.clIlosc,
            this.clCena,
            this.clRabat,
            this.clCenaPoRabat,
            this.clTyp,
            this.clWartoscKlienta,
            this.clWartoscDealera,
            this.clId,
            this.clId_dok,
            this.waga,
            this.modul_fiskalny,
            this.nowa,
            this.pid_pr_poz,
            this.index});
            this.dgPozKl.Drzewo = false;
            this.dgPozKl.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgPozKl.Location = new System.Drawing.Point(17, 242);
            this.dgPozKl.LpVisible = true;
            this.dgPozKl.Name = "dgPozKl";
            this.dgPozKl.NoColumnForResize = 0;
            this.dgPozKl.readOnly = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgPozKl.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgPozKl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPozKl.Size = new System.Drawing.Size(1022, 171);
            this.dgPozKl.TabIndex = 0;
            this.dgPozKl.WspomagajPustePozycje = false;
            this.dgPozKl.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPozKl_CellEndEdit);
            this.dgPozKl.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPozKl_CellLeave);
            this.dgPozKl.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPozKl_RowEnter);
            this.dgPozKl.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPozKl_RowLeave);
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
            this.clNazwa.Width = 577;
            // 
            // clIlosc
            // 
            this.clIlosc.DataPropertyName = "ilosc";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N0";
            this.clIlosc.DefaultCellStyle = dataGridViewCellStyle2;
            this.clIlosc.HeaderText = "Ilość";
            this.clIlosc.Name = "clIlosc";
            this.clIlosc.Width = 30;
            // 
            // clCena
            // 
            this.clCena.DataPropertyName = "cena";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.clCena.DefaultCellStyle = dataGridViewCellStyle3;
            this.clCena.HeaderText = "Cena klienta";
            this.clCena.Name = "clCena";
            this.clCena.Width = 65;
            // 
            // clRabat
            // 
            this.clRabat.DataPropertyName = "rabat";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N0";
            this.clRabat.DefaultCellStyle = dataGridViewCellStyle4;
            this.clRabat.HeaderText = "Rabat";
            this.clRabat.Name = "clRabat";
            this.clRabat.Width = 35;
            // 
            // clCenaPoRabat
            // 
            this.clCenaPoRabat.DataPropertyName = "cena_po_rabat";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            this.clCenaPoRabat.DefaultCellStyle = dataGridViewCellStyle5;
            this.clCenaPoRabat.HeaderText = "Cena dealera";
            this.clCenaPoRabat.Name = "clCenaPoRabat";
            this.clCenaPoRabat.Width = 65;
            // 
            // clTyp
            // 
            this.clTyp.DataPropertyName = "typ";
            this.clTyp.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.clTyp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clTyp.HeaderText = "Typ ";
            this.clTyp.Name = "clTyp";
            this.clTyp.Width = 60;
            // 
            // clWartoscKlienta
            // 
            this.clWartoscKlienta.DataPropertyName = "wartosc";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clWartoscKlienta.DefaultCellStyle = dataGridViewCellStyle6;
            this.clWartoscKlienta.HeaderText = "Wartość klienta";
            this.clWartoscKlienta.Name = "clWartoscKlienta";
            this.clWartoscKlienta.ReadOnly = true;
            this.clWartoscKlienta.Width = 65;
            // 
            // clWartoscDealera
            // 
            this.clWartoscDealera.DataPropertyName = "wartosc_po_rabat";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.clWartoscDealera.DefaultCellStyle = dataGridViewCellStyle7;
            this.clWartoscDealera.HeaderText = "Wartosc dealera";
            this.clWartoscDealera.Name = "clWartoscDealera";
            this.clWartoscDealera.ReadOnly = true;
            this.clWartoscDealera.Width = 65;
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
            // nowa
            // 
            this.nowa.DataPropertyName = "nowa";
            this.nowa.HeaderText = "nowa";
            this.nowa.Name = "nowa";
            this.nowa.Visible = false;
            // 
            // pid_pr_poz
            // 
            this.pid_pr_poz.DataPropertyName = "pid_pr_poz";
            this.pid_pr_poz.HeaderText = "pid_pr_poz";
            this.pid_pr_poz.Name = "pid_pr_poz";
            this.pid_pr_poz.Visible = false;
            // 
            // index
            // 
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "index";
            this.index.Name = "index";
            this.index.Visible = false;
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDodaj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDodaj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDodaj.Location = new System.Drawing.Point(17, 416);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new System.Drawing.Size(67, 23);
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
            this.btUsun.Location = new System.Drawing.Point(90, 416);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(67, 23);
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
            this.btZapisz.Location = new System.Drawing.Point(880, 416);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 3;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Wlaczony = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(808, 218);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(19, 13);
            this.label9.TabIndex = 30;
            this.label9.Text = "kg";
            this.label9.Visible = false;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(808, 173);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(19, 13);
            this.label8.TabIndex = 29;
            this.label8.Text = "kg";
            this.label8.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(481, 219);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "Typ KL";
            // 
            // hrWysylka
            // 
            this.hrWysylka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hrWysylka.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hrWysylka.FormattingEnabled = true;
            this.hrWysylka.Location = new System.Drawing.Point(525, 216);
            this.hrWysylka.Name = "hrWysylka";
            this.hrWysylka.Size = new System.Drawing.Size(123, 21);
            this.hrWysylka.TabIndex = 10;
            this.hrWysylka.SelectedIndexChanged += new System.EventHandler(this.hrWysylka_SelectedIndexChanged);
            // 
            // lbBrutto
            // 
            this.lbBrutto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBrutto.AutoSize = true;
            this.lbBrutto.Location = new System.Drawing.Point(763, 198);
            this.lbBrutto.Name = "lbBrutto";
            this.lbBrutto.Size = new System.Drawing.Size(69, 13);
            this.lbBrutto.TabIndex = 19;
            this.lbBrutto.Text = "Waga brutto:";
            this.lbBrutto.Visible = false;
            // 
            // lbNetto
            // 
            this.lbNetto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNetto.AutoSize = true;
            this.lbNetto.Location = new System.Drawing.Point(763, 155);
            this.lbNetto.Name = "lbNetto";
            this.lbNetto.Size = new System.Drawing.Size(66, 13);
            this.lbNetto.TabIndex = 18;
            this.lbNetto.Text = "Waga netto:";
            this.lbNetto.Visible = false;
            // 
            // hrWagaBrutto
            // 
            this.hrWagaBrutto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hrWagaBrutto.Location = new System.Drawing.Point(766, 215);
            this.hrWagaBrutto.myAfterComma = 1;
            this.hrWagaBrutto.myCommaAllowed = true;
            this.hrWagaBrutto.myEnterNotAllowed = false;
            this.hrWagaBrutto.myIpFormat = false;
            this.hrWagaBrutto.myLeftZeroAllowed = false;
            this.hrWagaBrutto.myNegativeAllowed = false;
            this.hrWagaBrutto.myOnlyDigit = true;
            this.hrWagaBrutto.myToolTipLabel = null;
            this.hrWagaBrutto.myToolTipText = null;
            this.hrWagaBrutto.myUpper = false;
            this.hrWagaBrutto.Name = "hrWagaBrutto";
            this.hrWagaBrutto.Size = new System.Drawing.Size(36, 20);
            this.hrWagaBrutto.sizeable = false;
            this.hrWagaBrutto.TabIndex = 17;
            this.hrWagaBrutto.Text = "0,1";
            this.hrWagaBrutto.Visible = false;
            // 
            // hrWagaNetto
            // 
            this.hrWagaNetto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hrWagaNetto.Location = new System.Drawing.Point(766, 170);
            this.hrWagaNetto.myAfterComma = 1;
            this.hrWagaNetto.myCommaAllowed = true;
            this.hrWagaNetto.myEnterNotAllowed = false;
            this.hrWagaNetto.myIpFormat = false;
            this.hrWagaNetto.myLeftZeroAllowed = false;
            this.hrWagaNetto.myNegativeAllowed = false;
            this.hrWagaNetto.myOnlyDigit = true;
            this.hrWagaNetto.myToolTipLabel = null;
            this.hrWagaNetto.myToolTipText = null;
            this.hrWagaNetto.myUpper = false;
            this.hrWagaNetto.Name = "hrWagaNetto";
            this.hrWagaNetto.Size = new System.Drawing.Size(36, 20);
            this.hrWagaNetto.sizeable = false;
            this.hrWagaNetto.TabIndex = 16;
            this.hrWagaNetto.Text = "0,1";
            this.hrWagaNetto.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Uwagi:";
            // 
            // cbPlatnosc
            // 
            this.cbPlatnosc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPlatnosc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPlatnosc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbPlatnosc.FormattingEnabled = true;
            this.cbPlatnosc.Items.AddRange(new object[] {
            "Gotówka",
            "Przelew",
            "Za pobraniem"});
            this.cbPlatnosc.Location = new System.Drawing.Point(896, 215);
            this.cbPlatnosc.Name = "cbPlatnosc";
            this.cbPlatnosc.Size = new System.Drawing.Size(121, 21);
            this.cbPlatnosc.TabIndex = 19;
            // 
            // hrNrSAP
            // 
            this.hrNrSAP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hrNrSAP.Location = new System.Drawing.Point(896, 189);
            this.hrNrSAP.Name = "hrNrSAP";
            this.hrNrSAP.ReadOnly = true;
            this.hrNrSAP.Size = new System.Drawing.Size(121, 20);
            this.hrNrSAP.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(863, 192);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 17;
            this.label10.Text = "SAP:";
            // 
            // hrIloscPaczek
            // 
            this.hrIloscPaczek.Location = new System.Drawing.Point(90, 216);
            this.hrIloscPaczek.myAfterComma = 0;
            this.hrIloscPaczek.myCommaAllowed = false;
            this.hrIloscPaczek.myEnterNotAllowed = false;
            this.hrIloscPaczek.myIpFormat = false;
            this.hrIloscPaczek.myLeftZeroAllowed = false;
            this.hrIloscPaczek.myNegativeAllowed = false;
            this.hrIloscPaczek.myOnlyDigit = true;
            this.hrIloscPaczek.myToolTipLabel = null;
            this.hrIloscPaczek.myToolTipText = null;
            this.hrIloscPaczek.myUpper = false;
            this.hrIloscPaczek.Name = "hrIloscPaczek";
            this.hrIloscPaczek.Size = new System.Drawing.Size(26, 20);
            this.hrIloscPaczek.sizeable = false;
            this.hrIloscPaczek.TabIndex = 15;
            this.hrIloscPaczek.Text = "1";
            // 
            // lbPaczki
            // 
            this.lbPaczki.AutoSize = true;
            this.lbPaczki.Location = new System.Drawing.Point(14, 219);
            this.lbPaczki.Name = "lbPaczki";
            this.lbPaczki.Size = new System.Drawing.Size(70, 13);
            this.lbPaczki.TabIndex = 14;
            this.lbPaczki.Text = "Ilość paczek:";
            // 
            // hrZlecenie
            // 
            this.hrZlecenie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hrZlecenie.Location = new System.Drawing.Point(896, 163);
            this.hrZlecenie.Name = "hrZlecenie";
            this.hrZlecenie.Size = new System.Drawing.Size(121, 20);
            this.hrZlecenie.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(863, 166);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Zlec:";
            // 
            // hrWydrukowany
            // 
            this.hrWydrukowany.AutoSize = true;
            this.hrWydrukowany.Enabled = false;
            this.hrWydrukowany.Location = new System.Drawing.Point(266, -2);
            this.hrWydrukowany.Name = "hrWydrukowany";
            this.hrWydrukowany.Size = new System.Drawing.Size(94, 17);
            this.hrWydrukowany.TabIndex = 4;
            this.hrWydrukowany.Text = "Wydrukowany";
            this.hrWydrukowany.UseVisualStyleBackColor = true;
            this.hrWydrukowany.Visible = false;
            // 
            // btDrukuj
            // 
            this.btDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDrukuj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDrukuj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDrukuj.Location = new System.Drawing.Point(714, 416);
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
            this.btAnuluj.Location = new System.Drawing.Point(797, 416);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 9;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btWyslijDoSAP
            // 
            this.btWyslijDoSAP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btWyslijDoSAP.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btWyslijDoSAP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWyslijDoSAP.Location = new System.Drawing.Point(530, 416);
            this.btWyslijDoSAP.Name = "btWyslijDoSAP";
            this.btWyslijDoSAP.Size = new System.Drawing.Size(97, 23);
            this.btWyslijDoSAP.TabIndex = 11;
            this.btWyslijDoSAP.Text = "Wyślij do SAP";
            this.btWyslijDoSAP.UseVisualStyleBackColor = true;
            this.btWyslijDoSAP.Wlaczony = true;
            this.btWyslijDoSAP.Click += new System.EventHandler(this.btWyslijDoSAP_Click);
            // 
            // btZakoncz
            // 
            this.btZakoncz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZakoncz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZakoncz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZakoncz.Location = new System.Drawing.Point(963, 416);
            this.btZakoncz.Name = "btZakoncz";
            this.btZakoncz.Size = new System.Drawing.Size(75, 23);
            this.btZakoncz.TabIndex = 12;
            this.btZakoncz.Text = "Zakończ";
            this.btZakoncz.UseVisualStyleBackColor = true;
            this.btZakoncz.Wlaczony = true;
            this.btZakoncz.Click += new System.EventHandler(this.btZakoncz_Click);
            // 
            // RemarksBox
            // 
            this.RemarksBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.RemarksBox.Location = new System.Drawing.Point(16, 170);
            this.RemarksBox.Multiline = true;
            this.RemarksBox.Name = "hrUwagi";
            this.RemarksBox.Size = new System.Drawing.Size(733, 37);
            this.RemarksBox.TabIndex = 31;
            // 
            // nuDok
            // 
            this.nuDok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nuDok.DataDok = null;
            this.nuDok.GlownyDok = servis.controls.numeryDok.Glowny.None;
            this.nuDok.IDGlownegoDok = 0;
            this.nuDok.Location = new System.Drawing.Point(858, 12);
            this.nuDok.Name = "nuDok";
            this.nuDok.DocumentNumber = null;
            this.nuDok.Size = new System.Drawing.Size(180, 140);
            this.nuDok.TabIndex = 32;
            // 
            // klientPlatnik1
            // 
            this.klientPlatnik1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.klientPlatnik1.Dokument = null;
            this.klientPlatnik1.Location = new System.Drawing.Point(17, 12);
            this.klientPlatnik1.Name = "klientPlatnik1";
            this.klientPlatnik1.Size = new System.Drawing.Size(835, 140);
            this.klientPlatnik1.TabIndex = 33;
            // 
            // hrUwagi2
            // 
            this.hrUwagi2.Location = new System.Drawing.Point(0, 357);
            this.hrUwagi2.Name = "hrUwagi2";
            this.hrUwagi2.Size = new System.Drawing.Size(11, 20);
            this.hrUwagi2.TabIndex = 34;
            this.hrUwagi2.Visible = false;
            // 
            // cbDrukujJednaKL
            // 
            this.cbDrukujJednaKL.AutoSize = true;
            this.cbDrukujJednaKL.Enabled = false;
            this.cbDrukujJednaKL.Location = new System.Drawing.Point(654, 218);
            this.cbDrukujJednaKL.Name = "cbDrukujJednaKL";
            this.cbDrukujJednaKL.Size = new System.Drawing.Size(106, 17);
            this.cbDrukujJednaKL.TabIndex = 35;
            this.cbDrukujJednaKL.Text = "Jedna kalkulacja";
            this.cbDrukujJednaKL.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(285, 422);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 37;
            this.label1.Text = "Suma dealera:";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(161, 421);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 39;
            this.label2.Text = "Suma klienta:";
            // 
            // tbSumaDealera
            // 
            this.tbSumaDealera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbSumaDealera.Location = new System.Drawing.Point(362, 419);
            this.tbSumaDealera.myAfterComma = 2;
            this.tbSumaDealera.myCommaAllowed = false;
            this.tbSumaDealera.myEnterNotAllowed = false;
            this.tbSumaDealera.myIpFormat = false;
            this.tbSumaDealera.myLeftZeroAllowed = false;
            this.tbSumaDealera.myNegativeAllowed = true;
            this.tbSumaDealera.myOnlyDigit = true;
            this.tbSumaDealera.myToolTipLabel = null;
            this.tbSumaDealera.myToolTipText = null;
            this.tbSumaDealera.myUpper = false;
            this.tbSumaDealera.Name = "tbSumaDealera";
            this.tbSumaDealera.ReadOnly = true;
            this.tbSumaDealera.Size = new System.Drawing.Size(48, 20);
            this.tbSumaDealera.sizeable = false;
            this.tbSumaDealera.TabIndex = 36;
            // 
            // tbSumaKlienta
            // 
            this.tbSumaKlienta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbSumaKlienta.Location = new System.Drawing.Point(233, 418);
            this.tbSumaKlienta.myAfterComma = 2;
            this.tbSumaKlienta.myCommaAllowed = false;
            this.tbSumaKlienta.myEnterNotAllowed = false;
            this.tbSumaKlienta.myIpFormat = false;
            this.tbSumaKlienta.myLeftZeroAllowed = false;
            this.tbSumaKlienta.myNegativeAllowed = true;
            this.tbSumaKlienta.myOnlyDigit = true;
            this.tbSumaKlienta.myToolTipLabel = null;
            this.tbSumaKlienta.myToolTipText = null;
            this.tbSumaKlienta.myUpper = false;
            this.tbSumaKlienta.Name = "tbSumaKlienta";
            this.tbSumaKlienta.ReadOnly = true;
            this.tbSumaKlienta.Size = new System.Drawing.Size(48, 20);
            this.tbSumaKlienta.sizeable = false;
            this.tbSumaKlienta.TabIndex = 38;
            // 
            // btWZ
            // 
            this.btWZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btWZ.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btWZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWZ.Location = new System.Drawing.Point(633, 416);
            this.btWZ.Name = "btWZ";
            this.btWZ.Size = new System.Drawing.Size(75, 23);
            this.btWZ.TabIndex = 40;
            this.btWZ.Text = "WZ";
            this.btWZ.UseVisualStyleBackColor = true;
            this.btWZ.Wlaczony = true;
            this.btWZ.Click += new System.EventHandler(this.btWZ_Click);
            // 
            // hrReferent
            // 
            this.hrReferent.Location = new System.Drawing.Point(179, 216);
            this.hrReferent.myAfterComma = 0;
            this.hrReferent.myCommaAllowed = false;
            this.hrReferent.myEnterNotAllowed = false;
            this.hrReferent.myIpFormat = false;
            this.hrReferent.myLeftZeroAllowed = false;
            this.hrReferent.myNegativeAllowed = false;
            this.hrReferent.myOnlyDigit = true;
            this.hrReferent.myToolTipLabel = null;
            this.hrReferent.myToolTipText = null;
            this.hrReferent.myUpper = false;
            this.hrReferent.Name = "hrReferent";
            this.hrReferent.ReadOnly = true;
            this.hrReferent.Size = new System.Drawing.Size(300, 20);
            this.hrReferent.sizeable = false;
            this.hrReferent.TabIndex = 42;
            this.hrReferent.Text = "1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(122, 219);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 41;
            this.label3.Text = "Referent:";
            // 
            // CalculationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1054, 446);
            this.Controls.Add(this.hrReferent);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btWZ);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbSumaKlienta);
            this.Controls.Add(this.tbSumaDealera);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbDrukujJednaKL);
            this.Controls.Add(this.hrUwagi2);
            this.Controls.Add(this.klientPlatnik1);
            this.Controls.Add(this.nuDok);
            this.Controls.Add(this.RemarksBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbPlatnosc);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btZakoncz);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.hrNrSAP);
            this.Controls.Add(this.btWyslijDoSAP);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.hrWysylka);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.hrZlecenie);
            this.Controls.Add(this.hrIloscPaczek);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btDrukuj);
            this.Controls.Add(this.hrWydrukowany);
            this.Controls.Add(this.lbPaczki);
            this.Controls.Add(this.lbBrutto);
            this.Controls.Add(this.lbNetto);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.hrWagaBrutto);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.hrWagaNetto);
            this.Controls.Add(this.btDodaj);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgPozKl);
            this.Name = "KL";
            this.Text = "Kalkulacja";
            this.Load += new System.EventHandler(this.PR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPozKl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private controls.myGrid dgPozKl;
        private controls.myButton btDodaj;
        private controls.myButton btUsun;
        private controls.myButton btZapisz;
        private System.Windows.Forms.CheckBox hrWydrukowany;
        private controls.myButton btDrukuj;
        private controls.myButton btAnuluj;
        private System.Windows.Forms.TextBox hrZlecenie;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbPaczki;
        private controls.myTextBox hrIloscPaczek;
        private System.Windows.Forms.Label lbBrutto;
        private System.Windows.Forms.Label lbNetto;
        private controls.myTextBox hrWagaBrutto;
        private controls.myTextBox hrWagaNetto;
        private controls.myComboBox hrWysylka;
        private controls.myButton btWyslijDoSAP;
        private System.Windows.Forms.TextBox hrNrSAP;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbPlatnosc;
        private controls.myButton btZakoncz;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox RemarksBox;
        private controls.numeryDok nuDok;
        private controls.KlientPlatnik klientPlatnik1;
        private System.Windows.Forms.TextBox hrUwagi2;
        private System.Windows.Forms.CheckBox cbDrukujJednaKL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private controls.myTextBox tbSumaDealera;
        private controls.myTextBox tbSumaKlienta;
        private controls.myButton btWZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIlosc;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCena;
        private System.Windows.Forms.DataGridViewTextBoxColumn clRabat;
        private System.Windows.Forms.DataGridViewTextBoxColumn clCenaPoRabat;
        private System.Windows.Forms.DataGridViewComboBoxColumn clTyp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clWartoscKlienta;
        private System.Windows.Forms.DataGridViewTextBoxColumn clWartoscDealera;
        private System.Windows.Forms.DataGridViewTextBoxColumn clId;
        private System.Windows.Forms.DataGridViewTextBoxColumn clId_dok;
        private System.Windows.Forms.DataGridViewTextBoxColumn waga;
        private System.Windows.Forms.DataGridViewTextBoxColumn modul_fiskalny;
        private System.Windows.Forms.DataGridViewTextBoxColumn nowa;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_pr_poz;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private controls.myTextBox hrReferent;
        private System.Windows.Forms.Label label3;
    }
}
