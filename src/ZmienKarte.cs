/*
 * Edits one row of the caller's component grid in place; nothing is written to the database here.
 * The constructor either copies the row's cells into text boxes or, for a new row, proposes the
 * next lp. OK validates the input and writes the values back. It writes through the bound DataRow
 * when the grid is backed by a DataTable, directly or through a BindingSource, and through the
 * grid's cells otherwise. A status marker records whether the row is new or changed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Adds (rowIndex -1) or changes one component row of the configuration-card grid. Column
    /// "status" tells kartyKonfig.ZmienUrzadzenie what to store: "N" a new row (id_podz 0),
    /// "Z" a changed row, "U" a removed one (KartyKonfiguracji.btUsun); empty means unchanged.
    /// </summary>
    public class ZmienKarte : myForm
    {
        /// <summary>
        /// This is the caller's grid, and it is changed directly.
        /// </summary>
        private DataGridView dg;
        /// <summary>
        /// The edited row. It is null while adding, until OK adds a row to an unbound grid.
        /// </summary>
        private DataGridViewRow wiersz;
        /// <summary>
        /// The device id, written to id_urz only on new rows.
        /// </summary>
        private int idUrz;

        private TextBox tbLp, tbNazwa, tbSN, tbWersja, tbKod;
        private CheckBox cbDruk;
        private myButton btOk, btAnuluj;
        private IContainer components = null;

        public ZmienKarte(DataGridView dg, int rowIndex, int idUrz)
        {
            this.dg = dg;
            this.idUrz = idUrz;
            InitializeComponent();
            ZwykleOkno = true;
            if (rowIndex >= 0)
            {
                wiersz = dg.Rows[rowIndex];
                tbLp.Text = Komorka("lp");
                tbNazwa.Text = Komorka("nazwa");
                tbSN.Text = Komorka("nr_podz");
                tbWersja.Text = Komorka("wer_podz");
                tbKod.Text = Komorka("kod_podz");
                // The box is ticked only when the cell reads true in any letter case. Null or any
                // other text leaves it clear.
                cbDruk.Checked = Komorka("druk_kk").ToLower() == "true";
                Text = "Zmień podzespół";
            }
            else
            {
                // The proposed lp is one above the largest numeric lp in the grid, and non-numeric
                // or empty cells are skipped. For example, 1, 3 and "x" give 4, and an empty grid
                // gives 1.
                int lp = 0;
                foreach (DataGridViewRow r in dg.Rows)
                {
                    int i;
                    if (int.TryParse(Convert.ToString(r.Cells["lp"].Value), out i) && i > lp) lp = i;
                }
                tbLp.Text = (lp + 1).ToString();
                cbDruk.Checked = true;
            }
        }

        string Komorka(string kol)
        {
            // Convert.ToString turns a null or DBNull cell into an empty string, so callers
            // compare against "".
            return Convert.ToString(wiersz.Cells[kol].Value);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            int kod;
            if (tbNazwa.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz nazwę");
                return;
            }
            // An empty code is allowed. Otherwise it must parse as int.
            if (tbKod.Text.Trim() != "" && !int.TryParse(tbKod.Text.Trim(), out kod))
            {
                MessageBox.Show("Kod wyrobu musi być liczbą");
                return;
            }

            // A grid bound to a DataTable is written through its rows, an unbound one through its cells.
            DataTable dt = dg.DataSource as DataTable ?? (dg.DataSource as BindingSource)?.DataSource as DataTable;
            DataRow dr = wiersz == null ? dt?.NewRow() : (wiersz.DataBoundItem as DataRowView)?.Row;
            bool nowy = wiersz == null;
            // A row still marked N stays N when edited again, so it is still treated as new rather
            // than changed.
            string status = nowy ? "N" : (Komorka("status") == "N" ? "N" : "Z");
            // An unbound grid gets a blank row first, so the setter has cells to write into.
            if (nowy && dr == null)
                wiersz = dg.Rows[dg.Rows.Add()];

            Action<string, object> ustaw = (kol, v) =>
            {
                if (dr == null)
                {
                    wiersz.Cells[kol].Value = v;
                    return;
                }
                // Bound writes go to the column's DataPropertyName. A grid column with no matching
                // table column is skipped without error.
                string p = dg.Columns[kol].DataPropertyName;
                if (!dr.Table.Columns.Contains(p)) return;
                Type t = dr.Table.Columns[p].DataType;
                // Empty text becomes DBNull, and a bool going into a string column is stored
                // lower-case, matching the constructor's check. Other values are converted to the
                // column type, which throws, for example, for non-numeric lp going into an integer
                // column.
                if (v == null || v.ToString() == "")
                    dr[p] = DBNull.Value;
                else if (v is bool && t == typeof(string))
                    dr[p] = v.ToString().ToLower();
                else
                    dr[p] = Convert.ChangeType(v, t);
            };
            // A conversion failure shows its message and keeps the dialog open. Values already
            // written before the failure keep their new content.
            try
            {
                ustaw("lp", tbLp.Text.Trim());
                ustaw("nazwa", tbNazwa.Text.Trim());
                ustaw("nr_podz", tbSN.Text.Trim());
                ustaw("wer_podz", tbWersja.Text.Trim());
                ustaw("kod_podz", tbKod.Text.Trim());
                ustaw("druk_kk", cbDruk.Checked);
                ustaw("status", status);
                if (nowy)
                {
                    // New components get id_podz 0 and the caller's device id.
                    ustaw("id_podz", 0);
                    ustaw("id_urz", idUrz);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // A new bound row is attached to the table only after every value is set, so a failed
            // conversion leaves the table unchanged.
            if (nowy && dr != null)
                dt.Rows.Add(dr);
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds a label and a 300-wide text box at the given y, with the label 3 lower to line up
        /// with the box's text, and returns the box.
        /// </summary>
        private TextBox Pole(string label, int y)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(12, y + 3);
            l.Text = label;
            TextBox tb = new TextBox();
            tb.Location = new Point(100, y);
            tb.Width = 300;
            Controls.Add(l);
            Controls.Add(tb);
            return tb;
        }

        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            tbLp = Pole("Lp.", 12);
            tbLp.Width = 60;
            tbNazwa = Pole("Nazwa", 40);
            tbSN = Pole("SN", 68);
            tbWersja = Pole("Wersja", 96);
            tbKod = Pole("Kod wyrobu", 124);
            tbKod.Width = 100;
            cbDruk = new CheckBox();
            cbDruk.AutoSize = true;
            cbDruk.Location = new Point(100, 152);
            cbDruk.Text = "Drukuj na karcie";
            Controls.Add(cbDruk);

            btOk = new myButton();
            btOk.FlatStyle = FlatStyle.Flat;
            btOk.Location = new Point(234, 185);
            btOk.Size = new Size(80, 25);
            btOk.Text = "OK";
            btOk.Click += btOk_Click;
            btAnuluj = new myButton();
            btAnuluj.FlatStyle = FlatStyle.Flat;
            btAnuluj.Location = new Point(320, 185);
            btAnuluj.Size = new Size(80, 25);
            btAnuluj.Text = "Anuluj";
            btAnuluj.Click += (s, e) => Close();
            Controls.Add(btOk);
            Controls.Add(btAnuluj);

            AcceptButton = btOk;
            ClientSize = new Size(415, 222);
            Name = "ZmienKarte";
            Text = "Nowy podzespół";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
