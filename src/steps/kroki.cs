using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using servis.classes;
using servis.controls;

namespace servis.steps
{
    /// <summary>
    /// Wizard step 1: the client picked in the Klienci dialog.
    /// </summary>
    public class wyborKlienta : UserControl
    {
        public klient klient;
        private Label lbKlient;

        public wyborKlienta()
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(12, 12);
            l.Font = new Font(Font, FontStyle.Bold);
            l.Text = "Krok 1: wybierz klienta, któremu wydajesz naprawiony towar";
            myButton bt = new myButton();
            bt.FlatStyle = FlatStyle.Flat;
            bt.Location = new Point(12, 40);
            bt.Size = new Size(130, 27);
            bt.Text = "Wybierz klienta...";
            bt.Click += btWybierz_Click;
            lbKlient = new Label();
            lbKlient.AutoSize = true;
            lbKlient.Location = new Point(12, 80);
            lbKlient.Text = "Nie wybrano klienta";
            Controls.AddRange(new Control[] { l, bt, lbKlient });
        }

        private void btWybierz_Click(object sender, EventArgs e)
        {
            Klienci k = new Klienci(0);
            k.ZwykleOkno = true;
            k.ShowDialog();
            if (k.klient == null || k.klient.id == 0) return;
            klient = k.klient;
            lbKlient.Text = klient.nazwa + "\nNIP: " + klient.nip + "\n" + klient.ulica + "\n" + klient.kod + " " + klient.miasto;
        }
    }

    /// <summary>
    /// Wizard step 2: the client's PR positions with status 4 (repaired, on no WZ) of
    /// PrPosition.Fill; the user ticks those to issue.
    /// </summary>
    public class wyborPozycji : UserControl
    {
        private DataTable dt;
        private myGrid dg = new myGrid();

        public wyborPozycji()
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new Point(12, 12);
            l.Font = new Font(Font, FontStyle.Bold);
            l.Text = "Krok 2: zaznacz naprawione pozycje do wydania (WZ)";

            DataGridViewCheckBoxColumn wybrana = new DataGridViewCheckBoxColumn();
            wybrana.Name = wybrana.DataPropertyName = "wybrana";
            wybrana.HeaderText = "Wydaj";
            wybrana.TrueValue = 1;
            wybrana.FalseValue = 0;
            wybrana.Width = 50;
            dg.AutoGenerateColumns = false;
            dg.Columns.Add(wybrana);
            foreach (string[] k in new[] { new[] { "nr_pr", "Nr PR", "90" }, new[] { "nazwa", "Nazwa", "0" }, new[] { "index", "Indeks", "110" },
                new[] { "sn", "SN", "110" }, new[] { "zakonczona", "Zakończona", "120" } })
            {
                DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
                c.Name = c.DataPropertyName = k[0];
                c.HeaderText = k[1];
                c.ReadOnly = true;
                if (k[2] == "0")
                    c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                else
                    c.Width = int.Parse(k[2]);
                dg.Columns.Add(c);
            }
            dg.AllowUserToAddRows = dg.AllowUserToDeleteRows = false;
            dg.RowHeadersVisible = false;
            dg.BackgroundColor = Color.White;
            dg.NoColumnForResize = -1;
            dg.LpVisible = false;
            dg.Location = new Point(12, 40);
            dg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.AddRange(new Control[] { l, dg });
            Resize += (s, e) => dg.Size = new Size(Width - 24, Height - 52);
        }

        /// <summary>
        /// Lists the positions; the PR's number, payer and PZ go with each row for the WZ.
        /// </summary>
        public int Wczytaj(int idKlienta)
        {
            // only PRs that have a finished repair on no WZ
            var c = MainForm.db.GetCommand("SELECT pr.id, pr.id_pz, pr.id_platnika, (LPAD(pr.nr::text,5,'0') || '/' || serwisy.skrot) AS nr " +
                "FROM pr INNER JOIN serwisy ON serwisy.id = pr.id_serwisu WHERE pr.id_klienta = @k AND EXISTS (SELECT 1 FROM pr_poz " +
                "INNER JOIN pr_naprawy ON pr_naprawy.pid_pr_poz = pr_poz.pid AND pr_naprawy.zakonczona = 1 " +
                "LEFT JOIN wz_poz ON wz_poz.pid_pr_poz = pr_poz.pid WHERE pr_poz.id_dok = pr.id AND wz_poz.pid IS NULL) ORDER BY pr.id");
            c.Parameters.AddWithValue("k", idKlienta);
            DataTable prs = new DataTable();
            new Npgsql.NpgsqlDataAdapter(c).Fill(prs);

            dt = null;
            foreach (DataRow p in prs.Rows)
            {
                PrPosition poz = new PrPosition();
                poz.Values.id_dok = (int)p["id"];
                DataTable t = poz.Fill();
                if (dt == null)
                {
                    dt = t.Clone();
                    dt.Columns.Add("nr_pr", typeof(string));
                    dt.Columns.Add("id_pz", typeof(int));
                    dt.Columns.Add("id_platnika", typeof(int));
                }
                foreach (DataRow r in t.Select("status = 4"))
                {
                    dt.ImportRow(r);
                    DataRow n = dt.Rows[dt.Rows.Count - 1];
                    n["nr_pr"] = p["nr"];
                    n["id_pz"] = p["id_pz"];
                    n["id_platnika"] = p["id_platnika"];
                }
            }
            dg.DataSource = dt;
            return dt == null ? 0 : dt.Rows.Count;
        }

        public DataRow[] Wybrane()
        {
            if (dt == null) return new DataRow[0];
            // a tick still being edited goes to its row first
            dg.EndEdit();
            BindingContext[dt].EndCurrentEdit();
            return dt.Select("wybrana = 1");
        }
    }
}
