/*
 * Loads tab-separated text files from the working directory into database tables: products,
 * dealers, and three kinds of document, each stored as a header file followed by its item file.
 * The dealer and document imports share one pattern. They vacuum the table, empty it when kasowac
 * is set, and read the highest stored id so that only newer lines are added. They then skip the
 * header line and parse each line into one reused record object whose Save runs inside a
 * transaction. Each document method imports its header file first and returns before the items if
 * that stage fails. NaprawIdProtokoluWZ re-reads pr.txt to link wz rows to pr rows.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
namespace servis.classes
{
    class access
    {
        /// <summary>
        /// Shared by every instance and every import method. It takes the value of MainForm.db when
        /// the class is first initialised, so a later change to MainForm.db is not seen here.
        /// </summary>
        static Database db = MainForm.db;

        /// <summary>
        /// When true, the dealer and document imports empty their target table before reading the
        /// highest stored id. ImportProducts ignores this flag and always empties wyroby.
        /// </summary>
        public bool kasowac;
        /// <summary>
        /// Progress form supplied by the caller. Each stage bumps its bar pb once and writes a
        /// title to lbTitle and a line count to lbProgres. Setting ProgressBar.Value past Maximum
        /// throws ArgumentOutOfRangeException, so Maximum must allow one step per stage that runs:
        /// one for products, one for dealers, and two for each document method.
        /// </summary>
        progress progress;

        public access(progress progress)
        {
            this.progress = progress;
        }

        /// <summary>
        /// Rebuilds wyroby from towary.txt. The whole table is cleared and every data line is saved
        /// again, with no highest-id filter, so the file must hold the full product list.
        /// </summary>
        public void ImportProducts()
        {
            progress.pb.Value++;
            // PostgreSQL VACUUM FULL rewrites the table to reclaim space. It runs before the load
            // and again after it. VACUUM cannot run inside a transaction block, so these calls
            // must stay outside BeginTransaction/EndTransaction.
            db.SQLCmd("VACUUM FULL wyroby;");
            try
            {
                // Read with code page 1250. A missing or unreadable file lands in the catch below,
                // which only shows a message box naming the file. Nothing is rethrown, so the
                // caller cannot tell that the import failed.
                using (StreamReader sr = new StreamReader("towary.txt", Encoding.GetEncoding(1250)))
                {
                    // The delete runs before BeginTransaction, so if a later line fails to parse,
                    // the table keeps only the lines before it.
                    db.SQLCmd("DELETE FROM wyroby");
                    // The first line is read only to skip it as a header; the loop's ReadLine
                    // overwrites s before s is used.
                    string s = sr.ReadLine();
                    // One wyrob is reused for every line, and each of its fields is assigned anew
                    // before Save.
                    wyrob wyrob = new wyrob();
                    db.BeginTransaction();
                    try
                    {
                    int ile = 0;
                    progress.lbTitle.Text = "wyroby";
                    while ((s = sr.ReadLine()) != null)
                    {
                        ile++;
                        // The label is refreshed only every 100 lines, at ile = 100, 200, 300 and
                        // so on, which keeps repainting cheap.
                        if (ile % 100 == 0)
                            progress.lbProgres.Text = ile.ToString();
                        // Lets the form repaint and handle input during a long load, so input
                        // events, clicks included, are processed here while the transaction is
                        // open.
                        Application.DoEvents();

                        // Columns are 0 id, 1 name, 2 series and 3 the fiskalne flag, which is
                        // true only for the exact text 1. A non-numeric id, or a line with fewer
                        // than four fields, throws and leaves the loop for the outer catch.
                        string[] arr = s.Split('\t');
                        wyrob.id = Convert.ToInt32(arr[0]);
                        wyrob.nazwa = IfNull(arr[1]);
                        wyrob.seria = IfNull(arr[2]);
                        wyrob.fiskalne = arr[3] == "1";

                        wyrob.Save();
                    }
                    }
                    finally
                    {
                        // Runs even when a line throws, so the transaction begun above is closed
                        // before the exception reaches the outer catch.
                        db.EndTransaction();
                    }
                    sr.Close();
                }
                db.SQLCmd("VACUUM FULL wyroby;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("towary.txt\n\n" + ex.Message);
            }
        }

        /// <summary>
        /// Adds dealers from dealer.txt to klienci. Lines whose id is not above the highest stored
        /// id are skipped, so a rerun on a partly imported table only adds the newer dealers. Each
        /// saved dealer is normalised: the nip is reduced to digits, the postal code gets a dash,
        /// and a kunnr lookup is made when a nip exists.
        /// </summary>
        public void ImpDealers()
        {
            progress.pb.Value++;
            db.SQLCmd("VACUUM FULL klienci;");
            try
            {
                using (StreamReader sr = new StreamReader("dealer.txt", Encoding.GetEncoding(1250)))
                {
                    if(kasowac)
                        db.SQLCmd("DELETE FROM klienci");

                    int last = 0;
                    try
                    {
                        // Highest id already stored. Any exception from the query or the int cast
                        // is swallowed and leaves last at 0, which lets every line through.
                        // Example: with last = 120, a line with id 118 is skipped and a line with
                        // id 121 is saved.
                        last = (int)db.GetValueSQL("SELECT id FROM klienci ORDER BY id DESC LIMIT 1");
                    }
                    catch 
                    { }

                    sr.ReadLine();//naglowek
                    klient klient= new klient();
                    db.BeginTransaction();
                    try
                    {
                    string s;
                    int ile = 0;
                    progress.lbTitle.Text = "klienci";
                    while ((s = sr.ReadLine()) != null)
                    {
                        ile++;
                        if (ile % 100 == 0)
                            progress.lbProgres.Text = ile.ToString();
                        Application.DoEvents();
                        // Columns used are 0 id, 1 name, 2 city, 3 postal code, 4 street, 5 nip,
                        // and 6 and 7 the two phone parts. A line with fewer than eight fields
                        // throws IndexOutOfRangeException at the first missing index, and that
                        // ends the whole import through the outer catch.
                        string[] arr = s.Split('\t');
                        klient.id = Convert.ToInt32(arr[0]);
                        // Lines at or below last are left untouched even if their data changed in
                        // the file.
                        if (klient.id <= last)
                            continue;
                        klient.nazwa = IfNull(arr[1]);
                        klient.nip = IfNull(arr[5]);
                        // Keeps only digits, so 123-456-78-90 becomes 1234567890. IfNull has
                        // already turned a blank nip into null, and the null check keeps
                        // Regex.Replace from throwing ArgumentNullException.
                        if(klient.nip != null)
                            klient.nip = System.Text.RegularExpressions.Regex.Replace(klient.nip, "[^0-9]", "");
                            
                        // The two phone columns are joined with a space. When both are blank the
                        // result is a single space, which IfNull turns into null.
                        klient.tel = IfNull(arr[6] + " " + arr[7]);
                        klient.zaleg = false;
                        klient.email = null;
                        klient.kod = IfNull(arr[3]);
                        try 
                        {
                             // A five-character code gets a dash after two characters, so 12345
                             // becomes 12-345. A null code makes Trim throw; the empty catch
                             // swallows that and the code stays null. Codes of other lengths are
                             // kept as they are.
                             if(klient.kod.Trim().Length == 5)
                                klient.kod = klient.kod.Substring(0, 2) + "-" + klient.kod.Substring(2, 3);
                        }
                        catch 
                        { }
                        klient.miasto = IfNull(arr[2]);
                        klient.ulica = IfNull(arr[4]);
                        // Defaults for every dealer. status stays BlednyNip and kunnr stays null
                        // unless the nip lookup below replaces them.
                        klient.status = classes.klient.Status.BlednyNip;
                        klient.typ = classes.klient.CustomerType.Nieznany;
                        klient.sent_to_sap = false;
                        klient.kunnr = null;
                        if (!String.IsNullOrEmpty(klient.nip))
                        {
                            // Receives the cleaned nip, the street and the formatted postal code,
                            // and writes status back through the out parameter, so every dealer
                            // with a nip gets the status from this lookup.
                            klient.kunnr = klient.GetKunnr(klient.nip, klient.ulica, klient.kod, out klient.status);
                        }
                        klient.Save();
                    }
                    }
                    finally
                    {
                        db.EndTransaction();
                    }
                    sr.Close();
                }
                db.SQLCmd("VACUUM FULL klienci;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("dealer.txt\n\n" + ex.Message);
            }
        }

        /// <summary>
        /// Imports goods receipts in two stages: headers from pz.txt into pz, then items from
        /// pozPz.txt into pz_poz. Unlike ImpDealers, each bad line is caught on its own, logged
        /// through Program.WriteImportErr with the raw line, and skipped, so one bad line does not
        /// stop the file.
        /// </summary>
        public void ImportReceipts()
        {
            progress.pb.Value++;
            try
            {
                db.SQLCmd("VACUUM FULL pz;");
                using (StreamReader sr = new StreamReader("pz.txt", Encoding.GetEncoding(1250)))
                {

                    if(kasowac)
                        db.SQLCmd("DELETE FROM pz");

                    int last = 0;
                    try
                    {
                        last = (int)db.GetValueSQL("SELECT id FROM pz ORDER BY id DESC LIMIT 1");
                    }
                    catch 
                    { }

                    sr.ReadLine();//naglowek
                    GoodsReceipt pz = new GoodsReceipt();
                    db.BeginTransaction();
                    string s;
                    int ile = 0;
                    progress.lbTitle.Text = "PZ";
                    while ((s = sr.ReadLine()) != null)
                    {
                        ile++;
                        if (ile % 100 == 0)
                            progress.lbProgres.Text = ile.ToString();
                        Application.DoEvents();
                        string[] arr = null;
                        try
                        {
                            arr = s.Split('\t');
                            // Reset so that the catch can tell how far parsing got. If nr is still
                            // 0, the failure came before the number column was read, and the line
                            // is dropped with no log entry.
                            pz.nr = 0;
                            pz.id = Convert.ToInt32( arr[0]);
                            if (pz.id <= last)
                                continue;
                                
                            pz.nr = Convert.ToInt32(arr[1]);
                            // Stored as the date part formatted with the current culture's short
                            // date pattern, so the text depends on the machine's regional
                            // settings.
                            pz.data = Convert.ToDateTime(arr[2]).Date.ToShortDateString();
                            pz.id_klienta = Convert.ToInt32(arr[3]);
                            pz.wysylka = Convert.ToInt32(arr[4]);
                            pz.wydrukowany = arr[5] == "1";
                            pz.login = null;
                            // Every imported receipt is given id_serwisu 1 and no login.
                            pz.id_serwisu = 1;
                        }
                        catch (Exception ex)
                        {
                            if (pz.nr == 0)
                                continue;
                            // The line is logged with its number and date plus the raw text s,
                            // then skipped. The transaction stays open and the following lines
                            // continue.
                            Program.WriteImportErr("PZ: " + pz.nr + "/" + pz.data + " - err: " + ex.Message, s);
                            continue;
                        }
                        pz.Save();                      
                    }
                    db.EndTransaction();
                    sr.Close();
                }
                db.SQLCmd("VACUUM FULL pz;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("pz.txt\n\n" + ex.Message);
                // Returns here so pozPz.txt is not loaded when the headers it refers to could not
                // be imported.
                return;
            }
            // Second progress step, reached only after the header stage succeeded.
            progress.pb.Value++;
            try
            {
                db.SQLCmd("VACUUM FULL pz_poz;");
                using (StreamReader sr = new StreamReader("pozPz.txt", Encoding.GetEncoding(1250)))
                {
                    
                    if(kasowac)
                        db.SQLCmd("DELETE FROM pz_poz");

                    int last = 0;
                    try
                    {
                        last = (int)db.GetValueSQL("SELECT id FROM pz_poz ORDER BY id DESC LIMIT 1");
                    }
                    catch 
                    { }

                    sr.ReadLine();//naglowek
                    GoodsReceiptItem poz = new GoodsReceiptItem();
                    db.BeginTransaction();
                    string s;
                    int ile = 0;
                    progress.lbTitle.Text = "poz - PZ"; 
                    while ((s = sr.ReadLine()) != null)
                    {
                        ile++;
                        if (ile % 100 == 0)
                            progress.lbProgres.Text = ile.ToString();
                        Application.DoEvents();

                        string[] arr = "".Split('\t');
                        
                        try
                        {
                            arr = s.Split('\t');
                            // Only lines with exactly 11 tab-separated fields are considered; any
                            // other line is skipped without logging.
                            if (arr.Length != 11)
                                continue;
                            // Reset before parsing, since the reused object still holds the
                            // previous line's parent id. If id_dok is still 0 in the catch, the
                            // parent column was never read and the line is dropped unlogged.
                            poz.Values.id_dok = 0;
                            poz.Values.id = Convert.ToInt32(arr[0]);
                            if (poz.Values.id <= last)
                                continue;

                            poz.Values.id_dok = Convert.ToInt32(arr[1]);
                            poz.Values.nazwa = IfNull( arr[3]);
                            poz.Values.sn = IfNull(arr[4]);
                            // IfZero turns a blank quantity into 0 so that Convert.ToInt32 does
                            // not fail. Columns 2, 5, 6, 7, 9 and 10 are not read.
                            poz.Values.ilosc = Convert.ToInt32(IfZero(arr[8]));
                        }
                        catch (Exception ex)
                        {
                            if (poz.Values.id_dok == 0)
                                continue;
                            try
                            {
                                // Looks up the parent receipt so the log shows its number and
                                // date. If the query fails or finds no row, Rows[0] throws and the
                                // fallback below logs the item id instead.
                                DataRow dr = db.GetDTFromDB("SELECT * FROM pz WHERE id = " + poz.Values.id_dok).Rows[0];
                                Program.WriteImportErr("pozycje - PZ: " + dr["nr"] + "/" + dr["data"] + " - err: " + ex.Message, s);
                            }
                            catch 
                            {
                                    Program.WriteImportErr("pozycje - PZ: id = " + poz.Values.id.ToString() + " - err: " + ex.Message, s);
                            }
                            continue;
                        }
                        // A line whose parent id column parses as 0 is read without error but is
                        // not saved.
                        if (poz.Values.id_dok > 0)
                            poz.Save();
                    }
                    db.EndTransaction();
                    sr.Close();
                }
                db.SQLCmd("VACUUM FULL pz_poz;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("pozPz.txt\n\n" + ex.Message);
            }
        }

        /// <summary>
        /// Imports issue documents the same way as ImportReceipts. Headers go from wz.txt into wz,
        /// and only if that stage succeeded are items loaded from pozWz.txt into wz_poz. Bad lines
        /// are logged through Program.WriteImportErr and skipped.
        /// </summary>
        public void ImportIssues()
        {
            progress.pb.Value++;
            try
            {
                db.SQLCmd("VACUUM FULL wz;");
                using (StreamReader sr = new StreamReader("wz.txt", Encoding.GetEncoding(1250)))
                {
                    if(kasowac)
                        db.SQLCmd("DELETE FROM wz");
                        
                    int last = 0;
                    try
                    {
                        last = (int)db.GetValueSQL("SELECT id FROM wz ORDER BY id DESC LIMIT 1");
                    }
                    catch 
                    { }

                    sr.ReadLine();//naglowek
                    DeliveryNote wz = new DeliveryNote();
                    db.BeginTransaction();
                    string s;
                    int ile = 0;
                    progress.lbTitle.Text = "WZ";
                    while ((s = sr.ReadLine()) != null)
                    {
                        ile++;
                        if (ile % 100 == 0)
                            progress.lbProgres.Text = ile.ToString();
                        Application.DoEvents();
                        string[] arr = "".Split('\t');
                        
                        try
                        {
                            arr = s.Split('\t');
                            // Exactly 10 fields are required; columns 2 and 9 are not read.
                            if (arr.Length != 10)
                                continue;
                            wz.nr = 0;
                            wz.id = Convert.ToInt32(arr[0]);
                            if (wz.id <= last)
                                continue;
                            // A blank column 1 becomes ReceiptId 0 through IfZero, while the
                            // number in column 3 is required and a blank one throws.
                            wz.ReceiptId = Convert.ToInt32(IfZero(arr[1]));
                            wz.nr = Convert.ToInt32(arr[3]);
                            wz.data = Convert.ToDateTime(arr[4]).Date.ToShortDateString();
                            wz.id_klienta = Convert.ToInt32(arr[5]);
                            wz.wysylka = Convert.ToInt32(arr[6]);
                            // A blank receiver name is stored as null.
                            wz.ReceivedBy = IfNull(arr[7]);
                            wz.wydrukowany = arr[8] == "1";
                            wz.id_serwisu = 1;
                        }
                        catch (Exception ex)
                        {
                            if (wz.nr == 0)
                                continue;
                            Program.WriteImportErr("WZ: " + wz.nr + "/" + wz.data + " - err: " + ex.Message, s);
                            continue;
                        }
                        wz.Save();
                    }
                    db.EndTransaction();
                    sr.Close();
                }
                db.SQLCmd("VACUUM FULL wz;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("wz.txt\n\n" + ex.Message);
                return;
            }
            progress.pb.Value++;
            try
            {
                db.SQLCmd("VACUUM FULL wz_poz;");
                using (StreamReader sr = new StreamReader("pozWz.txt", Encoding.GetEncoding(1250)))
                {
                    if(kasowac)
                        db.SQLCmd("DELETE FROM wz_poz");

                    int last = 0;
                    try
                    {
                        last = (int)db.GetValueSQL("SELECT id FROM wz_poz ORDER BY id DESC LIMIT 1");
                    }
                    catch 
                    { }

                    sr.ReadLine();//naglowek
                    DeliveryNoteItem poz = new DeliveryNoteItem();
                    db.BeginTransaction();
                    string s;
                    int ile = 0;
                    progress.lbTitle.Text = "poz - WZ";
                    while ((s = sr.ReadLine()) != null)
                    {
                        ile++;
                        if (ile % 100 == 0)
                            progress.lbProgres.Text = ile.ToString();
                        Application.DoEvents();

                        string[] arr = "".Split('\t');
                        
                        try
                        {
                            arr = s.Split('\t');
                            // Items need exactly 11 fields as in pozPz.txt, but here the quantity
                            // is in column 7 and column 8 supplies id_uwagi, both read as 0 when
                            // blank.
                            if (arr.Length != 11)
                                continue;
                            poz.Values.id_dok = 0;
                            poz.Values.id = Convert.ToInt32(arr[0]);
                            if (poz.Values.id <= last)
                                continue;
                            poz.Values.id_dok = Convert.ToInt32(arr[1]);
                            poz.Values.nazwa = IfNull(arr[3]);
                            poz.Values.sn = IfNull(arr[4]);
                            poz.Values.ilosc = Convert.ToInt32(IfZero(arr[7]));
                            poz.Values.id_uwagi = Convert.ToInt32(IfZero(arr[8]));
                        }
                        catch (Exception ex)
                        {
                            if (poz.Values.id_dok == 0)
                                continue;
                            try
                            {
                                DataRow dr = db.GetDTFromDB("SELECT * FROM wz WHERE id = " + poz.Values.id_dok).Rows[0];
                                Program.WriteImportErr("pozycje - WZ: id = " + dr["nr"] + "/" + dr["data"] + " - err: " + ex.Message, s);
                            }
                            catch 
                            {
                                    Program.WriteImportErr("pozycje - WZ: id = " + poz.Values.id.ToString() + " - err: " + ex.Message, s);
                            }
                            continue;
                        }
                        if (poz.Values.id_dok > 0)
                            poz.Save();
                    }
                    db.EndTransaction();
                    sr.Close();
                }
                db.SQLCmd("VACUUM FULL wz_poz;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("pozWz.txt\n\n" + ex.Message);
            }
        }

        /// <summary>
        /// Imports pr documents from pr.txt into pr and their items from pozPr.txt into pr_poz. It
        /// uses the same highest-id filter, per-line logging and early return on a failed header
        /// stage as ImportReceipts. At the end it clears one date value in the item table.
        /// </summary>
        public void ImportPr()
        {
            progress.pb.Value++;
            try
            {
                db.SQLCmd("VACUUM FULL pr;");
                using (StreamReader sr = new StreamReader("pr.txt", Encoding.GetEncoding(1250)))
                {

                    if(kasowac)
                        db.SQLCmd("DELETE FROM pr");
                        
                    int last = 0;
                    try
                    {
                        last = (int)db.GetValueSQL("SELECT id FROM pr ORDER BY id DESC LIMIT 1");
                    }
                    catch 
                    { }

                    sr.ReadLine();//naglowek
                    pr pr = new pr();
                    db.BeginTransaction();
                    string s;
                    int ile = 0;
                    progress.lbTitle.Text = "PR";
                    while ((s = sr.ReadLine()) != null)
                    {
                        ile++;
                        if (ile % 100 == 0)
                            progress.lbProgres.Text = ile.ToString();
                        Application.DoEvents();
                        string[] arr = "".Split('\t');
                        
                        try
                        {
                            arr = s.Split('\t');
                            // Requires exactly 12 fields. Columns 2, 8 and 9 are not read here,
                            // though NaprawIdProtokoluWZ reads column 2 of the same file.
                            if (arr.Length != 12)
                                continue;
                            pr.nr = 0;
                            pr.id = Convert.ToInt32(arr[0]);
                            if(pr.id <= last)
                                continue;
                            pr.id_pz = Convert.ToInt32(IfZero(arr[1]));
                            // Unlike pz and wz, a blank number is accepted and becomes 0. If such
                            // a line later fails to parse, it is dropped unlogged, because the
                            // catch treats nr 0 as not yet read.
                            pr.nr = Convert.ToInt32(IfZero(arr[3]));
                            pr.data = Convert.ToDateTime(arr[4]).Date.ToShortDateString();
                            pr.id_klienta = Convert.ToInt32(arr[5]);
                            pr.nr_zlecenia = IfNull(arr[6]);
                            pr.wysylka = Convert.ToInt32(IfZero(arr[7]));
                            // Only the exact text 1 sets wydrukowany or oplata.
                            pr.wydrukowany = arr[10] == "1";
                            pr.oplata = arr[11] == "1";
                            pr.id_serwisu = 1;
                        }
                        catch (Exception ex)
                        {
                            if (pr.nr == 0)
                                continue;
                            Program.WriteImportErr("PR: " + pr.nr + "/" + pr.data + " - err: " + ex.Message, s);
                            continue;
                        }
                        pr.Save();
                    }
                    db.EndTransaction();
                    sr.Close();
                }
                db.SQLCmd("VACUUM FULL pr;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("pr.txt\n\n" + ex.Message);
                return;
            }
            progress.pb.Value++;
            try
            {
                db.SQLCmd("VACUUM FULL pr_poz;");
                using (StreamReader sr = new StreamReader("pozPr.txt", Encoding.GetEncoding(1250)))
                {
                    if(kasowac)
                        db.SQLCmd("DELETE FROM pr_poz");


                    int last = 0;
                    try
                    {
                        last = (int)db.GetValueSQL("SELECT id FROM pr_poz ORDER BY id DESC LIMIT 1");
                    }
                    catch 
                    { }

                    sr.ReadLine();//naglowek
                    PrPosition poz = new PrPosition();
                    db.BeginTransaction();
                    string s;
                    int ile = 0;
                    progress.lbTitle.Text = "poz - PR"; 
                    while ((s = sr.ReadLine()) != null)
                    {
                        ile++;
                        if (ile % 100 == 0)
                            progress.lbProgres.Text = ile.ToString();
                        Application.DoEvents();
                        string[] arr = "".Split('\t');
                        
                        try
                        {
                            arr = s.Split('\t');
                            // Items need exactly 13 fields. typ and inne come from columns 7 and 8
                            // and read as 0 when blank.
                            if (arr.Length != 13)
                                continue;
                            poz.Values.id_dok = 0;
                            poz.Values.id = Convert.ToInt32(arr[0]);
                            if (poz.Values.id <= last)
                                continue;
                            poz.Values.id_dok = Convert.ToInt32(arr[1]);
                            poz.Values.nazwa = IfNull(arr[3]);
                            poz.Values.sn = IfNull(arr[4]);
                            poz.Values.ilosc = Convert.ToInt32(IfZero(arr[6]));
                            poz.Values.typ = Convert.ToInt32(IfZero(arr[7]));
                            poz.Values.inne = Convert.ToInt32(IfZero(arr[8]));
                        }
                        catch (Exception ex)
                        {
                            if(poz.Values.id_dok == 0)
                                continue;
                            try
                            {
                                DataRow dr = db.GetDTFromDB("SELECT * FROM pr WHERE id = " + poz.Values.id_dok).Rows[0];
                                Program.WriteImportErr("pozycje - PR: id = " + dr["nr"] + "/" + dr["data"] + " - err: " + ex.Message, s);
                            }
                            catch 
                            {
                                Program.WriteImportErr("pozycje - PR: id = " + poz.Values.id.ToString() + " - err: " + ex.Message, s);
                            }
                            continue;
                        }
                        if(poz.Values.id_dok > 0)
                            poz.Save();
                    }
                    db.EndTransaction();
                    sr.Close();
                }
                // Sets the data column to null wherever it holds 0001-01-01, which is the date of
                // DateTime.MinValue. It runs over the whole pr_poz table, not only the rows just
                // added.
                db.SQLCmd("UPDATE pr_poz SET data = null WHERE data = '0001-01-01'");
                db.SQLCmd("VACUUM FULL pr_poz;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("pozPr.txt\n\n" + ex.Message);
            }
        }

        /// <summary>
        /// Turns a blank or whitespace-only field into null and returns any other text unchanged,
        /// surrounding spaces included. A null argument makes Trim throw NullReferenceException.
        /// </summary>
        public static string IfNull(string s)
        {
            if (s.Trim() == "")
                return null;
            return s;
        }
        /// <summary>
        /// Returns the text 0 for a blank or whitespace-only field, so Convert.ToInt32 yields 0.
        /// Other text, spaces included, is returned as is for the caller to parse.
        /// </summary>
        public static string IfZero(string s)
        {
            if (s.Trim() == "")
                return "0";
            return s;
        }
        /// <summary>
        /// Same blank check as IfZero, but substitutes 1.
        /// </summary>
        public static string IfOne(string s)
        {
            if (s.Trim() == "")
                return "1";
            return s;
        }

        /// <summary>
        /// Re-reads pr.txt to set wz.id_pr. For each 12-field line, column 2 is a wz id and column
        /// 0 is the pr id written into it. For example, a line with 57 in column 0 and 812 in
        /// column 2 runs UPDATE wz SET id_pr = 57 WHERE id = 812. Each UPDATE runs on its own with
        /// no BeginTransaction around it.
        /// </summary>
        public void NaprawIdProtokoluWZ()
        {
            try
            {
                db.SQLCmd("VACUUM FULL wz;");
                using (StreamReader sr = new StreamReader("pr.txt", Encoding.GetEncoding(1250)))
                {
                    sr.ReadLine();//naglowek
                    int ile = 0;
                    while (true)
                    {
                        ile++;
                        Application.DoEvents();
                        string s = "";
                        try
                        {
                            s = sr.ReadLine();
                            // A null from ReadLine is the only way out of the loop. A zero id on
                            // either side skips the line, and any other per-line error is
                            // swallowed by the empty catch.
                            if (s == null)
                                break;
                            string[] arr = s.Split('\t');
                            if (arr.Length != 12)
                                continue;
                            int id_wz = Convert.ToInt32(arr[2]);
                            int id_pr = Convert.ToInt32(arr[0]);
                            if (id_pr == 0 || id_wz == 0)
                                continue;
                            db.SQLCmd("UPDATE wz SET id_pr = " + id_pr + " WHERE id = " + id_wz);
                        }
                        catch {}
                    }
                    sr.Close();
                }
                db.SQLCmd("VACUUM FULL wz;");
            }
            catch (Exception ex)
            {
                MessageBox.Show("wz.txt\n\n" + ex.Message);
            }



        }
    }
}
