/*
 * Stores and loads the parts (pr_czesci) attached to repair positions through the shared
 * MainForm.db. SaveAll and SaveOne first delete the existing parts in their scope and then insert
 * again each row that has a name, through Save. FillAll builds one table in which each service
 * line is followed by its parts, while the other Fill methods return raw pr_czesci rows.
 */
using System;
using System.Data;
using System.Globalization;

namespace servis.classes
{
    public class czesci
    {
        /// <summary>
        /// Identifies the single row removed by Delete, so it must be set before Delete is called.
        /// </summary>
        public int pid;

        public void SaveAll(DataTable dt, int pidPR)
        {
            // All parts of every position in document pidPR are removed first. Re-inserted rows
            // keep their own pid_pr_poz and pid_prna_poz values, unlike in SaveOne.
            MainForm.db.SQLCmd("DELETE FROM pr_czesci USING pr_poz WHERE pr_czesci.pid_pr_poz = pr_poz.pid AND pr_poz.id_dok = " + pidPR);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows with an empty name are skipped, so blank grid lines are not stored.
                if (dt.Rows[i]["nazwa"].ToString() == "")
                    continue;
                Save(dt.Rows[i]);
            }
        }

        public void SaveOne(DataTable dt, int pid_prna_poz, int pid_pr_poz)
        {
            MainForm.db.SQLCmd("DELETE FROM pr_czesci WHERE pid_prna_poz = " + pid_prna_poz);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["nazwa"].ToString() == "")
                    continue;
                // The link columns are overwritten so that every saved row belongs to the given
                // repair and position.
                dt.Rows[i]["pid_prna_poz"] = pid_prna_poz;
                dt.Rows[i]["pid_pr_poz"] = pid_pr_poz;
                Save(dt.Rows[i]);
            }
        }

        public DataTable FillAll(int pid)
        {
            // DISTINCT ON gives one row per repair. A repair is taken when its position has at
            // least one finished repair, has typ other than 2 and pid_kl_poz 0, and lies in
            // document pid. The fixed columns mark these rows as service lines with quantity 1,
            // zero prices and usluga_serwisowa 1.
            var dtParent = MainForm.db.GetDTFromDB(
                @"SELECT DISTINCT ON (pr_naprawy.pid) pr_naprawy.pid AS p,
uslugi_serwisowe.nazwa AS nazwa,
1 AS ilosc,
0.00 AS cena,
0 AS rabat,
1 AS typ,
0 AS waga,
0.00 AS wartosc,
0.00 AS wartosc_po_rabat,
0.00 AS cena_po_rabat,
0 AS modul_fiskalny,
1 AS usluga_serwisowa,
pr_poz.pid,
'' AS index
FROM uslugi_serwisowe, pr_naprawy, pr_poz,
(SELECT zakonczona AS z2, pid_pr_poz AS p2 FROM pr_naprawy WHERE zakonczona = 1) X
WHERE uslugi_serwisowe.pid = pr_naprawy.pid_naprawy AND
pr_naprawy.pid_pr_poz = pr_poz.id AND
pr_poz.typ <> 2 AND
pr_naprawy.pid_pr_poz = X.p2 AND (pr_naprawy.zakonczona = 1 OR X.z2 = 1) AND pr_poz.pid_kl_poz = 0 AND pr_poz.id_dok = " + pid +
" ORDER BY pr_naprawy.pid");

            // Clone copies only the schema. The child query selects the same 14 columns in the
            // same order, so child values can be copied by index.
            var dtMaster = dtParent.Clone();

            for (int r = 0; r < dtParent.Rows.Count; r++)
            {
                // One query runs per parent repair, and its parts come back with p 0. wartosc is
                // rounded to 2 places, so ilosc 2 and cena 3.455 give 6.91.
                var dtChild =
                    MainForm.db.GetDTFromDB(
                        @"SELECT 0 AS p, pr_czesci.nazwa, pr_czesci.ilosc, pr_czesci.cena, pr_czesci.rabat, pr_czesci.typ, pr_czesci.waga,
ROUND(pr_czesci.ilosc*pr_czesci.cena, 2) AS wartosc, ROUND(pr_czesci.ilosc*pr_czesci.cena_po_rabat, 2) AS wartosc_po_rabat, 
pr_czesci.cena_po_rabat, 0 AS modul_fiskalny, 0 AS usluga_serwisowa, pr_poz.pid, pr_czesci.index
FROM pr_czesci, pr_poz, pr_naprawy
WHERE pr_naprawy.pid_pr_poz = pr_poz.id AND pr_czesci.pid_prna_poz = pr_naprawy.pid AND pr_naprawy.pid = " + dtParent.Rows[r]["p"] +
" ORDER BY pr_naprawy.pid");
                var nParent = dtMaster.NewRow();
                for (int i = 0; i < dtParent.Columns.Count; i++)
                    nParent[i] = dtParent.Rows[r][i];
                dtMaster.Rows.Add(nParent);

                for (int i = 0; i < dtChild.Rows.Count; i++)
                {
                    var n = dtMaster.NewRow();
                    for (int j = 0; j < dtChild.Columns.Count; j++)
                        n[j] = dtChild.Rows[i][j];
                    dtMaster.Rows.Add(n);
                }
            }
            return dtMaster;
        }

        public DataTable FillOnlyOne(int pidPRNA)
        {
            // A zero id is queried as -1, which still returns the pr_czesci column layout but
            // matches only parts linked to -1.
            if (pidPRNA == 0)
                pidPRNA = -1;
            return MainForm.db.GetDTFromDB("SELECT * FROM pr_czesci WHERE pid_prna_poz = " + pidPRNA);
        }

        public DataTable FillForOnePosPR(int pidPozPR)
        {
            return MainForm.db.GetDTFromDB(
                string.Format("SELECT * FROM pr_czesci, pr_poz WHERE pr_czesci.pid_pr_poz = pr_poz.pid AND pr_poz.pid = {0} ORDER BY pr_czesci.pid", pidPozPR));
        }

        public void Delete()
        {
            MainForm.db.SQLCmd("DELETE FROM pr_czesci WHERE pid = " + pid);
        }

        public void DeleteAll(int pid_prna_poz)
        {
            MainForm.db.SQLCmd("DELETE FROM pr_czesci WHERE pid_prna_poz = " + pid_prna_poz);
        }

        /// <summary>
        /// Names and index are quoted with doubled quotes. Numbers go through SqlNumber, so an
        /// empty field becomes SQL null, except typ, which becomes 0.
        /// </summary>
        private void Save(DataRow dr)
        {
            MainForm.db.GetValueSQL("INSERT into pr_czesci (pid_pr_poz,pid_prna_poz,nazwa, ilosc,cena,waga,rabat,cena_po_rabat,typ,index) VALUES (" +
                dr["pid_pr_poz"] + "," +
                dr["pid_prna_poz"] + ",'" +
                dr["nazwa"].ToString().Replace("'", "''") + "'," +
                SqlNumber(dr["ilosc"], "null") + "," +
                SqlNumber(dr["cena"], "null") + "," +
                SqlNumber(dr["waga"], "null") + "," +
                SqlNumber(dr["rabat"], "null") + "," +
                SqlNumber(dr["cena_po_rabat"], "null") + "," +
                SqlNumber(dr["typ"], "0") + ",'" +
                dr["index"].ToString().Replace("'", "''") + "')");
        }

        /// <summary>
        /// Turns a cell value into invariant decimal text, so "1,5" becomes "1.5". A null or empty
        /// value, including DBNull, whose text is empty, yields emptyValue. Non-numeric text makes
        /// decimal.Parse throw.
        /// </summary>
        private static string SqlNumber(object value, string emptyValue)
        {
            string s = value == null ? "" : value.ToString();
            if (s == "")
                return emptyValue;
            decimal d = decimal.Parse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
            return d.ToString(CultureInfo.InvariantCulture);
        }
    }
}
