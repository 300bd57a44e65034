/*
 * Lists the PR positions that have a serial number, for every client whose city matches the typed
 * text, ordered by client name and then by PR date. The button, which is also the form's
 * AcceptButton, runs the query and binds the result to the grid. Column headers are renamed once
 * binding completes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Devices (PR positions with a serial number) of the clients from one city, with their PR.
    /// </summary>
    public class RapMiasto : myForm
    {
        private TextBox tbMiasto;
        private myGrid dgUrzadzenia;

        public RapMiasto()
        {
            InitializeComponent();
            focusedField = tbMiasto;
        }

        private void btPokaz_Click(object sender, EventArgs e)
        {
            // A blank city returns before any query runs, so the grid keeps its previous result.
            if (tbMiasto.Text.Trim() == "") return;
            // The city is compared ignoring case and surrounding spaces.
            var c = MainForm.db.GetCommand("SELECT p.sn, p.nazwa, klienci.nazwa AS klient, klienci.ulica, ('PR/' || LPAD(pr.nr::text,7,'0') || '/' || serwisy.skrot) AS nr, pr.data " +
                "FROM pr_poz p INNER JOIN pr ON pr.id = p.id_dok INNER JOIN klienci ON klienci.id = pr.id_klienta INNER JOIN serwisy ON serwisy.id = pr.id_serwisu " +
                "WHERE LOWER(TRIM(klienci.miasto)) = LOWER(@miasto) AND COALESCE(TRIM(p.sn), '') <> '' ORDER BY klienci.nazwa, pr.data");
            // The text is trimmed here and lower-cased in SQL. Positions whose SN is null or blank
            // are dropped by the query.
            c.Parameters.AddWithValue("miasto", tbMiasto.Text.Trim());
            var dt = new DataTable();
            new NpgsqlDataAdapter(c).Fill(dt);
            dgUrzadzenia.DataSource = dt;
            if (dt.Rows.Count == 0)
                MessageBox.Show("Brak urządzeń klientów z tego miasta");
        }

        private void InitializeComponent()
        {
            tbMiasto = new TextBox { Location = new Point(60, 12), Size = new Size(180, 20), TabIndex = 0 };
            var btPokaz = new myButton { Text = "Pokaż", Location = new Point(250, 10), Size = new Size(75, 23), TabIndex = 1, FlatStyle = FlatStyle.Flat };
            btPokaz.Click += btPokaz_Click;
            dgUrzadzenia = new myGrid
            {
                Location = new Point(12, 45), Size = new Size(760, 345), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, MultiSelect = false, NoColumnForResize = -1, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgUrzadzenia.DataBindingComplete += (s, e) =>
            {
                if (!dgUrzadzenia.Columns.Contains("sn")) return;
                dgUrzadzenia.Columns["sn"].HeaderText = "SN";
                dgUrzadzenia.Columns["nazwa"].HeaderText = "Nazwa";
                dgUrzadzenia.Columns["klient"].HeaderText = "Klient";
                dgUrzadzenia.Columns["ulica"].HeaderText = "Ulica";
                dgUrzadzenia.Columns["nr"].HeaderText = "Nr PR";
                dgUrzadzenia.Columns["data"].HeaderText = "Data PR";
            };
            Controls.Add(new Label { Text = "Miasto:", Location = new Point(12, 15), AutoSize = true });
            Controls.AddRange(new Control[] { tbMiasto, btPokaz, dgUrzadzenia });
            AcceptButton = btPokaz;
            ClientSize = new Size(784, 402);
            Text = "Urządzenia miasta";
        }
    }
}
