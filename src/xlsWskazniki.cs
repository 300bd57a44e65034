/*
 * Lists repair lines whose started-repair record has a completion time inside the chosen date
 * range, narrowed by technician, service and unit-or-component kind, and totals a per-line day
 * count. On load, the form sets a default range and fills the filter combo boxes. The Ok handler
 * builds the SQL filter and binds the result to the grid. It then reads the bound cells back to
 * fill the count, average and sum boxes for rows marked U and P. The export handler reads those
 * boxes and the grid as they are at that moment, so before Ok has run it exports empty figures.
 * Clicking a number in the first column opens the matching record in a new tab.
 */
namespace servis
{
    using servis.classes;
    using servis.controls;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class xlsWskazniki : myForm
    {
        private Button btEksport;
        private Button btOk;
        private ComboBox cbLogin;
        private ComboBox cbSerwis;
        private ComboBox cbTyp;
        /// <summary>
        /// Owns the grid created in InitializeComponent, so Dispose releases them together.
        /// </summary>
        private IContainer components = null;
        private myGrid dgQuery;
        private DataGridViewTextBoxColumn data_pr;
        private DataGridViewTextBoxColumn data_rozpoczecia;
        private DataGridViewTextBoxColumn data_zakonczenia;
        private DataGridViewTextBoxColumn gwarancja;
        private DataGridViewTextBoxColumn jakie;
        private DataGridViewTextBoxColumn klient_nazwa;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private DataGridViewTextBoxColumn naprawial;
        private DataGridViewTextBoxColumn nazwa;
        /// <summary>
        /// Link column at index 0; dgQuery_CellClick treats a click here as a request to open the
        /// record.
        /// </summary>
        private DataGridViewLinkColumn nr_pr;
        /// <summary>
        /// Hidden column bound to pr.pid, the key used to open the record from a row.
        /// </summary>
        private DataGridViewTextBoxColumn p;
        private DataGridViewTextBoxColumn sn;
        private DataGridViewTextBoxColumn serwis;
        private myTextBox tbIloscPodzespolow;
        private myTextBox tbIloscUrzadzen;
        private DateTimePicker tbOd;
        private myTextBox tbSumWskPod;
        private myTextBox tbSumWskUrz;
        private DateTimePicker tbDo;
        private myTextBox tbWskPodzespolow;
        private myTextBox tbWskUrzadzen;
        /// <summary>
        /// Bound to the SQL day count that the Ok handler sums and averages.
        /// </summary>
        private DataGridViewTextBoxColumn wskaznik;

        public xlsWskazniki()
        {
            this.InitializeComponent();
        }

        private void btEksport_Click(object sender, EventArgs e)
        {
            // A one-row grid that carries the summary boxes alongside the technician chosen in
            // cbLogin.
            DataGridView view = new DataGridView();
            view.AllowUserToAddRows = false;
            view.Columns.Add("Serwisant", "");
            // Column names are the text box names without their first two characters, e.g.
            // tbIloscUrzadzen becomes IloscUrzadzen.
            view.Columns.Add(this.tbIloscUrzadzen.Name.Substring(2), "");
            view.Columns.Add(this.tbIloscPodzespolow.Name.Substring(2), "");
            view.Columns.Add(this.tbWskUrzadzen.Name.Substring(2), "");
            view.Columns.Add(this.tbWskPodzespolow.Name.Substring(2), "");
            view.Columns.Add(this.tbSumWskUrz.Name.Substring(2), "");
            view.Columns.Add(this.tbSumWskPod.Name.Substring(2), "");
            view.Rows.Add(new object[] { this.cbLogin.Text, this.tbIloscUrzadzen.Text, this.tbIloscPodzespolow.Text, this.tbWskUrzadzen.Text, this.tbWskPodzespolow.Text, this.tbSumWskUrz.Text, this.tbSumWskPod.Text });
            try
            {
                export export = new export();
                export.makeExcelFile(view, "Naglowek");
                Cursor.Current = Cursors.WaitCursor;
                // A false result ends the handler quietly, without opening the file; an exception
                // from either export call shows the failure message instead.
                if (!export.makeExcelFile(this.dgQuery, "Naprawy", false))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Eksport zakończył się niepowodzeniem");
                return;
            }
            try
            {
                // The workbook is opened from the process's current directory, not from the
                // program's folder.
                Process.Start(Directory.GetCurrentDirectory() + @"\servis.xlsx");
            }
            catch
            {
                MessageBox.Show("Wystąpił błąd podczas otwierania pliku");
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            string strAdd = "";
            // An empty selected value means no technician filter; the login is quoted with single
            // quotes doubled.
            if (this.cbLogin.SelectedValue.ToString() != "")
            {
                strAdd = string.Format(" AND X.login = '{0}' ", this.cbLogin.SelectedValue.ToString().Replace("'", "''"));
            }
            if (this.cbSerwis.SelectedValue.ToString() != "")
            {
                // The value 100 is the extra entry added in xlsNaprawy_Load and selects every
                // service whose id is below 5.
                if (((int)this.cbSerwis.SelectedValue) == 100)
                {
                    strAdd = strAdd + string.Format(" AND X.id_serwisu < 5 ", new object[0]);
                }
                else
                {
                    strAdd = strAdd + string.Format(" AND X.id_serwisu = {0} ", this.cbSerwis.SelectedValue);
                }
            }
            if (this.cbTyp.Text != "")
            {
                // Index 1 keeps units (inne = 7 or typ_urzadzenia = 0). Any other non-blank choice
                // keeps the rest. COALESCE is needed because with no rma_poz row and inne not 7
                // the OR yields NULL, and NOT NULL would drop the row even though the CASE labels
                // it P.
                if (this.cbTyp.SelectedIndex == 1)
                {
                    strAdd = strAdd + string.Format(" AND (pr_poz.inne = 7 OR rma_poz.typ_urzadzenia = 0) ", new object[0]);
                }
                else
                {
                    strAdd = strAdd + string.Format(" AND NOT COALESCE(pr_poz.inne = 7 OR rma_poz.typ_urzadzenia = 0, FALSE) ", new object[0]);
                }
            }
            // The range runs from 00:00:00 on the start day to 23:59:59 on the end day, so both
            // days are included. wskaznik is the date part of X's completion minus the record
            // date, plus one. For example, a record made on day 1 of a month whose start record
            // completes on day 3 gives 3.
            this.dgQuery.DataSource = MainForm.db.GetDTFromDB(string.Format("SELECT (pr.nr || '/' || serwisy.skrot) AS nr, pr.data, klienci.nazwa AS klient_nazwa, pr_poz.nazwa, pr_poz.sn, CASE WHEN typy.typ = 'gw.' THEN 'gw.' ELSE 'po gw.' END AS typ, X.data_zakonczenia AS data_rozpoczecia, Y.data_zakonczenia AS data_zakonczenia, (SUBSTRING(X.data_zakonczenia::text,1,10)::date - pr.data + 1) AS wskaznik, CASE WHEN uzytkownicy.nazwisko IS NULL THEN X.login ELSE uzytkownicy.nazwisko END AS login, CASE WHEN pr_poz.inne = 7 OR rma_poz.typ_urzadzenia = 0 THEN 'U' ELSE 'P' END AS jakie, serwisy.nazwa AS serwis, pr.pid AS p FROM pr_poz INNER JOIN pr ON pr.id = pr_poz.id_dok INNER JOIN pr_naprawy X ON X.pid_pr_poz = pr_poz.id AND X.rozpoczeta = 1 INNER JOIN serwisy ON serwisy.id = X.id_serwisu INNER JOIN klienci ON klienci.pid = pr.id_klienta INNER JOIN typy ON typy.id = pr_poz.typ LEFT JOIN rma_poz ON rma_poz.pid = pr_poz.id_rma_poz LEFT JOIN pr_naprawy Y ON Y.pid_pr_poz = pr_poz.id AND Y.zakonczona = 1 LEFT JOIN uzytkownicy ON uzytkownicy.login = X.login WHERE X.data_zakonczenia >= '{0}' AND X.data_zakonczenia <= '{1}' " + strAdd + "ORDER BY pr_poz.pid", this.tbOd.Value.ToString("yyyy-MM-dd 00:00:00"), this.tbDo.Value.ToString("yyyy-MM-dd 23:59:59")));
            // jakie is always U or P from the CASE, so ToString on these cells does not meet a
            // null.
            decimal decimalnaprawyURZ = (decimal)this.dgQuery.Rows.Cast<DataGridViewRow>().Where<DataGridViewRow>(p => (p.Cells["jakie"].Value.ToString() == "U")).Sum<DataGridViewRow>(p => ((int)p.Cells["wskaznik"].Value));
            decimal decimalnaprawyPOD = (decimal)this.dgQuery.Rows.Cast<DataGridViewRow>().Where<DataGridViewRow>(p => (p.Cells["jakie"].Value.ToString() == "P")).Sum<DataGridViewRow>(p => ((int)p.Cells["wskaznik"].Value));
            decimal decimalIloscNapURZ = (decimal)this.dgQuery.Rows.Cast<DataGridViewRow>().Count<DataGridViewRow>(p => (p.Cells["jakie"].Value.ToString() == "U"));
            decimal decimalIloscNapPOD = (decimal)this.dgQuery.Rows.Cast<DataGridViewRow>().Count<DataGridViewRow>(p => (p.Cells["jakie"].Value.ToString() == "P"));
            // Same filter and sum as above, kept as int for the total boxes.
            int sumaWskURZ = (from p in this.dgQuery.Rows.Cast<DataGridViewRow>()
                        where p.Cells["jakie"].Value.ToString() == "U"
                        select p).Sum<DataGridViewRow>(p => ((int)p.Cells["wskaznik"].Value));
            int sumaWskPOD = (from p in this.dgQuery.Rows.Cast<DataGridViewRow>()
                        where p.Cells["jakie"].Value.ToString() == "P"
                        select p).Sum<DataGridViewRow>(p => ((int)p.Cells["wskaznik"].Value));
            // Both averages are blanked first so a failed division below leaves no stale value.
            this.tbWskPodzespolow.Text = this.tbWskUrzadzen.Text = "";
            this.tbIloscUrzadzen.Set((int)decimalIloscNapURZ);
            this.tbIloscPodzespolow.Set((int)decimalIloscNapPOD);
            try
            {
                // Decimal division by zero throws when no U rows exist, and the catch leaves the
                // box empty. Three U rows with 2, 5 and 8 days give 15 / 3 = 5.
                this.tbWskUrzadzen.Set(decimalnaprawyURZ / decimalIloscNapURZ);
            }
            catch
            {
                this.tbWskUrzadzen.Text = "";
            }
            try
            {
                this.tbWskPodzespolow.Set(decimalnaprawyPOD / decimalIloscNapPOD);
            }
            catch
            {
                this.tbWskPodzespolow.Text = "";
            }
            this.tbSumWskUrz.Set(sumaWskURZ);
            this.tbSumWskPod.Set(sumaWskPOD);
        }

        private void dgQuery_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so clicks on it are ignored.
            if ((e.ColumnIndex == 0) && (e.RowIndex >= 0))
            {
                system.NewTab(new PR((int)this.dgQuery.Rows[e.RowIndex].Cells["p"].Value), "Nowy PR", null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires Ok, Eksport, the grid's CellClick and the form's Load to the
        /// handlers in this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.tbOd = new DateTimePicker();
            this.btOk = new Button();
            this.label1 = new Label();
            this.tbDo = new DateTimePicker();
            this.label2 = new Label();
            this.dgQuery = new myGrid(this.components);
            this.btEksport = new Button();
            this.cbLogin = new ComboBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.tbWskUrzadzen = new myTextBox();
            this.label5 = new Label();
            this.cbSerwis = new ComboBox();
            this.label6 = new Label();
            this.cbTyp = new ComboBox();
            this.label7 = new Label();
            this.tbWskPodzespolow = new myTextBox();
            this.label8 = new Label();
            this.tbIloscPodzespolow = new myTextBox();
            this.label9 = new Label();
            this.tbIloscUrzadzen = new myTextBox();
            this.label10 = new Label();
            this.tbSumWskPod = new myTextBox();
            this.label11 = new Label();
            this.tbSumWskUrz = new myTextBox();
            this.label12 = new Label();
            this.nr_pr = new DataGridViewLinkColumn();
            this.data_pr = new DataGridViewTextBoxColumn();
            this.data_rozpoczecia = new DataGridViewTextBoxColumn();
            this.data_zakonczenia = new DataGridViewTextBoxColumn();
            this.klient_nazwa = new DataGridViewTextBoxColumn();
            this.nazwa = new DataGridViewTextBoxColumn();
            this.sn = new DataGridViewTextBoxColumn();
            this.gwarancja = new DataGridViewTextBoxColumn();
            this.naprawial = new DataGridViewTextBoxColumn();
            this.wskaznik = new DataGridViewTextBoxColumn();
            this.jakie = new DataGridViewTextBoxColumn();
            this.serwis = new DataGridViewTextBoxColumn();
            this.p = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dgQuery).BeginInit();
            base.SuspendLayout();
            this.tbOd.Location = new Point(130, 12);
            this.tbOd.Name = "tbOd";
            this.tbOd.Size = new Size(0x7f, 0x14);
            this.tbOd.TabIndex = 0;
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btOk.FlatStyle = FlatStyle.Flat;
            this.btOk.Location = new Point(0x67, 0x156);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(0x4b, 0x17);
            this.btOk.TabIndex = 1;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(90, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Data rozpoczęcia";
            this.tbDo.Location = new Point(0x12d, 12);
            this.tbDo.Name = "tbDo";
            this.tbDo.Size = new Size(0x7f, 0x14);
            this.tbDo.TabIndex = 3;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x10f, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x18, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Do:";
            this.dgQuery.AllowUserToAddRows = false;
            this.dgQuery.AllowUserToDeleteRows = false;
            this.dgQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgQuery.BackgroundColor = Color.White;
            this.dgQuery.ColumnHeadersHeight = 0x23;
            this.dgQuery.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgQuery.Columns.AddRange(new DataGridViewColumn[] { this.nr_pr, this.data_pr, this.data_rozpoczecia, this.data_zakonczenia, this.klient_nazwa, this.nazwa, this.sn, this.gwarancja, this.naprawial, this.wskaznik, this.jakie, this.serwis, this.p });
            this.dgQuery.Drzewo = false;
            this.dgQuery.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgQuery.Location = new Point(2, 0x29);
            this.dgQuery.LpVisible = true;
            this.dgQuery.Name = "dgQuery";
            this.dgQuery.NoColumnForResize = -1;
            this.dgQuery.readOnly = false;
            this.dgQuery.ReadOnly = true;
            cellStyle.SelectionBackColor = Color.White;
            cellStyle.SelectionForeColor = Color.Black;
            this.dgQuery.RowsDefaultCellStyle = cellStyle;
            this.dgQuery.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgQuery.Size = new Size(0x424, 0x120);
            this.dgQuery.TabIndex = 5;
            this.dgQuery.CellClick += new DataGridViewCellEventHandler(this.dgQuery_CellClick);
            this.btEksport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btEksport.FlatStyle = FlatStyle.Flat;
            this.btEksport.Location = new Point(2, 0x156);
            this.btEksport.Name = "btEksport";
            this.btEksport.Size = new Size(0x4b, 0x17);
            this.btEksport.TabIndex = 6;
            this.btEksport.Text = "Eksport";
            this.btEksport.UseVisualStyleBackColor = true;
            this.btEksport.Click += new EventHandler(this.btEksport_Click);
            this.cbLogin.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLogin.FlatStyle = FlatStyle.Flat;
            this.cbLogin.FormattingEnabled = true;
            this.cbLogin.Location = new Point(0x306, 11);
            this.cbLogin.Name = "cbLogin";
            this.cbLogin.Size = new Size(0x72, 0x15);
            this.cbLogin.TabIndex = 7;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x2cb, 0x10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x35, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Serwisant";
            this.label4.Anchor = AnchorStyles.Bottom;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x1d9, 0x158);
            this.label4.Name = "label4";
            this.label4.Size = new Size(100, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Wskaźnik urządzeń";
            this.tbWskUrzadzen.Anchor = AnchorStyles.Bottom;
            this.tbWskUrzadzen.Location = new Point(0x258, 0x151);
            this.tbWskUrzadzen.myAfterComma = 4;
            this.tbWskUrzadzen.myCommaAllowed = true;
            this.tbWskUrzadzen.myEnterNotAllowed = false;
            this.tbWskUrzadzen.myIpFormat = false;
            this.tbWskUrzadzen.myLeftZeroAllowed = false;
            this.tbWskUrzadzen.myNegativeAllowed = false;
            this.tbWskUrzadzen.myOnlyDigit = true;
            this.tbWskUrzadzen.myToolTipLabel = null;
            this.tbWskUrzadzen.myToolTipText = null;
            this.tbWskUrzadzen.myUpper = false;
            this.tbWskUrzadzen.Name = "tbWskUrzadzen";
            this.tbWskUrzadzen.ReadOnly = true;
            this.tbWskUrzadzen.Size = new Size(0x4b, 0x14);
            this.tbWskUrzadzen.sizeable = false;
            this.tbWskUrzadzen.TabIndex = 10;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x1be, 0x10);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x26, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Serwis";
            this.cbSerwis.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSerwis.FlatStyle = FlatStyle.Flat;
            this.cbSerwis.FormattingEnabled = true;
            this.cbSerwis.Location = new Point(490, 11);
            this.cbSerwis.Name = "cbSerwis";
            this.cbSerwis.Size = new Size(0x52, 0x15);
            this.cbSerwis.TabIndex = 11;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0x24b, 0x10);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x19, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Typ";
            this.cbTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTyp.FlatStyle = FlatStyle.Flat;
            this.cbTyp.FormattingEnabled = true;
            this.cbTyp.Items.AddRange(new object[] { "", "Urządzenie", "Podzespół" });
            this.cbTyp.Location = new Point(0x273, 11);
            this.cbTyp.Name = "cbTyp";
            this.cbTyp.Size = new Size(0x52, 0x15);
            this.cbTyp.TabIndex = 13;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(100, 0x10);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x18, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Od:";
            this.tbWskPodzespolow.Anchor = AnchorStyles.Bottom;
            this.tbWskPodzespolow.Location = new Point(0x258, 358);
            this.tbWskPodzespolow.myAfterComma = 4;
            this.tbWskPodzespolow.myCommaAllowed = true;
            this.tbWskPodzespolow.myEnterNotAllowed = false;
            this.tbWskPodzespolow.myIpFormat = false;
            this.tbWskPodzespolow.myLeftZeroAllowed = false;
            this.tbWskPodzespolow.myNegativeAllowed = false;
            this.tbWskPodzespolow.myOnlyDigit = true;
            this.tbWskPodzespolow.myToolTipLabel = null;
            this.tbWskPodzespolow.myToolTipText = null;
            this.tbWskPodzespolow.myUpper = false;
            this.tbWskPodzespolow.Name = "tbWskPodzespolow";
            this.tbWskPodzespolow.ReadOnly = true;
            this.tbWskPodzespolow.Size = new Size(0x4b, 0x14);
            this.tbWskPodzespolow.sizeable = false;
            this.tbWskPodzespolow.TabIndex = 0x11;
            this.label8.Anchor = AnchorStyles.Bottom;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0x1d9, 363);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x79, 13);
            this.label8.TabIndex = 0x10;
            this.label8.Text = "Wskaźnik podzespołów";
            this.tbIloscPodzespolow.Anchor = AnchorStyles.Bottom;
            this.tbIloscPodzespolow.Location = new Point(0x17b, 358);
            this.tbIloscPodzespolow.myAfterComma = 0;
            this.tbIloscPodzespolow.myCommaAllowed = false;
            this.tbIloscPodzespolow.myEnterNotAllowed = false;
            this.tbIloscPodzespolow.myIpFormat = false;
            this.tbIloscPodzespolow.myLeftZeroAllowed = false;
            this.tbIloscPodzespolow.myNegativeAllowed = false;
            this.tbIloscPodzespolow.myOnlyDigit = true;
            this.tbIloscPodzespolow.myToolTipLabel = null;
            this.tbIloscPodzespolow.myToolTipText = null;
            this.tbIloscPodzespolow.myUpper = false;
            this.tbIloscPodzespolow.Name = "tbIloscPodzespolow";
            this.tbIloscPodzespolow.ReadOnly = true;
            this.tbIloscPodzespolow.Size = new Size(0x4b, 0x14);
            this.tbIloscPodzespolow.sizeable = false;
            this.tbIloscPodzespolow.TabIndex = 0x15;
            this.label9.Anchor = AnchorStyles.Bottom;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0xfc, 363);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x60, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "Ilość podzespołów";
            this.tbIloscUrzadzen.Anchor = AnchorStyles.Bottom;
            this.tbIloscUrzadzen.Location = new Point(0x17b, 0x151);
            this.tbIloscUrzadzen.myAfterComma = 0;
            this.tbIloscUrzadzen.myCommaAllowed = false;
            this.tbIloscUrzadzen.myEnterNotAllowed = false;
            this.tbIloscUrzadzen.myIpFormat = false;
            this.tbIloscUrzadzen.myLeftZeroAllowed = false;
            this.tbIloscUrzadzen.myNegativeAllowed = false;
            this.tbIloscUrzadzen.myOnlyDigit = true;
            this.tbIloscUrzadzen.myToolTipLabel = null;
            this.tbIloscUrzadzen.myToolTipText = null;
            this.tbIloscUrzadzen.myUpper = false;
            this.tbIloscUrzadzen.Name = "tbIloscUrzadzen";
            this.tbIloscUrzadzen.ReadOnly = true;
            this.tbIloscUrzadzen.Size = new Size(0x4b, 0x14);
            this.tbIloscUrzadzen.sizeable = false;
            this.tbIloscUrzadzen.TabIndex = 0x13;
            this.label10.Anchor = AnchorStyles.Bottom;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0xfc, 0x158);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x4b, 13);
            this.label10.TabIndex = 0x12;
            this.label10.Text = "Ilość urządzeń";
            this.tbSumWskPod.Anchor = AnchorStyles.Bottom;
            this.tbSumWskPod.Location = new Point(0x339, 358);
            this.tbSumWskPod.myAfterComma = 4;
            this.tbSumWskPod.myCommaAllowed = true;
            this.tbSumWskPod.myEnterNotAllowed = false;
            this.tbSumWskPod.myIpFormat = false;
            this.tbSumWskPod.myLeftZeroAllowed = false;
            this.tbSumWskPod.myNegativeAllowed = false;
            this.tbSumWskPod.myOnlyDigit = true;
            this.tbSumWskPod.myToolTipLabel = null;
            this.tbSumWskPod.myToolTipText = null;
            this.tbSumWskPod.myUpper = false;
            this.tbSumWskPod.Name = "tbSumWskPod";
            this.tbSumWskPod.ReadOnly = true;
            this.tbSumWskPod.Size = new Size(0x4b, 0x14);
            this.tbSumWskPod.sizeable = false;
            this.tbSumWskPod.TabIndex = 0x19;
            this.label11.Anchor = AnchorStyles.Bottom;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(0x2ba, 363);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x7e, 13);
            this.label11.TabIndex = 0x18;
            this.label11.Text = "Suma wsk. podzespołów";
            this.tbSumWskUrz.Anchor = AnchorStyles.Bottom;
            this.tbSumWskUrz.Location = new Point(0x339, 0x151);
            this.tbSumWskUrz.myAfterComma = 4;
            this.tbSumWskUrz.myCommaAllowed = true;
            this.tbSumWskUrz.myEnterNotAllowed = false;
            this.tbSumWskUrz.myIpFormat = false;
            this.tbSumWskUrz.myLeftZeroAllowed = false;
            this.tbSumWskUrz.myNegativeAllowed = false;
            this.tbSumWskUrz.myOnlyDigit = true;
            this.tbSumWskUrz.myToolTipLabel = null;
            this.tbSumWskUrz.myToolTipText = null;
            this.tbSumWskUrz.myUpper = false;
            this.tbSumWskUrz.Name = "tbSumWskUrz";
            this.tbSumWskUrz.ReadOnly = true;
            this.tbSumWskUrz.Size = new Size(0x4b, 0x14);
            this.tbSumWskUrz.sizeable = false;
            this.tbSumWskUrz.TabIndex = 0x17;
            this.label12.Anchor = AnchorStyles.Bottom;
            this.label12.AutoSize = true;
            this.label12.Location = new Point(0x2ba, 0x158);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x69, 13);
            this.label12.TabIndex = 0x16;
            this.label12.Text = "Suma wsk. urządzeń";
            this.nr_pr.DataPropertyName = "nr";
            this.nr_pr.HeaderText = "Nr PR";
            this.nr_pr.Name = "nr_pr";
            this.nr_pr.ReadOnly = true;
            this.nr_pr.SortMode = DataGridViewColumnSortMode.Automatic;
            this.nr_pr.Width = 90;
            this.data_pr.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.data_pr.DataPropertyName = "data";
            this.data_pr.HeaderText = "Data PR";
            this.data_pr.Name = "data_pr";
            this.data_pr.ReadOnly = true;
            this.data_pr.Width = 70;
            this.data_rozpoczecia.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.data_rozpoczecia.DataPropertyName = "data_rozpoczecia";
            this.data_rozpoczecia.HeaderText = "Data rozpoczęcia";
            this.data_rozpoczecia.Name = "data_rozpoczecia";
            this.data_rozpoczecia.ReadOnly = true;
            this.data_rozpoczecia.Width = 70;
            this.data_zakonczenia.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.data_zakonczenia.DataPropertyName = "data_zakonczenia";
            this.data_zakonczenia.HeaderText = "Data zakończenia";
            this.data_zakonczenia.Name = "data_zakonczenia";
            this.data_zakonczenia.ReadOnly = true;
            this.data_zakonczenia.Width = 70;
            this.klient_nazwa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.klient_nazwa.DataPropertyName = "klient_nazwa";
            this.klient_nazwa.HeaderText = "Nazwa Klienta";
            this.klient_nazwa.Name = "klient_nazwa";
            this.klient_nazwa.ReadOnly = true;
            this.klient_nazwa.Width = 180;
            this.nazwa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.sn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.sn.DataPropertyName = "sn";
            this.sn.HeaderText = "Numer seryjny";
            this.sn.Name = "sn";
            this.sn.ReadOnly = true;
            this.sn.Width = 80;
            this.gwarancja.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.gwarancja.DataPropertyName = "typ";
            this.gwarancja.HeaderText = "Gwarancja";
            this.gwarancja.Name = "gwarancja";
            this.gwarancja.ReadOnly = true;
            this.gwarancja.Width = 60;
            this.naprawial.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.naprawial.DataPropertyName = "login";
            this.naprawial.HeaderText = "Serwisant";
            this.naprawial.Name = "naprawial";
            this.naprawial.ReadOnly = true;
            this.wskaznik.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.wskaznik.DataPropertyName = "wskaznik";
            this.wskaznik.HeaderText = "Wskaznik";
            this.wskaznik.Name = "wskaznik";
            this.wskaznik.ReadOnly = true;
            this.wskaznik.Width = 0x37;
            this.jakie.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.jakie.DataPropertyName = "jakie";
            this.jakie.HeaderText = "Typ";
            this.jakie.Name = "jakie";
            this.jakie.ReadOnly = true;
            this.jakie.Width = 30;
            this.serwis.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.serwis.DataPropertyName = "serwis";
            this.serwis.HeaderText = "Serwis";
            this.serwis.Name = "serwis";
            this.serwis.ReadOnly = true;
            this.serwis.Width = 50;
            this.p.DataPropertyName = "p";
            this.p.HeaderText = "p";
            this.p.Name = "p";
            this.p.ReadOnly = true;
            this.p.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x428, 0x17d);
            base.ControlBox = false;
            base.Controls.Add(this.tbSumWskPod);
            base.Controls.Add(this.label11);
            base.Controls.Add(this.tbSumWskUrz);
            base.Controls.Add(this.label12);
            base.Controls.Add(this.tbIloscPodzespolow);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.tbIloscUrzadzen);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.tbWskPodzespolow);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.cbTyp);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.cbSerwis);
            base.Controls.Add(this.tbWskUrzadzen);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.cbLogin);
            base.Controls.Add(this.btEksport);
            base.Controls.Add(this.dgQuery);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.tbDo);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btOk);
            base.Controls.Add(this.tbOd);
            base.MaximizeBox = false;
            base.Name = "xlsWskazniki";
            this.Text = "Naprawy";
            base.Load += new EventHandler(this.xlsNaprawy_Load);
            ((ISupportInitialize)this.dgQuery).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void xlsNaprawy_Load(object sender, EventArgs e)
        {
            // The default range runs from the first day of the current month to today.
            this.tbOd.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            this.tbDo.Value = DateTime.Today;
            system.FillComboBox(this.cbLogin, true, "nazwa", "login", new uzytkownicy().DajSerwisantow());
            system.FillComboBox(this.cbSerwis, true, "nazwa", "pid", "SELECT nazwa, pid FROM serwisy");
            // Appends a combined entry with pid 100, which btOk_Click maps to id_serwisu < 5.
            DataRow row = (this.cbSerwis.DataSource as DataTable).NewRow();
            row["nazwa"] = "TELNELIX";
            row["pid"] = 100;
            (this.cbSerwis.DataSource as DataTable).Rows.Add(row);
            // Mono drops the selection of the blank row when the table gains a row; .NET keeps it.
            this.cbSerwis.SelectedIndex = 0;
            // A white-on-black-text selection keeps selected rows looking unselected.
            this.dgQuery.DefaultCellStyle.SelectionBackColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.dgQuery.DefaultCellStyle.SelectionForeColor = Color.FromArgb(0, 0, 0);
        }
    }
}
