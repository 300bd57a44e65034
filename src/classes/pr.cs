/*
 * Holds a PR document (DocumentType.Purchase) with its header fields, loads them from the row
 * returned by the base Fill, and writes them back with INSERT or UPDATE statements built by
 * concatenation. Save and Update first call IfNull, which turns some text fields into SQL
 * literals, and afterwards call Restore to turn them back. Delete runs inside a transaction: it
 * removes repair records under the document's items, then the document, its calculation links and
 * its shipping lists, and finally notifies a web service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using servis.classes;
using System.Windows.Forms;
using servis.steps;

namespace servis.classes
{
    /// <summary>
    /// The header fields below are read in Fill and written by Save and Update.
    /// </summary>
    public class pr : dokument
    {
        public string nr_zlecenia;
        public bool oplata;
        public int id_pz;
        public int ilosc_paczek;
        public string platnosc;
        public string nr_sap;
        public decimal waga_netto;
        public decimal waga_brutto;
        public string uwagi;

        public pr() : base(DocumentType.Purchase) { }
        /// <summary>
        /// Copies the header columns from the base row. Values that fail to cast fall back to
        /// defaults: oplata false, ilosc_paczek 1 and both weights 0. The payer is then loaded into
        /// platnik.
        /// </summary>
        public override DataRow Fill(int id)
        {
            DataRow dr = base.Fill(id);
            id_pz = (int)dr["id_pz"];
            nr_zlecenia = dr["nr_zlecenia"].ToString();

            try { oplata = (bool)dr["oplata"]; } catch { oplata = false; }

            id_platnika = (int)dr["id_platnika"];
            try { ilosc_paczek = (int)dr["ilosc_paczek"]; } catch { ilosc_paczek = 1; }
            platnosc = dr["platnosc"].ToString();
            nr_sap = dr["nr_sap"].ToString();
            try { waga_brutto = (decimal)dr["waga_brutto"]; } catch { waga_brutto = 0; }
            try { waga_netto = (decimal)dr["waga_netto"]; } catch { waga_netto = 0; }
            platnik.GetKlientFromServis(id_platnika);
            uwagi = dr["uwagi"].ToString();

            return dr;
        }
        /// <summary>
        /// Inserts a pr row and returns its generated pid, or shows the error and returns 0. When
        /// id is 0, the new row's id is set to its pid. Client history is then recorded against
        /// that pid.
        /// </summary>
        public int Save()
        {
            IfNull();
            int result = 0;
            try
            {
                // Weights have commas replaced with dots so they form valid SQL numbers under a
                // decimal-comma locale, e.g. 12,5 becomes 12.5.
                result = (int)Database.GetValueSQL("INSERT INTO pr (id_klienta,data,nr_zlecenia,oplata,wysylka,nr,wydrukowany,id_pz,id,id_serwisu,login,id_platnika,ilosc_paczek,platnosc,waga_netto,waga_brutto,uwagi,nr_sap) VALUES (" + id_klienta + "," + data + "," + nr_zlecenia + ",'" + oplata.ToString() + "'," + wysylka + "," + nr + ",'" + wydrukowany.ToString() + "'," + id_pz + "," + id + "," + id_serwisu + "," + login + "," + id_platnika + "," + ilosc_paczek + ",'" + (platnosc ?? "").Replace("'", "''") + "'," + waga_netto.ToString().Replace(',', '.') + "," + waga_brutto.ToString().Replace(',', '.') + "," + uwagi + ",'" + (nr_sap ?? "").Replace("'", "''") + "') RETURNING pid");
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show("PR: " + id + "\n\n" + ex.Message); return 0; }

            if (id == 0)
            {
                //uzupełnianie 'id' nowego dokumentu
                Database.SQLCmd("UPDATE pr SET id = pid WHERE pid = " + result);
            }
            //wstawianie historii klientów
            InsertKlient("pr", result, id_klienta, id_platnika);

            // Restore must follow IfNull; otherwise the text fields keep the quotes added for SQL.
            Restore();

            return result;
        }
        /// <summary>
        /// Writes the header fields to the pr row with this id, after client history has been
        /// updated.
        /// </summary>
        public override void Update()
        {
            IfNull();
            UpdateKlient("pr", id, id_klienta, id_platnika);
            
            try
            {
                Database.GetValueSQL("UPDATE pr SET id_klienta = " + id_klienta + ", id_platnika = " + id_platnika + ", data = " + data + ", id_pz = " + id_pz + ", wysylka = " + wysylka + ", nr = " + nr + ", nr_zlecenia = " + nr_zlecenia + ", wydrukowany = '" + wydrukowany.ToString() + "', oplata = '" + oplata.ToString() + "', id_serwisu = " + id_serwisu + ", ilosc_paczek = " + ilosc_paczek + ",platnosc = '" + (platnosc ?? "").Replace("'", "''") + "',waga_netto = " + waga_netto.ToString().Replace(',', '.') + ",waga_brutto = " + waga_brutto.ToString().Replace(',', '.') + ",uwagi = " + uwagi + ",nr_sap = '" + (nr_sap ?? "").Replace("'", "''") + "' WHERE id = " + id);
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show("PR: " + id + "\n\n" + ex.Message); }

            Restore();
        }
        /// <summary>
        /// Deletes the current document and everything attached to its items, and returns the id;
        /// EndTransaction runs in finally even when a step throws.
        /// </summary>
        public override int Delete()
        {
            Database.BeginTransaction();
            try
            {
            int id = GetCurrId();

            DataTable dt = Database.GetDTFromDB("SELECT * FROM pr_poz WHERE id_dok = " + id);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // naprawy_kategorie rows are deleted before pr_naprawy because they are found
                // through the pids of those repairs.
                Database.SQLCmd($"DELETE FROM pr_czesci WHERE pid_pr_poz = {dt.Rows[i]["pid"]}");
                Database.SQLCmd($"DELETE FROM naprawy_kategorie WHERE pid_naprawy IN (SELECT pid FROM pr_naprawy WHERE pid_pr_poz = {dt.Rows[i]["pid"]})");
                Database.SQLCmd($"DELETE FROM pr_naprawy WHERE pid_pr_poz = {dt.Rows[i]["pid"]}");
            }
            
            base.Delete();
            Database.SQLCmd("DELETE FROM pr_kl WHERE pr_id = " + id);
            Database.SQLCmd("DELETE FROM listy WHERE id_pr = " + id);

            // The web service is notified only after all database deletes have run.
            WebRequestService www = new WebRequestService();
            www.DeletePrWWW(this);

            return id;
            }
            finally
            {
                Database.EndTransaction();
            }
        }
        /// <summary>
        /// Turns each text field into an SQL literal: null becomes the word null, and other text is
        /// wrapped in single quotes with inner quotes removed, e.g. O'Neil becomes 'ONeil'.
        /// </summary>
        private void IfNull()
        {
            if (nr_zlecenia == null) nr_zlecenia = "null"; else nr_zlecenia = "'" + nr_zlecenia.Replace("'", "") + "'";
            if (data == null) data = "null"; else data = "'" + data.Replace("'", "") + "'";
            if (login == null) login = "null"; else login = "'" + login.Replace("'", "") + "'";
            if (uwagi == null) uwagi = "null"; else uwagi = "'" + uwagi.Replace("'", "") + "'";
        }
        /// <summary>
        /// Reverses IfNull by stripping quotes; a field that was null becomes an empty string, so a
        /// later Save writes '' instead of null.
        /// </summary>
        private void Restore()
        {
            if (nr_zlecenia == "null") nr_zlecenia = ""; else nr_zlecenia = nr_zlecenia.Replace("'", "");
            if (data == "null") data = ""; else data = data.Replace("'", "");
            if (login == "null") login = ""; else login = login.Replace("'", "");
            if (uwagi == "null") uwagi = ""; else uwagi = uwagi.Replace("'", "");
        }
        /// <summary>
        /// Lists the calculations linked through pr_kl, labelled as nr padded to five digits, a
        /// slash and data; e.g. nr 42 gives 00042/ followed by the date.
        /// </summary>
        public DataTable GetKalkulacje(int pr_id)
        {
            return Database.GetDTFromDB("SELECT (LPAD(nr::text,5,'0') || '/' || data) AS numer, kl.id FROM pr_kl, kl WHERE pr_kl.kl_id = kl.id AND pr_kl.pr_id = " + pr_id + " ORDER BY data, nr");
        }
        /// <summary>
        /// Returns each shipping list as list and przewoz joined by a hyphen.
        /// </summary>
        public List<string> GetListyPrzewozowe(int pr_id)
        {
            return Database.GetDTFromDB("SELECT (list || '-' || przewoz) AS list FROM listy WHERE id_pr = " + pr_id).AsEnumerable().Select(p => p.Field<string>("list")).ToList();
        }
    }
}
