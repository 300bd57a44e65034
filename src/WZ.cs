/*
 * Edits one delivery note: the header in wz and its item lines in pozWZ, which are bound to
 * dgPozWz. The constructor records the id, where 0 means a new note. WZ_Load then either prepares
 * a blank note with the next number or loads the stored one. Save writes the header and items and
 * updates repair status in one StartDB/EndDB bracket, then reloads the grid. Printing and closing
 * both run Save first. Sending to the sap class needs a note that already has an id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using servis.classes;
using servis.AppReports;
using servis.controls;

namespace servis
{
    public partial class WZ : servis.controls.myForm
    {

        /// <summary>
        /// Item lines of the note. The constructor gives it the grid and the document id, so it can
        /// read rows from dgPozWz and load rows for that id.
        /// </summary>
        public servis.classes.DeliveryNoteItem pozWZ = new DeliveryNoteItem();
        public servis.classes.DeliveryNote wz = new DeliveryNote();
        servis.classes.wyrob wyroby = new classes.wyrob();
        public bool blokujZapis;

        public WZ(int id)
        {
            // The id is set before anything else, because WZ_Load and Save both branch on wz.id ==
            // 0.
            wz.id = id;
            InitializeComponent();
            // For a new note this is 0. Save changes it to the real id, so the grid reload after
            // saving finds the stored lines.
            pozWZ.Values.id_dok = id;
            pozWZ.dgPozycje = this.dgPozWz;
        }

        private void WZ_Load(object sender, EventArgs e)
        {
            // blokujZapis has to be set between construction and the first showing, since it is
            // read only here.
            if (this.blokujZapis)
            {
                this.btZapisz.Enabled = this.btZakoncz.Enabled = false;
            }


            nuDok.GlownyDok = servis.controls.numeryDok.Glowny.Wz;
            clUwagi.DisplayMember = "nazwa";
            clUwagi.ValueMember = "id";
            // The table is renamed "no1", and the same name is added to dgPozWz.cbList below, so
            // the two strings must stay equal.
            clUwagi.DataSource = classes.system.GetUwagi();
            (clUwagi.DataSource as DataTable).TableName = "no1";

            dgPozWz.cbList.Add("no1");
            dgPozWz.keyF1 = this.keyF1;

            dgPozWz.pozycja = pozWZ;
            dgPozWz.obsluzNumerFiskalny = true;

            hrPrzez.DisplayMember = "nazwa";

            // New note: the next number is padded to five digits, for example 42 becomes "00042",
            // and the date is today.
            if (wz.id == 0)
            {
                nuDok.DocumentNumber = this.wz.GetNextDocNumber(0).ToString().PadLeft(5,'0');
                nuDok.DataDok = DateTime.Today.ToShortDateString();
                hrWydrukowany.Checked = false;
                hrKto.SelectedIndex = 0;

                // Lines the caller already placed in dtPozycje are kept. Otherwise they are loaded
                // from the store.
                if (pozWZ.dtPozycje == null)
                    dgPozWz.DataSource = pozWZ.Fill();
                else
                    dgPozWz.DataSource = pozWZ.dtPozycje;

                // The negated RequestId stands in as the main-document id until Save sets the real
                // id.
                nuDok.IDGlownegoDok = -wz.RequestId;
            }
            else
            {
                wz.Fill(wz.id);
                hrWydrukowany.Checked = wz.wydrukowany;
                hrList.Text = wz.list;
                // Setting index 1 fires cbWysylka_SelectionChangeCommitted, which loads the fixed
                // list and selects wz.ReceivedBy. If that name is not in the list, the form falls
                // back to index 0, the editable recipient list.
                hrKto.SelectedIndex = 1;
                if(hrPrzez.SelectedIndex == -1)
                hrKto.SelectedIndex = 0;
                dgPozWz.DataSource = pozWZ.Fill();
                nuDok.IDGlownegoDok = wz.id;

            }

            this.klientPlatnik1.Dokument = this.wz;

            classes.system.SendClick(this);

            // In this mode editing and saving are turned off. Print, cancel and sending stay
            // enabled.
            if (MainForm.IsTkMode)
            {
                btDodaj.Enabled = klientPlatnik1.Enabled = btUsun.Enabled = btZapisz.Enabled = btZakoncz.Enabled =   false;
            }
        }

        private void btDodaj_Click(object sender, EventArgs e)
        {
            Wyroby w = new Wyroby();
            w.ZwykleOkno = true;
            w.selectMode = true;
            w.ShowDialog();

            // Each picked product becomes one line with quantity 1. Its id_dok takes wz.id, which
            // is 0 before the first save.
            if (w.wybrany)
            {
                System.Data.DataRow row = pozWZ.Add();
                row["ilosc"] = 1;
                row["nazwa"] = w.Product.nazwa;
                row["id_dok"] = wz.id;
                row["id"] = 0;
                row["index"] = w.Product.index;
                row["sn"] = w.Product.seria;
                btUsun.Wlaczony = true;

            }
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Usunąć pozycję?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                pozWZ.Delete(); 
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            if (this.Save())
            {
                MessageBox.Show("Zapisano poprawnie");
            }


        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btDrukuj_Click(object sender, EventArgs e)
        {
            if (this.Save())
            {
                Raport r = new Raport();
                // When cb3 is ticked, three copies are printed instead of one. The form closes
                // only after a successful save and the print call.
                r.iloscWydrukow = cb3.Checked ? 3 : 1;
                r.PrintDoc(wz);
                this.Close();
                
                
            }
        }

        private bool Save()
        {
            // Only mode 0 (the editable recipient list) stores a non-blank name for later
            // autocomplete.
            wz.ReceivedBy = hrPrzez.Text;
            wz.list = hrList.Text;

            if (hrKto.SelectedIndex == 0)
            {
                if (wz.ReceivedBy.Trim() != "")
                    classes.system.SaveOdbiorca(wz.ReceivedBy);

            }

            string nrdok = nuDok.DocumentNumber;

            // The number may be changed by this call. It is written back to nuDok whether the call
            // succeeds or not.
            if (wz.Save(ref nrdok, nuDok.DataDok, this.wz))
            {
                nuDok.DocumentNumber = nrdok;
                wz.StartDB();
                // A new header is inserted here, and the id it returns is used for the items, the
                // repair status and the tab title.
                if (wz.id == 0)
                {
                    wz.id = wz.Save();
                    classes.system.SetTabPageName("Nowy WZ",classes.system.DajNumerDokumentu(wz));
                }
                else
                    wz.Update();

                pozWZ.PozSave(wz.id);

                pozRMA pr = new pozRMA();
                pr.ZmienStatusNaprawyWZ(wz.id);

                wz.EndDB();

                pozWZ.Values.id_dok = wz.id;

                dgPozWz.DataSource = pozWZ.Fill();

                // This refreshes the browse list if it is open. The empty catch lets Save still
                // return true when that form is missing and the cast yields null.
                try
                {
                    (classes.system.GetForm("Przegląd WZ") as Przeglad).Odswiez();
                }
                catch { }

                nuDok.IDGlownegoDok = this.wz.id;

                return true;
            }
            else
            {
                nuDok.DocumentNumber = nrdok;
                return false;
            }
        }

        /// <summary>
        /// Index 1 shows the fixed list as read-only. Index 0 shows recipients as free text, with
        /// autocomplete built from the same table rows.
        /// </summary>
        private void cbWysylka_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (hrKto.SelectedIndex == 1)
            {
                hrPrzez.DataSource = classes.system.GetPrzez();
                hrPrzez.SelectedIndex = hrPrzez.FindStringExact(wz.ReceivedBy);
                hrPrzez.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            if (hrKto.SelectedIndex == 0)
            {

                DataTable dane =classes.system.GetOdbiorcy();
                hrPrzez.DataSource = dane;
                hrPrzez.SelectedIndex = hrPrzez.FindStringExact(wz.ReceivedBy);

                // A stored name not yet in the table is added as a row, so the note's current
                // value stays selected.
                if (hrPrzez.SelectedIndex == -1)
                {
                    DataRow dr = dane.NewRow();
                    dr["nazwa"] = wz.ReceivedBy;
                    dane.Rows.Add(dr);
                    hrPrzez.SelectedIndex = hrPrzez.FindStringExact(wz.ReceivedBy);
                }

                hrPrzez.DropDownStyle = ComboBoxStyle.DropDown;

                hrPrzez.AutoCompleteMode = AutoCompleteMode.Append;
                hrPrzez.AutoCompleteSource = AutoCompleteSource.CustomSource;
                var autoSource = from DataRow r in (hrPrzez.DataSource as DataTable).Rows select r["nazwa"].ToString();
                AutoCompleteStringCollection myCollection = new AutoCompleteStringCollection();
                myCollection.AddRange(autoSource.ToArray());
                hrPrzez.AutoCompleteCustomSource = myCollection;

            }
        }

        private void btZakoncz_Click(object sender, EventArgs e)
        {
            if(this.Save())
            this.Close();
        }

        /// <summary>
        /// On Enter, a scanned code is cut down to its waybill part. For the first carrier, a
        /// 28-character code keeps the 14 characters starting at index 8. For the second, an
        /// 18-character code keeps the 10 characters starting at index 1.
        /// </summary>
        private void hrList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (hrPrzez.Text.ToUpper() == "DPD")
                {
                    if (hrList.Text.Length == 28)
                    {
                        this.hrList.Text = hrList.Text.Substring(8, 14);
                    }
                    else
                    {
                        MessageBox.Show("Kod DPD powinien mieć 28-znaków, wczytaj ponownie go lub wpisz ręcznie sam list przewozowy");
                    }
                }

                if (hrPrzez.Text.ToUpper() == "SCHENKER")
                {
                    if (hrList.Text.Length == 18)
                    {
                        this.hrList.Text = hrList.Text.Substring(1, 10);
                    }
                    else
                    {
                        MessageBox.Show("Kod SCHENKER powinien mieć 18-znaków, wczytaj ponownie go lub wpisz ręcznie sam list przewozowy");
                    }
                }


            }
        }

        /// <summary>
        /// The weight is parsed with the current culture; the default text is "0,1". Any exception,
        /// including one thrown by SendWZ, shows the weight prompt and skips the success message.
        /// </summary>
        private void btWyslijDoSAP_Click(object sender, EventArgs e)
        {
            if (wz.id == 0)
            {
                MessageBox.Show("Najpierw zapisz WZ!");
                return;
            }


            decimal waga;

            try
            {
                waga = Convert.ToDecimal(tbWaga.Text);
                servis.classes.sap sa = new classes.sap();
                sa.SendWZ(wz, waga);
            }
            catch
            {
                MessageBox.Show("Wpisz wagę!");
                return;

            }

            MessageBox.Show("Wysłane do SAP.");
        }
    }
}
