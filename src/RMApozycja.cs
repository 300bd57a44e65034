/*
 * Edits or shows one ZN position. The constructor fills the fault list and, for an existing
 * position (pidPoz > 0), loads pozRMA values into the controls, reading the index with a separate
 * query. It then loads the position's photos into obrazek.dt. Enter in the SN box looks up the
 * device, and Gwarancja checks its warranty. OK validates the form, writes the controls back into
 * poz.Values, saves a new position (pidPoz 0) or updates an existing one, saves the photos under
 * the resulting pid, and sets ok before closing. The accessory checkboxes map one-to-one onto the
 * rows of akcesoria, whose fields are read and written by reflection through their member names.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using servis.classes;
using servis.controls;

namespace servis
{
    /// <summary>
    /// One position (rma_poz) of a ZN: device, fault, accessories and photos. OK saves it and sets
    /// ok; in readOnly mode it is only shown.
    /// </summary>
    public class RMApozycja : myForm
    {
        /// <summary>
        /// Set only after a successful OK; Anuluj or a failed save leaves it false.
        /// </summary>
        public bool ok;
        /// <summary>
        /// pidPoz 0 means a new position until Save returns its pid; kodWyrobu comes from the load
        /// or from the SN lookup.
        /// </summary>
        private int idDok, pidPoz, kodWyrobu;
        private pozRMA poz = new pozRMA();
        private classes.obrazek obrazek = new classes.obrazek();

        // Accessory flags: pozRMA.fields member and its caption.
        private static readonly string[,] akcesoria = {
            { "ksiazka", "Książka serwisowa" }, { "kluczyki", "Kluczyki" }, { "rolka", "Rolka papieru" },
            { "kabel_zas", "Kabel zasilający" }, { "kabel_interf", "Kabel interfejsu" }, { "walek", "Wałek" },
            { "smycz", "Smycz" }, { "micro_sd", "Karta micro SD" }, { "karta", "Karta gwarancyjna" },
            { "cd", "Płyta CD" }, { "instrukcja", "Instrukcja" }, { "inne", "Inne:" } };
        /// <summary>
        /// cbAkcesoria[i] belongs to row i of akcesoria.
        /// </summary>
        private CheckBox[] cbAkcesoria;

        private Panel pnDane;
        private TextBox tbSN, tbNazwa, tbIndex, tbOpis, tbInneOpis;
        private ComboBox cbTyp, cbUsterka;
        private CheckBox cbGwarancja;
        private Label lbZdjecia;
        private myButton btGwarancja, btDodajZdjecie, btZdjecia, btOk, btAnuluj;
        private IContainer components = null;

        public RMApozycja(int idDok, int pidPoz, bool readOnly)
        {
            this.idDok = idDok;
            this.pidPoz = pidPoz;
            InitializeComponent();

            system.FillComboBox(cbUsterka, false, "nazwa", "pid", "SELECT pid, nazwa FROM usterki ORDER BY nazwa");
            // A new position starts as Kasa.
            cbTyp.SelectedIndex = 0;
            if (pidPoz > 0)
            {
                poz.Fill(pidPoz);
                pozRMA.fields v = poz.Values;
                tbSN.Text = v.sn;
                tbNazwa.Text = v.nazwa;
                tbOpis.Text = v.opis;
                tbInneOpis.Text = v.inne_opis;
                // Fill does not load index
                var c = MainForm.db.GetCommand("SELECT index FROM rma_poz WHERE pid = @pid");
                c.Parameters.AddWithValue("pid", pidPoz);
                tbIndex.Text = Convert.ToString(c.ExecuteScalar());
                kodWyrobu = v.kod_wyrobu;
                // Any nonzero type shows as Podzespół, and OK writes back the index, 0 or 1.
                cbTyp.SelectedIndex = v.typ_urzadzenia == 0 ? 0 : 1;
                cbUsterka.SelectedValue = v.id_usterka;
                cbGwarancja.Checked = v.gwarancja == 1;
                for (int i = 0; i < cbAkcesoria.Length; i++)
                    cbAkcesoria[i].Checked = (int)typeof(pozRMA.fields).GetField(akcesoria[i, 0]).GetValue(v) == 1;
            }
            // For a new position, pid 0 is passed.
            obrazek.dt = obrazek.Fill(pidPoz, 0);
            PokazIleZdjec();

            if (readOnly)
                pnDane.Enabled = btDodajZdjecie.Enabled = btOk.Enabled = false;
            focusedField = tbSN;
        }

        void PokazIleZdjec()
        {
            lbZdjecia.Text = "Zdjęć: " + obrazek.dt.Rows.Count;
        }

        private void tbSN_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            urzadzenie u = new urzadzenie();
            bool jest = false;
            // Any exception from the lookup counts as not found.
            try { jest = u.GetUrzadzenieBySn(tbSN.Text.Trim()) != null; } catch { }
            if (!jest)
            {
                MessageBox.Show("Nie znaleziono urządzenia o tym SN");
                return;
            }
            // All four values are replaced by those of the device record.
            tbSN.Text = u.sn;
            tbNazwa.Text = u.nazwa;
            tbIndex.Text = u.index;
            kodWyrobu = u.kodWyrobu;
        }

        private void btGwarancja_Click(object sender, EventArgs e)
        {
            urzadzenie u = new urzadzenie();
            try
            {
                // The warranty is read between OpenXeon and CloseXeon. On an error the message is
                // shown, the dialog is not opened and the tick stays as it was.
                u.OpenXeon();
                u.GetGwarancja(tbSN.Text.Trim(), urzadzenie.Jakie.oba);
                u.CloseXeon();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            new Gwarancja(u).ShowDialog();
            // The tick follows the warranty state found for the device.
            cbGwarancja.Checked = u.jestGwarancja;
        }

        private void btDodajZdjecie_Click(object sender, EventArgs e)
        {
            system.ZapiszObrazek(obrazek);
            PokazIleZdjec();
        }

        private void btZdjecia_Click(object sender, EventArgs e)
        {
            // Obrazek shows the bytes in column "obrazek": each file is fetched from the share.
            if (!obrazek.dt.Columns.Contains("obrazek"))
                obrazek.dt.Columns.Add("obrazek", typeof(byte[]));
            foreach (DataRow r in obrazek.dt.Rows)
            {
                string plik = Path.Combine(Path.GetTempPath(), r["guid"].ToString());
                // Only rows not loaded yet are fetched, so reopening does not copy again; a failed
                // copy leaves DBNull.
                if (r["obrazek"] == DBNull.Value && system.KopiujObrazekSamba(plik, r["dir"].ToString(), r["guid"].ToString(), false))
                    r["obrazek"] = File.ReadAllBytes(plik);
            }
            Obrazek f = new Obrazek(pidPoz, obrazek);
            f.ShowDialog();
            // Rows added by Obrazek's Załącz have no file on the share: they are not kept.
            foreach (DataRow r in obrazek.dt.Select("guid IS NULL OR guid = ''"))
                r.Delete();
            // AcceptChanges removes the deleted rows for good and marks every other row as
            // unchanged.
            obrazek.dt.AcceptChanges();
            PokazIleZdjec();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            if (tbNazwa.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz nazwę urządzenia");
                return;
            }
            if (cbUsterka.SelectedValue == null)
            {
                MessageBox.Show("Wybierz rodzaj usterki");
                return;
            }
            pozRMA.fields v = poz.Values;
            v.id_dok = idDok;
            v.sn = tbSN.Text.Trim();
            v.nazwa = tbNazwa.Text.Trim();
            v.index = tbIndex.Text.Trim();
            v.opis = tbOpis.Text;
            v.inne_opis = tbInneOpis.Text;
            v.kod_wyrobu = kodWyrobu;
            v.typ_urzadzenia = cbTyp.SelectedIndex;
            v.id_usterka = (int)cbUsterka.SelectedValue;
            v.gwarancja = cbGwarancja.Checked ? 1 : 0;
            for (int i = 0; i < cbAkcesoria.Length; i++)
                typeof(pozRMA.fields).GetField(akcesoria[i, 0]).SetValue(v, cbAkcesoria[i].Checked ? 1 : 0);

            if (pidPoz == 0)
            {
                pidPoz = poz.Save();
                // When Save returns 0 the form stays open and ok stays false.
                if (pidPoz == 0) return;
            }
            else
                poz.Update(pidPoz);
            // Photos are saved under the position's pid, including the pid just created.
            obrazek.Save(pidPoz, 0);
            ok = true;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The width is set only when w &gt; 0 and the text only when given; labels and checkboxes
        /// size themselves.
        /// </summary>
        private T Dodaj<T>(Control parent, T c, int x, int y, int w, string text = null) where T : Control
        {
            c.Location = new Point(x, y);
            if (w > 0) c.Width = w;
            if (text != null) c.Text = text;
            if (c is Label || c is CheckBox) c.AutoSize = true;
            parent.Controls.Add(c);
            return c;
        }

        private myButton Przycisk(Control parent, string text, int x, int y, int w, EventHandler click)
        {
            myButton b = Dodaj(parent, new myButton(), x, y, w, text);
            b.FlatStyle = FlatStyle.Flat;
            b.Height = 25;
            b.Click += click;
            return b;
        }

        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            pnDane = Dodaj(this, new Panel(), 0, 0, 760);
            pnDane.Height = 400;

            Dodaj(pnDane, new Label(), 12, 15, 0, "SN");
            tbSN = Dodaj(pnDane, new TextBox(), 110, 12, 150);
            tbSN.KeyDown += tbSN_KeyDown;
            btGwarancja = Przycisk(pnDane, "Gwarancja", 270, 10, 90, btGwarancja_Click);
            cbGwarancja = Dodaj(pnDane, new CheckBox(), 370, 14, 0, "Na gwarancji");

            Dodaj(pnDane, new Label(), 12, 45, 0, "Nazwa");
            tbNazwa = Dodaj(pnDane, new TextBox(), 110, 42, 400);
            Dodaj(pnDane, new Label(), 520, 45, 0, "Indeks");
            tbIndex = Dodaj(pnDane, new TextBox(), 570, 42, 175);

            Dodaj(pnDane, new Label(), 12, 75, 0, "Typ urządzenia");
            cbTyp = Dodaj(pnDane, new ComboBox(), 110, 72, 150);
            cbTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTyp.Items.AddRange(new object[] { "Kasa", "Podzespół" });
            Dodaj(pnDane, new Label(), 280, 75, 0, "Rodzaj usterki");
            cbUsterka = Dodaj(pnDane, new ComboBox(), 370, 72, 375);
            cbUsterka.DropDownStyle = ComboBoxStyle.DropDownList;

            Dodaj(pnDane, new Label(), 12, 105, 0, "Opis usterki");
            tbOpis = Dodaj(pnDane, new TextBox(), 110, 102, 635);
            tbOpis.Multiline = true;
            tbOpis.Height = 90;
            tbOpis.ScrollBars = ScrollBars.Vertical;

            GroupBox gb = Dodaj(pnDane, new GroupBox(), 12, 205, 733, "Akcesoria");
            gb.Height = 170;
            cbAkcesoria = new CheckBox[akcesoria.GetLength(0)];
            // four per row; the last one, "Inne:", on its own row with its description
            for (int i = 0; i < cbAkcesoria.Length; i++)
            {
                bool inne = i == cbAkcesoria.Length - 1;
                cbAkcesoria[i] = Dodaj(gb, new CheckBox(), inne ? 15 : 15 + (i % 4) * 180, inne ? 130 : 25 + (i / 4) * 35, 0, akcesoria[i, 1]);
            }
            tbInneOpis = Dodaj(gb, new TextBox(), 85, 128, 630);

            lbZdjecia = Dodaj(this, new Label(), 12, 418, 0, "Zdjęć: 0");
            btDodajZdjecie = Przycisk(this, "Dodaj zdjęcie", 90, 412, 110, btDodajZdjecie_Click);
            btZdjecia = Przycisk(this, "Zdjęcia", 205, 412, 90, btZdjecia_Click);
            btOk = Przycisk(this, "OK", 570, 412, 85, btOk_Click);
            btAnuluj = Przycisk(this, "Anuluj", 660, 412, 85, (s, e) => Close());

            ClientSize = new Size(760, 450);
            Name = "RMApozycja";
            Text = "Pozycja ZN";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
