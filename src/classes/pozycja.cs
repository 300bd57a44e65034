/*
 * Manages the line items of one document: a DataTable bound to a DataGridView, where rows are
 * added, removed, copied in from another table and saved to the database. The caller sets
 * dtPozycje and dgPozycje and assigns SaveSql before calling PozSave. PozSave first deletes
 * database rows whose ids are no longer in the table, then sets id_dok on every remaining row and
 * hands each one to SaveSql. FillFromTo builds new rows from a source table, optionally pricing
 * them from cennik and classifying them from RMA records. SQL table names come from a dokument of
 * the type given to the constructor, with _poz appended.
 */
using servis.steps;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace servis.classes
{
    /// <summary>
    /// Item-list helper for one document type; how a single row is written to the database is left
    /// to the SaveSql and UpdateSql delegates assigned by the caller.
    /// </summary>
    public class pozycja
    {
        public delegate void DSaveSql(DataRow dr);
        public delegate void DUpdateSql(DataRow dr);

        /// <summary>
        /// PozSave calls this once per row after setting id_dok, so it must be assigned first;
        /// invoking a null delegate throws NullReferenceException.
        /// </summary>
        public DSaveSql SaveSql;
        public DUpdateSql UpdateSql;

        public string lastErrMessage;
        public DataGridView dgPozycje;
        public DataTable dtPozycje;
        /// <summary>
        /// Selects the item table used in SQL: the document table name followed by _poz.
        /// </summary>
        private dokument.DocumentType typ;

        /// <summary>
        /// Shared connection taken from MainForm when the object is created.
        /// </summary>
        protected Database db = MainForm.db;
        protected Database Database = MainForm.db;

        public pozycja(dokument.DocumentType typ)
        {
            this.typ = typ;
        }

        /// <summary>
        /// Removes the grid's current row. A row with a positive id is removed from the table and
        /// deleted from the database at once. A row without a stored id is matched by name, plus
        /// serial number when present, and removed only from the table. Any exception, including
        /// having no current row, is swallowed, so the call then does nothing.
        /// </summary>
        public virtual void Delete()
        {
            try
            {
                int id = (int)dgPozycje.CurrentRow.Cells["clId"].Value;
                string nazwa = dgPozycje.CurrentRow.Cells["clNazwa"].Value.ToString();
                string sn = "";
                try { sn = dgPozycje.CurrentRow.Cells["clSN"].Value.ToString(); } catch { } //istnieje tylko w WZ i RW

                if (id > 0)
                {
                    try
                    {
                        dtPozycje.Select("id = " + id)[0].Delete();
                        // AcceptChanges drops the deleted row from the table immediately, so a
                        // later PozSave no longer sees its id.
                        dtPozycje.AcceptChanges();
                    }
                    catch { }

                    // The database delete still runs if removing the row from the table failed
                    // above.
                    db.SQLCmd($"DELETE FROM {new dokument(typ).TableName()}_poz WHERE id = {id}");
                }
                else
                {
                    //to jest w przypadku, gdy z pozycje dodano nową pozycje PZ i nie została ona zapisana (nie ma ID)
                    try
                    {
                        // Matching is by name alone when there is no serial number, so of several
                        // unsaved rows with the same name only the first match is removed; single
                        // quotes are doubled for the DataTable filter syntax.
                        if (sn != "")
                            dtPozycje.Select($"nazwa = '{nazwa.Replace("'", "''")}' and sn = '{sn.Replace("'", "''")}'")[0].Delete();
                        else
                            dtPozycje.Select($"nazwa = '{nazwa.Replace("'", "''")}'")[0].Delete();

                        dtPozycje.AcceptChanges();
                    }
                    catch { }
                }

                // Rebinding and focusing refreshes the grid after the table has changed.
                dgPozycje.DataSource = dtPozycje;
                dgPozycje.Focus();
            }
            catch { }
        }
        /// <summary>
        /// Appends an empty row to dtPozycje and returns it for the caller to fill; errors while
        /// positioning the grid are ignored, so the row is still returned.
        /// </summary>
        public DataRow Add()
        {
            DataRow dr = dtPozycje.Rows.Add();
            try
            {
                // The last grid row is the one just added, as long as the grid shows dtPozycje in
                // row order; its name cell becomes current for editing.
                int r = dgPozycje.Rows.Count - 1;
                dgPozycje.Focus();
                dgPozycje.CurrentCell = dgPozycje.Rows[r].Cells["clNazwa"];
                dgPozycje.DataSource = dtPozycje;
            }
            catch { }

            return dr;
        }

        /// <summary>
        /// Example: the database holds items 4, 5 and 6 for this document and the table holds 5, 6
        /// and a new row with id 0. Item 4 is deleted, then rows 5, 6 and 0 get id_dok = id and are
        /// passed to SaveSql.
        /// </summary>
        public void PozSave(int id)
        {
            DataTable dtDB = db.GetDTFromDB($"SELECT id FROM {new dokument(typ).TableName()}_poz WHERE id_dok = {id}");

            // Every table row needs an integer id (new rows carry 0), because Field<int> is read
            // for each row; id 0 never matches a stored id, so new rows cause no delete.
            IEnumerable<int> usuniety = dtDB.AsEnumerable().Select(q => q.Field<int>("id")).Except(dtPozycje.AsEnumerable().Select(q => q.Field<int>("id"))); //usunięcie tego co zostało usunięte z dataGridView

            foreach (int ut in usuniety)
                db.SQLCmd($"DELETE FROM {new dokument(typ).TableName()}_poz WHERE id = {ut}");

            for (int i = 0; i < dtPozycje.Rows.Count; i++)
            {
                dtPozycje.Rows[i]["id_dok"] = id;
                SaveSql(dtPozycje.Rows[i]);
            }
        }

        /// <summary>
        /// Adds to the combo column's own DataTable every DisplayMember value found in the grid's
        /// table but missing from the list, so every value shown in a grid cell has a matching
        /// item. Example: list {A, B}, grid {B, C, C} adds only C, once, because Except returns
        /// distinct values.
        /// </summary>
        public void FillCBDataSource(DataGridViewComboBoxColumn cb, DataGridView dg)
        {
            IEnumerable<string> a = (cb.DataSource as DataTable).Rows.Cast<DataRow>().Select(e => e.Field<string>(cb.DisplayMember));
            IEnumerable<string> b = (dg.DataSource as DataTable).Rows.Cast<DataRow>().Select(e => e.Field<string>(cb.DisplayMember));
            List<string> aa = b.Except(a).ToList();
            foreach (string s in aa)
            {
                DataTable dt = (DataTable)cb.DataSource;
                DataRow dr = dt.NewRow();
                dr[cb.DisplayMember] = s;
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Shorthand with wz, pr and wzZkl all false.
        /// </summary>
        public void FillFromTo(DataTable dt1, DataTable dt2, bool nazwaUnique, bool kalkulacja, bool cenaDystrybutora)
        {
            FillFromTo(dt1, dt2, nazwaUnique, kalkulacja, cenaDystrybutora, false, false, false);
        }
        
        public void FillFromTo(DataTable dt1, DataTable dt2, bool nazwaUnique, bool kalkulacja, bool cenaDystrybutora, bool wz)
        {
            // Shorthand with pr and wzZkl false.
            FillFromTo(dt1, dt2, nazwaUnique, kalkulacja, cenaDystrybutora, wz, false, false);
        }

        /// <summary>
        /// Copies each dt1 row into a new dt2 row unless a skip rule applies. kalkulacja fills
        /// prices from cennik, pr sets typ and inne from the RMA records, and wzZkl drops
        /// serial-number rows and resolves names by index. Optional columns are copied inside
        /// separate try blocks, so dt1 and dt2 may have different schemas.
        /// </summary>
        public void FillFromTo(DataTable dt1, DataTable dt2, bool nazwaUnique, bool kalkulacja, bool cenaDystrybutora, bool wz, bool pr, bool wzZkl)
        {
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                if (wz)
                {
                    //jeżeli dodajemy z WZ, pomijamy wyroby nienaprawione
                    if (!new PrPosition().CzyNaprawione((int)dt1.Rows[i]["pid"]))
                        continue;

                    // A row is kept if inne is 2 or 6 or haczyk is nonzero. Example: inne 2 with
                    // haczyk 0 is kept, while inne 1 with haczyk 0 is skipped.
                    int inne = (int)dt1.Rows[i]["inne"];
                    int haczyk = (int)dt1.Rows[i]["haczyk"];
                    //oraz wyroby nie na zamiennik, nie na zewnątrz i bez haczyka
                    if (inne != 2 && inne != 6 && haczyk == 0)
                        continue;
                }

                DataRow dr = dt2.NewRow();
                dr["nazwa"] = dt1.Rows[i]["nazwa"];

                try { dr["sn"] = dt1.Rows[i]["sn"]; } catch { }
                // When dt1 has no ilosc column, the quantity defaults to 1.
                try { dr["ilosc"] = dt1.Rows[i]["ilosc"]; } catch { dr["ilosc"] = 1; }
                try { dr["typ"] = 0; } catch { }
                try { dr["id_rma_poz"] = dt1.Rows[i]["id_rma_poz"]; } catch { }
                try { dr["haczyk"] = dt1.Rows[i]["haczyk"]; } catch { try { dr["haczyk"] = 0; } catch { } }

                try { dr["wybrana"] = 0; } catch { }
                try { dr["pid_pr_poz"] = dt1.Rows[i]["pid"]; } catch { }
                try { dr["kod_wyrobu"] = dt1.Rows[i]["kod_wyrobu"]; } catch { }
                try { dr["nowa"] = 0; } catch { }
                // Id 0 marks the row as not yet stored, which is why Delete matches such rows by
                // name instead of by id.
                try { dr["id"] = 0; } catch { }
                try { dr["index"] = dt1.Rows[i]["index"]; } catch { }
                
                // The duplicate check runs after the row is filled but before it is added, so a
                // skipped row is simply discarded.
                if (nazwaUnique && dt2.Select($"nazwa = '{dt1.Rows[i]["nazwa"].ToString().Replace("'", "''")}'").Count() > 0)
                    continue; //sprawdzamy czy produkt już nie istnieje

                if (kalkulacja)
                {
                    dr["pid_pr_poz"] = dt1.Rows[i]["pid"];
                    try
                    {
                        // If no cennik row matches the name, Rows[0] throws and the outer catch
                        // leaves the prices unset, but the row is still added.
                        if ((int)dt1.Rows[i]["usluga_serwisowa"] == 0) //jezeli nie jest to usługa serwisowa
                        {
                            // The price-list lookup ignores case and surrounding spaces, and only
                            // the first match is used.
                            DataRow drCennik = db.GetDTFromDB($"SELECT * FROM cennik WHERE LOWER(TRIM(nazwa)) = '{dr["nazwa"].ToString().ToLower().Trim().Replace("'", "''")}'").Rows[0];
                            try
                            {
                                dr["cena"] = drCennik["cena_klienta"];
                                // Example: cena 12.345 times ilosc 3 is 37.035, which rounds away
                                // from zero to 37.04.
                                dr["wartosc"] = Math.Round((decimal)dr["cena"] * (int)dr["ilosc"], 2, MidpointRounding.AwayFromZero);
                    }
                            catch { }
                            //wartość po rabacie
                            try
                            {
                                // The discounted price is cena_dystrybutora when cenaDystrybutora
                                // is true, otherwise cena_dealera.
                                dr["cena_po_rabat"] = cenaDystrybutora == true ? drCennik["cena_dystrybutora"] : drCennik["cena_dealera"];
                                dr["wartosc_po_rabat"] = Math.Round((decimal)dr["cena_po_rabat"] * (int)dr["ilosc"], 2, MidpointRounding.AwayFromZero);
                            }
                            catch { }
                        }
                        else //jezeli jest to usługa serwisowa
                        {
                            // The chained assignment sets all four price fields to 0.
                            dr["cena"] = dr["cena_po_rabat"] = dr["wartosc_po_rabat"] = dr["wartosc"] = 0;
                        }
                    }
                    catch { }
                }

                //jezeli jest ustawione dodawanie kodu RMA wyrobu w PR
                if (pr)
                {
                    // Only rows linked to an RMA item are classified: typ becomes 2 when that item
                    // has gwarancja 1, otherwise 3.
                    if ((int)dr["id_rma_poz"] > 0)
                    {
                        DataRow dr_rma_poz = MainForm.db.GetDTFromDB($"SELECT * FROM rma_poz WHERE pid = {dr["id_rma_poz"]}").Rows[0];
                        if ((int)dr_rma_poz["gwarancja"] == 1)
                            dr["typ"] = 2; //gwarancja
                        else
                            dr["typ"] = 3; //poza gwarancja

                        // inne follows the RMA header's sposob_dostawy: 0 gives 6, any other value
                        // gives 2.
                        DataRow dr_rma = MainForm.db.GetDTFromDB($"SELECT * FROM rma INNER JOIN rma_poz ON rma.pid = rma_poz.id_dok WHERE rma_poz.pid = {dr["id_rma_poz"]}").Rows[0];
                        if ((int)dr_rma["sposob_dostawy"] == 0)
                            dr["inne"] = 6; //pobranie w RMA, czyli wyrób wysłany przez klienta
                        else
                            dr["inne"] = 2;
                    }
                }

                //dodawanie wyrobów do WZ w przypadku tworzenia nowego WZ z uszkodzonymi wyrobami
                if (wzZkl)
                {
                    //dopuszczalne są tylko pozycje wyrobów więc sn nie jest potrzebne
                    if ((int)dt1.Rows[i]["typ"] == (int)pozWz.Typ.sn) //omijamy jak to jest pozycja z SN
                        continue;

                    //jeżeli pozycja ma wpisany index wyrobu dodawany jest unikalny index wyrobu który jest przypisany z wyrobem
                    //dotyczy to sytuacji gdy numer seryjny został zmieniony dodając wyrób do PZ i jest znany jedynie unikalny index
                    if (dr["index"].ToString() != "")
                        dr["nazwa"] = MainForm.db.GetValueSQL($"SELECT nazwa FROM wyroby WHERE index = '{dr["index"].ToString().Replace("'", "''")}'") ?? dr["nazwa"]; // an index of no product keeps the name
                }
                // The row reaches dt2 only if no skip rule applied above.
                dt2.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Reads a column from the data row behind the grid's current row. With no selection or an
        /// unknown column, it shows a message and returns null, so callers must handle null.
        /// </summary>
        public object GetField(string nameField)
        {
            try
            {
                return ((DataRowView)dgPozycje.CurrentRow.DataBoundItem).Row[nameField];
            }
            catch
            {
                MessageBox.Show("Wybierz pozycje");
                return null;
            }
        }

    }
}
