/*
 * Lists the repairs of one PR position and opens Naprawa to add or edit one. The full constructor
 * stores the position data in public fields, sets Repairs.pid_pr_poz, fills RmaItems and binds the
 * grid through Odswiez, which rebinds Repairs.Fill() after every edit and delete. Otworz remembers
 * the current row index and restores it after the reload when that index still exists. Deleting
 * removes the repair's parts first, then the repair row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using servis.classes;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Repairs (pr_naprawy) of one PR position. Naprawa reads and writes the public fields. The
    /// empty ctor (NaprawyTK) has no grid, so Naprawa edits only the repair in pidPRNA.
    /// </summary>
    public class PRNaprawy : myForm
    {
        public myGrid dgNaprawy;
        public naprawy Repairs = new naprawy();
        public czesci czesci = new czesci();
        public DataTable dtCzesci;
        public pozRMA RmaItems = new pozRMA();
        public int pidPRNA, pidPRPoz, pidPR;
        public int snWyrob;
        public bool haczyk;
        public string sn, nip, nazwa;

        private Label lbInfo;
        private myButton btNowa, btEdytuj, btUsun, btZamknij;
        private IContainer components = null;

        public PRNaprawy() { }

        public PRNaprawy(string kodWyrobu, string nazwa, int pidPRPoz, int idRmaPoz, bool haczyk, int pidPR, string sn, string nip)
        {
            // A code that is not a number leaves snWyrob at 0.
            int.TryParse(kodWyrobu, out snWyrob);
            this.nazwa = nazwa;
            // Set on Repairs before Odswiez calls Repairs.Fill.
            this.pidPRPoz = Repairs.pid_pr_poz = pidPRPoz;
            this.haczyk = haczyk;
            this.pidPR = pidPR;
            this.sn = sn;
            this.nip = nip;
            // RmaItems is filled before the form is built.
            RmaItems.Fill(idRmaPoz);
            InitializeComponent();
            lbInfo.Text = nazwa + ", SN: " + sn;
            Odswiez();
        }

        void Odswiez()
        {
            dgNaprawy.DataSource = Repairs.Fill();
        }

        void Otworz(bool nowa)
        {
            if (!nowa && dgNaprawy.CurrentRow == null)
            {
                MessageBox.Show("Wybierz naprawę");
                return;
            }
            // A new repair uses -1, so no row is reselected. When editing row 3 leaves only 3 rows
            // after the reload, 3 fails the bounds check and the selection is not restored.
            int pos = nowa ? -1 : dgNaprawy.CurrentRow.Index;
            new Naprawa(this, nowa).ShowDialog();
            Odswiez();
            if (pos >= 0 && pos < dgNaprawy.RowCount)
                dgNaprawy.CurrentCell = dgNaprawy[0, pos];
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (dgNaprawy.CurrentRow == null)
            {
                MessageBox.Show("Wybierz naprawę");
                return;
            }
            if (MessageBox.Show("Usunąć naprawę?", "", MessageBoxButtons.YesNo) == DialogResult.No) return;
            // The hidden pid_poz column is bound to the repair's pid.
            int pid = (int)dgNaprawy.CurrentRow.Cells["pid_poz"].Value;
            naprawy n = new naprawy();
            n.Fill(pid);
            n.pid = pid;
            // The parts go before the repair row itself.
            czesci.DeleteAll(pid);
            n.Delete();
            Odswiez();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private myButton Przycisk(string text, int x, EventHandler click)
        {
            myButton b = new myButton();
            b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            b.FlatStyle = FlatStyle.Flat;
            b.Location = new Point(x, 452);
            b.Size = new Size(85, 27);
            b.Text = text;
            b.Click += click;
            Controls.Add(b);
            return b;
        }

        /// <summary>
        /// A width of 0 makes the column fill the remaining space; every column is read-only.
        /// </summary>
        private DataGridViewTextBoxColumn Kolumna(string name, string prop, string header, int width)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.Name = name;
            c.DataPropertyName = prop;
            c.HeaderText = header;
            c.ReadOnly = true;
            if (width > 0)
                c.Width = width;
            else
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            return c;
        }

        private void InitializeComponent()
        {
            components = new Container();
            dgNaprawy = new myGrid(components);
            lbInfo = new Label();
            ((ISupportInitialize)dgNaprawy).BeginInit();
            SuspendLayout();

            lbInfo.AutoSize = true;
            lbInfo.Location = new Point(12, 12);
            lbInfo.Font = new Font(Font, FontStyle.Bold);

            DataGridViewTextBoxColumn pid_poz = Kolumna("pid_poz", "pid", "pid", 40);
            pid_poz.Visible = false;
            dgNaprawy.AutoGenerateColumns = false;
            dgNaprawy.Columns.AddRange(new DataGridViewColumn[] {
                Kolumna("data", "data_zakonczenia", "Data", 130),
                Kolumna("usluga", "usluga_serwisowa", "Usługa serwisowa", 220),
                Kolumna("opis", "opis_uszkodzenia", "Opis uszkodzenia", 0),
                Kolumna("status", "status", "Status", 50),
                pid_poz });
            dgNaprawy.AllowUserToAddRows = false;
            dgNaprawy.AllowUserToDeleteRows = false;
            dgNaprawy.ReadOnly = true;
            dgNaprawy.readOnly = true;
            dgNaprawy.RowHeadersVisible = false;
            dgNaprawy.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgNaprawy.BackgroundColor = Color.White;
            dgNaprawy.NoColumnForResize = -1;
            dgNaprawy.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgNaprawy.Location = new Point(12, 36);
            dgNaprawy.Size = new Size(795, 408);
            dgNaprawy.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Otworz(false); };

            btNowa = Przycisk("Nowa", 447, (s, e) => Otworz(true));
            btEdytuj = Przycisk("Edytuj", 537, (s, e) => Otworz(false));
            btUsun = Przycisk("Usuń", 627, btUsun_Click);
            btZamknij = Przycisk("Zamknij", 722, (s, e) => Close());

            ClientSize = new Size(819, 491);
            Controls.Add(dgNaprawy);
            Controls.Add(lbInfo);
            Name = "PRNaprawy";
            Text = "Lista napraw";
            ((ISupportInitialize)dgNaprawy).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
