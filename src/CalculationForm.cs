/*
 * Edits one calculation document: its header fields, client and payer, and a grid of positions
 * bound to Items.dtPozycje. PR_Load either starts a new document (id 0) or fills the form from the
 * stored record. Cell edits go through dgPozKl_CellEndEdit, which takes price-list data, applies
 * the discount and the payer's price tier, writes the row values, and then PrzeliczSumy refreshes
 * the totals. Every action button (save, finish, print, SAP send, WZ) calls Save first and stops
 * if it returns false. The selected shipping index sets the rules: 2 zeroes all prices, 0 and 2
 * need weights and a carrier row, and 3 disables the SAP send.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Data;
using servis.controls;
using servis.classes;

namespace servis
{
    public partial class CalculationForm : myForm
    {
        /// <summary>
        /// Read only in PR_Load, so it must be set before the form loads; true disables the finish
        /// and save buttons.
        /// </summary>
        public bool blokujZapis;
        /// <summary>
        /// Header record shared by every handler. An id of 0 means it is not stored yet; Save
        /// replaces that with the id it gets back.
        /// </summary>
        public classes.CalculationRecord Calculation = new classes.CalculationRecord();
        /// <summary>
        /// Position set whose dtPozycje table is the grid's data source and the target of every
        /// price and value written below.
        /// </summary>
        public classes.KlPosition Items = new classes.KlPosition();


        /// <summary>
        /// Read only for a new document, where PR_Load stores it negated in nuDok.IDGlownegoDok; a
        /// stored document uses its own id there instead.
        /// </summary>
        public int PrimaryDocId;

        
        public CalculationForm(int id)
        {
            // The id is set before InitializeComponent, so it is already in place when PR_Load
            // branches on it.
            Calculation.id = id; InitializeComponent(); BackColor = Color.FromArgb(255, 204, 204);
            Items.Fields.id_dok = id;
            // Links the position set to the grid that shows it.
            Items.dgPozycje = dgPozKl;
            // Overrides the header height of 35 set in InitializeComponent.
            dgPozKl.ColumnHeadersHeight = 40;
        }

        private void PR_Load(object sender, EventArgs e)
        {

            // Only the finish and save buttons are locked here; the other buttons keep their
            // state.
            if (blokujZapis)
            { btZakoncz.Enabled = btZapisz.Enabled = false; }
            nuDok.GlownyDok = numeryDok.Glowny.Kl;
            hrWysylka.DisplayMember = "nazwa";
            hrWysylka.DataSource = classes.system.GetWysylki(false);

            clTyp.DisplayMember = "nazwa";
            clTyp.ValueMember = "id";
            clTyp.DataSource = classes.system.GetTypyKL();
            (clTyp.DataSource as DataTable).TableName = "no1";
            dgPozKl.cbList.Add("no1");
            klientPlatnik1.tbKosztyTransportu.Visible = klientPlatnik1.lbKosztyTramsportu.Visible = true;
            if (Calculation.id == 0)
            {
                // Pads the next number to five digits, so 42 becomes "00042".
                nuDok.DocumentNumber = Calculation.GetNextDocNumber(0).ToString().PadLeft(5, '0');
                nuDok.DataDok = DateTime.Today.ToShortDateString();
                hrWydrukowany.Checked = false;
                hrWysylka.SelectedIndex = 0;
                // A table filled before the form loads is shown as it is rather than reloaded; in
                // that case a user without serwis_admin cannot change the client group.
                if (Items.dtPozycje == null)
                {
                    dgPozKl.DataSource = Items.Fill();
                }
                else
                {
                    dgPozKl.DataSource = Items.dtPozycje;
                    if (!classes.uzytkownicy.SprawdzUprawnienie("serwis_admin"))
                    {
                        klientPlatnik1.gbKlient.Enabled = false;
                    }
                }
                // Index 1 of the fixed payment list, the second of its three entries.
                cbPlatnosc.SelectedIndex = 1;
                klientPlatnik1.Dokument = Calculation;
                // A new document has no id of its own yet, so the negated PrimaryDocId stands in
                // until Save sets the real id.
                nuDok.IDGlownegoDok = -PrimaryDocId;
            }
            else
            {
                Calculation.Fill(Calculation.id);
                hrWydrukowany.Checked = Calculation.wydrukowany;
                hrZlecenie.Text = Calculation.nr_zlecenia;
                hrIloscPaczek.Text = Calculation.ilosc_paczek.ToString();
                RemarksBox.Text = Calculation.uwagi;
                hrUwagi2.Text = Calculation.uwagi2;
                // The stored shipping value is used directly as a list index, so it relies on the
                // list order from GetWysylki staying the same.
                hrWysylka.SelectedIndex = Calculation.wysylka;
                // Pads the SAP order number to ten digits, so 12345 shows as "0000012345".
                hrNrSAP.Text = Calculation.nr_zlec_sap.ToString().PadLeft(10, '0');
                hrReferent.Text = Calculation.referent;
                // A record with pr_id 0 reloads its positions from the database; otherwise the
                // table already in Items is shown.
                if (Calculation.pr_id == 0)
                {
                    dgPozKl.DataSource = Items.Fill();
                }
                else
                {
                    dgPozKl.DataSource = Items.dtPozycje;
                }
                cbPlatnosc.Text = Calculation.platnosc.Trim();
                nuDok.IDGlownegoDok = Calculation.id;
                if (!classes.uzytkownicy.SprawdzUprawnienie("serwis_admin"))  klientPlatnik1.gbKlient.Enabled = false;
                klientPlatnik1.Dokument = Calculation;
                if (MainForm.IsTkMode)
                {
                    // In this mode a stored calculation keeps its positions and client: adding,
                    // deleting and SAP send are all locked.
                    btWyslijDoSAP.Enabled =  btDodaj.Enabled= btUsun.Enabled = klientPlatnik1.Enabled= false;
                }
            }
            
            // Totals are computed from the grid once its data source is set, in both branches.
            PrzeliczSumy();
            classes.system.SendClick(this);
        }

        private void btDodaj_Click(object sender, EventArgs e)
        {
            Cennik c = new Cennik();
            c.wybierz = true;
            c.ZwykleOkno = true;
            c.ShowDialog();
            if (c.wybrany)
            {
                // Each new row starts at quantity 1, type 0 and id 0, with nowa set to 1; prices
                // are left empty for the call below to fill.
                dgPozKl_RowLeave(null, null);
                DataRow dr = Items.Add();
                dr["ilosc"] = 1;
                dr["nazwa"] = c.cennik.nazwa;
                dr["typ"] = 0;
                dr["waga"] = 0;
                dr["modul_fiskalny"] = 0;
                dr["nowa"] = 1;
                dr["id"] = 0;
                dr["pid_pr_poz"] = 0;
                dr["index"] = c.cennik.index;

                // Column 0 with a null sender makes the edit handler fetch prices from the price
                // list by name and then apply the payer's price tier.
                DataGridViewCellEventArgs c1 = new DataGridViewCellEventArgs(0, dgPozKl.CurrentRow.Index); 
                dgPozKl_CellEndEdit(null, c1);
                // Selects the grid's last row after the new position is added.
                dgPozKl.Rows[dgPozKl.Rows.Count - 1].Selected = true;
            }
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy usunąć pozycję?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Totals are recomputed only when a row is actually removed.
                Items.Delete();
                PrzeliczSumy();
            }
            dgPozKl_RowLeave(null, null);
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // Clears the red marks that a failed weight check in Save may have left on the weight
            // labels.
            lbNetto.BackColor = lbBrutto.BackColor = System.Drawing.SystemColors.Control;
            if (Save())
            {
                Cursor.Current = Cursors.WaitCursor;
                classes.sap sap = new classes.sap();
                // After a successful save, the SAP order files are read in two passes, first
                // "*.dat" and then "*.zam"; the wait cursor covers both.
                sap.ReadZleceniaFromSap("*.dat");
                sap.ReadZleceniaFromSap("*.zam");
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Zapisano poprawnie");
            }
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btDrukuj_Click(object sender, EventArgs e)
        {
            
            if (Save())
            {
                AppReports.Raport r = new AppReports.Raport();
                string s = "";
                try
                {
                    // If the protocol lookup fails, s stays empty, so the PR line below holds no
                    // number.
                    s = Calculation.GetProtokol(Calculation.id)["numer"].ToString();
                }
                catch { }
                if (cbDrukujJednaKL.Checked) r.iloscWydrukow = 1;
                var dt = Calculation.GetKlient("kl", Calculation.id);
                // Shipping above 1 appends the protocol number to the remarks, and shipping below
                // 2 prints the type "Po gwarancji"; the sum adds up the client values of all rows.
                r.PrintDoc((classes.dokument)Calculation, new Dictionary<string, string>{
                    {"uwagi", Calculation.uwagi + (Calculation.wysylka>1? "\nPR: "+ s:"" ) },
                    {"typ",Calculation.wysylka<2?"Po gwarancji" :"Gwarancja" },
                    {"suma",Items.dtPozycje.AsEnumerable().Sum(p=>p.Field<decimal>("wartosc")).ToString()},
                    {"platnik",dt.pNazwa },
                    {"platnikKod",dt.pKod },
                    {"platnikMiasto",dt.pMiasto },
                    {"platnikUlica",dt.pUlica },
                    {"platnikNip",(Calculation.platnik.nip==null) ?"":Calculation.platnik.nip },
                    {"platnikKunde",(Calculation.platnik.kunnr==null)?"": Calculation.platnik.kunnr },
                    {"platnosc",(Calculation.platnosc==null)?"":Calculation.platnosc },
                    {"uwagi2",Calculation.uwagi2 }
                });
            }
            
        }

        bool Save()
        {
            
            // Any row with a missing price or quantity, or a zero one, blocks every save path: save,
            // print, finish, SAP send and goods issue. Shipping index 2 zeroes its prices, so there
            // a zero price passes.
            var d = Items.dtPozycje.AsEnumerable().Where(r => r.IsNull("cena") || r.IsNull("ilosc") || (r.Field<decimal>("cena") == 0 && hrWysylka.SelectedIndex != 2) || r.Field<int>("ilosc") == 0);
            if (d.Count() > 0)
            {
                MessageBox.Show("Uzupełnij ilość i cenę");
                return false;
            }
            else
            {
                // Shipping indexes 0 and 2 need both weights; each zero weight turns its label red
                // before the save is refused.
                if (hrWysylka.SelectedIndex == 0 || hrWysylka.SelectedIndex == 2)
                {
                    if (hrWagaBrutto.ToDecimal() == 0 || hrWagaNetto.ToDecimal() == 0)
                    {
                        if (hrWagaBrutto.ToDecimal() == 0) lbBrutto.BackColor = Color.Red;
                        if (hrWagaNetto.ToDecimal() == 0) lbNetto.BackColor = Color.Red;
                        MessageBox.Show("Wpisz wagę netto i brutto");
                        return false;
                    }
                }
                // The same two shipping indexes need at least one row of type 1. Outside index 2,
                // the type 1 rows and the type 0 rows must each have a nonzero price.
                if (hrWysylka.SelectedIndex == 0 || hrWysylka.SelectedIndex == 2)
                {
                    var xyz = Items.dtPozycje.AsEnumerable().Select(row => row);
                    if (xyz.Where(p => p.Field<int>("typ") == 1).Count() == 0)
                    {
                        MessageBox.Show("Wybrałeś - " + hrWysylka.Text + " bez wybrania spedytora.");
                        return false;
                    }
                    if (hrWysylka.SelectedIndex != 2)
                    {
                        // A sum of squared prices is zero only when every price in the set is
                        // zero, so this passes as soon as one carrier row is priced.
                        if (xyz.Where(p => p.Field<int>("typ") == 1).Sum(p => p.Field<decimal>("cena") * p.Field<decimal>("cena")) == 0)
                        {
                            MessageBox.Show("Koszt transportu nie może wynosić 0"); return false;
                        }
                        if (xyz.Where(p => p.Field<int>("typ") == 0).Sum(p => p.Field<decimal>("cena") * p.Field<decimal>("cena")) == 0)
                        {
                            MessageBox.Show("Brak przedmiotu do wysyłki."); return false;
                        }
                    }

                }
                // The document number is passed by reference, so Calculation.Save can change it,
                // and the result is written back to nuDok on success and on failure alike.
                var nrDok = nuDok.DocumentNumber;
                Calculation.ilosc_paczek = hrIloscPaczek.ToInt();
                Calculation.nr_zlecenia = hrZlecenie.Text;
                Calculation.waga_netto = hrWagaNetto.ToDecimal();
                Calculation.waga_brutto = hrWagaBrutto.ToDecimal();
                Calculation.uwagi = RemarksBox.Text;
                Calculation.uwagi2 = hrUwagi2.Text;
                Calculation.wysylka = hrWysylka.SelectedIndex;
                Calculation.id_platnika = Calculation.platnik.id;
                Calculation.platnosc = cbPlatnosc.Text;
                // The header write and the position save both run between StartDB and EndDB.
                if (Calculation.Save(ref nrDok, nuDok.DataDok, Calculation))
                {
                    nuDok.DocumentNumber = nrDok;
                    Calculation.StartDB();
                    if (Calculation.id == 0)
                    {
                        // The parameterless Save returns the new id, which goes to both the header
                        // and the position set, so PozSave below links the rows to it.
                        Items.Fields.id_dok = Calculation.id = Calculation.Save();
                        classes.system.SetTabPageName("Nowy KL", classes.system.DajNumerDokumentu(Calculation));
                    }
                    else
                    {
                        Calculation.Update();
                        Items.Fields.id_dok = Calculation.id;
                    }
                    Items.PozSave(Calculation.id);
                    Calculation.EndDB();
                    Calculation.UpdateListy();
                    // Reloads the positions from the database, so the grid shows what was stored,
                    // including new row ids.
                    dgPozKl.DataSource = Items.Fill();
                    // If the overview form is not open, GetForm's result cast with as is null and
                    // the call throws; the catch ignores that.
                    try
                    {
                        (classes.system.GetForm("Przegląd KL") as Przeglad).Odswiez();
                    }
                    catch { }
                    nuDok.IDGlownegoDok = Calculation.id;
                    return true;
                }
                else
                {
                    nuDok.DocumentNumber = nrDok;
                    return false;
                }
            }
        }


        private void dgPozKl_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The rabat value of 0 is written to the row whenever prices are loaded from the price
            // list, so a fresh lookup always clears the discount.
            decimal cena = 0, rabat = 0, cenaD = 0, cenaP = 0;
            int typ = 0, modul_fiskalny = 0;
            try
            {
                try
                {
                    // Column 0 always goes to the price-list lookup. Other columns use the row's
                    // stored price, and go to the lookup only when casting that price fails, for
                    // example when it is null.
                    if (e.ColumnIndex == 0)
                        throw new Exception();
                    cena = (decimal)Items.dtPozycje.Rows[e.RowIndex]["cena"];
                }
                catch
                {
                    try
                    {
                        // Looks up the price list by item name and takes the first match; a single
                        // quote is doubled so a name with an apostrophe stays inside the literal.
                        // No match throws, and the method returns without touching the totals.
                        var dr = MainForm.db.GetDTFromDB("SELECT * FROM cennik WHERE nazwa = '"+Items.dtPozycje.Rows[e.RowIndex]["nazwa"].ToString().Replace("'", "''")+"'").Rows[0];
                        // Each field is read on its own, so a missing or null column leaves only
                        // that value at 0.
                        try
                        {
                            cena = (decimal)dr["cena_klienta"];
                        }
                        catch { }
                        try
                        {
                            typ = (int)dr["transport"];
                        }
                        catch { }
                        try
                        {
                            cenaD = (decimal)dr["cena_dealera"];
                        }
                        catch { }
                        try
                        {
                            cenaP = (decimal)dr["cena_dystrybutora"];
                        }
                        catch { }
                      
                        try
                        {
                            modul_fiskalny = (int)dr["modul_fiskalny"];
                        }
                        catch { }
                        Items.dtPozycje.Rows[e.RowIndex]["rabat"] = rabat;
                        Items.dtPozycje.Rows[e.RowIndex]["typ"] = typ;
                       
                        Items.dtPozycje.Rows[e.RowIndex]["modul_fiskalny"] = modul_fiskalny;
                        // The discount cell is editable only for items whose modul_fiskalny is
                        // nonzero.
                        if (modul_fiskalny == 0)
                        {
                            dgPozKl.Rows[e.RowIndex].Cells["clRabat"].ReadOnly = true;

                        }
                        else
                        {
                            dgPozKl.Rows[e.RowIndex].Cells["clRabat"].ReadOnly = false;
                        }

                        Items.dtPozycje.Rows[e.RowIndex]["waga"] = dr["waga"];
                        // The payer's price tier picks the dealer price: 0 uses the client price,
                        // 1 the dealer price, 2 the distributor price; any other value leaves
                        // cena_po_rabat as it was.
                        switch (Calculation.platnik.ktora_cena)
                        {
                            case 0:
                                Items.dtPozycje.Rows[e.RowIndex]["cena_po_rabat"] = cena;
                                break;
                            case 1:
                                Items.dtPozycje.Rows[e.RowIndex]["cena_po_rabat"] = cenaD;
                                break;
                            case 2:
                                Items.dtPozycje.Rows[e.RowIndex]["cena_po_rabat"] = cenaP;
                                break;
                        }
                        Items.dtPozycje.Rows[e.RowIndex]["cena"] = cena;
                           
                    }
                    catch { return; }
                }
                try
                {
                    // A null sender means a call from btDodaj, which reapplies the price tier; a
                    // grid edit applies the discount instead.
                    if (sender != null)
                    {
                        rabat = Convert.ToDecimal(Items.dtPozycje.Rows[e.RowIndex]["rabat"]);
                        if (rabat > 0)
                        {
                                // For example, a price of 19.99 with a 10 percent discount gives
                                // 17.991, which rounds to 17.99. A zero discount leaves the dealer
                                // price unchanged.
                                Items.dtPozycje.Rows[e.RowIndex]["cena_po_rabat"] = cenaD = Math.Round((decimal)Items.dtPozycje.Rows[e.RowIndex]["cena"] * (1 - (rabat / 100)), 2, MidpointRounding.AwayFromZero);
                            
                        }
                    }
                    else
                    {
                        switch (Calculation.platnik.ktora_cena)
                        {
                            case 0:
                                Items.dtPozycje.Rows[e.RowIndex]["cena_po_rabat"] = cena;
                                break;
                            case 1:
                                Items.dtPozycje.Rows[e.RowIndex]["cena_po_rabat"] = cenaD;
                                break;
                            case 2:
                                Items.dtPozycje.Rows[e.RowIndex]["cena_po_rabat"] = cenaP;
                                break;
                        }
                        Items.dtPozycje.Rows[e.RowIndex]["cena"] = cena;
                    }
                }
                catch { }
                // Both values are the quantity times the price, rounded to two places; for
                // example, 3 × 17.99 = 53.97 and 3 × 19.99 = 59.97.
                decimal wartoscPoRabat = Convert.ToDecimal(Items.dtPozycje.Rows[e.RowIndex]["ilosc"]) * (decimal)Items.dtPozycje.Rows[e.RowIndex]["cena_po_rabat"];
                decimal wartosc = Convert.ToDecimal(Items.dtPozycje.Rows[e.RowIndex]["ilosc"]) * (decimal)Items.dtPozycje.Rows[e.RowIndex]["cena"];
                Items.dtPozycje.Rows[e.RowIndex]["wartosc_po_rabat"] = Math.Round(wartoscPoRabat, 2, MidpointRounding.AwayFromZero);
                Items.dtPozycje.Rows[e.RowIndex]["wartosc"] = Math.Round(wartosc, 2, MidpointRounding.AwayFromZero);
                // Shipping index 2 forces all four money fields of the row back to zero after
                // every edit.
                if (hrWysylka.SelectedIndex == 2)
                {
                    Items.dtPozycje.Rows[e.RowIndex]["cena_po_rabat"] = Items.dtPozycje.Rows[e.RowIndex]["cena"] = 0;
                    Items.dtPozycje.Rows[e.RowIndex]["wartosc_po_rabat"] = Items.dtPozycje.Rows[e.RowIndex]["wartosc"] = 0;
                }
                dgPozKl.Refresh();
            }
            catch { }
            PrzeliczSumy();
        }

        /// <summary>
        /// Rebuilds the discount cell's read-only flag on entry, because the flag belongs to the
        /// grid row and is not stored in the table; a missing or null modul_fiskalny counts as 0,
        /// which makes the cell read-only.
        /// </summary>
        private void dgPozKl_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            int modul_fiskalny = 0;
            try 
            {
                modul_fiskalny = (int)Items.dtPozycje.Rows[e.RowIndex]["modul_fiskalny"];
            }
            catch { }

            if (modul_fiskalny == 0)
            {
                dgPozKl.Rows[e.RowIndex].Cells["clRabat"].ReadOnly = true;

            }
            else
            {
                dgPozKl.Rows[e.RowIndex].Cells["clRabat"].ReadOnly = false;
            }
        }

        private void btWyslijDoSAP_Click(object sender, EventArgs e)
        {

            if (Save())
            {
                classes.sap sap = new classes.sap();
                // The SAP order files are read whether or not the send succeeded.
                if (sap.SendToSAP(Calculation, hrWysylka.SelectedIndex, hrWagaNetto.Text, hrWagaBrutto.Text, Items.dtPozycje)) MessageBox.Show("Kalkulacja wysłana do SAP");
                sap.ReadZleceniaFromSap("*.dat");
                sap.ReadZleceniaFromSap("*.zam");
                // A stored calculation that still shows no SAP number is read again, so a number
                // assigned during the file read appears.
                if (Calculation.id > 0 && Calculation.nr_zlec_sap == 0)
                {
                    Calculation.Fill(Calculation.id);
                    hrNrSAP.Text = Calculation.nr_zlec_sap.ToString().PadLeft(10, '0');
                }

            }
        }

        private void hrWysylka_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 3 disables the SAP send; every other index enables it again.
            if (hrWysylka.SelectedIndex == 3)
            {
                btWyslijDoSAP.Enabled = false;
            }
            else
            {
                btWyslijDoSAP.Enabled = true;
            }
            if(hrWysylka.SelectedIndex == 2)
            {
                for (int i = 0; i < Items.dtPozycje.Rows.Count; i++)
                {
                    // Moving to index 2 zeroes all four money fields on every row; moving away
                    // does not bring the old prices back.
                    Items.dtPozycje.Rows[i]["cena"] = Items.dtPozycje.Rows[i]["cena_po_rabat"] = Items.dtPozycje.Rows[i]["wartosc"] = Items.dtPozycje.Rows[i]["wartosc_po_rabat"] = 0;
                }
                PrzeliczSumy();
            }
        }

        private void dgPozKl_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            dgPozKl_RowLeave(null, null);
        }

        private void dgPozKl_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void btZakoncz_Click(object sender, EventArgs e)
        {
            // Same steps as the save button, but the form closes instead of showing a message.
            if (Save())
            {
                Cursor.Current = Cursors.WaitCursor;
                classes.sap sap = new classes.sap();
                sap.ReadZleceniaFromSap("*.dat");
                sap.ReadZleceniaFromSap("*.zam");
                Cursor.Current = Cursors.Default;
                Close();
            }
           
        }

        void PrzeliczSumy()
        {
            try
            {
                // Sums the grid cells, not the table. A null cell makes the cast throw, and the
                // catch then leaves both totals at their previous values.
                tbSumaKlienta.Set(dgPozKl.Rows.Cast<DataGridViewRow>().Sum(p => (decimal)p.Cells["clWartoscKlienta"].Value));
                tbSumaDealera.Set(dgPozKl.Rows.Cast<DataGridViewRow>().Sum(p => (decimal)p.Cells["clWartoscDealera"].Value));
            }
            catch { }
        }

        private void btWZ_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                // Reloads the positions that were just stored, so the copy below takes the saved
                // rows.
                Items.dtPozycje = Items.Fill();
                // The new goods issue document gets the client, the payer and this calculation's
                // id as its reference before its positions are copied and it opens in a new tab.
                WZ w = new WZ(0);
                w.wz.klient.GetKlientFromServis(Calculation.id_klienta);
                w.wz.platnik.GetKlientFromServis(Calculation.id_platnika);
                w.wz.ClientRefId = Calculation.id;
                w.pozWZ.Fill();
                w.pozWZ.FillFromTo(Items.dtPozycje, w.pozWZ.dtPozycje, false, false, false, false, false, true);
                classes.system.NewTab(w, "Nowy WZ", MainForm.Instance.tcMain.SelectedTab);
            }
        }
    }
}
