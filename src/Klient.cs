/*
 * Edits one client in a form of labelled text boxes and two drop-down lists built by Pole and
 * Lista. The constructor fills klient and the fields when pid is positive and the load succeeds.
 * Saving copies the fields into klient and inserts when klient.id is 0 or updates otherwise, then
 * writes the short name and price group with a separate UPDATE keyed on klient.id, sets ok and
 * closes. Callers read ok and klient after the dialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using servis.controls;

namespace servis
{
    /// <summary>
    /// New or edited client through classes.klient. Save/Update do not write nazwa_skrot and
    /// grupa_cenowa, so those two follow in their own UPDATE.
    /// </summary>
    public class Klient : myForm
    {
        /// <summary>
        /// True only after both writes ran; cancelling or a failed insert leaves it false.
        /// </summary>
        public bool ok = false;
        public classes.klient klient = new classes.klient();

        private IContainer components = null;
        private myTextBox tbNazwa, tbSkrot, tbNIP, tbKunnr, tbUlica, tbKod, tbMiasto, tbTel, tbMail, tbGrupa;
        private ComboBox cbTyp, cbCena;
        private myButton btZapisz, btAnuluj;

        public Klient() : this(0) { }

        /// <param name="pid">client to edit; 0 = new</param>
        public Klient(int pid)
        {
            InitializeComponent();
            ZwykleOkno = true;
            cbTyp.SelectedIndex = 0;
            // Defaults for a new client, overwritten below when an existing one loads.
            cbCena.SelectedIndex = 0;
            if (pid > 0 && klient.GetKlientFromServis(pid))
            {
                Text = "Klient: " + klient.nazwa;
                tbNazwa.Set(klient.nazwa);
                tbSkrot.Set(klient.nazwa_skrot);
                tbNIP.Set(klient.nip);
                tbKunnr.Set(klient.kunnr);
                tbUlica.Set(klient.ulica);
                tbKod.Set(klient.kod);
                tbMiasto.Set(klient.miasto);
                tbTel.Set(klient.tel);
                tbMail.Set(klient.email);
                tbGrupa.Set(klient.kosztyTransportu);
                // An enum value or ktora_cena outside the list sizes would make SelectedIndex
                // throw ArgumentOutOfRangeException.
                cbTyp.SelectedIndex = (int)klient.typ;
                cbCena.SelectedIndex = klient.ktora_cena;
            }
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // Only the name is required; every other field may be empty.
            if (tbNazwa.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz nazwę");
                return;
            }
            klient.nazwa = tbNazwa.Text.Trim();
            klient.nip = tbNIP.Text.Trim();
            klient.kunnr = tbKunnr.Text.Trim();
            klient.ulica = tbUlica.Text.Trim();
            klient.kod = tbKod.Text.Trim();
            klient.miasto = tbMiasto.Text.Trim();
            klient.tel = tbTel.Text.Trim();
            klient.email = tbMail.Text.Trim();
            klient.typ = (classes.klient.CustomerType)cbTyp.SelectedIndex;
            klient.ktora_cena = cbCena.SelectedIndex;
            // Id 0 means an insert; the returned pid is stored in klient.id so the UPDATE below
            // targets the new row. A pid of 0 stops here, leaving the form open and ok false.
            if (klient.id == 0)
            {
                klient.status = classes.klient.Status.zSerwisuOk;
                int pid = klient.Save();
                if (pid == 0) return;
                klient.id = pid;
            }
            else
            {
                klient.Update();
            }

            klient.nazwa_skrot = tbSkrot.Text.Trim();
            klient.kosztyTransportu = tbGrupa.Text.Trim();
            // Runs after both insert and update, with klient.id as the key.
            var c = MainForm.db.GetCommand("UPDATE klienci SET nazwa_skrot = @s, grupa_cenowa = @g WHERE pid = @p");
            c.Parameters.AddWithValue("s", klient.nazwa_skrot);
            c.Parameters.AddWithValue("g", klient.kosztyTransportu);
            c.Parameters.AddWithValue("p", klient.id);
            c.ExecuteNonQuery();

            ok = true;
            Close();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Label at (x, y) with a text box below it.</summary>
        private myTextBox Pole(string tekst, int x, int y, int szerokosc)
        {
            Controls.Add(new Label { AutoSize = true, Location = new Point(x, y), Text = tekst });
            myTextBox tb = new myTextBox { Location = new Point(x, y + 16), Size = new Size(szerokosc, 20) };
            Controls.Add(tb);
            return tb;
        }

        /// <summary>
        /// DropDownList allows only the given entries, and the item index is what the form saves.
        /// </summary>
        private ComboBox Lista(string tekst, int x, int y, params string[] pozycje)
        {
            Controls.Add(new Label { AutoSize = true, Location = new Point(x, y), Text = tekst });
            ComboBox cb = new ComboBox { Location = new Point(x, y + 16), Size = new Size(180, 21), DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat };
            cb.Items.AddRange(pozycje);
            Controls.Add(cb);
            return cb;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.SuspendLayout();

            this.tbNazwa = Pole("Nazwa", 12, 9, 560);
            this.tbSkrot = Pole("Nazwa skrócona", 12, 49, 270);
            this.tbNIP = Pole("NIP", 302, 49, 130);
            this.tbKunnr = Pole("Nr SAP", 442, 49, 130);
            this.tbUlica = Pole("Ulica", 12, 89, 270);
            this.tbKod = Pole("Kod pocztowy", 302, 89, 80);
            this.tbMiasto = Pole("Miasto", 392, 89, 180);
            this.tbTel = Pole("Telefon", 12, 129, 270);
            this.tbMail = Pole("Mail", 302, 129, 270);
            // Order follows classes.klient.CustomerType and ktora_cena (0 customer, 1 dealer, 2 distributor).
            this.cbTyp = Lista("Typ", 12, 169, "Nieznany", "Dealer", "Klient końcowy", "Jednorazowy");
            this.cbCena = Lista("Cena", 202, 169, "Cena klienta", "Cena dealera", "Cena dystrybutora");
            this.tbGrupa = Pole("Grupa cenowa (koszty transportu)", 392, 169, 180);

            this.btZapisz = new myButton(this.components) { Text = "Zapisz", FlatStyle = FlatStyle.Flat, Size = new Size(75, 23), Location = new Point(497, 222), UseVisualStyleBackColor = true };
            this.btZapisz.Click += new EventHandler(this.btZapisz_Click);
            this.btAnuluj = new myButton(this.components) { Text = "Anuluj", FlatStyle = FlatStyle.Flat, Size = new Size(75, 23), Location = new Point(412, 222), UseVisualStyleBackColor = true };
            this.btAnuluj.Click += new EventHandler(this.btAnuluj_Click);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(586, 257);
            this.Name = "Klient";
            this.Text = "Nowy klient";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
