/*
 * Stores and loads the items of an Rma document in rma_poz, and moves the parent rma status
 * forward from the state of its repair records. Values carries one item between calls: FillFromDr
 * loads it from a row. Save and Update(int) first run IfNull, which rewrites its four text fields
 * in place as quoted SQL literals or null, so those fields hold raw text before a save and
 * literals after it. The DataRow overloads take their column values straight from the row. Errors
 * in Save and Update are shown in a message box, while errors in the single-item Fill overloads
 * and the status changes are swallowed.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace servis.classes
{
    public class pozRMA : pozycja
    {
        /// <summary>
        /// The item being saved or loaded, created once in the constructor and reused, so fields
        /// set by one Fill stay until something overwrites them.
        /// </summary>
        public fields Values;
        public class fields
        {
            public int id_dok;
            public string nazwa;
            public string sn;
            public int ksiazka;
            public int inne;
            public int kluczyki;
            public int rolka;
            public int kabel_zas;
            public int kabel_interf;
            public string inne_opis;
            public int walek;
            public int smycz;
            public int micro_sd;
            public string opis;
            public int gwarancja;
            public int karta;
            public int kod_wyrobu;
            public int pid;
            /// <summary>
            /// Left alone by IfNull; each statement passes it through Esc inside its own quotes, so
            /// it always holds raw text.
            /// </summary>
            public string index;
            public int cd;
            public int instrukcja; 

            public int typ_urzadzenia = -1; //0 - Kasa, 1 lub NULL - podzespół
            /// <summary>
            /// Starts at -1 like typ_urzadzenia; Save and Update(int) write whatever value is here,
            /// including -1 when the caller never set it.
            /// </summary>
            public int id_usterka = -1;

            public fields() { }
        }

        /// <summary>
        /// Assigns Save and an Update overload to SaveSql and UpdateSql for the base class, then
        /// creates Values so the -1 defaults exist before any fill.
        /// </summary>
        public pozRMA() : base(dokument.DocumentType.Rma)
        {
            SaveSql = Save;
            UpdateSql = Update;
            Values = new fields();
        }

        /// <summary>
        /// Makes text fit inside a single-quoted SQL literal by doubling each apostrophe, e.g. ab'c
        /// becomes ab''c; the caller adds the surrounding quotes.
        /// </summary>
        private static string Esc(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Inserts Values as a new row and returns the pid from RETURNING pid, or 0 after showing
        /// the error. The text fields of Values must hold raw text on entry, because IfNull adds
        /// quotes each time it runs.
        /// </summary>
        public int Save()
        {
            IfNull();

            int pid = 0;
            try
            {
                // nazwa, sn, inne_opis and opis are pasted without quotes because IfNull has
                // already made them literals or null; index gets its quotes and escaping here
                // instead.
                pid = (int)db.GetValueSQL("INSERT into rma_poz (id_dok,nazwa, sn," +
                "typ_urzadzenia,ksiazka,inne,kluczyki,rolka,inne_opis,id_usterka,opis,kabel_interf,kabel_zas,walek,smycz,gwarancja,karta,kod_wyrobu,micro_sd,index,cd,instrukcja) " +
                @"VALUES (" + Values.id_dok + "," + Values.nazwa + "," + Values.sn +"," + Values.typ_urzadzenia + "," + Values.ksiazka + ","
                + Values.inne + "," + Values.kluczyki + "," + Values.rolka + "," + Values.inne_opis + ","
                + Values.id_usterka + "," + Values.opis + "," + Values.kabel_interf + "," + Values.kabel_zas + "," + Values.walek + "," + Values.smycz + "," + Values.gwarancja + "," + Values.karta + "," + Values.kod_wyrobu + "," + Values.micro_sd + ",'" + Esc(Values.index) + "'," + Values.cd + "," + Values.instrukcja + ") RETURNING pid");
            }
            catch (Exception err)
            {
                MessageBox.Show("poz-RMA: " + pid + "\n\n" + err.Message);
                return 0;
            }

            return pid;
        }

        /// <summary>
        /// Inserts one item from a table row. Text columns are quoted and escaped here, except
        /// nazwa, whose apostrophes are removed rather than doubled, so a'b is stored as ab.
        /// Numeric columns are pasted as their ToString text, so a DBNull one leaves an empty place
        /// in the VALUES list and the insert ends in the message box.
        /// </summary>
        public void Save(DataRow dr)
        {
            IfNull();

            int i = 0;
            try
            {
                i = (int)db.GetValueSQL("INSERT into rma_poz (id_dok,nazwa, sn," +
                "typ_urzadzenia,ksiazka,inne,kluczyki,rolka,inne_opis,id_usterka,opis,kabel_zas,walek,micro_sd," +
                "gwarancja,karta,kod_wyrobu,kabel_interf,index,cd,instrukcja) " +
                @"VALUES ("
                + dr["id_dok"] + ",'" + dr["nazwa"].ToString().Replace("'", "") + "','" + Esc(dr["sn"]) + "',"
                + dr["typ_urzadzenia"] + "," + dr["ksiazka"] + "," + dr["inne"] + "," + dr["kluczyki"] + "," + dr["rolka"] + ",'" + Esc(dr["inne_opis"]) + "',"
                + dr["id_usterka"] + ",'" + Esc(dr["opis"]) + "'," + dr["kabel_zas"] + "," + dr["walek"] + "," + dr["micro_sd"] + "," + dr["gwarancja"] + "," + dr["karta"] + ","
                + dr["kod_wyrobu"] + "," + dr["kabel_interf"] + ",'" + Esc(dr["index"]) + "'," + dr["cd"] +"," + dr["instrukcja"] + ") RETURNING pid");
            }
            catch (Exception err)
            {
                MessageBox.Show("pozycje - RMA: " + i + "\n\n" + err.Message);
            }
        }

        /// <summary>
        /// Rewrites the listed columns of the rma_poz row whose pid equals dr["pid"]; as in
        /// Save(DataRow), text goes through Esc, numbers are pasted as text, and an error is only
        /// shown.
        /// </summary>
        public void Update(DataRow dr)
        {
            IfNull();

            try
            {
                db.GetValueSQL("UPDATE rma_poz SET nazwa = '" + Esc(dr["nazwa"]) + "',sn = '" + Esc(dr["sn"]) + "',typ_urzadzenia = " + dr["typ_urzadzenia"] +
                    ",ksiazka = " + dr["ksiazka"] + ",inne = " + dr["inne"] + ",kluczyki = " + dr["kluczyki"] + ",rolka = " + dr["rolka"] + ",inne_opis = '" + Esc(dr["inne_opis"]) + "',id_usterka = " + dr["id_usterka"] +
                    ",opis = '" + Esc(dr["opis"]) + "', kabel_zas = " + dr["kabel_zas"] + ",kabel_interf = " + dr["kabel_interf"] + ",walek = " + dr["walek"] + ",gwarancja = " + dr["gwarancja"] + ",karta = " + dr["karta"] + ",kod_wyrobu = " + dr["kod_wyrobu"] + ",micro_sd = " + dr["micro_sd"] + ",index = '" + Esc(dr["index"]) +"',cd = " + dr["cd"] +",instrukcja = " + dr["instrukcja"] + " WHERE pid = " + dr["pid"]);
            }
            catch (Exception err)
            {
                MessageBox.Show("pozycje - RMA: " + dr["pid"] + "\n\n" + err.Message);
            }
        }

        /// <summary>
        /// Uses Values, which IfNull has turned into quoted literals. The same opis literal is then
        /// copied into pr_naprawy so the repair records show the changed fault.
        /// </summary>
        public void Update(int pid)
        {
            IfNull();

            try
            {
                // Only index is escaped here, since the four text fields arrive as literals from
                // IfNull; the pid in WHERE limits the change to one item.
                db.GetValueSQL("UPDATE rma_poz SET nazwa = " + Values.nazwa + ",sn = " + Values.sn + ",typ_urzadzenia = " + Values.typ_urzadzenia +
                    ",ksiazka = " + Values.ksiazka + ",inne = " + Values.inne + ",kluczyki = " + Values.kluczyki + ",rolka = " + Values.rolka + ",inne_opis = " + Values.inne_opis + ",id_usterka = " + Values.id_usterka +
                    ",opis = " + Values.opis + ", kabel_zas = " + Values.kabel_zas + ",kabel_interf = " + Values.kabel_interf + ",walek = " + Values.walek + ",smycz = " + Values.smycz + ",micro_sd = " + Values.micro_sd + ",gwarancja = " + Values.gwarancja + ",karta = " + Values.karta + ",kod_wyrobu = " + Values.kod_wyrobu + ",index = '" + Esc(Values.index) + "',cd = " + Values.cd + ",instrukcja = " + Values.instrukcja + " WHERE pid = " + pid);

                //jezeli zmiana usterki - zmienic tez w RMA PR
                db.SQLCmd(string.Format("UPDATE pr_naprawy SET opis_uszkodzenia = {1} WHERE pid_pr_poz IN (SELECT pid FROM pr_poz WHERE id_rma_poz = {0})", pid, Values.opis));
            }
            catch (Exception err)
            {
                MessageBox.Show("pozycje - RMA: " + pid + "\n\n" + err.Message);
            }
        }

        /// <summary>
        /// Lists the document's items for a grid: one row per item with the usterki name, Kasa or
        /// Podzespół from typ_urzadzenia, and the count of its rma_jpg rows. The left join keeps
        /// items with no images at ile = 0, while the plain join to usterki keeps only items whose
        /// id_usterka matches a usterki row. The result is kept in dtPozycje, which DeleteAll
        /// edits.
        /// </summary>
        public DataTable Fill()
        {
            dtPozycje = db.GetDTFromDB("SELECT rma_poz.nazwa, sn, usterki.nazwa AS usterka, rma_poz.pid, CASE WHEN typ_urzadzenia = 0 THEN 'Kasa' ELSE 'Podzespół' END AS typ, COUNT(rma_jpg.pid) AS ile, gwarancja, index FROM "
                + " usterki, rma_poz LEFT JOIN rma_jpg ON rma_jpg.pid_poz_rma = rma_poz.pid WHERE rma_poz.id_usterka = usterki.pid AND rma_poz.id_dok = " + Values.id_dok + " GROUP BY rma_poz.nazwa, sn, usterki.nazwa, rma_poz.pid, typ ORDER BY rma_poz.pid");

            return dtPozycje;
        }

        /// <summary>
        /// Loads one item by pid into Values; when no row exists Rows[0] throws and the empty catch
        /// leaves Values as it was.
        /// </summary>
        public void Fill(int pid)
        {
            try
            {
                DataRow row = db.GetDTFromDB("SELECT * FROM rma_poz WHERE pid = " + pid).Rows[0];
                FillFromDr(row);
            }
            catch { }
        }

        /// <summary>
        /// Loads the item with this serial number from the rma with the latest data; with several
        /// matches only the newest is used, and no match leaves Values untouched.
        /// </summary>
        public void Fill(string sn)
        {
            try
            {
                DataRow row = db.GetDTFromDB(string.Format("SELECT * FROM rma_poz INNER JOIN rma ON rma.id = rma_poz.id_dok WHERE sn = '{0}' ORDER BY data DESC", Esc(sn))).Rows[0];
                FillFromDr(row);
            }
            catch { }
        }

        /// <summary>
        /// Each (int) cast needs a non-null integer column. A DBNull throws, and because both
        /// callers catch silently, Values then keeps only the fields assigned before the failing
        /// one.
        /// </summary>
        private void FillFromDr(DataRow dr)
        {
            Values.id_dok = (int)dr["id_dok"];
            Values.inne = (int)dr["inne"];
            Values.kluczyki = (int)dr["kluczyki"];
            Values.ksiazka = (int)dr["ksiazka"];
            Values.typ_urzadzenia = (int)dr["typ_urzadzenia"];
            Values.id_usterka = (int)dr["id_usterka"];
            Values.rolka = (int)dr["rolka"];
            Values.inne_opis = dr["inne_opis"].ToString();
            Values.opis = dr["opis"].ToString();
            Values.nazwa = dr["nazwa"].ToString();
            Values.sn = dr["sn"].ToString();
            Values.kabel_zas = (int)dr["kabel_zas"];
            Values.kabel_interf = (int)dr["kabel_interf"];
            Values.walek = (int)dr["walek"];
            Values.smycz = (int)dr["smycz"];
            Values.micro_sd = (int)dr["micro_sd"];
            Values.pid = (int)dr["pid"];
            Values.gwarancja = (int)dr["gwarancja"];
            Values.karta = (int)dr["karta"];
            Values.kod_wyrobu = (int)dr["kod_wyrobu"];
            Values.cd = (int)dr["cd"];
            Values.instrukcja = (int)dr["instrukcja"];
        }

        /// <summary>
        /// Removes the item's images before the item, so no rma_jpg row is left whose pid_poz_rma
        /// points at a deleted position.
        /// </summary>
        public void Delete(int pid)
        {
            db.SQLCmd("DELETE FROM rma_jpg WHERE pid_poz_rma = " + pid);
            db.SQLCmd("DELETE FROM rma_poz WHERE pid = " + pid);
        }

        /// <summary>
        /// Rewrites nazwa, opis, inne_opis and sn in place: null becomes the text null, and
        /// anything else has its apostrophes removed and is wrapped in quotes, e.g. it's becomes
        /// 'its'. Numbers and index are not touched.
        /// </summary>
        private void IfNull()
        {
            if (Values.nazwa == null)
                Values.nazwa = "null";
            else
                Values.nazwa = "'" + Values.nazwa.Replace("'", "") + "'";
            if (Values.opis == null)
                Values.opis = "null";
            else
                Values.opis = "'" + Values.opis.Replace("'", "") + "'";
            if (Values.inne_opis == null)
                Values.inne_opis = "null";
            else
                Values.inne_opis = "'" + Values.inne_opis.Replace("'", "") + "'";
            if (Values.sn == null)
                Values.sn = "null";
            else
                Values.sn = "'" + Values.sn.Replace("'", "") + "'";
        }

        //usuwanie całego dokumentu tj. pozycji i dokumentu
        public void DeleteAll(int pid)
        {
            // Drops the selected grid row from dtPozycje first; with no current row or no table
            // the exception is swallowed and the database deletes still run.
            try
            {
                dtPozycje.Rows.RemoveAt(dgPozycje.CurrentRow.Index); //ze wzgledu na zmniejszenie sie ilosci pozycji w tabeli
            }
            catch { }

            // Deletes children before parents: images of all the document's items, then the items,
            // then the rma row, then its dok_klienci row of typ zn.
            db.BeginTransaction();
            db.SQLCmd("DELETE FROM rma_jpg WHERE pid_poz_rma IN (SELECT pid FROM rma_poz WHERE id_dok = " + pid + ")");
            db.SQLCmd("DELETE FROM rma_poz WHERE id_dok = " + pid);
            db.SQLCmd("DELETE FROM rma WHERE pid = " + pid);
            //usuwanie tymczasowego numeru zlecenia
            db.SQLCmd(string.Format("DELETE FROM dok_klienci WHERE typ = 'zn' AND pid_dok = {0}", pid));
            db.EndTransaction();
        }

        /// <summary>
        /// Moves the rma linked to PR document pidPR to status 3 or 4. status is read once from dr,
        /// so both checks see the value from before this call. With status 2, one started repair
        /// and all repairs finished, the rma goes from 2 to 3 in the first block and from 3 to 4 in
        /// the second, with a mail for each.
        /// </summary>
        public void ZmienStatusNaprawyPR(int pidPR)
        {
            try
            {
                DataRow dr = db.GetDTFromDB("SELECT DISTINCT * FROM rma, rma_poz, pr_poz WHERE rma.pid = rma_poz.id_dok AND rma_poz.pid = pr_poz.id_rma_poz AND pr_poz.id_dok = " + pidPR).Rows[0];

                //sprawdz czy 1 naprawa rozpoczeta - zmien status
                if ((int)dr["status"] == 2 || (int)dr["status"] == 1) //ale tylko gdy obecny status nie jest = 3
                {
                    // Counts started repairs on this PR; a single one is enough to move the status
                    // to 3.
                    DataTable dtNaprawyRozpoczete = db.GetDTFromDB("SELECT pr_poz.pid FROM pr_poz, pr_naprawy WHERE pr_poz.pid = pr_naprawy.pid_pr_poz AND pr_naprawy.rozpoczeta = 1 AND pr_poz.id_dok = " + pidPR);
                    if (dtNaprawyRozpoczete.Rows.Count > 0) //jest co najmj 1 naprawa w toku
                    {
                        db.SQLCmd("UPDATE rma SET status = 3 WHERE pid = " + dr["pid"]);
                        system.MailNaZmianeStatusu((int)dr["pid"], 3);
                    }
                }

                if ((int)dr["status"] == 3 || (int)dr["status"] == 2)
                {
                    // Status 4 needs the count of finished repairs to equal the count of pr_poz
                    // rows with haczyk = 0: 3 finished against 3 such rows matches, 2 against 3
                    // does not. Two zero counts also match.
                    int ilePozNaprawZakonczone = Convert.ToInt32(db.GetValueSQL("SELECT COUNT(pr_poz.pid) FROM pr_poz, pr_naprawy WHERE pr_poz.pid = pr_naprawy.pid_pr_poz AND pr_naprawy.zakonczona = 1 AND pr_poz.id_dok = " + pidPR));
                    int ilePozPrzyjeteBezHaczyka = Convert.ToInt32(db.GetValueSQL("SELECT COUNT(pr_poz.pid) FROM pr_poz WHERE haczyk = 0 AND pr_poz.id_dok = " + pidPR));

                    if (ilePozNaprawZakonczone == ilePozPrzyjeteBezHaczyka)//wszystkie zakonczone
                    {
                        db.SQLCmd("UPDATE rma SET status = 4 WHERE pid = " + dr["pid"]);
                        system.MailNaZmianeStatusu((int)dr["pid"], 4);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Follows wz to pr to pz to rma and moves that rma from status 4 to 5 with a mail; any
        /// other status, a missing link or an error changes nothing.
        /// </summary>
        public void ZmienStatusNaprawyWZ(int pidWZ)
        {
            try
            {
                DataRow row = db.GetDTFromDB("SELECT DISTINCT rma.pid, rma.status FROM rma, pz, pr, wz WHERE wz.id_pr = pr.id AND pr.id_pz = pz.id AND pz.id_rma = rma.id AND wz.pid = " + pidWZ).Rows[0];

                if ((int)row["status"] == 4) //naprawa ukonczona w WZ
                {
                    db.SQLCmd("UPDATE rma SET status = 5 WHERE pid = " + row["pid"]);
                    system.MailNaZmianeStatusu((int)row["pid"], 5);
                }
            }
            catch { }
        }
    }
}
