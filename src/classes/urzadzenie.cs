/*
 * Looks up devices and their components by serial number across several PostgreSQL databases. It
 * returns product names and catalogue data, production, sale and service dates, warranty status,
 * fitted fiscal modules, and counts of sold or installed units in a date range. GetGwarancja is
 * the main path: the public overload normalises the serial and picks device or component mode, and
 * the private overload gathers the three dates and decides the warranty end. The results stay in
 * the instance's public fields. Most lookups open and close MainForm's shared njpg2 connection
 * around each call, while the two Xeon connections are opened only by OpenXeon. Static helpers
 * compute and check EAN-13 style control digits.
 */
namespace servis.classes
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using Npgsql;

    public class urzadzenie
    {
        /// <summary>
        /// Warranty state written by GetGwarancja: jestGwarancja is true when one of its rules
        /// still covers today, and przedluzona only when the manufacturer's months or a bought
        /// extension cover it.
        /// </summary>
        public bool jestGwarancja;
        /// <summary>
        /// Sale, installation, warranty-end and production dates. DateTime.MinValue or MaxValue
        /// means unknown, and the matching string fields then hold null instead of the short date.
        /// </summary>
        public DateTime dataSprz;
        public DateTime dataInst;
        public DateTime dataGwarancji;
        public DateTime dataProdukcji;
        public string dataSprzS, dataInstS, dataGwarancjiS, dataProdukcjiS;
        public bool przedluzona;

        public string sn, nazwa, seria;
        /// <summary>
        /// Five-digit product code cut from the serial by the private GetUrzadzenieBySn.
        /// </summary>
        public int kodWyrobu;
        public string index;

        private Database db = MainForm.db;
        /// <summary>
        /// Connections to the RabSerw and portal_dealera databases, opened only by OpenXeon;
        /// GetGwarancja reads sale and service dates through them.
        /// </summary>
        private Database rabSerwXeon=new Database();
        private Database portalXeon=new Database();

        #region DB

        /// <summary>
        /// Call before GetGwarancja, and CloseXeon after it, because nothing else in this class
        /// opens these two connections.
        /// </summary>
        public void OpenXeon()
        {
            rabSerwXeon.OpenDB(Database.GetConnectionStrXeon("RabSerw"));
            portalXeon.OpenDB(Database.GetConnectionStrXeon("portal_dealera"));
        }
        public void CloseXeon()
        {
            rabSerwXeon.CloseConnectionDB();
            portalXeon.CloseConnectionDB();
        }

        /// <summary>
        /// Returns the product name for a product code from wyroby. Any exception in the query, or
        /// in calling ToString on its result, gives null; njpg2 is closed in finally either way.
        /// </summary>
        public string DajNazweUrzadzeniaZkk(int kodWyr)
        {
            MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg"));

            try
            {
                return MainForm.njpg2.GetValueSQL(string.Format("SELECT nazwa_wyr FROM wyroby WHERE kod_wyr = {0}", kodWyr)).ToString();
            }
            catch
            {
                return null;
            }
            finally
            {
                MainForm.njpg2.CloseConnectionDB();
            }
        }
        /// <summary>
        /// Same lookup by device serial after GetEAN12, with quotes doubled, leading zeros stripped
        /// and the rest left-padded to 12, so a value 1234 is queried as 000000001234. A null from
        /// GetEAN12 throws inside the try and also yields null.
        /// </summary>
        public string DajNazweUrzadzeniaZkk(string sn)
        {
            sn = system.GetEAN12(sn);
            MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg"));

            try
            {
                return MainForm.njpg2.GetValueSQL("SELECT nazwa_wyr FROM urzadzenia INNER JOIN wyroby ON wyroby.kod_wyr = urzadzenia.kod_wyr WHERE nr_urz = '" + sn.Replace("'", "''").TrimStart('0').PadLeft(12, '0') + "'").ToString();
            }
            catch
            {
                return null;
            }
            finally
            {
                MainForm.njpg2.CloseConnectionDB();
            }
        }

        /// <summary>
        /// Fills the date and warranty fields for a serial and returns this instance. jakie decides
        /// whether the serial is read as a device, a component, or a device with a fallback through
        /// its parent. Each date is then turned into its string field. Needs OpenXeon first for the
        /// sale and service dates.
        /// </summary>
        public urzadzenie GetGwarancja(string sn, Jakie jakie)
        {
            MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg"));

            try
            {
                sn = system.GetEAN12(sn);
                if (sn != null)
                    sn = sn.Replace("'", "''");

                switch (jakie)
                {
                    case Jakie.urzadzenie:
                        GetGwarancja(sn, true, false);
                        break;

                    case Jakie.podzespol:
                        GetGwarancja(sn, false, false);
                        break;

                    case Jakie.oba:
                        GetGwarancja(sn, true, false);
                        // No installation date was found for the serial as a device. The nr_urz of
                        // the device it is fitted in is fetched and the whole lookup is repeated
                        // with that serial; if this throws, the first result stands.
                        if (dataInst == DateTime.MinValue || dataInst == DateTime.MaxValue)
                        {
                            try
                            {
                                // dla podzespolow moze wystepowac bledny serial w bazie SAP. sprawdzamy urzadzenie
                                sn = MainForm.njpg2.GetValueSQL("SELECT nr_urz FROM podzespoly INNER JOIN urzadzenia ON podzespoly.id_urz = urzadzenia.id_urz WHERE nr_podz = '" + sn.TrimStart('0').PadLeft(12, '0') + "'").ToString();
                                GetGwarancja(sn.Trim(), false, false);
                            }
                            catch
                            {
                            }
                        }
                        break;
                }

                // Both extremes mean no date. MaxValue is the private overload's marker for a
                // missing sale or service date, so these become null rather than a printed extreme
                // date.
                if (dataProdukcji == DateTime.MinValue || dataProdukcji == DateTime.MaxValue)
                    dataProdukcjiS = null;
                else
                    dataProdukcjiS = dataProdukcji.ToShortDateString();

                if (dataSprz == DateTime.MinValue || dataSprz == DateTime.MaxValue)
                    dataSprzS = null;
                else
                    dataSprzS = dataSprz.ToShortDateString();

                if (dataInst == DateTime.MinValue || dataInst == DateTime.MaxValue)
                    dataInstS = null;
                else
                    dataInstS = dataInst.ToShortDateString();

                if (dataGwarancji == DateTime.MinValue || dataGwarancji == DateTime.MaxValue)
                    dataGwarancjiS = null;
                else
                    dataGwarancjiS = dataGwarancji.ToShortDateString();


                return this;
            }
            finally
            {
                MainForm.njpg2.CloseConnectionDB();
            }
        }

        /// <summary>
        /// Reads the production date and catalogue row, the latest sale date and the installation
        /// date. It then applies three rules in order: manufacturer months counted from the sale; a
        /// bought extension once a base period has passed; otherwise the earlier of sale plus 18
        /// months and installation plus 12 months.
        /// </summary>
        private urzadzenie GetGwarancja(string sn, bool urzadzenie, bool nic)
        {
            

            // MaxValue marks a sale or installation date that was not found; the rules below test
            // for it.
            DateTime n = DateTime.MaxValue, d = DateTime.MaxValue;

            // Reset so results of an earlier call on this instance don't carry over. dataProdukcji
            // is not reset and keeps its old value when no production row is found.
            dataGwarancji = DateTime.MinValue;
            jestGwarancja = przedluzona = false;
            DataRow row = null;

            MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg"));
            
            try
            {
                #region PRODUKCJA

                try
                {
                    if (urzadzenie)
                    {
                        // row stays null when no record matches, since Rows[0] throws into the
                        // empty catch; it is read again later for mcgw.
                        row = MainForm.njpg2.GetDTFromDB("SELECT * FROM urzadzenia WHERE nr_urz = '" + sn.TrimStart('0').PadLeft(12, '0') + "'").Rows[0];
                        dataProdukcji = (DateTime)row["data_prod"];
                    }
                    else
                    {
                        row = MainForm.njpg2.GetDTFromDB("SELECT * FROM podzespoly WHERE nr_podz = '" + sn.TrimStart('0').PadLeft(12, '0') + "'").Rows[0];
                        dataProdukcji = (DateTime)row["data_prod"];
                    }
                }
                catch
                {
                }

                #endregion

                #region SPRZEDAZ

                // Queried with leading zeros stripped; on any failure n stays MaxValue.
                try
                {
                    // pobiera date sprzedazy z tabeli gwr_invoice dla serialu z tabeli gwr_serial_nr
                    n = (DateTime)portalXeon.GetValueSQL(string.Format("SELECT gwr_invoice.data_fak FROM gwr_serial_nr, gwr_invoice_item, gwr_invoice WHERE gwr_serial_nr.vbeln = gwr_invoice_item.numer_dostawy AND gwr_serial_nr.matnr = gwr_invoice_item.matnr AND gwr_invoice_item.vbeln = gwr_invoice.vbeln AND gwr_invoice.typ = 'ZF01' AND gwr_serial_nr.sn = '{0}' ORDER BY gwr_invoice.data_fak DESC LIMIT 1", sn.TrimStart('0')));
                }
                catch
                {
                }

                #endregion

                #region SERWIS

                // On any failure d stays MaxValue.
                try
                {
                    // pobiera date zainstalowania z RabSerw
                    d = (DateTime)rabSerwXeon.GetValueSQL("SELECT data FROM rab_serw WHERE sn_sap = '" + sn.TrimStart('0') + "'");
                }
                catch
                {
                }

                #endregion

                // Stored before any rule runs, so the dates are kept whichever branch returns.
                dataSprz = n;

                dataInst = d;

                #region USTAWIENIE GWARANCJI U PRODUCENTA

                // Manufacturer warranty counted in mcgw months from the sale: a sale 10 months ago
                // with mcgw 24 is covered, with dataGwarancji 14 months ahead. A null row, or an
                // unknown sale whose MaxValue.AddMonths throws, lands in the catch and falls
                // through.
                try
                {
                    var mcgw = (int)row["mcgw"]; // miesiecy producenta
                    if (DateTime.Today <= n.AddMonths(mcgw))
                    {
                        jestGwarancja = przedluzona = true;
                        dataGwarancji = n.AddMonths(mcgw);
                        return this;
                    }
                }
                catch
                {
                }

                #endregion

                #region GWARANCJA PRZEDLUZONA

                // gwarancje ktore mozna przedluzyc
                try
                {
                    // jak data serwisu rozna od brak (czyli wartosc zadana) i data serwisu+12mcy<TA lub data sprzedaży+18mcy<TA
                    // to sprawdz czy urzadzenie jest gwar przedlużoną
                    if ((d < DateTime.MaxValue && DateTime.Today > d.AddMonths(12)) || (n < DateTime.MaxValue && DateTime.Today > n.AddMonths(18)))
                    {
                        // Length of a bought extension in months. If none is found, the method
                        // returns with jestGwarancja false and dataGwarancji still MinValue.
                        int czas;
                        try
                        {
                            czas = (int)portalXeon.GetValueSQL("SELECT czas FROM gwr_gwarancje_invoice WHERE sn ='" + sn + "'");
                        }
                        catch
                        {
                            return this;
                        }

                        // The extension counts from the installation date: installed 20 months ago
                        // with czas 36 gives an end 16 months ahead, so the unit is covered. When
                        // only the sale part of the condition held, d is MaxValue, AddMonths
                        // throws and the outer catch returns without warranty.
                        d = d.AddMonths(czas);
                        dataGwarancji = d;
                        if (DateTime.Today <= d)
                        {
                            jestGwarancja = przedluzona = true;
                            return this;
                        }


                        // Extension expired: dataGwarancji keeps the past end date while
                        // jestGwarancja stays false.
                        return this;
                    }
                }
                catch
                {
                    return this;
                }

                #endregion

                #region OBLICZANIE MOZLIWOSCI GWARANCJI

                try
                {
                    // AddMonths on MaxValue throws, so an unknown date stays MaxValue and loses
                    // the comparison below. Example: sold 6 months ago and installed 4 months ago
                    // gives limits 12 and 8 months ahead, so dataGwarancji is the installation
                    // limit.
                    try { n = n.AddMonths(18); }
                    catch { }
                    try { d = d.AddMonths(12); }
                    catch { }
                    if (d > n)
                        dataGwarancji = n;
                    else
                        dataGwarancji = d;
                }
                catch
                {
                    return this;
                }

                #endregion

                // Reached when neither base period has passed, including when both dates are
                // unknown; dataGwarancji is then MaxValue, which the public overload shows as
                // null.
                jestGwarancja = true;
                return this;
            }
            finally
            {
                MainForm.njpg2.CloseConnectionDB();
            }
        }

        /// <summary>
        /// Counts distinct serials sold on invoices of type ZF01 that match where, which is pasted
        /// into the query as a raw SQL condition. Serials produced outside the range of the two
        /// pickers are left out. Returns 0 if the production database can't be opened or anything
        /// in the loop throws.
        /// </summary>
        public int IleSprzedanych(string where, DateTimePicker dt1Prod, DateTimePicker dt2Prod)
        {
            if (!MainForm.produkcja2.OpenDB(Database.GetConnectionStr("produkcja")))
            {
                MessageBox.Show("Błąd otwarcia bazy: PRODUKCJA");
                return 0;
            }

            Database db = new Database();
            db.OpenDB(Database.GetConnectionStrXeon("portal_dealera"));

            try
            {
                DataTable dt = db.GetDTFromDB(string.Format("SELECT X.sn FROM (SELECT DISTINCT gwr_serial_nr.sn FROM gwr_serial_nr, gwr_invoice_item, gwr_invoice WHERE gwr_serial_nr.vbeln = gwr_invoice_item.numer_dostawy AND gwr_serial_nr.matnr = gwr_invoice_item.matnr AND gwr_invoice_item.vbeln = gwr_invoice.vbeln AND gwr_invoice.typ = 'ZF01' AND {0} GROUP BY gwr_serial_nr.sn) X", where));
                int ilePominietychRok = 0;
                int ilePominietychDniStara = 0;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Lets the form process pending messages every 1000 rows during the long
                    // per-serial loop.
                    if (i % 1000 == 0)
                        Application.DoEvents();

                    // One query per serial against the production database, with the serial padded
                    // to 12 digits. A serial with no production date is still counted, but a value
                    // that doesn't convert to a date ends the whole count with 0.
                    object data = MainForm.produkcja2.GetValueSQL(string.Format("SELECT data FROM kk_wyroby INNER JOIN zlecenia ON zlecenia.id = id_zlec WHERE sn = '{0}'", dt.Rows[i]["sn"].ToString().PadLeft(12, '0')));

                    if (data != null && data.ToString() != "")
                    {
                        DateTime dataProd = Convert.ToDateTime(data.ToString());

                        // A CustomFormat of a single space means the date filter is off, so every
                        // serial counts. Example: 500 serials with 40 produced outside the range
                        // returns 460.
                        if (dt1Prod.CustomFormat != " ")
                        {
                            if (dataProd < dt1Prod.Value || dataProd > dt2Prod.Value)
                                ilePominietychRok++;
                        }
                    }
                }

                MainForm.produkcja2.CloseConnectionDB();
                db.CloseConnectionDB();
                return dt.Rows.Count - ilePominietychRok - ilePominietychDniStara;
            }
            catch
            {
                MainForm.produkcja2.CloseConnectionDB();
                db.CloseConnectionDB();
                return 0;
            }
        }

        /// <summary>
        /// Same count for installed units taken from rab_serw. Here each production lookup has its
        /// own catch, so a serial whose date can't be read is kept rather than ending the count.
        /// </summary>
        public int IleZainstalowanych(string where, DateTimePicker dt1Prod, DateTimePicker dt2Prod)
        {
            if (!MainForm.produkcja2.OpenDB(Database.GetConnectionStr("produkcja")))
            {
                MessageBox.Show("Błąd otwarcia bazy: PRODUKCJA");
                return 0;
            }

            Database db = new Database();
            db.OpenDB(Database.GetConnectionStrXeon("RabSerw"));

            try
            {
                DataTable dt = db.GetDTFromDB(string.Format("SELECT X.sn_sap FROM (SELECT DISTINCT sn_sap FROM rab_serw WHERE {0}) X", where));
                int ilePominietychRok = 0;
                int ilePominietychDniStara = 0;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (i % 1000 == 0)
                        Application.DoEvents();
                    try
                    {
                        DateTime dataProd = Convert.ToDateTime(MainForm.produkcja2.GetValueSQL(string.Format("SELECT data FROM kk_wyroby INNER JOIN zlecenia ON zlecenia.id = id_zlec WHERE sn = '{0}'", dt.Rows[i]["sn_sap"].ToString().PadLeft(12, '0'))));
                        if (dt1Prod.CustomFormat != " ")
                        {
                            if (dataProd < dt1Prod.Value || dataProd > dt2Prod.Value)
                                ilePominietychRok++;
                        }
                    }
                    catch
                    {
                    }
                }

                MainForm.produkcja2.CloseConnectionDB();
                db.CloseConnectionDB();
                return dt.Rows.Count - ilePominietychRok - ilePominietychDniStara;
            }
            catch
            {
                MainForm.produkcja2.CloseConnectionDB();
                db.CloseConnectionDB();
                return 0;
            }
        }
       
        /// <summary>
        /// Lookup mode for the public GetGwarancja: oba tries the device first and then goes
        /// through the component table.
        /// </summary>
        public enum Jakie
        { 
            urzadzenie,
            podzespol,
            oba
        }

        #endregion

        /// <summary>
        /// Result of DajDaneUrzadzenia; mf holds the fiscal module number, or is empty or null when
        /// none was found.
        /// </summary>
        public class dane
        {
            public string mf;
        }
        /// <summary>
        /// Moduł fiskalny zamontowany w urządzeniu: podzespół z karty (nj_pg) o numerze w formacie modułu
        /// (jak w Naprawa: 2-3 litery + 8 cyfr lub 3 litery + 10 cyfr).
        /// </summary>
        /// <param name="zNapraw">gdy karta nie ma modułu, ostatni nowy moduł z napraw tego SN</param>
        public dane DajDaneUrzadzenia(string sn, bool zNapraw)
        {
            dane d = new dane();
            // Trimmed, leading zeros dropped, then left-padded to 12 digits.
            sn = sn.Trim().TrimStart('0').PadLeft(12, '0');
            MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg"));
            try
            {
                // Takes the most recently added matching component, the one with the highest
                // id_podz. Convert.ToString turns a null or DBNull result into an empty string,
                // and any failure is swallowed.
                var c = MainForm.njpg2.GetCommand("SELECT trim(podzespoly.nr_podz) FROM podzespoly INNER JOIN urzadzenia ON urzadzenia.id_urz = podzespoly.id_urz " +
                    "WHERE trim(urzadzenia.nr_urz) = @sn AND trim(podzespoly.nr_podz) ~ '^([A-Z]{2,3}[0-9]{8}|[A-Z]{3}[0-9]{10})$' ORDER BY podzespoly.id_podz DESC LIMIT 1");
                c.Parameters.AddWithValue("sn", sn);
                d.mf = Convert.ToString(c.ExecuteScalar());
            }
            catch { }
            finally
            {
                MainForm.njpg2.CloseConnectionDB();
            }
            if (zNapraw && string.IsNullOrEmpty(d.mf))
            {
                // Fallback through the repair tables on MainForm.db: the newest repair of this
                // serial that recorded a new module number.
                var c = db.GetCommand("SELECT pr_naprawy.nr_nowy_modulu FROM pr_naprawy INNER JOIN pr_poz ON pr_poz.pid = pr_naprawy.pid_pr_poz " +
                    "WHERE pr_poz.sn = @sn AND pr_naprawy.nr_nowy_modulu <> '' ORDER BY pr_naprawy.pid DESC LIMIT 1");
                c.Parameters.AddWithValue("sn", sn);
                try { d.mf = Convert.ToString(c.ExecuteScalar()); } catch { }
            }
            return d;
        }

        /// <summary>
        /// Fills nazwa, seria, index and sn and returns this, or null when nothing is found. sn is
        /// stored as rewritten by the private overload through ref.
        /// </summary>
        public urzadzenie GetUrzadzenieBySn(string sn)
        {
            sn = system.GetEAN12(sn);

            DataRow row = GetUrzadzenieBySn(ref sn);

            if (row != null)
            {
                nazwa = row["nazwa"].ToString();
                seria = row["seria"].ToString();
                this.sn = sn;
                // Only the row built from wyroby has an index column. The fallback rows from the
                // device table and the invoices don't, so index becomes empty.
                index = row.Table.Columns.Contains("index") ? row["index"].ToString() : "";

                return this;
            }
            else
                return null;
        }
        /// <summary>
        /// EAN-13 control digit of 12 digits: digits at even indexes weigh 1 and odd ones 3. For
        /// 400638133393 the sum is 20 + 3*23 = 89, so the digit is 10 - 9 = 1. The final modulo
        /// turns 10 into 0 when the sum is a multiple of 10.
        /// </summary>
        public static int CalculateControlDigit(string code)
        {
            if (code == null || code.Length != 12)
                throw new ArgumentException("Code length should be 12, i.e. excluding the checksum digit");

            int sum = 0;
            for (int i = 0; i < 12; i++)
            {
                int current;
                if (!int.TryParse(code[i].ToString(), out current))
                {
                    throw new ArgumentException("Invalid character encountered in specified code.");
                }

                sum += (i % 2 == 0) ? current : current * 3;
            }
            int checksum = 10 - (sum % 10);
            return checksum % 10;
        }
        /// <summary>
        /// Takes the whole code including its check position and skips the last character. The
        /// weights depend on the parity of the data length, so the digit just before the check
        /// digit always weighs 3: with 13 characters the weights start 1,3, with 8 they start 3,1.
        /// </summary>
        public static int CalculateControlDigit2(string ean)
        {
            int EAN_LENGTH = ean.Length - 1;
            int checksum = 0;
            int i;
            for (i = 0; i < EAN_LENGTH; i++)
            {
                var weight = 0;
                if ((EAN_LENGTH % 2 == 0))
                    weight = (i % 2 == 0) ? 1 : 3;
                else
                    weight = ((i + 1) % 2 == 0) ? 1 : 3;

                checksum += (ean[i] - '0') * weight;
            }

            checksum %= 10;
            if (checksum > 0) checksum = 10 - checksum;

            return checksum;
        }
        /// <summary>
        /// Compares the last character with the control digit of the rest. Left-padding with zeros
        /// adds nothing to the sum and keeps the last data digit at index 11 with weight 3, so
        /// shorter codes such as EAN-8 get their own weighting. More than 13 characters makes
        /// CalculateControlDigit throw.
        /// </summary>
        public static bool CheckEAN(string ean)
        {
            char checkDigit = ean[ean.Length - 1]; // last digit is the checksum

            ean = ean.Substring(0, ean.Length - 1); // eliminate the checksum
            ean = ean.PadLeft(12, '0'); // pad with leading zeros to 12 chars;

            int checksum = (checkDigit - '0'); // convert to integer, assuming checkDigit is '0'-'9'
            if (checksum != CalculateControlDigit(ean)) return false;
            return true;
        }

        /// <summary>
        /// Resolves a serial to a row with nazwa and seria, rewriting sn through ref. Only 7 to 13
        /// digits pass, and a 13-digit value loses its first digit before the product code is read
        /// from the serial.
        /// </summary>
        private DataRow GetUrzadzenieBySn(ref string sn)
        {
            MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg"));

            try
            {
                if (sn.Trim() == "")
                    return null;

                if (!Regex.IsMatch(sn, "^[0-9]{7,13}$"))
                    return null;
                if (Char.IsLetter(sn[0]))
                    return null;

                sn = sn.Replace(" ", "");

                DataRow row;
                string kodWyr = "";

                // nowy format
                if (sn.Length == 13)
                    sn = sn.Substring(1, 12);

                try
                {
                    if (sn.Contains('-'))
                    {
                        kodWyr = sn.Split('-')[1];
                    }
                    else
                    {
                        if (sn.Length < 7)
                            return null;

                        // After padding, characters 6 to 10 are the product code: 000012345678
                        // gives 34567, which is stored in kodWyrobu.
                        sn = sn.PadLeft(12, '0');
                        kodWyr = sn.Substring(6, 5);

                        try
                        {
                            kodWyrobu = Convert.ToInt32(kodWyr);
                        }
                        catch
                        {
                            return null;
                        }
                    }

                    wyrob w = new wyrob();
                    if (w.GetWyrob(kodWyr) != null)
                    {
                        // A detached one-row table carries the wyroby data so the caller reads it
                        // like a database row.
                        DataTable d = new DataTable();
                        d.Columns.Add("nazwa", typeof(string));
                        d.Columns.Add("seria", typeof(string));
                        d.Columns.Add("index", typeof(string));

                        row = d.NewRow();
                        row["nazwa"] = w.nazwa;
                        row["seria"] = w.seria;
                        row["index"] = w.index;

                        d.Rows.Add(row);

                        return row;
                    }
                    else
                        return null;

                }
                catch
                {
                    // These fallbacks run only if the block above throws: first the device table
                    // by trimmed serial, then the invoice item description in portal_dealera. A
                    // product code missing from wyroby returns null without reaching them.
                    try
                    {
                        // jeżeli nie ma w bazie
                        row = MainForm.njpg2.GetDTFromDB("SELECT wyroby.nazwa_wyr AS nazwa, '' AS seria FROM urzadzenia, wyroby WHERE urzadzenia.kod_wyr = wyroby.kod_wyr AND trim(urzadzenia.nr_urz) = '" + sn.Trim() + "'").Rows[0];
                    }
                    catch
                    {
                        Database dbAdd = new Database();
                        try
                        {
                            dbAdd.OpenDB(Database.GetConnectionStrXeon("portal_dealera"));
                            row = dbAdd.GetDTFromDB("SELECT gwr_invoice_item.opis AS nazwa, '' AS seria FROM gwr_serial_nr, gwr_invoice_item, gwr_invoice WHERE gwr_serial_nr.vbeln = gwr_invoice_item.numer_dostawy AND gwr_serial_nr.matnr = gwr_invoice_item.matnr AND gwr_invoice_item.vbeln = gwr_invoice.vbeln AND gwr_serial_nr.sn = '" + sn.TrimStart('0') + "'").Rows[0];
                            dbAdd.CloseConnectionDB();
                        }
                        catch
                        {
                            dbAdd.CloseConnectionDB();
                            return null;
                        }
                    }
                }

                return row;
            }
            finally
            {
                MainForm.njpg2.CloseConnectionDB();
            }
        }        
    }
}
