/*
 * A document list window for one document type: it shows the documents of a date range in a grid,
 * filters them by text or service status, and opens, creates, prints, deletes or cancels the
 * selected one. Every load goes through the shared dokument object: it gets the grid and the date
 * range, FillDok fills dtDokumenty, and that table is wrapped in the BindingSource that backs the
 * grid and carries all filters. Editors open as tabs in the main window, and this form pumps
 * messages until the editor's end flag is set. It then reloads the list and puts the cursor back
 * on the row it was on. Only the Rma type gets the status combo, the accept button, cancellation
 * instead of deletion and row colouring.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using servis.classes;
using servis.controls;
using System.Text.RegularExpressions;

namespace servis
{
    public class Przeglad : controls.myForm
    {
        /// <summary>
        /// Set by the caller before the form loads; each Przeglad_Load copies it into
        /// btWybierz.Visible, so the pick button only appears when the window is used to choose a
        /// document.
        /// </summary>
        public bool wybierz;
        /// <summary>
        /// Result of a pick: btWybierz_Click stores the current document id here before closing,
        /// and the caller reads it afterwards.
        /// </summary>
        public int id;
        /// <summary>
        /// Shared source of all data: it keeps the date range and the grid reference, FillDok fills
        /// dtDokumenty, and GetCurrId gives the id used by every button handler.
        /// </summary>
        private dokument dok;
        /// <summary>
        /// Copied from dok in the constructor; every handler switches on it to pick an editor, a
        /// print layout or a filter rule.
        /// </summary>
        classes.dokument.DocumentType typ;
        

        /// <summary>
        /// Holds dok.dtDokumenty between the table and the grid, so Filter and Position can be set
        /// without touching the table; Position is saved and restored around every reload.
        /// </summary>
        BindingSource bs = new BindingSource();
        /// <summary>
        /// okno do przeglądania dokumentów.
        /// </summary>
        /// <param name="dok">obiekt dokument</param>
        public Przeglad(dokument dok)
        {
            // dok must be stored before InitializeComponent, because setting SelectedIndex further
            // down fires cbRMAstatus_SelectedIndexChanged, which the designer code has already
            // wired.
            this.dok = dok;
            InitializeComponent();
                typ = dok.Type;
                // KodTypu gives the short code, e.g. Rma gives "rma", which becomes "RMA" and is
                // then shown as "ZN".
                lbTyp.Text = KodTypu(typ).ToUpper();
                if (lbTyp.Text == "RMA") lbTyp.Text = "ZN";
                // keyEnter always returns false; it is handed to the grid as its Enter-key
                // callback.
                dgDokum.keyEnter = keyEnter;
                // jakby to przegląd RMA :)))
                if (dok.Type == dokument.DocumentType.Rma)
                {
                    status.Visible = true;
                    btPrzyjmij.Visible = true;
                    cbRMAstatus.Visible = true;
                    // The combo lists the statuses from rma_statusy, ordered by id; nazwa is shown
                    // and id is the value that cbRMAstatus_SelectedIndexChanged turns into a
                    // filter.
                    cbRMAstatus.DataSource = MainForm.db.GetDTFromDB("SELECT nazwa, id FROM rma_statusy ORDER BY id");
                    cbRMAstatus.DisplayMember = "nazwa";
                    cbRMAstatus.ValueMember = "id";
                    // Selecting the second entry fires cbRMAstatus_SelectedIndexChanged, so the
                    // list opens already filtered on that status.
                    cbRMAstatus.SelectedIndex = 1;

                    // dodajemy kolumnę na courierów
                    DataGridViewTextBoxColumn kurier = new DataGridViewTextBoxColumn();
                    kurier.HeaderText = "Kurier";
                    kurier.DataPropertyName = "kurier";
                    dgDokum.Columns.Add(kurier);
                    // The client column is narrowed by 280 pixels to make room for the added
                    // courier column, which is bound to the "kurier" field of the table.
                    dgDokum.Columns["clKlient"].Width -= 280;

                }
                // Same RMA-to-ZN renaming as the label, so the caption reads e.g. "Przegląd ZN".
                this.Text = "Przegląd " + (KodTypu(typ).ToUpper() == "RMA" ? "ZN" : KodTypu(typ).ToUpper());
                if (typ == dokument.DocumentType.Rma || typ == dokument.DocumentType.PurchaseReceipt)
                {
                    // Only these two types get an F1 handler; keyF1 looks a serial number up in
                    // their item tables.
                    dgDokum.keyF1 = keyF1;

                }
                if (typ == dokument.DocumentType.Rma)
                    btUsun.Text = "Anuluj";
                    
           
        }

        /// <summary>
        /// Enter-key callback for the grid; it does nothing and always returns false.
        /// </summary>
        private bool keyEnter()
        {
            return false;
        }

        /// <summary>
        /// wejście w dokument
        /// </summary>
        private void btWejdz_Click(object sender, EventArgs e)
        {
            
                
            // With no current row there is nothing to open.
            if (dgDokum.CurrentRow == null)
                return;
            int currId = dok.GetCurrId();
            // Remembered so the cursor can go back to the same row once the reload in
            // Przeglad_Load has replaced the grid data.
            int pos = bs.Position;
            // The document number from the clNr cell becomes the tab title.
            string title = dgDokum.CurrentRow.Cells["clNr"].Value.ToString();
            // Each case opens the editor for the selected id in a new tab. It reads the editor
            // back from the tab's first control and then spins Application.DoEvents until that
            // editor sets end, so this handler only returns after the user closes the editor.
            // Types not listed fall through and just reload.
            switch (typ)
            {
                case dokument.DocumentType.PurchaseReceipt:
                    PZ pz = new PZ(currId);
                    TabPage tab = system.NewTab(pz, title, MainForm.Instance.tcMain.SelectedTab);
                    pz = (PZ)tab.Controls[0];
                    while (!pz.end)
                    {
                        Application.DoEvents();
                    }
                    break;
                case dokument.DocumentType.GoodsIssue:
                    WZ wz = new WZ(currId);
                    tab = system.NewTab(wz, title, MainForm.Instance.tcMain.SelectedTab);
                    wz = (WZ)tab.Controls[0];
                    while (!wz.end)
                    {
                        Application.DoEvents();
                    }
                    break;
                case dokument.DocumentType.Purchase:
                    PR pr = new PR(currId);
                    tab = system.NewTab(pr, title, MainForm.Instance.tcMain.SelectedTab);
                    pr = (PR)tab.Controls[0];
                    while (!pr.end)
                    {
                        Application.DoEvents();
                    }
                    break;
                case dokument.DocumentType.KlPosition:
                    CalculationForm kl = new CalculationForm(currId);
                    tab = system.NewTab(kl, title, MainForm.Instance.tcMain.SelectedTab);
                    kl = (CalculationForm)tab.Controls[0];
                    while (!kl.end)
                    {
                        Application.DoEvents();
                    }
                    break;
                case dokument.DocumentType.Rma:
                    RMA rma = new RMA(currId);
                    tab = system.NewTab(rma, title, MainForm.Instance.tcMain.SelectedTab);
                    rma = (RMA)tab.Controls[0];
                    while (!rma.end)
                    {
                        Application.DoEvents();
                    }
                    break;
            }
            // A null sender reloads without resetting the date range, which Przeglad_Load does
            // only for the real Load event.
            Przeglad_Load(null, null);
            bs.Position = pos;
        }

        /// <summary>
        /// For Rma this only arms the cancellation text box: tbOpisAnulowania becomes editable and
        /// has Anuluj as its tooltip action, so the cancellation itself happens in Anuluj. For
        /// other types it asks for confirmation and deletes the document.
        /// </summary>
        private void btUsun_Click(object sender, EventArgs e)
        {
            if (typ == dokument.DocumentType.Rma)
            {
                tbOpisAnulowania.myToolTipLabel = lbOpisAnulowania;
                tbOpisAnulowania.myToolTipAction = Anuluj;
                tbOpisAnulowania.ReadOnly = false;
                tbOpisAnulowania.myToolTipText = "wpisz przyczynę anulowania i naciśnij <ENTER>, <ESC> - rezygnacja";
            }
            else
                if (MessageBox.Show("Na pewno usunąć ?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (typ == dokument.DocumentType.PurchaseReceipt)
                    {
                        // Before a goods receipt is deleted, the RMA document linked through its
                        // RmaId is loaded and set back to status 1.
                        GoodsReceipt p = new GoodsReceipt();
                        p.Find(dok.GetCurrId());
                        RmaDocument r = new RmaDocument();
                     
                     
                        // If the linked RMA can't be loaded or saved, the exception is swallowed
                        // and the deletion still goes ahead.
                        try
                        {
                            r.Fill(p.RmaId);
                            r.status = 1;
                            r.Update();

                        }
                        catch { }

                     
                    }
                    // dok.Delete works on the current document; the list is reloaded right after,
                    // keeping the date range.
                    dok.Delete();
                    Przeglad_Load(null, null);
                }
        }
        /// <summary>
        /// załadowansie okna do przeglądu
        /// </summary>
        private void Przeglad_Load(object sender, EventArgs e)
        {
            
            // Only the real Load event passes a sender; then the range is reset to the last 30
            // days, e.g. today minus 30 up to today. Refresh calls pass null and keep the range
            // the user picked.
            if (sender != null)
            {
                dtp1.Value = Convert.ToDateTime(DateTime.Today.AddDays(-30));
                dtp2.Value = DateTime.Today;
            }
            // The grid is handed to dok before FillDok, and the date range is copied from the
            // pickers, so the query always matches what the pickers show.
            dok.dgDokumenty = dgDokum;
            dok.DateFrom = dtp1.Value;
            dok.DateTo = dtp2.Value;
            dok.FillDok();
            bs.DataSource = dok.dtDokumenty;
            dgDokum.DataSource = bs;
            btWybierz.Visible = wybierz;
            // In TkMode deleting and cancelling are never possible; this check runs on every
            // reload.
            if (MainForm.IsTkMode)
            {
                btUsun.Enabled = false;
            }
            if (typ == dokument.DocumentType.Rma)
                Koloruj();

        }
        /// <summary>
        /// zmiana daty od ...tetełko
        /// </summary>
        private void dtp1_ValueChanged(object sender, EventArgs e)
        {
            // Reloads with the new start date. If the fill fails, the exception is swallowed and
            // the grid keeps its previous data source.
            try
            {
                dok.DateFrom = dtp1.Value;
                dok.FillDok();
                bs.DataSource = dok.dtDokumenty;
                dgDokum.DataSource = bs;
            }
            catch
            {
            }
            // Koloruj checks the type itself, so calling it here is harmless for non-RMA lists.
            Koloruj();
        }
        /// <summary>
        /// Same as dtp1_ValueChanged, for the end date of the range.
        /// </summary>
        private void dtp2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dok.DateTo = dtp2.Value;
                dok.FillDok();
                bs.DataSource = dok.dtDokumenty;
                dgDokum.DataSource = bs;
            }
            catch
            {
            }
            Koloruj();
        }
        private void btDrukuj_Click(object sender, EventArgs e)
        {
            // An empty grid has no current document to print.
            if (dgDokum.Rows.Count == 0)
                return;
            AppReports.Raport rap = new AppReports.Raport();
            // Loads the current document into dok, and the client data is read with the short type
            // code; "rma" has to become "zn" for GetKlient.
            dok.Fill(dok.GetCurrId());
            string doc = KodTypu(typ);
            if (doc == "rma") doc = "zn";
            dokument.Klient kl = dok.GetKlient(doc, dok.GetCurrId());
            // Purchase printout: the linked receipt, delivery note and RMA are each shown as
            // "nr/data", or as an empty string when Find returns null.
            if (typ == dokument.DocumentType.Purchase)
            {
                classes.pr pr = new classes.pr();
                pr.Fill(dok.GetCurrId());
                GoodsReceipt pz = new GoodsReceipt();
                dokument d = pz.Find("id",   pr.id_pz);
                DeliveryNote wz = new DeliveryNote();
                dokument d1 = wz.Find("id_pr", pr.id);
                string nr_pz = "";
                if (d != null)
                {
                    nr_pz = d.nr + "/" + d.data;
                }
                string nr_wz = "";
                if (d1 != null)
                {
                    nr_wz = d1.nr + "/" + d1.data;
                }
                RmaDocument rma = new RmaDocument();
                // The RMA is found through the RmaId of the receipt object that pz.Find used
                // above.
                dokument d2 = rma.Find(pz.RmaId);
                string nr_rma = "";
                if (d2 != null)
                {
                    nr_rma = d2.nr+ "/" + d2.data;
                }
                rap.PrintDoc(dok, new Dictionary<string, string>()
                {
                        {"pz",nr_pz}
                        ,{"wz",nr_wz}
                        ,{"spedycja","Opłata spedycyjna: " + (pr.oplata ? "TAK" : "NIE")}
                        ,{"tel",pr.klient.tel}
                        ,{"platnik", kl.pNazwa}
                        ,{"pkod",kl.pKod}
                        ,{"pmiasto",kl.pMiasto}
                        ,{"pulica",kl.pUlica}
                        ,{"pemail",pr.platnik.email}
                        ,{"ptel",pr.platnik.tel}
                        ,{"notatka",pz.notatka == null ? "" : pz.notatka}
                         ,{ "uwagi", pr.uwagi }
                        ,{"rma",nr_rma}
                });
            }
            else
            {
                // The KL printout adds calculation data. typ is "Po gwarancji" when wysylka is
                // below 2 and "Gwarancja" otherwise, and suma is the sum of the wartosc column of
                // all positions, which is "0" when there are none.
                if (typ == dokument.DocumentType.KlPosition)
                {
                    // specjalne dane dla KL
                    CalculationRecord kalk = new CalculationRecord();
                    kalk.Fill(dok.GetCurrId());
                    
                    KlPosition poz = new KlPosition();
                    poz.Fields.id_dok = kalk.id;
                    poz.Fill();
                    rap.PrintDoc(dok, new Dictionary<string, string>()
                    {
                        {"uwagi",kalk.uwagi}
                        ,{"typ",kalk.wysylka < 2 ? "Po gwarancji" : "Gwarancja"}
                        ,{"suma",poz.dtPozycje.AsEnumerable().Sum(p => p.Field<decimal>("wartosc")).ToString()}
                        ,{"platnik",kl.pNazwa}
                        ,{"platnikKod",kl.pKod}
                        ,{"platnikMiasto",kl.pMiasto}
                        ,{"platnikUlica",kl.pUlica}
                        ,{"platnikNip",kalk.platnik.nip == null ? "" : kalk.platnik.nip}
                        ,{"platnikKunde",kalk.platnik.kunnr == null ? "" : kalk.platnik.kunnr}
                        ,{"platnosc",kalk.platnosc == null ? "" : kalk.platnosc}
                        ,{"uwagi2",kalk.uwagi2}

                    });
                }
                else
                {
                    // The RMA printout needs the carrier id for GetListPrzewozowy. It is looked up
                    // by courier name with single quotes doubled, and stays 0 if the query fails
                    // or the cast throws.
                    if (typ == dokument.DocumentType.Rma)
                    {
                        RmaDocument rma = new RmaDocument();
                        rma.Fill(dok.GetCurrId());
                        int id_przez = 0;
                        try
                        {
                            id_przez = (int)MainForm.db.GetValueSQL(string.Format("SELECT id FROM przez WHERE nazwa = '{0}'", (rma.kurier ?? "").Replace("'", "''")));
                        }
                        catch { }
                        rap.PrintDoc(dok, new Dictionary<string, string>()
                        {
                            {"kurier",rma.kurier}
                            ,{"list",system.GetListPrzewozowy(rma.list,id_przez)}
                            ,{"platnik",kl.pNazwa}
                            ,{"pkod",kl.pKod}
                            ,{"pmiasto",kl.pMiasto}
                            ,{"pulica",kl.pUlica}
                            ,{"mail",rma.wysylac_mail == 1 ? "Tak" : "Nie"}
                            ,{"telefon",rma.tel}
                            ,{"email2",rma.mail}

                        });
                    }
                    else
                    {
                        // Goods receipts add only their note; every other type prints with the
                        // default fields.
                        if (typ == dokument.DocumentType.PurchaseReceipt)
                        {
                            GoodsReceipt pz = new GoodsReceipt();
                            pz.Fill(dok.GetCurrId());
                            rap.PrintDoc(dok, new Dictionary<string, string>()
                            {
                                {"notatka",pz.notatka}
                            });
                        }
                        else
                        rap.PrintDoc(dok);
                    } 
                }
            }
        }

        /// <summary>
        /// Same open-and-wait pattern as btWejdz_Click, but with id 0, which opens an empty editor
        /// for a new document of the current type.
        /// </summary>
        private void btNowy_Click(object sender, EventArgs e)
        {
            switch (typ)
            {
                case dokument.DocumentType.PurchaseReceipt:
                    PZ pz = new PZ(0);
                    TabPage tab = system.NewTab(pz, "Nowy PZ", MainForm.Instance.tcMain.SelectedTab);
                    pz = (PZ)tab.Controls[0];
                    while (!pz.end)
                    {
                        Application.DoEvents();
                    }
                    break;
                case dokument.DocumentType.GoodsIssue:
                    WZ wz = new WZ(0);
                    tab = system.NewTab(wz, "Nowy WZ", MainForm.Instance.tcMain.SelectedTab);
                    wz = (WZ)tab.Controls[0];
                    while (!wz.end)
                    {
                        Application.DoEvents();
                    }
                    break;
                case dokument.DocumentType.Purchase:
                    PR pr = new PR(0);
                    tab = system.NewTab(pr, "Nowy PR", MainForm.Instance.tcMain.SelectedTab);
                    pr = (PR)tab.Controls[0];
                    while (!pr.end)
                    {
                        Application.DoEvents();
                    }
                    break;
                case dokument.DocumentType.KlPosition:
                    CalculationForm kl = new CalculationForm(0);
                    tab = system.NewTab(kl, "Nowy KL", MainForm.Instance.tcMain.SelectedTab);
                    kl = (CalculationForm)tab.Controls[0];
                    while (!kl.end)
                    {
                        Application.DoEvents();
                    }
                    break;
                case dokument.DocumentType.Rma:
                    RMA rma = new RMA(0);
                    tab = system.NewTab(rma, "Nowy ZN", MainForm.Instance.tcMain.SelectedTab);
                    rma = (RMA)tab.Controls[0];
                    while (!rma.end)
                    {
                        Application.DoEvents();
                    }
                    break;
            }

            // Reload after the editor closes, so a newly saved document shows up; dates and the
            // filter are not reset.
            dok.FillDok();
            bs.DataSource = dok.dtDokumenty;
            dgDokum.DataSource = bs;
            // to po co tu dałem, mam nadzieję, że się nie okaże żle... ale warto odświeżyc
            dgDokum.Refresh();
        }

        /// <summary>
        /// Public refresh for other code: refills from dok with its current range and redraws the
        /// grid.
        /// </summary>
        public void Odswiez()
        {
            dok.FillDok();
            bs.DataSource = dok.dtDokumenty;
            dgDokum.DataSource = bs;
            // to po co tu dałem, mam nadzieję, że się nie okaże żle... ale warto odświeżyc
            dgDokum.Refresh();
        }

        /// <summary>
        /// Text made only of digits is taken as a consignment number and matched as a prefix of the
        /// list column. It needs at least 6 digits, or 8 for Purchase, e.g. "12345678" gives list
        /// LIKE '12345678*'. Any other text is escaped and searched anywhere in the client name,
        /// number or login.
        /// </summary>
        private void tbFind_TextChanged(object sender, EventArgs e)
        {
            string word = "^[0-9]{6,}$";
            if (typ == dokument.DocumentType.Purchase)
                word = "^[0-9]{8,}$";
            if (Regex.IsMatch(tbFind.Text, word))
            {
                try
                {
                    // Digits only reach this branch, but an invalid filter would throw here, and
                    // the exception is swallowed.
                    bs.Filter = "list LIKE '" + tbFind.Text + "*'";
                }
                catch { }

            }
            else
            {
                string tekst = EscapeFilter(tbFind.Text);
                bs.Filter = "nazwa LIKE '*" + tekst + "*' OR nr LIKE '*" + tekst + "*' OR login LIKE '*" + tekst + "*'";
            }
        }

        /// <summary>
        /// zabezpieczenie tekstu wstawianego do filtra LIKE
        /// </summary>
        private static string EscapeFilter(string s)
        {
            if (s == null)
                return "";
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        private void btWybierz_Click(object sender, EventArgs e)
        {
            // The caller reads id after Close; GetCurrId gives the current row's document.
            id = dok.GetCurrId();
            Close();
        }

        /// <summary>
        /// przyjęcie zgłoszenia serwisowego
        /// </summary>
        private void btPrzyjmij_Click(object sender, EventArgs e)
        {
            try
            {
                // Only rows whose status cell equals 1 can be accepted. If there is no current
                // row, or the value isn't an int, the cast throws and the click is quietly
                // ignored.
                if ((int)dgDokum.CurrentRow.Cells["status"].Value != 1)
                {
                    MessageBox.Show("Tylko zgłoszenia ze statusem = 1 mogą być przyjmowane");
                    return;
                }
            }
            catch { return; }
            int pos = bs.Position;
            
            // dok is cast to RmaDocument, so this works only in the Rma view, which is the only
            // one that shows the button. A null result means no receipt was created.
            GoodsReceipt pz = ((RmaDocument)dok).PrzyjmnijZN(dok.GetCurrId(), true);
            if (pz != null)
            {
                // The new receipt opens in a selected tab, but unlike the other handlers this one
                // does not wait for it to close; the list is reloaded at once.
                PZ pzz = new PZ(pz.id);
                TabPage tab = system.NewTab(pzz, system.DajNumerDokumentu(pz), MainForm.Instance.tcMain.SelectedTab);
                MainForm.Instance.tcMain.SelectTab(tab);
                Przeglad_Load(null, null);
                bs.Position = pos;
            }
        }

        
        /// <summary>
        /// Turns the chosen status id into a BindingSource filter. 8 shows status 0 and returns
        /// early, before the reason box visibility is touched. 6 shows statuses 2, 3 and 4
        /// together. Any other positive id filters on that status, and 0 or less clears the filter.
        /// If SelectedValue isn't an int, the cast throws and the filter stays as it was.
        /// </summary>
        private void cbRMAstatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if ((int)cbRMAstatus.SelectedValue > 0)
                {
                    if ((int)cbRMAstatus.SelectedValue == 8)
                    {
                        bs.Filter = "status = 0";
                        Koloruj();
                        return;
                    }
                    else
                        if ((int)cbRMAstatus.SelectedValue == 6)
                            bs.Filter = "status IN (2,3,4)";
                        else
                        {
                            bs.Filter = string.Format("status = {0}", cbRMAstatus.SelectedValue);
                            // przyczyna anulowania tylko dla anulowanych
                            if ((int)cbRMAstatus.SelectedValue == 7)
                            {
                                lbOpisAnulowania.Visible = tbOpisAnulowania.Visible = true;
                                tbOpisAnulowania.ReadOnly = true;
                                dgDokum_RowEnter(null, null);
                            }
                            else 
                                lbOpisAnulowania.Visible = tbOpisAnulowania.Visible = false;
                        }
                }
                else bs.Filter = "";
            }
            catch
            {
            }
            Koloruj();
        }

        /// <summary>
        /// Double-clicking a cell does the same as the open button.
        /// </summary>
        private void dgDokum_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btWejdz_Click(null, null);
        }

        /// <summary>
        /// sprawdzenie otwarcia dokumentu z uwagi na naciśnięcie klawisza F1
        /// </summary>
        /// <param name="sn">numer seryjny</param>
        /// <param name="poz">typ zawsze ten </param>
        private bool keyF1(string sn, pozycja poz)
        {
            if (typ == dokument.DocumentType.Rma)
            {
                pozRMA rma = new pozRMA();
                
                rma.Fill(sn);
                // An id_dok of 0 or less means no document has this serial number, and nothing
                // opens.
                if (rma.Values.id_dok > 0)
                {
                    classes.RmaDocument rm = new classes.RmaDocument();
                    rm.Fill(rma.Values.id_dok);
                    int pos = bs.Position;
                    RMA rma1 = new RMA(rma.Values.id_dok);
                    TabPage tb1 = system.NewTab(rma1, system.DajNumerDokumentu(rm), MainForm.Instance.tcMain.SelectedTab);
                    rma1 = (RMA)tb1.Controls[0];
                    while (!rma1.end)
                    {
                        Application.DoEvents();
                    }
                    Przeglad_Load(null, null);
                    bs.Position = pos;
                }
            }
            if (typ == dokument.DocumentType.PurchaseReceipt)
            {
                GoodsReceiptItem pz = new GoodsReceiptItem();

                pz.Fill(sn);
                if (pz.Values.id_dok > 0)
                {
                    classes.GoodsReceipt rm = new classes.GoodsReceipt();
                    rm.Fill(pz.Values.id_dok);
                    int pos = bs.Position;
                    PZ Pz = new PZ(pz.Values.id_dok);
                    TabPage tb1 = system.NewTab(Pz, system.DajNumerDokumentu(rm), MainForm.Instance.tcMain.SelectedTab);
                    Pz = (PZ)tb1.Controls[0];
                    while (!Pz.end)
                    {
                        Application.DoEvents();
                    }
                    Przeglad_Load(null, null);
                    bs.Position = pos;
                }
            }
            return false;
        }
        /// <summary>
        /// anulowanie dokumentu
        /// </summary>
        void Anuluj()
        {
            RmaDocument rma = new RmaDocument();
            rma.Fill(dok.GetCurrId());
            if (rma.status == 7)
            {
                MessageBox.Show("Ten dokument już jest anulowany");
                return;
            }
            rma.status = 7;
            rma.opis_anulowania = tbOpisAnulowania.Text;
            rma.Update();
            Przeglad_Load(null,null);
        }

        /// <summary>
        /// For RMA lists, shows the stored cancellation reason of the entered row when its status
        /// is 7 and hides the box otherwise. A null cell value or a missing row makes the code
        /// throw, and the exception is swallowed.
        /// </summary>
        private void dgDokum_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (typ == dokument.DocumentType.Rma)
                try
                {
                    if ((int)dgDokum.Rows[e.RowIndex].Cells["status"].Value == 7)
                    {
                      tbOpisAnulowania.Visible = lbOpisAnulowania.Visible = true;
                        tbOpisAnulowania.Text = dgDokum.Rows[e.RowIndex].Cells["opis_anulowania"].Value.ToString();
                      
                    }
                    else
                        tbOpisAnulowania.Visible = lbOpisAnulowania.Visible = false;
                }
                catch { }
        }
        /// <summary>
        /// używane do kolorowania kolumn w gridzie do ZN
        /// </summary>
        private void Koloruj()
        {
            if (typ == dokument.DocumentType.Rma)
                for (int i = 0; i < dgDokum.Rows.Count; i++)
                {
                    switch ((int)dgDokum["status",i].Value)
                    {
                        case 2: dgDokum.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 0); break;
                        case 3: dgDokum.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(141, 180, 227); break;
                        case 4: dgDokum.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(146, 208, 80); break;
                        case 5: dgDokum.Rows[i].DefaultCellStyle.BackColor = Color.FromArgb(250, 192, 144); break;
                        default: dgDokum.Rows[i].DefaultCellStyle.BackColor = Color.White; break;
                    }
                }
        }

        /// <summary>
        /// krótki kod typu dokumentu (pz, wz, pr, kl, rma, sn)
        /// </summary>
        private static string KodTypu(dokument.DocumentType t)
        {
            switch (t)
            {
                case dokument.DocumentType.PurchaseReceipt: return "pz";
                case dokument.DocumentType.GoodsIssue: return "wz";
                case dokument.DocumentType.Purchase: return "pr";
                case dokument.DocumentType.KlPosition: return "kl";
                case dokument.DocumentType.Rma: return "rma";
                case dokument.DocumentType.Serial: return "sn";
                default: return t.ToString();
            }
        }

        /// <summary>
        /// Goods receipt lists only: when the mouse enters a data row, the serial numbers of that
        /// receipt's items whose haczyk is "0" are joined with ", " and shown in a label 10 pixels
        /// below and right of the cursor. For example, items A1, an empty value and B2 show " A1,
        /// B2 ". The timer is started to hide the label.
        /// </summary>
        private void dgDokum_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (typ == dokument.DocumentType.PurchaseReceipt)
            {
                // RowIndex -1 is the header row, which has no document id.
                if (e.RowIndex == -1)
                    return;
                try
                {
                    int id = (int)dgDokum["clId",e.RowIndex].Value;
                    GoodsReceiptItem poz = new GoodsReceiptItem();
                    DataTable dt = poz.Fill(id);
                    string sn = "";
                    foreach (DataRow row in dt.AsEnumerable().Where(p => p["haczyk"].ToString() == "0"))
                    {
                       if (row["sn"].ToString() != "")
                        {
                            if (sn != "")
                                sn += ", ";
                            sn += row["sn"];
                       }
                    }
                    if (sn != "")
                    {
                        lbInfo.Text = " " + sn + " ";
                        lbInfo.Location = new Point(PointToClient(Cursor.Position).X + 10, PointToClient(Cursor.Position).Y + 10);
                        lbInfo.Visible = true;
                        timer1.Enabled = true;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// One-shot: the 3000 ms timer hides the hint label and turns itself off until the next
        /// mouse-over starts it again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            lbInfo.Visible = false;
            timer1.Enabled = false;
        }

        private myGrid dgDokum;
        private Label lbTyp;
        private myButton btWejdz;
        private myButton btUsun;
        private Label label1;
        private Label label2;
        private DateTimePicker dtp1;
        private DateTimePicker dtp2;
        private myButton btDrukuj;
        private TextBox tbFind;
        private Label label3;
        private myButton btWybierz;
        private myButton btNowy;
        private myButton btPrzyjmij;
        private ComboBox cbRMAstatus;
        private Label lbOpisAnulowania;
        private myTextBox tbOpisAnulowania;
        private DataGridViewTextBoxColumn clNr;
        private DataGridViewTextBoxColumn clData;
        private DataGridViewTextBoxColumn clLogin;
        private DataGridViewTextBoxColumn clKlient;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn list;
        private DataGridViewTextBoxColumn clId;
        private DataGridViewTextBoxColumn opis_anulowania;
        private Label lbInfo;
        private Timer timer1;
        /// <summary>
        /// Container that owns the buttons, grid and timer created with it, so Dispose frees them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only when called from Dispose(), and then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler used above. The grid column Names
        /// (clNr, clId, status, list, opis_anulowania) are the keys the handlers use to read cells,
        /// and each DataPropertyName must match a column of dok.dtDokumenty. The status, clId and
        /// opis_anulowania columns are hidden but still read.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            cbRMAstatus = new ComboBox();
            btPrzyjmij = new myButton(components);
            btWybierz = new myButton(components);
            btNowy = new myButton(components);
            label3 = new Label();
            tbFind = new TextBox();
            btDrukuj = new myButton(components);
            dtp2 = new DateTimePicker();
            dtp1 = new DateTimePicker();
            label2 = new Label();
            label1 = new Label();
            btUsun = new myButton(components);
            btWejdz = new myButton(components);
            lbTyp = new Label();
            dgDokum = new myGrid(components);
            clNr = new DataGridViewTextBoxColumn();
            clData = new DataGridViewTextBoxColumn();
            clLogin = new DataGridViewTextBoxColumn();
            clKlient = new DataGridViewTextBoxColumn();
            status = new DataGridViewTextBoxColumn();
            list = new DataGridViewTextBoxColumn();
            clId = new DataGridViewTextBoxColumn();
            opis_anulowania = new DataGridViewTextBoxColumn();
            lbOpisAnulowania = new Label();
            tbOpisAnulowania = new myTextBox();
            lbInfo = new Label();
            timer1 = new Timer(components);
            ((System.ComponentModel.ISupportInitialize)(dgDokum)).BeginInit();
            SuspendLayout();
            // 
            // cbRMAstatus
            // 
            cbRMAstatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRMAstatus.FlatStyle = FlatStyle.Flat;
            cbRMAstatus.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            cbRMAstatus.FormattingEnabled = true;
            cbRMAstatus.ItemHeight = 13;
            cbRMAstatus.Location = new Point(479, 4);
            cbRMAstatus.Name = "cbRMAstatus";
            cbRMAstatus.Size = new Size(327, 21);
            cbRMAstatus.TabIndex = 14;
            cbRMAstatus.Visible = false;
            cbRMAstatus.SelectedIndexChanged += new EventHandler(cbRMAstatus_SelectedIndexChanged);
            // 
            // btPrzyjmij
            // 
            btPrzyjmij.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btPrzyjmij.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            btPrzyjmij.FlatStyle = FlatStyle.Flat;
            btPrzyjmij.Location = new Point(12, 396);
            btPrzyjmij.Name = "btPrzyjmij";
            btPrzyjmij.Size = new Size(75, 23);
            btPrzyjmij.TabIndex = 13;
            btPrzyjmij.Text = "Przyjmij";
            btPrzyjmij.UseVisualStyleBackColor = true;
            btPrzyjmij.Visible = false;
            btPrzyjmij.Wlaczony = true;
            btPrzyjmij.Click += new EventHandler(btPrzyjmij_Click);
            // 
            // btWybierz
            // 
            btWybierz.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btWybierz.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            btWybierz.FlatStyle = FlatStyle.Flat;
            btWybierz.Location = new Point(513, 396);
            btWybierz.Name = "btWybierz";
            btWybierz.Size = new Size(75, 23);
            btWybierz.TabIndex = 12;
            btWybierz.Text = "Wybierz";
            btWybierz.UseVisualStyleBackColor = true;
            btWybierz.Wlaczony = true;
            btWybierz.Click += new EventHandler(btWybierz_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(9, 41);
            label3.Name = "label3";
            label3.Size = new Size(45, 13);
            label3.TabIndex = 11;
            label3.Text = "Szukaj: ";
            // 
            // tbFind
            // 
            tbFind.Location = new Point(60, 38);
            tbFind.Name = "tbFind";
            tbFind.Size = new Size(391, 20);
            tbFind.TabIndex = 0;
            tbFind.TextChanged += new EventHandler(tbFind_TextChanged);
            // 
            // btDrukuj
            // 
            btDrukuj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btDrukuj.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            btDrukuj.FlatStyle = FlatStyle.Flat;
            btDrukuj.Location = new Point(594, 396);
            btDrukuj.Name = "btDrukuj";
            btDrukuj.Size = new Size(75, 23);
            btDrukuj.TabIndex = 8;
            btDrukuj.Text = "Drukuj";
            btDrukuj.UseVisualStyleBackColor = true;
            btDrukuj.Wlaczony = true;
            btDrukuj.Click += new EventHandler(btDrukuj_Click);
            // 
            // dtp2
            // 
            dtp2.Location = new Point(316, 5);
            dtp2.Name = "dtp2";
            dtp2.Size = new Size(147, 20);
            dtp2.TabIndex = 7;
            dtp2.ValueChanged += new EventHandler(dtp2_ValueChanged);
            // 
            // dtp1
            // 
            dtp1.Location = new Point(131, 5);
            dtp1.Name = "dtp1";
            dtp1.Size = new Size(147, 20);
            dtp1.TabIndex = 6;
            dtp1.ValueChanged += new EventHandler(dtp1_ValueChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(288, 7);
            label2.Name = "label2";
            label2.Size = new Size(22, 13);
            label2.TabIndex = 5;
            label2.Text = "do:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(57, 7);
            label1.Name = "label1";
            label1.Size = new Size(68, 13);
            label1.TabIndex = 4;
            label1.Text = "za okres od: ";
            // 
            // btUsun
            // 
            btUsun.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btUsun.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            btUsun.FlatStyle = FlatStyle.Flat;
            btUsun.Location = new Point(678, 396);
            btUsun.Name = "btUsun";
            btUsun.Size = new Size(75, 23);
            btUsun.TabIndex = 3;
            btUsun.Text = "Usuń";
            btUsun.UseVisualStyleBackColor = true;
            btUsun.Wlaczony = true;
            btUsun.Click += new EventHandler(btUsun_Click);
            // 
            // btNowy
            // 
            btNowy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btNowy.FlatStyle = FlatStyle.Flat;
            btNowy.Location = new Point(432, 396);
            btNowy.Name = "btNowy";
            btNowy.Size = new Size(75, 23);
            btNowy.Text = "Nowy";
            btNowy.Wlaczony = true;
            btNowy.Click += new EventHandler(btNowy_Click);
            // 
            // btWejdz
            // 
            btWejdz.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btWejdz.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            btWejdz.FlatStyle = FlatStyle.Flat;
            btWejdz.Location = new Point(762, 396);
            btWejdz.Name = "btWejdz";
            btWejdz.Size = new Size(75, 23);
            btWejdz.TabIndex = 2;
            btWejdz.Text = "Wybierz";
            btWejdz.UseVisualStyleBackColor = true;
            btWejdz.Wlaczony = true;
            btWejdz.Click += new EventHandler(btWejdz_Click);
            // 
            // lbTyp
            // 
            lbTyp.AutoSize = true;
            lbTyp.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbTyp.Location = new Point(8, 9);
            lbTyp.Name = "lbTyp";
            lbTyp.Size = new Size(31, 20);
            lbTyp.TabIndex = 1;
            lbTyp.Text = "PZ";
            // 
            // dgDokum
            // 
            dgDokum.AllowUserToAddRows = false;
            dgDokum.AllowUserToDeleteRows = false;
            dgDokum.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgDokum.BackgroundColor = Color.White;
            dgDokum.ColumnHeadersHeight = 35;
            dgDokum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgDokum.Columns.AddRange(new DataGridViewColumn[] { clNr, clData, clLogin, clKlient, status, list, clId, opis_anulowania });
            dgDokum.Drzewo = false;
            dgDokum.EditMode = DataGridViewEditMode.EditOnEnter;
            dgDokum.Location = new Point(12, 61);
            dgDokum.LpVisible = true;
            dgDokum.MultiSelect = false;
            dgDokum.Name = "dgDokum";
            dgDokum.NoColumnForResize = -1;
            dgDokum.readOnly = false;
            dgDokum.ReadOnly = true;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dgDokum.RowsDefaultCellStyle = dataGridViewCellStyle1;
            dgDokum.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgDokum.Size = new Size(825, 322);
            dgDokum.TabIndex = 5;
            dgDokum.WspomagajPustePozycje = false;
            dgDokum.CellDoubleClick += new DataGridViewCellEventHandler(dgDokum_CellDoubleClick);
            dgDokum.CellMouseEnter += new DataGridViewCellEventHandler(dgDokum_CellMouseEnter);
            dgDokum.RowEnter += new DataGridViewCellEventHandler(dgDokum_RowEnter);
            // 
            // clNr
            // 
            clNr.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            clNr.DataPropertyName = "nr";
            clNr.HeaderText = "Nr";
            clNr.Name = "clNr";
            clNr.ReadOnly = true;
            // 
            // clData
            // 
            clData.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            clData.DataPropertyName = "data";
            clData.HeaderText = "Data";
            clData.Name = "clData";
            clData.ReadOnly = true;
            clData.Width = 65;
            // 
            // clLogin
            // 
            clLogin.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            clLogin.DataPropertyName = "login";
            clLogin.HeaderText = "Login";
            clLogin.Name = "clLogin";
            clLogin.ReadOnly = true;
            clLogin.Width = 70;
            // 
            // clKlient
            // 
            clKlient.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clKlient.DataPropertyName = "nazwa";
            clKlient.HeaderText = "Klient";
            clKlient.Name = "clKlient";
            clKlient.ReadOnly = true;
            // 
            // status
            // 
            status.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            status.DataPropertyName = "status";
            status.HeaderText = "Status";
            status.Name = "status";
            status.ReadOnly = true;
            status.Visible = false;
            status.Width = 50;
            // 
            // list
            // 
            list.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            list.DataPropertyName = "list";
            list.HeaderText = "List";
            list.Name = "list";
            list.ReadOnly = true;
            list.Width = 90;
            // 
            // clId
            // 
            clId.DataPropertyName = "id";
            clId.HeaderText = "id";
            clId.Name = "clId";
            clId.ReadOnly = true;
            clId.Visible = false;
            // 
            // opis_anulowania
            // 
            opis_anulowania.DataPropertyName = "opis_anulowania";
            opis_anulowania.HeaderText = "opis_anulowania";
            opis_anulowania.Name = "opis_anulowania";
            opis_anulowania.ReadOnly = true;
            opis_anulowania.Visible = false;
            // 
            // lbOpisAnulowania
            // 
            lbOpisAnulowania.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lbOpisAnulowania.AutoSize = true;
            lbOpisAnulowania.Location = new Point(93, 401);
            lbOpisAnulowania.Name = "lbOpisAnulowania";
            lbOpisAnulowania.Size = new Size(115, 13);
            lbOpisAnulowania.TabIndex = 15;
            lbOpisAnulowania.Text = "Przyczyna anulowania:";
            lbOpisAnulowania.Visible = false;
            // 
            // tbOpisAnulowania
            // 
            tbOpisAnulowania.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbOpisAnulowania.Location = new Point(210, 398);
            tbOpisAnulowania.myAfterComma = 0;
            tbOpisAnulowania.myCommaAllowed = false;
            tbOpisAnulowania.myEnterNotAllowed = false;
            tbOpisAnulowania.myIpFormat = false;
            tbOpisAnulowania.myLeftZeroAllowed = false;
            tbOpisAnulowania.myNegativeAllowed = false;
            tbOpisAnulowania.myOnlyDigit = false;
            tbOpisAnulowania.myToolTipLabel = null;
            tbOpisAnulowania.myToolTipText = null;
            tbOpisAnulowania.myUpper = false;
            tbOpisAnulowania.Name = "tbOpisAnulowania";
            tbOpisAnulowania.Size = new Size(297, 20);
            tbOpisAnulowania.sizeable = false;
            tbOpisAnulowania.TabIndex = 16;
            tbOpisAnulowania.Visible = false;
            // 
            // lbInfo
            // 
            lbInfo.AutoSize = true;
            lbInfo.BackColor = Color.FromArgb(255, 192, 128);
            lbInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            lbInfo.ForeColor = Color.Black;
            lbInfo.Location = new Point(25, 4);
            lbInfo.Name = "lbInfo";
            lbInfo.Size = new Size(29, 13);
            lbInfo.TabIndex = 49;
            lbInfo.Text = "Info";
            lbInfo.Visible = false;
            // 
            // timer1
            // 
            timer1.Interval = 3000;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // Przeglad
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(849, 425);
            Controls.Add(lbInfo);
            Controls.Add(tbOpisAnulowania);
            Controls.Add(lbOpisAnulowania);
            Controls.Add(cbRMAstatus);
            Controls.Add(btPrzyjmij);
            Controls.Add(btWybierz);
            Controls.Add(btNowy);
            Controls.Add(label3);
            Controls.Add(tbFind);
            Controls.Add(btDrukuj);
            Controls.Add(dtp2);
            Controls.Add(dtp1);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btUsun);
            Controls.Add(btWejdz);
            Controls.Add(lbTyp);
            Controls.Add(dgDokum);
            Name = "Przeglad";
            Load += new EventHandler(Przeglad_Load);
            ((System.ComponentModel.ISupportInitialize)(dgDokum)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
