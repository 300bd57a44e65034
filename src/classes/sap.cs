/*
 * Exchanges data with SAP in two directions. Outgoing, it writes transaction input files and
 * starts sapshcut.exe, and it fills kl_do_sap with one row per position of a calculation or a
 * delivery note. Incoming, it lists and downloads files from an FTP folder and writes the numbers
 * they carry back into pr or kl. The constructor picks the test or production folder once, and
 * every FTP path uses it. SendToSAP and SendWZ delete their document's earlier kl_do_sap rows
 * before writing, so a resend replaces rather than adds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Linq;
using System.Text;
using System.Net;

namespace servis.classes
{
    public partial class sap
    {
        public DataTable dtSAP;
        public DataTable dtSrv;
        private Database db = MainForm.db;
        private string dir;

        public sap()
        {
            if (MainForm.testowySAP)
                dir = "/test/";
            else
                dir = "/kalkulacje/";
        }

        /// <summary>
        /// Doubles apostrophes so a value fits between single quotes in SQL text; a null value
        /// gives an empty string.
        /// </summary>
        private static string Esc(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Starts sapshcut.exe from the working directory with the current user's SAP logon
        /// settings and the transaction name as -command. It does not wait for the program, and a
        /// missing executable or konfig row only shows a message, so callers cannot tell whether
        /// the transaction ran.
        /// </summary>
        private void RunSapFun(string func)
        {
            if (!File.Exists("sapshcut.exe"))
            {
                MessageBox.Show("Brak pliku - sapshcut.exe");
                return;
            }

            Process process = new Process();

            process.StartInfo.FileName = "sapshcut.exe";

            DataRow drCfg;
            try
            {
                drCfg = MainForm.db.GetDTFromDB("SELECT * FROM konfig WHERE idu = " + uzytkownicy.idu).Rows[0];
            }
            catch
            {
                MessageBox.Show("Brak konfiguracji, uzupełnij ją");
                return;
            }
            // Only sysname is wrapped in quotes, so it alone can hold spaces; a space in client,
            // user or password would split that argument.
            process.StartInfo.Arguments = "-sysname=\"" + drCfg["sap_sysname"] + "\" -client=" + drCfg["sap_client"] + " -user=" + drCfg["sap_user"] + " -pw=" + drCfg["sap_passw"]
                + " -type=Transaction -command=" + func;

            process.Start();
        }

        /// <summary>
        /// Writes the transaction's input file C:\serwis.sap\in_&lt;sapFunc&gt;.txt, one list item
        /// per line, in Windows-1250. The old file is deleted first; if it still exists afterwards,
        /// the method reports it and writes nothing.
        /// </summary>
        private void InParam(string sapFunc, List<string> param)
        {
            string path = @"C:\serwis.sap\in_" + sapFunc + ".txt";

            //usuniecie starego pliku
            File.Delete(path);
            if (File.Exists(path))
            {
                MessageBox.Show("Nie da się skasować: " + path + "\n\nUsuń go ręcznie");
                return;
            }

            //make the new txt file with the input data for the transactions
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.GetEncoding("Windows-1250")))
            {
                foreach (var item in param)
                {
                    writer.WriteLine(item);
                }

                writer.Close();
            }
        }

        /// <summary>
        /// Asks SAP for customers added in the last 100 days. The start date, in the current
        /// culture's short format with dashes removed, is the single input line, and then the
        /// transaction is started. Returns true whatever InParam and RunSapFun did.
        /// </summary>
        public bool GetNewCustomers(string sapFunc)
        {
            //nowi klienci od 100 dni wstecz

            //wejsciowe
            var param = new List<string>() { DateTime.Today.AddDays(-100).ToShortDateString().Replace("-", "") }; //wg daty

            InParam(sapFunc, param);

            RunSapFun(sapFunc);

            return true;
        }
        /// <summary>
        /// Wysyła pozycje do SAP + wypełnienie tabeli kl_do_sap
        /// </summary>
        /// <param name="kl">Obiekt dokumentu w sap(kalkulacji, prz, usl...)</param>
        /// <param name="wysylka">wysylac meblowa czy domowa (nie jest to typ z meblowa - domowa)
        /// 0 - meblowa
        /// 1 - domowa
        /// 2 - meblowa koniec
        /// 3 - evrarex regUp</param>
        /// <param name="wagaNetto">waga netto</param>
        /// <param name="wagaBrutto">waga brutto</param>
        public bool SendToSAP(CalculationRecord kl, int wysylka, string wagaNetto, string wagaBrutto, DataTable dtPoz)
        {
            // Type 3 sends nothing and reports success.
            if (wysylka == 3) //evraRex reg-up
                return true;

            string kunnr = kl.klient.kunnr;
            string kunnr_platn = kl.platnik.kunnr;

            // For any type above 1 that gets this far, the payer number is replaced by the
            // customer number.
            if (wysylka > 1)
                kunnr_platn = kunnr;

            // A one-off customer gets the shared JODB code of the service site for both numbers;
            // site ids other than 1 to 4 keep the numbers already read.
            if (kl.klient.typ == klient.CustomerType.Jednorazowy)//SAP JODB gdy klient jednorazowy 
                switch (kl.id_serwisu)
                {
                    case 1: kunnr = kunnr_platn = "JODB_ZAB"; break;
                    case 2: kunnr = kunnr_platn = "JODB_WAW"; break;
                    case 3: kunnr = kunnr_platn = "JODB_POZ"; break;
                    case 4: kunnr = kunnr_platn = "JODB_WRO"; break;
                }

            if (string.IsNullOrEmpty(kunnr_platn))
            {
                MessageBox.Show("Nie można wysłać tej kalkulacji do SAP\n\nSAP wymaga numeru płatnika\n\nUzupełnij w kliencie ten numer i wyslij kalkulacje ponownie");
                return false;
            }

            // The leading-1 rule reads the payer record's own number, not kunnr_platn, and skips
            // one-off payers: 0012345 trims to 12345 and passes, while 0023456 is rejected.
            if (kl.platnik.typ != klient.CustomerType.Jednorazowy)
                if (kl.platnik.kunnr.TrimStart('0')[0] != '1')
                {
                    MessageBox.Show("Nie można wysłać tej kalkulacji do SAP\n\nSAP wymaga numeru płatnika z 1 na początku");
                    return false;
                }

            // An empty customer number falls back to the payer number, so from here on both are
            // non-empty.
            if (string.IsNullOrEmpty(kunnr))
            {
                kunnr = kunnr_platn;
            }

            // JODB codes skip the numeric checks. Other numbers must parse as int after spaces are
            // removed and must not be zero: 12 345 passes, 0000 is rejected as zero, and letters
            // or a value beyond the int range fall into the catch.
            if (!kunnr.Contains("JODB"))
            {
                try
                {
                    if (Convert.ToInt32(kunnr.Replace(" ", "")) == 0)
                    {
                        MessageBox.Show("Nie można wysłać tej kalkulacji do SAP\n\nNumer klienta SAP = 0");
                        return false;
                    }
                }
                catch
                {
                    MessageBox.Show("Nie można wysłać tej kalkulacji do SAP\n\nBłędny numer klienta SAP: \n\n" + kunnr);
                    return false;
                }

                try
                {
                    if (Convert.ToInt32(kunnr_platn.Replace(" ", "")) == 0)
                    {
                        MessageBox.Show("Nie można wysłać tej kalkulacji do SAP\n\nNumer płatnika SAP = 0");
                        return false;
                    }
                }
                catch
                {
                    MessageBox.Show("Nie można wysłać tej kalkulacji do SAP\n\nBłędny numer płatnika SAP: \n\n" + kunnr_platn);
                    return false;
                }
            }


            DataRow dr = MainForm.db.GetDTFromDB("SELECT * FROM konfig WHERE idu = 0").Rows[0];
            if (dr == null)
            {
                MessageBox.Show("Brak konfiguracji serwera FTP\n\nWejdź w konfiguracje i ustaw zakładkę Serwera FTP - kalkulacje");
                return false;
            }

            // Sending requires FTP settings in the konfig row with idu = 0: a host or a user, plus
            // a password.
            if ((dr["ftp_kl_host"].ToString() == "" && dr["ftp_kl_user"].ToString() == "") || dr["ftp_kl_passw"].ToString() == "")
            {
                MessageBox.Show("Brak konfiguracji serwera FTP\n\nWejdź w konfiguracje i ustaw zakładkę Serwera FTP - kalkulacje");
                return false;
            }

            int pr_id = Convert.ToInt32(db.GetValueSQL("SELECT pr_id FROM pr_kl WHERE kl_id = " + kl.id)); // 0 for a KL without a PR

            string skrot = db.GetValueSQL("SELECT skrot FROM serwisy WHERE id = " + uzytkownicy.UserInfo.id_serwisu).ToString();
            // Document number from nr padded to five digits, the year of kl.data and the short
            // name of the user's site, e.g. nr 42 gives 00042/<year>/<skrot>.
            string nrDok = kl.nr.ToString().PadLeft(5, '0') + "/" + Convert.ToDateTime(kl.data).Date.Year + "/" + skrot;

            // The query is deferred, so the rows are read in the loop below; a null ilosc, cena,
            // nazwa, typ or cena_po_rabat throws there, after the transaction has begun. Only
            // rabat has a default for null.
            var lines = from poz in dtPoz.AsEnumerable()
                        select new
                        {
                            rabat = poz.IsNull("rabat") ? 0 : poz.Field<decimal>("rabat"),
                            ilosc = poz.Field<int>("ilosc"),
                            cena = poz.Field<decimal>("cena"),
                            nazwa = poz.Field<string>("nazwa"),
                            typ = poz.Field<int>("typ"),
                            cenaPoRabat = poz.Field<decimal>("cena_po_rabat")
                        };

            //czy poprzednia wysylka do SAP
            object o = db.GetValueSQL("SELECT pid FROM kl_do_sap WHERE kl_id = " + kl.id);

            // Earlier kl_do_sap rows of this calculation, if any, are removed, and all positions
            // are written again between BeginTransaction and EndTransaction.
            db.BeginTransaction();

            //usuwanie poprzedniej wysylki do sap
            if (o != null)
            {
                db.SQLCmd("DELETE FROM kl_do_sap WHERE kl_id = " + kl.id);
            }

            //wpisywanie wartosci do kl_do_sap
            //dodawanie pozycji do SAPa
            foreach (var item in lines)
            {
                // Price after a percent discount, rounded to cents away from zero: cena 9.99 with
                // rabat 10 gives 8.991, stored as 8.99; cena 0.25 with rabat 50 gives 0.125,
                // stored as 0.13. A positive cena_po_rabat replaces this result.
                decimal wartPoz = Math.Round((item.cena * (1 - item.rabat / 100)), 2, MidpointRounding.AwayFromZero);
                if (item.cenaPoRabat > 0) //jezeli dodatkowa cena po rabacie byla ustawiona
                    wartPoz = item.cenaPoRabat;

                // The same klDoSap object is refilled for each position, and price and weights are
                // set again on every pass, so the 0.1 weights or zero price of one position do not
                // carry into the next; nr_indeksu_mat is not reset here.
                kl.klDoSap.kunnr = kunnr;
                kl.klDoSap.kunnr_platnik = kunnr_platn;
                kl.klDoSap.kl_id = kl.id;
                kl.klDoSap.pr_id = pr_id;
                kl.klDoSap.nr = nrDok;
                // CR and LF each become a semicolon, so a CRLF break yields two: a\r\nb becomes
                // a;;b.
                kl.klDoSap.nazwa = item.nazwa.Replace('\n', ';').Replace('\r', ';');
                kl.klDoSap.ilosc = item.ilosc;
                kl.klDoSap.uwagi = kl.uwagi.Replace('\n', ';').Replace('\r', ';');
                kl.klDoSap.id_serwisu = uzytkownicy.UserInfo.id_serwisu;
                kl.klDoSap.waga_netto = Convert.ToDecimal(wagaNetto);
                kl.klDoSap.waga_brutto = Convert.ToDecimal(wagaBrutto);
                kl.klDoSap.cena = wartPoz;
                kl.klDoSap.id_klienta = kl.id_platnika;

                // Types 0 and 2 choose the material by position kind: a priced position, a
                // zero-priced one with its price forced to 0, or an external service with fixed
                // 0.1 weights.
                if (wysylka == 0 || wysylka == 2) //meblowa
                { //ogólna pozycja PRZYJECIE ZLECENIA SERWIS
                    if (item.typ == 0) //nie usługa zewnetrzna
                    {
                        if (wartPoz > 0)
                        {
                            kl.klDoSap.nr_indeksu_mat = "5000003";//pozycja dla kalkulacji z cenami
                        }
                        else
                        {

                            kl.klDoSap.nr_indeksu_mat = "5000005";//pozycja dla kalkulacji bez cen
                            kl.klDoSap.cena = 0;
                        }
                    }
                    else//usluga zewnetrzna
                    {
                        kl.klDoSap.nr_indeksu_mat = "5000000";               // Typ usługi zewnętrznej
                        kl.klDoSap.waga_netto = new decimal(0.1);
                        kl.klDoSap.waga_brutto = new decimal(0.1);
                    }
                }
                // Type 1 sets 5000004 only for a priced position; at zero price nr_indeksu_mat
                // keeps the value it already had from an earlier position or call.
                if (wysylka == 1) //domowa
                { //ogólna pozycja PRZYJECIE ZLECENIA SERWIS
                    if (wartPoz > 0)
                    {
                        kl.klDoSap.nr_indeksu_mat = "5000004";//pozycja dla domowej - call center
                    }
                }

                // Writes the current klDoSap state once per position; the second argument is true
                // only when no earlier export existed before this call.
                kl.Save(kl.id, o == null);
            }
            //dodawanie pozycji do SAPa END


            db.EndTransaction();

            return true;
        }

        /// <summary>
        /// Checks the FTP folder for files matching ext, e.g. *.zam, downloads each, applies its
        /// lines and deletes it from the server. Missing settings or a failed listing end the call
        /// silently. A failed download also ends it, leaving that file and all later ones for the
        /// next run, and a file whose delete fails stays on the server and is applied again next
        /// time.
        /// </summary>
        public void ReadZleceniaFromSap(string ext)
        {
            DataRow drCfg = MainForm.db.GetDTFromDB("SELECT * FROM konfig WHERE idu = 0").Rows[0];
            if (drCfg == null)
            {
                return;
            }

            if ((drCfg["ftp_kl_host"].ToString() == "" && drCfg["ftp_kl_user"].ToString() == "") || drCfg["ftp_kl_passw"].ToString() == "")
            {
                return;
            }

            //pobranie listy plikow w katalogu na serwerze
            List<string> files = new List<string>();
            try
            {
                FtpWebRequest ftpRequest = (FtpWebRequest)FtpWebRequest.Create("ftp://" + drCfg["ftp_kl_host"].ToString() + dir + ext);
                ftpRequest.Credentials = new NetworkCredential(drCfg["ftp_kl_user"].ToString(), drCfg["ftp_kl_passw"].ToString());
                ftpRequest.KeepAlive = false;
                ftpRequest.UseBinary = true;
                ftpRequest.UsePassive = true;
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;

                FtpWebResponse ftpResponse1 = (FtpWebResponse)ftpRequest.GetResponse();
                Stream ftpStream1 = ftpResponse1.GetResponseStream();
                StreamReader reader1 = new StreamReader(ftpStream1);

                while (true)
                {
                    string line = reader1.ReadLine();
                    if (line == null)
                        break;
                    files.Add(line);
                }
                reader1.Close();
                ftpStream1.Close();
                ftpResponse1.Close();
            }
            catch
            {
                return;
            }

            List<string> lines = new List<string>();
            foreach (var file in files)
            {
                //pobieranie pliku
                try
                {
                    FtpWebRequest ftpRequest = (FtpWebRequest)FtpWebRequest.Create("ftp://" + drCfg["ftp_kl_host"].ToString() + dir + file);
                    ftpRequest.Credentials = new NetworkCredential(drCfg["ftp_kl_user"].ToString(), drCfg["ftp_kl_passw"].ToString());
                    ftpRequest.KeepAlive = false;
                    ftpRequest.UseBinary = true;
                    ftpRequest.UsePassive = true;
                    ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;

                    FtpWebResponse ftpResponse1 = (FtpWebResponse)ftpRequest.GetResponse();
                    Stream ftpStream_orders = ftpResponse1.GetResponseStream();
                    StreamReader reader_orders = new StreamReader(ftpStream_orders);

                    // The one list is cleared for each file, so lines from one file never reach
                    // the next.
                    lines.Clear();
                    while (true)
                    {
                        string line = reader_orders.ReadLine();
                        if (line == null)
                            break;
                        lines.Add(line);
                    }
                    reader_orders.Close();
                    ftpStream_orders.Close();
                    ftpResponse1.Close();
                }
                catch
                {
                    return;
                }

                // Files matching *.zam go to CreateInKL; any other pattern goes to CreateInPR.
                if (ext == "*.zam")
                    CreateInKL(lines);
                else
                    CreateInPR(lines);

                //kasuj plik na serwerze - gdy poprawnie pobrano i przetworzono
                try
                {
                    FtpWebRequest ftpRequestDel = (FtpWebRequest)FtpWebRequest.Create("ftp://" + drCfg["ftp_kl_host"].ToString() + dir + file);
                    ftpRequestDel.Credentials = new NetworkCredential(drCfg["ftp_kl_user"].ToString(), drCfg["ftp_kl_passw"].ToString());
                    ftpRequestDel.KeepAlive = false;
                    ftpRequestDel.UseBinary = true;
                    ftpRequestDel.UsePassive = true;
                    ftpRequestDel.Method = WebRequestMethods.Ftp.DeleteFile;
                    ftpRequestDel.GetResponse();
                }
                catch { }
            }
        }

        /// <summary>
        /// Each tab-separated line holds an id and then a number: 123&lt;tab&gt;4500001 sets nr_sap
        /// = 4500001 on the pr row with id 123. Trim drops spaces and a trailing CR, and lines with
        /// fewer than two fields or non-numeric values are skipped.
        /// </summary>
        private void CreateInKL(List<string> lines)
        {
            Database db = MainForm.db;
            foreach (var line in lines)
            {
                var row = line.Split('\t');
                long nrSap, id;
                if (row.Length < 2 || !long.TryParse(row[1].Trim(), out nrSap) || !long.TryParse(row[0].Trim(), out id))
                    continue;
                db.SQLCmd("UPDATE pr SET nr_sap = " + nrSap + " WHERE id = " + id);
            }
        }

        /// <summary>
        /// Each tab-separated line holds the kl id and then the ERP order number, written to
        /// kl.nr_zlec_sap; lines that are too short or have non-numeric fields are skipped.
        /// </summary>
        private void CreateInPR(List<string> lines)
        {
            foreach (var line in lines)
            {
                var row = line.Split('\t');
                long nrSap;
                int id;
                if (row.Length < 2 || !long.TryParse(row[1].Trim(), out nrSap) || !int.TryParse(row[0].Trim(), out id))
                    continue;
                // The id must fit an int, so a larger id is skipped like a non-numeric one; both
                // values are bound as parameters, not pasted into the text.
                var c = MainForm.db.GetCommand("UPDATE kl SET nr_zlec_sap = @nr WHERE id = @id");
                c.Parameters.AddWithValue("nr", nrSap);
                c.Parameters.AddWithValue("id", id);
                c.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes a delivery note to kl_do_sap as zero-priced 5000005 rows, after removing rows
        /// from an earlier send of the same note. Empty customer or payer numbers become the site's
        /// JODB code; sites 1 and 6 share one code, and other site ids keep the empty value.
        /// </summary>
        public void SendWZ(DeliveryNote wz, decimal waga)
        {
            string kunnr_platn = wz.platnik.kunnr;
            string kunnr = wz.klient.kunnr;

            if (string.IsNullOrEmpty(kunnr_platn)) 
                switch (wz.id_serwisu) //SAP JODB gdy numer spoza SAP'a
                {
                    case 1: case 6: kunnr_platn = "JODB_ZAB"; break;
                    case 2: kunnr_platn = "JODB_WAW"; break;
                    case 3: kunnr_platn = "JODB_POZ"; break;
                    case 4: kunnr_platn = "JODB_WRO"; break;
                }
            if (string.IsNullOrEmpty(kunnr)) 
                switch (wz.id_serwisu) //SAP JODB gdy numer spoza SAP'a
                {
                    case 1: case 6: kunnr = "JODB_ZAB"; break;
                    case 2: kunnr = "JODB_WAW"; break;
                    case 3: kunnr = "JODB_POZ"; break;
                    case 4: kunnr = "JODB_WRO"; break;
                }

            // LIMIT 1 keeps only the first position by id, so at most one row is written.
            DataTable dt = db.GetDTFromDB(string.Format("SELECT * FROM wz_poz WHERE id_dok={0} ORDER BY id LIMIT 1", wz.id));

            db.BeginTransaction();

            //usuwanie poprzedniego wyslania do SAP
            db.SQLCmd(string.Format("DELETE FROM kl_do_sap WHERE id_wz={0}", wz.id));
            
            string skrot = db.GetValueSQL("SELECT skrot FROM serwisy WHERE id = " + wz.id_serwisu).ToString();
            string nrDok = "WZ/" + wz.nr.ToString().PadLeft(5, '0') + "/" + Convert.ToDateTime(wz.data).Date.Year + "/" + skrot;

            try
            {
                // Divides the weight by the row count and rounds to one decimal away from zero:
                // 2.35 with one row gives 2.4. With no rows the division by zero is caught and
                // waga stays as passed in.
                waga = Math.Round(waga / dt.Rows.Count, 1, MidpointRounding.AwayFromZero); // dzielenie wagi na liczbe wierszy dokumentu WZ
            } catch { }

            // A weight that is or rounds to zero, e.g. 0.04 giving 0.0, becomes 0.1, so no row
            // gets weight 0.
            if (waga == 0)
                waga = new decimal(0.1);

            // One insert per position; net and gross weight both get waga, with a comma decimal
            // separator turned into a dot for the SQL text.
            foreach (DataRow dr in dt.Rows)
            {
                //5000005 - poniewaz z blokada mozliwosci edytowania cen
                db.SQLCmd("INSERT INTO kl_do_sap (typ_dok,id_wz, nr_indeksu_mat,cena,kunnr,nazwa,ilosc,kunnr_platnik,nr,id_serwisu,waga_netto,waga_brutto,id_klienta,id_platnika) " +
                    "VALUES('WZ'," + wz.id + ",'5000005',0,'" + Esc(kunnr) + "','" + Esc(dr["nazwa"]) + "'," + dr["ilosc"] + ",'" + Esc(kunnr_platn) + "','" + Esc(nrDok) + "'," + wz.id_serwisu + "," +
                    waga.ToString().Replace(',', '.') + "," + waga.ToString().Replace(',', '.') + "," + wz.klient.id + "," + wz.platnik.id + ")");
            }


            db.EndTransaction();
        }
    }
}
