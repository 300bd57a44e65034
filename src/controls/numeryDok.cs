/*
 * A user control that shows five linked documents (ZN, PZ, PR, KL, WZ) around one main document,
 * each with a number, a date and a link that opens it. The caller sets GlownyDok first and then
 * IDGlownegoDok. A non-zero id runs UstawNumeryDok, which loads the main record and follows the
 * stored links to the others through the shared record fields. It then fills the KL and WZ combo
 * boxes from the database by PR id, enables links only for documents that exist, and ends with
 * Refresh to blank the dates of missing documents. The link handlers reuse the loaded records to
 * open a document in a new tab.
 */
using System;
using System.Data;
using System.Windows.Forms;
using servis.classes;

#pragma warning disable 1591

namespace servis.controls
{
    public partial class numeryDok : UserControl
    {
        #region Zmienne numeryDok

        /// <summary>
        /// Backing values for DocumentNumber and DataDok. UstawNumeryDok also writes them directly
        /// with the main document's padded number and date, so no controls are touched.
        /// </summary>
        string nrDok;
        string dataDok;
        /// <summary>
        /// While this is None, the DocumentNumber, DataDok and IDGlownegoDok setters only store the
        /// value and show a developer message box.
        /// </summary>
        Glowny glownyDok = Glowny.None;

        /// <summary>
        /// Zero disables every link. For Pr, Kl and Wz a negative value means the negated id of a
        /// parent: a pz id for Pr, a pr id for Kl, and a value put into wz.RequestId for Wz.
        /// </summary>
        int idGlownegoDok = 0;

        /// <summary>
        /// These five records are shared state: UstawNumeryDok fills them, and the link handlers
        /// later read their ids and links.
        /// </summary>
        RmaDocument zn = new RmaDocument();
        GoodsReceipt pz = new GoodsReceipt();
        classes.pr pr = new classes.pr();
        CalculationRecord kl = new CalculationRecord();
        DeliveryNote wz = new DeliveryNote();

        #endregion

        #region Deklaracje

        /// <summary>
        /// Inicjalizuje numeryDok.
        /// </summary>
        public numeryDok()
        {
            InitializeComponent();
        }

        #endregion
        #region Właściwości

