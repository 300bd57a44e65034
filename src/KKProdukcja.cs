/*
 * Looks up a scanned serial number in the produkcja database when Enter is pressed: the production
 * order date and the component list come from two queries on one connection, then the device name
 * comes from urzadzenie. Fields and grid are cleared first, so a failed or empty lookup shows
 * nothing from the previous number.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;
using servis.classes;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Read-only view of the production configuration card of a device: its components from
    /// produkcja kk_podzespoly and the date of its production order.
    /// </summary>
    public class KKProdukcja : myForm
    {
        private TextBox tbSN, tbNazwa, tbData;
        private myGrid dgPodzespoly;

        public KKProdukcja()
        {
            InitializeComponent();
            focusedField = tbSN;
        }

        private void tbSN_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            // Marks Enter as handled so the text box does not also process the key.
            e.SuppressKeyPress = true;
            // A 13-character scan loses its first character, as on the service card.
            if (tbSN.Text.Trim().Length == 13)
                tbSN.Text = tbSN.Text.Trim().Substring(1, 12);
            // Zero-padded to 12 characters, so a shorter result such as 12345 becomes
            // 000000012345.
            string sn = system.GetEAN12(tbSN.Text.Trim()).PadLeft(12, '0');
            tbNazwa.Text = tbData.Text = "";
            dgPodzespoly.DataSource = null;

            if (!MainForm.produkcja2.OpenDB(Database.GetConnectionStr("produkcja")))
            {
                MessageBox.Show("Błąd otwarcia bazy: PRODUKCJA");
                return;
            }
            DataTable dt = new DataTable();
            try
            {
                var c = MainForm.produkcja2.GetCommand("SELECT zlecenia.data FROM kk_wyroby INNER JOIN zlecenia ON zlecenia.id = id_zlec WHERE sn = @sn");
                c.Parameters.AddWithValue("sn", sn);
                object data = c.ExecuteScalar();
                // ExecuteScalar gives null with no matching device and DBNull for an empty date;
                // the type check skips both, leaving the date blank.
                if (data is DateTime) tbData.Text = ((DateTime)data).ToShortDateString();

                c = MainForm.produkcja2.GetCommand("SELECT p.lp, p.kod, p.nazwa, p.sn, p.wersja FROM kk_podzespoly p INNER JOIN kk_wyroby w ON w.id = p.id_kk_wyr WHERE w.sn = @sn ORDER BY p.lp");
                c.Parameters.AddWithValue("sn", sn);
                new NpgsqlDataAdapter(c).Fill(dt);
            }
            finally
            {
                // Runs even when a query throws, so the connection is closed before the exception
                // leaves the handler.
                MainForm.produkcja2.CloseConnectionDB();
            }
            tbNazwa.Text = new urzadzenie().DajNazweUrzadzeniaZkk(sn) ?? "";
            dgPodzespoly.DataSource = dt;
            // The message is shown only when neither components nor a date were found.
            if (dt.Rows.Count == 0 && tbData.Text == "")
                MessageBox.Show("Brak karty konfiguracji dla tego SN");
        }

        private void InitializeComponent()
        {
            tbSN = new TextBox { Location = new Point(12, 28), Size = new Size(150, 20), TabIndex = 0 };
            tbSN.KeyDown += tbSN_KeyDown;
            tbNazwa = new TextBox { Location = new Point(175, 28), Size = new Size(300, 20), ReadOnly = true, TabStop = false };
            tbData = new TextBox { Location = new Point(488, 28), Size = new Size(100, 20), ReadOnly = true, TabStop = false };
            dgPodzespoly = new myGrid
            {
                Location = new Point(12, 60), Size = new Size(760, 330), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, MultiSelect = false, NoColumnForResize = -1, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgPodzespoly.DataBindingComplete += (s, e) =>
            {
                if (!dgPodzespoly.Columns.Contains("lp")) return;
                dgPodzespoly.Columns["lp"].HeaderText = "Lp.";
                dgPodzespoly.Columns["kod"].HeaderText = "Kod";
                dgPodzespoly.Columns["nazwa"].HeaderText = "Nazwa";
                dgPodzespoly.Columns["sn"].HeaderText = "Numer seryjny";
                dgPodzespoly.Columns["wersja"].HeaderText = "Wersja";
            };
            Controls.Add(new Label { Text = "SN (Enter):", Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Nazwa:", Location = new Point(175, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Data produkcji:", Location = new Point(488, 12), AutoSize = true });
            Controls.AddRange(new Control[] { tbSN, tbNazwa, tbData, dgPodzespoly });
            ClientSize = new Size(784, 402);
            Text = "Karta konfiguracji";
        }
    }
}
