/*
 * Loads an RMA document by id and lets the user confirm which of its positions and accessories
 * were received, then turns that choice into a goods receipt. On load, the header goes to the
 * read-only boxes and the positions fill the upper grid, all checked. Each position's accessory
 * flags become checked rows of dtZalaczniki in the lower grid. Ok builds a GoodsReceipt from the
 * RMA header, saves one item per checked position and its checked accessories, sets the RMA status
 * to 2, then notifies and refreshes other open forms. Ok depends on Load having filled
 * poz.dtPozycje and dtZalaczniki first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace servis
{
    public partial class RmaReceipt : servis.controls.myForm
    {
        private classes.RmaDocument rma = new classes.RmaDocument();
        /// <summary>
        /// Used twice: dtPozycje holds the position rows, while ZapiszZalacznik refills Values for
        /// each position in turn, so after loading Values holds the last position's data.
        /// </summary>
        private classes.pozRMA poz = new classes.pozRMA();
        
        /// <summary>
        /// One row per accessory; pid2 links it to a position's pid and jest2 holds 1 for present
        /// or 0 for absent.
        /// </summary>
        private DataTable dtZalaczniki = new DataTable();
        private BindingSource bsZalaczniki = new BindingSource();

        /// <summary>
        /// Stays null unless Ok runs; it is then the receipt that was saved.
        /// </summary>
        public classes.GoodsReceipt pz;

        /// <summary>
        /// RMA document id, used both for rma.Fill and as id_dok in the position query.
        /// </summary>
        int pid = 0;

        public RmaReceipt(int pid)
        {
            this.pid = pid;
            InitializeComponent();

            // Turning off auto-generation means only the designer's four columns show, bound by
            // DataPropertyName to the column names added below, so the names must match.
            dgZalaczniki.AutoGenerateColumns = false;
            
            dtZalaczniki.Columns.Add("nazwa2", typeof(string));
            dtZalaczniki.Columns.Add("sn2", typeof(string));
            dtZalaczniki.Columns.Add("pid2", typeof(int));
            dtZalaczniki.Columns.Add("jest2", typeof(int));
        }
        private void btAnuluj_Click(object sender, EventArgs e)
        {
            // Answering No keeps the form open; Yes closes it, and nothing has been written
            // because all saving happens in btOk_Click.
            if (MessageBox.Show("Czy rezygnujesz z wprowadzonych zmian?", "", MessageBoxButtons.YesNo) == DialogResult.No) return;
            Close();   
        }

        private void PrzyjecieRMA_Load(object sender, EventArgs e)
        {
            rma.Fill(pid);
            tbNr.Text = rma.nr.ToString();
            tbData.Text = rma.data;
            tbKlient.Text = rma.klient.nazwa;


            // The constant 1 AS jest makes every position start checked; Ok later reads jest as an
            // int, 1 or 0.
            poz.dtPozycje = MainForm.db.GetDTFromDB("SELECT pid, sn, typ_urzadzenia, nazwa, 1 AS jest, kod_wyrobu, index FROM rma_poz WHERE id_dok = " + pid + " ORDER BY pid");

            dgKasyPodzespoly.DataSource = poz.dtPozycje;

            // The grid and the binding source share the same table, so edits in the grid change
            // dtZalaczniki directly.
            bsZalaczniki.DataSource = dgZalaczniki.DataSource = dtZalaczniki;

            // Appends each position's accessory rows in pid order, matching the ORDER BY above.
            for (int i = 0; i < poz.dtPozycje.Rows.Count; i++)
            {
                ZapiszZalacznik((int)poz.dtPozycje.Rows[i]["pid"]);
            }
        }

        /// <summary>
        /// Sets jest2 to 0 on every accessory row of the given position, so unchecking a position
        /// also unchecks its accessories in the table.
        /// </summary>
        private void UstawFalse(int pid)
        {
            DataRow[] dr = dtZalaczniki.Select("pid2 = " + pid);
            for(int i= 0; i < dr.Count(); i++)
            {
                dr[i].SetField<int>("jest2", 0);
            }
        }
        private void btOk_Click(object sender, EventArgs e)
        {
            pz = new classes.GoodsReceipt();
            pz.klient.GetKlientFromServis(rma.id_klienta);
            pz.id_klienta = rma.id_klienta;
            pz.id_platnika = rma.id_platnika;
            pz.RmaId = rma.id;
            // The number comes from GetNextDocNumber(0) and the date is today's short date string.
            pz.nr = pz.GetNextDocNumber(0);
            pz.data = DateTime.Today.ToShortDateString();
            pz.id_serwisu = classes.uzytkownicy.UserInfo.id_serwisu;
            pz.login = classes.uzytkownicy.UserInfo.login;
            pz.notatka = tbNotatka.Text;
            pz.list = rma.list;

            // Every item save and the RMA update happen between StartDB and EndDB.
            pz.StartDB();
            pz.id = pz.Save();


            // A single item object is reused for every Save and only some fields are reassigned.
            // An accessory saved right after its position therefore keeps that position's sn,
            // index, id_rma_poz and kod_wyrobu.
            classes.GoodsReceiptItem poz2 = new classes.GoodsReceiptItem();
            poz2.Values.id_dok = pz.id;
            // Example: position A checked with Kluczyki checked, and position B unchecked. The
            // result is A saved with haczyk 0, then Kluczyki saved with haczyk 1, while B and its
            // accessories are skipped. If no position is checked, the else branch saves checked
            // accessories on their own.
            if (poz.dtPozycje.Select("jest = 1").Count() > 0)
            {
                for (int i = 0; i < poz.dtPozycje.Rows.Count; i++)
                {
                    if ((int)poz.dtPozycje.Rows[i]["jest"] == 0)
                    {
                        UstawFalse((int)poz.dtPozycje.Rows[i]["pid"]);
                        continue;
                    }
                    poz2.Values.ilosc = 1;
                    poz2.Values.sn = poz.dtPozycje.Rows[i]["sn"].ToString();
                    poz2.Values.nazwa = poz.dtPozycje.Rows[i]["nazwa"].ToString();
                    poz2.Values.index = poz.dtPozycje.Rows[i]["index"].ToString();
                    poz2.Values.id_rma_poz = (int)poz.dtPozycje.Rows[i]["pid"];
                    poz2.Values.haczyk = 0;
                    poz2.Values.kod_wyrobu = (int)poz.dtPozycje.Rows[i]["kod_wyrobu"];
                    poz2.Save();

                    // Only accessories of the position just saved are visited here, and unchecked
                    // ones are skipped.
                    DataRow[] dr = dtZalaczniki.Select("pid2 = " + poz.dtPozycje.Rows[i]["pid"]);
                    for (int d = 0; d < dr.Length; d++)
                    {
                        if ((int)dr[d]["jest2"] == 0)
                        {
                            continue;
                        }
                        poz2.Values.ilosc = 1;
                        poz2.Values.nazwa = dr[d]["nazwa2"].ToString();
                        poz2.Values.haczyk = 1;
                        poz2.Save();
                    }
                }
            }
            else
            {
                // Here each accessory is saved with haczyk 0 and its own pid2 as id_rma_poz; sn,
                // index and kod_wyrobu are not set in this branch.
                foreach(DataRow dr in dtZalaczniki.Rows)
                {
                    if ((int)dr["jest2"] == 0)
                    {
                        continue;
                    }
                    poz2.Values.ilosc = 1;
                    poz2.Values.nazwa = dr["nazwa2"].ToString();
                    poz2.Values.id_rma_poz = (int)dr["pid2"];
                    poz2.Values.haczyk = 0;
                    poz2.Save();
                }
            }

            // Status 2 is written after all items are saved and before EndDB.
            rma.status = 2;
            rma.Update();
            
            pz.EndDB();

            // The status mail is sent only after EndDB.
            classes.system.MailNaZmianeStatusu(rma.id, 2);
            try
            {
                // Every form matched by "ZN*" is cast to RMA and rechecked. Any exception,
                // including the one from a null cast, is swallowed, so Close still runs.
                List<Form> ls = classes.system.GetForms("ZN*");
                foreach (Form jj in ls)
                {
                    (jj as RMA).SprawdzStatus(true);
                }

            }
            catch { }
            // Refreshing the "Przegląd PZ" view is also best-effort: any exception is ignored.
            try
            {
                (classes.system.GetForm("Przegląd PZ") as Przeglad).Odswiez();
            }
            catch
            {
            }

            Close();
        }

        /// <summary>
        /// Loads the position by its pid and adds one checked row per flag equal to 1, in the fixed
        /// order below. For example, kluczyki 1 and cd 1 give "Kluczyki" and then "CD". For "inne"
        /// the row name is the free text inne_opis.
        /// </summary>
        private void ZapiszZalacznik(int pid)
        {
            poz.Values.id_dok = pid;
            poz.Fill(pid);
  
            if (poz.Values.kluczyki == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Kluczyki";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.ksiazka == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Książka serwisowa";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.rolka == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Rolka zwijacza kopii";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.kabel_interf == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Kabel interfejsu";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.kabel_zas == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Kabel zasilający";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.inne == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = poz.Values.inne_opis;
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.walek == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Wałek drukarki";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.karta == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Karta gwarancyjna";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.micro_sd == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Karta micro SD";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.cd == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "CD";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.instrukcja == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Instrukcja obsługi";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            if (poz.Values.smycz == 1)
            {
                DataRow dr = dtZalaczniki.NewRow();
                dr["nazwa2"] = "Smycz";
                dr["jest2"] = 1;
                dr["pid2"] = pid;
                dtZalaczniki.Rows.Add(dr);
            }
            
        }

    }
}
