/*
 * Edits one goods-receipt document: header fields, a customer/payer control, a document-number
 * panel and a grid bound to the item table that pozPZ fills. The constructor stores the document
 * id and links pozPZ to the grid. Load then either prepares a blank document or reads an existing
 * one. Save writes the header and then the items between StartDB and EndDB, and reloads the grid.
 * The WZ and PR buttons open new tabs pre-filled with this receipt's client, payer and item rows.
 */
using servis.AppReports;
using servis.classes;
using servis.controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace servis
{
    public partial class PZ : servis.controls.myForm
    {
        /// <summary>
        /// Read only in PZ_Load, so it must be set before the form loads; when true, the save and
        /// finish buttons start disabled.
        /// </summary>
        public bool blokujZapis = false;
        GoodsReceiptItem pozPZ = new GoodsReceiptItem();
        wyrob wyroby = new wyrob();
        GoodsReceipt pz = new GoodsReceipt();

        /// <summary>
        /// An id of 0 means a new document. Setting Values.id_dok makes pozPZ.Fill load only this
        /// document's rows.
        /// </summary>
        public PZ(int id)
        {
            pz.id = id;
            InitializeComponent();
            pozPZ.Values.id_dok = id;
            pozPZ.dgPozycje = dgPozPz;
            if (MainForm.IsTkMode)
            {
                // In TK mode follow-up documents and customer selection are off; a successful save
                // re-enables the WZ and PR buttons only outside TK mode.
                btWZ.Enabled = btPR.Enabled = klientPlatnik1.Enabled = false;
            }
        }

        private void PZ_Load(object sender, EventArgs e)
        {
            if (blokujZapis)
            {                
                btZakoncz.Enabled = btZapisz.Enabled = false;
            }
            
            dgPozPz.DataSource = pozPZ.Fill();
            dgPozPz.keyF1 = this.keyF1;
            dgPozPz.pozycja = pozPZ;
            dgPozPz.obsluzNumerFiskalny = true;

            nuDok.GlownyDok = controls.numeryDok.Glowny.Pz;
            // A new document has no id yet, so PR and WZ, which link by pz.id, stay disabled until
            // the first save. If GetNextDocNumber returns 42, the panel shows "00042".
            if (pz.id == 0)
            {                
                btPR.Enabled = btWZ.Enabled = false;
                hrWydrukowany.Checked = false;
                klientPlatnik1.Dokument = pz;
                nuDok.DocumentNumber = pz.GetNextDocNumber(0).ToString().PadLeft(5, '0');
                nuDok.DataDok = DateTime.Today.ToShortDateString();
            }
            else
            {
                // For an existing document the customer control is disabled, so the client and
                // payer saved with it cannot be changed here.
                pz.Fill(pz.id);
                hrWydrukowany.Checked = pz.wydrukowany;
                hrList.Text = pz.list;
                tbNotatka.Text = pz.notatka;

                klientPlatnik1.Enabled = false;
                klientPlatnik1.Dokument = pz;

                nuDok.IDGlownegoDok = pz.id;

                SprawdzStatus();
            }
            system.SendClick(this);
        }

        private void btDodaj_Click(object sender, EventArgs e)
        {
            Wyroby wroby = new Wyroby();
            wroby.ZwykleOkno = true;
            wroby.selectMode = true;
            wroby.ShowDialog();
            if (wroby.wybrany)
            {
                // A new row starts with quantity 1 and zero ids. Its id_dok is 0 on an unsaved
                // document, but Save later passes the real header id to PozSave.
                DataRow r = pozPZ.Add();
                r["ilosc"] = 1;
                r["nazwa"] = wroby.Product.nazwa;
                r["id_dok"] = pz.id;
                r["haczyk"] = 0;
                r["id_rma_poz"] = 0;
                r["id"] = 0;
                r["kod_wyrobu"] = wroby.Product.kod_wyr;
                r["index"] = wroby.Product.index;
                btUsun.Wlaczony = true;
            }
            
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Usunąć pozycję?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {                
                pozPZ.Delete();
            }
            
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                btPR.Enabled = btWZ.Enabled = !MainForm.IsTkMode;
                MessageBox.Show("Zapisano poprawnie");
            }
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btDrukuj_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                Raport r = new Raport();
                r.PrintDoc(pz, new Dictionary<string, string> { { "notatka", pz.notatka } });
            }
            
        }

        /// <summary>
        /// pz.Save may change the number passed by ref, so it is written back to the panel; on
        /// false nothing is stored and false is returned. A new header gets its id from pz.Save()
        /// and renames the tab, while an existing one is updated. The items are saved under that
        /// id, then id_dok is reset and the grid refilled so rows show their stored state.
        /// </summary>
        bool Save()
        {
            pz.list = hrList.Text;

                            
                String nrDok = nuDok.DocumentNumber;
                if (pz.Save(ref nrDok, nuDok.DataDok,pz))
                {
                    nuDok.DocumentNumber = nrDok;
                    pz.StartDB();
                    if (pz.id == 0)
                    {
                        pz.id = pz.Save();
                        system.SetTabPageName("Nowy PZ", system.DajNumerDokumentu(pz));
                    }
                    else
                    {
                        pz.Update();
                    }
                    pozPZ.PozSave(pz.id);
                    pz.EndDB();
                    pozPZ.Values.id_dok = pz.id;
                    dgPozPz.DataSource = pozPZ.Fill();
                    // If the browse form is not found or is not a Przeglad, the null call throws
                    // and the catch ignores it.
                    try
                    {
                        var v = (system.GetForm("Przegląd PZ") as Przeglad);
                        v.Odswiez();
                    }
                    catch { }
                    nuDok.IDGlownegoDok = pz.id;
                    return true;
                }
                else return false;
    } 

        private void btWZ_Click(object sender, EventArgs e)
        {
            classes.pr p = new classes.pr();
            // A receipt that already has a PR must get its WZ from that PR instead. Otherwise the
            // user confirms, for example "Jest już: 2 WZ, zrobić kolejną?" when two exist.
            dokument d = p.Find("id_pz",pz.id);
            
            if (d != null)
            {
                MessageBox.Show("Ta PZ ma PR.\n Zrób WZ z PR");
            }
            else
            {
                d = new dokument(dokument.DocumentType.GoodsIssue);
                int num = d.CountDoc("id_pz", pz.id);
                string msg;
                if (num == 0)
                    msg = "Nie ma WZ, zrobić nową?";
                else
                    msg = "Jest już: " + num + " WZ, zrobić kolejną?";

                if (MessageBox.Show(msg, "", MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
                {
                    // The new WZ has id 0 and is given this receipt's client, payer, link id and
                    // item rows.
                    WZ frm = new WZ(0);
                    frm.wz.klient.GetKlientFromServis(pz.id_klienta);
                    frm.wz.platnik.GetKlientFromServis(pz.id_platnika);
                    frm.wz.ReceiptId = pz.id;
                    frm.pozWZ.Fill();
                    frm.pozWZ.FillFromTo(pozPZ.dtPozycje, frm.pozWZ.dtPozycje, false, false, false);
                    system.NewTab(frm, "Nowy WZ", MainForm.Instance.tcMain.SelectedTab);

                }
            }
            

        }

        private void btPR_Click(object sender, EventArgs e)
        {
            dokument d = new dokument(dokument.DocumentType.Purchase);
            // Only one PR is allowed per receipt: any count above zero stops here. Otherwise this
            // form closes and a pre-filled PR opens in a new tab.
            int num = d.CountDoc("id_pz", pz.id);
            if (num == 0)
            { }
            else
            {
                MessageBox.Show("Jest już dokument PR do tej PZ");
                return;
            }

            PR frm = new PR(0);
            frm.pr.klient.GetKlientFromServis(pz.id_klienta);
            frm.pr.id_pz =  pz.id;
            frm.pr.platnik.GetKlientFromServis(pz.id_platnika);
            frm.pr.id_platnika = pz.id_platnika;
            frm.pozPR.Fill();
            frm.pozPR.FillFromTo(pozPZ.dtPozycje, frm.pozPR.dtPozycje,false,false,false,false,true,false);
            Close();
            system.NewTab(frm,"Nowy PR",MainForm.Instance.tcMain.SelectedTab);        
            
        }

        private void btNowy_Click(object sender, EventArgs e)
        {

        }

        private void btZakoncz_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                Close();
            }
        }

        private void dgPozPz_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Called from Load for saved documents: once a PR references this receipt, adding and
        /// removing items is disabled.
        /// </summary>
        void SprawdzStatus()
        {
            dokument d = new dokument(dokument.DocumentType.Purchase);
            int num = d.CountDoc("id_pz", pz.id);
            if (num > 0)
            {
                btDodaj.Enabled = btUsun.Enabled = false;
            }
        }
    }
}
