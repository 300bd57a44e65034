/*
 * Stores repair records for protocol positions in pr_naprawy and mirrors each saved repair into an
 * entry written through CashRegisterBook and, for some repairs, into card data through
 * kartyKonfig. The id of that entry is kept in id_ekkr, so Update and Delete can change or remove
 * it; callers set the public fields first and then call Save, Update or Delete, which build SQL
 * text from those fields. String values are escaped with SqlText. DrukujJednoPN merges all repair
 * rows of one position into report fields, and DajNaprawyOdDo builds a period report that it fills
 * in from two more databases. The nested Kategorie class builds menus from the kat_napraw tree and
 * stores category rows per repair, while obrazek replaces a position's image rows inside a
 * transaction.
 */
using System.Data;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Npgsql;
using WydrukKKiTZ;
using servis.classes;
using WydrukKartyGwarancyjnej;
using servis.AppReports;

namespace servis.classes
{
    /// <summary>
    /// One instance holds the column values of one pr_naprawy row; the fields are copied into SQL
    /// by Save and Update and are not reloaded from the database except id_ekkr in Fill(int).
    /// </summary>
    public class naprawy
    {
        public int pid_uszkodzenia;
        public int pid_naprawy;
        public int pid_wymiany;
        public string opis_uszkodzenia;
        public string opis_naprawy1;
        public string opis_naprawy2;
        public string opis_wymiany;
        public string nr_modulu;
        public string nr_nowy_modulu;
        public string data_zakonczenia;
        public int pid_pr_poz;
        /// <summary>
        /// Key of the pr_naprawy row; Update and Delete use it in their WHERE clause, and Save does
        /// not set it from the returned key.
        /// </summary>
        public int pid;
        /// <summary>
        /// Written as a plain number; Fill reads 1 here as the finished flag when it builds the
        /// status column.
        /// </summary>
        public int zakonczona;
        public int rozpoczeta;
        public int pid_kategori;
        /// <summary>
        /// Taken from uzytkownicy.UserInfo.login when the instance is created, so it records the
        /// user logged in at that moment.
        /// </summary>
        public string login = uzytkownicy.UserInfo.login;
        public int pid_kat_naprawy;
        /// <summary>
        /// Id of the CashRegisterBook entry for this repair; Save and Fill(int) set it, and Update
        /// and Delete pass it on, so it must be loaded before either of those is called.
        /// </summary>
        public int id_ekkr;
        /// <summary>
        /// Written to and read from the id_serwisu column.
        /// </summary>
        public int id_sewisu;
        public string nowy_sn;
        public int pid_homologacji;
        public string program_glowny_s_w;
        public string program_glowny_n_w;
        public string program_interfejsu_s_w;
        public string program_interfejsu_n_w;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null, which concatenates as an empty literal ''.
        /// </summary>
        internal static string SqlText(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>
        /// Lists the repairs of the position in pid_pr_poz, which must be set first. Status is RZ
        /// when both flags are 1, R when only rozpoczeta is 1, Z when only zakonczona is 1, else
        /// empty. Rows whose pid_naprawy has no match in uslugi_serwisowe are dropped by the join.
        /// </summary>
        public DataTable Fill()
        {
            return MainForm.db.GetDTFromDB("SELECT opis_uszkodzenia, pr_naprawy.pid, data_zakonczenia, uslugi_serwisowe.nazwa AS usluga_serwisowa, pid_kat_naprawy, pid_pr_poz, " +
                "CASE WHEN rozpoczeta = 1 AND zakonczona = 1 THEN 'RZ' WHEN rozpoczeta = 1 THEN 'R' WHEN zakonczona = 1 THEN 'Z' ELSE '' END AS status FROM pr_naprawy, uslugi_serwisowe WHERE pr_naprawy.pid_naprawy = uslugi_serwisowe.pid AND pid_pr_poz = " + pid_pr_poz + " ORDER BY pid");
        }
        /// <summary>
        /// The parameter is matched against pid_pr_poz, so it takes a position id, not a repair
        /// pid.
        /// </summary>
        public DataTable FillAll(int pid)
        {
            return MainForm.db.GetDTFromDB(string.Format("SELECT * FROM pr_naprawy WHERE pid_pr_poz = {0} ORDER BY pid", pid));
        }
        /// <summary>
        /// Rows[0] throws when no row has this pid, and the int cast throws when id_ekkr is null.
        /// Only id_ekkr is copied into the instance; the other fields stay as they were.
        /// </summary>
        public DataRow Fill(int pid)
        {
            DataRow ret = MainForm.db.GetDTFromDB("SELECT * FROM pr_naprawy WHERE pid = " + pid).Rows[0];
            id_ekkr = (int)ret["id_ekkr"];
            return ret;
        }
        /// <summary>
        /// Returns the new pid, or 0 when anything inside the try throws. The MAC change runs
        /// before the try, so a failure there reaches the caller. Every branch takes the first ten
        /// characters of data_zakonczenia, so a null or shorter value throws and gives 0.
        /// </summary>
        public int Save(string sn1, string sn2, int idHomologacji, string nip, string mac)
        {
            //zapisanie mac do kartyKonfig
            if (!string.IsNullOrEmpty(mac))
                new kartyKonfig().ZmienMAC(sn1, mac);

            try
            {
                // Value 3 takes one of two paths chosen by pid_wymiany; 26 writes a fixed text;
                // any other value writes one entry with opis_naprawy2.
                if (pid_naprawy == 3)
                {
                    // For 281 or 283 a single entry is written with the last two flags false and
                    // true, built from opis_wymiany, nr_modulu and opis_naprawy2, and no
                    // kartyKonfig change follows.
                    if (pid_wymiany == 281 || pid_wymiany == 283)
                    {
                        id_ekkr = (int)new CashRegisterBook().SaveToCashRegister(sn1, data_zakonczenia.Substring(0, 10),
                           string.Format("{0} Nr modułu: {1} {2}", opis_wymiany, nr_modulu, opis_naprawy2),
                           false, true, login);
                    }
                    else
                    {
                        // This text goes into the first of two entries. Only the id of the second
                        // entry, the repair one, is kept in id_ekkr, so later Update and Delete
                        // calls touch only that entry.
                        string opisWymiany = string.Format("Wymiana modyłu fiskalnego z powodu: {0} Stary moduł: {1}, nowy moduł: {2}", opis_wymiany, nr_modulu, nr_nowy_modulu);
                        // With 2 the first entry is still written, but with an empty description.
                        if (pid_wymiany == 2)
                            opisWymiany = "";
                        //zapisanie do ekkr informacji o wymianie
                        new CashRegisterBook().SaveToCashRegister(sn1, data_zakonczenia.Substring(0, 10),
                        opisWymiany,
                        true, false, login);

                        //zapisanie do ekkr informacji o naprawie
                        id_ekkr = (int)new CashRegisterBook().SaveToCashRegister(sn1, data_zakonczenia.Substring(0, 10),
                         opis_naprawy2,
                         false, false, login);
                        // zapisanie zmiany MF DO KartyKonfig
                        new kartyKonfig().ZmienMFzNaprawy(sn1, nr_modulu, nr_nowy_modulu);
                        //zapisujemy zmianę numeru modułu i NIP w strona3
                        if (nr_nowy_modulu != nr_modulu)
                            new CashRegisterBook().ZapisDoEkkrStrona3(sn1, nr_modulu, nr_nowy_modulu, nip);

                        // zapisanie homologacji do KartyKonfig
                        if (idHomologacji > 0)
                        {
                            // Runs only for a positive id; 0 or a negative id leaves the stored
                            // value untouched.
                            new kartyKonfig().ZmienHomologacje(sn1, idHomologacji);
                        }
                        //zmiana S/N na karcie
                        if (!string.IsNullOrEmpty(sn2) && sn1 != sn2)
                        {
                            // Runs last in this branch, so every earlier call gets the old sn1. It
                            // is skipped when sn2 is empty or equal to sn1.
                            new classes.kartyKonfig().ZmienSN(sn1, sn2);
                        }

                    }
                }
                else if (pid_naprawy == 26)
                {
                    // Fixed text, with the last two flags true and false, the same pair used for
                    // the first entry in the two-entry path.
                    id_ekkr = (int)new CashRegisterBook().SaveToCashRegister(sn1, data_zakonczenia.Substring(0, 10), "Wymontowanie modułu fiskalnego", true, false, login);
                }
                else
                {
                    id_ekkr = (int)new CashRegisterBook().SaveToCashRegister(sn1, data_zakonczenia.Substring(0, 10),
                            opis_naprawy2,
                            false, false, login);
                }


                // opis_naprawy1 and opis_naprawy2 have their quotes removed instead of doubled, so
                // a'b is stored as ab, and a null value throws here. The other strings pass
                // through SqlText, and RETURNING pid hands back the key of the inserted row.
                int pidNap = (int)MainForm.db.GetValueSQL("INSERT INTO pr_naprawy (pid_uszkodzenia,pid_naprawy," +
                  "pid_wymiany,pid_kategori,opis_uszkodzenia,opis_naprawy1," +
                  "opis_naprawy2,opis_wymiany," +
                  "nr_modulu,nr_nowy_modulu,data_zakonczenia,zakonczona,rozpoczeta,login,pid_kat_naprawy,pid_pr_poz, " +
                  "id_ekkr,id_serwisu,nowy_sn,pid_homologacji," +
                  "program_glowny_s_w,program_glowny_n_w,program_interfejsu_s_w,program_interfejsu_n_w" +
                  ") " +
                  "VALUES(" + pid_uszkodzenia + "," + pid_naprawy + "," + pid_wymiany + "," + pid_kategori + ",'" + SqlText(opis_uszkodzenia) + "'," +
                  "'" + opis_naprawy1.Replace("'", "") + "','" + opis_naprawy2.Replace("'", "") + "'," + "'" + SqlText(opis_wymiany) + "'," +
                  "'" + SqlText(nr_modulu) + "','" + SqlText(nr_nowy_modulu) + "','" + SqlText(data_zakonczenia) + "'," + zakonczona + "," + rozpoczeta + ",'" + SqlText(login) + "',"
                  + pid_kat_naprawy + "," + pid_pr_poz + "," + id_ekkr + "," + id_sewisu + ",'" + SqlText(nowy_sn) + "'," + pid_homologacji + ","
                  + string.Format("'{0}',", SqlText(program_glowny_s_w))
                  + string.Format("'{0}',", SqlText(program_glowny_n_w))
                  + string.Format("'{0}',", SqlText(program_interfejsu_s_w))
                  + string.Format("'{0}'", SqlText(program_interfejsu_n_w))
                  + ") RETURNING pid");
                return pidNap;
            }
            catch
            {
                // Entries and card changes made earlier in this call are not undone here.
                return 0;
            }
        }
        /// <summary>
        /// Rewrites every column except pid_pr_poz and id_ekkr for the row in pid, then updates the
        /// linked entry with opis_naprawy2. There is no try block, so failures reach the caller.
        /// </summary>
        public void Update()
        {
            MainForm.db.SQLCmd("UPDATE pr_naprawy SET pid_uszkodzenia = " + pid_uszkodzenia + ",pid_naprawy = " + pid_naprawy + ",pid_wymiany = " + pid_wymiany + "," +
                "pid_kategori = " + pid_kategori + ",opis_uszkodzenia = '" + SqlText(opis_uszkodzenia) + "',opis_naprawy1 = '" + opis_naprawy1.Replace("'", "") + "'," +
                "opis_naprawy2 = '" + opis_naprawy2.Replace("'", "") + "',opis_wymiany = '" + SqlText(opis_wymiany) + "',nr_modulu = '" + SqlText(nr_modulu) + "'," +
                "nr_nowy_modulu = '" + SqlText(nr_nowy_modulu) + "',data_zakonczenia = '" + SqlText(data_zakonczenia) + "'," +
                "zakonczona = " + zakonczona + ",rozpoczeta = " + rozpoczeta + ",pid_kat_naprawy = " + pid_kat_naprawy + ",login = '" + SqlText(login) + "',id_serwisu = " + id_sewisu +
                ",nowy_sn = '" + SqlText(nowy_sn) + "',pid_homologacji = " + pid_homologacji +
                 string.Format(",program_glowny_s_w = '{0}'", SqlText(program_glowny_s_w)) +
                 string.Format(",program_glowny_n_w = '{0}'", SqlText(program_glowny_n_w)) +
                 string.Format(",program_interfejsu_s_w = '{0}'", SqlText(program_interfejsu_s_w)) +
                 string.Format(",program_interfejsu_n_w = '{0}'", SqlText(program_interfejsu_n_w)) +
                 " WHERE pid = " + pid);
            //aktualizacja ekkr
            new CashRegisterBook().ModifikujEKKR(id_ekkr, opis_naprawy2);
        }
        /// <summary>
        /// Also removes the category rows linked through naprawy_kategorie.pid_naprawy, then the
        /// entry in id_ekkr; both pid and id_ekkr must be set.
        /// </summary>
        public void Delete()
        {
            MainForm.db.SQLCmd("DELETE FROM pr_naprawy WHERE pid = " + pid);
            MainForm.db.SQLCmd("DELETE FROM naprawy_kategorie WHERE pid_naprawy = " + pid);

            //usunęcie z ekkr
            new CashRegisterBook().UsunEKKR(id_ekkr);

        }
        /// <summary>
        /// Delegates to czesci.FillForOnePosPR with the position id.
        /// </summary>
        public DataTable DajJedenPN(int pidPozPR)
        {
            czesci cz = new czesci();
            return cz.FillForOnePosPR(pidPozPR);
        }
        /// <summary>
        /// Prints one repair protocol for the grid row. The isz2 connection is opened only for the
        /// name lookup and is closed in finally; all other errors are swallowed by the inner catch,
        /// so nothing is printed and nothing is shown.
        /// </summary>
        public void DrukujJednoPN(dokument dokZrodl, DataGridViewRow drPRPoz)
        {
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));
            try
            {
                #region proba drukowania protokolu
                try
                {
                    int typ = (int)drPRPoz.Cells["clTyp"].Value;
                    // Type 2 gives "gwarancja"; any other type gives "pogwarancyjna".
                    string rodzaj = typ == 2 ? "gwarancja" : "pogwarancyjna";
                    classes.naprawy n = new naprawy();
                    int pidPRPOZ = (int)drPRPoz.Cells["pid"].Value;

                    // A position that is not saved yet has pid 0, so there are no repair rows to
                    // read.
                    if (pidPRPOZ == 0)
                    {
                        MessageBox.Show("Zapisz protokół");
                        return;
                    }

                    // The first row flagged rozpoczeta and the first flagged zakonczona are used;
                    // if either is missing, [0] throws and printing stops silently. FillAll runs
                    // three separate queries here.
                    DataRow drRozpoczeta = n.FillAll(pidPRPOZ).Select("rozpoczeta = 1")[0];
                    DataRow drZakonczona = n.FillAll(pidPRPOZ).Select("zakonczona = 1")[0];

                    // Both dates come from the data_zakonczenia column of the chosen rows, so a
                    // null value there makes the cast throw.
                    DateTime rozpoczeta = (DateTime)drRozpoczeta["data_zakonczenia"];
                    DateTime zakonczona = (DateTime)drZakonczona["data_zakonczenia"];
                    DataTable dtNaprawy = n.FillAll(pidPRPOZ);

                    string opisUszkodzenia = "", opisNaprawy = "", nrModulu = "", nrNowyModulu = "";

                    // Keeps the first non-empty fault text and the last non-empty old and new
                    // module numbers. It joins every opis_naprawy2 with newlines, empty ones
                    // included, e.g. rows A and B give "A\nB".
                    foreach (DataRow dr in dtNaprawy.Rows)
                    {
                        if (opisUszkodzenia == "")
                            opisUszkodzenia = dr["opis_uszkodzenia"].ToString();
                        if (opisNaprawy != "")
                            opisNaprawy += "\n";
                        opisNaprawy += dr["opis_naprawy2"];
                        if (dr["nr_modulu"].ToString() != "")
                            nrModulu = dr["nr_modulu"].ToString();
                        if (dr["nr_nowy_modulu"].ToString() != "")
                            nrNowyModulu = dr["nr_nowy_modulu"].ToString();
                    }
                    string zakonczyl;
                    try
                    {
                        // Turns the login of the finishing row into first and last name through
                        // isz2; any failure falls back to the raw login.
                        zakonczyl = MainForm.isz2.GetValueSQL("SELECT imie || ' ' || nazwisko FROM uzytkownicy_wewnetrzni, uzytkownicy WHERE uzytkownicy_wewnetrzni.idu = uzytkownicy.idu AND login = '" + SqlText(drZakonczona["login"].ToString()) + "'").ToString();
                    }
                    catch
                    {
                        zakonczyl = drZakonczona["login"].ToString();
                    }
                    // The service address always comes from serwisy row 1; the client comes from
                    // the document's id_klienta.
                    DataRow drSerweis = MainForm.db.GetDTFromDB(string.Format("SELECT * FROM serwisy WHERE id = {0}", 1)).Rows[0];
                    DataRow drKlienci = MainForm.db.GetDTFromDB(string.Format("SELECT * FROM klienci WHERE id = {0}", dokZrodl.id_klienta)).Rows[0];

                    Raport r = new Raport();
                    // The dictionary keys are the field names that PrintExtraDoc receives for the
                    // prna document type.
                    r.PrintExtraDoc((int)drPRPoz.Cells["pid"].Value, dokument.DocumentType.prna, dokZrodl, new Dictionary<string, string>() { { "rodzaj", rodzaj },
                        {"nazwa",  drPRPoz.Cells["clNazwa"].Value.ToString()},
                        {"sn",  drPRPoz.Cells["clSN"].Value.ToString()},
                        {"usterka",opisUszkodzenia},
                        {"naprawa",opisNaprawy},
                        {"rozpoczeta",rozpoczeta.ToShortDateString()},
                        {"zakonczona",zakonczona.ToShortDateString()},
                        {"login",zakonczyl},
                        {"nr_modulu",nrModulu},
                        {"nr_nowy_modulu",nrNowyModulu},
                        {"adres",drSerweis["adres"].ToString()},
                        {"kod",drSerweis["kod"].ToString()},
                        {"miasto",drSerweis["miasto"].ToString()},
                        {"zlecil1",drKlienci["nazwa"].ToString()},
                        {"zlecil2",drKlienci["kod"].ToString() + " " + drKlienci["miasto"].ToString()}
                    });
                }
                catch
                {
                }

                #endregion
            }
            finally
            {
                MainForm.isz2.CloseConnectionDB();
            }
        }

