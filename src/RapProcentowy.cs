/*
 * Counts repairs whose completion date falls in the picked range, grouped by service name, and
 * gives each group's share of the total. The share comes from a window SUM over the grouped
 * counts. Repairs with no matching service are grouped under "(brak)". The button fills the grid
 * and adds the counts into the total label.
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
    /// Repairs finished in a date range, counted per service kind with each kind's share in per cent.
    /// </summary>
    public class RapProcentowy : myForm
    {
        private DateTimePicker dt1, dt2;
        private Label lbRazem;
        private myGrid dgNaprawy;

        public RapProcentowy()
        {
            InitializeComponent();
            // The default range runs from 1 January of the current year to today, as in the other reports.
            dt1.Value = new DateTime(DateTime.Today.Year, 1, 1);
            dt2.Value = DateTime.Today;
        }

        private void btPokaz_Click(object sender, EventArgs e)
        {
            // The timestamp is cast to date, so both bounds are inclusive. Example: counts 3 and 1
            // give 100.0*3/4 = 75.00 and 25.00.
            var c = MainForm.db.GetCommand("SELECT COALESCE(u.nazwa, '(brak)') AS usluga, COUNT(*) AS ilosc, ROUND(100.0 * COUNT(*) / SUM(COUNT(*)) OVER (), 2) AS procent " +
                "FROM pr_naprawy n LEFT JOIN uslugi_serwisowe u ON u.pid = n.pid_naprawy " +
                "WHERE n.data_zakonczenia::date >= @od AND n.data_zakonczenia::date <= @do GROUP BY u.nazwa ORDER BY ilosc DESC, usluga");
            c.Parameters.AddWithValue("od", dt1.Value.Date);
            c.Parameters.AddWithValue("do", dt2.Value.Date);
            var dt = new DataTable();
            new NpgsqlDataAdapter(c).Fill(dt);
            dgNaprawy.DataSource = dt;
            // A range with no repairs gives no rows and a total of 0.
            long razem = 0;
            foreach (DataRow r in dt.Rows) razem += Convert.ToInt64(r["ilosc"]);
            lbRazem.Text = "Razem napraw: " + razem;
        }

        private void InitializeComponent()
        {
            dt1 = new DateTimePicker { Location = new Point(12, 28), Size = new Size(121, 20), TabIndex = 0 };
            dt2 = new DateTimePicker { Location = new Point(150, 28), Size = new Size(121, 20), TabIndex = 1 };
            var btPokaz = new myButton { Text = "Pokaż", Location = new Point(290, 26), Size = new Size(75, 23), TabIndex = 2, FlatStyle = FlatStyle.Flat };
            btPokaz.Click += btPokaz_Click;
            lbRazem = new Label { Location = new Point(390, 31), AutoSize = true };
            dgNaprawy = new myGrid
            {
                Location = new Point(12, 60), Size = new Size(600, 300), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, MultiSelect = false, NoColumnForResize = -1, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgNaprawy.DataBindingComplete += (s, e) =>
            {
                if (!dgNaprawy.Columns.Contains("usluga")) return;
                dgNaprawy.Columns["usluga"].HeaderText = "Rodzaj naprawy";
                dgNaprawy.Columns["usluga"].FillWeight = 300;
                dgNaprawy.Columns["ilosc"].HeaderText = "Ilość";
                dgNaprawy.Columns["procent"].HeaderText = "Udział %";
            };
            Controls.Add(new Label { Text = "Od:", Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Do:", Location = new Point(150, 12), AutoSize = true });
            Controls.AddRange(new Control[] { dt1, dt2, btPokaz, lbRazem, dgNaprawy });
            ClientSize = new Size(624, 372);
            Text = "Raport procentowy";
        }
    }
}
