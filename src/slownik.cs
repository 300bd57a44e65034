/*
 * Loads the whole table, ordered by its first column, into a binding source behind a read-only
 * grid. It reloads the table after every dialog and deletion and tries to keep the selected row.
 * Pressing Enter in the grid acts like Edytuj.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Lists one dictionary table. The comma-separated captions name the table's columns in their
    /// order; an empty or missing caption hides the column. Nowy/Edytuj open Usterka (Oddzial for
    /// Oddzialy), Usuń deletes the row by the key column pid.
    /// </summary>
    public class slownik : myForm
    {
        public enum JakiSlownik { Oddzialy, Usterki, Inne, Kurierzy, Kategorie, Uslugi, Wymiany, Typy, Kasy, KatNapraw }

        public int noOfColumnForResize;
        /// <summary>
        /// Name of the key column used by Edytuj and Usuń. Callers may set it to another column
        /// before use.
        /// </summary>
        public string pid = "pid";
        private string tabela;
        private string[] naglowki;
        private JakiSlownik jaki;
        private myGrid dgSlownik;
        private BindingSource bs = new BindingSource();

        public slownik(string tabela, string naglowki, JakiSlownik jaki, string tytul)
        {
            this.tabela = tabela;
            this.naglowki = naglowki.Split(',');
            this.jaki = jaki;
            InitializeComponent();
            Text = tytul;
            dgSlownik.keyEnter = () => { btEdytuj_Click(null, null); return true; };
            Load += (s, e) => Odswiez();
        }

        private void Odswiez()
        {
            int pos = bs.Position;
            // Every reload reads the full table again, with rows ordered by the first column.
            bs.DataSource = MainForm.db.GetDTFromDB("SELECT * FROM " + tabela + " ORDER BY 1");
            dgSlownik.DataSource = bs;
            foreach (DataGridViewColumn c in dgSlownik.Columns)
            {
                // Captions are matched to columns by index. Columns past the end of the caption
                // list get an empty caption and are hidden.
                string n = c.Index < naglowki.Length ? naglowki[c.Index].Trim() : "";
                c.HeaderText = n;
                c.Visible = n != "";
            }
            dgSlownik.NoColumnForResize = noOfColumnForResize;
            dgSlownik.SetSizeOfColumns();
            // The old position is restored only while it is still in range. For example, after the
            // last of ten rows is deleted, position 9 is out of range and is left to the binding
            // source.
            if (pos >= 0 && pos < bs.Count) bs.Position = pos;
        }

        private void Otworz(int klucz)
        {
            // Key 0 opens the dialog for a new entry.
            if (jaki == JakiSlownik.Oddzialy)
                new Oddzial(klucz).ShowDialog();
            else
                new Usterka(klucz, jaki).ShowDialog();
            Odswiez();
        }

        private void btNowy_Click(object sender, EventArgs e)
        {
            Otworz(0);
        }

        private void btEdytuj_Click(object sender, EventArgs e)
        {
            if (bs.Current == null) return;
            // The key value must convert to int.
            Otworz(Convert.ToInt32(((DataRowView)bs.Current)[pid]));
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (bs.Current == null) return;
            if (MessageBox.Show("Na pewno usunąć?", "", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            var c = MainForm.db.GetCommand("DELETE FROM " + tabela + " WHERE " + pid + " = @k");
            c.Parameters.AddWithValue("k", ((DataRowView)bs.Current)[pid]);
            c.ExecuteNonQuery();
            Odswiez();
        }

        private void InitializeComponent()
        {
            dgSlownik = new myGrid
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Location = new Point(12, 12), Size = new Size(795, 378), ReadOnly = true, MultiSelect = false,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            Controls.Add(dgSlownik);
            string[] teksty = { "Nowy", "Edytuj", "Usuń" };
            EventHandler[] akcje = { btNowy_Click, btEdytuj_Click, btUsun_Click };
            for (int i = 0; i < 3; i++)
            {
                var b = new myButton { Text = teksty[i], Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(570 + i * 81, 396), Size = new Size(75, 23), FlatStyle = FlatStyle.Flat, Wlaczony = true };
                b.Click += akcje[i];
                Controls.Add(b);
            }
            ClientSize = new Size(819, 425);
        }
    }
}
