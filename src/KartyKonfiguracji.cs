/*
 * Looks up a device by the scanned serial number, loads its component rows into the grid through
 * kartyKonfig, and lets the user hide rows, add or edit rows in ZmienKarte dialogs, then save or
 * print. The id field links these steps: it holds the device id from the last lookup and stays 0
 * when none succeeded. Saving and printing both call ZmienUrzadzenie with the current SN, the new
 * SN and 0 before going on. Printing then chooses a label or a configuration card from the device
 * name.
 */
using servis.classes;
using servis.controls;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using wydrukKart.sql;

namespace servis
{
    public partial class KartyKonfiguracji : myForm
    {
        /// <summary>
        /// Reset to 0 on every Return in tbSN, so a failed lookup leaves 0; btDrukuj refuses to
        /// print on 0, and the value is passed to ZmienKarte.
        /// </summary>
        int id = 0;
        kartyKonfig karty;
        public KartyKonfiguracji()
        {
            InitializeComponent();
            // Created after InitializeComponent because it needs the grid instance.
            karty = new kartyKonfig(this.dgPodzespoly);
            focusedField = tbSN;
            if (MainForm.dorvabexLoged)
                btEvtenoKopiuj.Visible = true;
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // A 13-character entry loses its first character, e.g. "1234567890123" becomes
                // "234567890123", before going through GetEAN12.
                if (tbSN.Text.Trim().Length == 13)
                    tbSN.Text = tbSN.Text.Trim().Substring(1, 12);
                tbSN.Text = system.GetEAN12(tbSN.Text);
                karty.PrzeladujPodzespoly(tbSN.Text.Trim());
                // Cleared before the lookup, so if DajUrzadzenie throws, id stays 0 while tbNazwa
                // and tbData keep their earlier text.
                id = 0;
                try
                {
                    DataRow w = karty.DajUrzadzenie(tbSN.Text.Trim());
                    try
                    {
                        // A date that fails to parse is skipped here without stopping id and name
                        // from being set.
                        tbData.Text = Convert.ToDateTime(w["data_prod"].ToString()).ToShortDateString();
                    }
                    catch { }
                    karty.id = id = (int)w["id_urz"];
                    tbNazwa.Text = w["nazwa_wyr"].ToString();
                }
                catch { }
            }
        }
        private void btUsun_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy usunąć pozycję?", "",
                       MessageBoxButtons.YesNo) == DialogResult.No) return;

            try
            {
                // Rows with a positive id_podz get status "U", others an empty status; either way
                // the row is only hidden, not removed. With no current row the exception is
                // swallowed.
                if ((int)dgPodzespoly.CurrentRow.Cells["id_podz"].Value > 0)
                {
                    dgPodzespoly.CurrentRow.Cells["status"].Value = "U";
                }
                else
                {
                    dgPodzespoly.CurrentRow.Cells["status"].Value = "";
                }
                dgPodzespoly.CurrentRow.Visible = false;
            }
            catch { }
        }

        private void btDodaj_Click(object sender, EventArgs e)
        {
            // Index -1 opens the dialog for a new row; btZmień passes the current row index
            // instead.
            ZmienKarte nowy = new ZmienKarte(dgPodzespoly, -1, id);
            nowy.ShowDialog();
        }

        private void btZmień_Click(object sender, EventArgs e)
        {
            ZmienKarte nowy = new ZmienKarte(dgPodzespoly, dgPodzespoly.CurrentRow.Index, id);
            nowy.ShowDialog();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            karty.ZmienUrzadzenie(tbSN.Text.Trim(), tbNowySN.Text.Trim(), 0);
            this.Close();
        }


        private void tbNowySN_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Same 13-to-12 trimming as tbSN but without GetEAN12; a failed lookup clears the
                // field.
                if (tbNowySN.Text.Trim().Length == 13)
                    tbNowySN.Text = tbNowySN.Text.Trim().Substring(1, 12);
                try
                {
                    DataRow w = karty.DajUrzadzenie(tbNowySN.Text.Trim());
                    tbNowyNazwa.Text = w["nazwa_wyr"].ToString();
                }
                catch
                {
                    MessageBox.Show("Nie ma takiego wyrobu");
                    tbNowySN.Text = "";
                }
            }
        }

        private void btDrukuj_Click(object sender, EventArgs e)
        {
            if (id == 0)
                MessageBox.Show("Wpisz prawidłowy SN");
            else
            {
                karty.ZmienUrzadzenie(tbSN.Text.Trim(), tbNowySN.Text.Trim(), 0);
                string nazwa = tbNazwa.Text.ToLower();
                // Keeps only a-z, space and '2', so "Kasa V2-Online" becomes "kasa v2online" and
                // matches; names with "online ready" take the card path.
                nazwa = System.Text.RegularExpressions.Regex.Replace(nazwa, "[^a-z 2]", "");
                if ((nazwa.Contains("online") || nazwa.Contains(" onl ")
                    || nazwa.Contains("v2")) && !nazwa.Contains("online ready") && !nazwa.Contains("onlineready"))
                {
                    var du = new urzadzenie().DajDaneUrzadzenia(tbSN.Text.Trim(), true);
                    // An empty mf is sent as "nic".
                    new WydrukKKiTZ.drukuj().DrukujMetke(WydrukKKiTZ.drukuj.Co.metka, tbSN.Text.Trim(), true, 1, 0, string.IsNullOrEmpty(du.mf) ? "nic" : du.mf);
                }
                else
                {

                    wydrukKart.kartyKonfig karty = new wydrukKart.kartyKonfig();
                    karty.DrukujKarte(tbSN.Text.Trim(), uzytkownicy.idu, Database.testowyPostgres);
                }
            }
        }

        private void btEvtenoKopiuj_Click(object sender, EventArgs e)
        {
            var db = MainForm.produkcja2;
            db.OpenDB(Database.GetConnectionStr("produkcja"));
            db.BeginTransaction();
            // Rows includes hidden rows, so every row is inserted in one transaction, with single
            // quotes doubled in each value.
            foreach (DataGridViewRow dr in dgPodzespoly.Rows)
            {
                db.SQLCmd($"INSERT INTO kk_podzespoly (id_kk_wyr, kod, nazwa, sn, wersja, lp) VALUES(968299, 41126, '{Convert.ToString(dr.Cells["nazwa"].Value).Replace("'", "''")}'," +
                    $"'{Convert.ToString(dr.Cells["nr_podz"].Value).Replace("'", "''")}', '{Convert.ToString(dr.Cells["wer_podz"].Value).Replace("'", "''")}', '{Convert.ToString(dr.Cells["lp"].Value).Replace("'", "''")}')");
            }
            db.EndTransaction();
            db.CloseConnectionDB();
        }
    } 
}
