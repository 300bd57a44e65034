/*
 * Writes entries into the service-book database reached through the "ekkr" connection.
 * SaveToCashRegister finds the client record by serial number and then appends either a page-3 row
 * to inter or a page-5 row to zmiany. ModifikujEKKR rewrites the text of an inter row, and
 * ZapisDoEkkrStrona3 moves matching books to a new mf value. The methods that touch the database
 * open their own Database and close it on their normal path, while the service-name lookup goes
 * through the shared MainForm.db. Text is passed through EscapeSql before it is placed inside
 * quoted SQL literals.
 */
using System.Data;
using wydrukKart.sql;

namespace servis.classes
{
    public class CashRegisterBook
    {
        /// <summary>
        /// zapisuje do książki 
        /// </summary>
        /// <param name="sn">nr seryjny kasy</param>
        /// <param name="dataNaprawy">Data naprawy</param>
        /// <param name="opis">tekst do książki</param>
        /// <param name="strona5">czy to zapis do strony 5</param>
        /// <param name="likwidacjaKasy">czy likwidacja kasy</param>
        /// <param name="login">login dokonującego wpisu</param>
        /// <returns>Jeżeli strona 3 to nr wpisu do tablicy inter, w przeciwnym razie 0</returns>

        public int SaveToCashRegister(
            string sn,
            string dataNaprawy,
            string opis,
            bool strona5,
            bool likwidacjaKasy,
            string login)
        {
            // An empty serial number returns 0 before any lookup or connection is made.
            if (string.IsNullOrEmpty(sn))
                return 0;
            klient k = new klient();
            klient.dane d = k.DajKlienta(sn);
            Database d0 = new Database();
            d0.OpenDB(Database.GetConnectionStr("ekkr"));
            // The connection is opened before this check, so it is closed here when no client
            // matches the serial number.
            if (d == null)
            {
                d0.CloseConnectionDB();
                return 0;
            }

            // The raw login is used when no full name is found; the name later goes into
            // inter.miejsce or into the zmiany text.
            string login1 = uzytkownicy.DajImieNazwisko(login);
            if (string.IsNullOrEmpty(login1))
                login1 = login;

            // Page 9 stays when the inter lookup below fails, for example when Rows[0] does not
            // exist because the book has no entry yet.
            int strona = 9, strona_d = 0;
            string serwis = MainForm.db.GetValueSQL(string.Format("SELECT nazwa FROM serwisy WHERE id = {0}", uzytkownicy.UserInfo.id_serwisu)).ToString();

            if (!strona5) // zapis na stronę 3
            {
                
                try
                {
                    // The newest row gives the next page number, and pages stop at 23, after which
                    // strona_d grows instead. If the last row is strona 10, the next is 11 with
                    // strona_d 0. If it is strona 23 with strona_d 2, strona becomes 24, which is
                    // above 23, so the new row gets strona 23 and strona_d 3.
                    System.Data.DataRow r1 = d0.GetDTFromDB(string.Format("SELECT * FROM inter WHERE ksiazki_id = {0} ORDER BY strona DESC, strona_d DESC LIMIT 1", d.id)).Rows[0];
                    strona = (int)r1["strona"] + 1;
                    if (strona > 23)
                    {
                        strona_d = (int)r1["strona_d"] + 1;
                        strona = 23;
                    }
                }
                catch
                {

                }
                // RETURNING id hands back the new inter row's id, and that id is this method's
                // result for page 3.
                int o = (int)d0.GetValueSQL(
                    string.Format("INSERT INTO inter (ksiazki_id, strona, strona_d, int_data_godz, opis_zgl_ust, uuid, miejsce) VALUES({0}, {1}, {2}, '{3}','{4}','{5}','{6}') RETURNING id", 
                    d.id,
                    strona,
                    strona_d,
                    EscapeSql(dataNaprawy),
                    EscapeSql(opis),
                    System.Guid.NewGuid().ToString(),
                    EscapeSql("Przykladowa Firma oddzial Serwis - " + serwis + ", " + login1)));
                d0.CloseConnectionDB();
                return o;
            }
            else // strona 5
            {
                // lp stays 1 if the lookup of the last lp fails.
                int lp = 1;
                try
                {
                    lp = (int)d0.GetValueSQL(string.Format("SELECT lp FROM zmiany WHERE ksiazki_id = {0} ORDER BY lp DESC LIMIT 1", d.id));
                    lp++;
                }
                catch
                {

                }
                // The author and service name are appended to the text because zmiany has no
                // separate column for them.
                opis += string.Format(". Wykonał: {0}, {1}", login1, serwis);
                d0.SQLCmd(
                    string.Format("INSERT INTO zmiany (ksiazki_id, lp, rodzaj, uuid) VALUES({0}, {1}, '{2}', '{3}')", d.id, lp, EscapeSql(opis), System.Guid.NewGuid().ToString()));
                d0.CloseConnectionDB();
                return 0;
            }
        }

        /// <summary>
        /// Overwrites the description of one inter row by its id, such as an id returned from
        /// SaveToCashRegister.
        /// </summary>
        public void ModifikujEKKR(int id, string opis)
        {
            Database d0 = new Database();
            d0.OpenDB(Database.GetConnectionStr("ekkr"));
            d0.SQLCmd(string.Format("UPDATE inter SET opis_zgl_ust = '{0}' WHERE id = {1}", EscapeSql(opis), id));
            d0.CloseConnectionDB();
        }

        public void UsunEKKR(int id)
        {
        }

        public void ZapisDoEkkrStrona3(string sn, string mfOld, string mfNew, string nip)
        {
            Database d0 = new Database();
            d0.OpenDB(Database.GetConnectionStr("ekkr"));
            try
            {
                // Only undeleted books matching the NIP, the serial (barcode) and the old mf are
                // checked. Each one is updated only if neither wyrejkasy nor wyrejkasy1 has an
                // undeleted row for it. Any error is swallowed, and the connection is still closed
                // afterwards.
                DataTable d = d0.GetDTFromDB(string.Format("SELECT id FROM ksiazki WHERE nip = '{0}' AND barcode = '{1}' AND mf = '{2}' AND del = 0", EscapeSql(nip), EscapeSql(sn), EscapeSql(mfOld)));
                foreach (DataRow r in d.Rows)
                {
                    object o = d0.GetValueSQL(string.Format("SELECT id FROM wyrejkasy WHERE del = 0 AND ksiazki_id = {0}", r["id"]));
                    object o1 = d0.GetValueSQL(string.Format("SELECT id FROM wyrejkasy1 WHERE del = 0 AND ksiazki_id = {0}", r["id"]));
                    if (o == null && o1 == null)
                        d0.SQLCmd(string.Format("UPDATE ksiazki SET mf = '{0}' WHERE id = {1}", EscapeSql(mfNew), r["id"]));
                }
            }
            catch
            {

            }
            d0.CloseConnectionDB();
        }

        /// <summary>
        /// Doubling single quotes keeps the text inside its quoted SQL literal. Null passes
        /// through, and string.Format renders it as an empty string.
        /// </summary>
        private static string EscapeSql(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }
    }
}