        /// <summary>
        /// Numer głównego dokumentu.
        /// </summary>
        public string DocumentNumber
        {
            get { return nrDok; }
            // The value is stored even when null or when glownyDok is None. Only a non-null value
            // with a main type set reaches a control.
            set
            {
                nrDok = value;

                if (nrDok != null)
                {
                    if (glownyDok == Glowny.None)
                        MessageBox.Show("DEVELOPER ERROR: propertis glownyDok in numeryDok module is empty\n\nSet this propertis first");
                    else
                    {
                        switch (glownyDok)
                        {
                            case Glowny.Zn: tbZN.Text = nrDok; break;
                            case Glowny.Pz: tbPZ.Text = nrDok; break;
                            case Glowny.Pr: tbPR.Text = nrDok; break;
                            // For Kl and Wz the number goes to the combo box, not to the hidden
                            // text box.
                            case Glowny.Kl: cbKL.Text = nrDok; break;
                            case Glowny.Wz: cbWZ.Text = nrDok; break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Data głównego dokumentu.
        /// </summary>
        public string DataDok
        {
            get { return dataDok; }
            // The string goes through UstawDate, so an unparsable date throws from this setter.
            set
            {
                dataDok = value;

                if (dataDok != null)
                {
                    if (glownyDok == Glowny.None)
                        MessageBox.Show("DEVELOPER ERROR: propertis glownyDok in numeryDok module is empty\n\nSet this propertis first");
                    else
                    {
                        switch (glownyDok)
                        {
                            case Glowny.Zn: UstawDate(tbDataZN, dataDok); break;
                            case Glowny.Pz: UstawDate(tbDataPZ, dataDok); break;
                            case Glowny.Pr: UstawDate(tbDataPR, dataDok); break;
                            case Glowny.Kl: UstawDate(tbDataKL, dataDok); break;
                            case Glowny.Wz: UstawDate(tbDataWZ, dataDok); break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Typ głównego dokumentu.
        /// </summary>
        public Glowny GlownyDok
        {
            get { return glownyDok; }
            set
            {
                // The main document's own link is disabled because the control already shows it.
                // For Kl and Wz the combo is also locked so its selection cannot change. None
                // leaves every control as it is.
                glownyDok = value;

                switch (glownyDok)
                {
                    case Glowny.Kl: lbKL.Enabled = cbKL.Enabled = false; break;
                    case Glowny.Pr: lbPR.Enabled = false; break;
                    case Glowny.Pz: lbPZ.Enabled = false; break;
                    case Glowny.Wz: lbWZ.Enabled = cbWZ.Enabled = false; break;
                    case Glowny.Zn: lbZN.Enabled = false; break;
                }
            }
        }

        /// <summary>
        /// Id dokumentu z bazy danych, która ma zostać wyświetlona w kontrolce.
        /// </summary>
        public int IDGlownegoDok
        {
            get { return idGlownegoDok; }
            set
            {
                idGlownegoDok = value;

                // Zero loads nothing. It switches off all links and the KL and WZ combos, then
                // Refresh blanks every picker that still holds MinDate.
                if (idGlownegoDok == 0)
                {
                    cbKL.Enabled = lbWZ.Enabled = cbWZ.Enabled = lbPZ.Enabled = lbZN.Enabled = lbPR.Enabled = lbKL.Enabled = false;
                    Refresh();
                    return;
                }
                else if (glownyDok == Glowny.None)
                    MessageBox.Show("DEVELOPER ERROR: propertis glownyDok in numeryDok module is empty\n\nSet this propertis first");
                else
                    UstawNumeryDok();
            }
        }

        #endregion

        #region Metody numeryDok
        /// <summary>
        /// Odświeża wszystkie widoki.
        /// </summary>
        public void Refresh()
        {
            // This hides Control.Refresh, so a call made through a Control reference runs the base
            // method instead. The order of the five calls does not matter because each picker is
            // handled independently.
            ZrobPustaDate(tbDataKL, lbKL);
            ZrobPustaDate(tbDataPR, lbPR);
            ZrobPustaDate(tbDataPZ, lbPZ);
            ZrobPustaDate(tbDataWZ, lbWZ);
            ZrobPustaDate(tbDataZN, lbZN);
        }

        /// <summary>
        /// Uaktualnia numery powiązanych dokumentów.
        /// </summary>
        private void UstawNumeryDok()
        {
            switch (glownyDok)
            {
                // The chain is followed downward: ZN by id, PZ whose id_rma is that ZN's id, then
                // PR whose id_pz is that PZ's id.
                case Glowny.Zn:
                    zn.Find(idGlownegoDok);
                    pz.Find("id_rma", idGlownegoDok);
                    pr.Find("id_pz", pz.id);
                    break;

                case Glowny.Pz:
                    pz.Find(idGlownegoDok);
                    zn.Find("id", pz.RmaId);
                    pr.Find("id_pz", idGlownegoDok);
                    break;

                // For example, -42 only sets pr.id_pz to 42, so the PZ and ZN are loaded for a PR
                // that has not been found yet.
                case Glowny.Pr:
                    if (idGlownegoDok > 0)
                        pr.Find(idGlownegoDok);
                    else
                        pr.id_pz = -idGlownegoDok;

                    pz.Find(pr.id_pz);
                    zn.Find(pz.RmaId);
                    break;

                case Glowny.Kl:
                    // The PR comes from the row that kl.GetProtokol returns. Any failure, such as
                    // a missing row or a null id, is swallowed and pr keeps its earlier state.
                    if (idGlownegoDok > 0)
                    {
                        kl.Find(idGlownegoDok);
                        try { pr.Find((int)kl.GetProtokol(kl.id)["id"]); }
                        catch {}
                    }
                    else
                        pr.Find(-idGlownegoDok);

                    pz.Find(pr.id_pz);
                    zn.Find(pz.RmaId);

                    // A WZ linked to this KL is shown in the hidden text box placed over cbWZ,
                    // with the combo hidden.
                    if (wz.Find("id_kl", kl.id) != null)
                    {
                        lbWZ.Enabled = true;
                        tbWZ.Visible = true;
                        cbWZ.Visible = false;


                        tbWZ.Text = wz.nr.ToString().PadLeft(5, '0');
                        UstawDate(tbDataWZ, wz.data);
                    }
                    break;

                case Glowny.Wz:
                    // For a negative id, the negated value becomes wz.RequestId and is then used
                    // as a PR id.
                    if (idGlownegoDok > 0)
                        wz.Find(idGlownegoDok);
                    else
                        wz.RequestId = -idGlownegoDok;

                    pr.Find(wz.RequestId);
                    pz.Find(pr.id_pz);
                    zn.Find(pz.RmaId);

                    // A KL referenced by the WZ replaces cbKL with tbKL, in the same way the Kl
                    // case handles the WZ.
                    if (wz.ClientRefId > 0)
                    {
                        kl.Find(wz.ClientRefId);

                        if (kl.id > 0)
                        {
                            lbKL.Enabled = true;
                            tbKL.Visible = true;
                            cbKL.Visible = false;

                            tbKL.Text = kl.nr.ToString().PadLeft(5, '0');
                            UstawDate(tbDataKL, kl.data);
                        }
                    }
                    break;
            }

            //KL
            if (pr.id > 0)
            {
                // When a PR is known, the KL and WZ link and combo states are recomputed from the
                // database lists. This replaces any enabled states set in the cases above.
                lbKL.Enabled = cbKL.Enabled = ZrobKL(pr.id);

                //WZ
                lbWZ.Enabled = cbWZ.Enabled = ZrobWZ(pr.id);
            }
            else
            {
                // With no PR, each combo can hold only the single KL or WZ number already loaded,
                // and that entry is selected.
                if (kl.nr > 0)
                {
                    cbKL.Items.Add(kl.nr.ToString().PadLeft(5, '0'));
                    cbKL.SelectedIndex = 0;
                }
                if (wz.nr > 0)
                {
                    cbWZ.Items.Add(wz.nr.ToString().PadLeft(5, '0'));
                    cbWZ.SelectedIndex = 0;
                }
            }

            //ZN
            if (zn.id > 0)
            {
                // Numbers are padded to five digits, so 42 becomes "00042". When ZN is the main
                // document, its link stays off and only nrDok and dataDok are updated.
                tbZN.Text = zn.nr.ToString().PadLeft(5, '0');
                UstawDate(tbDataZN, zn.data);
                if (glownyDok != Glowny.Zn)
                    lbZN.Enabled = true;
                else
                {
                    nrDok = zn.nr.ToString().PadLeft(5, '0');
                    dataDok = zn.data;
                }
            }
            else lbZN.Enabled = false;

            //PZ
            if (pz.id > 0)
            {
                tbPZ.Text = pz.nr.ToString().PadLeft(5, '0');
                UstawDate(tbDataPZ, pz.data);
                if (glownyDok != Glowny.Pz)
                    lbPZ.Enabled = true;
                else
                {
                    nrDok = pz.nr.ToString().PadLeft(5, '0');
                    dataDok = pz.data;
                }
            }
            else lbPZ.Enabled = false;

            //PR
            if (pr.id > 0)
            {
                // The PR box shows the number without padding, while a main PR's nrDok is padded,
                // so 7 appears as "7" in PrNumber but "00007" in DocumentNumber.
                tbPR.Text = pr.nr.ToString();
                UstawDate(tbDataPR, pr.data);
                if (glownyDok != Glowny.Pr)
                    lbPR.Enabled = true;
                else
                {
                    nrDok = pr.nr.ToString().PadLeft(5, '0');
                    dataDok = pr.data;
                }
            }
            else lbPR.Enabled = false;

            // KL and WZ only update nrDok and dataDok here; their combo boxes were already filled
            // above.
            if (kl.id > 0)
            {
                if (glownyDok == Glowny.Kl)
                {
                    nrDok = kl.nr.ToString().PadLeft(5, '0');
                    dataDok = kl.data;
                }
            }

            if (wz.id > 0)
            {
                if (glownyDok == Glowny.Wz)
                {
                    nrDok = wz.nr.ToString().PadLeft(5, '0');
                    dataDok = wz.data;
                }
            }

            // This runs last so pickers are blanked only after every link state and date is final.
            Refresh();
        }

        /// <summary>
        /// Uzupełnia rozwijane pole KL.
        /// </summary>
        bool ZrobKL(int idPR)
        {
            // LPAD pads the number in SQL, for example 42 to '00042'. The kl id becomes the combo
            // value used by cbKL_SelectedIndexChanged and lbKL_LinkClicked.
            DataTable dt = MainForm.db.GetDTFromDB("SELECT LPAD(kl.nr::text,5,'0') AS nr, kl.id FROM pr_kl, kl WHERE pr_kl.kl_id = kl.id AND pr_id = " + idPR);
            cbKL.ValueMember = "id";
            cbKL.DisplayMember = "nr";
            cbKL.DataSource = dt;

            // When KL is the main document, its id is selected only if positive. Returning false
            // keeps the caller from re-enabling the link or the combo.
            if (glownyDok == Glowny.Kl)
            {
                if (idGlownegoDok > 0)
                    cbKL.SelectedValue = idGlownegoDok;

                cbKL.Enabled = false;
                lbKL.Enabled = false;
                return false;
            }
            else
            {
                // On an empty table, setting SelectedIndex to 0 throws and is ignored, and the
                // method returns false.
                try { cbKL.SelectedIndex = 0; }
                catch { }

                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void cbKL_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This loads the selected KL's date into the picker. Any exception, for example
                // when nothing is selected, leaves the date as it was.
                UstawDate(tbDataKL, MainForm.db.GetValueSQL("SELECT data FROM kl WHERE kl.id = " + cbKL.SelectedValue).ToString());
            }
            catch { }
        }

        /// <summary>
        /// Uzupełnia rozwijane pole WZ.
        /// </summary>
        bool ZrobWZ(int idPR)
        {
            // This matches ZrobKL, except the WZ rows are read straight from wz by id_pr with no
            // join table.
            DataTable dt = MainForm.db.GetDTFromDB("SELECT LPAD(wz.nr::text,5,'0') AS nr, wz.id FROM wz WHERE id_pr = " + idPR);
            cbWZ.ValueMember = "id";
            cbWZ.DisplayMember = "nr";
            cbWZ.DataSource = dt;

            if (glownyDok == Glowny.Wz)
            {
                if (idGlownegoDok > 0)
                    cbWZ.SelectedValue = idGlownegoDok;

                cbWZ.Enabled = false;
                lbWZ.Enabled = false;
                return false;
            }
            else
            {
                try { cbWZ.SelectedIndex = 0; }
                catch { }

                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void cbWZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This matches cbKL_SelectedIndexChanged, reading the date from the wz table for
                // the selected WZ id.
                UstawDate(tbDataWZ, MainForm.db.GetValueSQL("SELECT data FROM wz WHERE wz.id = " + cbWZ.SelectedValue).ToString());
            }
            catch { }
        }

        /// <summary>
        /// A CustomFormat of a single space shows an empty picker. This happens only when the link
        /// is off and the value is still MinDate (both 1900-01-01 from the designer), meaning no
        /// date was loaded.
        /// </summary>
        // Sets the date as the Text setter of .NET does, parsed in the current culture; Mono's setter
        // parses with the display format, which is " " for an empty date.
        private static void UstawDate(DateTimePicker dtp, string data)
        {
            // A null or empty string sets the current time, so that picker is never blanked later.
            // Otherwise DateTime.Parse uses the current culture and throws on bad input.
            dtp.Value = string.IsNullOrEmpty(data) ? DateTime.Now : DateTime.Parse(data);
        }

        private void ZrobPustaDate(DateTimePicker dtp, LinkLabel ll)
        {
            // For example, when no PZ is found, lbPZ is off and tbDataPZ still holds 1900-01-01,
            // so the picker shows blank. A main document whose date was loaded keeps the short
            // format.
            if (ll.Enabled == false && dtp.Value == dtp.MinDate)
            {
                dtp.CustomFormat = " ";
                dtp.Format = DateTimePickerFormat.Custom;
            }
            else
            {
                dtp.CustomFormat = null;
                dtp.Format = DateTimePickerFormat.Short;
            }
        }

        #region LinkLabel

        private void lbZN_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each handler opens the form for the id already loaded by UstawNumeryDok, sets
            // blokujZapis, and adds it as a tab titled by system.DajNumerDokumentu.
            RMA form = new RMA(zn.id);
            form.blokujZapis = true;
            system.NewTab(form, system.DajNumerDokumentu(zn), MainForm.Instance.tcMain.SelectedTab);
        }

        private void lbPZ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PZ form = new PZ(pz.id);
            form.blokujZapis = true;
            system.NewTab(form, system.DajNumerDokumentu(pz), MainForm.Instance.tcMain.SelectedTab);
        }

        private void lbPR_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PR form = new PR(pr.id);
            form.blokujZapis = true;
            system.NewTab(form, system.DajNumerDokumentu(pr), MainForm.Instance.tcMain.SelectedTab);
        }

        private void lbKL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no KL reference on the WZ, the KL is taken from the combo's selected id. The
            // cast expects the int id column bound in ZrobKL.
            if (wz.ClientRefId == 0)
                kl.Fill((int)cbKL.SelectedValue);
            else
                kl.Fill(wz.ClientRefId);
            CalculationForm form = new CalculationForm(kl.id);
            form.blokujZapis = true;
            system.NewTab(form, system.DajNumerDokumentu(kl), MainForm.Instance.tcMain.SelectedTab);
        }

        private void lbWZ_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Without a KL reference the WZ comes from the combo's selection; otherwise the
            // current WZ is reloaded by its own id.
            if (wz.ClientRefId == 0)
                wz.Fill((int)cbWZ.SelectedValue);
            else
                wz.Find(wz.id);
            WZ form = new WZ(wz.id);
            form.blokujZapis = true;
            system.NewTab(form, system.DajNumerDokumentu(wz), MainForm.Instance.tcMain.SelectedTab);
        }
        #endregion

        #endregion
        #region Właściwości publiczne

        /// <summary>
        /// These return the displayed text. KlNumber and WzNumber read the combo boxes, not tbKL or
        /// tbWZ.
        /// </summary>
        public string ZnNumber { get { return tbZN.Text; } }
        public string PzNumber { get { return tbPZ.Text; } }
        public string PrNumber { get { return tbPR.Text; } }
        public string KlNumber { get { return cbKL.Text; } }
        public string WzNumber { get { return cbWZ.Text; } }

        public string DataZN { get { return tbDataZN.Text; } }
        public string DataPZ { get { return tbDataPZ.Text; } }
        public string DataPR { get { return tbDataPR.Text; } }
        public string DataKL { get { return tbDataKL.Text; } }
        public string DataWZ { get { return tbDataWZ.Text; } }

        #endregion
        #region Podtypy

        /// <summary>
        /// Uzupełnij tyle pozycji poniżej, na ile chcesz uzupełnić kontrolkę, pomijając dokumenty, które root wywołało.
        /// </summary>
        /// <remarks>
        /// Wszystkie poza "None" nie mogą odnoszyć się do innego dokumentu, tzn. dwa dokumenty nie mogą mieć takiej samej wartości.
        /// </remarks>
        public enum Glowny
        {
            /// <summary>
            /// Wyświetla wszystkie dokumenty.
            /// </summary>
            None,
            /// <summary>
            /// Do wzięcia: PZ, PR, KL, WZ.
            /// </summary>
            Zn,
            /// <summary>
            /// Do wzięcia: PR, KL, WZ.
            /// </summary>
            Pz,
            /// <summary>
            /// Do wzięcia: KL, WZ.
            /// </summary>
            Pr,
            /// <summary>
            /// Do wzięcia: WZ.
            /// </summary>
            Kl,
            /// <summary>
            /// Nie bierze nic.
            /// </summary>
            Wz
        }
        #endregion
    }
}
