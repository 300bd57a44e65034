/*
 * Reads and writes pr_poz rows for one purchase-type document by building SQL text and sending it
 * through Database. Values carries a single position for the parameterless Save and for Delete,
 * while the DataRow overloads take their values from a grid row. Fill loads all positions of
 * Values.id_dok into dtPozycje with a computed status, and the other queries answer questions
 * about one position.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace servis.classes
{
    public class PrPosition : pozycja
    {
        /// <summary>
        /// Turns nazwa and sn into SQL literal text in place: null becomes the word null, and any
        /// other value loses its apostrophes and is wrapped in them, so O'Neil becomes 'ONeil'. A
        /// second call gives the same text because Replace strips the wrapping quotes first.
        /// Nothing reverts the fields afterwards.
        /// </summary>
        private void IfNull()
        {
            if (Values.nazwa == null)
                Values.nazwa = "null";
            else
                Values.nazwa = "'" + Values.nazwa.Replace("'", "") + "'";

            if (Values.sn == null)
                Values.sn = "null";
            else
                Values.sn = "'" + Values.sn.Replace("'", "") + "'";
        }

        public classes.PrPosition.fields Values = null;

        public PrPosition() : base(dokument.DocumentType.Purchase)
        {
            // Both inherited hooks point at Update(DataRow), which chooses between UPDATE and
            // INSERT by the row's id.
            SaveSql = Update;
            UpdateSql = Update;
            Values = new classes.PrPosition.fields();
        }

        /// <summary>
        /// Returns the generated pid, or 0 after showing the error. When Values.id is 0, the new
        /// row's id is then set equal to its pid.
        /// </summary>
        public int Save()
        {
            IfNull();
            int r=0;
            try
            {
                // index is quoted here rather than in IfNull, and a null index is stored as an
                // empty string.
                r = (int)Database.GetValueSQL("INSERT into pr_poz (id,id_dok,nazwa, sn,ilosc,typ,inne,id_www,haczyk,kod_wyrobu,id_rma_poz,pid_kl_poz,index) VALUES ("
        + Values.id + "," + Values.id_dok + "," + Values.nazwa + "," + Values.sn + "," + Values.ilosc + "," + Values.typ + "," + Values.inne + "," + Values.id_www  + "," + Values.haczyk + "," + Values.kod_wyrobu + "," + Values.id_rma_poz + "," + Values.pid_kl_poz + ",'" + (Values.index ?? "").Replace("'", "") + "') RETURNING pid");
            }
            catch (Exception blad)
            {
                MessageBox.Show( "poz-PR: " + Values.id + "\n\n"+ blad.Message);
                return 0;
            }
            if (Values.id == 0)
            {
                Database.SQLCmd("UPDATE pr_poz SET id = pid WHERE pid = " + r);
            }
            return r;
        }

        /// <summary>
        /// id is left out of the insert; empty text becomes null for ilosc and 0 for typ, inne,
        /// kod_wyrobu, id_rma_poz and pid_kl_poz, and id_www is always 0. Whether id is backfilled
        /// depends on Values.id, not on the row.
        /// </summary>
        public void Save(DataRow dr)
        {
            IfNull();
            int r=0;
            try
            {
                r = (int)Database.GetValueSQL("INSERT into pr_poz (id_dok,nazwa, sn,ilosc,typ,inne,id_www,haczyk,kod_wyrobu,id_rma_poz,pid_kl_poz,index) VALUES ("
    + dr["id_dok"] + ",'" + dr["nazwa"].ToString().Replace("'", "") + "','" + dr["sn"].ToString().Replace("'", "") + "'," + (dr["ilosc"].ToString() == "" ? "null" : dr["ilosc"]) + "," + (dr["typ"].ToString() == "" ? "0" : dr["typ"]) + "," + (dr["inne"].ToString() == "" ? "0" : dr["inne"]) + ",0," + dr["haczyk"] + "," + (dr["kod_wyrobu"].ToString() == "" ? "0" : dr["kod_wyrobu"]) + "," + (dr["id_rma_poz"].ToString() == "" ? "0" : dr["id_rma_poz"]) + "," + (dr["pid_kl_poz"].ToString() == "" ? "0" : dr["pid_kl_poz"]) + ",'" + dr["index"].ToString().Replace("'", "") + "') RETURNING pid");
            }
            catch (Exception blad)
            {
                MessageBox.Show("pozycje - PR: " + Values.id + "\n\n" + blad.Message);
                return;
            }
            if (Values.id == 0)
            {
                Database.SQLCmd("UPDATE pr_poz SET id = pid WHERE pid = " + r);
            }

        }


        /// <summary>
        /// Updates by id when the row's id is above 0 and otherwise inserts through Save(DataRow).
        /// pid_kl_poz is not updated, and id_www is reset to 0. A DBNull id throws in the cast and
        /// is reported by the catch.
        /// </summary>
        public void Update(DataRow dr)
        {
            IfNull();
            try
            {
                if (((int)dr["id"]) > 0)
                    Database.SQLCmd("UPDATE pr_poz SET nazwa = '" + dr["nazwa"].ToString().Replace("'", "") + "', sn = '" + dr["sn"].ToString().Replace("'", "") + "', ilosc = " + (dr["ilosc"].ToString().Equals("") ? "null" : dr["ilosc"]) + ", typ = " + (dr["typ"].ToString().Equals("") ? "0" : dr["typ"]) + ", inne = " + (dr["inne"].ToString().Equals("") ? "0" : dr["inne"]) + ", id_www =  0,haczyk = " + dr["haczyk"] + ",kod_wyrobu = " + (dr["kod_wyrobu"].ToString().Equals("") ? "0" : dr["kod_wyrobu"]) + ",id_rma_poz = " + (dr["id_rma_poz"].ToString().Equals("") ? "0" : dr["id_rma_poz"]) + ",index = '" + dr["index"].ToString().Replace("'", "") + "'  WHERE id = " + dr["id"] );
                else
                    Save( dr);
            }
            catch (Exception blad)
            {
                MessageBox.Show("pozycje - PR: " + Values.id + "\n\n" + blad.Message);
            }
        }

        /// <summary>
        /// status takes the first match: a linked wz_poz gives 5, a finished repair gives 4, a
        /// started one gives 3, otherwise 2. nr_kl and nr_wz pad to five digits, so nr 42 with
        /// skrot AB gives 00042/AB. The result is also kept in dtPozycje.
        /// </summary>
        public DataTable Fill()
        {
            dtPozycje = Database.GetDTFromDB("SELECT '' AS info, 0 AS wybrana, pr_poz.nazwa, pr_poz.index, pr_poz.sn, pr_poz.ilosc,  X.data_zakonczenia AS rozpoczeta, Y.data_zakonczenia AS zakonczona, pr_poz.typ, pr_poz.inne, CASE WHEN wz_poz.pid IS NOT NULL THEN 5 WHEN Y.data_zakonczenia IS NOT NULL THEN 4 WHEN X.data_zakonczenia IS NOT NULL THEN 3 ELSE 2 END AS status, (LPAD(kl.nr::text,5,'0') || '/' || serwisy.skrot) AS nr_kl, (LPAD(wz.nr::text,5,'0') || '/' || serwisy.skrot) AS nr_wz, pr_poz.id, pr_poz.id_dok, pr_poz.pid, 0 AS id_www, pr_poz.id_rma_poz, haczyk, kod_wyrobu, pr_poz.pid_kl_poz FROM pr, serwisy, pr_poz LEFT JOIN pr_naprawy X ON X.pid_pr_poz = pr_poz.pid AND X.rozpoczeta = 1 LEFT JOIN pr_naprawy Y ON Y.pid_pr_poz = pr_poz.pid AND Y.zakonczona = 1 LEFT JOIN wz_poz ON wz_poz.pid_pr_poz = pr_poz.pid LEFT JOIN wz ON wz.id = wz_poz.id_dok LEFT JOIN kl_poz ON kl_poz.id = pr_poz.pid_kl_poz LEFT JOIN kl ON kl.id = kl_poz.id_dok WHERE pr.id = pr_poz.id_dok AND serwisy.id = pr.id_serwisu AND pr_poz.id_dok = " + Values.id_dok + " ORDER BY pr_poz.pid");
            return dtPozycje;
        }



        public DataRow GetOnePos(int pid)
        {
            // Rows[0] throws when no row has this pid.
            return Database.GetDTFromDB("SELECT * FROM pr_poz WHERE pid = " + pid).Rows[0];
        }

        
        /// <summary>
        /// True only when typ is 2; any exception, including one from the cast, gives false.
        /// </summary>
        public bool CzyGwarancje(int pidPRPoz)
        {
            try
            {
                int i = (int)Database.GetValueSQL("SELECT typ FROM pr_poz WHERE pid = " + pidPRPoz);
                return (i == 2);
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// If a row with haczyk = 1 and this id exists, the answer depends only on whether a
        /// position sharing its id_rma_poz has a finished repair. The direct pr_naprawy check by
        /// pid_pr_poz runs only when that first lookup throws.
        /// </summary>
        public bool CzyNaprawione(int pidPRPoz)
        {
            try
            {
                DataRow drPRPoz = Database.GetDTFromDB("SELECT * FROM pr_poz WHERE haczyk = 1 AND id = " + pidPRPoz ).Rows[0];
                //poszukuje pozycji PRPoz (z innym id) z tym samym id_rma
                try
                {
                    DataRow drPRPoz2 = Database.GetDTFromDB("SELECT * FROM pr_poz, pr_naprawy WHERE pr_naprawy.pid_pr_poz = pr_poz.id AND zakonczona = 1 AND pr_poz.id_rma_poz = " + drPRPoz["id_rma_poz"]).Rows[0];
                    return true;
                }
                catch 
                {
                    return false;
                }

            }   
            catch
            {
            }

            try
            {
                //sprawdzam w PR
                DataRow drPRPoz = Database.GetDTFromDB("SELECT * FROM pr_naprawy WHERE zakonczona = 1 AND pid_pr_poz = " + pidPRPoz).Rows[0];
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Categories go first because their subquery finds repair pids in the pr_naprawy rows that
        /// the next statement deletes.
        /// </summary>
        public override void Delete()
        {
            Database.SQLCmd("DELETE FROM naprawy_kategorie WHERE pid_naprawy IN (SELECT pid FROM pr_naprawy WHERE pid_pr_poz = " + Values.id + ")");
            Database.SQLCmd("DELETE FROM pr_naprawy WHERE pid_pr_poz = " + Values.id);
            base.Delete();
        }




        public class fields
        {
            public int id;
            public int id_dok;
            public string nazwa;
            public string sn;
            public int ilosc;
            public int typ;
            public int inne;
            public int id_www;
            public int id_rma_poz;
            public int haczyk;
            public int kod_wyrobu;
            public int pid_kl_poz;
            public string index;
        }
    }
}
