/*
 * Loads, saves, lists and deletes rows of table rma on top of dokument. Save and Update wrap the
 * string fields as SQL literals with IfNull, run the statement, and then undo the wrapping with
 * Restore, so the two helpers must stay paired. FillDok fills the document grid and, for service
 * 1, adjusts the displayed status from the positions of a linked PR document. PrzyjmnijZN runs the
 * intake of one document and asks for a client first when none is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace servis.classes
{
    class RmaDocument : dokument
    {
        public string kurier;
        public string list;
        public string tel;
        public int wysylac_mail;
        public string mail;
        /// <summary>
        /// These defaults are what a new document is saved with unless the caller sets them.
        /// </summary>
        public int sposob_dostawy = -1;
        public string kunnr;
        public int status = 1;
        public string opis_anulowania = "";

        public RmaDocument()
            : base(DocumentType.Rma)
        {
        }

        /// <summary>
        /// Copies the row with this pid into the fields and returns it. Rows[0] throws if no row
        /// exists, and the int casts throw on DBNull. data keeps only the short date text, and
        /// klient and platnik are reloaded from their ids.
        /// </summary>
        public override DataRow Fill(int pid)
        {
            DataRow dr = Database.GetDTFromDB("SELECT * FROM " + Type + " WHERE pid = " + pid).Rows[0];
            this.id_klienta = (int)dr["id_klienta"];
            this.id_platnika = (int)dr["id_platnika"];
            this.data = Convert.ToDateTime(dr["data"]).ToShortDateString();
            this.login = dr["login"].ToString();
            this.nr = (int)dr["nr"];
            this.id_serwisu = (int)dr["id_serwisu"];
            klient.GetKlientFromServis(id_klienta);
            platnik.GetKlientFromServis(id_platnika);
            this.sposob_dostawy = (int)dr["sposob_dostawy"];
            this.kurier = dr["kurier"].ToString();
            this.list = dr["list"].ToString();
            this.tel = dr["tel"].ToString();
            this.wysylac_mail = (int)dr["wysylac_mail"];
            this.mail = dr["mail"].ToString();
            this.id = pid;
            this.status = (int)dr["status"];
            this.kunnr = dr["kunnr"].ToString();
            this.opis_anulowania = dr["opis_anulowania"].ToString();
            return dr;
        }

        /// <summary>
        /// Returns the new pid, or 0 after a message; on that failure path Restore is skipped, so
        /// the string fields stay quoted. On success, id is set to pid before InsertKlient links
        /// the client and payer under "zn".
        /// </summary>
        public int Save()
        {
            IfNull();
            int r = 0;
            try
            {
                r = (int)Database.GetValueSQL("INSERT INTO rma (id_klienta,data,sposob_dostawy,kurier,nr,id_serwisu,list,tel,wysylac_mail,mail,status,id_platnika,login,kunnr) VALUES ("
     + id_klienta + "," + data + "," + sposob_dostawy + "," + kurier + "," + nr + "," + id_serwisu + "," + list + "," + tel + "," + wysylac_mail + "," + mail + "," + status + "," + id_platnika  + "," + login + "," + kunnr + ") RETURNING pid");
            }
            catch (Exception blad)
            {
                MessageBox.Show( "RMA: " + nr + "\n\n"+blad.Message);
                return 0;
            }
            Database.SQLCmd("UPDATE rma SET id = pid WHERE pid = " + r);
                InsertKlient("zn", r, id_klienta, id_platnika);
            Restore();
            return r;
        }

        /// <summary>
        /// opis_anulowania is not handled here and is quoted inline in Update instead.
        /// </summary>
        private void IfNull()
        {
            if (list == null)
                list = "null";
            else
                list = "'" + list.Replace("'", "") + "'";
            if (mail == null)
                mail = "null";
            else
                mail = "'" + mail.Replace("'", "") + "'";
            if (tel == null)
                tel = "null";
            else
                tel = "'" + tel.Replace("'", "") + "'";
            if (data == null)
                data = "null";
            else
                data = "'" + data.Replace("'", "") + "'";
            if (login == null)
                login = "null";
            else
                login = "'" + login.Replace("'", "") + "'";
            if (kurier == null)
                kurier = "null";
            else
                kurier = "'" + kurier.Replace("'", "") + "'";
            if (kunnr == null)
                kunnr = "null";
            else
                kunnr = "'" + kunnr.Replace("'", "") + "'";
        }

        /// <summary>
        /// Reverses IfNull with a lossy round trip: null comes back as an empty string, and O'Neil
        /// comes back as ONeil.
        /// </summary>
        private void Restore()
        {
            if (list == "null")
                list = "";
            else
                list = list.Replace("'", "");
            if (mail == "null")
                mail = "";
            else
                mail = mail.Replace("'", "");
            if (tel == "null")
                tel = "";
            else
                tel = tel.Replace("'", "");
            if (data == "null")
                data = "";
            else
                data = data.Replace("'", "");
            if (login == "null")
                login = "";
            else
                login = login.Replace("'", "");
            if (kurier == "null")
                kurier = "";
            else
                kurier = kurier.Replace("'", "");
            if (kunnr == "null")
                kunnr = "";
            else
                kunnr = kunnr.Replace("'", "");
        }

        /// <summary>
        /// Restore runs whether or not the command failed, so the fields end up unquoted either
        /// way.
        /// </summary>
        public override void Update()
        {
            IfNull();
            try
            {
                Database.SQLCmd("UPDATE rma SET id_klienta = " + id_klienta + ", data = " + data + ", kurier = " + kurier + ", sposob_dostawy = " + sposob_dostawy + ", nr = " + nr + ", list = " + list + ", tel = " + tel + ", wysylac_mail = '" + wysylac_mail + "', mail = " + mail + ", id_serwisu = " + id_serwisu + ",id_platnika = " + id_platnika + ",status = " + status + ",kunnr = " + kunnr + ", opis_anulowania = '" + opis_anulowania.Replace("'", "") + "' WHERE id = " + id);
            }
            catch (Exception blad)
            {
                MessageBox.Show("RMA: " + id + "\n\n" + blad.Message);
            }
            Restore();
        }

        /// <summary>
        /// Lists documents dated from DateFrom to DateTo, numbered like ZN/00042/AB, and binds them
        /// to the grid. Users of service 1 see every service, and other users see only their own.
        /// </summary>
        public override void FillDok()
        {
            string serwis = "??";
            try
            {
                serwis = Database.GetValueSQL("SELECT skrot FROM serwisy WHERE id = " + uzytkownicy.UserInfo.id_serwisu).ToString();
            }
            catch
            {
                MessageBox.Show("Brak serwisu (tabela - serwisy)");
            }
            dtDokumenty = Database.GetDTFromDB("SELECT ('ZN/' || LPAD(nr::text,5,'0') || '/' || skrot) AS nr, data, login, klienci.nazwa, rma.id, rma.status, rma.kurier, rma.opis_anulowania, rma.list FROM rma, klienci, serwisy WHERE id_serwisu = serwisy.id AND id_klienta = klienci.id AND data >= '" + DateFrom + "' AND data <= '" + DateTo + "'" + (uzytkownicy.UserInfo.id_serwisu != 1 ? " AND id_serwisu = " + uzytkownicy.UserInfo.id_serwisu : " ") + " ORDER BY data DESC, nr DESC, id_serwisu");

            // A status 4 row is shown as 5 when the PR positions with status 4 include at least
            // one with inne 3 or 7 and none with any other inne. For example, inne values 3 and 7
            // give counts 2 and 0, so the status becomes 5, while 3 and 5 give 1 and 1, so it
            // stays 4. Only the in-memory row changes.
            if (uzytkownicy.UserInfo.id_serwisu == 1)
            {
                try
                {
                    PrPosition ppr = new PrPosition(   );
                    var wyb = from p in dtDokumenty.AsEnumerable()
                              where ((int)p.Field<int>("status")) == 4
                              select p;

                    foreach (DataRow dr in wyb)
                    {
                        int nieNaprawione = 0;
                        int naprawione = 0;
                        try
                        {
                            // Uses the first PR document whose position points at one of this
                            // document's rma_poz rows. When none exists, the lookup throws and the
                            // status is left as it was.
                            ppr.Values.id_dok = (int)Database.GetValueSQL("SELECT pr_poz.id_dok FROM pr_poz, rma_poz WHERE pr_poz.id_rma_poz = rma_poz.pid AND rma_poz.id_dok = " + dr["id"] + " LIMIT 1");
                            ppr.Fill();
                            nieNaprawione = (from p in ppr.dtPozycje.AsEnumerable()
                                             where p.Field<int>("status") == 4 && (p.Field<int>("inne") == 3 || p.Field<int>("inne") == 7)
                                             select p).Count();

                            naprawione = (from p in ppr.dtPozycje.AsEnumerable()
                                          where p.Field<int>("status") == 4 && (p.Field<int>("inne") != 3 && p.Field<int>("inne") != 7)
                                          select p).Count();

                            if (nieNaprawione > 0 && naprawione == 0)
                                dr["status"] = 5;
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }


            dgDokumenty.DataSource = dtDokumenty;
        }

        /// <summary>
        /// Returns 2000-01-01 when the lookup from pr through pz to rma fails.
        /// </summary>
        public DateTime GetDateOfRMA(int pidPR)
        {
            try
            {
                return Convert.ToDateTime(Database.GetValueSQL("SELECT rma.data FROM pr, pz, rma WHERE pr.id_pz = pz.id AND pz.id_rma = rma.id AND pr.pid = " + pidPR));
            }
            catch
            {
            }
            return Convert.ToDateTime("2000-01-01");
        }
        
        /// <summary>
        /// Drops the grid's current row from dtDokumenty and deletes the positions for the id from
        /// GetCurrId when it is positive. Always returns -1.
        /// </summary>
        public override int Delete()
        {
            int i = GetCurrId();
            dtDokumenty.Rows.Remove(((DataRowView)dgDokumenty.CurrentRow.DataBoundItem).Row);
            if (i > 0)
                new pozRMA().DeleteAll(i);
            return -1;
        }

        /// <summary>
        /// Blocks while pumping UI messages until the RmaReceipt sets end, then returns its pz. A
        /// document without a client first gets one picked in the Klienci dialog, prefilled with
        /// its kunnr. With no pick the method returns null; otherwise the pick becomes both client
        /// and payer and is saved.
        /// </summary>
        public GoodsReceipt PrzyjmnijZN(int pidZN, bool zlisty)
        {
            RmaReceipt pg   = new RmaReceipt(pidZN);
            classes.RmaDocument czn = new classes.RmaDocument();
            czn.Fill(pidZN);
            TabPage tp;
            if (czn.id_klienta  == 0)
            {
                MessageBox.Show("Klient nie ma numeru z SAP, trzeba go uzupełnić i wybrać klawiszem <Wybierz>");
                Klienci kl = new Klienci(0);
                kl.ZwykleOkno = true;
                kl.kunnr = czn.kunnr ;
                kl.ShowDialog();

                if (kl.klient == null) 
                    return null;

                if (kl.klient.id == 0)
                {
                    MessageBox.Show("Nie wybrałeś klienta");
                    return null;
                }

                czn.id_platnika = czn.id_klienta = kl.klient.id;
                czn.Update();
            }
            tp = system.NewTab(pg, "Przyjęcie ZN", MainForm.Instance.tcMain.SelectedTab);
            while (!pg.end)
                Application.DoEvents();
            return pg.pz;
        }
    }
}
