/*
 * Lists repairs for a chosen date range, filtered by NIP, serial number, MF, name and repair kind.
 * It also fills each row's category and a semicolon-joined parts list, then shows only rows whose
 * del is 0. Load sets the date pickers to the start of the current month through today. Export
 * re-runs the same query before handing the grid to system.ToExcel. Clicking the first column
 * opens a PR tab for the row's hidden p value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using servis.classes;
using servis.controls;

namespace servis
{
    public class xlsNaprawy : myForm
    {
        private DateTimePicker tbOd;
        private Button btOk;
        private Label label1;
        private DateTimePicker tbDo;
        private Label label2;
        /// <summary>
        /// Columns bind to result fields through DataPropertyName, so a renamed query column leaves
        /// its grid column blank; kategoria and czesci are filled in code after the query.
        /// </summary>
        private myGrid dgQuery;
        private Button btEksport;
        private Label label3;
        private TextBox tbNIP;
        private TextBox tbSN;
        private Label label4;
        private TextBox tbMF;
        private Label label5;
        private TextBox tbNazwa;
        private Label label6;
        private GroupBox groupBox1;
        private RadioButton rbWszystkie;
        private RadioButton rbPodzespoly;
        private RadioButton rbUrzadzen;
        /// <summary>
        /// Must stay the first column, because dgQuery_CellClick treats a click on column index 0
        /// as a click on this link.
        /// </summary>
        private DataGridViewLinkColumn nr_pr;
        private DataGridViewTextBoxColumn data_pr;
        private DataGridViewTextBoxColumn nazwa;
        private DataGridViewTextBoxColumn opis_uszkodzenia;
        private DataGridViewTextBoxColumn opis_naprawy1;
        private DataGridViewTextBoxColumn opis_naprawy2;
        private DataGridViewTextBoxColumn programGlownySW;
        private DataGridViewTextBoxColumn ProgramGlownyNW;
        private DataGridViewTextBoxColumn ProgramIntefejsuSW;
        private DataGridViewTextBoxColumn ProgramInterfejsNW;
        private DataGridViewTextBoxColumn nr_modulu;
        private DataGridViewTextBoxColumn nowy_nr_modulu;
        private DataGridViewTextBoxColumn data_rozp_zakon;
        private DataGridViewTextBoxColumn rozpoczeta;
        private DataGridViewTextBoxColumn zakonczona;
        private DataGridViewTextBoxColumn naprawial;
        private DataGridViewTextBoxColumn sn;
        private DataGridViewTextBoxColumn kod_wyrobu;
        private DataGridViewTextBoxColumn indeks;
        private DataGridViewTextBoxColumn ilosc;
        private DataGridViewTextBoxColumn nr_sap;
        private DataGridViewTextBoxColumn nazwa_klienta;
        private DataGridViewTextBoxColumn nip;
        private DataGridViewTextBoxColumn kunnr;
        private DataGridViewTextBoxColumn miasto;
        private DataGridViewTextBoxColumn ulica;
        private DataGridViewTextBoxColumn nazwa_platnika;
        private DataGridViewTextBoxColumn nip_platnika;
        private DataGridViewTextBoxColumn kunnr_platnika;
        private DataGridViewTextBoxColumn miasto_platnika;
        private DataGridViewTextBoxColumn ulica_platnika;
        private DataGridViewTextBoxColumn wysylka;
        private DataGridViewTextBoxColumn gwarancja;
        private DataGridViewTextBoxColumn kategoria;
        private DataGridViewTextBoxColumn czesci;
        private DataGridViewTextBoxColumn serwis;
        private DataGridViewTextBoxColumn usluga;
        private DataGridViewTextBoxColumn nazwa_urzadzenia_kk;
        private DataGridViewTextBoxColumn sn_kk;
        private DataGridViewTextBoxColumn data_produkcji_kk;
        private DataGridViewTextBoxColumn data_instalacji;
        private DataGridViewTextBoxColumn pid;
        /// <summary>
        /// Hidden; holds the integer passed to the PR constructor when a row's link is clicked.
        /// </summary>
        private DataGridViewTextBoxColumn p;
        /// <summary>
        /// Hidden; btOk_Click keeps only rows where this is 0.
        /// </summary>
        private DataGridViewTextBoxColumn del;

        public xlsNaprawy()
        {
            InitializeComponent();
        }

        private void xlsNaprawy_Load(object sender, EventArgs e)
        {
            // Day is forced to 1, so on the 17th of a month the range starts on the 1st of that
            // month.
            tbOd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            tbDo.Value = DateTime.Today;
            // Selection colours match the normal white/black cells, so a selected row looks no
            // different from the others.
            dgQuery.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 255);
            dgQuery.DefaultCellStyle.SelectionForeColor = Color.FromArgb(0, 0, 0);

        }

        private void btOk_Click(object sender, EventArgs e)
        {
            naprawy nap = new naprawy();
            czesci cz = new czesci();
            // Everything stays when rbWszystkie is checked; the radio buttons share one group, so
            // at most one of the ifs below overrides it.
            naprawy.NaprawyCzego cm = naprawy.NaprawyCzego.Everything;
            if (rbUrzadzen.Checked)
                cm = naprawy.NaprawyCzego.urzadzen;
            if (rbPodzespoly.Checked)
                cm = naprawy.NaprawyCzego.podzespoly;

            Cursor.Current = Cursors.WaitCursor;
            // Hyphens are stripped from the NIP and the serial goes through system.GetEAN12 before
            // filtering.
            DataTable dt = new naprawy().DajNaprawyOdDo(tbOd.Value, tbDo.Value, tbNIP.Text.Replace("-", ""), system.GetEAN12(tbSN.Text), tbMF.Text, tbNazwa.Text, cm);
            foreach (DataRow dw in dt.Rows)
            {
                // Two extra lookups run per result row, so load time grows with row count; with no
                // category rows the kategoria value is left as the query returned it.
                DataTable dt2 = nap.DajKategorie((int)dw["pid"]);
                if (dt2.Rows.Count > 0)
                    dw["kategoria"] = nap.DajOpisKodu((int)dt2.Rows[0]["pid_kat1"], "kat_napraw");
                string ww = "";
                DataTable dt3 = cz.FillOnlyOne((int)dw["pid"]);
                foreach (DataRow r in dt3.Rows)
                {
                    ww += r["nazwa"] + ";";
                }
                // Removes the trailing separator: parts A and B give "A;B;" and then "A;B"; no
                // parts leaves an empty string.
                if (ww != "")
                    ww = ww.Substring(0, ww.Length - 1);
                dw["czesci"] = ww;
            }
            try
            {
                // CopyToDataTable throws when Select matches no rows, and that case lands in the
                // catch below. The catch also takes any other failure the same way, showing an
                // empty grid and "Brak wyników".
                dgQuery.DataSource = dt.Select("del = 0").CopyToDataTable();
            }
            catch
            {
                dt.Clear();
                dgQuery.DataSource = dt;
                MessageBox.Show("Brak wyników");
            }
            Cursor.Current = Cursors.Default;
        }

        private void btEksport_Click(object sender, EventArgs e)
        {
            // Re-runs the query with the current filters so the export matches them; with no
            // results the message appears and an empty grid is exported.
            btOk_Click(null, null);
            system.ToExcel(dgQuery, "Naprawy");
        }

        private void dgQuery_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex >= 0 skips header clicks. The new PR tab is titled with the row's nr_pr
            // text and is given the currently selected tab.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                system.NewTab(new PR((int)dgQuery.Rows[e.RowIndex].Cells["p"].Value), dgQuery.Rows[e.RowIndex].Cells["nr_pr"].Value.ToString(), MainForm.Instance.tcMain.SelectedTab);
            }
        }

        #region "Windows Form Designer generated code "

        //Requierd by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.tbOd = new System.Windows.Forms.DateTimePicker();
            this.btOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbDo = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dgQuery = new servis.controls.myGrid(components);
            this.btEksport = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbNIP = new System.Windows.Forms.TextBox();
            this.tbSN = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbMF = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbNazwa = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbWszystkie = new System.Windows.Forms.RadioButton();
            this.rbPodzespoly = new System.Windows.Forms.RadioButton();
            this.rbUrzadzen = new System.Windows.Forms.RadioButton();
            this.nr_pr = new System.Windows.Forms.DataGridViewLinkColumn();
            this.data_pr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opis_uszkodzenia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opis_naprawy1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opis_naprawy2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.programGlownySW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProgramGlownyNW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProgramIntefejsuSW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProgramInterfejsNW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nr_modulu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nowy_nr_modulu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.data_rozp_zakon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rozpoczeta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zakonczona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.naprawial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kod_wyrobu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indeks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ilosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nr_sap = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa_klienta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kunnr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.miasto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ulica = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa_platnika = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nip_platnika = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kunnr_platnika = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.miasto_platnika = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ulica_platnika = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wysylka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gwarancja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kategoria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.czesci = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serwis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usluga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa_urzadzenia_kk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sn_kk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.data_produkcji_kk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.data_instalacji = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.p = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.del = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgQuery)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbOd
            // 
            this.tbOd.Location = new System.Drawing.Point(29, 12);
            this.tbOd.Name = "tbOd";
            this.tbOd.Size = new System.Drawing.Size(127, 20);
            this.tbOd.TabIndex = 0;
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOk.Location = new System.Drawing.Point(103, 340);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-1, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Od:";
            // 
            // tbDo
            // 
            this.tbDo.Location = new System.Drawing.Point(29, 38);
            this.tbDo.Name = "tbDo";
            this.tbDo.Size = new System.Drawing.Size(127, 20);
            this.tbDo.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-1, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Do:";
            // 
            // dgQuery
            // 
            this.dgQuery.AllowUserToAddRows = false;
            this.dgQuery.AllowUserToDeleteRows = false;
            this.dgQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgQuery.BackgroundColor = System.Drawing.Color.White;
            this.dgQuery.ColumnHeadersHeight = 35;
            this.dgQuery.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgQuery.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nr_pr,
            this.data_pr,
            this.nazwa,
            this.opis_uszkodzenia,
            this.opis_naprawy1,
            this.opis_naprawy2,
            this.programGlownySW,
            this.ProgramGlownyNW,
            this.ProgramIntefejsuSW,
            this.ProgramInterfejsNW,
            this.nr_modulu,
            this.nowy_nr_modulu,
            this.data_rozp_zakon,
            this.rozpoczeta,
            this.zakonczona,
            this.naprawial,
            this.sn,
            this.kod_wyrobu,
            this.indeks,
            this.ilosc,
            this.nr_sap,
            this.nazwa_klienta,
            this.nip,
            this.kunnr,
            this.miasto,
            this.ulica,
            this.nazwa_platnika,
            this.nip_platnika,
            this.kunnr_platnika,
            this.miasto_platnika,
            this.ulica_platnika,
            this.wysylka,
            this.gwarancja,
            this.kategoria,
            this.czesci,
            this.serwis,
            this.usluga,
            this.nazwa_urzadzenia_kk,
            this.sn_kk,
            this.data_produkcji_kk,
            this.data_instalacji,
            this.pid,
            this.p,
            this.del});
            this.dgQuery.Drzewo = false;
            this.dgQuery.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgQuery.Location = new System.Drawing.Point(2, 66);
            this.dgQuery.LpVisible = true;
            this.dgQuery.MultiSelect = false;
            this.dgQuery.Name = "dgQuery";
            this.dgQuery.NoColumnForResize = 0;
            this.dgQuery.readOnly = false;
            this.dgQuery.ReadOnly = true;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.dgQuery.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgQuery.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgQuery.Size = new System.Drawing.Size(1419, 268);
            this.dgQuery.TabIndex = 5;
            this.dgQuery.WspomagajPustePozycje = false;
            this.dgQuery.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgQuery_CellClick);
            // 
            // btEksport
            // 
            this.btEksport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btEksport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEksport.Location = new System.Drawing.Point(2, 340);
            this.btEksport.Name = "btEksport";
            this.btEksport.Size = new System.Drawing.Size(75, 23);
            this.btEksport.TabIndex = 6;
            this.btEksport.Text = "Eksport";
            this.btEksport.UseVisualStyleBackColor = true;
            this.btEksport.Click += new System.EventHandler(this.btEksport_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(163, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "NIP:";
            // 
            // tbNIP
            // 
            this.tbNIP.Location = new System.Drawing.Point(197, 12);
            this.tbNIP.Name = "tbNIP";
            this.tbNIP.Size = new System.Drawing.Size(100, 20);
            this.tbNIP.TabIndex = 8;
            // 
            // tbSN
            // 
            this.tbSN.Location = new System.Drawing.Point(197, 38);
            this.tbSN.Name = "tbSN";
            this.tbSN.Size = new System.Drawing.Size(100, 20);
            this.tbSN.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(162, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "SN:";
            // 
            // tbMF
            // 
            this.tbMF.Location = new System.Drawing.Point(354, 12);
            this.tbMF.Name = "tbMF";
            this.tbMF.Size = new System.Drawing.Size(100, 20);
            this.tbMF.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(306, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "MF:";
            // 
            // tbNazwa
            // 
            this.tbNazwa.Location = new System.Drawing.Point(354, 38);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(100, 20);
            this.tbNazwa.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(305, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(43, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Nazwa:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbWszystkie);
            this.groupBox1.Controls.Add(this.rbPodzespoly);
            this.groupBox1.Controls.Add(this.rbUrzadzen);
            this.groupBox1.Location = new System.Drawing.Point(469, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(262, 45);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Naprawy ";
            // 
            // rbWszystkie
            // 
            this.rbWszystkie.AutoSize = true;
            this.rbWszystkie.Checked = true;
            this.rbWszystkie.Location = new System.Drawing.Point(188, 19);
            this.rbWszystkie.Name = "rbWszystkie";
            this.rbWszystkie.Size = new System.Drawing.Size(70, 17);
            this.rbWszystkie.TabIndex = 2;
            this.rbWszystkie.TabStop = true;
            this.rbWszystkie.Text = "Wszyskie";
            this.rbWszystkie.UseVisualStyleBackColor = true;
            // 
            // rbPodzespoly
            // 
            this.rbPodzespoly.AutoSize = true;
            this.rbPodzespoly.Location = new System.Drawing.Point(92, 19);
            this.rbPodzespoly.Name = "rbPodzespoly";
            this.rbPodzespoly.Size = new System.Drawing.Size(90, 17);
            this.rbPodzespoly.TabIndex = 1;
            this.rbPodzespoly.Text = "Podzespołów";
            this.rbPodzespoly.UseVisualStyleBackColor = true;
            // 
            // rbUrzadzen
            // 
            this.rbUrzadzen.AutoSize = true;
            this.rbUrzadzen.Location = new System.Drawing.Point(6, 19);
            this.rbUrzadzen.Name = "rbUrzadzen";
            this.rbUrzadzen.Size = new System.Drawing.Size(70, 17);
            this.rbUrzadzen.TabIndex = 0;
            this.rbUrzadzen.Text = "Urządzeń";
            this.rbUrzadzen.UseVisualStyleBackColor = true;
            // 
            // nr_pr
            // 
            this.nr_pr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nr_pr.DataPropertyName = "nr";
            this.nr_pr.HeaderText = "Nr PR";
            this.nr_pr.Name = "nr_pr";
            this.nr_pr.ReadOnly = true;
            this.nr_pr.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nr_pr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // data_pr
            // 
            this.data_pr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.data_pr.DataPropertyName = "data";
            this.data_pr.HeaderText = "Data PR";
            this.data_pr.Name = "data_pr";
            this.data_pr.ReadOnly = true;
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.nazwa.Width = 300;
            // 
            // opis_uszkodzenia
            // 
            this.opis_uszkodzenia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.opis_uszkodzenia.DataPropertyName = "opis_uszkodzenia";
            this.opis_uszkodzenia.HeaderText = "Opis uszkodzenia";
            this.opis_uszkodzenia.Name = "opis_uszkodzenia";
            this.opis_uszkodzenia.ReadOnly = true;
            this.opis_uszkodzenia.Width = 200;
            // 
            // opis_naprawy1
            // 
            this.opis_naprawy1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.opis_naprawy1.DataPropertyName = "opis_naprawy1";
            this.opis_naprawy1.HeaderText = "Opis naprawy1";
            this.opis_naprawy1.Name = "opis_naprawy1";
            this.opis_naprawy1.ReadOnly = true;
            this.opis_naprawy1.Width = 200;
            // 
            // opis_naprawy2
            // 
            this.opis_naprawy2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.opis_naprawy2.DataPropertyName = "opis_naprawy2";
            this.opis_naprawy2.HeaderText = "Opis naprawy2";
            this.opis_naprawy2.Name = "opis_naprawy2";
            this.opis_naprawy2.ReadOnly = true;
            this.opis_naprawy2.Width = 200;
            // 
            // programGlownySW
            // 
            this.programGlownySW.DataPropertyName = "program_glowny_s_w";
            this.programGlownySW.HeaderText = "P.główny stara wersja";
            this.programGlownySW.Name = "programGlownySW";
            this.programGlownySW.ReadOnly = true;
            this.programGlownySW.Width = 80;
            // 
            // ProgramGlownyNW
            // 
            this.ProgramGlownyNW.DataPropertyName = "program_glowny_n_w";
            this.ProgramGlownyNW.HeaderText = "P.główny nowa wersja";
            this.ProgramGlownyNW.Name = "ProgramGlownyNW";
            this.ProgramGlownyNW.ReadOnly = true;
            this.ProgramGlownyNW.Width = 80;
            // 
            // ProgramIntefejsuSW
            // 
            this.ProgramIntefejsuSW.DataPropertyName = "program_interfejsu_s_w";
            this.ProgramIntefejsuSW.HeaderText = "P.interfejsu stara wersja";
            this.ProgramIntefejsuSW.Name = "ProgramIntefejsuSW";
            this.ProgramIntefejsuSW.ReadOnly = true;
            this.ProgramIntefejsuSW.Width = 80;
            // 
            // ProgramInterfejsNW
            // 
            this.ProgramInterfejsNW.DataPropertyName = "program_interfejsu_n_w";
            this.ProgramInterfejsNW.HeaderText = "P.interfejsu nowa wersja";
            this.ProgramInterfejsNW.Name = "ProgramInterfejsNW";
            this.ProgramInterfejsNW.ReadOnly = true;
            this.ProgramInterfejsNW.Width = 80;
            // 
            // nr_modulu
            // 
            this.nr_modulu.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nr_modulu.DataPropertyName = "nr_modulu";
            this.nr_modulu.HeaderText = "Nr modułu";
            this.nr_modulu.Name = "nr_modulu";
            this.nr_modulu.ReadOnly = true;
            // 
            // nowy_nr_modulu
            // 
            this.nowy_nr_modulu.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nowy_nr_modulu.DataPropertyName = "nr_nowy_modulu";
            this.nowy_nr_modulu.HeaderText = "Nowy nr modułu";
            this.nowy_nr_modulu.Name = "nowy_nr_modulu";
            this.nowy_nr_modulu.ReadOnly = true;
            // 
            // data_rozp_zakon
            // 
            this.data_rozp_zakon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.data_rozp_zakon.DataPropertyName = "data_zakonczenia";
            this.data_rozp_zakon.HeaderText = "Data rozp/zakoń";
            this.data_rozp_zakon.Name = "data_rozp_zakon";
            this.data_rozp_zakon.ReadOnly = true;
            // 
            // rozpoczeta
            // 
            this.rozpoczeta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.rozpoczeta.DataPropertyName = "rozpoczeta";
            this.rozpoczeta.HeaderText = "Rozpoczeta";
            this.rozpoczeta.Name = "rozpoczeta";
            this.rozpoczeta.ReadOnly = true;
            // 
            // zakonczona
            // 
            this.zakonczona.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.zakonczona.DataPropertyName = "zakonczona";
            this.zakonczona.HeaderText = "Zakonczona";
            this.zakonczona.Name = "zakonczona";
            this.zakonczona.ReadOnly = true;
            // 
            // naprawial
            // 
            this.naprawial.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.naprawial.DataPropertyName = "login";
            this.naprawial.HeaderText = "Naprawiał";
            this.naprawial.Name = "naprawial";
            this.naprawial.ReadOnly = true;
            // 
            // sn
            // 
            this.sn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.sn.DataPropertyName = "sn";
            this.sn.HeaderText = "SN";
            this.sn.Name = "sn";
            this.sn.ReadOnly = true;
            // 
            // kod_wyrobu
            // 
            this.kod_wyrobu.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.kod_wyrobu.DataPropertyName = "kod_wyrobu";
            this.kod_wyrobu.HeaderText = "Kod wyrobu";
            this.kod_wyrobu.Name = "kod_wyrobu";
            this.kod_wyrobu.ReadOnly = true;
            // 
            // indeks
            // 
            this.indeks.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.indeks.DataPropertyName = "index";
            this.indeks.HeaderText = "Indeks";
            this.indeks.Name = "indeks";
            this.indeks.ReadOnly = true;
            // 
            // ilosc
            // 
            this.ilosc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ilosc.DataPropertyName = "ilosc";
            this.ilosc.HeaderText = "Ilość";
            this.ilosc.Name = "ilosc";
            this.ilosc.ReadOnly = true;
            // 
            // nr_sap
            // 
            this.nr_sap.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nr_sap.DataPropertyName = "nr_sap";
            this.nr_sap.HeaderText = "Nr SAP";
            this.nr_sap.Name = "nr_sap";
            this.nr_sap.ReadOnly = true;
            // 
            // nazwa_klienta
            // 
            this.nazwa_klienta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nazwa_klienta.DataPropertyName = "nazwa1";
            this.nazwa_klienta.HeaderText = "Nazwa Klienta";
            this.nazwa_klienta.Name = "nazwa_klienta";
            this.nazwa_klienta.ReadOnly = true;
            // 
            // nip
            // 
            this.nip.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nip.DataPropertyName = "nip";
            this.nip.HeaderText = "NIP";
            this.nip.Name = "nip";
            this.nip.ReadOnly = true;
            // 
            // kunnr
            // 
            this.kunnr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.kunnr.DataPropertyName = "kunnr";
            this.kunnr.HeaderText = "Kunnr";
            this.kunnr.Name = "kunnr";
            this.kunnr.ReadOnly = true;
            // 
            // miasto
            // 
            this.miasto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.miasto.DataPropertyName = "miasto";
            this.miasto.HeaderText = "Miasto";
            this.miasto.Name = "miasto";
            this.miasto.ReadOnly = true;
            // 
            // ulica
            // 
            this.ulica.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ulica.DataPropertyName = "ulica";
            this.ulica.HeaderText = "Ulica";
            this.ulica.Name = "ulica";
            this.ulica.ReadOnly = true;
            // 
            // nazwa_platnika
            // 
            this.nazwa_platnika.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nazwa_platnika.DataPropertyName = "nazwa2";
            this.nazwa_platnika.HeaderText = "Nazwa płatnika";
            this.nazwa_platnika.Name = "nazwa_platnika";
            this.nazwa_platnika.ReadOnly = true;
            // 
            // nip_platnika
            // 
            this.nip_platnika.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nip_platnika.DataPropertyName = "nip2";
            this.nip_platnika.HeaderText = "NIP płatnika";
            this.nip_platnika.Name = "nip_platnika";
            this.nip_platnika.ReadOnly = true;
            // 
            // kunnr_platnika
            // 
            this.kunnr_platnika.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.kunnr_platnika.DataPropertyName = "kunnr2";
            this.kunnr_platnika.HeaderText = "Kunnr płatnika";
            this.kunnr_platnika.Name = "kunnr_platnika";
            this.kunnr_platnika.ReadOnly = true;
            // 
            // miasto_platnika
            // 
            this.miasto_platnika.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.miasto_platnika.DataPropertyName = "miasto2";
            this.miasto_platnika.HeaderText = "Miasto płatnika";
            this.miasto_platnika.Name = "miasto_platnika";
            this.miasto_platnika.ReadOnly = true;
            // 
            // ulica_platnika
            // 
            this.ulica_platnika.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ulica_platnika.DataPropertyName = "ulica2";
            this.ulica_platnika.HeaderText = "Ulica płatnika";
            this.ulica_platnika.Name = "ulica_platnika";
            this.ulica_platnika.ReadOnly = true;
            // 
            // wysylka
            // 
            this.wysylka.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.wysylka.DataPropertyName = "inne";
            this.wysylka.HeaderText = "Wysyłka";
            this.wysylka.Name = "wysylka";
            this.wysylka.ReadOnly = true;
            // 
            // gwarancja
            // 
            this.gwarancja.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gwarancja.DataPropertyName = "typ";
            this.gwarancja.HeaderText = "Gwarancja";
            this.gwarancja.Name = "gwarancja";
            this.gwarancja.ReadOnly = true;
            // 
            // kategoria
            // 
            this.kategoria.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.kategoria.DataPropertyName = "kategoria";
            this.kategoria.HeaderText = "Kategoria";
            this.kategoria.Name = "kategoria";
            this.kategoria.ReadOnly = true;
            // 
            // czesci
            // 
            this.czesci.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.czesci.DataPropertyName = "czesci";
            this.czesci.HeaderText = "Części";
            this.czesci.Name = "czesci";
            this.czesci.ReadOnly = true;
            // 
            // serwis
            // 
            this.serwis.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.serwis.DataPropertyName = "skrot";
            this.serwis.HeaderText = "Serwis";
            this.serwis.Name = "serwis";
            this.serwis.ReadOnly = true;
            // 
            // usluga
            // 
            this.usluga.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.usluga.DataPropertyName = "usluga";
            this.usluga.HeaderText = "Usługa sewisowa";
            this.usluga.Name = "usluga";
            this.usluga.ReadOnly = true;
            // 
            // nazwa_urzadzenia_kk
            // 
            this.nazwa_urzadzenia_kk.DataPropertyName = "nazwa_urzadzenia";
            this.nazwa_urzadzenia_kk.HeaderText = "Nazwa KK";
            this.nazwa_urzadzenia_kk.Name = "nazwa_urzadzenia_kk";
            this.nazwa_urzadzenia_kk.ReadOnly = true;
            // 
            // sn_kk
            // 
            this.sn_kk.DataPropertyName = "sn_urzadzenia";
            this.sn_kk.HeaderText = "SN KK";
            this.sn_kk.Name = "sn_kk";
            this.sn_kk.ReadOnly = true;
            // 
            // data_produkcji_kk
            // 
            this.data_produkcji_kk.DataPropertyName = "data_produkcji";
            this.data_produkcji_kk.HeaderText = "Data Produkcji KK";
            this.data_produkcji_kk.Name = "data_produkcji_kk";
            this.data_produkcji_kk.ReadOnly = true;
            // 
            // data_instalacji
            // 
            this.data_instalacji.DataPropertyName = "data_instalacji";
            this.data_instalacji.HeaderText = "Data Instalacji";
            this.data_instalacji.Name = "data_instalacji";
            this.data_instalacji.ReadOnly = true;
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // p
            // 
            this.p.DataPropertyName = "p";
            this.p.HeaderText = "p";
            this.p.Name = "p";
            this.p.ReadOnly = true;
            this.p.Visible = false;
            // 
            // del
            // 
            this.del.DataPropertyName = "del";
            this.del.HeaderText = "del";
            this.del.Name = "del";
            this.del.ReadOnly = true;
            this.del.Visible = false;
            // 
            // xlsNaprawy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1423, 367);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbMF);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbSN);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbNIP);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btEksport);
            this.Controls.Add(this.dgQuery);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbDo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.tbOd);
            this.MaximizeBox = false;
            this.Name = "xlsNaprawy";
            this.Text = "Naprawy";
            this.Load += new System.EventHandler(this.xlsNaprawy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgQuery)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
