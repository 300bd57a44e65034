/*
 * Edits one RMA/ZN document: a header with customer, delivery method, courier, waybill, contact
 * and status, plus a grid of its positions. The constructor loads an existing document by id, or
 * gives a new one the next number and status 1. The handlers then keep the courier list and the
 * enabled state of controls in step with the radio buttons and the status. Position edits open
 * RMApozycja in a tab and wait for it by pumping messages, then refill the grid from pozRMA. Save
 * copies the form into the shared rma object, checks it and stores it, and Zakończ and Przyjmij
 * build on Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using servis.classes;
using System.Data;

namespace servis
{
    public class RMA : servis.controls.myForm
    {
        /// <summary>
        /// Public so the caller can set it after construction. It takes effect only in RMA_Load,
        /// where true turns off Przyjmij and Zakończ.
        /// </summary>
        public bool blokujZapis;
        /// <summary>
        /// Set only when the form is built with pid &lt;= 0. Anuluj then asks before deleting the
        /// positions and closing.
        /// </summary>
        private bool nowy = false;

        /// <summary>
        /// Header shared by every handler. Its id stays 0 until the first Save inserts it, and Save
        /// and btDodaj test that 0.
        /// </summary>
        RmaDocument rma = new RmaDocument();
        /// <summary>
        /// Position store. Values.id_dok must hold the document id before Fill, or the grid is
        /// loaded for the wrong document.
        /// </summary>
        pozRMA pozRMA = new pozRMA();

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbSposob;
        private System.Windows.Forms.RadioButton rbKurierWlasny;
        private System.Windows.Forms.RadioButton rbWlasny;
        private System.Windows.Forms.RadioButton rbKurierTelnelix;
        private System.Windows.Forms.TextBox tbList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbKurier;
        private System.Windows.Forms.GroupBox gbKontakt;
        private System.Windows.Forms.TextBox tbTel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbNaMail;
        private System.Windows.Forms.Label lbMail;
        private System.Windows.Forms.TextBox tbMail;
        private System.Windows.Forms.GroupBox gbNumer;
        private System.Windows.Forms.RadioButton radioButton2;
        private servis.controls.myGrid dgPoz;
        private servis.controls.myButton btAnuluj;
        private servis.controls.myButton btDodaj;
        private servis.controls.myButton btUsun;
        private servis.controls.myButton btModyfikuj;
        private pos.controls.AutoCompleteTextbox tbFind;
        private servis.controls.myButton btZakoncz;
        private servis.controls.numeryDok nuDok;
        private servis.controls.myButton btPrzyjmij;
        private servis.controls.KlientPlatnik klientPlatnik1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn sn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typ;
        private System.Windows.Forms.DataGridViewTextBoxColumn usterka;
        private System.Windows.Forms.DataGridViewCheckBoxColumn gwarancja;
        private System.Windows.Forms.DataGridViewTextBoxColumn ile;
        private System.Windows.Forms.DataGridViewTextBoxColumn clId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbListPrzewozowyKrotki;
        private System.Windows.Forms.Label label5;
        private servis.controls.myTextBox tbStatus;

        /// <summary>
        ///     RMA / ZN
        /// </summary>
        /// <param name="pid">id rma</param>
        public RMA(int pid)
        {
            // The id is set before anything else, so pid 0 leaves id 0 and the document counts as
            // not yet stored.
            rma.id = pid;
            InitializeComponent();
            nuDok.GlownyDok = controls.numeryDok.Glowny.Zn;
            cbKurier.DisplayMember = "nazwa";
            cbKurier.ValueMember = "id";
            // DisplayMember and ValueMember are set before DataSource so the binding uses those
            // columns. SelectedIndex -1 then clears the first row that binding selects by itself.
            cbKurier.DataSource = system.GetPrzez2();
            cbKurier.SelectedIndex = -1;

            if (pid > 0)
            {
                rma.Fill(pid);

                // 0 means personal delivery, 1 the customer's own courier and 2 the company
                // courier. Checking a radio fires the shared handler, which rebinds cbKurier and
                // clears its selection, so the courier text is restored only after this switch.
                switch (rma.sposob_dostawy)
                {
                    case 0: rbWlasny.Checked = true; break;
                    case 1: rbKurierWlasny.Checked = true; break;
                    case 2: rbKurierTelnelix.Checked = true; break;
                }
                cbKurier.Text = rma.kurier;
                tbList.Text = rma.list;
                try
                {
                    // SelectedValue is null when the stored courier text matches no list item, and
                    // the cast then throws. The catch leaves the short waybill box empty; that box
                    // is hidden at design time.
                    tbListPrzewozowyKrotki.Text = system.GetListPrzewozowy(rma.list, (int)cbKurier.SelectedValue);
                }
                catch { }
                tbTel.Text = rma.tel;
                cbNaMail.Checked = rma.wysylac_mail == 1;
                tbMail.Text = rma.mail;

                pozRMA.Values.id_dok = pid;
                dgPoz.DataSource = pozRMA.Fill();
                nuDok.IDGlownegoDok = pid;

                // Status 1 or lower lets the document be received. The check after SprawdzStatus
                // can still disable the button when there are no positions.
                if (!(rma.status > 1))
                    btPrzyjmij.Wlaczony = true;

                tbStatus.Set(rma.status);
                // Only the three listed logins may edit the status digit.
                tbStatus.Enabled = uzytkownicy.UserInfo.login == "operator1" || uzytkownicy.UserInfo.login == "operator2" || uzytkownicy.UserInfo.login == "operator3";
            }
            else
            {
                // A new document takes the next number padded to five digits, so 42 becomes
                // "00042".
                nuDok.DocumentNumber = rma.GetNextDocNumber(0).ToString().PadLeft(5, '0');
                nuDok.DataDok = DateTime.Today.ToShortDateString();
                nuDok.Refresh();
                nowy = true;
                cbKurier.SelectedIndex = -1;
                this.tbStatus.Set(1);
            }

            // The header is already loaded here, so it is not fetched a second time.
            SprawdzStatus(false);

            pozRMA.dgPozycje = dgPoz;

            // A document with no loaded positions cannot be received. Adding a position turns the
            // button on again.
            if (pozRMA.dtPozycje == null || pozRMA.dtPozycje.Rows.Count == 0)
                btPrzyjmij.Enabled = false;
        }

        /// <summary>
        /// With fill true the header is reloaded first. Status above 1 closes the form for editing.
        /// The three listed logins then get Zakończ back on, even on a closed document.
        /// </summary>
        public void SprawdzStatus(bool fill)
        {
            if (fill)
                rma.Fill(rma.id);
            if (rma.status > 1)
            {
                gbNumer.Text = "Zamknięte";
                gbNumer.ForeColor = System.Drawing.Color.Black;

                klientPlatnik1.Enabled = gbKontakt.Enabled = gbNumer.Enabled = gbSposob.Enabled = btDodaj.Enabled = btUsun.Enabled = btZakoncz.Enabled = false;
            }
            if (uzytkownicy.UserInfo.login == "operator1" || uzytkownicy.UserInfo.login == "operator2" || uzytkownicy.UserInfo.login == "operator3")
            {
                btZakoncz.Enabled = true;
            }
        }
        private void RMA_Load(object sender, EventArgs e)
        {
            system.SendClick(this);
            if (blokujZapis)
            {
                btPrzyjmij.Wlaczony = btZakoncz.Enabled = false;
            }
            // The customer/payer control works on this same rma object and phone box, so whatever
            // it changes is what Save later checks through id_klienta and id_platnika.
            klientPlatnik1.Dokument = rma;
            klientPlatnik1.tel = tbTel;
        }

        /// <summary>
        /// All three radios send their change to one handler. A switch fires it for the radio being
        /// unchecked and again for the one being checked.
        /// </summary>
        private void rbWlasny_CheckedChanged(object sender, EventArgs e)
        {
            rbKurierWlasny_CheckedChanged(null, null);
        }
        private void rbKurierWlasny_CheckedChanged(object sender, EventArgs e)
        {
            // The courier combo and waybill box are usable only for the two courier options.
            tbList.Enabled = cbKurier.Enabled = rbKurierTelnelix.Checked || rbKurierWlasny.Checked;
            if (rbKurierWlasny.Checked)
            {
                cbKurier.DataSource = system.GetPrzez2();
                // The customer's own courier may be typed freely, while the company courier must
                // come from the list.
                cbKurier.DropDownStyle = ComboBoxStyle.DropDown;
                cbKurier.SelectedIndex = -1;

            }
            if (rbKurierTelnelix.Checked)
            {
                // Only couriers flagged telnelix = 1 are offered. CopyToDataTable throws when no
                // row matches.
                cbKurier.DataSource = system.GetPrzez2().AsEnumerable().Where(q => q.Field<int>("telnelix") == 1).CopyToDataTable();
                cbKurier.DropDownStyle = ComboBoxStyle.DropDownList;
                cbKurier.SelectedIndex = -1;

            }
        }
        private void rbKurierTelnelix_CheckedChanged(object sender, EventArgs e)
        {
            rbKurierWlasny_CheckedChanged(null, null);
        }

        private void cbNaMail_CheckedChanged(object sender, EventArgs e)
        {
            lbMail.Enabled = tbMail.Enabled = cbNaMail.Checked;
            // The customer's e-mail is filled in only when the box is empty, so an address typed
            // earlier is kept.
            if (cbNaMail.Checked && tbMail.Text == "")
                tbMail.Text = rma.klient.email;
            rma.wysylac_mail = cbNaMail.Checked ? 1 : 0;
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The waybill box stays disabled until a courier name is present.
            tbList.Enabled = cbKurier.Text != "";
        }


        private void btDodaj_Click(object sender, EventArgs e)
        {
            // A position needs a stored document id, so an unsaved document is saved first, and a
            // failed save cancels the add.
            if (rma.id == 0)
            {
                if (!Save())
                    return;
            }
            // The last argument is true when the document is closed and the user lacks
            // serwis_admin.
            RMApozycja f = new RMApozycja(rma.id, 0, (rma.status > 1 && !uzytkownicy.SprawdzUprawnienie("serwis_admin")));
            system.NewTab(f, "Pozycja ZN", MainForm.Instance.tcMain.SelectedTab);
            // Keeps the UI responsive while waiting until the position tab sets end. Only ok ==
            // true refreshes the grid.
            while (!f.end)
                Application.DoEvents();
            if (f.ok)
            {
                dgPoz.DataSource = pozRMA.Fill();
                btPrzyjmij.Wlaczony = true;
            }
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Usunąć pozycję?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    // A missing current row or a non-int id throws and lands in the "choose a
                    // position" message. The row leaves the grid only after the database delete
                    // succeeds.
                    int clId = (Int32)dgPoz.CurrentRow.Cells["clId"].Value;
                    pozRMA.Delete(clId);
                    dgPoz.Rows.RemoveAt(dgPoz.CurrentRow.Index);
                }
                catch
                {
                    MessageBox.Show("Wybierz pozycję");
                }
                // An empty grid disables receiving, matching the check in the constructor.
                if (dgPoz.Rows.Count == 0)
                    btPrzyjmij.Enabled = false;
            }
        }

        private void btModyfikuj_Click(object sender, EventArgs e)
        {
            try
            {
                // Also runs on a grid double-click, where the id comes from the hidden clId column
                // bound to "pid".
                int clId = (Int32)dgPoz.CurrentRow.Cells["clId"].Value;
                RMApozycja f = new RMApozycja(rma.id, clId, (rma.status > 1 && !uzytkownicy.SprawdzUprawnienie("serwis_admin")));
                system.NewTab(f, "Pozycja ZN", MainForm.Instance.tcMain.SelectedTab);
                while (!f.end)
                    Application.DoEvents();
                if (f.ok)
                    dgPoz.DataSource = pozRMA.Fill();
            }
            catch
            {
                MessageBox.Show("Wybierz pozycję");
            }
        }

        /// <summary>
        /// Returns false, after a message, on the first failed check, and nothing is stored in that
        /// case. Otherwise it stores the numbered document and then inserts or updates the header.
        /// </summary>
        private bool Save()
        {
            rma.list = tbList.Text;
            rma.mail = tbMail.Text;
            rma.tel = tbTel.Text;
            rma.wysylac_mail = cbNaMail.Checked ? 1 : 0;

            // tbStatus takes one digit, so the later check "> 8" rejects only 9.
            rma.status = tbStatus.ToInt();

            try
            {
                // The courier is cleared first so a failed read leaves null rather than the loaded
                // value.
                rma.kurier = null;
                rma.kurier = cbKurier.Text;
            }
            catch { }
            if (rbWlasny.Checked)
                rma.sposob_dostawy = 0;
            if (rbKurierWlasny.Checked)
                rma.sposob_dostawy = 1;
            if (rbKurierTelnelix.Checked)
                rma.sposob_dostawy = 2;

            // The customer number is taken over when the document has none or the customer has
            // one. With "A" on the document and "B" on the customer the result is "B"; with an
            // empty customer number it stays "A".
            if (string.IsNullOrEmpty(rma.kunnr) || !string.IsNullOrEmpty(rma.klient.kunnr))
            {
                rma.kunnr = rma.klient.kunnr;
            }
            if (tbStatus.ToInt() > 8)
            {
                MessageBox.Show("Zły status");
                return false;
            }
            if (rma.id_klienta == 0)
            {
                MessageBox.Show("Wybierz odbiorce");
                return false;
            }
            if (rma.id_platnika == 0)
            {
                MessageBox.Show("Wybierz klienta");
                return false;
            }
            if (rma.sposob_dostawy == -1)
            {
                MessageBox.Show("Wybierz sposób dostawy");
                return false;
            }
            // Both courier options (1 and 2) need a courier name.
            if (rma.sposob_dostawy > 0 && string.IsNullOrEmpty(rma.kurier))
            {
                MessageBox.Show("Wybierz kuriera");
                return false;
            }


            string numerDokumentu = nuDok.DocumentNumber;
            // The number is passed by ref, so a number changed during save is written back to the
            // display.
            if (rma.Save(ref numerDokumentu, nuDok.DataDok, rma))
            {
                nuDok.DocumentNumber = numerDokumentu;

                // An insert returns the new id, which is also put into pozRMA so later position
                // Fills use it.
                rma.StartDB();
                if (rma.id == 0)
                {
                    pozRMA.Values.id_dok = rma.id = rma.Save();
                }
                else
                {
                    rma.Update();
                }
                rma.EndDB();
                return true;
            }
            return false;
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            if(Save())
            {
                MessageBox.Show("Zapisano poprawnie");
            }
        }

        /// <summary>
        /// Cancelling a new document deletes its positions. Answering No keeps the form open.
        /// </summary>
        private void btAnuluj_Click_1(object sender, EventArgs e)
        {
            if (nowy)
            {
                if (MessageBox.Show("Anulować dokument?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    pozRMA.DeleteAll(rma.id);
                    Close();
                }
                else return;
            }
            Close();
        }

        private void btZakoncz_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                if (MessageBox.Show("Zapisano poprawnie dokument pod numerem: " + nuDok.DocumentNumber + "\n\nCzy chcesz wydrukować?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    AppReports.Raport r = new AppReports.Raport();
                    // Payer address fields for the printout come from GetKlient for this ZN id.
                    dokument.Klient klient = rma.GetKlient("zn", rma.id);
                    r.PrintDoc(rma, new Dictionary<string, string>()
                    {
                        { "kurier", rma.kurier },
                        { "list", rma.list },
                        { "platnik", klient.pNazwa },
                        { "pkod", klient.pKod },
                        { "pmiasto", klient.pMiasto },
                        { "pulica", klient.pUlica },
                        { "mail", rma.wysylac_mail == 1 ? "Tak" : "Nie" },
                        { "telefon", rma.tel },
                        { "email", rma.mail }
                    });
                }
                // Refreshes the ZN overview form; a missing form or failed cast is ignored.
                try
                {
                    ((Przeglad)system.GetForm("Przegląd ZN")).Odswiez();
                }
                catch
                {

                }
                Close();
            }
        }

        private void btPrzyjmij_Click(object sender, EventArgs e)
        {
            // A document with status 0 is raised to 1 and, if it still shows the placeholder
            // "00000", gets a real number before saving.
            if (rma.status == 0)
            {
                tbStatus.Set(1);
                if (nuDok.DocumentNumber == "00000")
                nuDok.DocumentNumber = rma.GetNextDocNumber(0).ToString().PadLeft(5,'0');
            }
            if (Save())
            {
                // The document is converted into a goods receipt. This form closes before the
                // receipt opens in a new tab that is then selected.
                GoodsReceipt pz = rma.PrzyjmnijZN(rma.id, false);
                Close();
                if (pz != null)
                {
                    PZ zamknij = new PZ(pz.id);
                    TabPage page=system.NewTab(zamknij, system.DajNumerDokumentu(pz),MainForm.Instance.tcMain.SelectedTab);
                    MainForm.Instance.tcMain.SelectTab(page);
                }
            }

        }

        /// <summary>
        /// Enter replaces the waybill text with GetListPrzewozowy's result for the trimmed text and
        /// courier id. Any error, such as no courier selected, leaves the text unchanged.
        /// </summary>
        private void tbList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    tbList.Text = servis.classes.system.GetListPrzewozowy(tbList.Text.Trim(), (int)cbKurier.SelectedValue);
                }
                catch   {  }
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The hidden radioButton2 starts checked, so no visible delivery option
        /// is selected at first. The hidden clId column carries the position id, gwarancja maps
        /// "1"/"0", and tbStatus accepts one digit only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbSposob = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbListPrzewozowyKrotki = new System.Windows.Forms.TextBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.tbList = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbKurier = new System.Windows.Forms.ComboBox();
            this.rbKurierTelnelix = new System.Windows.Forms.RadioButton();
            this.rbKurierWlasny = new System.Windows.Forms.RadioButton();
            this.rbWlasny = new System.Windows.Forms.RadioButton();
            this.gbKontakt = new System.Windows.Forms.GroupBox();
            this.lbMail = new System.Windows.Forms.Label();
            this.tbMail = new System.Windows.Forms.TextBox();
            this.cbNaMail = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbTel = new System.Windows.Forms.TextBox();
            this.tbFind = new pos.controls.AutoCompleteTextbox();
            this.gbNumer = new System.Windows.Forms.GroupBox();
            this.dgPoz = new servis.controls.myGrid(this.components);
            this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usterka = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gwarancja = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btAnuluj = new servis.controls.myButton(this.components);
            this.btDodaj = new servis.controls.myButton(this.components);
            this.btUsun = new servis.controls.myButton(this.components);
            this.btModyfikuj = new servis.controls.myButton(this.components);
            this.btZakoncz = new servis.controls.myButton(this.components);
            this.nuDok = new servis.controls.numeryDok();
            this.btPrzyjmij = new servis.controls.myButton(this.components);
            this.klientPlatnik1 = new servis.controls.KlientPlatnik();
            this.label5 = new System.Windows.Forms.Label();
            this.tbStatus = new servis.controls.myTextBox();
            this.gbSposob.SuspendLayout();
            this.gbKontakt.SuspendLayout();
            this.gbNumer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPoz)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSposob
            // 
            this.gbSposob.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSposob.Controls.Add(this.label1);
            this.gbSposob.Controls.Add(this.tbListPrzewozowyKrotki);
            this.gbSposob.Controls.Add(this.radioButton2);
            this.gbSposob.Controls.Add(this.tbList);
            this.gbSposob.Controls.Add(this.label3);
            this.gbSposob.Controls.Add(this.label2);
            this.gbSposob.Controls.Add(this.cbKurier);
            this.gbSposob.Controls.Add(this.rbKurierTelnelix);
            this.gbSposob.Controls.Add(this.rbKurierWlasny);
            this.gbSposob.Controls.Add(this.rbWlasny);
            this.gbSposob.Location = new System.Drawing.Point(8, 165);
            this.gbSposob.Name = "gbSposob";
            this.gbSposob.Size = new System.Drawing.Size(463, 115);
            this.gbSposob.TabIndex = 6;
            this.gbSposob.TabStop = false;
            this.gbSposob.Text = " Sposób dostawy";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "List przewozowy:";
            this.label1.Visible = false;
            // 
            // tbListPrzewozowyKrotki
            // 
            this.tbListPrzewozowyKrotki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbListPrzewozowyKrotki.Location = new System.Drawing.Point(134, 90);
            this.tbListPrzewozowyKrotki.Name = "tbListPrzewozowyKrotki";
            this.tbListPrzewozowyKrotki.ReadOnly = true;
            this.tbListPrzewozowyKrotki.Size = new System.Drawing.Size(313, 20);
            this.tbListPrzewozowyKrotki.TabIndex = 13;
            this.tbListPrzewozowyKrotki.Visible = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Checked = true;
            this.radioButton2.Location = new System.Drawing.Point(243, 20);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(14, 13);
            this.radioButton2.TabIndex = 12;
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            // 
            // tbList
            // 
            this.tbList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbList.Location = new System.Drawing.Point(134, 69);
            this.tbList.Name = "tbList";
            this.tbList.Size = new System.Drawing.Size(313, 20);
            this.tbList.TabIndex = 9;
            this.tbList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbList_KeyUp);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "List przewozowy pełny:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Kurier:";
            // 
            // cbKurier
            // 
            this.cbKurier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbKurier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKurier.Enabled = false;
            this.cbKurier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbKurier.FormattingEnabled = true;
            this.cbKurier.Location = new System.Drawing.Point(57, 42);
            this.cbKurier.Name = "cbKurier";
            this.cbKurier.Size = new System.Drawing.Size(387, 21);
            this.cbKurier.TabIndex = 1;
            this.cbKurier.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // rbKurierTelnelix
            // 
            this.rbKurierTelnelix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbKurierTelnelix.AutoSize = true;
            this.rbKurierTelnelix.Location = new System.Drawing.Point(355, 19);
            this.rbKurierTelnelix.Name = "rbKurierTelnelix";
            this.rbKurierTelnelix.Size = new System.Drawing.Size(89, 17);
            this.rbKurierTelnelix.TabIndex = 2;
            this.rbKurierTelnelix.Text = "Kurier TELNELIX";
            this.rbKurierTelnelix.UseVisualStyleBackColor = true;
            this.rbKurierTelnelix.CheckedChanged += new System.EventHandler(this.rbKurierTelnelix_CheckedChanged);
            // 
            // rbKurierWlasny
            // 
            this.rbKurierWlasny.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rbKurierWlasny.AutoSize = true;
            this.rbKurierWlasny.Location = new System.Drawing.Point(174, 19);
            this.rbKurierWlasny.Name = "rbKurierWlasny";
            this.rbKurierWlasny.Size = new System.Drawing.Size(89, 17);
            this.rbKurierWlasny.TabIndex = 5;
            this.rbKurierWlasny.Text = "Kurier własny";
            this.rbKurierWlasny.UseVisualStyleBackColor = true;
            this.rbKurierWlasny.CheckedChanged += new System.EventHandler(this.rbKurierWlasny_CheckedChanged);
            // 
            // rbWlasny
            // 
            this.rbWlasny.AutoSize = true;
            this.rbWlasny.Location = new System.Drawing.Point(17, 19);
            this.rbWlasny.Name = "rbWlasny";
            this.rbWlasny.Size = new System.Drawing.Size(65, 17);
            this.rbWlasny.TabIndex = 10;
            this.rbWlasny.Text = "Osobisty";
            this.rbWlasny.UseVisualStyleBackColor = true;
            this.rbWlasny.CheckedChanged += new System.EventHandler(this.rbWlasny_CheckedChanged);
            // 
            // gbKontakt
            // 
            this.gbKontakt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbKontakt.Controls.Add(this.lbMail);
            this.gbKontakt.Controls.Add(this.tbMail);
            this.gbKontakt.Controls.Add(this.cbNaMail);
            this.gbKontakt.Controls.Add(this.label4);
            this.gbKontakt.Controls.Add(this.tbTel);
            this.gbKontakt.Location = new System.Drawing.Point(475, 165);
            this.gbKontakt.Name = "gbKontakt";
            this.gbKontakt.Size = new System.Drawing.Size(287, 115);
            this.gbKontakt.TabIndex = 9;
            this.gbKontakt.TabStop = false;
            this.gbKontakt.Text = " Kontakt ";
            // 
            // lbMail
            // 
            this.lbMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbMail.AutoSize = true;
            this.lbMail.Location = new System.Drawing.Point(12, 92);
            this.lbMail.Name = "lbMail";
            this.lbMail.Size = new System.Drawing.Size(28, 13);
            this.lbMail.TabIndex = 14;
            this.lbMail.Text = "mail:";
            // 
            // tbMail
            // 
            this.tbMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbMail.Enabled = false;
            this.tbMail.Location = new System.Drawing.Point(57, 89);
            this.tbMail.Name = "tbMail";
            this.tbMail.Size = new System.Drawing.Size(218, 20);
            this.tbMail.TabIndex = 13;
            // 
            // cbNaMail
            // 
            this.cbNaMail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbNaMail.AutoSize = true;
            this.cbNaMail.Location = new System.Drawing.Point(15, 56);
            this.cbNaMail.Name = "cbNaMail";
            this.cbNaMail.Size = new System.Drawing.Size(226, 17);
            this.cbNaMail.TabIndex = 8;
            this.cbNaMail.Text = "Powiadomienie o statusie przesyłki na mail";
            this.cbNaMail.UseVisualStyleBackColor = true;
            this.cbNaMail.CheckedChanged += new System.EventHandler(this.cbNaMail_CheckedChanged);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Tel:";
            // 
            // tbTel
            // 
            this.tbTel.Location = new System.Drawing.Point(57, 19);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new System.Drawing.Size(218, 20);
            this.tbTel.TabIndex = 12;
            // 
            // tbFind
            // 
            this.tbFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFind.AutoCompleteList = null;
            this.tbFind.CaseSensitive = false;
            this.tbFind.Location = new System.Drawing.Point(917, 7);
            this.tbFind.MinTypedCharacters = 3;
            this.tbFind.Name = "tbFind";
            this.tbFind.SelectedIndex = -1;
            this.tbFind.Size = new System.Drawing.Size(18, 20);
            this.tbFind.TabIndex = 1;
            this.tbFind.Visible = false;
            // 
            // gbNumer
            // 
            this.gbNumer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbNumer.Controls.Add(this.tbFind);
            this.gbNumer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbNumer.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.gbNumer.Location = new System.Drawing.Point(8, 2);
            this.gbNumer.Name = "gbNumer";
            this.gbNumer.Size = new System.Drawing.Size(943, 17);
            this.gbNumer.TabIndex = 17;
            this.gbNumer.TabStop = false;
            this.gbNumer.Text = " Otwarte ";
            // 
            // dgPoz
            // 
            this.dgPoz.AllowUserToAddRows = false;
            this.dgPoz.AllowUserToDeleteRows = false;
            this.dgPoz.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPoz.BackgroundColor = System.Drawing.Color.White;
            this.dgPoz.ColumnHeadersHeight = 35;
            this.dgPoz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPoz.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nazwa,
            this.index,
            this.sn,
            this.typ,
            this.usterka,
            this.gwarancja,
            this.ile,
            this.clId});
            this.dgPoz.Drzewo = false;
            this.dgPoz.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgPoz.Location = new System.Drawing.Point(0, 284);
            this.dgPoz.LpVisible = true;
            this.dgPoz.Name = "dgPoz";
            this.dgPoz.NoColumnForResize = 0;
            this.dgPoz.readOnly = false;
            this.dgPoz.ReadOnly = true;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgPoz.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgPoz.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPoz.Size = new System.Drawing.Size(943, 241);
            this.dgPoz.TabIndex = 18;
            this.dgPoz.DoubleClick += new System.EventHandler(this.btModyfikuj_Click);
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Pozycje zgłoszenia";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.nazwa.Width = 218;
            // 
            // index
            // 
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "Indeks";
            this.index.Name = "index";
            this.index.ReadOnly = true;
            // 
            // sn
            // 
            this.sn.DataPropertyName = "sn";
            this.sn.HeaderText = "Numer seryjny";
            this.sn.Name = "sn";
            this.sn.ReadOnly = true;
            // 
            // typ
            // 
            this.typ.DataPropertyName = "typ";
            this.typ.HeaderText = "Typ";
            this.typ.Name = "typ";
            this.typ.ReadOnly = true;
            this.typ.Width = 60;
            // 
            // usterka
            // 
            this.usterka.DataPropertyName = "usterka";
            this.usterka.HeaderText = "Rodzaj zgłoszenia";
            this.usterka.Name = "usterka";
            this.usterka.ReadOnly = true;
            this.usterka.Width = 300;
            // 
            // gwarancja
            // 
            this.gwarancja.DataPropertyName = "gwarancja";
            this.gwarancja.FalseValue = "0";
            this.gwarancja.HeaderText = "Gwar.";
            this.gwarancja.Name = "gwarancja";
            this.gwarancja.ReadOnly = true;
            this.gwarancja.TrueValue = "1";
            this.gwarancja.Width = 35;
            // 
            // ile
            // 
            this.ile.DataPropertyName = "ile";
            this.ile.HeaderText = "Ilość plików";
            this.ile.Name = "ile";
            this.ile.ReadOnly = true;
            this.ile.Width = 70;
            // 
            // clId
            // 
            this.clId.DataPropertyName = "pid";
            this.clId.HeaderText = "pid";
            this.clId.Name = "clId";
            this.clId.ReadOnly = true;
            this.clId.Visible = false;
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btAnuluj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAnuluj.Location = new System.Drawing.Point(789, 533);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(69, 23);
            this.btAnuluj.TabIndex = 19;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click_1);
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDodaj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btDodaj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDodaj.Location = new System.Drawing.Point(8, 533);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new System.Drawing.Size(69, 23);
            this.btDodaj.TabIndex = 20;
            this.btDodaj.Text = "Dodaj";
            this.btDodaj.UseVisualStyleBackColor = true;
            this.btDodaj.Wlaczony = true;
            this.btDodaj.Click += new System.EventHandler(this.btDodaj_Click);
            // 
            // btUsun
            // 
            this.btUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUsun.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btUsun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUsun.Location = new System.Drawing.Point(96, 533);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(69, 23);
            this.btUsun.TabIndex = 21;
            this.btUsun.Text = "Usuń";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Wlaczony = true;
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            // 
            // btModyfikuj
            // 
            this.btModyfikuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btModyfikuj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btModyfikuj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btModyfikuj.Location = new System.Drawing.Point(184, 533);
            this.btModyfikuj.Name = "btModyfikuj";
            this.btModyfikuj.Size = new System.Drawing.Size(69, 23);
            this.btModyfikuj.TabIndex = 22;
            this.btModyfikuj.Text = "Modyfikuj";
            this.btModyfikuj.UseVisualStyleBackColor = true;
            this.btModyfikuj.Wlaczony = true;
            this.btModyfikuj.Click += new System.EventHandler(this.btModyfikuj_Click);
            // 
            // btZakoncz
            // 
            this.btZakoncz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZakoncz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btZakoncz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZakoncz.Location = new System.Drawing.Point(874, 533);
            this.btZakoncz.Name = "btZakoncz";
            this.btZakoncz.Size = new System.Drawing.Size(69, 23);
            this.btZakoncz.TabIndex = 23;
            this.btZakoncz.Text = "Zakończ";
            this.btZakoncz.UseVisualStyleBackColor = true;
            this.btZakoncz.Wlaczony = true;
            this.btZakoncz.Click += new System.EventHandler(this.btZakoncz_Click);
            // 
            // nuDok
            // 
            this.nuDok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nuDok.DataDok = null;
            this.nuDok.GlownyDok = servis.controls.numeryDok.Glowny.None;
            this.nuDok.IDGlownegoDok = 0;
            this.nuDok.Location = new System.Drawing.Point(771, 21);
            this.nuDok.Name = "nuDok";
            this.nuDok.DocumentNumber = null;
            this.nuDok.Size = new System.Drawing.Size(180, 233);
            this.nuDok.TabIndex = 24;
            // 
            // btPrzyjmij
            // 
            this.btPrzyjmij.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btPrzyjmij.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.btPrzyjmij.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrzyjmij.Location = new System.Drawing.Point(423, 533);
            this.btPrzyjmij.Name = "btPrzyjmij";
            this.btPrzyjmij.Size = new System.Drawing.Size(69, 23);
            this.btPrzyjmij.TabIndex = 25;
            this.btPrzyjmij.Text = "Przyjmij";
            this.btPrzyjmij.UseVisualStyleBackColor = true;
            this.btPrzyjmij.Wlaczony = false;
            this.btPrzyjmij.Click += new System.EventHandler(this.btPrzyjmij_Click);
            // 
            // klientPlatnik1
            // 
            this.klientPlatnik1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.klientPlatnik1.Dokument = null;
            this.klientPlatnik1.Location = new System.Drawing.Point(8, 21);
            this.klientPlatnik1.Name = "klientPlatnik1";
            this.klientPlatnik1.Size = new System.Drawing.Size(754, 138);
            this.klientPlatnik1.TabIndex = 26;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(768, 262);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Status:";
            // 
            // tbStatus
            // 
            this.tbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbStatus.Enabled = false;
            this.tbStatus.Location = new System.Drawing.Point(814, 259);
            this.tbStatus.MaxLength = 1;
            this.tbStatus.myAfterComma = 0;
            this.tbStatus.myCommaAllowed = false;
            this.tbStatus.myEnterNotAllowed = false;
            this.tbStatus.myIpFormat = false;
            this.tbStatus.myLeftZeroAllowed = false;
            this.tbStatus.myNegativeAllowed = false;
            this.tbStatus.myOnlyDigit = true;
            this.tbStatus.myToolTipLabel = null;
            this.tbStatus.myToolTipText = null;
            this.tbStatus.myUpper = false;
            this.tbStatus.Name = "tbStatus";
            this.tbStatus.Size = new System.Drawing.Size(25, 20);
            this.tbStatus.sizeable = false;
            this.tbStatus.TabIndex = 27;
            // 
            // RMA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(963, 568);
            this.Controls.Add(this.tbStatus);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.klientPlatnik1);
            this.Controls.Add(this.btPrzyjmij);
            this.Controls.Add(this.nuDok);
            this.Controls.Add(this.btZakoncz);
            this.Controls.Add(this.btModyfikuj);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btDodaj);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.dgPoz);
            this.Controls.Add(this.gbNumer);
            this.Controls.Add(this.gbSposob);
            this.Controls.Add(this.gbKontakt);
            this.MinimumSize = new System.Drawing.Size(840, 540);
            this.Name = "RMA";
            this.Text = "ZN";
            this.Load += new System.EventHandler(this.RMA_Load);
            this.gbSposob.ResumeLayout(false);
            this.gbSposob.PerformLayout();
            this.gbKontakt.ResumeLayout(false);
            this.gbKontakt.PerformLayout();
            this.gbNumer.ResumeLayout(false);
            this.gbNumer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPoz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
