/*
 * Holds the shared header logic for document types, each of which maps to a table through
 * TableName. FillDok lists documents into the grid. Save validates the number, date and client
 * into the inherited header fields, and Update writes them back. Fill(int) reloads them, and
 * Delete removes the header, its _poz lines and its dok_klienci snapshot. A pipe-delimited copy of
 * the client and payer addresses is kept in dok_klienci by InsertKlient and UpdateKlient, and
 * GetKlient reads it back, falling back to the live klienci rows. Nearly every query is built by
 * string concatenation through MainForm.db.
 */
using System;
using System.Windows.Forms;
using System.Data;
namespace servis.classes {
    /// <summary>
    /// Klasa od dokumentów
    /// </summary>
    public class dokument : BaseFields
    {
        /// <summary>
        /// FillDok, Delete and GetCurrId all read from this grid, so it must be assigned before
        /// they are called.
        /// </summary>
        public DataGridView dgDokumenty;
        public DataTable dtDokumenty;
        public DateTime DateFrom, DateTo;
        public klient klient, platnik;
        public DocumentType Type;

        /// <summary>
        /// Taken from MainForm.db at construction, so every document shares the main form's
        /// connection and transaction state.
        /// </summary>
        protected Database Database = MainForm.db;
        public dokument() {
        }
        public dokument(DocumentType typ) {
            this.Type = typ;
            this.klient = new klient();
            this.platnik = new klient();
        }
        public enum DocumentType { PurchaseReceipt, GoodsIssue, Purchase, KlPosition, Cash, unknow, Rma, PurchaseCorrection, prna, CashJournal, Serial, Warranty, Report01 };
        /// <summary>
        /// Types without a case (unknow, prna) fall through to the enum name itself as the table
        /// name.
        /// </summary>
        public string TableName()
        {
            switch (Type)
            {
                case DocumentType.PurchaseReceipt: return "pz";
                case DocumentType.GoodsIssue: return "wz";
                case DocumentType.Purchase: return "pr";
                case DocumentType.KlPosition: return "kl";
                case DocumentType.Cash: return "ka";
                case DocumentType.Rma: return "rma";
                case DocumentType.PurchaseCorrection: return "prcz";
                case DocumentType.CashJournal: return "kj";
                case DocumentType.Serial: return "sn";
                case DocumentType.Warranty: return "tz";
                case DocumentType.Report01: return "r01";
                default: return Type.ToString();
            }
        }
        public virtual void FillDok()
        {
            // PR numbers are padded to 7 digits and all others to 5. For example, WZ number 42
            // shows as "WZ/00042/" followed by the service's skrot.
            string s = TableName().ToUpper();
            string l = "5";
            if (s == "PR") l = "7";

            // Only PZ and WZ tables have a real list column; the other types get a blank one so
            // the grid keeps the same columns.
            string listuj = ",' ' AS list ";
            if (Type == DocumentType.PurchaseReceipt || Type == DocumentType.GoodsIssue)
            {
                listuj = ",list ";
            }

            // Uses DateFrom and DateTo as given, so both must be set first. Three hard-coded
            // logins see every service's documents, and all other users only see their own
            // id_serwisu.
            dtDokumenty = Database.GetDTFromDB("SELECT ('" + s + "' || '/' || LPAD(nr::text," + l + ",'0') || '/' || skrot) AS nr, " +
            "data, login, klienci.nazwa, " + TableName() + ".id " + listuj + "FROM " + TableName() + ", klienci, serwisy WHERE " +
            "id_serwisu = serwisy.id AND id_klienta = klienci.id AND data >= '" + DateFrom + "' AND data <= '" + DateTo + "'" + (
            uzytkownicy.UserInfo.login != "adam" && uzytkownicy.UserInfo.login != "kowalik" && uzytkownicy.UserInfo.login != "wrona" ?
            " AND id_serwisu = " + uzytkownicy.UserInfo.id_serwisu : " ") +
            " ORDER BY data DESC, nr DESC, id_serwisu");
            dgDokumenty.DataSource = dtDokumenty;
        }
        public int GetNextDocNumber(int id) {
            // Non-Purchase types count up from the current year's highest number in the user's
            // service, excluding the document being edited.
            if (Type != DocumentType.Purchase)
            {
                string SQL = "SELECT MAX(nr) FROM " + TableName() + " WHERE id_serwisu = " + uzytkownicy.UserInfo.id_serwisu + " AND id <> " + id + " AND data >= '" + DateTime.Today.Year + "-01-01'";
                try
                {
                    // An empty MAX gives DBNull, and the int cast then throws, so the catch starts
                    // numbering at 1.
                    return (int)Database.GetDTFromDB(SQL).Rows[0][0] + 1;
                }
                catch { return 1; }
            }
            else {
                // Purchase numbers have the layout YYMMNNN, and only the current month's documents
                // are searched.
                string SQL = "SELECT MAX(nr) FROM pr WHERE id_serwisu = " + uzytkownicy.UserInfo.id_serwisu + " AND id <> " + id + " AND data >= '" + DateTime.Today.Year + "-" + DateTime.Today.Month.ToString().PadLeft(2, '0') + "-01'";
                int newNr;
                try
                {
                    // Takes the three counter digits after the four-digit YYMM prefix; for
                    // example, 2403017 gives "017", so the next counter is 18. With no rows, the
                    // empty string makes Substring throw, and numbering starts at 1.
                    newNr = Convert.ToInt32(Database.GetDTFromDB(SQL).Rows[0][0].ToString().Substring(4, 3)) + 1;
                }
                catch { newNr = 1; }
                // Rebuilds the YYMMNNN value from today's year and month and the counter padded to
                // three digits, giving YYMM018 in the example above.
                return Convert.ToInt32((DateTime.Today.Year - 2000).ToString() + DateTime.Today.Month.ToString().PadLeft(2, '0') + newNr.ToString().PadLeft(3, '0'));
            }
        }
        public virtual int Delete() {
            int _id = GetCurrId();
            string t;
            t = TableName();
            // dok_klienci stores RMA documents under typ "zn", not under their table name.
            if (t == "rma") t = "zn";
            if (_id > 0)
            {
                // Loads the header first so callers can still read the deleted document's fields
                // after the rows are gone.
                Fill(_id);
                // Removes the grid's current row from the bound table; this relies on that row
                // being the same one whose id was read.
                dtDokumenty.Rows.Remove(((DataRowView)dgDokumenty.CurrentRow.DataBoundItem).Row);
                Database.SQLCmd("DELETE FROM " + TableName() + " WHERE id = " + _id);
                // Line items live in a table named after the header plus "_poz", and are linked by
                // id_dok.
                Database.SQLCmd("DELETE FROM " + TableName() + "_poz WHERE id_dok = " + _id);
                Database.SQLCmd("DELETE FROM dok_klienci WHERE typ = '" + t + "' AND pid_dok = " + _id);
            }
            // Returns 0 when no document was selected, and in that case nothing is deleted.
            return _id;
        }
        public int GetCurrId() {
            return GetCurrId("clId");
        }
        /// <summary>
        /// Any failure, such as no current row, a missing column or a non-int cell, shows the
        /// prompt and returns 0.
        /// </summary>
        public int GetCurrId(string nameID)
        {
            try
            {
                return (int)dgDokumenty.CurrentRow.Cells[nameID].Value;
            }
            catch
            {
                MessageBox.Show("Wybierz dokument");
                return 0;
            }
        }
        /// <summary>
        /// Returns true only when nr_dok parses as an int and no other document of this service
        /// uses it within the calendar year rok. The document itself is excluded when id is
        /// positive.
        /// </summary>
        public bool VerifyNumberDoc(string nr_dok, int id, int rok) {
            try {
                Convert.ToInt32(nr_dok);
            }
            catch {
                return false;
            }
            string SQL = "SELECT id FROM " + TableName() + " WHERE nr = " + nr_dok;
            SQL += " AND id_serwisu = " + uzytkownicy.UserInfo.id_serwisu;
            SQL += " AND data >= '" + rok + "-01-01' AND data <= '" + rok + "-12-31'";
            if (id > 0) SQL += " AND id <> " + id;
            object obj = Database.GetValueSQL(SQL);
            if (obj == null) {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Parses the date with the current culture; it only reports success and does not return
        /// the parsed value.
        /// </summary>
        public bool VerifyDateDoc(string date) {
            try {
                Convert.ToDateTime(date);
                return true;
            }
            catch {
                return false;
            }
        }
        /// <summary>
        /// Documents owned by a different service return true at once, with no validation and no
        /// field changes. Documents with id_serwisu 0 count as new and are validated.
        /// </summary>
        public bool Save(ref string nr, string date, dokument dok) {
            if (dok.id_serwisu == 0 || dok.id_serwisu == uzytkownicy.UserInfo.id_serwisu)
            {
                // An invalid date falls back to the current year for the uniqueness check; the
                // date itself is rejected further down.
                if (!VerifyNumberDoc(nr, dok.id, VerifyDateDoc(date) ? Convert.ToDateTime(date).Year : DateTime.Today.Year)) {
                    if (MessageBox.Show("Ten numer jest zajęty lub pusty, czy znaleźć wolny?",
                        "", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            // The suggested number is passed back through the ref parameter, so
                            // the caller's text shows the replacement.
                            nr = (this.GetNextDocNumber(dok.id)).ToString();
                    }
                    else {
                        return false;
                    }
                }
                // The number is stored before the date and client checks, so a later false return
                // still leaves this.nr changed.
                this.nr = Convert.ToInt32(nr);
                if (!this.VerifyDateDoc(date)) {
                    MessageBox.Show("Błędny format daty, wybierz ją z kalendarza");
                    return false;
                }
                else {
                    data = Convert.ToDateTime(date).ToShortDateString();
                    if (this.klient.id == 0)
                    {
                        MessageBox.Show("Wybierz klienta");
                        return false;
                    }
                    else
                    {
                        id_klienta = this.klient.id;
                        id_platnika = this.platnik.id;
                        id_serwisu = uzytkownicy.UserInfo.id_serwisu;
                        // An existing login is kept, so only documents without an author take the
                        // current user.
                        if (login == "" || login == null) login = uzytkownicy.UserInfo.login;
                        return true;
                    }
                }
            }
            else {
                return true;
            }
        }
        /// <summary>
        /// The base type returns no table; derived document types provide their own.
        /// </summary>
        public virtual DataTable Fill()
        {
            return null;
        }
        public virtual DataRow Fill(int id) {
            // Rows[0] throws when no row has this id, and the caller must handle that.
            DataRow dr = Database.GetDTFromDB("SELECT * FROM " + TableName() + " WHERE id = " + id).Rows[0];
            this.id = (int)dr["id"];
            this.id_klienta = (int)dr["id_klienta"];
            id_platnika = (int)dr["id_platnika"];
            data = Convert.ToDateTime(dr["data"]).ToShortDateString();
            login = dr["login"].ToString();
            wysylka = (int)dr["wysylka"];
            nr = (int)dr["nr"];
            wydrukowany = (bool)dr["wydrukowany"];
            id_serwisu = (int)dr["id_serwisu"];
            // Refreshes the klient and platnik objects created by the typed constructor; the
            // parameterless constructor leaves them null.
            klient.GetKlientFromServis(id_klienta);
            platnik.GetKlientFromServis(id_platnika);
            return dr;
        }
        public virtual void Update() {
            try 
            {
                // bool.ToString gives True or False, which SQL reads as boolean literals.
                // id_platnika is not part of this statement.
                Database.GetValueSQL("UPDATE " + TableName() + " SET id_klienta = " + id_klienta +
                    ", data = '" + data + "', login = '" + (login ?? "").Replace("'", "''") + "', wysylka = " + wysylka +
                    ", nr = " + nr + ", wydrukowany = " + wydrukowany.ToString() +
                    ", id_serwisu = " + id_serwisu + " WHERE id = " + id);
                    
            } catch(Exception er) {
                MessageBox.Show("Dok: " + id + "\n\n"+ er.Message);
            }
        }
        public dokument Find(int id) {
            return this.Find("id", id);
        }
        /// <summary>
        /// Looks up the document by any column, for example a foreign document id. It returns this
        /// object refilled, not a new instance, and returns null for 0, no match or any error.
        /// </summary>
        public dokument Find(string nazwa_id_dok, int id_dok) {
            if (id_dok == 0) return null;
            try {
                int id = Convert.ToInt32(Database.GetValueSQL("SELECT id FROM " + TableName() + " WHERE " + nazwa_id_dok + " = " + id_dok));
                Fill(id);
                return this;
            }
            catch {
                return null;
            }
        }
        public int CountDoc(string id_dok, int id) {
            try {
                // Any query error counts as 0 documents.
                int c = Convert.ToInt32(Database.GetValueSQL("SELECT COUNT(id) FROM " + TableName() + " WHERE " + id_dok + " = " + id));
                return c;
            }
            catch {
                return 0;
            }
        }
        /// <summary>
        /// StartDB and EndDB must be called as a pair around grouped writes on the shared
        /// connection.
        /// </summary>
        public void StartDB() {
            Database.BeginTransaction();
        }
        public void EndDB() {
            Database.EndTransaction();
        }

        public void InsertKlient(string typ, int pidDok, int idKlient, int idPlatnik) {
            try
            {
                DataRow drK = Database.GetDTFromDB("SELECT * FROM klienci WHERE id = " + idKlient).Rows[0];
                DataRow drP = Database.GetDTFromDB("SELECT * FROM klienci WHERE id = " + idPlatnik).Rows[0];
                // Apostrophes and pipes are removed so the string stays a valid SQL literal and
                // splits back into exactly nine fields: client name, street, postcode and city,
                // then the same four for the payer, then the payer's grupa_cenowa.
                string dane = drK["nazwa"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drK["ulica"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drK["kod"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drK["miasto"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["nazwa"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["ulica"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["kod"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["miasto"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["grupa_cenowa"].ToString().Replace("'", "").Replace("|", "");
                // Any failure, such as a missing client, is swallowed, so the document simply has
                // no snapshot.
                Database.SQLCmd("INSERT INTO dok_klienci (typ, pid_dok, dane) VALUES('" + typ + "'," + pidDok + ",'" + dane + "')");
            }
            catch { }
        }

        public void UpdateKlient(string typ, int pidDok, int idKlient, int idPlatnik) {
            string tabela = typ;
            // Maps the "zn" snapshot type back to the rma table to check that the document exists.
            if (tabela == "zn") tabela = "rma";
            // This lookup sits outside the try, so a missing document throws to the caller, unlike
            // the client lookups.
            DataRow drDok = Database.GetDTFromDB("SELECT * FROM " + tabela + " WHERE id = " + pidDok).Rows[0];
            DataRow drK, drP;
            try
            {
                drK = Database.GetDTFromDB("SELECT * FROM klienci WHERE id = " + idKlient).Rows[0];
                drP = Database.GetDTFromDB("SELECT * FROM klienci WHERE id = " + idPlatnik).Rows[0];
                string dane = drK["nazwa"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drK["ulica"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drK["kod"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drK["miasto"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["nazwa"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["ulica"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["kod"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["miasto"].ToString().Replace("'", "").Replace("|", "") + "|" +
                    drP["grupa_cenowa"].ToString().Replace("'", "").Replace("|", "");
                try
                {
                    Database.SQLCmd("UPDATE dok_klienci SET dane = '" + dane + "' WHERE typ = '" + typ + "' AND pid_dok = " + pidDok);
                }
                catch { }
            }
            catch { }
        }

        public Klient GetKlient(string typ, int idDok) {
            Klient k = new Klient();
            try
            {
                string[] s;
                // A missing snapshot makes ToString throw on null, and fewer than eight fields
                // makes indexing throw. Both cases go to the live-data fallback below.
                s = Database.GetValueSQL("SELECT dane FROM dok_klienci WHERE typ = '" + typ + "' AND pid_dok = " + idDok).ToString().Split('|');
                k.kNazwa = s[0];
                k.kUlica = s[1];
                k.kKod = s[2];
                k.kMiasto = s[3];
                k.pNazwa = s[4];
                k.pUlica = s[5];
                k.pKod = s[6];
                k.pMiasto = s[7];
                try
                {
                    // The ninth field is optional, so older snapshots with eight fields keep an
                    // empty transport value.
                    k.kosztyTransportu = s[8];
                }
                catch { }
                return k;
            }
            catch
            {
                // The fallback reads the current client and payer rows, so the result may differ
                // from what the document had when it was saved.
                if (typ == "zn") typ = "rma";
                DataRow tDr = Database.GetDTFromDB("SELECT * FROM " + typ + " WHERE id = " + idDok).Rows[0];
                DataRow kDr = Database.GetDTFromDB("SELECT * FROM klienci WHERE id = " + tDr["id_klienta"]).Rows[0];
                DataRow pdr = Database.GetDTFromDB("SELECT * FROM klienci WHERE id = " + tDr["id_platnika"]).Rows[0];
                k.kNazwa = kDr["nazwa"].ToString();
                k.kUlica = kDr["ulica"].ToString();
                k.kKod = kDr["kod"].ToString();
                k.kMiasto = kDr["miasto"].ToString();
                k.pNazwa = pdr["nazwa"].ToString();
                k.pUlica = pdr["ulica"].ToString();
                k.pKod = pdr["kod"].ToString();
                k.pMiasto = pdr["miasto"].ToString();
                k.kosztyTransportu = pdr["grupa_cenowa"].ToString();
                return k;
            }
        }
        /// <summary>
        /// Fields starting with k hold the client's address, and fields starting with p hold the
        /// payer's. kosztyTransportu comes from the payer's grupa_cenowa.
        /// </summary>
        public class Klient {
            public string kNazwa;
            public string kUlica;
            public string kKod;
            public string kMiasto;
            public string pNazwa;
            public string pUlica;
            public string pKod;
            public string pMiasto;
            public string kosztyTransportu;
        }
    }
    public class BaseFields {
        public int id_klienta;
        public int id_platnika;
        /// <summary>
        /// Stored as a short date string in the current culture, and concatenated into SQL in that
        /// form.
        /// </summary>
        public string data;
        public int wysylka;
        public int nr;
        public bool wydrukowany;
        public int id;
        public string login;
        /// <summary>
        /// A value of 0 marks a document not yet assigned to a service, which Save treats as the
        /// current user's.
        /// </summary>
        public int id_serwisu;
    }
}
