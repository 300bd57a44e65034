/*
 * Builds the history of one serial number with a single UNION ALL query over ZN, PZ, PR and WZ
 * positions and PR repairs. Each row carries a type tag, a formatted document number, a date and
 * the document id. The search button fills the grid. Otworz reads the current row's tag and id to
 * open the matching document form in a new tab, and both Enter on the grid and the Otwórz button
 * call it.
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
    /// History of a device: every ZN, PZ, PR and WZ position and every repair with the serial
    /// number, each with its document; Otwórz (or Enter / double-click) opens the document.
    /// </summary>
    public class RapSN : myForm
    {
        private TextBox tbSN;
        private myGrid dgHistoria;

        public RapSN()
        {
            InitializeComponent();
            focusedField = tbSN;
            // Enter on the grid opens the current row's document.
            dgHistoria.keyEnter = () => { Otworz(); return true; };
        }

        private void btSzukaj_Click(object sender, EventArgs e)
        {
            // The typed text goes through system.GetEAN12 first, and the query uses the converted
            // value, not the raw text. An empty result stops the search.
            string sn = system.GetEAN12(tbSN.Text.Trim());
            if (sn == "") return;
            // Repair rows match either the position's SN or the repair's new SN, and they show the
            // new SN when it is non-empty. Their date is the completion date and their opis is the
            // service name. Every branch must keep the same seven columns in the same order, since
            // UNION ALL aligns them by position and Otworz reads typ, nr and id.
            var c = MainForm.db.GetCommand(
                "SELECT 'ZN' AS typ, ('ZN/' || LPAD(d.nr::text,5,'0') || '/' || s.skrot) AS nr, d.data, p.nazwa, p.sn, p.opis, d.id " +
                "FROM rma_poz p INNER JOIN rma d ON d.pid = p.id_dok INNER JOIN serwisy s ON s.id = d.id_serwisu WHERE p.sn = @sn " +
                "UNION ALL SELECT 'PZ', ('PZ/' || LPAD(d.nr::text,5,'0') || '/' || s.skrot), d.data, p.nazwa, p.sn, '', d.id " +
                "FROM pz_poz p INNER JOIN pz d ON d.id = p.id_dok INNER JOIN serwisy s ON s.id = d.id_serwisu WHERE p.sn = @sn " +
                "UNION ALL SELECT 'PR', ('PR/' || LPAD(d.nr::text,7,'0') || '/' || s.skrot), d.data, p.nazwa, p.sn, '', d.id " +
                "FROM pr_poz p INNER JOIN pr d ON d.id = p.id_dok INNER JOIN serwisy s ON s.id = d.id_serwisu WHERE p.sn = @sn " +
                "UNION ALL SELECT 'Naprawa', ('PR/' || LPAD(d.nr::text,7,'0') || '/' || s.skrot), n.data_zakonczenia::date, p.nazwa, COALESCE(NULLIF(n.nowy_sn,''), p.sn), u.nazwa, d.id " +
                "FROM pr_naprawy n INNER JOIN pr_poz p ON p.pid = n.pid_pr_poz INNER JOIN pr d ON d.id = p.id_dok INNER JOIN serwisy s ON s.id = d.id_serwisu " +
                "LEFT JOIN uslugi_serwisowe u ON u.pid = n.pid_naprawy WHERE p.sn = @sn OR n.nowy_sn = @sn " +
                "UNION ALL SELECT 'WZ', ('WZ/' || LPAD(d.nr::text,5,'0') || '/' || s.skrot), d.data, p.nazwa, p.sn, '', d.id " +
                "FROM wz_poz p INNER JOIN wz d ON d.id = p.id_dok INNER JOIN serwisy s ON s.id = d.id_serwisu WHERE p.sn = @sn " +
                "ORDER BY data, nr");
            c.Parameters.AddWithValue("sn", sn);
            var dt = new DataTable();
            new NpgsqlDataAdapter(c).Fill(dt);
            dgHistoria.DataSource = dt;
            if (dt.Rows.Count == 0)
                MessageBox.Show("Brak dokumentów z tym SN");
        }

        /// <summary>
        /// Opens the document of the current row in its tab, as the Przeglad lists do; a repair
        /// opens its PR.
        /// </summary>
        private void Otworz()
        {
            if (dgHistoria.CurrentRow == null) return;
            DataRow r = ((DataRowView)dgHistoria.CurrentRow.DataBoundItem).Row;
            // The direct cast needs the id column to come back as int from every branch.
            int id = (int)r["id"];
            myForm f;
            switch (r["typ"].ToString())
            {
                case "ZN": f = new RMA(id); break;
                case "PZ": f = new PZ(id); break;
                case "WZ": f = new WZ(id); break;
                // Every tag other than ZN, PZ and WZ lands here, which covers both PR and Naprawa.
                default: f = new PR(id); break;
            }
            // The tab title is the formatted document number from the row, and the currently
            // selected tab is passed along with it.
            system.NewTab(f, r["nr"].ToString(), MainForm.Instance.tcMain.SelectedTab);
        }

        private void InitializeComponent()
        {
            tbSN = new TextBox { Location = new Point(45, 12), Size = new Size(150, 20), TabIndex = 0 };
            var btSzukaj = new myButton { Text = "Szukaj", Location = new Point(205, 10), Size = new Size(75, 23), TabIndex = 1, FlatStyle = FlatStyle.Flat };
            btSzukaj.Click += btSzukaj_Click;
            var btOtworz = new myButton { Text = "Otwórz", Location = new Point(697, 367), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, FlatStyle = FlatStyle.Flat };
            btOtworz.Click += (s, e) => Otworz();
            dgHistoria = new myGrid
            {
                Location = new Point(12, 45), Size = new Size(760, 315), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, MultiSelect = false, NoColumnForResize = -1, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgHistoria.DataBindingComplete += (s, e) =>
            {
                if (!dgHistoria.Columns.Contains("id")) return;
                dgHistoria.Columns["id"].Visible = false;
                dgHistoria.Columns["typ"].HeaderText = "Rodzaj";
                dgHistoria.Columns["nr"].HeaderText = "Dokument";
                dgHistoria.Columns["data"].HeaderText = "Data";
                dgHistoria.Columns["nazwa"].HeaderText = "Nazwa";
                dgHistoria.Columns["sn"].HeaderText = "SN";
                dgHistoria.Columns["opis"].HeaderText = "Opis";
            };
            Controls.Add(new Label { Text = "SN:", Location = new Point(12, 15), AutoSize = true });
            Controls.AddRange(new Control[] { tbSN, btSzukaj, btOtworz, dgHistoria });
            AcceptButton = btSzukaj;
            ClientSize = new Size(784, 402);
            Text = "Historia urządzenia";
        }
    }
}
