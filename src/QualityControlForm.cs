/*
 * Builds a quality-control report of service repairs and shows it in a grid with summary
 * indicators. KJ_Load sets default date ranges and fills the lookup lists. btOk_Click queries the
 * repair lines for the main date range and product, then trims the rows against device or
 * component records read over MainForm.njpg2. It then fills production, sales and installation
 * dates through urzadzenie and binds the table to dgRap through bs. Filtr narrows those rows in
 * memory from the remaining filter controls, and Wskazniki then computes counts and ratios from
 * the rows still visible. The filter controls sit above the grid columns whose index is stored in
 * their Tag, and they are realigned whenever the form or a column is resized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using pos.controls;
using servis.classes;
using servis.controls;

namespace servis
{
    public class QualityControlForm : controls.myForm
    {
        /// <summary>
        /// Sits between dt and dgRap; Filtr sets its Filter, so the grid and every indicator read
        /// only the rows that pass it.
        /// </summary>
        private BindingSource bs = new BindingSource();
        /// <summary>
        /// Result table of the last Ok; it is replaced on each query and later filtered through bs
        /// rather than changed again.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Set true by timer1 every 500 ms and cleared by dgRap_ColumnWidthChanged, so the width
        /// correction made inside that handler does not re-enter it.
        /// </summary>
        private bool resizeAllowed;
        /// <summary>
        /// Upper limit for the summed width of visible columns, which is the grid width less 50; it
        /// is recomputed on load and on resize.
        /// </summary>
        private int wGrid;

        private DateTimePicker tbData1;
        private DateTimePicker tbData2;
        private myButton btOk;
        private myGrid dgRap;
        private myButton btEksport;
        private ProgressBar progressBar1;
        private myTextBox tbUszkodzoneSprzedane;
        private Label label3;
        private Label label4;
        private myTextBox tbUszkodzoneZainstalowane;
        private AutoCompleteTextbox tbKodWyrobu;
        private TextBox tbNr;
        private ComboBox cbRodzaj;
        private AutoCompleteTextbox tbNazwa;
        private TextBox tbSN;
        private DateTimePicker tbDataProd2;
        private DateTimePicker tbDataProd1;
        private DateTimePicker tbDataSprz2;
        private DateTimePicker tbDataSprz1;
        private DateTimePicker tbDataInst2;
        private DateTimePicker tbDataInst1;
        private TextBox tbOpis;
        private ComboBox cbKatTK;
        private ComboBox cbUslugaSerwisowa;
        private TextBox tbOpisNaprawy;
        private AutoCompleteTextbox tbCzesci;
        private myButton btZeruj;
        private ComboBox cbLogin;
        private Label label1;
        private myTextBox tbUsterkiWszystkie;
        private Label label2;
        private myTextBox tbNaprawy;
        private Label label5;
        private myTextBox tbSprzedane;
        private Label label6;
        private myTextBox tbZainstalowane;
        private Timer timer1;
        private CheckBox cbPodzespol;
        private DataGridViewLinkColumn nr;
        private DataGridViewTextBoxColumn data;
        private DataGridViewTextBoxColumn typ;
        private DataGridViewTextBoxColumn nazwa;
        private DataGridViewTextBoxColumn czesci;
        private DataGridViewTextBoxColumn kod_wyr;
        private DataGridViewTextBoxColumn sn;
        private DataGridViewTextBoxColumn data_produkcji;
        private DataGridViewTextBoxColumn data_sprzedazy;
        private DataGridViewTextBoxColumn data_instalacji;
        private DataGridViewTextBoxColumn opis_usterki;
        private DataGridViewTextBoxColumn k1;
        private DataGridViewTextBoxColumn k2;
        private DataGridViewTextBoxColumn k3;
        private DataGridViewTextBoxColumn pgsw;
        private DataGridViewTextBoxColumn pgnw;
        private DataGridViewTextBoxColumn pisw;
        private DataGridViewTextBoxColumn pinw;
        private DataGridViewTextBoxColumn usluga_serwisowa;
        private DataGridViewTextBoxColumn opis_serwisanta;
        private DataGridViewTextBoxColumn login;
        private DataGridViewTextBoxColumn pid_kategori;
        private DataGridViewTextBoxColumn pid_uslugi;
        private DataGridViewTextBoxColumn pid_pr;
        private IContainer components = null;

        public QualityControlForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CustomFormat starts unset rather than " ", so these default ranges are active filters
        /// until btZeruj blanks them.
        /// </summary>
        private void KJ_Load(object sender, EventArgs e)
        {
            wGrid = dgRap.Width - 50;

            dgRap.AutoGenerateColumns = false;
            // The main range runs from the first day of the current month to today; the
            // installation, production and sales ranges cover the whole previous calendar year.
            tbData1.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            tbData2.Value = DateTime.Today;
            tbDataInst1.Value = new DateTime(DateTime.Today.Year - 1, 1, 1);
            tbDataInst2.Value = new DateTime(DateTime.Today.Year - 1, 12, 31);
            tbDataProd1.Value = new DateTime(DateTime.Today.Year - 1, 1, 1);
            tbDataProd2.Value = new DateTime(DateTime.Today.Year - 1, 12, 31);
            tbDataSprz1.Value = new DateTime(DateTime.Today.Year - 1, 1, 1);
            tbDataSprz2.Value = new DateTime(DateTime.Today.Year - 1, 12, 31);

            // Selection colours equal the normal cell colours, so a selected row looks the same as
            // the others.
            dgRap.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 255);
            dgRap.DefaultCellStyle.SelectionForeColor = Color.FromArgb(0, 0, 0);

            tbKodWyrobu.parentForm = this;
            tbKodWyrobu.left = 15;
            tbKodWyrobu.top = 80;
            // The dictionary is keyed by the product pid cast to long, and ToDictionary throws if
            // a pid repeats; btOk_Click later maps a typed name back to this key.
            tbKodWyrobu.AutoCompleteList = new wyrob().GetWyroby(null).AsEnumerable().Select(p => new {pid = p.Field<int>("pid"), nazwa = p.Field<string>("nazwa") }).ToDictionary(p => (long)p.pid, p => p.nazwa);

            tbNazwa.parentForm = this;
            tbNazwa.left = 10;
            tbNazwa.top = 80;
            tbNazwa.AutoCompleteList = new wyrob().GetWyroby(null).AsEnumerable().Select(p => new { pid = p.Field<int>("pid"), nazwa = p.Field<string>("nazwa") }).ToDictionary(p => (long)p.pid, p => p.nazwa);

            tbCzesci.parentForm = this;
            tbCzesci.left = 80;
            tbCzesci.top = 80;
            // Part names come from cennik; Filtr compares the czesci column with the typed text
            // exactly.
            tbCzesci.AutoCompleteList = MainForm.db.GetDTFromDB("SELECT nazwa, pid FROM cennik").AsEnumerable().Select(p => new { pid = p.Field<int>("pid"), nazwa = p.Field<string>("nazwa") }).ToDictionary(p => (long)p.pid, p => p.nazwa);

            // These texts match the typ values produced by the CASE in the report SQL, so Filtr
            // can compare them directly; the empty item means no filter.
            cbRodzaj.Items.Add("");
            cbRodzaj.Items.Add("gw.");
            cbRodzaj.Items.Add("po gw.");
            cbRodzaj.SelectedIndex = -1;

            // Filtr treats a SelectedValue whose text is empty as no filter, and btZeruj resets
            // these lists to index 0.
            system.FillComboBox(cbKatTK, true, "nazwa", "pid", "SELECT pid, nazwa FROM kategorie");
            system.FillComboBox(cbUslugaSerwisowa, true, "nazwa", "pid", "SELECT pid, nazwa FROM uslugi_serwisowe");
            system.FillComboBox(cbLogin, true, "nazwa", "login", new uzytkownicy().DajSerwisantow());
        }

        /// <summary>
        /// Opens the njpg2 connection first and closes it in finally, so the connection is released
        /// even if the query or a lookup throws.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg"));
            try
            {
                // Clears the grid before the slow query so old results are not shown while it
                // runs.
                dt = null;
                bs.DataSource = dt;

                dgRap.DataSource = bs;

                dgRap.Refresh();

                Cursor.Current = Cursors.WaitCursor;

                // kod stays 0 unless a product is resolved; if it is 0, the name filter is used
                // instead of the code filter.
                int kod = 0;
                if (tbKodWyrobu.Text != "")
                {
                    // The box is multiline, so pasted line breaks are removed before matching.
                    tbKodWyrobu.Text = tbKodWyrobu.Text.Trim()
                        .Replace("\n", "").Replace("\r", "");

                    try
                    {
                        // One to five digits are taken as the code itself, e.g. "00123" gives 123.
                        // Other text must equal an autocomplete name exactly; its pid is looked up
                        // in wyroby to get kod_wyr. If there is no match, First throws, the empty
                        // catch swallows it, and kod stays 0.
                        if (Regex.IsMatch(tbKodWyrobu.Text, "^[0-9]{1,5}$"))
                        {
                            kod = Convert.ToInt32(tbKodWyrobu.Text);
                        }
                        else
                        {
                            int i = (int)tbKodWyrobu.AutoCompleteList.Where(q => q.Value == tbKodWyrobu.Text).First().Key;
                            kod = (int)MainForm.db.GetValueSQL("SELECT kod_wyr FROM wyroby WHERE id = " + i);
                        }
                    }
                    catch
                    {
                    }
                }

                string where = "";
                string data1 = tbData1.Value.ToString("yyyy-MM-dd");
                string data2 = tbData2.Value.ToString("yyyy-MM-dd");

                // A CustomFormat of " " is the blank state set by PustaData and means that bound
                // is off.
                if (tbData1.CustomFormat != " ")
                {
                    if (where != "") where += " AND ";
                    where += string.Format("data >= '{0}'", data1);
                }

                if (tbData2.CustomFormat != " ")
                {
                    if (where != "") where += " AND ";
                    where += string.Format("data <= '{0}'", data2);
                }

                // The code and the name filters exclude each other; the name is matched as a
                // case-insensitive substring, with single quotes doubled.
                if (kod > 0)
                {
                    if (where != "") where += " AND ";
                    where += string.Format("pr_poz.kod_wyrobu = {0}", kod);
                }
                else
                {
                    if (tbNazwa.Text != "")
                    {
                        if (where != "") where += " AND ";
                        where += string.Format("pr_poz.nazwa ILIKE '%{0}%'", tbNazwa.Text.Replace("'", "''"));
                    }
                }

                // The result has one row per repair line and attached part, so a repair with
                // several parts appears several times. kod_wyr is zero-padded to five characters,
                // e.g. 123 becomes "00123". The three date columns start empty and are filled
                // below. An empty where becomes TRUE.
                dt = MainForm.db.GetDTFromDB(string.Format(@"SELECT (pr.nr || '/' || serwisy.skrot) AS nr, pr.data, CASE WHEN typy.typ = 'gw.' THEN 'gw.' ELSE 'po gw.' 
                    END AS typ, pr_poz.nazwa, LPAD(pr_poz.kod_wyrobu::text,5,'0') AS kod_wyr, pr_poz.sn, 
'' AS data_produkcji, '' AS data_sprzedazy, '' AS data_instalacji, rma_poz.opis opis_usterki, uslugi_serwisowe.nazwa AS usluga_serwisowa, pr_naprawy.opis_naprawy1 AS opis_serwisanta,pr_czesci.nazwa AS czesci,pr_naprawy.login, pr_naprawy.pid_kategori, uslugi_serwisowe.pid AS pid_uslugi, pr.pid AS pid_pr, (K1.lp || '.' || K1.nazwa) AS k1, (K2.lp || '.' || K2.nazwa) AS k2, (K3.lp || '.' ||   K3.nazwa) AS k3, program_glowny_s_w,program_glowny_n_w,program_interfejsu_s_w,program_interfejsu_n_w
FROM pr_naprawy 
INNER JOIN pr_poz ON pr_naprawy.pid_pr_poz = pr_poz.id 
INNER JOIN pr ON pr.id = pr_poz.id_dok 
INNER JOIN uslugi_serwisowe ON uslugi_serwisowe.pid = pr_naprawy.pid_naprawy 
INNER JOIN serwisy ON serwisy.id = pr.id_serwisu 
INNER JOIN typy ON typy.id = pr_poz.typ
LEFT JOIN pr_czesci ON pr_czesci.pid_prna_poz = pr_naprawy.pid
LEFT JOIN rma_poz ON rma_poz.pid = pr_poz.id_rma_poz
LEFT JOIN naprawy_kategorie AS X ON X.pid_naprawy = pr_naprawy.pid
LEFT JOIN kat_napraw K1 ON K1.pid = X.pid_kat1
LEFT JOIN kat_napraw K2 ON K2.pid = X.pid_kat2
LEFT JOIN kat_napraw K3 ON K3.pid = X.pid_kat3
WHERE {0} ORDER BY pr_naprawy.pid", where == "" ? "TRUE" : where));

                // Pruning runs only when no code, serial or name was given. The loop walks
                // backwards so RemoveAt does not shift rows that are still to be checked.
                if (kod == 0 && tbSN.Text == "" && tbNazwa.Text == "")
                {
                    int max = dt.Rows.Count;
                    for (int i = max - 1; i >= 0; i--)
                    {
                        object s = MainForm.njpg2.GetValueSQL(string.Format("SELECT nr_urz FROM urzadzenia WHERE nr_urz = '{0}'", dt.Rows[i]["sn"].ToString().Replace("'", "''")));

                        // Because && binds tighter than ||, in component mode rows whose serial is
                        // a registered device are dropped. In device mode, rows whose serial is
                        // not a registered device are dropped.
                        if (s != null && cbPodzespol.Checked || !cbPodzespol.Checked && s == null)
                            dt.Rows.RemoveAt(i);
                        else
                        {
                            // In device mode, a row with an empty serial is also dropped.
                            if (!cbPodzespol.Checked && dt.Rows[i]["sn"].ToString() == "")
                                dt.Rows.RemoveAt(i);
                        }
                    }
                }

                // In component mode, czesci is overwritten with the name of the device that holds
                // the component. Rows[0] throws when nothing is found, and the catch keeps the
                // value from the SQL.
                if (cbPodzespol.Checked)
                    foreach (DataRow r in dt.Rows)
                    {
                        try
                        {
                            DataRow q = MainForm.njpg2.GetDTFromDB(string.Format("SELECT * FROM podzespoly INNER JOIN urzadzenia ON urzadzenia.id_urz = podzespoly.id_urz INNER JOIN wyroby ON wyroby.kod_wyr = urzadzenia.kod_wyr WHERE podzespoly.nr_podz = '{0}'", r["sn"].ToString().Replace("'", "''"))).Rows[0];
                            r["czesci"] = q["nazwa_wyr"];
                        }
                        catch
                        {
                        }
                    }

                // GetGwarancja reloads u for each serial; a date whose string form is null leaves
                // the cell null.
                urzadzenie u = new urzadzenie();
                u.OpenXeon();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    u.GetGwarancja(dt.Rows[i]["sn"].ToString(), (cbPodzespol.Checked ? urzadzenie.Jakie.podzespol : urzadzenie.Jakie.urzadzenie));

                    // yyyy-MM-dd, as the date filters of Filtr compare them as text
                    dt.Rows[i]["data_produkcji"] = u.dataProdukcjiS == null ? null : u.dataProdukcji.ToString("yyyy-MM-dd");
                    dt.Rows[i]["data_sprzedazy"] = u.dataSprzS == null ? null : u.dataSprz.ToString("yyyy-MM-dd");
                    dt.Rows[i]["data_instalacji"] = u.dataInstS == null ? null : u.dataInst.ToString("yyyy-MM-dd");

                    // Progress moves every tenth row and is scaled to 0 to 89, e.g. row 100 of 200
                    // gives 45; Wskazniki advances it to 95 and then 100. DoEvents keeps the
                    // window painting during the loop.
                    if (i % 10 == 0)
                    {
                        progressBar1.Value = i * 90 / dt.Rows.Count;
                        Application.DoEvents();
                    }
                }
                u.CloseXeon();

                bs.DataSource = dt;
                // rebinding makes Mono's grid map its columns to the new table's fields
                dgRap.DataSource = null;
                dgRap.DataSource = bs;

                // Filtr applies the in-memory filters and recomputes the indicators, so the
                // message below counts filtered rows only.
                Filtr();

                Cursor.Current = Cursors.Default;
                progressBar1.Value = 100;
                if (dgRap.Rows.Count == 0)
                    MessageBox.Show("Brak wyników wyszukiwania");
            }
            finally
            {
                MainForm.njpg2.CloseConnectionDB();
            }
        }

        /// <summary>
        /// Reads only the rows visible after bs.Filter; u supplies the sold and installed counts
        /// from outside the report table.
        /// </summary>
        private void Wskazniki(urzadzenie u)
        {
            myTextBox tbUszkodzone = tbUsterkiWszystkie;
            myTextBox tbNaprawion = tbNaprawy;
            myTextBox usterkiWszystki = tbUszkodzoneSprzedane;
            myTextBox usterkiInstal = tbUszkodzoneZainstalowane;

            // The locals alias the same six indicator boxes, so all of them are blank when no rows
            // remain.
            tbUszkodzone.Text = tbNaprawion.Text = usterkiWszystki.Text = usterkiInstal.Text = tbSprzedane.Text = tbZainstalowane.Text = "";

            if (dgRap.Rows.Count > 0)
            {
                // Counts rows, not repairs; duplicates from the parts join are included.
                tbUsterkiWszystkie.Set(dgRap.Rows.Count);

                int naprawion = IleNaprawUnikalnych();
                tbNaprawy.Set(naprawion);

                // Counts sold units whose product codes appear in the grid, restricted by the
                // sales date range; the production range is passed separately.
                int sprzedanych = u.IleSprzedanych(DajWhere(tbDataSprz1, tbDataSprz2, "gwr_invoice.data_fak", "gwr_serial_nr.sn"), tbDataProd1, tbDataProd2);
                progressBar1.Value = 95;
                Application.DoEvents();
                int zainstalowanych = u.IleZainstalowanych(DajWhere(tbDataInst1, tbDataInst2, "data", "sn_sap"), tbDataProd1, tbDataProd2);
                progressBar1.Value = 100;
                Application.DoEvents();

                tbSprzedane.Set(sprzedanych);
                tbZainstalowane.Set(zainstalowanych);

                // A decimal division by zero throws, and the catch leaves the box blank. For
                // example, 12 unique repairs against 400 sold gives 0.03.
                try
                {
                    tbUszkodzoneSprzedane.Set((decimal)naprawion / sprzedanych);
                }
                catch
                {
                }
                try
                {
                    tbUszkodzoneZainstalowane.Set((decimal)naprawion / zainstalowanych);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// If makeExcelFile returns false, the method stops without opening anything; an exception
        /// shows a failure message instead.
        /// </summary>
        private void btEksport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                export ex = new export();
                if (!ex.makeExcelFile(dgRap, "Kontrola jakości"))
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
                // Opens servis.xlsx from the current working directory with the application
                // registered for it.
                Process.Start(Directory.GetCurrentDirectory() + "\\servis.xlsx");
            }
            catch
            {
                MessageBox.Show("Wystąpił błąd podczas otwierania pliku");
            }
        }

        /// <summary>
        /// Each control's Tag holds a grid column index, e.g. "5" is kod_wyr. The control is moved
        /// over that column and given its width less 2, and its Y position is kept. A control with
        /// no Tag or a non-numeric Tag throws, and the catch skips it.
        /// </summary>
        private void UstawWspolrzedneKontrolek()
        {
            foreach (Control con in Controls)
                try
                {
                    int index = Convert.ToInt32(con.Tag.ToString());
                    con.Location = new Point(DajX(index), con.Location.Y);
                    con.Size = new Size(dgRap.Columns[index].Width - 2, con.Size.Height);
                    con.Refresh();
                }
                catch
                {
                }
        }

        /// <summary>
        /// Adds a fixed 40 to the grid's X, then the widths of all earlier columns, hidden ones
        /// included. For index 2, with nr at 96 and data at the default 100, the result is 7 + 40 +
        /// 96 + 100 = 243.
        /// </summary>
        private int DajX(int nrKolumny)
        {
            int x = dgRap.Location.X + 40;

            for (int i = 0; i < nrKolumny; i++)
            {
                x += dgRap.Columns[i].Width;
            }

            return x;
        }

        /// <summary>
        /// Blanks every date bound and text filter but does not re-run Filtr; the change takes
        /// effect on the next Ok or Enter.
        /// </summary>
        private void btZeruj_Click(object sender, EventArgs e)
        {
            PustaData(tbData1, true);
            PustaData(tbData2, false);
            PustaData(tbDataInst1, true);
            PustaData(tbDataInst2, false);
            PustaData(tbDataProd1, true);
            PustaData(tbDataProd2, false);
            PustaData(tbDataSprz1, true);
            PustaData(tbDataSprz2, false);

            AutoCompleteTextbox tbIds = tbKodWyrobu;
            AutoCompleteTextbox tbNzw = tbNazwa;
            TextBox tbN = tbNr;
            TextBox tbOp = tbOpis;
            TextBox tbOpN = tbOpisNaprawy;
            tbSN.Text = tbCzesci.Text = tbOpN.Text = tbOp.Text = tbN.Text = tbNzw.Text = tbIds.Text = "";

            cbRodzaj.SelectedIndex = -1;
            try
            {
                // The chained assignment sets cbKatTK first, then cbLogin, then cbUslugaSerwisowa;
                // if one setter throws, the ones to its left keep their old index.
                cbUslugaSerwisowa.SelectedIndex = cbLogin.SelectedIndex = cbKatTK.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a DataView filter expression rather than SQL, so LIKE uses * as its wildcard.
        /// Dates are compared as yyyy-MM-dd text, which sorts in the same order as the dates
        /// themselves. The filter is applied to rows already loaded, so no query is run.
        /// </summary>
        private void Filtr()
        {
            string where = "";

            if (tbDataInst1.CustomFormat != " ")
            {
                if (where != "") where += " AND ";
                where += string.Format("data_instalacji >= '{0}'", tbDataInst1.Value.ToString("yyyy-MM-dd"));
            }

            if (tbDataInst2.CustomFormat != " ")
            {
                if (where != "") where += " AND ";
                where += string.Format("data_instalacji <= '{0}'", tbDataInst2.Value.ToString("yyyy-MM-dd"));
            }

            if (tbDataProd1.CustomFormat != " ")
            {
                if (where != "") where += " AND ";
                where += string.Format("data_produkcji >= '{0}'", tbDataProd1.Value.ToString("yyyy-MM-dd"));
            }

            if (tbDataProd2.CustomFormat != " ")
            {
                if (where != "") where += " AND ";
                where += string.Format("data_produkcji <= '{0}'", tbDataProd2.Value.ToString("yyyy-MM-dd"));
            }

            if (tbDataSprz1.CustomFormat != " ")
            {
                if (where != "") where += " AND ";
                where += string.Format("data_sprzedazy >= '{0}'", tbDataSprz1.Value.ToString("yyyy-MM-dd"));
            }

            if (tbDataSprz2.CustomFormat != " ")
            {
                if (where != "") where += " AND ";
                where += string.Format("data_sprzedazy <= '{0}'", tbDataSprz2.Value.ToString("yyyy-MM-dd"));
            }

            if (cbKatTK.SelectedValue.ToString() != "")
            {
                if (where != "") where += " AND ";
                where += string.Format("pid_kategori = {0}", cbKatTK.SelectedValue);
            }

            if (cbUslugaSerwisowa.SelectedValue.ToString() != "")
            {
                if (where != "") where += " AND ";
                where += string.Format("pid_uslugi = {0}", cbUslugaSerwisowa.SelectedValue);
            }

            if (cbLogin.SelectedValue.ToString() != "")
            {
                if (where != "") where += " AND ";
                where += string.Format("login = '{0}'", cbLogin.SelectedValue);
            }

            if (cbRodzaj.Text != "")
            {
                if (where != "") where += " AND ";
                where += string.Format("typ = '{0}'", cbRodzaj.Text);
            }

            if (tbNr.Text != "")
            {
                if (where != "") where += " AND ";
                where += string.Format("nr LIKE '*{0}*'", tbNr.Text);
            }

            if (tbOpis.Text != "")
            {
                if (where != "") where += " AND ";
                where += string.Format("opis_usterki LIKE '*{0}*'", tbOpis.Text);
            }

            if (tbOpisNaprawy.Text != "")
            {
                if (where != "") where += " AND ";
                where += string.Format("opis_serwisanta LIKE '*{0}*'", tbOpisNaprawy.Text);
            }

            // The typed serial is passed through system.GetEAN12 before the exact match.
            if (tbSN.Text != "")
            {
                if (where != "") where += " AND ";
                where += string.Format("sn = '{0}'", system.GetEAN12(tbSN.Text));
            }

            if (tbCzesci.Text != "")
            {
                if (where != "") where += " AND ";
                where += string.Format("czesci = '{0}'", tbCzesci.Text);
            }

            // Setting Filter re-filters the grid at once; the indicators are then recomputed for
            // the new row set.
            bs.Filter = where;

            Wskazniki(new urzadzenie());
        }

        /// <summary>
        /// Wired to CloseUp of every date picker. Choosing a date replaces the " " blank marker, so
        /// that bound counts as active again.
        /// </summary>
        private void tbData1_ValueChanged(object sender, EventArgs e)
        {
            ((DateTimePicker)sender).CustomFormat = "yyyy-MM-dd";
        }

        /// <summary>
        /// A single space shows an empty box and marks the bound as off for btOk_Click, Filtr and
        /// DajWhere; Custom format is needed for the space to display.
        /// </summary>
        private void PustaData(DateTimePicker dtp, bool jedynka)
        {
            dtp.CustomFormat = " ";
            dtp.Format = DateTimePickerFormat.Custom;
        }

        /// <summary>
        /// Enter in a filter control re-applies Filtr to the loaded rows without querying again.
        /// </summary>
        private void tbNr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Filtr();
            }
        }

        private void tbCzesci_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                Filtr();
            }
        }

        /// <summary>
        /// Builds a SQL condition for counting units outside the report. The distinct kod_wyr
        /// values from the visible rows form a quoted list such as ('00123','00456'). Wskazniki
        /// calls this only when rows exist, so the list is never empty there.
        /// </summary>
        private string DajWhere(DateTimePicker dt1, DateTimePicker dt2, string nazwaDaty, string nazwaKodu)
        {
            string kody = "(";
            var rows = dgRap.Rows.Cast<DataGridViewRow>().GroupBy(p => p.Cells["kod_wyr"].Value.ToString());
            foreach (var kod in rows)
            {
                if (kody != "(") kody += ",";
                kody += "'" + kod.Key + "'";
            }
            kody += ")";

            // The serial must be all digits and 10 to 12 characters long. The five characters
            // before the last one are compared with the codes; for "123456789012" the start is 12
            // - 5 = 7, which gives "78901". The C# escapes produce the PostgreSQL pattern ^\d+$.
            string where = string.Format("SUBSTRING({0} FROM CHAR_LENGTH({0}) - 5 for 5) IN {1}", nazwaKodu, kody);
            where += string.Format(" AND CHAR_LENGTH({0}) <= 12 AND CHAR_LENGTH({0}) >= 10", nazwaKodu);
            where += string.Format(" AND {0}  ~ E'^\\\\d+$'", nazwaKodu);

            if (dt1.CustomFormat != " ")
            {
                if (where != "") where += " AND ";
                where += string.Format("{0} >= '{1}'", nazwaDaty, dt1.Value.ToString("yyyy-MM-dd"));
            }

            if (dt2.CustomFormat != " ")
            {
                if (where != "") where += " AND ";
                where += string.Format("{0} <= '{1}'", nazwaDaty, dt2.Value.ToString("yyyy-MM-dd"));
            }

            return where;
        }

        private int IleNaprawUnikalnych()
        {
            // Rows repeated by the parts join share nr and sn, so they collapse; three part rows
            // for one repair count as 1.
            int unikalne = dgRap.Rows.Cast<DataGridViewRow>().GroupBy(p => new { nr = p.Cells["nr"].Value.ToString(), sn = p.Cells["sn"].Value.ToString() }).Count();

            return unikalne;
        }

        /// <summary>
        /// Runs only when the timer has re-armed it and dgRap.sizeChangingEvent is not set. If the
        /// visible widths now exceed wGrid, the changed column gives back the excess; e.g. with
        /// wGrid at 1536 and a sum of 1600, it shrinks by 64. The flag is cleared first so the
        /// nested event from that shrink is ignored.
        /// </summary>
        private void dgRap_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (resizeAllowed && !dgRap.sizeChangingEvent)
            {
                resizeAllowed = false;
                int suma = dgRap.Columns.Cast<DataGridViewColumn>().Where(p => p.Visible).Sum(p => p.Width);
                if (suma > wGrid)
                {
                    e.Column.Width -= suma - wGrid;
                }

                UstawWspolrzedneKontrolek();
            }
        }

        /// <summary>
        /// Until the first tick after start-up, column width changes are not corrected.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            resizeAllowed = true;
        }

        /// <summary>
        /// The grid is anchored on all sides, so its width and the width limit change with the
        /// form.
        /// </summary>
        private void KJ_Resize(object sender, EventArgs e)
        {
            wGrid = dgRap.Width - 50;
            UstawWspolrzedneKontrolek();
        }

        /// <summary>
        /// In component mode nazwa holds the component and czesci holds the device name, so the
        /// headers are swapped to match.
        /// </summary>
        private void cbPodzespol_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPodzespol.Checked)
            {
                dgRap.Columns["nazwa"].HeaderText = "Podzespół";
                dgRap.Columns["czesci"].HeaderText = "Urządzenie";
            }
            else
            {
                dgRap.Columns["nazwa"].HeaderText = "Urządzenie";
                dgRap.Columns["czesci"].HeaderText = "Podzespół";
            }
        }

        /// <summary>
        /// A click on the nr link column opens that repair's PR form, by pid_pr, in a new tab
        /// titled with its number; header clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void dgRap_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && dgRap.Columns[e.ColumnIndex].Name == "nr")
            {
                PR fp = new PR((int)dgRap.Rows[e.RowIndex].Cells["pid_pr"].Value);
                system.NewTab(fp, dgRap.Rows[e.RowIndex].Cells["nr"].Value.ToString(), MainForm.Instance.tcMain.SelectedTab);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Tag values set here are the column indices used by UstawWspolrzedneKontrolek. Each
        /// date picker is wired to tbData1_ValueChanged on CloseUp, and most filter controls are
        /// wired to tbNr_KeyDown for Enter.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            tbData1 = new DateTimePicker();
            tbData2 = new DateTimePicker();
            btOk = new myButton(components);
            dgRap = new myGrid(components);
            btEksport = new myButton(components);
            progressBar1 = new ProgressBar();
            tbUszkodzoneSprzedane = new myTextBox();
            label3 = new Label();
            label4 = new Label();
            tbUszkodzoneZainstalowane = new myTextBox();
            tbKodWyrobu = new AutoCompleteTextbox();
            tbNr = new TextBox();
            cbRodzaj = new ComboBox();
            tbNazwa = new AutoCompleteTextbox();
            tbSN = new TextBox();
            tbDataProd2 = new DateTimePicker();
            tbDataProd1 = new DateTimePicker();
            tbDataSprz2 = new DateTimePicker();
            tbDataSprz1 = new DateTimePicker();
            tbDataInst2 = new DateTimePicker();
            tbDataInst1 = new DateTimePicker();
            tbOpis = new TextBox();
            cbKatTK = new ComboBox();
            cbUslugaSerwisowa = new ComboBox();
            tbOpisNaprawy = new TextBox();
            tbCzesci = new AutoCompleteTextbox();
            btZeruj = new myButton(components);
            cbLogin = new ComboBox();
            label1 = new Label();
            tbUsterkiWszystkie = new myTextBox();
            label2 = new Label();
            tbNaprawy = new myTextBox();
            label5 = new Label();
            tbSprzedane = new myTextBox();
            label6 = new Label();
            tbZainstalowane = new myTextBox();
            timer1 = new Timer(components);
            cbPodzespol = new CheckBox();
            nr = new DataGridViewLinkColumn();
            data = new DataGridViewTextBoxColumn();
            typ = new DataGridViewTextBoxColumn();
            nazwa = new DataGridViewTextBoxColumn();
            czesci = new DataGridViewTextBoxColumn();
            kod_wyr = new DataGridViewTextBoxColumn();
            sn = new DataGridViewTextBoxColumn();
            data_produkcji = new DataGridViewTextBoxColumn();
            data_sprzedazy = new DataGridViewTextBoxColumn();
            data_instalacji = new DataGridViewTextBoxColumn();
            opis_usterki = new DataGridViewTextBoxColumn();
            k1 = new DataGridViewTextBoxColumn();
            k2 = new DataGridViewTextBoxColumn();
            k3 = new DataGridViewTextBoxColumn();
            pgsw = new DataGridViewTextBoxColumn();
            pgnw = new DataGridViewTextBoxColumn();
            pisw = new DataGridViewTextBoxColumn();
            pinw = new DataGridViewTextBoxColumn();
            usluga_serwisowa = new DataGridViewTextBoxColumn();
            opis_serwisanta = new DataGridViewTextBoxColumn();
            login = new DataGridViewTextBoxColumn();
            pid_kategori = new DataGridViewTextBoxColumn();
            pid_uslugi = new DataGridViewTextBoxColumn();
            pid_pr = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dgRap).BeginInit();
            SuspendLayout();
            // 
            // tbData1
            // 
            tbData1.Font = new Font("Microsoft Sans Serif", 8.8f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tbData1.Format = DateTimePickerFormat.Short;
            tbData1.Location = new Point(152, 8);
            tbData1.Name = "tbData1";
            tbData1.Size = new Size(80, 21);
            tbData1.TabIndex = 0;
            tbData1.Tag = "1";
            tbData1.CloseUp += new EventHandler(tbData1_ValueChanged);
            // 
            // tbData2
            // 
            tbData2.Font = new Font("Microsoft Sans Serif", 8.8f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tbData2.Format = DateTimePickerFormat.Short;
            tbData2.Location = new Point(152, 33);
            tbData2.Name = "tbData2";
            tbData2.Size = new Size(80, 21);
            tbData2.TabIndex = 1;
            tbData2.Tag = "1";
            tbData2.CloseUp += new EventHandler(tbData1_ValueChanged);
            // 
            // btOk
            // 
            btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btOk.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            btOk.FlatStyle = FlatStyle.Flat;
            btOk.Location = new Point(6, 516);
            btOk.Name = "btOk";
            btOk.Size = new Size(75, 23);
            btOk.TabIndex = 4;
            btOk.Text = "Ok";
            btOk.UseVisualStyleBackColor = true;
            btOk.Wlaczony = true;
            btOk.Click += new EventHandler(btOk_Click);
            // 
            // dgRap
            // 
            dgRap.AllowUserToAddRows = false;
            dgRap.AllowUserToDeleteRows = false;
            dgRap.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgRap.BackgroundColor = Color.White;
            dgRap.BorderStyle = BorderStyle.None;
            dgRap.ColumnHeadersHeight = 35;
            dgRap.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgRap.Columns.AddRange(new DataGridViewColumn[] { nr, data, typ, nazwa, czesci, kod_wyr, sn, data_produkcji, data_sprzedazy, data_instalacji, opis_usterki, k1, k2, k3, pgsw, pgnw, pisw, pinw, usluga_serwisowa, opis_serwisanta, login, pid_kategori, pid_uslugi, pid_pr });
            dgRap.Drzewo = false;
            dgRap.EditMode = DataGridViewEditMode.EditOnEnter;
            dgRap.Location = new Point(7, 60);
            dgRap.LpVisible = true;
            dgRap.MultiSelect = false;
            dgRap.Name = "dgRap";
            dgRap.NoColumnForResize = 3;
            dgRap.readOnly = false;
            dgRap.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgRap.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dgRap.RowsDefaultCellStyle = dataGridViewCellStyle2;
            dgRap.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgRap.Size = new Size(1586, 424);
            dgRap.TabIndex = 5;
            dgRap.WspomagajPustePozycje = false;
            dgRap.CellClick += new DataGridViewCellEventHandler(dgRap_CellClick);
            dgRap.ColumnWidthChanged += new DataGridViewColumnEventHandler(dgRap_ColumnWidthChanged);
            // 
            // btEksport
            // 
            btEksport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btEksport.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            btEksport.FlatStyle = FlatStyle.Flat;
            btEksport.Location = new Point(98, 516);
            btEksport.Name = "btEksport";
            btEksport.Size = new Size(75, 23);
            btEksport.TabIndex = 7;
            btEksport.Text = "Eksport";
            btEksport.UseVisualStyleBackColor = true;
            btEksport.Wlaczony = true;
            btEksport.Click += new EventHandler(btEksport_Click);
            // 
            // progressBar1
            // 
            progressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            progressBar1.Location = new Point(6, 489);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(1582, 8);
            progressBar1.TabIndex = 8;
            // 
            // tbUszkodzoneSprzedane
            // 
            tbUszkodzoneSprzedane.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            tbUszkodzoneSprzedane.Location = new Point(1515, 500);
            tbUszkodzoneSprzedane.myAfterComma = 4;
            tbUszkodzoneSprzedane.myCommaAllowed = false;
            tbUszkodzoneSprzedane.myEnterNotAllowed = false;
            tbUszkodzoneSprzedane.myIpFormat = false;
            tbUszkodzoneSprzedane.myLeftZeroAllowed = false;
            tbUszkodzoneSprzedane.myNegativeAllowed = false;
            tbUszkodzoneSprzedane.myOnlyDigit = true;
            tbUszkodzoneSprzedane.myToolTipLabel = null;
            tbUszkodzoneSprzedane.myToolTipText = null;
            tbUszkodzoneSprzedane.myUpper = false;
            tbUszkodzoneSprzedane.Name = "tbUszkodzoneSprzedane";
            tbUszkodzoneSprzedane.ReadOnly = true;
            tbUszkodzoneSprzedane.Size = new Size(69, 20);
            tbUszkodzoneSprzedane.sizeable = false;
            tbUszkodzoneSprzedane.TabIndex = 9;
            // 
            // label3
            // 
            label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new Point(1371, 503);
            label3.Name = "label3";
            label3.Size = new Size(120, 13);
            label3.TabIndex = 10;
            label3.Text = "Naprawione/Sprzedane";
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new Point(1371, 532);
            label4.Name = "label4";
            label4.Size = new Size(138, 13);
            label4.TabIndex = 12;
            label4.Text = "Naprawione/Zainstalowane";
            // 
            // tbUszkodzoneZainstalowane
            // 
            tbUszkodzoneZainstalowane.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            tbUszkodzoneZainstalowane.Location = new Point(1515, 529);
            tbUszkodzoneZainstalowane.myAfterComma = 4;
            tbUszkodzoneZainstalowane.myCommaAllowed = false;
            tbUszkodzoneZainstalowane.myEnterNotAllowed = false;
            tbUszkodzoneZainstalowane.myIpFormat = false;
            tbUszkodzoneZainstalowane.myLeftZeroAllowed = false;
            tbUszkodzoneZainstalowane.myNegativeAllowed = false;
            tbUszkodzoneZainstalowane.myOnlyDigit = true;
            tbUszkodzoneZainstalowane.myToolTipLabel = null;
            tbUszkodzoneZainstalowane.myToolTipText = null;
            tbUszkodzoneZainstalowane.myUpper = false;
            tbUszkodzoneZainstalowane.Name = "tbUszkodzoneZainstalowane";
            tbUszkodzoneZainstalowane.ReadOnly = true;
            tbUszkodzoneZainstalowane.Size = new Size(69, 20);
            tbUszkodzoneZainstalowane.sizeable = false;
            tbUszkodzoneZainstalowane.TabIndex = 11;
            // 
            // tbKodWyrobu
            // 
            tbKodWyrobu.AutoCompleteList = new Dictionary<long, string>();
            tbKodWyrobu.CaseSensitive = false;
            tbKodWyrobu.Location = new Point(464, 33);
            tbKodWyrobu.MinTypedCharacters = 2;
            tbKodWyrobu.Multiline = true;
            tbKodWyrobu.Name = "tbKodWyrobu";
            tbKodWyrobu.SelectedIndex = -1;
            tbKodWyrobu.Size = new Size(54, 21);
            tbKodWyrobu.TabIndex = 15;
            tbKodWyrobu.Tag = "5";
            // 
            // tbNr
            // 
            tbNr.Location = new Point(56, 33);
            tbNr.Multiline = true;
            tbNr.Name = "tbNr";
            tbNr.Size = new Size(81, 21);
            tbNr.TabIndex = 16;
            tbNr.Tag = "0";
            tbNr.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // cbRodzaj
            // 
            cbRodzaj.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRodzaj.FlatStyle = FlatStyle.Flat;
            cbRodzaj.FormattingEnabled = true;
            cbRodzaj.Location = new Point(251, 33);
            cbRodzaj.Name = "cbRodzaj";
            cbRodzaj.Size = new Size(43, 21);
            cbRodzaj.TabIndex = 17;
            cbRodzaj.Tag = "2";
            cbRodzaj.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbNazwa
            // 
            tbNazwa.AutoCompleteList = new Dictionary<long, string>();
            tbNazwa.CaseSensitive = false;
            tbNazwa.Location = new Point(300, 33);
            tbNazwa.MinTypedCharacters = 2;
            tbNazwa.Multiline = true;
            tbNazwa.Name = "tbNazwa";
            tbNazwa.SelectedIndex = -1;
            tbNazwa.Size = new Size(42, 21);
            tbNazwa.TabIndex = 18;
            tbNazwa.Tag = "3";
            // 
            // tbSN
            // 
            tbSN.Location = new Point(537, 33);
            tbSN.Multiline = true;
            tbSN.Name = "tbSN";
            tbSN.Size = new Size(64, 21);
            tbSN.TabIndex = 19;
            tbSN.Tag = "6";
            tbSN.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbDataProd2
            // 
            tbDataProd2.Font = new Font("Microsoft Sans Serif", 8.8f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tbDataProd2.Format = DateTimePickerFormat.Short;
            tbDataProd2.Location = new Point(613, 33);
            tbDataProd2.Name = "tbDataProd2";
            tbDataProd2.Size = new Size(80, 21);
            tbDataProd2.TabIndex = 21;
            tbDataProd2.Tag = "7";
            tbDataProd2.CloseUp += new EventHandler(tbData1_ValueChanged);
            tbDataProd2.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbDataProd1
            // 
            tbDataProd1.Font = new Font("Microsoft Sans Serif", 8.8f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tbDataProd1.Format = DateTimePickerFormat.Short;
            tbDataProd1.Location = new Point(613, 8);
            tbDataProd1.Name = "tbDataProd1";
            tbDataProd1.Size = new Size(80, 21);
            tbDataProd1.TabIndex = 20;
            tbDataProd1.Tag = "7";
            tbDataProd1.CloseUp += new EventHandler(tbData1_ValueChanged);
            tbDataProd1.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbDataSprz2
            // 
            tbDataSprz2.Font = new Font("Microsoft Sans Serif", 8.8f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tbDataSprz2.Format = DateTimePickerFormat.Short;
            tbDataSprz2.Location = new Point(712, 33);
            tbDataSprz2.Name = "tbDataSprz2";
            tbDataSprz2.Size = new Size(80, 21);
            tbDataSprz2.TabIndex = 23;
            tbDataSprz2.Tag = "8";
            tbDataSprz2.CloseUp += new EventHandler(tbData1_ValueChanged);
            tbDataSprz2.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbDataSprz1
            // 
            tbDataSprz1.Font = new Font("Microsoft Sans Serif", 8.8f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tbDataSprz1.Format = DateTimePickerFormat.Short;
            tbDataSprz1.Location = new Point(712, 8);
            tbDataSprz1.Name = "tbDataSprz1";
            tbDataSprz1.Size = new Size(80, 21);
            tbDataSprz1.TabIndex = 22;
            tbDataSprz1.Tag = "8";
            tbDataSprz1.CloseUp += new EventHandler(tbData1_ValueChanged);
            tbDataSprz1.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbDataInst2
            // 
            tbDataInst2.Font = new Font("Microsoft Sans Serif", 8.8f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tbDataInst2.Format = DateTimePickerFormat.Short;
            tbDataInst2.Location = new Point(798, 33);
            tbDataInst2.Name = "tbDataInst2";
            tbDataInst2.Size = new Size(80, 21);
            tbDataInst2.TabIndex = 25;
            tbDataInst2.Tag = "9";
            tbDataInst2.CloseUp += new EventHandler(tbData1_ValueChanged);
            tbDataInst2.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbDataInst1
            // 
            tbDataInst1.Font = new Font("Microsoft Sans Serif", 8.8f, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            tbDataInst1.Format = DateTimePickerFormat.Short;
            tbDataInst1.Location = new Point(798, 8);
            tbDataInst1.Name = "tbDataInst1";
            tbDataInst1.Size = new Size(80, 21);
            tbDataInst1.TabIndex = 29;
            tbDataInst1.Tag = "9";
            tbDataInst1.CloseUp += new EventHandler(tbData1_ValueChanged);
            tbDataInst1.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbOpis
            // 
            tbOpis.Location = new Point(884, 33);
            tbOpis.Multiline = true;
            tbOpis.Name = "tbOpis";
            tbOpis.Size = new Size(61, 21);
            tbOpis.TabIndex = 26;
            tbOpis.Tag = "10";
            tbOpis.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // cbKatTK
            // 
            cbKatTK.DropDownStyle = ComboBoxStyle.DropDownList;
            cbKatTK.FlatStyle = FlatStyle.Flat;
            cbKatTK.FormattingEnabled = true;
            cbKatTK.Location = new Point(951, 33);
            cbKatTK.Name = "cbKatTK";
            cbKatTK.Size = new Size(69, 21);
            cbKatTK.TabIndex = 27;
            cbKatTK.Tag = "11";
            cbKatTK.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // cbUslugaSerwisowa
            // 
            cbUslugaSerwisowa.DropDownStyle = ComboBoxStyle.DropDownList;
            cbUslugaSerwisowa.FlatStyle = FlatStyle.Flat;
            cbUslugaSerwisowa.FormattingEnabled = true;
            cbUslugaSerwisowa.Location = new Point(1042, 33);
            cbUslugaSerwisowa.Name = "cbUslugaSerwisowa";
            cbUslugaSerwisowa.Size = new Size(74, 21);
            cbUslugaSerwisowa.TabIndex = 28;
            cbUslugaSerwisowa.Tag = "12";
            cbUslugaSerwisowa.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbOpisNaprawy
            // 
            tbOpisNaprawy.Location = new Point(1122, 33);
            tbOpisNaprawy.Multiline = true;
            tbOpisNaprawy.Name = "tbOpisNaprawy";
            tbOpisNaprawy.Size = new Size(73, 21);
            tbOpisNaprawy.TabIndex = 30;
            tbOpisNaprawy.Tag = "13";
            tbOpisNaprawy.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // tbCzesci
            // 
            tbCzesci.AutoCompleteList = new Dictionary<long, string>();
            tbCzesci.CaseSensitive = false;
            tbCzesci.Location = new Point(358, 33);
            tbCzesci.MinTypedCharacters = 2;
            tbCzesci.Multiline = true;
            tbCzesci.Name = "tbCzesci";
            tbCzesci.SelectedIndex = -1;
            tbCzesci.Size = new Size(80, 21);
            tbCzesci.TabIndex = 31;
            tbCzesci.Tag = "4";
            tbCzesci.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            tbCzesci.KeyPress += new KeyPressEventHandler(tbCzesci_KeyPress);
            // 
            // btZeruj
            // 
            btZeruj.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            btZeruj.FlatStyle = FlatStyle.Flat;
            btZeruj.Location = new Point(6, 25);
            btZeruj.Name = "btZeruj";
            btZeruj.Size = new Size(27, 26);
            btZeruj.TabIndex = 33;
            btZeruj.Text = "X";
            btZeruj.UseVisualStyleBackColor = true;
            btZeruj.Wlaczony = true;
            btZeruj.Click += new EventHandler(btZeruj_Click);
            // 
            // cbLogin
            // 
            cbLogin.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLogin.FlatStyle = FlatStyle.Flat;
            cbLogin.FormattingEnabled = true;
            cbLogin.Location = new Point(1246, 33);
            cbLogin.Name = "cbLogin";
            cbLogin.Size = new Size(49, 21);
            cbLogin.TabIndex = 34;
            cbLogin.Tag = "14";
            cbLogin.KeyDown += new KeyEventHandler(tbNr_KeyDown);
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new Point(297, 503);
            label1.Name = "label1";
            label1.Size = new Size(88, 13);
            label1.TabIndex = 36;
            label1.Text = "Usterki wszystkie";
            // 
            // tbUsterkiWszystkie
            // 
            tbUsterkiWszystkie.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbUsterkiWszystkie.Location = new Point(421, 500);
            tbUsterkiWszystkie.myAfterComma = 4;
            tbUsterkiWszystkie.myCommaAllowed = false;
            tbUsterkiWszystkie.myEnterNotAllowed = false;
            tbUsterkiWszystkie.myIpFormat = false;
            tbUsterkiWszystkie.myLeftZeroAllowed = false;
            tbUsterkiWszystkie.myNegativeAllowed = false;
            tbUsterkiWszystkie.myOnlyDigit = true;
            tbUsterkiWszystkie.myToolTipLabel = null;
            tbUsterkiWszystkie.myToolTipText = null;
            tbUsterkiWszystkie.myUpper = false;
            tbUsterkiWszystkie.Name = "tbUsterkiWszystkie";
            tbUsterkiWszystkie.ReadOnly = true;
            tbUsterkiWszystkie.Size = new Size(41, 20);
            tbUsterkiWszystkie.sizeable = false;
            tbUsterkiWszystkie.TabIndex = 35;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label2.AutoSize = true;
            label2.Location = new Point(297, 529);
            label2.Name = "label2";
            label2.Size = new Size(120, 13);
            label2.TabIndex = 37;
            label2.Text = "w tym unikalne naprawy";
            // 
            // tbNaprawy
            // 
            tbNaprawy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbNaprawy.Location = new Point(421, 526);
            tbNaprawy.myAfterComma = 4;
            tbNaprawy.myCommaAllowed = false;
            tbNaprawy.myEnterNotAllowed = false;
            tbNaprawy.myIpFormat = false;
            tbNaprawy.myLeftZeroAllowed = false;
            tbNaprawy.myNegativeAllowed = false;
            tbNaprawy.myOnlyDigit = true;
            tbNaprawy.myToolTipLabel = null;
            tbNaprawy.myToolTipText = null;
            tbNaprawy.myUpper = false;
            tbNaprawy.Name = "tbNaprawy";
            tbNaprawy.ReadOnly = true;
            tbNaprawy.Size = new Size(41, 20);
            tbNaprawy.sizeable = false;
            tbNaprawy.TabIndex = 38;
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Location = new Point(468, 503);
            label5.Name = "label5";
            label5.Size = new Size(58, 13);
            label5.TabIndex = 40;
            label5.Text = "Sprzedane";
            // 
            // tbSprzedane
            // 
            tbSprzedane.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbSprzedane.Location = new Point(550, 500);
            tbSprzedane.myAfterComma = 4;
            tbSprzedane.myCommaAllowed = false;
            tbSprzedane.myEnterNotAllowed = false;
            tbSprzedane.myIpFormat = false;
            tbSprzedane.myLeftZeroAllowed = false;
            tbSprzedane.myNegativeAllowed = false;
            tbSprzedane.myOnlyDigit = true;
            tbSprzedane.myToolTipLabel = null;
            tbSprzedane.myToolTipText = null;
            tbSprzedane.myUpper = false;
            tbSprzedane.Name = "tbSprzedane";
            tbSprzedane.ReadOnly = true;
            tbSprzedane.Size = new Size(45, 20);
            tbSprzedane.sizeable = false;
            tbSprzedane.TabIndex = 39;
            // 
            // label6
            // 
            label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label6.AutoSize = true;
            label6.Location = new Point(468, 529);
            label6.Name = "label6";
            label6.Size = new Size(76, 13);
            label6.TabIndex = 42;
            label6.Text = "Zainstalowane";
            // 
            // tbZainstalowane
            // 
            tbZainstalowane.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbZainstalowane.Location = new Point(550, 525);
            tbZainstalowane.myAfterComma = 4;
            tbZainstalowane.myCommaAllowed = false;
            tbZainstalowane.myEnterNotAllowed = false;
            tbZainstalowane.myIpFormat = false;
            tbZainstalowane.myLeftZeroAllowed = false;
            tbZainstalowane.myNegativeAllowed = false;
            tbZainstalowane.myOnlyDigit = true;
            tbZainstalowane.myToolTipLabel = null;
            tbZainstalowane.myToolTipText = null;
            tbZainstalowane.myUpper = false;
            tbZainstalowane.Name = "tbZainstalowane";
            tbZainstalowane.ReadOnly = true;
            tbZainstalowane.Size = new Size(45, 20);
            tbZainstalowane.sizeable = false;
            tbZainstalowane.TabIndex = 41;
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Interval = 500;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // cbPodzespol
            // 
            cbPodzespol.AutoSize = true;
            cbPodzespol.Location = new Point(300, 8);
            cbPodzespol.Name = "cbPodzespol";
            cbPodzespol.Size = new Size(77, 17);
            cbPodzespol.TabIndex = 43;
            cbPodzespol.Tag = "3";
            cbPodzespol.Text = "Podzespół";
            cbPodzespol.UseVisualStyleBackColor = true;
            cbPodzespol.CheckedChanged += new EventHandler(cbPodzespol_CheckedChanged);
            // 
            // nr
            // 
            nr.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            nr.DataPropertyName = "nr";
            nr.HeaderText = "Nr PR";
            nr.Name = "nr";
            nr.ReadOnly = true;
            nr.Resizable = DataGridViewTriState.True;
            nr.SortMode = DataGridViewColumnSortMode.Automatic;
            nr.Width = 96;
            // 
            // data
            // 
            data.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            data.DataPropertyName = "data";
            data.HeaderText = "Data PR";
            data.Name = "data";
            data.ReadOnly = true;
            // 
            // typ
            // 
            typ.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            typ.DataPropertyName = "typ";
            typ.HeaderText = "Rodzaj naprawy";
            typ.Name = "typ";
            typ.ReadOnly = true;
            typ.Width = 50;
            // 
            // nazwa
            // 
            nazwa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            nazwa.DataPropertyName = "nazwa";
            nazwa.HeaderText = "Nazwa wyrobu";
            nazwa.Name = "nazwa";
            nazwa.ReadOnly = true;
            nazwa.Width = 40;
            // 
            // czesci
            // 
            czesci.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            czesci.DataPropertyName = "czesci";
            czesci.HeaderText = "Części";
            czesci.Name = "czesci";
            czesci.ReadOnly = true;
            czesci.Width = 120;
            // 
            // kod_wyr
            // 
            kod_wyr.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            kod_wyr.DataPropertyName = "kod_wyr";
            kod_wyr.HeaderText = "Kod wyrobu";
            kod_wyr.Name = "kod_wyr";
            kod_wyr.ReadOnly = true;
            kod_wyr.Width = 60;
            // 
            // sn
            // 
            sn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            sn.DataPropertyName = "sn";
            sn.HeaderText = "Numer seryjny";
            sn.Name = "sn";
            sn.ReadOnly = true;
            sn.Width = 80;
            // 
            // data_produkcji
            // 
            data_produkcji.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            data_produkcji.DataPropertyName = "data_produkcji";
            data_produkcji.HeaderText = "Data produkcji";
            data_produkcji.Name = "data_produkcji";
            data_produkcji.ReadOnly = true;
            data_produkcji.Width = 90;
            // 
            // data_sprzedazy
            // 
            data_sprzedazy.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            data_sprzedazy.DataPropertyName = "data_sprzedazy";
            data_sprzedazy.HeaderText = "Data Sprzedazy";
            data_sprzedazy.Name = "data_sprzedazy";
            data_sprzedazy.ReadOnly = true;
            data_sprzedazy.Width = 90;
            // 
            // data_instalacji
            // 
            data_instalacji.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            data_instalacji.DataPropertyName = "data_instalacji";
            data_instalacji.HeaderText = "Data instalacji";
            data_instalacji.Name = "data_instalacji";
            data_instalacji.ReadOnly = true;
            data_instalacji.Width = 90;
            // 
            // opis_usterki
            // 
            opis_usterki.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            opis_usterki.DataPropertyName = "opis_usterki";
            opis_usterki.HeaderText = "Opis usterki";
            opis_usterki.Name = "opis_usterki";
            opis_usterki.ReadOnly = true;
            opis_usterki.Width = 150;
            // 
            // k1
            // 
            k1.DataPropertyName = "k1";
            k1.HeaderText = "Kategoria1";
            k1.Name = "k1";
            k1.ReadOnly = true;
            // 
            // k2
            // 
            k2.DataPropertyName = "k2";
            k2.HeaderText = "Kategoria2";
            k2.Name = "k2";
            k2.ReadOnly = true;
            // 
            // k3
            // 
            k3.DataPropertyName = "k3";
            k3.HeaderText = "Kategoria3";
            k3.Name = "k3";
            k3.ReadOnly = true;
            // 
            // pgsw
            // 
            pgsw.DataPropertyName = "program_glowny_s_w";
            pgsw.HeaderText = "P.główny stara wersja";
            pgsw.Name = "pgsw";
            pgsw.ReadOnly = true;
            pgsw.Width = 80;
            // 
            // pgnw
            // 
            pgnw.DataPropertyName = "program_glowny_n_w";
            pgnw.HeaderText = "P.główny nowa wersja";
            pgnw.Name = "pgnw";
            pgnw.ReadOnly = true;
            pgnw.Width = 80;
            // 
            // pisw
            // 
            pisw.DataPropertyName = "program_interfejsu_s_w";
            pisw.HeaderText = "P.interfejsu stawa wersja";
            pisw.Name = "pisw";
            pisw.ReadOnly = true;
            pisw.Width = 80;
            // 
            // pinw
            // 
            pinw.DataPropertyName = "program_interfejsu_n_w";
            pinw.HeaderText = "P.interfejsu nowa wersja";
            pinw.Name = "pinw";
            pinw.ReadOnly = true;
            pinw.Width = 80;
            // 
            // usluga_serwisowa
            // 
            usluga_serwisowa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            usluga_serwisowa.DataPropertyName = "usluga_serwisowa";
            usluga_serwisowa.HeaderText = "Usługa serwisowa";
            usluga_serwisowa.Name = "usluga_serwisowa";
            usluga_serwisowa.ReadOnly = true;
            // 
            // opis_serwisanta
            // 
            opis_serwisanta.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            opis_serwisanta.DataPropertyName = "opis_serwisanta";
            opis_serwisanta.HeaderText = "Opis serwisanta";
            opis_serwisanta.Name = "opis_serwisanta";
            opis_serwisanta.ReadOnly = true;
            // 
            // login
            // 
            login.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            login.DataPropertyName = "login";
            login.HeaderText = "Serwisant";
            login.Name = "login";
            login.ReadOnly = true;
            login.Width = 60;
            // 
            // pid_kategori
            // 
            pid_kategori.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            pid_kategori.DataPropertyName = "pid_kategori";
            pid_kategori.HeaderText = "pid_kategori";
            pid_kategori.Name = "pid_kategori";
            pid_kategori.ReadOnly = true;
            pid_kategori.Visible = false;
            // 
            // pid_uslugi
            // 
            pid_uslugi.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            pid_uslugi.DataPropertyName = "pid_uslugi";
            pid_uslugi.HeaderText = "pid_uslugi";
            pid_uslugi.Name = "pid_uslugi";
            pid_uslugi.ReadOnly = true;
            pid_uslugi.Visible = false;
            // 
            // pid_pr
            // 
            pid_pr.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            pid_pr.DataPropertyName = "pid_pr";
            pid_pr.HeaderText = "pid_pr";
            pid_pr.Name = "pid_pr";
            pid_pr.ReadOnly = true;
            pid_pr.Visible = false;
            // 
            // QualityControlForm
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1596, 557);
            Controls.Add(cbPodzespol);
            Controls.Add(label6);
            Controls.Add(tbZainstalowane);
            Controls.Add(label5);
            Controls.Add(tbSprzedane);
            Controls.Add(tbNaprawy);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(tbUsterkiWszystkie);
            Controls.Add(cbLogin);
            Controls.Add(btZeruj);
            Controls.Add(tbCzesci);
            Controls.Add(tbOpisNaprawy);
            Controls.Add(cbUslugaSerwisowa);
            Controls.Add(cbKatTK);
            Controls.Add(tbOpis);
            Controls.Add(tbDataInst2);
            Controls.Add(tbDataInst1);
            Controls.Add(tbDataSprz2);
            Controls.Add(tbDataSprz1);
            Controls.Add(tbDataProd2);
            Controls.Add(tbDataProd1);
            Controls.Add(tbSN);
            Controls.Add(tbNazwa);
            Controls.Add(cbRodzaj);
            Controls.Add(tbNr);
            Controls.Add(tbKodWyrobu);
            Controls.Add(label4);
            Controls.Add(tbUszkodzoneZainstalowane);
            Controls.Add(label3);
            Controls.Add(tbUszkodzoneSprzedane);
            Controls.Add(progressBar1);
            Controls.Add(btEksport);
            Controls.Add(dgRap);
            Controls.Add(btOk);
            Controls.Add(tbData2);
            Controls.Add(tbData1);
            MaximizeBox = false;
            Name = "KJ";
            Text = "Kontrola jakości";
            Load += new EventHandler(KJ_Load);
            Resize += new EventHandler(KJ_Resize);
            ((ISupportInitialize)dgRap).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
