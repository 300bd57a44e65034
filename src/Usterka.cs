/*
 * Edits or adds one entry in one of several dictionary tables, chosen by the `jaki` kind passed
 * in. The constructor sets the window title and the visible fields for that kind, and when `pid`
 * is positive it loads the existing row into the text boxes. `btZapisz_Click` builds an UPDATE for
 * a positive `pid` or an INSERT otherwise, sends it through `MainForm.db.SQLCmd`, and decides from
 * the returned number whether to show an error or close. Both methods share the `pid` and `jaki`
 * fields that the constructor stores.
 */
using System;
using System.Windows.Forms;

namespace servis
{
    public partial class Usterka : controls.myForm
    {
        /// <summary>
        /// Key of the row being edited; zero or less means a new entry, so saving inserts instead
        /// of updating.
        /// </summary>
        private int pid;
        /// <summary>
        /// Selects the table, the columns and the visible fields, both when loading and when
        /// saving.
        /// </summary>
        private slownik.JakiSlownik jaki;

        /// <summary>
        /// The kinds Kategorie, Usterki, Wymiany and KatNapraw store only a name, so their ID field
        /// is hidden.
        /// </summary>
        public Usterka(int pid, slownik.JakiSlownik jaki)
        {
            this.pid = pid;
            this.jaki = jaki;
            // Must run before the switch below, because the label and text box fields stay null
            // until `InitializeComponent` creates them.
            InitializeComponent();

            System.Data.DataRow dr = null;

            switch (jaki)
            {
                case slownik.JakiSlownik.Inne:
                    this.Text = "Inne";
                    break;
                case slownik.JakiSlownik.Kurierzy:
                    this.Text = "Kurierzy";
                    // Couriers are the only kind that also has a mask and an ELZAB flag, so these
                    // three controls are shown only here.
                    lbMaska.Visible = tbMaska.Visible = cbElzab.Visible = true;
                    break;
                case slownik.JakiSlownik.Kategorie:
                    this.Text = "Kategorie";
                    lbID.Visible = tbID.Visible = false;
                    break;
                case slownik.JakiSlownik.Usterki:
                    this.Text = "Rodzaje zgłoszeń";
                    lbID.Visible = tbID.Visible = false;
                    break;
                case slownik.JakiSlownik.Wymiany:
                    this.Text = "Wymiany";
                    lbID.Visible = tbID.Visible = false;
                    break;
                case slownik.JakiSlownik.Uslugi:
                    this.Text = "Usługi serwisowe";
                    break;
                case slownik.JakiSlownik.Typy:
                    this.Text = "Typy";
                    break;
                case slownik.JakiSlownik.KatNapraw:
                    lbID.Visible = tbID.Visible = false;
                    this.Text = "Kategorie napraw";
                    break;
                case slownik.JakiSlownik.Kasy:
                    // For cash registers the ID box is reused as a free-text mask field:
                    // relabelled, widened to the name box's width, and no longer limited to
                    // digits.
                    lbID.Text = "Maska";
                    tbID.Size = new System.Drawing.Size(tbNazwa.Size.Width, tbID.Size.Height);
                    tbID.myOnlyDigit = false;
                    this.Text = "Kasy";
                    break;
                default:
                    break;
            }

            // The load runs only when editing, so a new entry opens with empty fields.
            if (pid > 0)
            {
                switch (jaki)
                {
                    case slownik.JakiSlownik.Inne:
                        // `Rows[0]` throws when no row has this `pid`, so the caller must pass the
                        // key of an existing row.
                        dr = MainForm.db.GetDTFromDB("SELECT inne AS nazwa, id FROM inne WHERE pid = " + pid).Rows[0];
                        break;
                    case slownik.JakiSlownik.Kurierzy:
                        dr = MainForm.db.GetDTFromDB("SELECT nazwa, id, elzab, maska FROM przez WHERE pid = " + pid).Rows[0];
                        break;
                    case slownik.JakiSlownik.Kategorie:
                        // Tables without an id column return a constant 0, so the hidden ID box
                        // still gets a value.
                        dr = MainForm.db.GetDTFromDB("SELECT nazwa, 0 AS id FROM kategorie WHERE pid = " + pid).Rows[0];
                        break;
                    case slownik.JakiSlownik.Usterki:
                        dr = MainForm.db.GetDTFromDB("SELECT nazwa, 0 AS id  FROM usterki WHERE pid = " + pid).Rows[0];
                        break;
                    case slownik.JakiSlownik.Wymiany:
                        dr = MainForm.db.GetDTFromDB("SELECT nazwa, 0 AS id  FROM wymiany WHERE pid = " + pid).Rows[0];
                        break;
                    case slownik.JakiSlownik.Uslugi:
                        dr = MainForm.db.GetDTFromDB("SELECT nazwa, id  FROM uslugi_serwisowe WHERE pid = " + pid).Rows[0];
                        break;
                    case slownik.JakiSlownik.Typy:
                        dr = MainForm.db.GetDTFromDB("SELECT typ AS nazwa, id  FROM typy WHERE pid = " + pid).Rows[0];
                        break;
                    case slownik.JakiSlownik.KatNapraw:
                        dr = MainForm.db.GetDTFromDB("SELECT nazwa, 0 AS id FROM kat_napraw WHERE pid = " + pid).Rows[0];
                        break;
                    case slownik.JakiSlownik.Kasy:
                        // The mask is aliased as id so it lands in the reused ID box.
                        dr = MainForm.db.GetDTFromDB("SELECT nazwa, maska AS id FROM kasy WHERE pid = " + pid).Rows[0];
                        break;
                    default:
                        break;
                }
                tbID.Text = dr["id"].ToString();
                tbNazwa.Text = dr["nazwa"].ToString();

                if (jaki == slownik.JakiSlownik.Kurierzy)
                {
                    // The unboxing cast succeeds only if the column comes back as a 32-bit
                    // integer; a value of 1 ticks the box, and anything else leaves it clear.
                    cbElzab.Checked = (int) dr["elzab"] == 1;
                    tbMaska.Text = dr["maska"].ToString();
                }
            }
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            int ret = 0;
            // Single quotes are doubled for the SQL string literal, so a name like O'Neil is sent
            // as O''Neil.
            string nazwa = tbNazwa.Text.Replace("'", "''");
            long id;
            // The parse result is checked only by the kinds that store a numeric id. For example,
            // "abc" fails to parse, those cases break out with `ret` still 0, and the save-error
            // message appears.
            bool idPoprawne = long.TryParse(tbID.Text.Trim(), out id);
            switch (jaki)
            {
                case slownik.JakiSlownik.Usterki:
                    if (pid > 0)
                    {
                        ret = MainForm.db.SQLCmd("UPDATE usterki SET nazwa = '" + nazwa + "' WHERE pid = " + pid);
                    }
                    else
                    {
                        ret = MainForm.db.SQLCmd("INSERT INTO usterki (nazwa) VALUES('" + nazwa + "')");
                    }
                    break;
                case slownik.JakiSlownik.Kategorie:
                    if (pid > 0)
                    {
                        ret = MainForm.db.SQLCmd("UPDATE kategorie SET nazwa = '" + nazwa + "' WHERE pid = " + pid);
                    }
                    else
                    {
                        ret = MainForm.db.SQLCmd("INSERT INTO kategorie (nazwa) VALUES('" + nazwa + "')");
                    }
                    break;
                case slownik.JakiSlownik.Wymiany:
                    if (pid > 0)
                    {
                        ret = MainForm.db.SQLCmd("UPDATE wymiany SET nazwa = '" + nazwa + "' WHERE pid = " + pid);
                    }
                    else
                    {
                        ret = MainForm.db.SQLCmd("INSERT INTO wymiany (nazwa) VALUES('" + nazwa + "')");
                    }
                    break;
                case slownik.JakiSlownik.Inne:
                    // A non-numeric ID skips the query, so nothing is written.
                    if (!idPoprawne) break;
                    if (pid > 0)
                    {
                        ret = MainForm.db.SQLCmd("UPDATE inne SET inne = '" + nazwa + "', id = " + id + " WHERE pid = " + pid);
                    }
                    else
                    {
                        ret = MainForm.db.SQLCmd("INSERT INTO inne (inne,id) VALUES('" + nazwa + "'," + id + ")");
                    }
                    break;
                case slownik.JakiSlownik.Kurierzy:
                    if (!idPoprawne) break;
                    if (pid > 0)
                    {
                        // The placeholder numbers follow the argument order, not the order in the
                        // text: pid is {3} and the escaped mask is {4}.
                        ret = MainForm.db.SQLCmd(
                            string.Format("UPDATE przez SET nazwa = '{0}', id = {1}, elzab = {2}, maska = '{4}' WHERE pid = {3}",
                                            nazwa, id, cbElzab.Checked ? 1 : 0, pid, tbMaska.Text.Trim().Replace("'", "''"))
                        );
                    }
                    else
                    {
                        // The ELZAB checkbox is stored as 1 or 0.
                        ret = MainForm.db.SQLCmd(
                            string.Format("INSERT INTO przez (nazwa,id, elzab, maska) VALUES('{0}', {1}, {2}, '{3}')", 
                                        nazwa, id, cbElzab.Checked ? 1 : 0, tbMaska.Text.Trim().Replace("'", "''"))
                            );
                    }
                    break;
                case slownik.JakiSlownik.Typy:
                    if (!idPoprawne) break;
                    if (pid > 0)
                    {
                        ret = MainForm.db.SQLCmd("UPDATE typy SET typ = '" + nazwa + "', id = " + id + " WHERE pid = " + pid);
                    }
                    else
                    {
                        ret = MainForm.db.SQLCmd("INSERT INTO typy (typ,id) VALUES('" + nazwa + "'," + id + ")");
                    }
                    break;
                case slownik.JakiSlownik.Uslugi:
                    if (!idPoprawne) break;
                    if (pid > 0)
                    {
                        ret = MainForm.db.SQLCmd("UPDATE uslugi_serwisowe SET nazwa = '" + nazwa + "', id = " + id + " WHERE pid = " + pid);
                    }
                    else
                    {
                        ret = MainForm.db.SQLCmd("INSERT INTO uslugi_serwisowe (nazwa,id) VALUES('" + nazwa + "'," + id + ")");
                    }
                    break;
                case slownik.JakiSlownik.KatNapraw:
                    if (pid > 0)
                    {
                        ret = MainForm.db.SQLCmd("UPDATE kat_napraw SET nazwa = '" + nazwa + "' WHERE pid = " + pid);
                    }
                    else
                    {
                        ret = MainForm.db.SQLCmd("INSERT INTO kat_napraw (nazwa) VALUES('" + nazwa + "')");
                    }
                    break;
                case slownik.JakiSlownik.Kasy:
                    if (pid > 0)
                    {
                        // The mask comes from the reused ID box and is quoted as text, not parsed
                        // as a number.
                        ret = MainForm.db.SQLCmd("UPDATE kasy SET nazwa = '" + nazwa + "', maska = '" + tbID.Text.Replace("'", "''") + "' WHERE pid = " + pid);
                    }
                    else
                    {
                        ret = MainForm.db.SQLCmd("INSERT INTO kasy (nazwa,maska) VALUES('" + nazwa + "','" + tbID.Text.Replace("'", "''") + "')");
                    }
                    break;
                default:
                    break;
            }
            // A return of -1 is reported as a duplicate ID or empty name, and 0 as a general save
            // error; in both cases the form stays open so the user can correct the data. Any other
            // value closes it.
            if (ret == -1)
            {
                MessageBox.Show("ID nie może się powtarzać lub nazwa nie może byc pusta");
            }
            else if (ret == 0)
            {
                MessageBox.Show("Błąd zapisu, wpisz poprawne dane");
            }
            else
                Close();
        }
    }
}
