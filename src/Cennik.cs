/*
 * Shows the price list from cennik.Fill() in a read-only grid through a BindingSource whose filter
 * follows the search box. Odswiez reloads the table, stores the table and grid in cennik,
 * reapplies the filter and reselects a row by pid. New and Edit open PriceItemForm as a dialog and
 * reload only when it reports ok. CurrPid yields 0 when no row is current, and each action stops
 * on 0.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Price list with a search box. With wybierz set, Wybierz (or double-click/Enter) loads the
    /// row into cennik, sets wybrany and closes; otherwise a double-click edits the row.
    /// </summary>
    public class Cennik : myForm
    {
        /// <summary>
        /// Read when the form loads, for the Wybierz button, and at each Enter press, so it must be
        /// set before the form is shown.
        /// </summary>
        public bool wybierz = false;
        /// <summary>
        /// Set only after a successful choice; closing any other way leaves it false, so the caller
        /// checks it before reading cennik.
        /// </summary>
        public bool wybrany = false;
        public classes.cennik cennik = new classes.cennik();

        private BindingSource bs = new BindingSource();
        private IContainer components = null;
        private myGrid dgCennik;
        private TextBox tbFind;
        private myButton btWybierz, btNowy, btEdytuj, btUsun, btZamknij;

        public Cennik()
        {
            InitializeComponent();
            dgCennik.keyEnter = () => { if (wybierz) btWybierz_Click(null, null); else btEdytuj_Click(null, null); return true; };
        }

        private void Cennik_Load(object sender, EventArgs e)
        {
            btWybierz.Visible = wybierz;
            Odswiez(0);
            focusedField = tbFind;
        }

        private void Odswiez(int pid)
        {
            DataTable dt = cennik.dtDokumenty = cennik.Fill();
            // Mono's check box cell shows only bool values, so the 0/1 columns are shown through bool copies.
            dt.Columns.Add("transport_b", typeof(bool), "transport = 1");
            dt.Columns.Add("modul_fiskalny_b", typeof(bool), "modul_fiskalny = 1");
            bs.DataSource = dt;
            dgCennik.DataSource = bs;
            cennik.dgDokumenty = dgCennik;
            tbFind_TextChanged(null, null);
            // Find returns -1 when the pid is absent or hidden by the current filter, and the
            // position then stays where the reload left it; pid 0 skips the search.
            int i = pid > 0 ? bs.Find("pid", pid) : -1;
            if (i >= 0)
                bs.Position = i;
        }

        private int CurrPid()
        {
            // Returns 0 as the no-selection value after telling the user, which relies on real
            // pids being positive.
            if (bs.Current == null)
            {
                MessageBox.Show("Wybierz pozycję");
                return 0;
            }
            return (int)(bs.Current as DataRowView).Row["pid"];
        }

        private void btWybierz_Click(object sender, EventArgs e)
        {
            int pid = CurrPid();
            if (pid == 0) return;
            // The chosen item is loaded before wybrany is set and the form closes, so the caller
            // finds it in cennik.
            cennik.Fill(pid);
            wybrany = true;
            Close();
        }

        private void btNowy_Click(object sender, EventArgs e)
        {
            PriceItemForm f = new PriceItemForm(null);
            f.ZwykleOkno = true;
            f.ShowDialog();
            if (f.ok)
            {
                // Clearing the search first keeps an old filter from hiding the new row, so
                // Odswiez can select it.
                tbFind.Text = "";
                Odswiez(f.cennik.pid);
            }
        }

        private void btEdytuj_Click(object sender, EventArgs e)
        {
            int pid = CurrPid();
            if (pid == 0) return;
            // A separate instance is edited, leaving the form's cennik with its list table and
            // grid untouched.
            classes.cennik c = new classes.cennik();
            c.Fill(pid);
            PriceItemForm f = new PriceItemForm(c);
            f.ZwykleOkno = true;
            f.ShowDialog();
            if (f.ok)
                Odswiez(pid);
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (bs.Current == null || MessageBox.Show("Na pewno usunąć?", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Delete removes the row at the grid's index from the grid and the table, which holds
            // only for an unfiltered, unsorted list, so the list is reloaded afterwards.
            if (cennik.Delete() > 0)
                Odswiez(0);
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tbFind_TextChanged(object sender, EventArgs e)
        {
            // An empty trimmed text clears the filter; otherwise the escaped text may appear
            // anywhere in name, SAP index or product name, so typing 12 keeps a row whose index
            // contains 12.
            string s = Wyroby.EscapeLike(tbFind.Text.Trim());
            bs.Filter = s == "" ? "" : "nazwa LIKE '*" + s + "*' OR index LIKE '*" + s + "*' OR nazwa_wyr LIKE '*" + s + "*'";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DataGridViewColumn Kolumna(DataGridViewColumn cl, string pole, string naglowek, int szerokosc, string format)
        {
            cl.DataPropertyName = cl.Name = pole;
            cl.HeaderText = naglowek;
            cl.ReadOnly = true;
            // Width 0 makes a hidden key column.
            cl.Width = Math.Max(szerokosc, 5);
            cl.Visible = szerokosc > 0;
            if (format != null)
            {
                cl.DefaultCellStyle.Format = format;
                cl.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            return cl;
        }

        private myButton Przycisk(string tekst, int x, EventHandler klik)
        {
            myButton bt = new myButton(components) { Text = tekst, FlatStyle = FlatStyle.Flat, Size = new Size(75, 23), Location = new Point(x, 396), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, UseVisualStyleBackColor = true };
            bt.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            bt.Click += klik;
            Controls.Add(bt);
            return bt;
        }

        /// <summary>
        /// AutoGenerateColumns is off, so only the listed columns appear even though the table also
        /// holds the raw 0/1 transport columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.dgCennik = new myGrid(this.components);
            ((ISupportInitialize)(this.dgCennik)).BeginInit();
            this.SuspendLayout();

            this.dgCennik.AllowUserToAddRows = false;
            this.dgCennik.AllowUserToDeleteRows = false;
            this.dgCennik.AutoGenerateColumns = false;
            this.dgCennik.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgCennik.BackgroundColor = Color.White;
            this.dgCennik.ColumnHeadersHeight = 35;
            this.dgCennik.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgCennik.Columns.AddRange(new DataGridViewColumn[] {
                Kolumna(new DataGridViewTextBoxColumn(), "nazwa", "Nazwa", 260, null),
                Kolumna(new DataGridViewTextBoxColumn(), "cena_klienta", "Cena klienta", 70, "N2"),
                Kolumna(new DataGridViewTextBoxColumn(), "cena_dealera", "Cena dealera", 70, "N2"),
                Kolumna(new DataGridViewTextBoxColumn(), "cena_dystrybutora", "Cena dystrybutora", 75, "N2"),
                Kolumna(new DataGridViewTextBoxColumn(), "waga", "Waga", 50, "N2"),
                Kolumna(new DataGridViewCheckBoxColumn(), "transport_b", "Transport", 55, null),
                Kolumna(new DataGridViewCheckBoxColumn(), "modul_fiskalny_b", "Moduł fiskalny", 55, null),
                Kolumna(new DataGridViewTextBoxColumn(), "index", "Indeks SAP", 120, null),
                Kolumna(new DataGridViewTextBoxColumn(), "nazwa_wyr", "Wyrób", 150, null),
                Kolumna(new DataGridViewTextBoxColumn(), "login", "Założył", 70, null),
                Kolumna(new DataGridViewTextBoxColumn(), "pid", "pid", 0, null) });
            this.dgCennik.Location = new Point(12, 38);
            this.dgCennik.Name = "dgCennik";
            this.dgCennik.NoColumnForResize = 0;
            this.dgCennik.ReadOnly = true;
            this.dgCennik.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgCennik.Size = new Size(795, 352);
            this.dgCennik.TabIndex = 1;

            this.tbFind = new TextBox();
            this.tbFind.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbFind.Location = new Point(64, 12);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new Size(391, 20);
            this.tbFind.TabIndex = 0;
            this.tbFind.TextChanged += new EventHandler(this.tbFind_TextChanged);

            this.Controls.Add(new Label { AutoSize = true, Location = new Point(13, 15), Text = "Szukaj: " });
            this.Controls.Add(this.tbFind);
            this.Controls.Add(this.dgCennik);

            this.btNowy = Przycisk("Nowy", 389, btNowy_Click);
            this.btEdytuj = Przycisk("Edytuj", 470, btEdytuj_Click);
            this.btUsun = Przycisk("Usuń", 551, btUsun_Click);
            this.btWybierz = Przycisk("Wybierz", 632, btWybierz_Click);
            this.btZamknij = Przycisk("Zamknij", 732, btZamknij_Click);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(819, 425);
            this.Name = "Cennik";
            this.Text = "Cennik";
            this.Load += new EventHandler(this.Cennik_Load);
            ((ISupportInitialize)(this.dgCennik)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
