/*
 * Copies repair-request documents (pr) and their positions into the pn and pn_p tables reached
 * through MainForm.serw_pg2, and deletes them there. It also runs batch imports that read rows
 * from another schema or database and re-create them in MainForm.db through the document classes.
 * The imports remap each client by a normalised name and roll MainForm.db back when any row fails.
 * DeliveryNote and DeliveryNoteItem store wz and wz_poz rows with PostgreSQL-style SQL built from
 * strings. Their IfNull step turns string fields into SQL literal text in place before a query,
 * and DeliveryNote.Restore turns them back afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace servis.classes
{
    public class WebRequestService
    {
        /// <summary>
        /// Doubles every single quote so the text can sit inside a '...' SQL literal, e.g. ab'c
        /// becomes ab''c; Convert.ToString turns null and DBNull into an empty string.
        /// </summary>
        private static string Quote(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Formats with the invariant culture so the decimal separator is always a dot, e.g. 2,5
        /// held on a Polish-locale machine is written as 2.5. Convert.ToDecimal throws on DBNull
        /// and on empty text, which is why callers test for "" before calling it.
        /// </summary>
        private static string Number(object value)
        {
            return Convert.ToDecimal(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the pn header with the same id as pr.id. It inserts the header and positions when
        /// no pn row has that id; otherwise it updates the header and replaces all of its
        /// positions.
        /// </summary>
        public void SavePrWWW(pr pr, PrPosition pozPR)
        {
            // In the test mode nothing is opened or written.
            if (Database.testowyPostgres) return;
            // Opened before the try, so the finally below closes the connection on every path that
            // got past this line, including a failed query.
            MainForm.serw_pg2.OpenDB(Database.GetConnectionStr("serw_pg"));

            try
            {
                // A result that converts to 0 is taken to mean no pn row has this id;
                // Convert.ToInt32 turns a null result into 0.
                int nowyID = Convert.ToInt32(MainForm.serw_pg2.GetValueSQL("SELECT id FROM pn WHERE id = " + pr.id));
                // The header and position writes that follow are ended together by EndTransaction.
                MainForm.serw_pg2.BeginTransaction();
                if (nowyID == 0)
                {
                    // RETURNING id gives back pr.id itself, which becomes id_pn of every position.
                    // wydruk starts as 'false', and time_st is today's date in the current
                    // culture's short format.
                    nowyID = (int)MainForm.serw_pg2.GetValueSQL("INSERT INTO pn (numer, naz_firmy, miejsc_firmy, id_pz, data, wydruk, time_st, id) " +
                        "VALUES('" + pr.nr + "','" + Quote(pr.klient.nazwa) + "','" + Quote(pr.klient.miasto) + "', " + pr.id_pz + ",'" + Quote(pr.data) + "'," +
                        "'false','" + DateTime.Today.ToShortDateString() + "'," + pr.id + ") RETURNING id");
                    // One pn_p row per dtPozycje row, with lp counting from 1 in row order, so the
                    // third row gets lp 3. Empty sn becomes SQL null, and empty typ or inne become
                    // 0. The unit is always 'szt.', producent is 0, and the row id comes from the
                    // id_www column.
                    for (int i = 0; i < pozPR.dtPozycje.Rows.Count; i++)
                    {
                        MainForm.serw_pg2.SQLCmd("INSERT INTO pn_p (id_pn, lp, nazwa_wyr, numer_wyr, jedn_miary, ilosc, typ_nap, inne, producent, id) " +
                            "VALUES(" + nowyID + "," + (i + 1).ToString() + ",'" + Quote(pozPR.dtPozycje.Rows[i]["nazwa"]) + "'," +
                            ((pozPR.dtPozycje.Rows[i]["sn"].ToString() == "") ? "null" : "'" + Quote(pozPR.dtPozycje.Rows[i]["sn"]) + "'") +
                            ",'szt.'," + Number(pozPR.dtPozycje.Rows[i]["ilosc"]) + "," + ((pozPR.dtPozycje.Rows[i]["typ"].ToString() == "") ? "0" : Number(pozPR.dtPozycje.Rows[i]["typ"])) +
                            "," + ((pozPR.dtPozycje.Rows[i]["inne"].ToString() == "") ? "0" : Number(pozPR.dtPozycje.Rows[i]["inne"])) + ",0," + Number(pozPR.dtPozycje.Rows[i]["id_www"]) + ")");
                    }
                }
                else
                {
                    // Here nowyID equals pr.id because the row was found by id. numer and wydruk
                    // keep their stored values.
                    MainForm.serw_pg2.SQLCmd("UPDATE pn SET naz_firmy = '" + Quote(pr.klient.nazwa) + "',miejsc_firmy = '" + Quote(pr.klient.miasto) + "',id_pz = " +
                        pr.id_pz + ",data = '" + Quote(pr.data) + "',time_st = '" + DateTime.Today.ToShortDateString() + "' WHERE id = " + pr.id);
                    // Positions are dropped and re-inserted rather than matched, so rows removed
                    // from dtPozycje vanish from pn_p and lp is renumbered from 1.
                    MainForm.serw_pg2.SQLCmd("DELETE FROM pn_p WHERE id_pn = " + nowyID);
                    for (int i = 0; i < pozPR.dtPozycje.Rows.Count; i++)
                    {
                        MainForm.serw_pg2.SQLCmd("INSERT INTO pn_p (id_pn, lp, nazwa_wyr, numer_wyr, jedn_miary, ilosc, typ_nap, inne, producent, id) " +
                            "VALUES(" + nowyID + "," + (i + 1).ToString() + ",'" + Quote(pozPR.dtPozycje.Rows[i]["nazwa"]) + "'," +
                            ((pozPR.dtPozycje.Rows[i]["sn"].ToString() == "") ? "null" : "'" + Quote(pozPR.dtPozycje.Rows[i]["sn"]) + "'") +
                            ",'szt.'," + Number(pozPR.dtPozycje.Rows[i]["ilosc"]) + "," + ((pozPR.dtPozycje.Rows[i]["typ"].ToString() == "") ? "0" : Number(pozPR.dtPozycje.Rows[i]["typ"])) +
                            "," + ((pozPR.dtPozycje.Rows[i]["inne"].ToString() == "") ? "0" : Number(pozPR.dtPozycje.Rows[i]["inne"])) + ",0," + Number(pozPR.dtPozycje.Rows[i]["id_www"]) + ")");
                    }
                }
                MainForm.serw_pg2.EndTransaction();
            }
            finally
            {
                MainForm.serw_pg2.CloseConnectionDB();
            }
        }
        /// <summary>
        /// Finds the pn row by numer and data, not by id, then deletes the header and its positions
        /// inside one transaction. If the lookup yields 0, both deletes target id 0.
        /// </summary>
        public void DeletePrWWW(pr pr)
        {
            MainForm.serw_pg2.OpenDB(Database.GetConnectionStr("serw_pg"));

            try
            {
                int nowyID = Convert.ToInt32(MainForm.serw_pg2.GetValueSQL("SELECT id FROM pn WHERE numer = " + pr.nr + " AND data = '" + Quote(pr.data) + "'"));
                MainForm.serw_pg2.BeginTransaction();
                MainForm.serw_pg2.SQLCmd("DELETE FROM pn WHERE id = " + nowyID);
                MainForm.serw_pg2.SQLCmd("DELETE FROM pn_p WHERE id_pn = " + nowyID);
                MainForm.serw_pg2.EndTransaction();
            }
            finally
            {
                MainForm.serw_pg2.CloseConnectionDB();
            }
        }
        public void ImportPRXeonDoMnie()
        {
        }
        /// <summary>
        /// Reads protocol rows for a fixed data_przyj range from zserw.prot and zserw_inne.prot on
        /// serw_pg. For each row it creates a pr document, one PrPosition and one naprawy record in
        /// MainForm.db. All of this runs under a single MainForm.db transaction, so one failing row
        /// discards the whole import.
        /// </summary>
        public void PRodZalvizoPolska()
        {
            MainForm.serw_pg2.OpenDB(Database.GetConnectionStr("serw_pg"));

            try
            {
                // UNION ALL keeps rows present in both schemas and needs both tables to share a
                // column layout.
                DataTable prT = MainForm.serw_pg2.GetDTFromDB(string.Format("SELECT * FROM (SELECT * FROM zserw.prot UNION ALL SELECT * FROM zserw_inne.prot) AS x WHERE data_przyj >= '{0}' AND data_przyj <= '{1}' ORDER BY id", "2017-10-27", "2017-10-31"));
                MainForm.db.BeginTransaction();

                // One pr object is reused for every row, so each iteration overwrites only the
                // fields set below before Save.
                pr dataset = new pr();

                // Holds the current row's data_przyj as a full date-time string, used when
                // data_zak cannot be converted.
                string e = "";
                foreach (DataRow drPOZ in prT.Rows)
                {
                    // Lower-cased and stripped to [0-9a-z], so "A.B. Test-1" becomes "abtest1".
                    // Letters outside a-z, such as Polish diacritics, are dropped too.
                    string nazKl2 = drPOZ["zlec_naz"].ToString().ToLower();
                    nazKl2 = System.Text.RegularExpressions.Regex.Replace(nazKl2, "[^0-9a-z]", "");
                    // Default client id kept whenever the lookup below throws, for instance when
                    // its result cannot be cast to int.
                    int idKl2 = 174291;
                    try
                    {
                        // The stored name is stripped the same way and matched as a substring. An
                        // empty normalised name gives the pattern '%%', which matches every
                        // client.
                        idKl2 = (int)MainForm.db.GetValueSQL(string.Format("SELECT id FROM klienci WHERE regexp_replace(nazwa, '[^0-9a-zA-Z]','','g') ILIKE '%{0}%'", nazKl2));
                    }
                    catch { }

                    dataset.id_platnika = dataset.id_klienta = idKl2;


                    string serwisSk = drPOZ["serw_skr"].ToString();
                    // "AA" throws and aborts the whole import through the rollback below. Three
                    // codes are renamed, and any other code is looked up unchanged.
                    switch (serwisSk)
                    {
                        case "AA": throw new Exception("AA");
                        case "AP": serwisSk = "WA"; break;
                        case "UN": serwisSk = "WR"; break;
                        case "OS": serwisSk = "PO"; break;
                    }
                    // The direct cast fails, and the import rolls back, when no serwisy row has
                    // this skrot.
                    dataset.id_serwisu = (int)MainForm.db.GetValueSQL(string.Format("SELECT id FROM serwisy WHERE skrot = '{0}'", Quote(serwisSk)));
                    dataset.nr = Convert.ToInt32(drPOZ["num_prot_nap"]);
                    // Stored as a short date in the current culture.
                    dataset.data = Convert.ToDateTime(drPOZ["data_przyj"]).ToShortDateString();
                    e = Convert.ToDateTime(drPOZ["data_przyj"]).ToString();
                    dataset.login = drPOZ["user"].ToString();
                    // The returned id links the position created below to this document.
                    int idPR = dataset.Save();

                    PrPosition pozPRdataset = new PrPosition();
                    pozPRdataset.Values.kod_wyrobu = 0;
                    pozPRdataset.Values.index = "";
                    pozPRdataset.Values.id_dok = idPR;
                    pozPRdataset.Values.ilosc = 1;
                    // For a 12-digit serial, characters 7 to 11 are read as the product code, e.g.
                    // 123456789012 gives 78901. If no wyroby row has that code, Rows[0] throws and
                    // the name comes from nazwa_serw_wyr. kod_wyrobu keeps the parsed value in
                    // that case because it was assigned first.
                    if (System.Text.RegularExpressions.Regex.IsMatch(drPOZ["numer_wyr"].ToString(), "^[0-9]{12}$"))
                    {
                        try
                        {
                            pozPRdataset.Values.kod_wyrobu = System.Convert.ToInt32(drPOZ["numer_wyr"].ToString().Substring(6, 5));
                            DataRow drWyr = MainForm.db.GetDTFromDB(string.Format("SELECT * FROM wyroby WHERE kod_wyr = {0}", pozPRdataset.Values.kod_wyrobu)).Rows[0];
                            pozPRdataset.Values.nazwa = drWyr["nazwa"].ToString().Replace("'", "");
                            pozPRdataset.Values.index = drWyr["index"].ToString();
                        }
                        catch
                        {
                            pozPRdataset.Values.nazwa = drPOZ["nazwa_serw_wyr"].ToString().Replace("'", "");
                        }
                    }
                    else
                    {
                        pozPRdataset.Values.nazwa = drPOZ["nazwa_serw_wyr"].ToString();
                    }
                    pozPRdataset.Values.sn = drPOZ["numer_wyr"].ToString();
                    // Drops an "SN" prefix in any letter case and trims, so "sn 12345" becomes
                    // "12345". A value that is exactly "SN" is left as it is.
                    if (pozPRdataset.Values.sn.Length > 2)
                    {
                        if (pozPRdataset.Values.sn.Substring(0, 2).ToUpper() == "SN") pozPRdataset.Values.sn = pozPRdataset.Values.sn.Substring(2).Trim();
                    }
                    pozPRdataset.Values.inne = 2; //3 wymaga uzupełnienia reklamacji, 2 - nie
                    // Only the exact text "gw." gives type 2; anything else, including empty,
                    // gives 3.
                    pozPRdataset.Values.typ =
                        drPOZ["typ_napr"].ToString() == "gw." ? 2 : 3;
                    int idPRpoz = pozPRdataset.Save();

                    naprawy serwNapr = new naprawy();
                    serwNapr.rozpoczeta = serwNapr.zakonczona = 0;
                    serwNapr.id_sewisu = dataset.id_serwisu;

                    serwNapr.nr_nowy_modulu = drPOZ["mf_new"].ToString();
                    serwNapr.nr_modulu = drPOZ["mf_old"].ToString();

                    // A non-empty old or new module number selects the exchange pair of values (1,
                    // 3); with neither, the pair is (0, 1).
                    if (serwNapr.nr_modulu != "" || serwNapr.nr_nowy_modulu != "")
                    {
                        serwNapr.pid_wymiany = 1;
                        serwNapr.pid_naprawy = 3;
                    }
                    else
                    {
                        serwNapr.pid_wymiany = 0;
                        serwNapr.pid_naprawy = 1;
                    }
                    serwNapr.opis_naprawy1 = serwNapr.opis_naprawy2 = drPOZ["napr_tekst"].ToString().Replace("'", "");

                    // Links the repair record to the position saved just above.
                    serwNapr.pid_pr_poz = idPRpoz;

                    serwNapr.opis_uszkodzenia = drPOZ["uszk_tekst"].ToString().Replace("'", "");
                    serwNapr.login = drPOZ["user"].ToString();
                    // A DBNull or unparsable data_zak throws here, and the protocol's intake
                    // date-time is used instead.
                    try
                    {
                        serwNapr.data_zakonczenia = Convert.ToDateTime(drPOZ["data_zak"]).ToString();
                    }
                    catch
                    {
                        serwNapr.data_zakonczenia = e;
                    }
                    // Only the value 1 reaches Save; the 0 set earlier is overwritten.
                    serwNapr.rozpoczeta = serwNapr.zakonczona = 1;

                    serwNapr.Save(null, null, 0, null, null);
                }
                // Committed once, after every row has been saved.
                MainForm.db.EndTransaction();
            }
            catch
            {
                // A stopped import leaves nothing behind, and the connection leaves the transaction.
                MainForm.db.Rollback();
                throw;
            }
            finally
            {
                // Closes only the serw_pg connection; MainForm.db stays open.
                MainForm.serw_pg2.CloseConnectionDB();
            }
        }

        /// <summary>
        /// Finds rma_poz serials of the form six digits, hyphen, five digits, e.g. 123456-78901. It
        /// removes the hyphen and appends the digit returned by system.GetControlDigitEAN, giving
        /// the 12-digit form the imports test for. Each row is written back by pid without a
        /// transaction. Rewritten rows no longer match the pattern, so running it again leaves them
        /// alone.
        /// </summary>
        public void NaprawSN()
        {
            string tabela = "rma_poz";
            string arg = "^[0-9]{6}-[0-9]{5}$";
            DataTable dt = MainForm.db.GetDTFromDB(string.Format("SELECT * FROM {0} WHERE sn ~ '{1}'", tabela, arg));

            foreach(DataRow dr in dt.Rows)
            {
                string sn = dr["sn"].ToString().Replace("-", "");
                string nsn = sn + system.GetControlDigitEAN(dr["sn"].ToString().Replace("-", ""));
                MainForm.db.SQLCmd(string.Format("UPDATE {0} SET sn = '{1}' WHERE pid = {2}", tabela, nsn, dr["pid"]));
            }
        }

        /// <summary>
        /// Copies pz documents with their pz_poz items, then wz documents with their wz_poz items,
        /// for a fixed date range. They come from the database behind the "serwis" connection and
        /// go into MainForm.db. Clients are remapped by normalised name the same way as in the
        /// protocol import. The rows are written through GoodsReceipt, GoodsReceiptItem,
        /// DeliveryNote and DeliveryNoteItem objects that are reused across rows.
        /// </summary>
        public void ImportPZWZzMojegoSerwisu()
        {
            string _dataOd = "2009-01-01"; string _dataDo = "2009-12-31";

            Database dbSrv = new Database();
            // This separate Database instance is the source and is closed in the finally block;
            // all writes go through MainForm.db.
            dbSrv.OpenDB(Database.GetConnectionStr("serwis"));
            try
            {

            DataTable pzSource = dbSrv.GetDTFromDB(string.Format("SELECT * FROM pz INNER JOIN klienci ON klienci.id = pz.id_klienta WHERE data >= '{0}' AND data <= '{1}' ORDER BY pz.id", _dataOd, _dataDo));
            GoodsReceipt dsPZ = new GoodsReceipt();
            GoodsReceiptItem dsPZpoz = new GoodsReceiptItem();
            MainForm.db.BeginTransaction();

            foreach (DataRow pzRecord in pzSource.Rows)
            {
                string nazKl = pzRecord["nazwa"].ToString().ToLower();
                nazKl = System.Text.RegularExpressions.Regex.Replace(nazKl, "[^0-9a-z]", "");
                int idKl = 174291;
                try
                {
                    idKl = (int)MainForm.db.GetValueSQL(string.Format("SELECT id FROM klienci WHERE regexp_replace(nazwa, '[^0-9a-zA-Z]','','g') ILIKE '%{0}%'", nazKl));
                }
                catch
                {
                }

                dsPZ.data = pzRecord["data"].ToString();
                dsPZ.id_klienta = dsPZ.id_platnika = idKl;
                // Direct casts require these columns to hold non-null values of exactly these
                // types. A DBNull throws, which sends control to the rollback below.
                dsPZ.id_serwisu = (int)pzRecord["id_serwisu"];
                dsPZ.list = pzRecord["list"].ToString();
                dsPZ.login = pzRecord["login"].ToString();
                dsPZ.notatka = pzRecord["notatka"].ToString();
                dsPZ.nr = (int)pzRecord["nr"];
                dsPZ.wydrukowany = (bool)pzRecord["wydrukowany"];
                dsPZ.wysylka = (int)pzRecord["wysylka"];
                // The new document id becomes id_dok of every item copied for this source
                // document.
                int jakieID = dsPZ.Save();

                // Items are fetched by the source document's id, not the new one, and kept in
                // source id order.
                DataTable pozSource = dbSrv.GetDTFromDB(string.Format("SELECT * FROM pz_poz WHERE id_dok = {0} ORDER BY id", pzRecord["id"]));

                foreach (DataRow pzRecordPoz in pozSource.Rows)
                {
                    dsPZpoz.Values.id_dok = jakieID;
                    dsPZpoz.Values.ilosc = (int)pzRecordPoz["ilosc"];
                    dsPZpoz.Values.index = "";
                    // Reset for every item because the item object is shared across the loop.
                    dsPZpoz.Values.kod_wyrobu = 0;
                    // In this branch the name and index always come from the source row. The
                    // wyroby lookup only decides whether index is copied: if Rows[0] throws, index
                    // stays the empty string set above.
                    if (System.Text.RegularExpressions.Regex.IsMatch(pzRecordPoz["sn"].ToString(), "^[0-9]{12}$"))
                    {
                        try
                        {
                            dsPZpoz.Values.kod_wyrobu = System.Convert.ToInt32(pzRecordPoz["sn"].ToString().Substring(6, 5));
                            DataRow drWyr = MainForm.db.GetDTFromDB(string.Format("SELECT * FROM wyroby WHERE kod_wyr = {0}", dsPZpoz.Values.kod_wyrobu)).Rows[0];
                            dsPZpoz.Values.nazwa = pzRecordPoz["nazwa"].ToString().Replace("'", "");
                            dsPZpoz.Values.index = pzRecordPoz["index"].ToString();
                        }
                        catch
                        {
                            dsPZpoz.Values.nazwa = pzRecordPoz["nazwa"].ToString().Replace("'", "");
                        }
                    }
                    else
                    {
                        dsPZpoz.Values.nazwa = pzRecordPoz["nazwa"].ToString();
                    }
                    dsPZpoz.Values.sn = pzRecordPoz["sn"].ToString();

                    dsPZpoz.Save();
                }
            }

            DataTable wzSource = dbSrv.GetDTFromDB(string.Format("SELECT * FROM wz INNER JOIN klienci ON klienci.id = wz.id_klienta WHERE data >= '{0}' AND data <= '{1}' ORDER BY wz.id", _dataOd, _dataDo));
            DeliveryNote dsWZ = new DeliveryNote();
            DeliveryNoteItem dsWZpoz = new DeliveryNoteItem();
            MainForm.db.BeginTransaction();

            foreach (DataRow pzRecord in wzSource.Rows)
            {
                string nazKl = pzRecord["nazwa"].ToString().ToLower();
                nazKl = System.Text.RegularExpressions.Regex.Replace(nazKl, "[^0-9a-z]", "");
                int idKl = 174291;
                try
                {
                    idKl = (int)MainForm.db.GetValueSQL(string.Format("SELECT id FROM klienci WHERE regexp_replace(nazwa, '[^0-9a-zA-Z]','','g') ILIKE '%{0}%'", nazKl));
                }
                catch
                {
                }

                dsWZ.data = pzRecord["data"].ToString();
                dsWZ.id_klienta = dsWZ.id_platnika = idKl;
                dsWZ.id_serwisu = (int)pzRecord["id_serwisu"];
                dsWZ.list = pzRecord["list"].ToString();
                dsWZ.login = pzRecord["login"].ToString();
                dsWZ.ReceivedBy = pzRecord["przez"].ToString();
                dsWZ.nr = (int)pzRecord["nr"];
                dsWZ.wydrukowany = (bool)pzRecord["wydrukowany"];
                dsWZ.wysylka = (int)pzRecord["wysylka"];
                // DeliveryNote.Save restores its string fields after the insert, so reusing dsWZ
                // for the next row starts from plain values.
                int jakieID = dsWZ.Save();

                DataTable pozSource = dbSrv.GetDTFromDB(string.Format("SELECT * FROM wz_poz WHERE id_dok = {0} ORDER BY id", pzRecord["id"]));

                foreach (DataRow pzRecordPoz in pozSource.Rows)
                {
                    dsWZpoz.Values.id_dok = jakieID;
                    dsWZpoz.Values.ilosc = (int)pzRecordPoz["ilosc"];
                    dsWZpoz.Values.index = "";
                    if (System.Text.RegularExpressions.Regex.IsMatch(pzRecordPoz["sn"].ToString(), "^[0-9]{12}$"))
                    {
                        try
                        {
                            // Here the product code lives only in a local variable because
                            // DeliveryNoteItem.fields has no kod_wyrobu.
                            int kod_wyrobu = System.Convert.ToInt32(pzRecordPoz["sn"].ToString().Substring(6, 5));
                            DataRow drWyr = MainForm.db.GetDTFromDB(string.Format("SELECT * FROM wyroby WHERE kod_wyr = {0}", kod_wyrobu)).Rows[0];
                            dsWZpoz.Values.nazwa = pzRecordPoz["nazwa"].ToString().Replace("'", "");
                            dsWZpoz.Values.index = pzRecordPoz["index"].ToString();
                        }
                        catch
                        {
                            dsWZpoz.Values.nazwa = pzRecordPoz["nazwa"].ToString().Replace("'", "");
                        }
                    }
                    else
                    {
                        dsWZpoz.Values.nazwa = pzRecordPoz["nazwa"].ToString();
                    }
                    dsWZpoz.Values.sn = pzRecordPoz["sn"].ToString();
                    dsWZpoz.Values.id_uwagi = (int)pzRecordPoz["id_uwagi"];

                    dsWZpoz.Save();
                }
            }

            // Runs only after both the pz and wz loops have finished; any exception before it
            // reaches the rollback.
            MainForm.db.EndTransaction();
            }
            catch
            {
                MainForm.db.Rollback();
                throw;
            }
            finally
            {
                dbSrv.CloseConnectionDB();
            }
        }
    }
    /// <summary>
    /// Delivery-note (wz) document. ReceiptId, RequestId and ClientRefId map to the id_pz, id_pr
    /// and id_kl columns.
    /// </summary>
    public class DeliveryNote : dokument
    {
        public string ReceivedBy;
        public int ReceiptId;
        public int RequestId;
        public int ClientRefId;
        public string list;

        public DeliveryNote() : base(DocumentType.GoodsIssue) { }
        public override DataRow Fill(int id)
        {
            // The base class supplies the row, and the direct casts throw if any of the three id
            // columns is DBNull.
            DataRow dr = base.Fill(id);
            ReceiptId = (int)dr["id_pz"];
            RequestId = (int)dr["id_pr"];
            ClientRefId = (int)dr["id_kl"];
            ReceivedBy = dr["przez"].ToString();
            list = dr["list"].ToString();
            return dr;
        }
        /// <summary>
        /// Save data
        /// </summary>
        /// <returns>Returns PID</returns>
        public int Save()
        {
            IfNull();
            int id = 0;


            try
            {
                id = (int)Database.GetValueSQL("INSERT INTO wz " +
                "(id_klienta,id_platnika,data,wysylka,nr,wydrukowany,id,przez,id_pz," +
                "id_serwisu,login,id_pr,list,id_kl) " +
                "VALUES (" + id_klienta + "," + id_platnika + "," + data + "," + wysylka + "," + nr + ",'" + wydrukowany.ToString() + "'," + this.id + "," +
                 ReceivedBy + "," + ReceiptId + "," + id_serwisu + "," + login + "," + RequestId + "," + list + "," + ClientRefId + ") RETURNING pid");
            }
            catch (Exception e) { MessageBox.Show("WZ: " + this.id + "\n\n" + e.Message); return 0; }
            // A new document gets id equal to its pid, which Update later relies on in its WHERE
            // clause.
            if (this.id == 0)
            {
                Database.SQLCmd("UPDATE wz SET id = pid WHERE pid = " + id);
            }
            InsertKlient("wz", id, id_klienta, id_platnika);
            Restore();
            return id;

        }
        /// <summary>
        /// Uses the same IfNull and Restore bracket as Save. UpdateKlient runs before the UPDATE
        /// and outside its try. An error in the UPDATE is shown and not rethrown.
        /// </summary>
        public override void Update()
        {
            IfNull();
            UpdateKlient("wz", id, id_klienta, id_platnika);
            try
            {
                Database.GetValueSQL("UPDATE wz SET id_klienta = " + id_klienta + ", id_platnika = " + id_platnika + ", " +
                "data = " + data + ", id_pz = " + ReceiptId + ", wysylka = " + wysylka + ", nr = " + nr +
                ", przez = " + ReceivedBy + ", wydrukowany = '" + wydrukowany.ToString() + "', id_pr = " + RequestId + ",id_serwisu = " + id_serwisu + ", list = " + list + ",id_kl = " + ClientRefId +
                " WHERE id = " + id);
            }
            catch (Exception e) { MessageBox.Show("WZ: " + id + "\n\n" + e.Message); }
            Restore();
        }

        public override int Delete()
        {
            // Whatever base.Delete does runs inside one transaction; the method always returns 0.
            Database.BeginTransaction();
            base.Delete();
            Database.EndTransaction();
            return 0;
        }

        /// <summary>
        /// Wraps each field as a SQL literal after removing quotes rather than doubling them, so
        /// AB'12 becomes 'AB12', and null becomes the keyword null. Applying it again to a wrapped
        /// value gives the same text. However, a field already turned into null becomes 'null', the
        /// four-letter text rather than SQL NULL.
        /// </summary>
        private void IfNull()
        {
            if (ReceivedBy == null) ReceivedBy = "null";
            else ReceivedBy = "'" + ReceivedBy.Replace("'", "") + "'";
            if (login == null) login = "null";
            else login = "'" + login.Replace("'", "") + "'";
            if (data == null) data = "null";
            else data = "'" + data.Replace("'", "") + "'";
            if (list == null) list = "null";
            else list = "'" + list.Replace("'", "") + "'";
        }
        /// <summary>
        /// Reverses IfNull: the keyword null becomes an empty string, and other values lose their
        /// quotes. A null field therefore comes back as "", and apostrophes removed by IfNull are
        /// not restored.
        /// </summary>
        private void Restore()
        {
            if (login == "null") login = "";
            else login = login.Replace("'", "");
            if (data == "null") data = "";
            else data = data.Replace("'", "");
            if (ReceivedBy == "null") ReceivedBy = "";
            else ReceivedBy = ReceivedBy.Replace("'", "");
            if (list == "null") list = "";
            else list = list.Replace("'", "");
        }

    }

    /// <summary>
    /// Position (wz_poz) of a delivery note. Both SaveSql and UpdateSql point at Update(DataRow),
    /// which updates rows with a positive id and inserts the rest through Save(DataRow).
    /// </summary>
    public class DeliveryNoteItem : pozycja
    {
        public fields Values;

        public DeliveryNoteItem() : base(dokument.DocumentType.GoodsIssue)
        {
            SaveSql = Update;
            UpdateSql = Update;
            Values = new fields();
        }

        /// <summary>
        /// Save data
        /// </summary>
        /// <returns>Returns PID</returns>
        public int Save()
        {
            IfNull();
            int id = 0;
            try
            {
                // index is quoted inline with doubled apostrophes, and a null index is written as
                // ''.
                id = (int)db.GetValueSQL("INSERT into wz_poz (id,id_dok,nazwa, sn,ilosc," +
                "pid_pr_poz,id_uwagi,index) VALUES (" + Values.id + "," + Values.id_dok + "," + Values.nazwa.ToString() +
                "," + Values.sn + "," + Values.ilosc + "," + Values.pid_pr_poz + "," + Values.id_uwagi + ",'" + (Values.index ?? "").Replace("'", "''") + "') RETURNING pid");
            }
            catch (Exception e) { MessageBox.Show("poz-WZ: " + Values.id + "\n\n" + e.Message); return 0; }

            if (Values.id == 0)
            {
                db.SQLCmd("UPDATE wz_poz SET id = pid WHERE pid = " + id);
            }

            return id;
        }

        /// <summary>
        /// Save data from datarow
        /// </summary>
        public void Save(DataRow dr)
        {


            int id = 0;
            try
            {
                id = (int)db.GetValueSQL("INSERT into wz_poz (id_dok,nazwa, sn,ilosc," +
                "pid_pr_poz,id_uwagi,index) VALUES (" + Number(dr["id_dok"]) + ",'" + dr["nazwa"].ToString().Replace("'", "") + "','" + dr["sn"].ToString().Replace("'", "''") + "'," +
                (dr["ilosc"].ToString() == "" ? "null" : Number(dr["ilosc"])) + "," +
                (dr["pid_pr_poz"].ToString() == "" ? "0" : Number(dr["pid_pr_poz"])) + "," + (dr["id_uwagi"].ToString() == "" ? "0" : Number(dr["id_uwagi"])) + ",'" + dr["index"].ToString().Replace("'", "''") + "') RETURNING pid");
            }
            catch (Exception e) { MessageBox.Show("pozycje - WZ: " + Values.id + "\n\n" + e.Message); return; }

            // Whether id is set to pid depends on this object's Values.id, not on the row being
            // saved.
            if (Values.id == 0)
            {
                db.SQLCmd("UPDATE wz_poz SET id = pid WHERE pid = " + id);
            }
        }

        public void Update(DataRow dr)
        {
            IfNull();
            try
            {
                // Rows whose id is 0 or negative are treated as new and inserted. Existing rows
                // keep their id_dok and index, which this UPDATE does not change.
                if ((int)dr["id"] > 0)
                {
                    db.SQLCmd("UPDATE wz_poz SET nazwa = '" + dr["nazwa"].ToString().Replace("'", "''") + "', sn = '" + dr["sn"].ToString().Replace("'", "''") + "', ilosc = " +
                        (dr["ilosc"].ToString() == "" ? "null" : Number(dr["ilosc"])) + ", pid_pr_poz = " + (dr["pid_pr_poz"].ToString() == "" ? "0" : Number(dr["pid_pr_poz"])) + ",id_uwagi = " + (dr["id_uwagi"].ToString() == "" ? "0" : Number(dr["id_uwagi"])) + " WHERE id = " + (int)dr["id"]);
                }
                else
                {
                    Save(dr);
                }
            }
            catch (Exception e) { MessageBox.Show("pozycje - WZ: " + Values.id + "\n\n" + e.Message); }
        }

        public class fields
        {
            public int id;
            public int id_dok;
            public string nazwa;
            public string sn;
            public int ilosc;
            public int id_uwagi;
            public int pid_pr_poz;
            public string index;
            public bool monit;
            public string data_monitu;
            public string autor_monitu;
            public fields()
            {
            }
        }
        /// <summary>
        /// Loads the positions of Values.id_dok in pid order into dtPozycje, with the columns
        /// Save(DataRow) and Update(DataRow) read back.
        /// </summary>
        public DataTable Fill()
        {
            dtPozycje = db.GetDTFromDB("SELECT nazwa, sn, ilosc, id, id_dok, id_uwagi, pid_pr_poz, index FROM wz_poz WHERE id_dok = " + Values.id_dok + " ORDER BY pid");
            return dtPozycje;
        }
        private static string Number(object value)
        {
            return Convert.ToDecimal(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        private void IfNull()
        {
            if (Values.nazwa == null) Values.nazwa = "null";
            else Values.nazwa = "'" + Values.nazwa.Replace("'", "") + "'";
            if (Values.sn == null) Values.sn = "null";
            else Values.sn = "'" + Values.sn.Replace("'", "") + "'";
        }
        #region Destruktory
        public override void Delete()
        {
            base.Delete();
        }
        #endregion
    }
}
