namespace servis
{
    partial class HistoriaDok
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private servis.controls.myGrid dgPR;
        private servis.controls.myGrid dgWZ;
        private servis.controls.myGrid dgPZ;
        private System.Windows.Forms.Label label1;
        private servis.controls.myTextBox tbNazwa;
        private servis.controls.myTextBox tbUlica;
        private System.Windows.Forms.Label label2;
        private servis.controls.myButton btZamknij;
        private servis.controls.myTextBox tbMiasto;
        private System.Windows.Forms.Label label3;
        private servis.controls.myTextBox tbKod;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Timer timer1;
        private servis.controls.myGrid dgKL;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena;
        private System.Windows.Forms.DataGridViewTextBoxColumn rabat;
        private System.Windows.Forms.DataGridViewTextBoxColumn cena_po_rabat;
        private System.Windows.Forms.DataGridViewTextBoxColumn wart_klienta;
        private System.Windows.Forms.DataGridViewTextBoxColumn wart_dealera;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNrWZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clDataWZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNazwaWZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn index3;
        private System.Windows.Forms.DataGridViewTextBoxColumn clSnWZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIloscWZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clUwaga;
        private System.Windows.Forms.DataGridViewTextBoxColumn clWyslal;
        private System.Windows.Forms.DataGridViewTextBoxColumn list;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNrPZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clDataPZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNazwaPZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn clSnPZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIloscPZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNrPR;
        private System.Windows.Forms.DataGridViewTextBoxColumn clDataPR;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNazwaPR;
        private System.Windows.Forms.DataGridViewTextBoxColumn index2;
        private System.Windows.Forms.DataGridViewTextBoxColumn clSnPR;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIloscPR;
        private System.Windows.Forms.DataGridViewTextBoxColumn clTyp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clInne;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">true, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wymagana metoda wsparcia projektanta - nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgPR = new servis.controls.myGrid(this.components);
            this.dgWZ = new servis.controls.myGrid(this.components);
            this.clNrWZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clDataWZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clNazwaWZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clSnWZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIloscWZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clUwaga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clWyslal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.list = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgPZ = new servis.controls.myGrid(this.components);
            this.clNrPZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clDataPZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clNazwaPZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clSnPZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIloscPZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.tbNazwa = new servis.controls.myTextBox();
            this.tbUlica = new servis.controls.myTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btZamknij = new servis.controls.myButton(this.components);
            this.tbMiasto = new servis.controls.myTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbKod = new servis.controls.myTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dgKL = new servis.controls.myGrid(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rabat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cena_po_rabat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wart_klienta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wart_dealera = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label7 = new System.Windows.Forms.Label();
            this.clNrPR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clDataPR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clNazwaPR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clSnPR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIloscPR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clTyp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clInne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgPR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgWZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKL)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPR
            // 
            this.dgPR.AllowUserToAddRows = false;
            this.dgPR.AllowUserToDeleteRows = false;
            this.dgPR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPR.BackgroundColor = System.Drawing.Color.White;
            this.dgPR.ColumnHeadersHeight = 35;
            this.dgPR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNrPR,
            this.clDataPR,
            this.clNazwaPR,
            this.index2,
            this.clSnPR,
            this.clIloscPR,
            this.clTyp,
            this.clInne});
            this.dgPR.Drzewo = false;
            this.dgPR.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgPR.Location = new System.Drawing.Point(12, 183);
            this.dgPR.LpVisible = true;
            this.dgPR.Name = "dgPR";
            this.dgPR.NoColumnForResize = -1;
            this.dgPR.readOnly = false;
            this.dgPR.ReadOnly = true;
            this.dgPR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPR.Size = new System.Drawing.Size(936, 115);
            this.dgPR.TabIndex = 1;
            // 
            // dgWZ
            // 
            this.dgWZ.AllowUserToAddRows = false;
            this.dgWZ.AllowUserToDeleteRows = false;
            this.dgWZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgWZ.BackgroundColor = System.Drawing.Color.White;
            this.dgWZ.ColumnHeadersHeight = 35;
            this.dgWZ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgWZ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNrWZ,
            this.clDataWZ,
            this.clNazwaWZ,
            this.index3,
            this.clSnWZ,
            this.clIloscWZ,
            this.clUwaga,
            this.clWyslal,
            this.list});
            this.dgWZ.Drzewo = false;
            this.dgWZ.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgWZ.Location = new System.Drawing.Point(12, 304);
            this.dgWZ.LpVisible = true;
            this.dgWZ.Name = "dgWZ";
            this.dgWZ.NoColumnForResize = -1;
            this.dgWZ.readOnly = false;
            this.dgWZ.ReadOnly = true;
            this.dgWZ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgWZ.Size = new System.Drawing.Size(936, 115);
            this.dgWZ.TabIndex = 2;
            // 
            // clNrWZ
            // 
            this.clNrWZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clNrWZ.DataPropertyName = "nr";
            this.clNrWZ.HeaderText = "Nr WZ";
            this.clNrWZ.Name = "clNrWZ";
            this.clNrWZ.ReadOnly = true;
            this.clNrWZ.Width = 50;
            // 
            // clDataWZ
            // 
            this.clDataWZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clDataWZ.DataPropertyName = "data";
            this.clDataWZ.HeaderText = "Data WZ";
            this.clDataWZ.Name = "clDataWZ";
            this.clDataWZ.ReadOnly = true;
            this.clDataWZ.Width = 70;
            // 
            // clNazwaWZ
            // 
            this.clNazwaWZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clNazwaWZ.DataPropertyName = "nazwa";
            this.clNazwaWZ.HeaderText = "Nazwa";
            this.clNazwaWZ.Name = "clNazwaWZ";
            this.clNazwaWZ.ReadOnly = true;
            // 
            // index3
            // 
            this.index3.DataPropertyName = "index";
            this.index3.HeaderText = "Index";
            this.index3.Name = "index3";
            this.index3.ReadOnly = true;
            // 
            // clSnWZ
            // 
            this.clSnWZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clSnWZ.DataPropertyName = "sn";
            this.clSnWZ.HeaderText = "Numer";
            this.clSnWZ.Name = "clSnWZ";
            this.clSnWZ.ReadOnly = true;
            this.clSnWZ.Width = 90;
            // 
            // clIloscWZ
            // 
            this.clIloscWZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clIloscWZ.DataPropertyName = "ilosc";
            this.clIloscWZ.HeaderText = "Ilość";
            this.clIloscWZ.Name = "clIloscWZ";
            this.clIloscWZ.ReadOnly = true;
            this.clIloscWZ.Width = 50;
            // 
            // clUwaga
            // 
            this.clUwaga.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clUwaga.DataPropertyName = "uwaga";
            this.clUwaga.HeaderText = "Uwaga";
            this.clUwaga.Name = "clUwaga";
            this.clUwaga.ReadOnly = true;
            // 
            // clWyslal
            // 
            this.clWyslal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clWyslal.DataPropertyName = "odebral";
            this.clWyslal.HeaderText = "Odeb/Wysł";
            this.clWyslal.Name = "clWyslal";
            this.clWyslal.ReadOnly = true;
            // 
            // list
            // 
            this.list.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.list.DataPropertyName = "list";
            this.list.HeaderText = "List";
            this.list.Name = "list";
            this.list.ReadOnly = true;
            this.list.Width = 140;
            // 
            // dgPZ
            // 
            this.dgPZ.AllowUserToAddRows = false;
            this.dgPZ.AllowUserToDeleteRows = false;
            this.dgPZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPZ.BackgroundColor = System.Drawing.Color.White;
            this.dgPZ.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgPZ.ColumnHeadersHeight = 35;
            this.dgPZ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPZ.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNrPZ,
            this.clDataPZ,
            this.clNazwaPZ,
            this.index,
            this.clSnPZ,
            this.clIloscPZ});
            this.dgPZ.Drzewo = false;
            this.dgPZ.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgPZ.Location = new System.Drawing.Point(12, 56);
            this.dgPZ.LpVisible = true;
            this.dgPZ.Name = "dgPZ";
            this.dgPZ.NoColumnForResize = -1;
            this.dgPZ.readOnly = false;
            this.dgPZ.ReadOnly = true;
            this.dgPZ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPZ.Size = new System.Drawing.Size(936, 115);
            this.dgPZ.TabIndex = 3;
            // 
            // clNrPZ
            // 
            this.clNrPZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clNrPZ.DataPropertyName = "nr";
            this.clNrPZ.HeaderText = "Nr PZ";
            this.clNrPZ.Name = "clNrPZ";
            this.clNrPZ.ReadOnly = true;
            this.clNrPZ.Width = 50;
            // 
            // clDataPZ
            // 
            this.clDataPZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clDataPZ.DataPropertyName = "data";
            this.clDataPZ.HeaderText = "Data PZ";
            this.clDataPZ.Name = "clDataPZ";
            this.clDataPZ.ReadOnly = true;
            this.clDataPZ.Width = 70;
            // 
            // clNazwaPZ
            // 
            this.clNazwaPZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clNazwaPZ.DataPropertyName = "nazwa";
            this.clNazwaPZ.HeaderText = "Nazwa";
            this.clNazwaPZ.Name = "clNazwaPZ";
            this.clNazwaPZ.ReadOnly = true;
            // 
            // index
            // 
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "Indeks";
            this.index.Name = "index";
            this.index.ReadOnly = true;
            // 
            // clSnPZ
            // 
            this.clSnPZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clSnPZ.DataPropertyName = "sn";
            this.clSnPZ.HeaderText = "Numer";
            this.clSnPZ.Name = "clSnPZ";
            this.clSnPZ.ReadOnly = true;
            this.clSnPZ.Width = 130;
            // 
            // clIloscPZ
            // 
            this.clIloscPZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clIloscPZ.DataPropertyName = "ilosc";
            this.clIloscPZ.HeaderText = "Ilość";
            this.clIloscPZ.Name = "clIloscPZ";
            this.clIloscPZ.ReadOnly = true;
            this.clIloscPZ.Width = 50;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Zleceniodawca:";
            // 
            // tbNazwa
            // 
            this.tbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNazwa.Location = new System.Drawing.Point(113, 6);
            this.tbNazwa.myAfterComma = 0;
            this.tbNazwa.myCommaAllowed = false;
            this.tbNazwa.myEnterNotAllowed = false;
            this.tbNazwa.myIpFormat = false;
            this.tbNazwa.myLeftZeroAllowed = false;
            this.tbNazwa.myNegativeAllowed = false;
            this.tbNazwa.myOnlyDigit = false;
            this.tbNazwa.myUpper = false;
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(505, 20);
            this.tbNazwa.sizeable = false;
            this.tbNazwa.TabIndex = 5;
            // 
            // tbUlica
            // 
            this.tbUlica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUlica.Location = new System.Drawing.Point(667, 6);
            this.tbUlica.myAfterComma = 0;
            this.tbUlica.myCommaAllowed = false;
            this.tbUlica.myEnterNotAllowed = false;
            this.tbUlica.myIpFormat = false;
            this.tbUlica.myLeftZeroAllowed = false;
            this.tbUlica.myNegativeAllowed = false;
            this.tbUlica.myOnlyDigit = false;
            this.tbUlica.myUpper = false;
            this.tbUlica.Name = "tbUlica";
            this.tbUlica.Size = new System.Drawing.Size(281, 20);
            this.tbUlica.sizeable = false;
            this.tbUlica.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(624, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Adres:";
            // 
            // btZamknij
            // 
            this.btZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btZamknij.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZamknij.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZamknij.Location = new System.Drawing.Point(843, 28);
            this.btZamknij.Name = "btZamknij";
            this.btZamknij.Size = new System.Drawing.Size(105, 23);
            this.btZamknij.TabIndex = 8;
            this.btZamknij.Text = "Zamknij";
            this.btZamknij.UseVisualStyleBackColor = true;
            this.btZamknij.Wlaczony = true;
            this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
            // 
            // tbMiasto
            // 
            this.tbMiasto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMiasto.Location = new System.Drawing.Point(193, 30);
            this.tbMiasto.myAfterComma = 0;
            this.tbMiasto.myCommaAllowed = false;
            this.tbMiasto.myEnterNotAllowed = false;
            this.tbMiasto.myIpFormat = false;
            this.tbMiasto.myLeftZeroAllowed = false;
            this.tbMiasto.myNegativeAllowed = false;
            this.tbMiasto.myOnlyDigit = false;
            this.tbMiasto.myUpper = false;
            this.tbMiasto.Name = "tbMiasto";
            this.tbMiasto.Size = new System.Drawing.Size(609, 20);
            this.tbMiasto.sizeable = false;
            this.tbMiasto.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Kod i miejscowość:";
            // 
            // tbKod
            // 
            this.tbKod.Location = new System.Drawing.Point(113, 30);
            this.tbKod.myAfterComma = 0;
            this.tbKod.myCommaAllowed = false;
            this.tbKod.myEnterNotAllowed = false;
            this.tbKod.myIpFormat = false;
            this.tbKod.myLeftZeroAllowed = false;
            this.tbKod.myNegativeAllowed = false;
            this.tbKod.myOnlyDigit = false;
            this.tbKod.myUpper = false;
            this.tbKod.Name = "tbKod";
            this.tbKod.Size = new System.Drawing.Size(74, 20);
            this.tbKod.sizeable = false;
            this.tbKod.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(19, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 15);
            this.label4.TabIndex = 12;
            this.label4.Text = "PZ";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(20, 193);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 15);
            this.label5.TabIndex = 13;
            this.label5.Text = "PR";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(22, 313);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 15);
            this.label6.TabIndex = 14;
            this.label6.Text = "WZ";
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            // 
            // dgKL
            // 
            this.dgKL.AllowUserToAddRows = false;
            this.dgKL.AllowUserToDeleteRows = false;
            this.dgKL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgKL.BackgroundColor = System.Drawing.Color.White;
            this.dgKL.ColumnHeadersHeight = 35;
            this.dgKL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgKL.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn5,
            this.cena,
            this.rabat,
            this.cena_po_rabat,
            this.wart_klienta,
            this.wart_dealera});
            this.dgKL.Drzewo = false;
            this.dgKL.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgKL.Location = new System.Drawing.Point(12, 425);
            this.dgKL.LpVisible = true;
            this.dgKL.Name = "dgKL";
            this.dgKL.NoColumnForResize = -1;
            this.dgKL.readOnly = false;
            this.dgKL.ReadOnly = true;
            this.dgKL.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgKL.Size = new System.Drawing.Size(936, 115);
            this.dgKL.TabIndex = 15;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "nr";
            this.dataGridViewTextBoxColumn1.HeaderText = "Nr KL";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "data";
            this.dataGridViewTextBoxColumn2.HeaderText = "Data KL";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 70;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "nazwa";
            this.dataGridViewTextBoxColumn3.HeaderText = "Nazwa";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn5.DataPropertyName = "ilosc";
            this.dataGridViewTextBoxColumn5.HeaderText = "Ilość";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 50;
            // 
            // cena
            // 
            this.cena.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cena.DataPropertyName = "cena";
            this.cena.HeaderText = "Cena klienta";
            this.cena.Name = "cena";
            this.cena.ReadOnly = true;
            this.cena.Width = 75;
            // 
            // rabat
            // 
            this.rabat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.rabat.DataPropertyName = "rabat";
            this.rabat.HeaderText = "Rabat";
            this.rabat.Name = "rabat";
            this.rabat.ReadOnly = true;
            this.rabat.Width = 50;
            // 
            // cena_po_rabat
            // 
            this.cena_po_rabat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.cena_po_rabat.DataPropertyName = "cena_po_rabat";
            this.cena_po_rabat.HeaderText = "Cena dealera";
            this.cena_po_rabat.Name = "cena_po_rabat";
            this.cena_po_rabat.ReadOnly = true;
            this.cena_po_rabat.Width = 77;
            // 
            // wart_klienta
            // 
            this.wart_klienta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.wart_klienta.DataPropertyName = "wart_klienta";
            this.wart_klienta.HeaderText = "Wart.klienta";
            this.wart_klienta.Name = "wart_klienta";
            this.wart_klienta.ReadOnly = true;
            this.wart_klienta.Width = 70;
            // 
            // wart_dealera
            // 
            this.wart_dealera.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.wart_dealera.DataPropertyName = "wart_dealera";
            this.wart_dealera.HeaderText = "Wart.dealera";
            this.wart_dealera.Name = "wart_dealera";
            this.wart_dealera.ReadOnly = true;
            this.wart_dealera.Width = 70;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.Location = new System.Drawing.Point(22, 435);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 15);
            this.label7.TabIndex = 16;
            this.label7.Text = "KL";
            // 
            // clNrPR
            // 
            this.clNrPR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clNrPR.DataPropertyName = "nr";
            this.clNrPR.HeaderText = "Nr PR";
            this.clNrPR.Name = "clNrPR";
            this.clNrPR.ReadOnly = true;
            this.clNrPR.Width = 75;
            // 
            // clDataPR
            // 
            this.clDataPR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clDataPR.DataPropertyName = "data";
            this.clDataPR.HeaderText = "Data PR";
            this.clDataPR.Name = "clDataPR";
            this.clDataPR.ReadOnly = true;
            this.clDataPR.Width = 70;
            // 
            // clNazwaPR
            // 
            this.clNazwaPR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clNazwaPR.DataPropertyName = "nazwa";
            this.clNazwaPR.HeaderText = "Nazwa";
            this.clNazwaPR.Name = "clNazwaPR";
            this.clNazwaPR.ReadOnly = true;
            // 
            // index2
            // 
            this.index2.DataPropertyName = "index";
            this.index2.HeaderText = "Index";
            this.index2.Name = "index2";
            this.index2.ReadOnly = true;
            // 
            // clSnPR
            // 
            this.clSnPR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clSnPR.DataPropertyName = "sn";
            this.clSnPR.HeaderText = "Numer";
            this.clSnPR.Name = "clSnPR";
            this.clSnPR.ReadOnly = true;
            this.clSnPR.Width = 130;
            // 
            // clIloscPR
            // 
            this.clIloscPR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clIloscPR.DataPropertyName = "ilosc";
            this.clIloscPR.HeaderText = "Ilość";
            this.clIloscPR.Name = "clIloscPR";
            this.clIloscPR.ReadOnly = true;
            this.clIloscPR.Width = 50;
            // 
            // clTyp
            // 
            this.clTyp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clTyp.DataPropertyName = "typ";
            this.clTyp.HeaderText = "Typ nap.";
            this.clTyp.Name = "clTyp";
            this.clTyp.ReadOnly = true;
            this.clTyp.Width = 80;
            // 
            // clInne
            // 
            this.clInne.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clInne.DataPropertyName = "inne";
            this.clInne.HeaderText = "Inne";
            this.clInne.Name = "clInne";
            this.clInne.ReadOnly = true;
            this.clInne.Width = 80;
            // 
            // HistoriaDok
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 553);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbKod);
            this.Controls.Add(this.tbMiasto);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btZamknij);
            this.Controls.Add(this.tbUlica);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgPZ);
            this.Controls.Add(this.dgWZ);
            this.Controls.Add(this.dgPR);
            this.Controls.Add(this.dgKL);
            this.Name = "HistoriaDok";
            this.Text = "Historia ";
            this.Load += new System.EventHandler(this.HistoriaDok_Load);
            this.Resize += new System.EventHandler(this.HistoriaDok_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgPR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgWZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
