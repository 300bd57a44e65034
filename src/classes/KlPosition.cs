/*
 * Stores and reads the line items of one "kl" document in the kl_poz table, and links each
 * inserted item back to its pr_poz source row. Save() inserts from the Fields object, and
 * Save(DataRow) inserts from a grid row. Update(DataRow) rewrites an existing item, or falls back
 * to Save(DataRow) when the row has no positive id. Fill() loads every item of Fields.id_dok with
 * computed totals. Num and IfNull turn values into SQL literals before they are concatenated into
 * the statements.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
namespace servis.classes {
    public class KlPosition : pozycja {
        /// <summary>
        /// Input for the parameterless Save and the id_dok filter for Fill; IfNull rewrites its
        /// nazwa in place.
        /// </summary>
        public fields Fields;
        public KlPosition()
            : base(dokument.DocumentType.KlPosition) {
            // Both delegates point at Update, so the save path and the update path both end in
            // Update, which inserts when the row id is not positive.
            SaveSql = new DSaveSql(Update);
            UpdateSql = new DUpdateSql(Update);
            Fields = new fields();
        }
        public int Save()
        {
            // IfNull has already wrapped nazwa in quotes (or made it the bare word null), which is
            // why nazwa is concatenated below without quotes of its own.
            IfNull();
            int idPoz = 0;
            try
            {
                idPoz = (int)db.GetValueSQL("INSERT into kl_poz " +
                    "(id,id_dok,nazwa, ilosc,cena,rabat,typ,pid_pr_poz,index) " +
                    "VALUES (" +
                    Fields.id + "," +
                    Fields.id_dok + "," +
                    Fields.nazwa.ToString() + "," +
                    Fields.ilosc + "," +
                    Fields.cena.ToString().Replace(',', '.') + "," +
                    Fields.rabat.ToString().Replace(',', '.') + "," +
                    Fields.typ + "," +
                    Fields.pid_pr_poz + ",'" +
                    (Fields.index ?? "").Replace("'", "''") + 
                    "') RETURNING pid");
            }
            catch (Exception e)
            {
                MessageBox.Show("poz-KL: " + Fields.id + "\n\n" + e.Message);
                return 0;
            }
            // A caller that leaves id at 0 gets the generated pid copied into id, so later
            // id-based updates and deletes can find the row.
            if (Fields.id == 0)
            {
                db.SQLCmd("UPDATE kl_poz SET id = pid WHERE pid = " + idPoz);
            }
            // Back-links the source pr_poz row to the new item; with pid_pr_poz 0 the WHERE clause
            // matches no row.
            db.SQLCmd("UPDATE pr_poz SET pid_kl_poz = " + idPoz + " WHERE id = " + Fields.pid_pr_poz);
            return idPoz;
        }
        public void Save(DataRow dr) {
            IfNull();
            int idPoz = 0;
            try
            {
                idPoz = (int)db.GetValueSQL("INSERT into kl_poz " +
                "(id_dok,nazwa, ilosc,cena,rabat,cena_po_rabat,typ,nowa,pid_pr_poz,index) VALUES (" +
                Num(dr["id_dok"], "null") + ",'" +
                dr["nazwa"].ToString().Replace("'", "") + "'," +
                Num(dr["ilosc"], "null") + "," +
                Num(dr["cena"], "null") + "," +
                Num(dr["rabat"], "null") + "," +
                Num(dr["cena_po_rabat"], "null") + "," +
                Num(dr["typ"], "0") + "," +
                Num(dr["nowa"], "0") + "," +
                Num(dr["pid_pr_poz"], "0") + ",'" +
                dr["index"].ToString().Replace("'", "''") + "') RETURNING pid");
            }
            catch (Exception e)
            {
                // Any insert failure is only shown to the user, and the method returns before the
                // id and back-link updates, so nothing else is written.
                MessageBox.Show("pozycje - KL: " + Fields.id + "\n\n" + e.Message);
                return;
            }
            // This tests Fields.id rather than dr["id"], so the id copy depends on the object's
            // own state.
            if (Fields.id == 0)
            {
                db.SQLCmd("UPDATE kl_poz SET id = pid WHERE pid = " + idPoz);
            }
            db.SQLCmd("UPDATE pr_poz SET pid_kl_poz = " + idPoz + " WHERE id = " + Num(dr["pid_pr_poz"], "0"));
        }
        public void Update(DataRow dr) {
            IfNull();
            try {
                // The cast throws when id is DBNull; the catch below then shows a message, and no
                // insert takes place.
                if ((int)dr["id"] > 0)
                {
                    db.SQLCmd("UPDATE kl_poz SET nazwa = '" + dr["nazwa"].ToString().Replace("'", "''") + "', ilosc = " +
                        Num(dr["ilosc"], "null") +
                        ", cena = " + Num(dr["cena"], "null") +
                        ", cena_po_rabat = " + Num(dr["cena_po_rabat"], "null") +
                        ", rabat = " + Num(dr["rabat"], "null") +
                        ", typ = " + Num(dr["typ"], "0") +
                        ",nowa = " + Num(dr["nowa"], "0") +
                        ",pid_pr_poz = " + Num(dr["pid_pr_poz"], "0") +
                        ", index = '" + dr["index"].ToString().Replace("'", "''") + "'" +
                        " WHERE id = " + (int)dr["id"]);
                }
                else {
                    Save(dr);
                }
            }
            catch (Exception er) {
                MessageBox.Show("pozycje - KL: " + Fields.id + "\n\n" + er.Message);
            }
        }
        public DataTable Fill() {
            
            // Builds the values from price times quantity rounded to two places; for example,
            // ilosc 3 and cena 1.333 give wartosc 4.00. waga and modul_fiskalny are constant
            // placeholder columns, and ORDER BY pid keeps the insertion order.
            dtPozycje = db.GetDTFromDB("SELECT nazwa, ilosc, cena, rabat, id, id_dok, typ, 0.00 AS waga,ROUND(ilosc*cena, 2) AS wartosc, " +
                "ROUND(ilosc*cena_po_rabat, 2) AS wartosc_po_rabat, cena_po_rabat, 0 AS modul_fiskalny, nowa, pid_pr_poz, index FROM kl_poz WHERE id_dok = " + Fields.id_dok + " ORDER BY pid");
            return dtPozycje;
        }
        /// <summary>
        /// Parses the value with the current culture and prints it with the invariant culture.
        /// Under a comma-decimal culture, "12,5" becomes "12.5". Null, DBNull and empty strings
        /// return the given fallback literal instead of throwing.
        /// </summary>
        private static string Num(object value, string empty) {
            if (value == null || value.ToString() == "") return empty;
            return Convert.ToDecimal(value, CultureInfo.CurrentCulture).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// A null name becomes the SQL keyword null, and any other name has its apostrophes removed
        /// and is wrapped in single quotes.
        /// </summary>
        void IfNull() {
            if (Fields.nazwa == null) Fields.nazwa = "null";
            else Fields.nazwa = "'" + Fields.nazwa.Replace("'", "") + "'";
        }
        public override void Delete() {
            base.Delete();
        }
        public class fields {
            public int id;
            public int id_dok;
            public string nazwa;
            public int ilosc;
            public decimal cena;
            public decimal rabat;
            public int typ;
            public int nowa;
            public int pid_pr_poz;
            public string index;
        }
    }
}
