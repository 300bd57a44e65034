/*
 * Holds one customer record and moves it between the local klienci table, a separate client
 * database, a configured mail account and a tab-separated import file. GetKlientFromServis fills
 * the public fields from one row, and Save and Update write them back. Both writes first run
 * IfNull, which turns the string fields into SQL literals in place. Afterwards they run Restore,
 * which turns the fields back into plain text, so the two calls must stay paired around any SQL
 * built from those fields. GetKunnr looks up a client number and reports through Status which
 * match failed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace servis.classes
{
    public class klient
    {
        /// <summary>
        /// Results set by GetKunnr: zSerwisuOk for a match, BlednyNip when no client has the tax
        /// number, BlednyKodPoczt when the tax number exists with another postal code, and
        /// BlednaUlica when the street lookup fails.
        /// </summary>
        public enum Status : int { SyncedWithSap = 0, zSerwisuOk, BlednyNip, BlednyKodPoczt, BlednaUlica };
        public enum CustomerType : int { Nieznany = 0, Dealer, KlientKoncowy, Jednorazowy};

        public int id, ktora_cena;
        /// <summary>
        /// kosztyTransportu is read from the grupa_cenowa column and is not written back by Save or
        /// Update.
        /// </summary>
        public string email, kunnr, nazwa, nip, tel, nazwa_skrot, kosztyTransportu;
        public bool zaleg, sent_to_sap;
        public string miasto, kod, ulica;
        public Status status;
        public CustomerType typ;

        /// <summary>
        /// Shared connection taken from MainForm.db when the object is constructed; GetKunnr and
        /// DajKlienta open their own connections instead.
        /// </summary>
        Database db = MainForm.db;

        public DataTable GetKlientyFromServis()
        {
            DataTable dt = db.GetDTFromDB("SELECT DISTINCT pid AS id, nip, kunnr, nazwa, tel, email, miasto, ulica, kod, status FROM klienci ORDER BY pid");
            return dt;
        }

        public bool GetKlientFromServis()
        {
            return GetKlientFromServis(id);
        }

        public bool GetKlientFromServis(int pid)
        {
            DataRow dr = null; 
            try
            {
                // Rows[0] throws when no row has this pid, so false means the row was not found or
                // not readable, and the fields are left untouched.
                dr = db.GetDTFromDB("SELECT pid AS id, nip, kunnr, nazwa, tel, email, zaleg, miasto, ulica, kod, status, typ, sent_to_sap, ktora_cena, nazwa_skrot, grupa_cenowa FROM klienci WHERE pid = " + pid).Rows[0];
            }
            catch { return false; }

            id = (int)dr["id"];
            nip = dr["nip"].ToString();
            email = dr["email"].ToString();
            kunnr = dr["kunnr"].ToString();
            nazwa = dr["nazwa"].ToString();
            tel = dr["tel"].ToString();
            // Optional columns are read in their own try blocks, so a NULL or differently typed
            // value falls back to a default; for example, a NULL status becomes zSerwisuOk.
            try {  zaleg = (bool)dr["zaleg"];  } catch { zaleg = false; }
            ulica = dr["ulica"].ToString();
            miasto = dr["miasto"].ToString();
            kod = dr["kod"].ToString();
            try { status = (Status)dr["status"]; } catch { status = Status.zSerwisuOk; };
            try { typ = (CustomerType)dr["typ"]; } catch { typ = CustomerType.Nieznany; }
            try { sent_to_sap = (bool)dr["sent_to_sap"]; } catch { sent_to_sap = false; }
            try { ktora_cena = (int)dr["ktora_cena"]; } catch { ktora_cena = 0; }
            nazwa_skrot = dr["nazwa_skrot"].ToString();
            kosztyTransportu = dr["grupa_cenowa"].ToString();
            return true;           
        }

        public string GetKunnr(string nip, string ulica, string kod, out Status status)
        {
            // Inputs are normalised the same way the SQL side normalises its columns: digits only
            // for tax number and postal code, and lowercase letters only for the street, so ul.
            // Polna 5 becomes ulpolna.
            if (nip != null) nip = Regex.Replace(nip, "[^0-9]", "");
            if (kod != null) kod = Regex.Replace(kod, "[^0-9]", "");
            if (ulica != null) ulica = Regex.Replace(ulica.ToLower(), "[^a-z]", "");

            // A missing value becomes the bare word null, and a comparison with NULL matches no
            // row, so a missing tax number ends as BlednyNip.
            if (nip == null) nip = "null"; else nip = "'" + nip.Replace("'", "") + "'";
            if (ulica == null) ulica = "null"; else ulica = "'" + ulica.Replace("'", "") + "'";
            if (kod == null) kod = "null"; else kod = "'" + kod.Replace("'", "") + "'";

            // Opens its own connection for each call and closes it before each return below.
            Database dbSAP = new Database();
            dbSAP.OpenDB(Database.GetConnectionStrXeon("portal_dealera"));
            DataTable dt = dbSAP.GetDTFromDB("SELECT kunnr FROM sap_client WHERE flagfield <> 'deleted' AND regexp_replace(nip, '[^0-9]', '', 'g') = " + nip + " AND regexp_replace(kod_pocztowy, '[^0-9]', '', 'g') = " + kod);

            // nie znalazł
            if (dt.Rows.Count == 0)
            {
                // znajdź po nipie
                dt = dbSAP.GetDTFromDB("SELECT kunnr FROM sap_client WHERE flagfield <> 'deleted' AND regexp_replace(nip, '[^0-9]', '', 'g') = " + nip);

                // Retrying by tax number alone separates an unknown tax number from a known one
                // with another postal code; both cases return null.
                if (dt.Rows.Count == 0) { status = Status.BlednyNip; dbSAP.CloseConnectionDB(); return null; }
                else { status = Status.BlednyKodPoczt; dbSAP.CloseConnectionDB(); return null; }
            }
            // znalazł
            else 
            {
                if (dt.Rows.Count == 1) { status = Status.zSerwisuOk; dbSAP.CloseConnectionDB(); return dt.Rows[0]["kunnr"].ToString(); }

                try
                {
                    status = Status.zSerwisuOk;

                    // jeśli ulica na początku ma 'ul' to trzeba to dodać do wyszukiwania
                    string ulica2 = ulica;
                    
                    // ulica is already a quoted literal, so the prefix test looks for an
                    // apostrophe followed by ul: 'ulpolna' gives ulica2 'polna', and either
                    // spelling may match below.
                    if (ulica != null && ulica.Trim().ToLower().IndexOf("'ul") == 0)
                    {
                        ulica2 = "'" + ulica.Substring(3);
                    }

                    // Several matches are narrowed down by street, and any exception here is
                    // reported as BlednaUlica.
                    string kunnr = dbSAP.GetValueSQL("SELECT kunnr FROM sap_client WHERE flagfield <> 'deleted' AND regexp_replace(nip, '[^0-9]', '', 'g') = " + nip + " AND regexp_replace(kod_pocztowy, '[^0-9]', '', 'g') = " + kod + " AND (regexp_replace(lower(ulica), '[^a-z]', '', 'g') = " + ulica + " OR regexp_replace(lower(ulica), '[^a-z]', '', 'g') = " + ulica2 + ")").ToString();
                    dbSAP.CloseConnectionDB();
                    return kunnr;
                }
                catch { status = Status.BlednaUlica; dbSAP.CloseConnectionDB(); return null; }
            }
        }

        /// <summary>
        /// Returns the new pid, or 0 after a message box when the insert fails. Apostrophes are
        /// removed on the way, so O'Neil is stored and kept as ONeil, and a null field comes back
        /// as an empty string.
        /// </summary>
        public int Save()
        {
            IfNull();
            int PID = 0;
            try
            {
                PID = (int)db.GetValueSQL("INSERT INTO klienci (nazwa, nip, kunnr, tel, email, zaleg,id,miasto,ulica,kod,status,typ,ktora_cena,sent_to_sap) VALUES (" + nazwa + "," + nip + "," + kunnr + "," + tel + "," + email + ",'" + zaleg.ToString() + "'," + id + "," + miasto + "," + ulica + "," + kod + "," + (int)status +  "," + (int)typ +  "," + ktora_cena +  ",'" + sent_to_sap.ToString() + "') RETURNING pid");
            }
            catch { System.Windows.Forms.MessageBox.Show("ERROR: wypełnij wszystkie pola w klasie"); return 0; }

            // A new record with id 0 gets an id equal to its pid, because Update matches rows by
            // id.
            if (id == 0) 
            {
                db.SQLCmd("UPDATE klienci SET id = pid WHERE pid = " + PID); 
            }

            Restore();
            return PID;
        }

        public void Update() { Update(id); }

        /// <summary>
        /// Matches on the id column, not pid; zaleg, nazwa_skrot and grupa_cenowa are not written.
        /// </summary>
        public void Update(int id)
        {
            IfNull();
            try
            {
                db.SQLCmd("UPDATE klienci SET nazwa = " + nazwa + ",nip = " + nip + ",tel = " + tel + ",email = " + email + ",kunnr = " + kunnr + ",miasto = " + miasto + ",ulica = " + ulica + ",kod = " + kod + ",status = " + (int)status + ",typ = " + (int)typ + ",ktora_cena = " + ktora_cena + ",sent_to_sap = '" + sent_to_sap.ToString() + "' WHERE id = " + id);
            } 
            catch { System.Windows.Forms.MessageBox.Show("ERROR: wypełnij wszystkie pola w klasie"); }

            Restore();
        }

        /// <summary>
        /// Mails the configured text, then name, tax number, postal code with city, street, email
        /// and type, separated by blank lines, and then the configured footer.
        /// </summary>
        public void SendKlient()
        {
            try
            {
                // A missing konfig row or column, or a port that is not an int, lands in the
                // catch, which asks the user to complete the email settings.
                DataRow dr = MainForm.db.GetDTFromDB("SELECT * FROM konfig WHERE idu = 0").Rows[0];

                List<string> lsSL = new List<string>();
                lsSL.Add(dr["email_tekst"].ToString());
                lsSL.Add("\n\n");
                lsSL.Add(nazwa);
                lsSL.Add("\n\n");
                lsSL.Add(nip);
                lsSL.Add("\n\n");
                lsSL.Add(kod + " " + miasto);
                lsSL.Add("\n\n");
                lsSL.Add(ulica);
                lsSL.Add("\n\n");
                lsSL.Add(email);
                lsSL.Add("\n\n");
                lsSL.Add("status: " + typ.ToString());
                lsSL.Add("\n\n");
                lsSL.Add(dr["email_stopka"].ToString());

                system.MailSettings mail = new system.MailSettings();
                mail.to = dr["email_do_sap_klient"].ToString();
                mail.from = dr["email_user"].ToString() + "@company.example";
                mail.server = dr["email_server"].ToString();
                mail.user = dr["email_user"].ToString();
                mail.passw = dr["email_passw"].ToString();
                mail.port = (int)dr["port"];

                system.SendMail("Nowy klient z Serwisu", lsSL, mail);
            }
            catch { 
                System.Windows.Forms.MessageBox.Show("Nie mogę wysłać email\n\nBrak konfiguracji - zakładka email, uzupełnij ją"); 
            }
        }

        /// <summary>
        /// Null becomes the word null; any other value loses its apostrophes and is wrapped in
        /// single quotes.
        /// </summary>
        void IfNull()
        {
            if (email == null) email = "null"; else email = "'" + email.Replace("'", "") + "'";
            if (kunnr == null) kunnr = "null"; else kunnr = "'" + kunnr.Replace("'", "") + "'";
            if (nazwa == null) nazwa = "null"; else nazwa = "'" + nazwa.Replace("'", "") + "'";
            if (nip == null) nip = "null"; else nip = "'" + nip.Replace("'", "") + "'";
            if (tel == null) tel = "null"; else tel = "'" + tel.Replace("'", "") + "'";
            if (miasto == null) miasto = "null"; else miasto = "'" + miasto.Replace("'", "") + "'";
            if (ulica == null) ulica = "null"; else ulica = "'" +  ulica.Replace("'", "") + "'";
            if (kod == null) kod = "null"; else kod = "'" + kod.Replace("'", "") + "'";
        }

        /// <summary>
        /// Undoes IfNull: the word null becomes empty and quotes are stripped, so a field whose
        /// real text is null is emptied as well.
        /// </summary>
        void Restore()
        {
            if (email == "null") email = ""; else email = email.Replace("'", "");
            if (kunnr == "null") kunnr = ""; else kunnr = kunnr.Replace("'", "");
            if (nazwa == "null") nazwa = ""; else nazwa = nazwa.Replace("'", "");
            if (nip == "null") nip = ""; else nip = nip.Replace("'", "");
            if (tel == "null") tel = ""; else tel = tel.Replace("'", "");
            if (miasto == "null") miasto = ""; else miasto = miasto.Replace("'", "");
            if (ulica == "null") ulica = ""; else ulica = ulica.Replace("'", "");
            if (kod == "null") kod = ""; else kod = kod.Replace("'", "");
        }

        public class dane
        {
            public int id;
        }
        /// <summary>
        /// Książka (ekkr ksiazki) kasy o tym numerze seryjnym albo null
        /// </summary>
        public dane DajKlienta(string sn)
        {
            Database d0 = new Database();
            d0.OpenDB(Database.GetConnectionStr("ekkr"));
            try
            {
                // Finds the newest non-deleted ksiazki row with this barcode. ExecuteScalar gives
                // null when nothing matches, which is returned as null like any error, and finally
                // closes the connection.
                var c = d0.GetCommand("SELECT id FROM ksiazki WHERE barcode = @sn AND del = 0 ORDER BY id DESC LIMIT 1");
                c.Parameters.AddWithValue("sn", sn);
                object o = c.ExecuteScalar();
                return o == null ? null : new dane { id = Convert.ToInt32(o) };
            }
            catch { return null; }
            finally { d0.CloseConnectionDB(); }
        }

        public void CzytajNipOrazKundeZeSAP()
        {
            // na początek tworzę tablicę przechowującą informacje o odczytanych danych
            DataTable sap = new DataTable();
            // The read loop copies the first seven fields of each line by position, so this column
            // order must match the file.
            sap.Columns.Add("nazwa", typeof(string));
            sap.Columns.Add("miasto", typeof(string));
            sap.Columns.Add("kod", typeof(string));
            sap.Columns.Add("ulica", typeof(string));
            sap.Columns.Add("nip", typeof(string));
            sap.Columns.Add("kunnr", typeof(string));
            sap.Columns.Add("tel", typeof(string));

            // The file is read from the working directory as code page 1250, and lines with fewer
            // than seven tab-separated fields are skipped.
            using (System.IO.StreamReader sr = new System.IO.StreamReader("out_zzclients.txt", Encoding.GetEncoding(1250)))
            {
                while(true)
                {
                    string s = sr.ReadLine();
                    if (s == null) break;
                    string[] ss = s.Split('\t');
                    if (ss.Length < 7) continue;
                    DataRow dr = sap.NewRow();
                    for (int i = 0; i < 7; i++) dr[i] = ss[i];
                    sap.Rows.Add(dr);
                }
                sr.Close();
            }
            
            // czyszczę kod pocztowy i ulicę
            for (int i = 0; i < sap.Rows.Count; i++) 
            {
                // Ul. Polna 5 becomes polna5: the street is lowercased and its leading ul. and
                // spaces are removed; unlike in GetKunnr, digits stay.
                sap.Rows[i]["kod"] = System.Text.RegularExpressions.Regex.Replace(sap.Rows[i]["kod"].ToString(), "[^0-9]", "");
                string u = sap.Rows[i]["ulica"].ToString().ToLower();
                u = u.IndexOf("ul.") == 0 ? u.Substring(3) : u;
                u = u.Replace(" ", "");
                sap.Rows[i]["ulica"] = u;

                // szukam ciągu w bazie i sprawdzam czy mam taki już w bazie
                try
                {
                    string nipSql = sap.Rows[i]["nip"].ToString().Replace("'", "''");
                    // The file's tax number is compared with both nip and kunnr, with apostrophes
                    // doubled, and any failure is swallowed.
                    int id = (int)db.GetValueSQL("SELECT pid FROM klienci WHERE nip = '" + nipSql + "' OR kunnr = '" + nipSql + "'");
                }
                catch { }
            }
        }

    }
}
