/*
 * A dialog that lets the user tick either product codes from `wyroby` or categories from
 * `kategorie`, depending on the constructor flag; only the grid for that mode is shown. A caller
 * can preset `wybraneKody` or `wybraneDKPidy` before the form loads so that matching rows start
 * ticked. After Ok, the caller reads the ticks back as lists such as "(00012,00345)". Both grids
 * are fed through the shared BindingSource `bs`, which the search box filters.
 */
using System;
using System.Windows.Forms;

namespace servis
{
    public partial class WybierzKodyTK : controls.myForm
    {
        /// <summary>
        /// Filled on Ok in product mode; null when nothing is ticked.
        /// </summary>
        public string wybraneKody;
        public string wybraneDKText;
        public string wybraneDKPidy;
        private bool kodyWyrobow;

        public WybierzKodyTK(bool kodyWyrobow)
        {
            InitializeComponent();
            this.kodyWyrobow = kodyWyrobow;
            if (kodyWyrobow)
            {
                dgKodyDK.Visible = false;
            }
            else
            {
                dgKodyWyrobów.Visible = false;
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            if (kodyWyrobow)
            {
                wybraneKody = "(";
                for (int i = 0; i < dgKodyWyrobów.Rows.Count; i++)
                {
                    // Rows whose check cell holds 1 are collected.
                    if ((int)dgKodyWyrobów["cb", i].Value == 1)
                    {
                        // "(" is one character, so the comma is added only from the second code
                        // on: "(" then "(00012" then "(00012,00345)".
                        if (wybraneKody.Length > 1) wybraneKody += ",";
                        wybraneKody += dgKodyWyrobów["kod", i].Value;
                    }
                }
                wybraneKody += ")";
                // An empty selection becomes null rather than "()".
                if (wybraneKody == "()")
                {
                    wybraneKody = null;
                }
            }
            else
            {
                wybraneDKPidy = "(";
                wybraneDKText = "";
                for (int i = 0; i < dgKodyDK.Rows.Count; i++)
                {
                    if ((int)dgKodyDK["cb2", i].Value == 1)
                    {
                        if (wybraneDKPidy.Length > 1) wybraneDKPidy += ",";
                        if (wybraneDKText.Length > 0) wybraneDKText += ",";
                        wybraneDKPidy += dgKodyDK["pid2", i].Value;
                        wybraneDKText += dgKodyDK["nazwa2", i].Value;
                    }
                }
                wybraneDKPidy += ")";
                if (wybraneDKText == "()") wybraneDKText = null;
                if (wybraneDKPidy == "()") wybraneDKPidy = null;
            }
            Close();

        }

        private void WybierzKodyTK_Load(object sender, EventArgs e)
        {
            if (kodyWyrobow)
            {
                // Codes are zero-padded to five characters as text, so 12 is shown as "00012";
                // only codes above zero are listed.
                System.Data.DataTable dt = MainForm.db.GetDTFromDB("SELECT 0 AS cb, LPAD(kod_wyr::text,5,'0') AS kod_wyr, nazwa FROM wyroby WHERE kod_wyr > 0 ORDER BY kod_wyr");
                
                if (!string.IsNullOrEmpty(wybraneKody))
                {
                    // The preset list is split the same way it is built. An entry with no matching
                    // row makes `[0]` throw, and the empty catch skips it.
                    string helper = wybraneKody.Replace("(", "").Replace(")", "");
                    string[] array = helper.Split(new char[] {','});
                    foreach (string s in array)
                    {
                        try
                        {
                            System.Data.DataRow dr = dt.Select("kod_wyr = " + s)[0];
                            dr["cb"] = 1;
                        }
                        catch
                        {

                        }
                    }
                }
                // Binding through `bs` lets `tbFind_TextChanged` filter whichever grid is visible.
                bs.DataSource = dt;
                dgKodyWyrobów.DataSource = bs;
            }
            else
            {
                System.Data.DataTable dt = MainForm.db.GetDTFromDB("SELECT 0 AS cb, nazwa, pid FROM kategorie ORDER BY pid");

                if (!string.IsNullOrEmpty(wybraneDKPidy))
                {
                    string helper = wybraneDKPidy.Replace("(", "").Replace(")", "");
                    string[] array = helper.Split(new char[] { ',' });
                    foreach (string s in array)
                    {
                        try
                        {
                            System.Data.DataRow dr = dt.Select("pid = " + s)[0];
                            dr["cb"] = 1;
                        }
                        catch
                        {

                        }
                    }
                }
                bs.DataSource = dt;
                dgKodyDK.DataSource = bs;
            }
        }

        private void tbFind_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box removes the filter; one or two characters leave the current filter
            // unchanged, and filtering starts from the third.
            if (tbFind.Text.Length == 0)
            {
                bs.Filter = "";
            }
            if (tbFind.Text.Length > 2)
            {
                string[] helper = tbFind.Text.Trim().Replace("'", "''").Split(new char[] { '*' });
                if (helper.Length >= 3)
                {
                    bs.Filter = string.Format("nazwa like '*{0}*' AND nazwa like '*{1}*'",
                        helper[1], helper[2]);
                }
                else if (helper.Length == 2 && helper[0].Length > 0 && helper[1].Length > 0)
                {
                    bs.Filter = string.Format("nazwa like '*{0}*' AND nazwa like '*{1}*'",
                        helper[0], helper[1]);
                }
                else
                {
                    // Without asterisks the pattern has no wildcards, so only names equal to the
                    // typed text remain.
                    bs.Filter = "nazwa like '" + tbFind.Text.Trim().Replace("'", "''") + "'";
                }
            }
        }
    }
}
