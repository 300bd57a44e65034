/*
 * Lists repair records finished within a chosen date range, lets the user assign each one a
 * category in a combo box column, and writes those assignments back to pr_naprawy. Init queries
 * the database, binds the result through bsNaprawy to the grid, and re-applies the previous sort.
 * Product-code, category and category-tree choices each store their own filter string in a field,
 * and Filtruj joins them into bsNaprawy.Filter, so narrowing happens in memory without a new
 * query. Saving, editing, toggling a checkbox or pressing OK calls Init again.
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
    /// <summary>
    /// Obsługa naspisów TK
    /// </summary>
    public class NaprawyTK : myForm
    {
        /// <summary>
        /// Pid selection last returned by the category chooser; it is passed back in on the next
        /// open so the previous choice is preselected, and btCzysc2 clears it.
        /// </summary>
        String kodyDKPid;
        /// <summary>
        /// filtr1 holds the product-code IN clause, filtr2 the category pid IN clause and filtr3
        /// the tree clause; a null or empty value means that filter is off.
        /// </summary>
        String filtr1;
        String filtr2;
        String filtr3;
        /// <summary>
        /// Rebuilt on every Drzewo click and kept as a field so ClickNaMenu can hide it after a
        /// pick.
        /// </summary>
        private ContextMenuStrip menu;

        private myGrid dgNaprawy;
        private System.Windows.Forms.DateTimePicker tbData1;
        private System.Windows.Forms.DateTimePicker tbData2;
        private System.Windows.Forms.TextBox tbNazwa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbZakonczone;
        private System.Windows.Forms.CheckBox cbBezKodTK;
        private System.Windows.Forms.TextBox tbOpisUsterki;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbOpisNaprawy;
        private myButton btEdytuj;
        private System.Windows.Forms.TextBox tbKody;
        private myButton btKody;
        private myButton btZapisz;
        private myButton btAnuluj;
        private myButton btCzysc;
        private myButton btZakoncz;
        /// <summary>
        /// Sits between the query result and the grid; every in-memory filter is set on its Filter,
        /// and its Count is what tbIlosc shows.
        /// </summary>
        BindingSource bsNaprawy = new BindingSource();
        private myButton btCzysc2;
        private myButton btKodDK;
        private System.Windows.Forms.TextBox tbKodyDK;
        private myButton btEksport;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbIlosc;
        private myButton btCzysc3;
        private myButton btKodyDrzewo;
        private System.Windows.Forms.TextBox tbDrzewo;
        /// <summary>
        /// Category tree used both to build the pick menu and to turn typed paths into pid_kat
        /// values.
        /// </summary>
        classes.naprawy.Kategorie nk = new classes.naprawy.Kategorie();

        private System.ComponentModel.IContainer components = null;

        public NaprawyTK()
        {
            InitializeComponent();
        }

        private void NaprawyTK_Load(object sender, EventArgs e)
        {
            // The default range is the two weeks ending today; the query runs at once with these
            // values.
            tbData1.Value = DateTime.Today.AddDays(-14);
            tbData2.Value = DateTime.Today;
            Init();
        }

        /// <summary>
        /// Fillcja inicjalizująca wczytuje naprawy i kody wraz z nazwami naprawy.
        /// </summary>
        private void Init()
        {
            // The combo shows category names but stores pid, which matches pr_naprawy.pid_kategori
            // through the column's DataPropertyName.
            kodDK.DisplayMember = "nazwa";
            kodDK.ValueMember = "pid";
            kodDK.DataSource = MainForm.db.GetDTFromDB("SELECT nazwa, pid FROM kategorie");

            (kodDK.DataSource as DataTable).TableName = "no1";
            dgNaprawy.cbList.Add("no1");

            //naprawy
            String z = "";
            // Both checkboxes start checked in the designer, so the first load shows only finished
            // repairs that have no category yet (pid_kategori = 0).
            if (cbZakonczone.Checked)
            {
                z = " AND pr_naprawy.zakonczona = 1";
            }

            String y = "";
            if (cbBezKodTK.Checked)
            {
                y += " AND pr_naprawy.pid_kategori = 0";
            }

            // kopiuje kierunek i kolumne do sortowania aby ponownie ustawic
            System.ComponentModel.ListSortDirection sortOrder = (dgNaprawy.SortOrder == SortOrder.Ascending) ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending;
            DataGridViewColumn lastSortColumn = dgNaprawy.SortedColumn;

            // DISTINCT on pid keeps one row per repair despite the join to naprawy_kategorie, and
            // that inner join leaves out repairs with no row there. kod_wyrobu is padded to five
            // characters, e.g. 42 becomes "00042". gw is 1 for position types 2 and 5 and 0
            // otherwise, matching the checkbox column's TrueValue "1". The end date is cast to
            // date so the whole last day is included. Both dates are inserted as culture-formatted
            // short date strings.
            bsNaprawy.DataSource = MainForm.db.GetDTFromDB("SELECT DISTINCT(pr_naprawy.pid) AS pid,"
                    + " pr_naprawy.data_zakonczenia AS data,"
                    + " pr_poz.nazwa,"
                    + " uslugi_serwisowe.nazwa AS naprawy_nazwa ,"
                    + " pr_naprawy.pid_kategori,"
                    + "pr_naprawy.opis_uszkodzenia, pr_naprawy.opis_naprawy2, LPAD(pr_poz.kod_wyrobu::text,5,'0') AS kod_wyrobu, pid_kat1, pid_kat2, pid_kat3, CASE pr_poz.typ WHEN 2 THEN 1 WHEN 5 THEN 1 ELSE 0 END AS gw"
                    + " FROM pr_poz, pr_naprawy, uslugi_serwisowe, naprawy_kategorie"
                    + " WHERE"
                    + " pr_poz.id = pr_naprawy.pid_pr_poz AND"
                    + " pr_naprawy.pid_naprawy = uslugi_serwisowe.pid AND"
                    + " pr_naprawy.pid = naprawy_kategorie.pid_naprawy AND"
                    + " pr_naprawy.data_zakonczenia >= '" + tbData1.Value.ToShortDateString() + "' AND"
                    + " pr_naprawy.data_zakonczenia::date <= '" + tbData2.Value.ToShortDateString() + "'"
                    + z + y
                    + " ORDER BY pr_naprawy.pid");
            dgNaprawy.DataSource = bsNaprawy;
            
            // przywracamy sortowanie danynch
            if (lastSortColumn != null)
            {
                dgNaprawy.Sort(dgNaprawy.Columns[lastSortColumn.Name], sortOrder);
            }

            // Count reflects any filter already on bsNaprawy.
            tbIlosc.Text = bsNaprawy.Count.ToString();
        }

        /// <summary>
        /// Edytuje wybraną usługę serwisową
        /// </summary>
        private void btEdytuj_Click(object sender, EventArgs e)
        {
            if (dgNaprawy.Rows.Count == 0) return;
            // The saved index, not the record, is restored after the reload, so the selection
            // lands on whatever row now sits at that position.
            int x = bsNaprawy.Position;
            PRNaprawy pr_NapraTmp = new PRNaprawy();
            pr_NapraTmp.pidPRNA = (int)(bsNaprawy.Current as DataRowView).Row["pid"];
            try
            {
                // kod_wyrobu arrives as padded text, so parsing turns "00042" back into 42; an
                // empty or non-numeric value leaves snWyrob at its default.
                pr_NapraTmp.snWyrob = int.Parse((bsNaprawy.Current as DataRowView).Row["kod_wyrobu"].ToString());
            }
            catch { }

            // The dialog is modal; Init afterwards picks up anything it changed.
            Naprawa naprawa = new Naprawa(pr_NapraTmp, false);
            naprawa.ShowDialog();
            Init();
            bsNaprawy.Position = x;
        }

        private void dgNaprawy_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Reads the hidden description columns by name; exceptions, for example from a
                // null cell value, are swallowed and leave the boxes unchanged.
                tbOpisUsterki.Text = dgNaprawy["opisUszkodz", e.RowIndex].Value.ToString();
                tbOpisNaprawy.Text = dgNaprawy["opisNaprawy", e.RowIndex].Value.ToString();
            }
            catch { }
        }

        private void cbZakonczone_CheckedChanged(object sender, EventArgs e)
        {
            Init();
        }

        private void cbBezKodTK_CheckedChanged(object sender, EventArgs e)
        {
            Init();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // Commits a pending combo edit so the loop reads the value just chosen.
            dgNaprawy.EndEdit();
            // Walks the grid rows currently shown, so rows hidden by a filter are not written;
            // every shown row is updated, changed or not.
            for (int i = 0; i < dgNaprawy.Rows.Count; i++)
            {
                MainForm.db.SQLCmd("UPDATE pr_naprawy SET pid_kategori = " + dgNaprawy["kodDK", i].Value + " WHERE pid = " + dgNaprawy["pid", i].Value);
            }
            // With "bez kodu" checked, rows that were just given a category drop out on this
            // reload.
            Init();
        }

        private void btKody_Click(object sender, EventArgs e)
        {
            // true puts the chooser in product-code mode; the previous code string is handed in as
            // the starting selection.
            WybierzKodyTK wybor = new WybierzKodyTK(true);
            wybor.Location = new Point(btKody.Location.X, btKody.Location.Y);
            wybor.wybraneKody = tbKody.Text;
            wybor.ShowDialog();

            if (!string.IsNullOrEmpty(wybor.wybraneKody))
            {
                String txt = wybor.wybraneKody;
                // Brackets are stripped and each item is quoted, e.g. "(12,345)" becomes
                // "('12','345')", giving a DataView IN list against the text column kod_wyrobu.
                txt = txt.Replace("(", "").Replace(")", "");
                String[] ar = txt.Split(',');
                txt = "(";
                for (int i = 0; i < ar.Length; i++)
                {
                    if (i > 0)
                        txt += ",";
                    txt += "'" + ar[i] + "'";
                }
                txt += ")";
                filtr1 = "kod_wyrobu IN " + txt;
                Filtruj();
                tbKody.Text = wybor.wybraneKody;
            }
            else
            {
                // An empty result turns the code filter off while the other filters stay active.
                filtr1 = "";
                Filtruj();
                tbKody.Text = "";
            }

            tbIlosc.Text = bsNaprawy.Count.ToString();
        }

        private void tbNazwa_TextChanged(object sender, EventArgs e)
        {
            // Overwrites the whole Filter, so the code, category and tree filters are not applied
            // until Filtruj runs again. Quotes are doubled to keep the expression valid, and the *
            // wildcards make it a contains match.
            bsNaprawy.Filter = "nazwa like '*" + tbNazwa.Text.Replace("'", "''") + "*'";
        }

        private void dgNaprawy_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking any cell opens the current row the same way the Edytuj button does.
            btEdytuj_Click(null, null);
        }

        private void btCzysc_Click(object sender, EventArgs e)
        {
            // Filtruj then rebuilds the filter from the remaining filtr2 and filtr3.
            bsNaprawy.Filter = "";
            tbKody.Text = "";
            tbIlosc.Text = bsNaprawy.Count.ToString();

            filtr1 = "";
            Filtruj();
        }

        private void btZakoncz_Click(object sender, EventArgs e)
        {
            // Saves all shown rows before closing.
            btZapisz_Click(null, null);
            Close();
        }

        private void btKodDK_Click(object sender, EventArgs e)
        {
            // false switches the chooser to category mode, which returns pids and display names
            // separately.
            WybierzKodyTK wybor = new WybierzKodyTK(false);
            wybor.Location = new Point(btKody.Location.X, btKody.Location.Y);
            wybor.wybraneDKPidy = kodyDKPid;
            wybor.ShowDialog();

            if (!string.IsNullOrEmpty(wybor.wybraneDKPidy))
            {
                String txt = wybor.wybraneDKPidy;
                txt = txt.Replace("(", "").Replace(")", "");
                String[] ar = txt.Split(',');
                txt = "(";
                for (int i = 0; i < ar.Length; i++)
                {
                    if (i > 0)
                        txt += ",";
                    txt += "'" + ar[i] + "'";
                }
                txt += ")";
                // The same quoting as the code filter applies, e.g. "(3,8)" becomes "pid_kategori
                // IN ('3','8')".
                filtr2 = "pid_kategori IN " + txt;
                Filtruj();
                tbKodyDK.Text = wybor.wybraneDKText; // nazwy
                // The box shows names while the pids are kept for the next open.
                kodyDKPid = wybor.wybraneDKPidy;
            }
            else
            {
                filtr2 = "";
                Filtruj();
                tbKodyDK.Text = "";
            }

            tbIlosc.Text = bsNaprawy.Count.ToString();
        }

        private void btCzysc2_Click(object sender, EventArgs e)
        {
            bsNaprawy.Filter = "";
            tbKodyDK.Text = "";
            kodyDKPid = "";
            tbIlosc.Text = bsNaprawy.Count.ToString();
            filtr2 = "";
            Filtruj();
        }

        private void btEksport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                export eks = new export();
                // A false return stops silently; only an exception shows the failure message.
                bool ret = eks.makeExcelFile(this.dgNaprawy, "Kody DK");
                if (ret == false)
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
                // Opens servis.xlsx from the current working directory with the program associated
                // with that file type.
                System.Diagnostics.Process.Start(System.IO.Directory.GetCurrentDirectory() + "\\servis.xlsx");
            }
            catch
            {
                MessageBox.Show("Wystąpił błąd podczas otwierania pliku");
            }
        }

        private void btKodyDrzewo_Click(object sender, EventArgs e)
        {
            menu = new ContextMenuStrip();

            // Filled from root 0, and ClickNaMenu is attached as the click handler.
            nk.FillMenus(menu.Items, 0, this.ClickNaMenu);

            menu.Show(this.tbDrzewo, new Point(0, 0));
        }

        private void ClickNaMenu(object sender, EventArgs e)
        {
            // The item's Tag must hold an int category id, or the cast throws.
            int pidNaprawy = (int)(sender as ToolStripMenuItem).Tag;

            classes.naprawy.Kategoria ktg = nk.DajKategorie(pidNaprawy);
            if (tbDrzewo.Text.Trim() != "")
            {
                tbDrzewo.Text += ",";
            }

            // Paths accumulate comma-separated, e.g. "(2.7)" and then "(2.7),(3)".
            tbDrzewo.Text += "(" + ktg.ip_kat + ")";

            menu.Hide();

            // The whole text is re-parsed, so paths typed by hand are included too.
            DajFiltrDrzewa();
            Filtruj();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Changing the date pickers does not reload; this button reruns the query with the new
            // range.
            Init();
        }

        private void btCzysc3_Click(object sender, EventArgs e)
        {
            // Re-applies a tree filter typed or edited directly in tbDrzewo.
            DajFiltrDrzewa();
            Filtruj();
        }

        /// <summary>
        /// Parses tbDrzewo. For "(2.7),(3)", the first part splits on '.' into 2 and 7, goes
        /// through nk.DajPidKategori, and yields "(pid_kat1 = A AND pid_kat2 = B)". The second
        /// yields "(pid_kat1 = C)". The parts are joined with " OR". A level that resolves to 0 or
        /// less is left out, so a shorter path matches everything beneath it.
        /// </summary>
        private void DajFiltrDrzewa()
        {
            if (tbDrzewo.Text.Trim() == "")
            {
                filtr3 = "";
            }
            else
            {
                String f = "";
                try
                {
                    String[] ktg = tbDrzewo.Text.Trim().Split(',');
                    foreach (String k in ktg)
                    {
                        if (f != "")
                            f += " OR";
                        // (2.7)(3)
                        String[] k1 = k.Split('.');//2.7
                        classes.naprawy.Kategoria naprfiltr_temp = new classes.naprawy.Kategoria();
                        if (k1.Length > 0) naprfiltr_temp.pid_kat1 = Convert.ToInt32(k1[0].Replace("(", "").Replace(")", ""));
                        if (k1.Length > 1) naprfiltr_temp.pid_kat2 = Convert.ToInt32(k1[1].Replace("(", "").Replace(")", ""));
                        if (k1.Length > 2) naprfiltr_temp.pid_kat3 = Convert.ToInt32(k1[2].Replace("(", "").Replace(")", ""));
                        f += "(";
                        classes.naprawy.Kategoria naprfiltr = nk.DajPidKategori(naprfiltr_temp);
                        f += "pid_kat1 = " + naprfiltr.pid_kat1;
                        if (naprfiltr.pid_kat2 > 0)
                            f += " AND pid_kat2 = " + naprfiltr.pid_kat2;
                        if (naprfiltr.pid_kat3 > 0)
                            f += " AND pid_kat3 = " + naprfiltr.pid_kat3;
                         f += ")";
                    }
                }
                catch
                {
                    // A non-numeric part throws here, and the return leaves filtr3 at its earlier
                    // value.
                    MessageBox.Show("Prawidłowy filtr to np: (1.3.7),(3.5),(4)");
                    return;
                }

                // The outer brackets keep the OR group intact when Filtruj ANDs it with the other
                // filters.
                f = "(" + f + ")";
                filtr3 = f;
            }
        }

        /// <summary>
        /// Filtrowanie
        /// </summary>
        private void Filtruj()
        {
            // Joins the non-empty filters with AND, e.g. "kod_wyrobu IN ('1') AND ((pid_kat1 =
            // 2))"; when all are empty the filter is cleared. This replaces any name filter from
            // tbNazwa.
            String f = "";
            if (!string.IsNullOrEmpty(filtr1))
            {
                f = filtr1;
            }
            if (!string.IsNullOrEmpty(filtr2))
            {
                if (f != "")
                    f += " AND ";
                f += filtr2;
            }
          
            if (!string.IsNullOrEmpty(filtr3))
            {
                if (f != "")
                    f += " AND ";
                f += filtr3;
            }
            bsNaprawy.Filter = f;
        }
        #region Kod wygenerowany przez program Projektant formularzy systemu Windows

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.DataGridViewTextBoxColumn pid;
        private System.Windows.Forms.DataGridViewTextBoxColumn data;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn kodWyr;
        private System.Windows.Forms.DataGridViewCheckBoxColumn gw;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwaNaprawy;
        /// <summary>
        /// Its Name "kodDK" is read in btZapisz_Click and the column is configured in Init, so
        /// renaming it breaks both; "pid", "opisUszkodz" and "opisNaprawy" are likewise looked up
        /// by name.
        /// </summary>
        private DataGridViewComboBoxColumn kodDK;
        private System.Windows.Forms.DataGridViewTextBoxColumn opisNaprawy;
        private System.Windows.Forms.DataGridViewTextBoxColumn opisUszkodz;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_kat1;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_kat2;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid_kat3;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Click reloads through Init with the current date range.
        /// </summary>
        private myButton btOK;
        /// <summary>
        /// Metoda niezbędna do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgNaprawy = new servis.controls.myGrid(this.components);
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kodWyr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gw = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nazwaNaprawy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kodDK = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.opisNaprawy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.opisUszkodz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_kat1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_kat2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_kat3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbData1 = new System.Windows.Forms.DateTimePicker();
            this.tbData2 = new System.Windows.Forms.DateTimePicker();
            this.tbNazwa = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbZakonczone = new System.Windows.Forms.CheckBox();
            this.cbBezKodTK = new System.Windows.Forms.CheckBox();
            this.tbOpisUsterki = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbOpisNaprawy = new System.Windows.Forms.TextBox();
            this.btEdytuj = new servis.controls.myButton(this.components);
            this.tbKody = new System.Windows.Forms.TextBox();
            this.btKody = new servis.controls.myButton(this.components);
            this.btZapisz = new servis.controls.myButton(this.components);
            this.btAnuluj = new servis.controls.myButton(this.components);
            this.btCzysc = new servis.controls.myButton(this.components);
            this.btZakoncz = new servis.controls.myButton(this.components);
            this.btCzysc2 = new servis.controls.myButton(this.components);
            this.btKodDK = new servis.controls.myButton(this.components);
            this.tbKodyDK = new System.Windows.Forms.TextBox();
            this.btEksport = new servis.controls.myButton(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.tbIlosc = new System.Windows.Forms.TextBox();
            this.btCzysc3 = new servis.controls.myButton(this.components);
            this.btKodyDrzewo = new servis.controls.myButton(this.components);
            this.tbDrzewo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btOK = new servis.controls.myButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgNaprawy)).BeginInit();
            this.SuspendLayout();
            // 
            // dgNaprawy
            // 
            this.dgNaprawy.AllowUserToAddRows = false;
            this.dgNaprawy.AllowUserToDeleteRows = false;
            this.dgNaprawy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgNaprawy.BackgroundColor = System.Drawing.Color.White;
            this.dgNaprawy.ColumnHeadersHeight = 35;
            this.dgNaprawy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgNaprawy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pid,
            this.data,
            this.nazwa,
            this.kodWyr,
            this.gw,
            this.nazwaNaprawy,
            this.kodDK,
            this.opisNaprawy,
            this.opisUszkodz,
            this.pid_kat1,
            this.pid_kat2,
            this.pid_kat3});
            this.dgNaprawy.Drzewo = false;
            this.dgNaprawy.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgNaprawy.Location = new System.Drawing.Point(4, 67);
            this.dgNaprawy.LpVisible = true;
            this.dgNaprawy.Name = "dgNaprawy";
            this.dgNaprawy.NoColumnForResize = 1;
            this.dgNaprawy.readOnly = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgNaprawy.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgNaprawy.Size = new System.Drawing.Size(1017, 187);
            this.dgNaprawy.TabIndex = 0;
            this.dgNaprawy.WspomagajPustePozycje = false;
            this.dgNaprawy.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgNaprawy_CellDoubleClick);
            this.dgNaprawy.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgNaprawy_RowEnter);
            // 
            // pid
            // 
            this.pid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.Visible = false;
            // 
            // data
            // 
            this.data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.data.DataPropertyName = "data";
            this.data.HeaderText = "Data";
            this.data.Name = "data";
            this.data.ReadOnly = true;
            this.data.Width = 189;
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.nazwa.Width = 288;
            // 
            // kodWyr
            // 
            this.kodWyr.DataPropertyName = "kod_wyrobu";
            this.kodWyr.HeaderText = "Kod wyrobu";
            this.kodWyr.Name = "kodWyr";
            this.kodWyr.ReadOnly = true;
            this.kodWyr.Width = 50;
            // 
            // gw
            // 
            this.gw.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gw.DataPropertyName = "gw";
            this.gw.FalseValue = "0";
            this.gw.HeaderText = "GW";
            this.gw.Name = "gw";
            this.gw.ReadOnly = true;
            this.gw.TrueValue = "1";
            this.gw.Width = 30;
            // 
            // nazwaNaprawy
            // 
            this.nazwaNaprawy.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nazwaNaprawy.DataPropertyName = "naprawy_nazwa";
            this.nazwaNaprawy.HeaderText = "Usługa serwisowa";
            this.nazwaNaprawy.Name = "nazwaNaprawy";
            this.nazwaNaprawy.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nazwaNaprawy.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.nazwaNaprawy.Width = 200;
            // 
            // kodDK
            // 
            this.kodDK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.kodDK.DataPropertyName = "pid_kategori";
            this.kodDK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.kodDK.HeaderText = "Kod DK";
            this.kodDK.Name = "kodDK";
            this.kodDK.Width = 200;
            // 
            // opisNaprawy
            // 
            this.opisNaprawy.DataPropertyName = "opis_naprawy2";
            this.opisNaprawy.HeaderText = "opisNaprawy";
            this.opisNaprawy.Name = "opisNaprawy";
            this.opisNaprawy.Visible = false;
            // 
            // opisUszkodz
            // 
            this.opisUszkodz.DataPropertyName = "opis_uszkodzenia";
            this.opisUszkodz.HeaderText = "opisUszkodz";
            this.opisUszkodz.Name = "opisUszkodz";
            this.opisUszkodz.Visible = false;
            // 
            // pid_kat1
            // 
            this.pid_kat1.DataPropertyName = "pid_kat1";
            this.pid_kat1.HeaderText = "pid_kat1";
            this.pid_kat1.Name = "pid_kat1";
            this.pid_kat1.Visible = false;
            // 
            // pid_kat2
            // 
            this.pid_kat2.DataPropertyName = "pid_kat2";
            this.pid_kat2.HeaderText = "pid_kat2";
            this.pid_kat2.Name = "pid_kat2";
            this.pid_kat2.Visible = false;
            // 
            // pid_kat3
            // 
            this.pid_kat3.DataPropertyName = "pid_kat3";
            this.pid_kat3.HeaderText = "pid_kat3";
            this.pid_kat3.Name = "pid_kat3";
            this.pid_kat3.Visible = false;
            // 
            // tbData1
            // 
            this.tbData1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbData1.Location = new System.Drawing.Point(50, 13);
            this.tbData1.Name = "tbData1";
            this.tbData1.Size = new System.Drawing.Size(75, 20);
            this.tbData1.TabIndex = 1;
            // 
            // tbData2
            // 
            this.tbData2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.tbData2.Location = new System.Drawing.Point(131, 13);
            this.tbData2.Name = "tbData2";
            this.tbData2.Size = new System.Drawing.Size(75, 20);
            this.tbData2.TabIndex = 3;
            // 
            // tbNazwa
            // 
            this.tbNazwa.Location = new System.Drawing.Point(50, 41);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(156, 20);
            this.tbNazwa.TabIndex = 5;
            this.tbNazwa.TextChanged += new System.EventHandler(this.tbNazwa_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Nazwa:";
            // 
            // cbZakonczone
            // 
            this.cbZakonczone.AutoSize = true;
            this.cbZakonczone.Checked = true;
            this.cbZakonczone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbZakonczone.Location = new System.Drawing.Point(263, 19);
            this.cbZakonczone.Name = "cbZakonczone";
            this.cbZakonczone.Size = new System.Drawing.Size(156, 17);
            this.cbZakonczone.TabIndex = 7;
            this.cbZakonczone.Text = "Tylko naprawy zakończone";
            this.cbZakonczone.UseVisualStyleBackColor = true;
            this.cbZakonczone.CheckedChanged += new System.EventHandler(this.cbZakonczone_CheckedChanged);
            // 
            // cbBezKodTK
            // 
            this.cbBezKodTK.AutoSize = true;
            this.cbBezKodTK.Checked = true;
            this.cbBezKodTK.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBezKodTK.Location = new System.Drawing.Point(263, 41);
            this.cbBezKodTK.Name = "cbBezKodTK";
            this.cbBezKodTK.Size = new System.Drawing.Size(142, 17);
            this.cbBezKodTK.TabIndex = 8;
            this.cbBezKodTK.Text = "Tylko naprawy bez kodu";
            this.cbBezKodTK.UseVisualStyleBackColor = true;
            this.cbBezKodTK.CheckedChanged += new System.EventHandler(this.cbBezKodTK_CheckedChanged);
            // 
            // tbOpisUsterki
            // 
            this.tbOpisUsterki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOpisUsterki.Location = new System.Drawing.Point(4, 273);
            this.tbOpisUsterki.Multiline = true;
            this.tbOpisUsterki.Name = "tbOpisUsterki";
            this.tbOpisUsterki.ReadOnly = true;
            this.tbOpisUsterki.Size = new System.Drawing.Size(555, 133);
            this.tbOpisUsterki.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 257);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Opis dealera:";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(562, 257);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Opis naprawy:";
            // 
            // tbOpisNaprawy
            // 
            this.tbOpisNaprawy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOpisNaprawy.Location = new System.Drawing.Point(565, 273);
            this.tbOpisNaprawy.Multiline = true;
            this.tbOpisNaprawy.Name = "tbOpisNaprawy";
            this.tbOpisNaprawy.ReadOnly = true;
            this.tbOpisNaprawy.Size = new System.Drawing.Size(375, 133);
            this.tbOpisNaprawy.TabIndex = 12;
            // 
            // btEdytuj
            // 
            this.btEdytuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btEdytuj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btEdytuj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEdytuj.Location = new System.Drawing.Point(946, 319);
            this.btEdytuj.Name = "btEdytuj";
            this.btEdytuj.Size = new System.Drawing.Size(75, 23);
            this.btEdytuj.TabIndex = 14;
            this.btEdytuj.Text = "Edytuj";
            this.btEdytuj.UseVisualStyleBackColor = true;
            this.btEdytuj.Wlaczony = true;
            this.btEdytuj.Click += new System.EventHandler(this.btEdytuj_Click);
            // 
            // tbKody
            // 
            this.tbKody.Location = new System.Drawing.Point(499, 11);
            this.tbKody.Multiline = true;
            this.tbKody.Name = "tbKody";
            this.tbKody.ReadOnly = true;
            this.tbKody.Size = new System.Drawing.Size(78, 49);
            this.tbKody.TabIndex = 15;
            // 
            // btKody
            // 
            this.btKody.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btKody.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btKody.Location = new System.Drawing.Point(420, 13);
            this.btKody.Name = "btKody";
            this.btKody.Size = new System.Drawing.Size(73, 23);
            this.btKody.TabIndex = 16;
            this.btKody.Text = "Kody wyrobu - filtr";
            this.btKody.UseVisualStyleBackColor = true;
            this.btKody.Wlaczony = true;
            this.btKody.Click += new System.EventHandler(this.btKody_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZapisz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZapisz.Location = new System.Drawing.Point(946, 348);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 17;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Wlaczony = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btAnuluj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAnuluj.Location = new System.Drawing.Point(946, 290);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 18;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btCzysc
            // 
            this.btCzysc.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btCzysc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCzysc.Location = new System.Drawing.Point(420, 37);
            this.btCzysc.Name = "btCzysc";
            this.btCzysc.Size = new System.Drawing.Size(73, 23);
            this.btCzysc.TabIndex = 19;
            this.btCzysc.Text = "Czyść";
            this.btCzysc.UseVisualStyleBackColor = true;
            this.btCzysc.Wlaczony = true;
            this.btCzysc.Click += new System.EventHandler(this.btCzysc_Click);
            // 
            // btZakoncz
            // 
            this.btZakoncz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZakoncz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZakoncz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZakoncz.Location = new System.Drawing.Point(946, 377);
            this.btZakoncz.Name = "btZakoncz";
            this.btZakoncz.Size = new System.Drawing.Size(75, 23);
            this.btZakoncz.TabIndex = 20;
            this.btZakoncz.Text = "Zakończ";
            this.btZakoncz.UseVisualStyleBackColor = true;
            this.btZakoncz.Wlaczony = true;
            this.btZakoncz.Click += new System.EventHandler(this.btZakoncz_Click);
            // 
            // btCzysc2
            // 
            this.btCzysc2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btCzysc2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCzysc2.Location = new System.Drawing.Point(583, 37);
            this.btCzysc2.Name = "btCzysc2";
            this.btCzysc2.Size = new System.Drawing.Size(65, 23);
            this.btCzysc2.TabIndex = 23;
            this.btCzysc2.Text = "Czyść";
            this.btCzysc2.UseVisualStyleBackColor = true;
            this.btCzysc2.Wlaczony = true;
            this.btCzysc2.Click += new System.EventHandler(this.btCzysc2_Click);
            // 
            // btKodDK
            // 
            this.btKodDK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btKodDK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btKodDK.Location = new System.Drawing.Point(583, 13);
            this.btKodDK.Name = "btKodDK";
            this.btKodDK.Size = new System.Drawing.Size(65, 23);
            this.btKodDK.TabIndex = 22;
            this.btKodDK.Text = "Kody DK ";
            this.btKodDK.UseVisualStyleBackColor = true;
            this.btKodDK.Wlaczony = true;
            this.btKodDK.Click += new System.EventHandler(this.btKodDK_Click);
            // 
            // tbKodyDK
            // 
            this.tbKodyDK.Location = new System.Drawing.Point(654, 11);
            this.tbKodyDK.Multiline = true;
            this.tbKodyDK.Name = "tbKodyDK";
            this.tbKodyDK.ReadOnly = true;
            this.tbKodyDK.Size = new System.Drawing.Size(96, 49);
            this.tbKodyDK.TabIndex = 21;
            // 
            // btEksport
            // 
            this.btEksport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btEksport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btEksport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEksport.Location = new System.Drawing.Point(946, 261);
            this.btEksport.Name = "btEksport";
            this.btEksport.Size = new System.Drawing.Size(75, 23);
            this.btEksport.TabIndex = 24;
            this.btEksport.Text = "Eksport";
            this.btEksport.UseVisualStyleBackColor = true;
            this.btEksport.Wlaczony = true;
            this.btEksport.Click += new System.EventHandler(this.btEksport_Click);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(408, 257);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Ilość pozycji:";
            // 
            // tbIlosc
            // 
            this.tbIlosc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIlosc.Location = new System.Drawing.Point(489, 254);
            this.tbIlosc.Name = "tbIlosc";
            this.tbIlosc.ReadOnly = true;
            this.tbIlosc.Size = new System.Drawing.Size(70, 20);
            this.tbIlosc.TabIndex = 26;
            // 
            // btCzysc3
            // 
            this.btCzysc3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btCzysc3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCzysc3.Location = new System.Drawing.Point(756, 37);
            this.btCzysc3.Name = "btCzysc3";
            this.btCzysc3.Size = new System.Drawing.Size(70, 23);
            this.btCzysc3.TabIndex = 29;
            this.btCzysc3.Text = "Odśwież";
            this.btCzysc3.UseVisualStyleBackColor = true;
            this.btCzysc3.Wlaczony = true;
            this.btCzysc3.Click += new System.EventHandler(this.btCzysc3_Click);
            // 
            // btKodyDrzewo
            // 
            this.btKodyDrzewo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btKodyDrzewo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btKodyDrzewo.Location = new System.Drawing.Point(756, 13);
            this.btKodyDrzewo.Name = "btKodyDrzewo";
            this.btKodyDrzewo.Size = new System.Drawing.Size(70, 23);
            this.btKodyDrzewo.TabIndex = 28;
            this.btKodyDrzewo.Text = "Drzewo";
            this.btKodyDrzewo.UseVisualStyleBackColor = true;
            this.btKodyDrzewo.Wlaczony = true;
            this.btKodyDrzewo.Click += new System.EventHandler(this.btKodyDrzewo_Click);
            // 
            // tbDrzewo
            // 
            this.tbDrzewo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDrzewo.Location = new System.Drawing.Point(832, 12);
            this.tbDrzewo.Multiline = true;
            this.tbDrzewo.Name = "tbDrzewo";
            this.tbDrzewo.Size = new System.Drawing.Size(189, 49);
            this.tbDrzewo.TabIndex = 27;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Za okres";
            // 
            // btOK
            // 
            this.btOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOK.Location = new System.Drawing.Point(212, 14);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(36, 23);
            this.btOK.TabIndex = 31;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Wlaczony = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // NaprawyTK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1026, 409);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btCzysc3);
            this.Controls.Add(this.btKodyDrzewo);
            this.Controls.Add(this.tbDrzewo);
            this.Controls.Add(this.tbIlosc);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btEksport);
            this.Controls.Add(this.btCzysc2);
            this.Controls.Add(this.btKodDK);
            this.Controls.Add(this.tbKodyDK);
            this.Controls.Add(this.btZakoncz);
            this.Controls.Add(this.btCzysc);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btKody);
            this.Controls.Add(this.tbKody);
            this.Controls.Add(this.btEdytuj);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbOpisNaprawy);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbOpisUsterki);
            this.Controls.Add(this.cbBezKodTK);
            this.Controls.Add(this.cbZakonczone);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.tbData2);
            this.Controls.Add(this.tbData1);
            this.Controls.Add(this.dgNaprawy);
            this.MinimumSize = new System.Drawing.Size(945, 409);
            this.Name = "NaprawyTK";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "NaprawyTK";
            this.Load += new System.EventHandler(this.NaprawyTK_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgNaprawy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }



}
