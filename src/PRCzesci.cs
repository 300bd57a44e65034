/*
 * Edits the part, service and transport rows of a position on the parent PR form, kept in dtPoz.
 * On load it takes the pid of the current row of pr.dgPozPr, shows that position's name and SN,
 * and binds the name and type combo columns. It then fills prices for rows with no usable cena.
 * Each finished cell edit runs InitRecord, which may read prices from the cennik table, apply the
 * discount, compute both values and zero them for warranty positions. Zapisz checks quantity,
 * price and warranty rules before closing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace servis
{
    public partial class PRCzesci : servis.controls.myForm
    {
        PR pr;
        /// <summary>
        /// True when the current row of pr.pozPR.dgPozycje has clTyp 2. It is applied to every cell
        /// edit, while InicjujCeny checks warranty for each row separately.
        /// </summary>
        bool gwarancja;

        DataTable dtPoz = new DataTable();
        servis.classes.czesci czesci = new classes.czesci();

        /// <summary>
        /// pid of the parent position that is current at load; new rows are linked to it through
        /// pid_pr_poz.
        /// </summary>
        int pidPRPozZrodlowy;

        public PRCzesci(PR pr)
        {
            InitializeComponent();
            // Sends grid data errors to Error below.
            this.dgPoz.Error = new System.EventHandler<System.Windows.Forms.DataGridViewDataErrorEventArgs>(this.Error);
            this.dgPoz.ColumnHeadersHeight = 40; 
            this.pr = pr;
        }

        private void PRCzesci_Load(object sender, EventArgs e)
        {
            // Needs a current row in pr.dgPozPr whose pid holds an int, otherwise the cast throws.
            pidPRPozZrodlowy = (int)this.pr.dgPozPr.CurrentRow.Cells["pid"].Value;
           InitNaglowek(pidPRPozZrodlowy);

            int tg = (int)this.pr.pozPR.dgPozycje.CurrentRow.Cells["clTyp"].Value;
            gwarancja = (tg == 2);
            #region cennik nazwa
            this.clNazwa.DisplayMember = "nazwa";
            // Lists cennik entries sorted by name. CopyToDataTable throws if cennik returns no
            // rows.
            this.clNazwa.DataSource =
                (from p in new servis.classes.cennik().Fill().AsEnumerable() orderby p.Field<string>("nazwa") select p).CopyToDataTable<DataRow>();
            #endregion
            #region typ rozliczenia
            this.clTyp.DisplayMember = "nazwa";
            this.clTyp.ValueMember = "id";
            this.clTyp.DataSource = servis.classes.system.GetTypyKL();
            (clTyp.DataSource as System.Data.DataTable).TableName = "no1";
            dgPoz.cbList.Add("no1");
            #endregion
            this.InicjujCeny();
            this.dgPoz.Focus();
        }
        private void Error(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shows a message only while a clCena cell is being edited. Other data errors produce
            // no message here.
            if (dgPoz.Columns[e.ColumnIndex].Name == "clCena" && dgPoz.Rows[e.RowIndex].Cells["clCena"].IsInEditMode)
            {
                MessageBox.Show("Wpisz poprawną cenę z przecinkiem");
            }
        }
        private void dgPozKl_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Column index 1 is clIlosc in the designer column order. Editing it makes InitRecord
            // reload prices from cennik, which resets rabat to 0. Edits in other columns keep the
            // typed cena.
            InitRecord(e.RowIndex, e.ColumnIndex, gwarancja);
        }

        private void dgPoz_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

            // If modul_fiskalny is missing or not an int, mf stays 0, so the discount cell is
            // locked.
            int mf = 0;
            try
            {
                mf = (int)this.dtPoz.Rows[e.RowIndex]["modul_fiskalny"];
            }
            catch { }
            if (mf == 0)
            {
                dgPoz.Rows[e.RowIndex].Cells["clRabat"].ReadOnly = true;
            }
            else
            {
                dgPoz.Rows[e.RowIndex].Cells["clRabat"].ReadOnly = false;
            }
            try
            {
                // Switches the header to the parent position of the entered row. Any failure
                // leaves the header unchanged.
                int pid_pr_poz = (int)dgPoz.Rows[e.RowIndex].Cells["pid_pr_poz"].Value;
                InitNaglowek(pid_pr_poz);
            }
            catch { }

        }

        void InitNaglowek(int pid)
        {
            // GetOnePos must return a row, otherwise reading its fields throws.
            DataRow r = this.pr.pozPR.GetOnePos(pid);
            this.tbNazwa.Text = r["nazwa"].ToString();
            this.tbSN.Text = r["sn"].ToString();
        }
    

        private void btDodaj_Click(object sender, EventArgs e)
        {
            DataRow dR = dtPoz.Rows.Add();
            // Assumes the row just added to dtPoz is the last grid row.
            int rc = dgPoz.Rows.Count - 1;     
            dgPoz.Focus();
            dgPoz.CurrentCell = dgPoz.Rows[rc].Cells["clNazwa"];
            // Defaults for a new row: quantity 1, type 0, no weight, discount locked.
            dR["ilosc"] = 1;
            dR["typ"] = 0;
            dR["waga"] = 0;
            dR["modul_fiskalny"] = 0;
            dR["pid_prna_poz"] = 0;
            dR["pid_pr_poz"] = pidPRPozZrodlowy;
            InitNaglowek(pidPRPozZrodlowy);
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Usunąć pozycję?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

                try
                {
                    // The pid of the row is read before the row is removed, because czesci.Delete
                    // needs it.
                    this.czesci.pid = (int)this.dgPoz.CurrentRow.Cells["pid"].Value;
                    this.dtPoz.Rows.RemoveAt(dgPoz.CurrentRow.Index);
                    this.czesci.Delete();
                }
                catch { this.dtPoz.Rows.RemoveAt(dgPoz.CurrentRow.Index); }
                this.dgPoz.Focus();
            }
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            // Answering No keeps the form open. Yes closes it.
            if (MessageBox.Show("Anulować dokument?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            this.Close();
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // Blocks saving if any row lacks cena or ilosc, or has a quantity of 0.
            var poz_wrong = from r in this.dtPoz.AsEnumerable() where r.IsNull("cena") || r.IsNull("ilosc") || r.Field<int>("ilosc") == 0 select r;
            if (poz_wrong.Count() > 0)
            {
                MessageBox.Show("Uzupełnij ilość i cenę");
                return;
            }

            var pr = from r in this.dtPoz.AsEnumerable() select r;
            foreach (DataRow pozycja in pr )
            {
                // Warranty is checked for each row's own parent position. A non-warranty row needs
                // a nonzero dealer price, and a warranty row must have a dealer price of zero.
                bool gw = this.pr.pozPR.CzyGwarancje(pozycja.Field<int>("pid_pr_poz"));
                if (gw == false && pozycja.Field<decimal>("cena_po_rabat") == 0)
                {
                    MessageBox.Show("Pozycja: " + pozycja.Field<string>("nazwa") + " nie ma gwarancji na protokole, wpisz cenę");
                    return;
                }
                if (gw == true && pozycja.Field<decimal>("cena_po_rabat") > 0)
                {
                    MessageBox.Show("Pozycja: " + pozycja.Field<string>("nazwa") + " ma gwarancję na protokole, a cena jest większa od zera.");
                    return;
                }

            }

            // Total weight is the sum of ilosc times waga, e.g. 2×1.5 + 1×0.4 = 3.4.
            decimal w = dtPoz.AsEnumerable().Sum(q => (decimal)q.Field<int>("ilosc") * q.Field<decimal>("waga"));                   
           
                this.Close();                       

            
        }


        void InicjujCeny()
        {
            // A row whose cena reads as a decimal of 0 or more is skipped. A null, missing or
            // negative cena leads to a lookup with column 1, which forces a reload from cennik.
            for (int i = 0; i < this.dtPoz.Rows.Count; i++)
            {
                try
                {
                    decimal c = (decimal)this.dtPoz.Rows[i]["cena"];
                    if (c >= 0)
                        continue;
                }
                catch { }
                InitRecord(i, 1, this.pr.pozPR.CzyGwarancje((int)this.dtPoz.Rows[i]["pid_pr_poz"]));
            }
        }

        void InitRecord(int row, int col, bool gwarancja)
        {
            // Every value starts at 0, so any read that fails below leaves 0 in place.
            decimal cena_klienta, rabat, cena_dealera, cena_dyst;
            cena_klienta = 0; rabat = 0; cena_dealera = 0; cena_dyst = 0;
            int transport = 0, mf = 0;
            try
            {
                try
                {
                    // Column 1 jumps straight to the cennik lookup in the catch block.
                    if (col == 1) throw new Exception();
                    cena_klienta = (decimal)this.dtPoz.Rows[row]["cena"];
                }
                catch
                {
                    try
                    {
                        // Single quotes in the name are doubled inside the SQL literal. If no row
                        // matches, Rows[0] throws and the method returns with the row unchanged.
                        DataRow r = MainForm.db.GetDTFromDB("SELECT * FROM cennik WHERE nazwa = '" + this.dtPoz.Rows[row]["nazwa"].ToString().Replace("'", "''") + "'").Rows[0];
                        try { cena_klienta = (decimal)r["cena_klienta"]; }
                        catch { }
                        try { transport = (int)r["transport"]; }
                        catch { }
                        try { cena_dealera = (decimal)r["cena_dealera"]; }
                        catch { }
                        try { cena_dyst = (decimal)r["cena_dystrybutora"]; }
                        catch { }
                        try { mf = (int)r["modul_fiskalny"]; }
                        catch { }
                        this.dtPoz.Rows[row]["cena"] = cena_klienta;
                        this.dtPoz.Rows[row]["rabat"] = rabat;
                        // The row's typ is taken from the cennik transport column.
                        this.dtPoz.Rows[row]["typ"] = transport;
                        this.dtPoz.Rows[row]["modul_fiskalny"] = mf;
                        if (mf == 0)
                        {
                            dgPoz.Rows[row].Cells["clRabat"].ReadOnly = true;
                        }
                        else
                        {
                            dgPoz.Rows[row].Cells["clRabat"].ReadOnly = false;
                        }
                        // ktora_cena picks which price becomes cena_po_rabat: 0 the client price,
                        // 1 the dealer price, 2 the distributor price. Any other value leaves it
                        // unchanged.
                        switch (this.pr.pr.klient.ktora_cena)
                        {
                            case 0: this.dtPoz.Rows[row]["cena_po_rabat"] = cena_klienta; break;
                            case 1: this.dtPoz.Rows[row]["cena_po_rabat"] = cena_dealera; break;
                            case 2: this.dtPoz.Rows[row]["cena_po_rabat"] = cena_dyst; break;
                        }
                        this.dtPoz.Rows[row]["waga"] = r["waga"];
                    }
                    catch { return; }
                   
                }
                try
                {
                    rabat = Convert.ToDecimal(this.dtPoz.Rows[row]["rabat"]);
                }
                catch { }
                // A discount overrides the chosen price. For example, cena 200 with rabat 15 gives
                // 200×0.85 = 170.00, rounded half away from zero.
                if (rabat > 0)
                {
                    this.dtPoz.Rows[row]["cena_po_rabat"] = cena_dealera = Math.Round((decimal)this.dtPoz.Rows[row]["cena"] * (1 - rabat / 100), 2,MidpointRounding.AwayFromZero);
                }
                // Both values use the row's quantity, e.g. ilosc 3 × 170 gives wartosc_po_rabat
                // 510.00.
                decimal cp = Convert.ToDecimal(dtPoz.Rows[row]["ilosc"]) * ((decimal)dtPoz.Rows[row]["cena_po_rabat"]);

                decimal cc = Convert.ToDecimal(dtPoz.Rows[row]["ilosc"]) * ((decimal)dtPoz.Rows[row]["cena"]);

                dtPoz.Rows[row]["wartosc_po_rabat"] = Math.Round(cp, 2, MidpointRounding.AwayFromZero);
                dtPoz.Rows[row]["wartosc"] = Math.Round(cc, 2, MidpointRounding.AwayFromZero);
                // For a warranty position, both prices and both values are zeroed after the values
                // are computed.
                if (gwarancja)
                {
                    this.dtPoz.Rows[row]["cena_po_rabat"] = this.dtPoz.Rows[row]["cena"] = 0;
                    this.dtPoz.Rows[row]["wartosc_po_rabat"] = this.dtPoz.Rows[row]["wartosc"] = 0;
                }
                // The grid is redrawn so the new table values appear. Any exception in this method
                // is swallowed silently.
                this.dgPoz.Refresh();
            }
            catch { }
        }

    }
}