        /// <summary>
        /// Reads an id from column nazwaPid of row j, looks up its nazwa in nazwaTabeli and adds
        /// nazwaPola plus that name as a new row in dt's text column. Ids of zero or less and any
        /// lookup error add nothing.
        /// </summary>
        private void ZrobWpisNaPid(string nazwaPola, string nazwaPid, string nazwaTabeli, DataTable dt, DataTable dtNaprawy, int j)
        {
            int pid = (int)dtNaprawy.Rows[j][nazwaPid];
            if (pid > 0)
            {
                try
                {
                    DataRow drGetNazwa = MainForm.db.GetDTFromDB("SELECT nazwa FROM " + nazwaTabeli + " WHERE pid = " + pid).Rows[0];
                    DataRow dr = dt.NewRow();
                    dr["text"] = nazwaPola + drGetNazwa["nazwa"];
                    dt.Rows.Add(dr);
                }
                catch { }
            }
        }
        /// <summary>
        /// Adds nazwaPola plus the column value to dt; DBNull turns into an empty string and is
        /// skipped.
        /// </summary>
        private void ZrobWpisOpisu(string nazwaPola, string nazwaKolumny, DataTable dt, DataTable dtNaprawy, int j)
        {
            string value = dtNaprawy.Rows[j][nazwaKolumny].ToString();
            if (value != "")
            {
                DataRow dr = dt.NewRow();
                dr["text"] = nazwaPola + value;
                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Null or empty strings add no row; dt must have a text column.
        /// </summary>
        private void ZrobWpis(string s, DataTable dt)
        {
            if (string.IsNullOrEmpty(s)) return;
            DataRow dr = dt.NewRow();
            dr["text"] = s;
            dt.Rows.Add(dr);
        }
        /// <summary>
        /// Any exception, including a failed query or a null result, yields an empty string.
        /// </summary>
        public string DajOpisKodu(int pid, string table)
        {
            try
            {
                return MainForm.db.GetValueSQL("SELECT nazwa FROM " + table + " WHERE pid = " + pid).ToString();
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// The parameter is a repair pid, matched against naprawy_kategorie.pid_naprawy.
        /// </summary>
        public DataTable DajKategorie(int pid)
        {
            return MainForm.db.GetDTFromDB(string.Format("SELECT * FROM naprawy_kategorie WHERE pid_naprawy = {0}", pid));
        }
        /// <summary>
        /// Everything matches neither enrichment branch in DajNaprawyOdDo, so its rows keep empty
        /// device columns and del 0.
        /// </summary>
        public enum NaprawyCzego { urzadzen, podzespoly, Everything };
        /// <summary>
        /// Raport z napraw za okres
        /// </summary>
        /// <param name="dt1">Data od</param>
        /// <param name="dt2">Data do</param>
        /// <param name="nip">Klienta</param>
        /// <param name="sn">SN urządzenia lub podzespołu</param>
        /// <param name="mf">Numer modułu fiskalnego</param>
        /// <param name="nazwa">Nazwa produktu</param>
        /// <param name="co">Naprawy urządzeń, podzespołów lub wszystkie</param>
        /// <returns></returns>
        public DataTable DajNaprawyOdDo(DateTime dt1, DateTime dt2, string nip, string sn, string mf, string nazwa, NaprawyCzego co)
        {
            // Two more connections are opened, njpg2 for device data and db2 for installation
            // dates; both are closed in finally.
            MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg"));
            Database db2 = new Database();
            db2.OpenDB(Database.GetConnectionStrXeon("RabSerw"));

            try
            {
                string data1 = dt1.ToString("yyyy-MM-dd");
                string data2 = dt2.ToString("yyyy-MM-dd");
                string warunek = "";
                // A null filter value is not equal to "" and becomes an empty literal, e.g.
                // klienci.nip = '', which matches only empty values.
                if (nip != "") warunek += string.Format(" AND klienci.nip = '{0}'", SqlText(nip));
                if (sn != "") warunek += string.Format(" AND pr_poz.sn = '{0}'", SqlText(sn));
                if (mf != "") warunek += string.Format(" AND (pr_naprawy.nr_modulu = '{0}' OR pr_naprawy.nr_nowy_modulu = '{0}')", SqlText(mf));
                if (nazwa != "") warunek += string.Format(" AND pr_poz.nazwa ILIKE '%{0}%'", SqlText(nazwa));
                // Placeholder columns that the loops below overwrite; data_instalacji is added
                // separately in the query.
                string items = ", '' AS nazwa_urzadzenia, '' AS sn_urzadzenia, '' AS data_produkcji ";

                // klienci is joined twice, once as the client and once under the alias platnicy as
                // the payer. Repairs missing any joined row are dropped, and kategoria and czesci
                // stay empty.
                DataTable dt = MainForm.db.GetDTFromDB(string.Format("SELECT (pr.nr || '/' || serwisy.skrot) AS nr, pr.data, opis_uszkodzenia, opis_naprawy1, opis_naprawy2, program_glowny_s_w,program_glowny_n_w,program_interfejsu_s_w,program_interfejsu_n_w,nr_modulu, nr_nowy_modulu, data_zakonczenia, rozpoczeta, zakonczona, pr_naprawy.login, pr_poz.sn, pr_poz.nazwa, pr_poz.kod_wyrobu, pr_poz.index, pr_poz.ilosc, pr.nr_sap, klienci.nazwa, klienci.nip, klienci.kunnr, klienci.miasto, klienci.ulica, platnicy.nazwa AS nazwa2, platnicy.nip AS nip2, platnicy.kunnr AS kunnr2, platnicy.miasto AS miasto2, platnicy.ulica AS ulica2, inne.inne, typy.typ, '' AS kategoria, '' AS czesci, serwisy.skrot, uslugi_serwisowe.nazwa AS usluga, pr_naprawy.pid, pr.pid AS p, 0 AS del " + items + ",'' AS data_instalacji FROM pr_naprawy, pr_poz, pr, klienci, klienci platnicy, inne, typy, serwisy, uslugi_serwisowe WHERE pr_naprawy.pid_pr_poz = pr_poz.pid AND pr_poz.id_dok = pr.id AND pr.id_klienta = klienci.id AND pr.id_platnika = platnicy.id AND pr_poz.inne = inne.id AND pr_poz.typ = typy.id AND pr.data >= '{0}' AND pr.data <= '{1}' AND serwisy.id = pr_naprawy.id_serwisu AND uslugi_serwisowe.pid = pr_naprawy.pid_naprawy" + warunek, data1, data2));
                if (co == NaprawyCzego.urzadzen)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        try
                        {
                            // The repair serial is matched against urzadzenia.nr_urz. The
                            // installation date is searched with leading zeros removed, e.g.
                            // 000123 becomes 123, and cut to ten characters. A failure after the
                            // first fields are set still marks the row with del 1.
                            DataRow drUrz = MainForm.njpg2.GetDTFromDB(string.Format("SELECT * FROM urzadzenia INNER JOIN wyroby ON wyroby.kod_wyr = urzadzenia.kod_wyr WHERE nr_urz = '{0}'", SqlText(dr["sn"].ToString()))).Rows[0];
                            dr["nazwa_urzadzenia"] = drUrz["nazwa_wyr"];
                            dr["sn_urzadzenia"] = drUrz["nr_urz"];
                            dr["data_produkcji"] = Convert.ToDateTime(drUrz["data_prod"]).ToShortDateString();
                            dr["data_instalacji"] = db2.GetValueSQL("SELECT data FROM rab_serw WHERE sn_sap = '" + SqlText(dr["sn"].ToString().TrimStart('0')) + "'").ToString().Substring(0, 10);
                        }
                        catch { dr["del"] = 1; }
                    }
                }
                if (co == NaprawyCzego.podzespoly)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        try
                        {
                            // The serial is matched against podzespoly.nr_podz and the parent
                            // device's data is copied; no installation date is looked up here.
                            DataRow drPodz = MainForm.njpg2.GetDTFromDB(string.Format("SELECT * FROM podzespoly INNER JOIN urzadzenia ON urzadzenia.id_urz = podzespoly.id_urz INNER JOIN wyroby ON wyroby.kod_wyr = urzadzenia.kod_wyr WHERE podzespoly.nr_podz = '{0}'", SqlText(dr["sn"].ToString()))).Rows[0];
                            dr["nazwa_urzadzenia"] = drPodz["nazwa_wyr"];
                            dr["sn_urzadzenia"] = drPodz["nr_urz"];
                            dr["data_produkcji"] = Convert.ToDateTime(drPodz["data_prod"]).ToShortDateString();
                        }
                        catch { dr["del"] = 1; }
                    }
                }
                return dt;
            }
            finally
            {
                db2.CloseConnectionDB();

                MainForm.njpg2.CloseConnectionDB();
            }

        }
        /// <summary>
        /// Returns approval rows for the product code taken from the serial, or null on any error.
        /// The caller gets columns id_zatw and zatwierdzenie from the first source, but only
        /// zatwierdzenie from the fallback.
        /// </summary>
        public DataTable DajHomologacje(string sn, string mf)
        {
            try
            {
                sn = system.GetEAN12(sn);
                // Reads five characters from index 6 of the converted serial, e.g. 123456012347
                // gives 01234, i.e. 1234.
                int kodWyr = Convert.ToInt32(sn.Substring(6, 5));
                Database dbP = new Database();
                dbP.OpenDB(Database.GetConnectionStr("produkcja"));
                DataTable dt = dbP.GetDTFromDB("SELECT decyzje.id AS id_zatw, (nr || '/' || data || '/' || prefiks) AS zatwierdzenie FROM decyzje INNER JOIN kody_decyzje ON kody_decyzje.id_grupy_dec=decyzje.id_grupy_dec " +
                    string.Format("WHERE kod_wyr={0}", kodWyr));
                dbP.CloseConnectionDB();
                // Returned only when the produkcja database has rows; otherwise the nj_pg query
                // below runs.
                if (dt.Rows.Count > 0)
                    return dt;
                Database db = new Database();
                db.OpenDB(Database.GetConnectionStr("nj_pg"));
                // UNION merges the product's own value with linked approvals and removes
                // duplicates.
                dt = db.GetDTFromDB(string.Format("SELECT zatwierdzenie FROM wyroby WHERE kod_wyr={0} ", kodWyr) +
                $"UNION SELECT zatwierdzenie FROM zatwierdzenia INNER JOIN zatw_kody_wyr ON zatw_kody_wyr.id_zatw=zatwierdzenia.id_zatw " +
                $"WHERE kod_wyr={kodWyr}");
                db.CloseConnectionDB();
                return dt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Category path of up to three levels: pid_kat1 is the root and pid_kat3 the deepest;
        /// ip_kat joins the lp values with dots, e.g. 2.1.3. In DajPidKategori the three int fields
        /// of the input hold lp values, not pids.
        /// </summary>
        public class Kategoria
        {
            public int pid_kat1;
            public int pid_kat2;
            public int pid_kat3;
            public string ip_kat;
        }

        public class Kategorie
        {
            /// <summary>
            /// Builds the menu tree under pidRodzica by recursion, keeping only categories linked
            /// through kody_kategorie to a kasy row whose maska ILIKE-matches the name of product
            /// kodWyrobu. Every item, parents included, gets Click and carries its pid in Tag.
            /// </summary>
            public void FillMenus(Menu.MenuItemCollection mItems, int pidRodzica, EventHandler Click, int kodWyrobu)
            {
                DataTable dt = MainForm.db.GetDTFromDB(string.Format("SELECT DISTINCT kat_napraw.nazwa, kat_napraw.pid FROM kat_napraw, kody_kategorie, kasy, wyroby WHERE kat_napraw.pid = kody_kategorie.pid_kategori AND kody_kategorie.pid_kasy = kasy.pid AND wyroby.nazwa ILIKE kasy.maska AND wyroby.kod_wyr = {0} AND kat_napraw.pid_rodzica = {1} ORDER BY kat_napraw.pid", kodWyrobu, pidRodzica));
                if (dt == null || dt.Rows.Count == 0) return;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MenuItem mItem = new MenuItem(dt.Rows[i]["nazwa"].ToString());
                    mItem.Tag = dt.Rows[i]["pid"];
                    mItem.Click += Click;
                    mItems.Add(mItem);
                    FillMenus(mItem.MenuItems, (int)mItem.Tag, Click, kodWyrobu);
                }
            }
            /// <summary>
            /// Code 0 returns false without a query; otherwise it checks for at least one root
            /// category (pid_rodzica 0) allowed for the product.
            /// </summary>
            public bool JestKategoria(int kodWyrobu)
            {
                if (kodWyrobu == 0) return false;
                DataTable dt = MainForm.db.GetDTFromDB(string.Format("SELECT DISTINCT kat_napraw.nazwa, kat_napraw.pid FROM kat_napraw, kody_kategorie, kasy, wyroby WHERE kat_napraw.pid = kody_kategorie.pid_kategori AND kody_kategorie.pid_kasy = kasy.pid AND wyroby.nazwa ILIKE kasy.maska AND wyroby.kod_wyr = {0} AND kat_napraw.pid_rodzica = 0 ORDER BY kat_napraw.pid", kodWyrobu));
                return dt.Rows.Count > 0;
            }
            /// <summary>
            /// Same recursion as above but without the product filter, so the whole kat_napraw tree
            /// is added.
            /// </summary>
            public void FillMenus(ToolStripItemCollection mItems, int pidRodzica, EventHandler Click)
            {
                DataTable dt = MainForm.db.GetDTFromDB(string.Format("SELECT DISTINCT kat_napraw.nazwa, kat_napraw.pid FROM kat_napraw WHERE kat_napraw.pid_rodzica = {0} ORDER BY kat_napraw.pid", pidRodzica));
                if (dt == null || dt.Rows.Count == 0) return;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ToolStripMenuItem mItem = new ToolStripMenuItem(dt.Rows[i]["nazwa"].ToString());
                    mItem.Tag = dt.Rows[i]["pid"];
                    mItem.Click += Click;
                    mItems.Add(mItem);
                    FillMenus(mItem.DropDownItems, (int)mItem.Tag, Click);
                }
            }
            /// <summary>
            /// Places the category by its depth. A root fills pid_kat1, a child fills pid_kat2 and
            /// its parent, and a grandchild fills all three levels, e.g. lp 3 under 1 under 2 gives
            /// 2.1.3. Only two ancestors are read, and a missing row makes Rows[0] throw.
            /// </summary>
            public Kategoria DajKategorie(int pid)
            {
                Kategoria ret = new Kategoria();
                DataRow drNapKat = MainForm.db.GetDTFromDB("SELECT * FROM kat_napraw WHERE pid = " + pid).Rows[0];
                if ((int)drNapKat["pid_rodzica"] > 0)
                {
                    DataRow drNapKat1 = MainForm.db.GetDTFromDB("SELECT * FROM kat_napraw WHERE pid = " + drNapKat["pid_rodzica"]).Rows[0];
                    if ((int)drNapKat1["pid_rodzica"] > 0)
                    {
                        DataRow drNapKat2 = MainForm.db.GetDTFromDB("SELECT * FROM kat_napraw WHERE pid = " + drNapKat1["pid_rodzica"]).Rows[0];
                        ret.pid_kat3 = pid;
                        ret.pid_kat2 = (int)drNapKat1["pid"];
                        ret.pid_kat1 = (int)drNapKat2["pid"];
                        ret.ip_kat = drNapKat2["lp"].ToString().Trim() + "." + drNapKat1["lp"].ToString().Trim() + "." + drNapKat["lp"].ToString().Trim();
                    }
                    else
                    {
                        ret.pid_kat3 = 0;
                        ret.pid_kat2 = pid;
                        ret.pid_kat1 = (int)drNapKat1["pid"];
                        ret.ip_kat = drNapKat1["lp"].ToString().Trim() + "." + drNapKat["lp"].ToString().Trim();
                    }
                }
                else
                {
                    ret.pid_kat3 = 0;
                    ret.pid_kat2 = 0;
                    ret.pid_kat1 = pid;
                    ret.ip_kat = drNapKat["lp"].ToString().Trim();
                }

                return ret;
            }
            /// <summary>
            /// Resolves the lp values level by level, each under the pid found one level up. If a
            /// lookup fails, that level and the ones after it stay 0, and the partial result is
            /// returned.
            /// </summary>
            public Kategoria DajPidKategori(Kategoria katLp)
            {
                Kategoria ret = new Kategoria();
                try
                {
                    ret.pid_kat1 = (int)MainForm.db.GetValueSQL("SELECT pid FROM kat_napraw WHERE pid_rodzica = 0 AND lp = " + katLp.pid_kat1);
                    ret.pid_kat2 = (int)MainForm.db.GetValueSQL(string.Format("SELECT pid FROM kat_napraw WHERE pid_rodzica = {0} AND lp = {1}", ret.pid_kat1, katLp.pid_kat2));
                    ret.pid_kat3 = (int)MainForm.db.GetValueSQL(string.Format("SELECT pid FROM kat_napraw WHERE pid_rodzica = {0} AND lp = {1}", ret.pid_kat2, katLp.pid_kat3));

                    return ret;
                }
                catch
                {
                    return ret;
                }
            }
            /// <summary>
            /// Each saved category row becomes a grid row with a dotted lp path built only from the
            /// levels above 0. The trailing empty row with zero pids is added every time, even when
            /// pidNaprawy is 0 or less.
            /// </summary>
            public void Fill(int pidNaprawy, DataGridView dg)
            {
                if (pidNaprawy > 0)
                {
                    DataTable dt = MainForm.db.GetDTFromDB(string.Format("SELECT pid_kat1, pid_kat2, pid_kat3, pid FROM naprawy_kategorie WHERE pid_naprawy = {0} ORDER BY pid", pidNaprawy));
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string ip_kat = "";
                        if ((int)dt.Rows[i]["pid_kat1"] > 0)
                        {
                            ip_kat = MainForm.db.GetValueSQL("SELECT lp FROM kat_napraw WHERE pid = " + dt.Rows[i]["pid_kat1"]).ToString().Trim();
                        }
                        if ((int)dt.Rows[i]["pid_kat2"] > 0)
                        {
                            ip_kat += "." + MainForm.db.GetValueSQL("SELECT lp FROM kat_napraw WHERE pid = " + dt.Rows[i]["pid_kat2"]).ToString().Trim();
                        }
                        if ((int)dt.Rows[i]["pid_kat3"] > 0)
                        {
                            ip_kat += "." + MainForm.db.GetValueSQL("SELECT lp FROM kat_napraw WHERE pid = " + dt.Rows[i]["pid_kat3"]).ToString().Trim();
                        }
                        dg.Rows.Add(Properties.Resources.plus, ip_kat, dt.Rows[i]["pid_kat1"], dt.Rows[i]["pid_kat2"], dt.Rows[i]["pid_kat3"], Properties.Resources.minus, dt.Rows[i]["pid"]);
                    }
                }
                dg.Rows.Add(Properties.Resources.plus, "", 0, 0, 0, Properties.Resources.minus_szary, 0); // images, not 0: Mono sets the values after RowsAdded
            }
            public void Save(int pidNaprawy, DataGridView dg)
            {
                // Replaces the whole set: all old rows are deleted, then each grid row with a
                // non-empty ip_kat is inserted again, so the empty trailing row is skipped and the
                // rows get new pids.
                MainForm.db.SQLCmd("DELETE FROM naprawy_kategorie WHERE pid_naprawy = " + pidNaprawy);
                for (int i = 0; i < dg.Rows.Count; i++)
                {
                    if (dg.Rows[i].Cells["ip_kat"].Value.ToString() == "") continue;
                    MainForm.db.SQLCmd(string.Format("INSERT INTO naprawy_kategorie (pid_naprawy, pid_kat1, pid_kat2, pid_kat3) VALUES({0},{1},{2},{3})", pidNaprawy, dg.Rows[i].Cells["pid_kat1"].Value, dg.Rows[i].Cells["pid_kat2"].Value, dg.Rows[i].Cells["pid_kat3"].Value));
                }
            }
            /// <summary>
            /// Deletes one category row by its own pid, unlike naprawy.Delete, which deletes by
            /// repair pid.
            /// </summary>
            public void Delete(int pid)
            {
                MainForm.db.SQLCmd("DELETE FROM naprawy_kategorie WHERE pid = " + pid);
            }
        }
    }

}

