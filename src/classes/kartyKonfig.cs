/*
 * Reads and edits a device's configuration card in the nj_pg database through the njpg2
 * connection. Each public method runs its statements inside Wykonaj, which opens the connection,
 * runs the work and closes it, so helpers such as IdUrz and Tabela work only inside that call.
 * Device serial numbers pass through Sn before every lookup and are compared with trimmed nr_urz.
 * PrzeladujPodzespoly fills the grid with an empty status and a copy of each component number in
 * sn_podz. ZmienUrzadzenie compares the edited grid with that copy, writes inserts, updates,
 * deletions and history rows in one transaction, and then reloads the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;

namespace servis.classes
{
    /// <summary>
    /// Karta konfiguracji urządzenia w nj_pg: urzadzenia, podzespoly (+ historia zmian w podzespoly_mod), wyroby.
    /// Siatka (KartyKonfiguracji) jest niezwiązana. status: "N" nowy (id_podz 0), "Z" zmieniony, "U" usunięty, "" bez zmian
    /// (ZmienKarte, btUsun); sn_podz = numer podzespołu z bazy, więc zmiana nr_podz zapisuje wymianę.
    /// </summary>
    public class kartyKonfig
    {
        public int id;
        DataGridView grid;
        /// <summary>
        /// Connection shared by all methods; Wykonaj opens and closes it for each call.
        /// </summary>
        Database db = MainForm.njpg2;

        public kartyKonfig() { }
        public kartyKonfig(DataGridView grid)
        {
            this.grid = grid;
        }

        static string Sn(string sn)
        {
            // Leading zeros are stripped and the number is padded back to 12 digits, so "  00123 "
            // and "123" both become 000000000123. Null becomes twelve zeros.
            return (sn ?? "").Trim().TrimStart('0').PadLeft(12, '0');
        }
        NpgsqlCommand Cmd(string sql, params object[] p)
        {
            NpgsqlCommand c = db.GetCommand(sql);
            for (int i = 0; i < p.Length; i += 2)
                c.Parameters.AddWithValue((string)p[i], p[i + 1] ?? DBNull.Value);
            return c;
        }
        static int Int(object o)
        {
            // Any value that cannot be converted, DBNull included, gives 0. Callers treat 0 as not
            // found.
            try { return Convert.ToInt32(o); } catch { return 0; }
        }
        // otwiera nj_pg, wykonuje i zamyka; błąd trafia do logu (jak w Database), a z komunikatem także na ekran
        void Wykonaj(Action a, bool komunikat = false)
        {
            // The connection is closed in finally, so it is closed after failures too. An
            // exception stops the action at the statement that threw, and later statements in the
            // action do not run.
            db.OpenDB(Database.GetConnectionStr("nj_pg"));
            try
            {
                a();
            }
            catch (Exception ex)
            {
                Database.WriteLog("(kartyKonfig) " + ex.Message, "nj_pg");
                if (komunikat) MessageBox.Show("Błąd zapisu karty konfiguracji\n\n" + ex.Message);
            }
            finally
            {
                db.CloseConnectionDB();
            }
        }
        // przy otwartym połączeniu
        int IdUrz(string sn)
        {
            // Returns 0 when no device matches, because a null scalar converts to 0.
            return Int(Cmd("SELECT id_urz FROM urzadzenia WHERE trim(nr_urz) = @sn", "sn", Sn(sn)).ExecuteScalar());
        }
        DataTable Tabela(string sql, params object[] p)
        {
            DataTable dt = new DataTable();
            new NpgsqlDataAdapter(Cmd(sql, p)).Fill(dt);
            return dt;
        }

        public void PrzeladujPodzespoly(string sn)
        {
            // The grid is cleared before loading, so it stays empty when the query fails.
            grid.Rows.Clear();
            DataTable dt = null;
            Wykonaj(() => dt = Tabela("SELECT podzespoly.lp, wyroby.nazwa_wyr, trim(podzespoly.nr_podz) AS nr_podz, podzespoly.wer_podz, podzespoly.druk_kk, podzespoly.id_podz, " +
                "podzespoly.id_urz, podzespoly.kod_wyr FROM podzespoly INNER JOIN urzadzenia ON urzadzenia.id_urz = podzespoly.id_urz " +
                "LEFT JOIN wyroby ON wyroby.kod_wyr = podzespoly.kod_wyr WHERE trim(urzadzenia.nr_urz) = @sn ORDER BY podzespoly.lp, podzespoly.id_podz", "sn", Sn(sn)));
            // dt stays null when the query threw inside Wykonaj.
            if (dt == null) return;
            foreach (DataRow dr in dt.Rows)
            {
                DataGridViewRow r = grid.Rows[grid.Rows.Add()];
                r.Cells["lp"].Value = dr["lp"];
                r.Cells["nazwa"].Value = dr["nazwa_wyr"].ToString();
                // sn_podz keeps the number as loaded, so a later edit of nr_podz can be detected
                // as a replacement.
                r.Cells["nr_podz"].Value = r.Cells["sn_podz"].Value = dr["nr_podz"].ToString();
                r.Cells["wer_podz"].Value = dr["wer_podz"].ToString();
                // A NULL druk_kk shows as unchecked.
                r.Cells["druk_kk"].Value = dr["druk_kk"] is bool && (bool)dr["druk_kk"];
                // An empty status marks the row as unchanged.
                r.Cells["status"].Value = "";
                r.Cells["id_podz"].Value = dr["id_podz"];
                r.Cells["id_urz"].Value = dr["id_urz"];
                r.Cells["kod_podz"].Value = dr["kod_wyr"];
            }
        }

        /// <summary>
        /// id_urz, nazwa_wyr, data_prod urządzenia albo null
        /// </summary>
        public DataRow DajUrzadzenie(string sn)
        {
            DataTable dt = null;
            Wykonaj(() => dt = Tabela("SELECT urzadzenia.id_urz, wyroby.nazwa_wyr, urzadzenia.data_prod FROM urzadzenia " +
                "LEFT JOIN wyroby ON wyroby.kod_wyr = urzadzenia.kod_wyr WHERE trim(urzadzenia.nr_urz) = @sn", "sn", Sn(sn)));
            // Returns null both when the query failed and when no device has that serial.
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// Zapisuje zmiany z siatki. Z nowySn podzespoły przechodzą na tamto urządzenie (musi być w nj_pg).
        /// </summary>
        /// <param name="idUrz">id urządzenia sn; 0 - szukane po sn</param>
        public void ZmienUrzadzenie(string sn, string nowySn, int idUrz)
        {
            // Set only after the transaction ends, so the grid is reloaded only after a complete
            // save.
            bool zapisane = false;
            Wykonaj(() =>
            {
                // Without an id from the caller, the device is looked up by serial. An unknown
                // serial ends the save with nothing written.
                if (idUrz == 0) idUrz = IdUrz(sn);
                if (idUrz == 0) return;
                // cel is the device the components end up on: the same device, or the one with
                // serial nowySn.
                int cel = string.IsNullOrEmpty(nowySn) ? idUrz : IdUrz(nowySn);
                if (cel == 0)
                {
                    MessageBox.Show("Nie ma takiego wyrobu: " + nowySn);
                    return;
                }
                db.BeginTransaction();
                foreach (DataGridViewRow r in grid.Rows)
                {
                    int idPodz = Int(r.Cells["id_podz"].Value), kod = Int(r.Cells["kod_podz"].Value);
                    string status = Convert.ToString(r.Cells["status"].Value);
                    bool usuniety = status == "U";
                    string nr = Convert.ToString(r.Cells["nr_podz"].Value).Trim(), stary = Convert.ToString(r.Cells["sn_podz"].Value).Trim();
                    string wer = Convert.ToString(r.Cells["wer_podz"].Value);
                    // The cell may hold a bool or text, so it is compared as lowercase text.
                    bool druk = Convert.ToString(r.Cells["druk_kk"].Value).ToLower() == "true";
                    int lp = Int(r.Cells["lp"].Value);
                    // bez zmian: pomijany, chyba że podzespoły przechodzą na nowe urządzenie
                    if (status == "" && (cel == idUrz || idPodz <= 0)) continue;
                    // For an existing row, the history entry goes to the source device, and then
                    // the row is deleted or updated with its target device, position and data. For
                    // example, id_podz 5 with sn_podz A1 and nr_podz B2 logs A1 to B2 and stores
                    // B2.
                    if (idPodz > 0)
                    {
                        // usunięcie albo wymiana (inny numer) zostaje w historii
                        if (usuniety || nr != stary)
                            Cmd("INSERT INTO podzespoly_mod (id_urz, nr_podz, nr_podz_n, kod_wyr) VALUES (@u, @s, @n, @k)",
                                "u", idUrz, "s", stary, "n", usuniety ? "" : nr, "k", kod).ExecuteNonQuery();
                        if (usuniety)
                            Cmd("DELETE FROM podzespoly WHERE id_podz = @p", "p", idPodz).ExecuteNonQuery();
                        else
                            Cmd("UPDATE podzespoly SET id_urz = @u, lp = @l, nr_podz = @n, kod_wyr = @k, wer_podz = @w, druk_kk = @d WHERE id_podz = @p",
                                "u", cel, "l", lp, "n", nr, "k", kod, "w", wer, "d", druk, "p", idPodz).ExecuteNonQuery();
                    }
                    else if (status == "N")
                        Cmd("INSERT INTO podzespoly (id_urz, lp, nr_podz, kod_wyr, wer_podz, druk_kk) VALUES (@u, @l, @n, @k, @w, @d)",
                            "u", cel, "l", lp, "n", nr, "k", kod, "w", wer, "d", druk).ExecuteNonQuery();
                }
                db.EndTransaction();
                zapisane = true;
            }, true);
            // the grid shows what is now stored, so a second save (Drukuj, then Zapisz) writes nothing twice
            if (zapisane) PrzeladujPodzespoly(string.IsNullOrEmpty(nowySn) ? sn : nowySn);
        }

        public void ZmienMAC(string sn, string mac)
        {
            // Finds the device by its normalized serial and stores the MAC as given.
            Wykonaj(() => Cmd("UPDATE urzadzenia SET mac = @v WHERE trim(nr_urz) = @sn", "sn", Sn(sn), "v", mac).ExecuteNonQuery());
        }
        public void ZmienHomologacje(string sn, int idHomologacji)
        {
            Wykonaj(() => Cmd("UPDATE urzadzenia SET id_zatw = @v WHERE trim(nr_urz) = @sn", "sn", Sn(sn), "v", idHomologacji).ExecuteNonQuery());
        }
        public void ZmienSN(string sn, string nowySn)
        {
            // Both serials are normalized, so nr_urz is stored in its 12-digit form.
            Wykonaj(() => Cmd("UPDATE urzadzenia SET nr_urz = @v WHERE trim(nr_urz) = @sn", "sn", Sn(sn), "v", Sn(nowySn)).ExecuteNonQuery());
        }

        /// <summary>
        /// Wymiana modułu fiskalnego w naprawie: na karcie podzespół stary dostaje numer nowy (brak starego - dodany nowy), wpis w podzespoly_mod
        /// </summary>
        public void ZmienMFzNaprawy(string sn, string stary, string nowy)
        {
            // Nothing happens when the new number is empty or equals the old one.
            if (string.IsNullOrEmpty(nowy) || nowy == stary) return;
            Wykonaj(() =>
            {
                int idUrz = IdUrz(sn);
                if (idUrz == 0) return;
                // The old number is compared with trimmed nr_podz. A null old number is searched
                // for as empty text.
                DataTable dt = Tabela("SELECT id_podz, kod_wyr FROM podzespoly WHERE id_urz = @u AND trim(nr_podz) = @s", "u", idUrz, "s", stary ?? "");
                // The history row takes the product code of the component found, or 0 when none
                // was found.
                int kod = dt.Rows.Count > 0 ? Int(dt.Rows[0]["kod_wyr"]) : 0;
                db.BeginTransaction();
                // A found component is renumbered in place. When none is found, a new component is
                // added with product code 0 and printing on the card switched on.
                if (dt.Rows.Count > 0)
                    Cmd("UPDATE podzespoly SET nr_podz = @n WHERE id_podz = @p", "n", nowy, "p", dt.Rows[0]["id_podz"]).ExecuteNonQuery();
                else
                    Cmd("INSERT INTO podzespoly (id_urz, nr_podz, kod_wyr, druk_kk) VALUES (@u, @n, 0, true)", "u", idUrz, "n", nowy).ExecuteNonQuery();
                // The history row is written in both cases, with an empty old number when none was
                // given.
                Cmd("INSERT INTO podzespoly_mod (id_urz, nr_podz, nr_podz_n, kod_wyr) VALUES (@u, @s, @n, @k)", "u", idUrz, "s", stary ?? "", "n", nowy, "k", kod).ExecuteNonQuery();
                db.EndTransaction();
            });
        }
    }
}
