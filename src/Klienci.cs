/*
 * Lists clients from klient.GetKlientyFromServis in a read-only grid through a BindingSource whose
 * filter follows the search box. tylkoSlownik, przeglad and kunnr are read when the form loads or
 * a key is pressed, so the caller sets them before showing it. Odswiez reloads the list, reapplies
 * the filter and reselects a client by id; New and Edit open Klient as a dialog and reload only
 * when it reports ok. CurrId yields 0 when no row is current, and each action stops on 0.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Client list with a search box. As a dialog, Wybierz (or double-click/Enter) loads the row
    /// into klient and closes; klient stays null when the dialog is closed without a choice.
    /// As the dictionary tab (tylkoSlownik) there is no Wybierz; with przeglad a double-click edits.
    /// </summary>
    public class Klienci : myForm
    {
        public bool tylkoSlownik = false;
        public bool przeglad = false;
        /// <summary>SAP number that pre-fills the search box.</summary>
        public string kunnr;
        public classes.klient klient;

        /// <summary>
        /// Held until Load, because the list is only filled then.
        /// </summary>
        private int idStart;
        private BindingSource bs = new BindingSource();
        private IContainer components = null;
        private myGrid dgKlienci;
        private TextBox tbFind;
        private myButton btWybierz, btNowy, btEdytuj, btZamknij;

        /// <param name="idKlienta">client to select when the list opens; 0 = none</param>
        public Klienci(int idKlienta)
        {
            idStart = idKlienta;
            InitializeComponent();
            // przeglad is read at each Enter press, not when the handler is set.
            dgKlienci.keyEnter = () => { if (przeglad) btEdytuj_Click(null, null); else btWybierz_Click(null, null); return true; };
        }

        private void Klienci_Load(object sender, EventArgs e)
        {
            btWybierz.Visible = !tylkoSlownik;
            Odswiez(idStart);
            // Set after the list is loaded and the start row selected, so the kunnr filter applies
            // at once and may hide the row chosen by idStart.
            if (!string.IsNullOrEmpty(kunnr))
                tbFind.Text = kunnr;
            focusedField = tbFind;
        }

        private void Odswiez(int id)
        {
            bs.DataSource = new classes.klient().GetKlientyFromServis();
            dgKlienci.DataSource = bs;
            tbFind_TextChanged(null, null);
            // Find returns -1 when the id is absent or filtered out; the position then stays where
            // the reload left it.
            int i = id > 0 ? bs.Find("id", id) : -1;
            if (i >= 0)
                bs.Position = i;
        }

        private int CurrId()
        {
            if (bs.Current == null)
            {
                MessageBox.Show("Wybierz klienta");
                return 0;
            }
            return (int)(bs.Current as DataRowView).Row["id"];
        }

        private void btWybierz_Click(object sender, EventArgs e)
        {
            int id = CurrId();
            if (id == 0) return;
            // A new instance is filled on each choice, so klient is non-null only after Wybierz.
            klient = new classes.klient();
            klient.GetKlientFromServis(id);
            Close();
        }

        private void btNowy_Click(object sender, EventArgs e)
        {
            Klient f = new Klient();
            f.ShowDialog();
            if (f.ok)
            {
                // Cleared first so the filter cannot hide the new client before it is selected.
                tbFind.Text = "";
                Odswiez(f.klient.id);
            }
        }

        private void btEdytuj_Click(object sender, EventArgs e)
        {
            int id = CurrId();
            if (id == 0) return;
            Klient f = new Klient(id);
            f.ShowDialog();
            if (f.ok)
                Odswiez(id);
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tbFind_TextChanged(object sender, EventArgs e)
        {
            string s = Wyroby.EscapeLike(tbFind.Text.Trim());
            // An empty trimmed text clears the filter; otherwise the escaped text may appear
            // anywhere in name, NIP or SAP number, so 526 keeps a client whose NIP contains 526.
            bs.Filter = s == "" ? "" : "nazwa LIKE '*" + s + "*' OR nip LIKE '*" + s + "*' OR kunnr LIKE '*" + s + "*'";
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
        /// Math.Max keeps Width at 5 or more, the default minimum a DataGridView column accepts.
        /// </summary>
        private DataGridViewTextBoxColumn Kolumna(string pole, string naglowek, int szerokosc)
        {
            // Width 0 makes a hidden key column.
            return new DataGridViewTextBoxColumn { DataPropertyName = pole, Name = pole, HeaderText = naglowek, Width = Math.Max(szerokosc, 5), ReadOnly = true, Visible = szerokosc > 0 };
        }

        private myButton Przycisk(string tekst, int x, EventHandler klik)
        {
            myButton bt = new myButton(components) { Text = tekst, FlatStyle = FlatStyle.Flat, Size = new Size(75, 23), Location = new Point(x, 396), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, UseVisualStyleBackColor = true };
            bt.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            bt.Click += klik;
            Controls.Add(bt);
            return bt;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dgKlienci = new myGrid(this.components);
            ((ISupportInitialize)(this.dgKlienci)).BeginInit();
            this.SuspendLayout();

            this.dgKlienci.AllowUserToAddRows = false;
            this.dgKlienci.AllowUserToDeleteRows = false;
            this.dgKlienci.AutoGenerateColumns = false;
            this.dgKlienci.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgKlienci.BackgroundColor = Color.White;
            this.dgKlienci.ColumnHeadersHeight = 35;
            this.dgKlienci.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgKlienci.Columns.AddRange(new DataGridViewColumn[] {
                Kolumna("nazwa", "Nazwa", 300), Kolumna("nip", "NIP", 95), Kolumna("kunnr", "Nr SAP", 80),
                Kolumna("ulica", "Ulica", 130), Kolumna("kod", "Kod", 50), Kolumna("miasto", "Miasto", 100),
                Kolumna("tel", "Telefon", 90), Kolumna("email", "Mail", 120), Kolumna("id", "id", 0) });
            this.dgKlienci.Location = new Point(12, 38);
            this.dgKlienci.Name = "dgKlienci";
            this.dgKlienci.NoColumnForResize = 0;
            this.dgKlienci.ReadOnly = true;
            this.dgKlienci.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgKlienci.Size = new Size(795, 352);
            this.dgKlienci.TabIndex = 1;

            this.tbFind = new TextBox();
            this.tbFind.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbFind.Location = new Point(64, 12);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new Size(391, 20);
            this.tbFind.TabIndex = 0;
            this.tbFind.TextChanged += new EventHandler(this.tbFind_TextChanged);

            Label label1 = new Label { AutoSize = true, Location = new Point(13, 15), Text = "Szukaj: " };
            this.Controls.Add(label1);
            this.Controls.Add(this.tbFind);
            this.Controls.Add(this.dgKlienci);

            this.btNowy = Przycisk("Nowy", 470, btNowy_Click);
            this.btEdytuj = Przycisk("Edytuj", 551, btEdytuj_Click);
            this.btWybierz = Przycisk("Wybierz", 632, btWybierz_Click);
            this.btZamknij = Przycisk("Zamknij", 732, btZamknij_Click);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(819, 425);
            this.Name = "Klienci";
            this.Text = "Klienci";
            this.Load += new EventHandler(this.Klienci_Load);
            ((ISupportInitialize)(this.dgKlienci)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
