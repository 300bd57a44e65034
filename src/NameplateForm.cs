/*
 * Looks up a device by its serial number and prints its nameplate. Wczytaj normalises the typed
 * serial, reads the name, product code and production date from nj_pg, then reads the voltage and
 * current for that product code from the main database and fills the read-only boxes. Pressing
 * Enter only loads. Drukuj reloads first and prints only when that load succeeds, so the page
 * shows what the databases hold at print time. The normalised serial is kept in sn for the
 * printout.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Npgsql;
using servis.classes;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Prints the nameplate of a device: product name, serial number and production date (nj_pg)
    /// and the rated voltage and current of its product code (napiecia_prady).
    /// </summary>
    public class NameplateForm : myForm
    {
        /// <summary>
        /// Only tbSN is editable; the other boxes are read-only and are filled by Wczytaj.
        /// </summary>
        private TextBox tbSN, tbNazwa, tbData, tbNapiecie, tbPrad;
        private string sn;

        public NameplateForm()
        {
            InitializeComponent();
            focusedField = tbSN;
        }

        /// <summary>
        /// Fills the boxes for the typed serial; false when nj_pg has no such device.
        /// </summary>
        private bool Wczytaj()
        {
            // Whatever GetEAN12 returns is brought to one 12-character form, leading zeros removed
            // then padded back: "00123" becomes "000000000123". Longer values stay as they are.
            sn = system.GetEAN12(tbSN.Text.Trim()).TrimStart('0').PadLeft(12, '0');
            // The boxes are cleared first, so a failed lookup shows no data from the previous
            // device.
            tbNazwa.Text = tbData.Text = tbNapiecie.Text = tbPrad.Text = "";
            DataTable dt = new DataTable();
            if (!MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg")))
            {
                MessageBox.Show("Błąd otwarcia bazy: NJ_PG");
                return false;
            }
            try
            {
                var c = MainForm.njpg2.GetCommand("SELECT wyroby.nazwa_wyr, urzadzenia.kod_wyr, urzadzenia.data_prod FROM urzadzenia " +
                    "INNER JOIN wyroby ON wyroby.kod_wyr = urzadzenia.kod_wyr WHERE nr_urz = @sn");
                c.Parameters.AddWithValue("sn", sn);
                new NpgsqlDataAdapter(c).Fill(dt);
            }
            finally
            {
                MainForm.njpg2.CloseConnectionDB();
            }
            // Returning false stops Drukuj from printing.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Nie ma takiego urządzenia");
                return false;
            }
            // Only the first matching row is used.
            DataRow u = dt.Rows[0];
            tbNazwa.Text = u["nazwa_wyr"].ToString();
            // A null production date leaves the box empty; otherwise the current culture's short
            // format is used.
            if (u["data_prod"] is DateTime) tbData.Text = ((DateTime)u["data_prod"]).ToShortDateString();

            // This query runs on MainForm.db, which this method does not open or close.
            var cmd = MainForm.db.GetCommand("SELECT napiecie, prad FROM napiecia_prady WHERE kod_wyr = @kod");
            cmd.Parameters.AddWithValue("kod", Convert.ToInt32(u["kod_wyr"]));
            DataTable np = new DataTable();
            new NpgsqlDataAdapter(cmd).Fill(np);
            // A missing voltage row only brings up a warning; the method still returns true, so
            // the plate prints with those lines empty.
            if (np.Rows.Count > 0)
            {
                tbNapiecie.Text = np.Rows[0]["napiecie"].ToString();
                tbPrad.Text = np.Rows[0]["prad"].ToString();
            }
            else
                MessageBox.Show("Brak napięcia i prądu dla kodu " + u["kod_wyr"] + " (Napięcia i prądy)");
            return true;
        }

        private void tbSN_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            // The key press is swallowed so Enter does not reach the text box.
            e.SuppressKeyPress = true;
            Wczytaj();
        }

        private void btDrukuj_Click(object sender, EventArgs e)
        {
            // An empty serial is never looked up.
            if (tbSN.Text.Trim() == "" || !Wczytaj()) return;
            using (PrintDocument pd = new PrintDocument())
            using (Font duza = new Font("Arial", 12, FontStyle.Bold), mala = new Font("Arial", 9))
            {
                pd.DocumentName = "Tabliczka znamionowa " + sn;
                pd.PrintPage += (s, ev) =>
                {
                    Graphics g = ev.Graphics;
                    // Points: Mono places text in points whatever the page unit; mm are converted.
                    g.PageUnit = GraphicsUnit.Point;
                    // 72 points per inch divided by 25.4 mm per inch is about 2.835 points per mm,
                    // so the 90 × 40 mm frame is about 255 × 113 points.
                    float mm = 72 / 25.4f;
                    g.DrawRectangle(Pens.Black, 5 * mm, 5 * mm, 90 * mm, 40 * mm);
                    g.DrawString(tbNazwa.Text, duza, Brushes.Black, 8 * mm, 8 * mm);
                    g.DrawString("Nr fabryczny: " + sn, mala, Brushes.Black, 8 * mm, 17 * mm);
                    g.DrawString("Data produkcji: " + tbData.Text, mala, Brushes.Black, 8 * mm, 23 * mm);
                    g.DrawString("Napięcie zasilania: " + tbNapiecie.Text, mala, Brushes.Black, 8 * mm, 29 * mm);
                    g.DrawString("Prąd znamionowy: " + tbPrad.Text, mala, Brushes.Black, 8 * mm, 35 * mm);
                };
                // The using blocks dispose of the fonts only after Print returns.
                pd.Print();
            }
        }

        private void InitializeComponent()
        {
            string[] opisy = { "SN (Enter):", "Nazwa:", "Data produkcji:", "Napięcie zasilania:", "Prąd znamionowy:" };
            TextBox[] pola = { tbSN = new TextBox(), tbNazwa = new TextBox(), tbData = new TextBox(), tbNapiecie = new TextBox(), tbPrad = new TextBox() };
            for (int i = 0; i < pola.Length; i++)
            {
                Controls.Add(new Label { Text = opisy[i], Location = new Point(12, 15 + i * 28), AutoSize = true });
                pola[i].Location = new Point(125, 12 + i * 28);
                pola[i].Size = new Size(300, 20);
                pola[i].ReadOnly = i > 0;
                pola[i].TabStop = i == 0;
                Controls.Add(pola[i]);
            }
            tbSN.KeyDown += tbSN_KeyDown;
            var btDrukuj = new myButton { Text = "Drukuj", Location = new Point(350, 155), Size = new Size(75, 23), FlatStyle = FlatStyle.Flat };
            btDrukuj.Click += btDrukuj_Click;
            Controls.Add(btDrukuj);
            ClientSize = new Size(440, 190);
            Text = "Tabliczka znamionowa";
        }
    }
}
