/*
 * Edits the napiecia_prady table in a grid bound to a DataTable loaded from the main database.
 * Adding, changing and deleting rows only change the DataTable. Zapisz walks its rows by RowState
 * and sends one INSERT, UPDATE or DELETE per changed row in a single transaction, then reloads so
 * that new rows get their pid. On failure everything is rolled back and the grid keeps the unsaved
 * edits so they can be corrected.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Rated supply voltage and current per product code (napiecia_prady), printed on the
    /// nameplate. Rows are added (Dodaj), changed and deleted in the grid and written on Zapisz.
    /// </summary>
    public class NapieciaPrady : myForm
    {
        private myGrid dgNapiecia;
        /// <summary>
        /// This is the grid's source, replaced on each reload, which also drops all row states.
        /// </summary>
        private DataTable dt;

        public NapieciaPrady()
        {
            InitializeComponent();
            ZwykleOkno = true;
            Wczytaj();
        }

        private void Wczytaj()
        {
            dt = MainForm.db.GetDTFromDB("SELECT pid, kod_wyr, napiecie, prad FROM napiecia_prady ORDER BY kod_wyr");
            dgNapiecia.DataSource = dt;
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            // Nothing happens with no current row or on the grid's placeholder row.
            if (dgNapiecia.CurrentRow == null || dgNapiecia.CurrentRow.IsNewRow) return;
            if (MessageBox.Show("Na pewno usunąć?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DataRowView v = (DataRowView)dgNapiecia.CurrentRow.DataBoundItem;
                // no current cell while the row goes: Mono would write the cell being edited into the row that follows
                dgNapiecia.CurrentCell = null;
                v.Row.Delete(); // Mono's Rows.Remove leaves the bound row
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // The grid's cell edit is committed, then the binding's current-row edit, so the last
            // typed value is in the row before RowState is read.
            dgNapiecia.EndEdit();
            BindingContext[dt].EndCurrentEdit();
            MainForm.db.BeginTransaction();
            try
            {
                foreach (DataRow r in dt.Rows)
                {
                    NpgsqlCommand c;
                    if (r.RowState == DataRowState.Deleted)
                    {
                        c = MainForm.db.GetCommand("DELETE FROM napiecia_prady WHERE pid = @pid");
                        // A deleted row only has its Original version; reading the current value
                        // would throw.
                        c.Parameters.AddWithValue("pid", r["pid", DataRowVersion.Original]);
                        c.ExecuteNonQuery();
                        continue;
                    }
                    // Unchanged rows are skipped by the final else.
                    if (r.RowState == DataRowState.Added)
                        c = MainForm.db.GetCommand("INSERT INTO napiecia_prady (kod_wyr, napiecie, prad) VALUES (@kod, @napiecie, @prad)");
                    else if (r.RowState == DataRowState.Modified)
                    {
                        c = MainForm.db.GetCommand("UPDATE napiecia_prady SET kod_wyr = @kod, napiecie = @napiecie, prad = @prad WHERE pid = @pid");
                        c.Parameters.AddWithValue("pid", r["pid"]);
                    }
                    else continue;
                    c.Parameters.AddWithValue("kod", Convert.ToInt32(r["kod_wyr"]));
                    // Voltage and current are stored as text, whatever was typed.
                    c.Parameters.AddWithValue("napiecie", r["napiecie"].ToString());
                    c.Parameters.AddWithValue("prad", r["prad"].ToString());
                    c.ExecuteNonQuery();
                }
                MainForm.db.EndTransaction();
            }
            catch (Exception ex)
            {
                MainForm.db.Rollback();
                // A missing/invalid code or a code entered twice (kod_wyr is unique) ends here.
                MessageBox.Show("Nie zapisano zmian: " + ex.Message);
                return;
            }
            // The reload happens only after a commit; after an error the DataTable keeps its
            // pending changes.
            Wczytaj();
        }

        private void InitializeComponent()
        {
            dgNapiecia = new myGrid
            {
                Location = new Point(12, 12), Size = new Size(460, 300), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                MultiSelect = false, NoColumnForResize = -1, AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgNapiecia.DataBindingComplete += (s, e) =>
            {
                dgNapiecia.Columns["pid"].Visible = false;
                dgNapiecia.Columns["kod_wyr"].HeaderText = "Kod wyrobu";
                dgNapiecia.Columns["napiecie"].HeaderText = "Napięcie zasilania";
                dgNapiecia.Columns["prad"].HeaderText = "Prąd";
            };
            dgNapiecia.Error = (s, e) => { MessageBox.Show("Kod wyrobu musi być liczbą"); e.Cancel = true; };
            // myGrid turns the grid's own new-row line off, as in the other forms: Dodaj adds the row
            var btDodaj = new myButton { Text = "Dodaj", Location = new Point(154, 322), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, FlatStyle = FlatStyle.Flat };
            btDodaj.Click += (s, e) => { dt.Rows.Add(dt.NewRow()); dgNapiecia.CurrentCell = dgNapiecia["kod_wyr", dgNapiecia.Rows.Count - 1]; };
            var btUsun = new myButton { Text = "Usuń", Location = new Point(235, 322), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, FlatStyle = FlatStyle.Flat };
            btUsun.Click += btUsun_Click;
            var btZapisz = new myButton { Text = "Zapisz", Location = new Point(316, 322), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, FlatStyle = FlatStyle.Flat };
            btZapisz.Click += btZapisz_Click;
            var btZamknij = new myButton { Text = "Zamknij", Location = new Point(397, 322), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, FlatStyle = FlatStyle.Flat };
            btZamknij.Click += (s, e) => Close();
            // the size first: the anchored buttons keep their place in it
            ClientSize = new Size(484, 357);
            Controls.AddRange(new Control[] { dgNapiecia, btDodaj, btUsun, btZapisz, btZamknij });
            Text = "Napięcia i prądy";
        }
    }
}