namespace servis.classes
{
    /// <summary>
    /// dt holds the image rows to store for one RMA or protocol position; Save writes them, and
    /// Fill reads them back.
    /// </summary>
    public class obrazek
    {
        /// <summary>
        /// Runs on its own connection inside a transaction. A positive pidPozRMA selects the rows
        /// to replace; otherwise idPrPoz does, and the inserted rows then carry -1 as pid_poz_rma.
        /// </summary>
        public void Save(int pidPozRMA, int idPrPoz)
        {
            Database db = new Database();
            db.OpenDB();
            db.BeginTransaction();
            //usunięcie rekordów
            if (pidPozRMA > 0)
            {
                db.SQLCmd("DELETE FROM rma_jpg WHERE pid_poz_rma = " + pidPozRMA);
            }
            else
            {
                db.SQLCmd("DELETE FROM rma_jpg WHERE id_pr_poz = " + idPrPoz);
                pidPozRMA = -1;
            }
            //wstawienie dodanych obrazków
            foreach (DataRow dr in dt.Rows)
            {
                // dt must have nazwa, ext, dir and guid columns; every row is inserted with both
                // keys.
                db.SQLCmd((string.Format("INSERT INTO rma_jpg (pid_poz_rma, nazwa, ext, dir, guid, id_pr_poz) VALUES(" + "{0}" + ",'{1}','{2}','{3}','{4}', {5})",
                    pidPozRMA, naprawy.SqlText(dr["nazwa"].ToString()), naprawy.SqlText(dr["ext"].ToString()), naprawy.SqlText(dr["dir"].ToString()), naprawy.SqlText(dr["guid"].ToString()), idPrPoz)));
            }
            db.EndTransaction();
            db.CloseConnectionDB();
        }

        public void Delete(int pid)
        {
            // Runs on the shared MainForm connection, outside the transaction that Save uses.
            MainForm.db.SQLCmd("DELETE FROM rma_jpg WHERE pid = " + pid);
        }

        /// <summary>
        /// Starts empty with no columns, so the caller must fill it, for example from Fill, before
        /// calling Save.
        /// </summary>
        public DataTable dt = new DataTable();

        /// <summary>
        /// A positive pidPozRMA takes precedence over idPrPoz.
        /// </summary>
        public DataTable Fill(int pidPozRMA, int idPrPoz)
        {
            if (pidPozRMA > 0)
            {
                return MainForm.db.GetDTFromDB("SELECT * FROM rma_jpg WHERE pid_poz_rma = " + pidPozRMA);
            }
            else
            {
                // An idPrPoz of 0 is replaced by -1, so rows stored with id_pr_poz 0 are not
                // returned.
                if (idPrPoz == 0) idPrPoz = -1;
                return MainForm.db.GetDTFromDB("SELECT * FROM rma_jpg WHERE id_pr_poz = " + idPrPoz);
            }
        }
    }
}
