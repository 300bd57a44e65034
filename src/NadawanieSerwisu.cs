/*
 * Edits, for one user of the isz database, the service branch stored in uzytkownicy.id_serwisu and
 * the set of serwis_* semafory the user reaches through uprawnienia and powiazania. The
 * constructor fills the branch list from MainForm.db and fills the permission and user lists from
 * MainForm.isz2, then reloads whenever another user is picked. Wczytaj reads the stored branch and
 * the semafory reachable through the user's keys, and ticks the matching items. btZapisz_Click
 * compares each item's tick with the database and inserts or deletes uprawnienia rows inside one
 * transaction. Each method that queries isz2 opens the connection itself and closes it in a
 * finally block, and Cmd relies on that open connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;
using servis.controls;

namespace servis
{
    /// <summary>
    /// For one isz user: its service branch (uzytkownicy.id_serwisu, a serwisy.id) and its serwis_*
    /// permissions. A permission is held as uprawnienia(idu, idk) with powiazania(idk, ids) linking
    /// the key to the semafor, the chain uzytkownicy.SprawdzUprawnienie reads.
    /// </summary>
    public class NadawanieSerwisu : myForm
    {
        private ComboBox cbUzytkownik;
        private ComboBox cbSerwis;
        private CheckedListBox clbUprawnienia;
        private myButton btZapisz;

        public NadawanieSerwisu()
        {
            InitializeComponent();
            cbSerwis.DisplayMember = "nazwa";
            cbSerwis.ValueMember = "id";
            // Branches come from the main database, not from isz; the id column is what Wczytaj
            // selects and btZapisz_Click writes back.
            cbSerwis.DataSource = MainForm.db.GetDTFromDB("SELECT id, nazwa FROM serwisy ORDER BY nazwa");
            // One open covers the GetDTFromDB calls below, and the finally block closes it even
            // when a query throws.
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));
            try
            {
                clbUprawnienia.DisplayMember = "identyfikator";
                clbUprawnienia.ValueMember = "ids";
                // Items are DataRowViews; Wczytaj and btZapisz_Click read their ids column back to
                // match them against the database.
                clbUprawnienia.DataSource = MainForm.isz2.GetDTFromDB("SELECT ids, identyfikator FROM semafory WHERE identyfikator LIKE 'serwis_%' ORDER BY identyfikator");
                cbUzytkownik.DisplayMember = "login";
                cbUzytkownik.ValueMember = "idu";
                cbUzytkownik.DataSource = MainForm.isz2.GetDTFromDB("SELECT idu, login FROM uzytkownicy ORDER BY login");
            }
            finally
            {
                MainForm.isz2.CloseConnectionDB();
            }
            // The handler is attached after DataSource is set, so the selection changes made
            // during binding do not trigger it; the explicit call below loads the first user.
            cbUzytkownik.SelectedIndexChanged += (s, e) => Wczytaj();
            Wczytaj();
        }

        static NpgsqlCommand Cmd(string sql, params object[] p)
        {
            var c = MainForm.isz2.GetCommand(sql);
            for (int i = 0; i < p.Length; i++) c.Parameters.AddWithValue("p" + i, p[i]);
            return c;
        }

        /// <summary>
        /// Shows the chosen user's branch and ticks the serwis_* semafory granted to it.
        /// </summary>
        private void Wczytaj()
        {
            if (cbUzytkownik.SelectedValue == null) return;
            int idu = Convert.ToInt32(cbUzytkownik.SelectedValue);
            var ids = new List<int>();
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));
            try
            {
                // The combo selects the branch whose id equals the stored id_serwisu.
                cbSerwis.SelectedValue = Convert.ToInt32(Cmd("SELECT id_serwisu FROM uzytkownicy WHERE idu = @p0", idu).ExecuteScalar());
                // A user can reach one semafor through several keys; DISTINCT yields each ids
                // once.
                using (var r = Cmd("SELECT DISTINCT powiazania.ids FROM uprawnienia, powiazania WHERE uprawnienia.idk = powiazania.idk AND uprawnienia.idu = @p0", idu).ExecuteReader())
                    while (r.Read()) ids.Add(r.GetInt32(0));
            }
            finally
            {
                MainForm.isz2.CloseConnectionDB();
            }
            // Every item is set, ticked or not, so ticks left from the previous user are cleared.
            for (int i = 0; i < clbUprawnienia.Items.Count; i++)
                clbUprawnienia.SetItemChecked(i, ids.Contains((int)((DataRowView)clbUprawnienia.Items[i])["ids"]));
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            if (cbUzytkownik.SelectedValue == null) return;
            int idu = Convert.ToInt32(cbUzytkownik.SelectedValue);
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));
            try
            {
                MainForm.isz2.BeginTransaction();
                // With no branch selected, the stored branch is left unchanged.
                if (cbSerwis.SelectedValue != null)
                    Cmd("UPDATE uzytkownicy SET id_serwisu = @p0 WHERE idu = @p1", Convert.ToInt32(cbSerwis.SelectedValue), idu).ExecuteNonQuery();
                for (int i = 0; i < clbUprawnienia.Items.Count; i++)
                {
                    int ids = (int)((DataRowView)clbUprawnienia.Items[i])["ids"];
                    // ma uses the same join as Wczytaj: the user holds this semafor through any of
                    // their keys.
                    bool ma = Cmd("SELECT 1 FROM uprawnienia, powiazania WHERE uprawnienia.idk = powiazania.idk AND uprawnienia.idu = @p0 AND powiazania.ids = @p1", idu, ids).ExecuteScalar() != null;
                    // Only differences are written. A ticked item that is not held gets a grant,
                    // and an unticked item that is held loses every key of the user that links to
                    // it, whatever else that key links to.
                    if (clbUprawnienia.GetItemChecked(i) && !ma)
                    {
                        // Granted through a key that links to this semafor alone; one is made when none exists.
                        object idk = Cmd("SELECT idk FROM powiazania WHERE ids = @p0 AND idk NOT IN (SELECT idk FROM powiazania WHERE ids <> @p0) LIMIT 1", ids).ExecuteScalar();
                        // With no key of its own, a new idk is one above the largest idk in
                        // powiazania or uprawnienia: a maximum of 41 gives 42, and empty tables
                        // give 1.
                        if (idk == null)
                        {
                            idk = Convert.ToInt32(Cmd("SELECT COALESCE(MAX(idk), 0) + 1 FROM (SELECT idk FROM powiazania UNION SELECT idk FROM uprawnienia) k").ExecuteScalar());
                            Cmd("INSERT INTO powiazania (idk, ids) VALUES (@p0, @p1)", idk, ids).ExecuteNonQuery();
                        }
                        // The key, found or new, is granted to the user.
                        Cmd("INSERT INTO uprawnienia (idu, idk) VALUES (@p0, @p1)", idu, idk).ExecuteNonQuery();
                    }
                    else if (!clbUprawnienia.GetItemChecked(i) && ma)
                        Cmd("DELETE FROM uprawnienia WHERE idu = @p0 AND idk IN (SELECT idk FROM powiazania WHERE ids = @p1)", idu, ids).ExecuteNonQuery();
                }
                // The commit comes after all items, so the branch and every permission change are
                // stored together.
                MainForm.isz2.EndTransaction();
                MessageBox.Show("Zapisano");
            }
            catch (Exception ex)
            {
                // Any exception undoes the branch update and all grants made so far.
                MainForm.isz2.Rollback();
                MessageBox.Show("Błąd zapisu: " + ex.Message);
            }
            finally
            {
                MainForm.isz2.CloseConnectionDB();
            }
        }

        private void InitializeComponent()
        {
            cbUzytkownik = new ComboBox { Location = new Point(110, 15), Size = new Size(220, 21), DropDownStyle = ComboBoxStyle.DropDownList, TabIndex = 0 };
            cbSerwis = new ComboBox { Location = new Point(110, 45), Size = new Size(220, 21), DropDownStyle = ComboBoxStyle.DropDownList, TabIndex = 1 };
            clbUprawnienia = new CheckedListBox { Location = new Point(110, 75), Size = new Size(220, 200), CheckOnClick = true, TabIndex = 2 };
            btZapisz = new myButton { Text = "Zapisz", Location = new Point(255, 285), Size = new Size(75, 23), TabIndex = 3, FlatStyle = FlatStyle.Flat, Wlaczony = true };
            btZapisz.Click += btZapisz_Click;
            Controls.Add(new Label { Text = "Użytkownik:", Location = new Point(12, 18), AutoSize = true });
            Controls.Add(new Label { Text = "Serwis:", Location = new Point(12, 48), AutoSize = true });
            Controls.Add(new Label { Text = "Uprawnienia:", Location = new Point(12, 78), AutoSize = true });
            Controls.AddRange(new Control[] { cbUzytkownik, cbSerwis, clbUprawnienia, btZapisz });
            Text = "Nadawanie uprawnień";
        }
    }
}
