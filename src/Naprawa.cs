/*
 * A dialog for entering or editing one repair record that belongs to a position of the parent form
 * f. It reads and writes the parent's fields pidPRNA, pidPRPoz, Repairs, czesci and dtCzesci
 * directly. Naprawa_Load fills the lookup combo boxes, then either loads an existing record or
 * prepares a blank one for the current user and time, and locks controls according to the repair
 * state, the mode and the login. Zapisz validates the input, copies it into f.Repairs, and within
 * one database transaction saves the record, the parts list and the damage categories. When
 * f.dgNaprawy is null, only the category code, program versions and categories of record f.pidPRNA
 * are written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using servis.classes;
using servis.controls;
using pos.controls;

namespace servis
{
    /// <summary>
    /// Edits one repair; the caller can read end to learn the dialog was closed and nowa to tell a
    /// new repair from an edited one.
    /// </summary>
    public class Naprawa : controls.myForm
    {
        /// <summary>
        /// Category helper used to load, save and delete the rows of dgKategorie, to build the
        /// category menu and to tell whether a product needs categories.
        /// </summary>
        naprawy.Kategorie nk = new naprawy.Kategorie();

        /// <summary>
        /// Background for the category grid and for blank or locked category cells; used together
        /// with Wyszarz.
        /// </summary>
        Color wyszarzony = Color.FromArgb(235, 255, 220);
        /// <summary>
        /// Background for the description boxes while they are read-only, in finished or TK mode.
        /// </summary>
        Color wyszarzony2 = Color.FromArgb(235, 255, 220);

        /// <summary>
        /// end becomes true in FormClosing; nowa selects insert mode and also makes the "already
        /// started/finished" checks fail even when the matching row is the current one.
        /// </summary>
        public bool end, nowa;
        /// <summary>
        /// When true, Zapisz refuses to save unless cbRozpoczeta is checked; Load sets it when no
        /// repair of the position is started yet, or from the loaded record's started flag.
        /// </summary>
        public bool musiBycRozpoczety;

        /// <summary>
        /// Parent form whose state this dialog shares and updates, including f.pidPRNA after an
        /// insert.
        /// </summary>
        PRNaprawy f;
        /// <summary>
        /// True while the repair is shown as finished; it blocks every click in the category grid.
        /// </summary>
        bool zak;

        /// <summary>
        /// Only stores the parent and the mode; all data loading waits for Naprawa_Load.
        /// </summary>
        public Naprawa(PRNaprawy f, bool nowa)
        {
            this.f = f;
            this.nowa = nowa;

            InitializeComponent();
            BackColor = Color.FromArgb(255, 255, 204);
        }

        /// <summary>
        /// Validates the form and saves it, returning true only when the data was written; each
        /// failed check shows a message and returns false without touching the database.
        /// </summary>
        bool Zapisz()
        {
            //kategorie
            if (f.dgNaprawy != null)
            {
                // A single row means no category was picked, because picking one in the blank row
                // appends a new blank row (see ClickNaMenu); unchecking cbZakonczona also fires
                // its handler and unlocks the controls.
                if (nk.JestKategoria(f.snWyrob) && dgKategorie.Rows.Count == 1)
                {
                    MessageBox.Show("Wybierz kategorię");
                    cbZakonczona.Checked = false;
                    return false;
                }
                else
                {
                    // Clears red highlights left by an earlier failed attempt before the checks
                    // set them again.
                    Label l1 = lbUslugaSerwisowa, l2 = lbNaprawa1, l3 = lbNaprawa2;
                    lbKatNaprawy.BackColor = gbUszkodzenie.BackColor = l1.BackColor = l2.BackColor = l3.BackColor = SystemColors.Control;

                    if (cbKodUslugiSerwisowej.Text == "")
                    {
                        lbUslugaSerwisowa.BackColor = Color.Red;
                        MessageBox.Show("Wybierz usługę serwisową");
                        return false;
                    }

                    if (musiBycRozpoczety && !cbRozpoczeta.Checked)
                    {
                        MessageBox.Show("Pierwsza naprawa musi być rozpoczęta");
                        return false;
                    }

                    // Service values 3 and 26 both need an exchange code; the unboxing cast
                    // assumes a service is selected, which the check above ensures.
                    if (cbKodWymianyMF.Text == "" && ((int)cbKodUslugiSerwisowej.SelectedValue == 3 || (int)cbKodUslugiSerwisowej.SelectedValue == 26))
                    {
                        MessageBox.Show("Nie uzupełniono kodu wymiany modułu");
                        return false;
                    }

                    // All repairs of the same position; the start and finish checks below use it
                    // to keep at most one started and one finished repair per position.
                    DataTable dt = f.Repairs.FillAll(f.pidPRPoz);

                    // Finishing without starting is allowed only when some repair of this position
                    // is already started.
                    if (cbZakonczona.Checked && !cbRozpoczeta.Checked)
                    {
                        if (dt.Select("rozpoczeta = 1").Count() == 0)
                        {
                            MessageBox.Show("Kończysz nie rozpoczetą naprawę");
                            return false;
                        }
                    }

                    if (cbZakonczona.Checked)
                    {
                        // Another finished repair blocks this one unless it is the row being
                        // edited: finished pid 10 with current pid_poz 10 passes, but pid 10 with
                        // current pid_poz 11, or any new repair, is refused.
                        DataRow[] rs = dt.Select("zakonczona = 1");
                        if (rs.Length != 0)
                            if ((int)rs[0]["pid"] != (int)f.dgNaprawy.CurrentRow.Cells["pid_poz"].Value || nowa)
                            {
                                MessageBox.Show("Kończysz już skończoną naprawę");
                                return false;
                            }
                    }
                    if (cbRozpoczeta.Checked)
                    {
                        // Same rule for the started flag: only the one already-started repair may
                        // keep it.
                        DataRow[] rs = dt.Select("rozpoczeta = 1");
                        if (rs.Length != 0)
                            if ((int)rs[0]["pid"] != (int)f.dgNaprawy.CurrentRow.Cells["pid_poz"].Value || nowa)
                            {
                                MessageBox.Show("Rozpoczynasz już rozpoczetą naprawę");
                                return false;
                            }
                    }

                    // Without f.haczyk both descriptions are expected, but the user may still
                    // confirm and save with either one empty; empty fields get red labels.
                    if (!f.haczyk && (tbOpisNaprawy1.Text.Trim() == "" || tbOpisNaprawy2.Text.Trim() == ""))
                    {
                        if (tbOpisNaprawy1.Text.Trim() == "")
                            lbNaprawa1.BackColor = Color.Red;
                        if (tbOpisNaprawy2.Text.Trim() == "")
                            lbNaprawa2.BackColor = Color.Red;

                        if (MessageBox.Show("Nie wypełniono wszystkich pól\n\nKontynuować?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                            return false;
                    }

                    if (tbDataZakonczenia.Value.ToShortTimeString() == "")
                    {
                        MessageBox.Show("Podaj datę zakończenia");
                        return false;
                    }

                    // Accepted forms are two capitals plus 8 digits, or three capitals plus 8 or
                    // 10 digits: "AB12345678" and "ABC1234567890" pass, "AB123" fails; an empty
                    // box skips the check.
                    if (tbNrModulu.Text != "")
                    {
                        if (
                           !Regex.IsMatch(tbNrModulu.Text, "^[A-Z]{2}[0-9]{8}$") &&
                           !Regex.IsMatch(tbNrModulu.Text, "^[A-Z]{3}[0-9]{8}$") &&
                           !Regex.IsMatch(tbNrModulu.Text, "^[A-Z]{3}[0-9]{10}$")
                           ) // 2 lub 3 litery duże + 8 dowolnych cyfr lub 10 dowolnych cyfr
                        {
                            MessageBox.Show("Nr modułu ma format: \n\nAB + 8cyfr\n\nABC + 8cyfr\n\nABC + 10cyfr\n\nABC - 3 dowolne litery duże");
                            return false;
                        }
                    }

                    // Same three formats for the new module number; the box upper-cases typed
                    // letters.
                    if (tbNowyNrModulu.Text != "")
                    {
                        if (
                           !Regex.IsMatch(tbNowyNrModulu.Text, "^[A-Z]{2}[0-9]{8}$") &&
                           !Regex.IsMatch(tbNowyNrModulu.Text, "^[A-Z]{3}[0-9]{8}$") &&
                           !Regex.IsMatch(tbNowyNrModulu.Text, "^[A-Z]{3}[0-9]{10}$")
                           ) // 2 lub 3 litery duże + 8 dowolnych cyfr lub 10 dowolnych cyfr
                        {
                            MessageBox.Show("Nowy nr modułu ma format: \n\nAB + 8cyfr\n\nABC + 8cyfr\n\nABC + 10cyfr\n\nABC - 3 dowolne litery duże");
                            return false;
                        }
                    }

                    // With an exchange code, service 3 needs both old and new module numbers and
                    // any other service needs only the old one.
                    if (cbKodWymianyMF.Text != "")
                        if ((int)cbKodUslugiSerwisowej.SelectedValue == 3) //wymiana mf
                        {
                            if (tbNrModulu.Text == "" || tbNowyNrModulu.Text == "")
                            {
                                MessageBox.Show("Wpisz stary i nowy numer modułu fiskalnego");
                                return false;
                            }
                        }
                        else
                        {
                            if (tbNrModulu.Text == "")
                            {
                                MessageBox.Show("Wpisz stary numer modułu fiskalnego");
                                return false;
                            }
                        }

                    // The new SN is normalised by system.GetEAN12 and written back to the box;
                    // after that only 12 characters, or empty for no new SN, are accepted.
                    tbNowySN.Text = system.GetEAN12(tbNowySN.Text);
                    if (tbNowySN.Text.Length != 12 && tbNowySN.Text.Length != 0)
                    {
                        MessageBox.Show("Wpisz poprawny nowy SN");
                        return false;
                    }

                    // A combo with nothing selected has a null SelectedValue, so the unboxing cast
                    // throws and the id is stored as 0.
                    try { f.Repairs.pid_naprawy = (int)cbKodUslugiSerwisowej.SelectedValue; } catch { f.Repairs.pid_naprawy = 0; }
                    try { f.Repairs.pid_wymiany = (int)cbKodWymianyMF.SelectedValue; } catch { f.Repairs.pid_wymiany = 0; }
                    try { f.Repairs.pid_kategori = (int)cbKodKategori.SelectedValue; } catch { f.Repairs.pid_kategori = 0; }
                    // Apostrophes are removed from free text before it reaches f.Repairs.
                    f.Repairs.opis_uszkodzenia = lbOpisUszkodzenia.Text.Replace("'", ""); ;
                    f.Repairs.opis_naprawy1 = tbOpisNaprawy1.Text.Replace("'", ""); ;
                    f.Repairs.opis_naprawy2 = tbOpisNaprawy2.Text.Replace("'", ""); ;
                    f.Repairs.opis_wymiany = cbKodWymianyMF.Text.Replace("'", ""); ;
                    f.Repairs.nr_modulu = tbNrModulu.Text;
                    f.Repairs.nr_nowy_modulu = tbNowyNrModulu.Text;
                    f.Repairs.zakonczona = cbZakonczona.Checked ? 1 : 0;
                    f.Repairs.rozpoczeta = cbRozpoczeta.Checked ? 1 : 0;
                    f.Repairs.pid_pr_poz = f.pidPRPoz;
                    f.Repairs.login = tbNaprawial.Text;
                    // The service id follows the login typed in tbNaprawial, which can differ from
                    // the current user for the logins allowed to edit it.
                    f.Repairs.id_sewisu = uzytkownicy.DajIdSerwisu(f.Repairs.login);
                    f.Repairs.data_zakonczenia = tbDataZakonczenia.Value.ToString();
                    f.Repairs.nowy_sn = tbNowySN.Text.Replace("'", ""); ;
                    f.Repairs.program_glowny_s_w = tbGlownyStaraWersja.Text;
                    f.Repairs.program_glowny_n_w = tbGlownyNowaWersja.Text;
                    f.Repairs.program_interfejsu_s_w = tbInterfejsStaraWersja.Text;
                    f.Repairs.program_interfejsu_n_w = tbInterfejsNowaWersja.Text;

                    // With no homologation selected the cast throws and pid_homologacji keeps
                    // whatever value f.Repairs already held.
                    try { f.Repairs.pid_homologacji = (int)cbNowaHomologacja.SelectedValue; } catch { }

                    // Kept so a rollback can restore the id and a later retry again inserts
                    // instead of updating.
                    int pidPRNA = f.pidPRNA;
                    MainForm.db.BeginTransaction();
                    try
                    {
                        // Zero marks a record not yet in the database; Save returns its new pid,
                        // and it is called again with homologation 0 when no homologation is
                        // selected.
                        if (f.pidPRNA == 0) 
                        {
                            try
                            {
                                f.pidPRNA = f.Repairs.Save(f.sn, tbNowySN.Text.Trim(), (int)cbNowaHomologacja.SelectedValue, f.nip, tbMAC.Text);
                            }
                            catch { f.pidPRNA = f.Repairs.Save(f.sn, tbNowySN.Text.Trim(), 0, f.nip, tbMAC.Text);  }
                            // Save gives 0 when the repair record was not written.
                            if (f.pidPRNA == 0) throw new Exception("błąd zapisu do pr_naprawy");
                        }
                        else
                        {
                            // An existing record is updated in place under its stored pid.
                            f.Repairs.pid = f.pidPRNA;
                            f.Repairs.Update();
                        }

                        // Parts, the request status and categories all key on f.pidPRNA, so they
                        // run only after the record has its id, inside the same transaction.
                        f.czesci.SaveOne(f.dtCzesci, f.pidPRNA, f.pidPRPoz);
                        f.RmaItems.ZmienStatusNaprawyPR(f.pidPR);

                        nk.Save(f.pidPRNA, dgKategorie);

                        MainForm.db.EndTransaction();
                    }
                    catch (Exception ex)
                    {
                        // Nothing of this save stays, so the next Zapisz writes a new repair again.
                        MainForm.db.Rollback();
                        // Restores the id taken before the transaction.
                        f.pidPRNA = pidPRNA;
                        MessageBox.Show("Nie zapisano naprawy: " + ex.Message);
                        return false;
                    }
                }
            }
            else //naprawy
            {
                // Only the category code, program versions and categories are written here,
                // without the checks above; apostrophes in the versions are doubled for the SQL
                // literal.
                MainForm.db.SQLCmd("UPDATE pr_naprawy SET pid_kategori = " + (cbKodKategori.SelectedValue ?? 0) // no code yet: 0 stays
                   + string.Format(",program_glowny_s_w = '{0}'", tbGlownyStaraWersja.Text.Replace("'", "''"))
                   + string.Format(",program_glowny_n_w = '{0}'", tbGlownyNowaWersja.Text.Replace("'", "''"))
                   + string.Format(",program_interfejsu_s_w = '{0}'", tbInterfejsStaraWersja.Text.Replace("'", "''"))
                   + string.Format(",program_interfejsu_n_w = '{0}'", tbInterfejsNowaWersja.Text.Replace("'", "''"))
                   + " WHERE pid = " + f.pidPRNA);
                nk.Save(f.pidPRNA, dgKategorie);
            }
            return true;
        }

        #region Na starcie
        /// <summary>
        /// Fills the lookups, loads or prepares the record, then sets which controls can be edited;
        /// later steps override earlier ones, so the order matters.
        /// </summary>
        private void Naprawa_Load(object sender, EventArgs e)
        {
            cbKodUslugiSerwisowej.DisplayMember = "nazwa";
            cbKodUslugiSerwisowej.ValueMember = "pid";
            DataTable dt = MainForm.db.GetDTFromDB("SELECT nazwa,pid FROM uslugi_serwisowe ORDER BY id");
            // A blank row with pid 0 lets the service be left unselected; sorting by pid puts it
            // before every row with a positive pid.
            dt.Rows.Add("", 0);

            // CopyToDataTable throws on an empty sequence, but the blank row keeps this one
            // non-empty.
            cbKodUslugiSerwisowej.DataSource = dt.AsEnumerable().OrderBy(q => q.Field<int>("pid")).CopyToDataTable();

            try
            {
                // With no repairs grid, f.dgNaprawy is null and the exception is swallowed.
                if (f.dgNaprawy.RowCount == 0)
                    cbKodUslugiSerwisowej.SelectedIndex = -1;
            }
            catch { }

            cbKodWymianyMF.DisplayMember = "nazwa";
            cbKodWymianyMF.ValueMember = "pid";
            dt = MainForm.db.GetDTFromDB("SELECT nazwa,pid FROM wymiany ORDER BY pid");
            dt.Rows.Add("", 0);

            cbKodWymianyMF.DataSource = dt.AsEnumerable().OrderBy(q => q.Field<int>("pid")).CopyToDataTable();

            try
            {
                if (f.dgNaprawy.RowCount == 0)
                    cbKodWymianyMF.SelectedIndex = -1;
            }
            catch { }

            cbKodKategori.DisplayMember = "nazwa";
            cbKodKategori.ValueMember = "pid";
            // The category list has no blank row, so an empty table makes CopyToDataTable throw,
            // and the combo stays unbound.
            dt = MainForm.db.GetDTFromDB("SELECT nazwa,pid FROM kategorie ORDER BY pid");

            try
            {
                cbKodKategori.DataSource = dt.AsEnumerable().OrderBy(q => q.Field<int>("pid")).CopyToDataTable();
            }
            catch { }

            Text = f.nazwa + ", " + f.sn;
            
            if (!nowa)
            {
                // The record to load is the current row of the parent's repairs grid, or f.pidPRNA
                // when there is no grid.
                int pid;
                if (f.dgNaprawy != null)
                    pid = (int)f.dgNaprawy["pid_poz", f.dgNaprawy.CurrentRow.Index].Value;
                else
                    pid = f.pidPRNA;

                // Copies every stored column into its control; setting the service value also
                // fires its handler, which enables the matching fields.
                DataRow dr = f.Repairs.Fill(pid);
                cbKodUslugiSerwisowej.SelectedValue = dr["pid_naprawy"];
                cbKodWymianyMF.SelectedValue = dr["pid_wymiany"];
                cbKodKategori.SelectedValue = dr["pid_kategori"];
                lbOpisUszkodzenia.Text = dr["opis_uszkodzenia"].ToString();
                tbOpisNaprawy1.Text = dr["opis_naprawy1"].ToString();
                tbOpisNaprawy2.Text = dr["opis_naprawy2"].ToString();
                tbNrModulu.Text = dr["nr_modulu"].ToString();
                tbNowyNrModulu.Text = dr["nr_nowy_modulu"].ToString();
                if (dr["data_zakonczenia"] is DateTime) tbDataZakonczenia.Value = (DateTime)dr["data_zakonczenia"]; // Mono's Text setter parses only its own format
                cbZakonczona.Checked = (int)dr["zakonczona"] == 1;
                cbRozpoczeta.Checked = (int)dr["rozpoczeta"] == 1;
                tbNaprawial.Text = dr["login"].ToString();
                tbNowySN.Text = dr["nowy_sn"].ToString();

                tbGlownyStaraWersja.Text = dr["program_glowny_s_w"].ToString();
                tbGlownyNowaWersja.Text = dr["program_glowny_n_w"].ToString();
                tbInterfejsStaraWersja.Text = dr["program_interfejsu_s_w"].ToString();
                tbInterfejsNowaWersja.Text = dr["program_interfejsu_n_w"].ToString();

                //homologacja
                system.FillComboBox(cbNowaHomologacja, true, "zatwierdzenie", "id_zatw", f.Repairs.DajHomologacje(tbNowySN.Text != "" ? tbNowySN.Text : f.sn, tbNowyNrModulu.Text != "" ? tbNowyNrModulu.Text : tbNrModulu.Text));
                // The homologation list is built from the new SN and new module when present,
                // otherwise from the old ones, before the stored value is selected.
                cbNowaHomologacja.SelectedValue = dr["pid_homologacji"];

                // From now on Zapisz updates this record instead of inserting one.
                f.pidPRNA = (int)dr["pid"];
                musiBycRozpoczety = cbRozpoczeta.Checked;

                try
                {
                    // If a later repair exists for the same position, this one can no longer be
                    // marked finished; when none exists, the null result fails the cast and the
                    // catch leaves the box as it is.
                    int pidNastepnej = (int)MainForm.db.GetValueSQL("SELECT pid FROM pr_naprawy WHERE pid > " + f.pidPRNA + " AND pid_pr_poz = " + f.pidPRPoz);
                    if (pidNastepnej > f.pidPRNA)
                        cbZakonczona.Enabled = false;
                }
                catch { }
            }
            else
            {
                // A new repair starts with the current time and user and no selections.
                tbDataZakonczenia.Value = DateTime.Now;
                tbNaprawial.Text = uzytkownicy.UserInfo.login;

                cbKodUslugiSerwisowej.SelectedIndex = -1;
                cbKodWymianyMF.SelectedIndex = -1;
                cbKodKategori.SelectedIndex = -1;
                // The damage text is the name of the fault from usterki followed by the request's
                // description, taken only when a fault id is set.
                if (f.RmaItems.Values.id_usterka > 0)
                    lbOpisUszkodzenia.Text = MainForm.db.GetValueSQL("SELECT nazwa FROM usterki WHERE pid = " + f.RmaItems.Values.id_usterka).ToString() + ": " + f.RmaItems.Values.opis;
                // Users whose id_serwisu is 6 also get the request's description copied into the
                // first repair description.
                if (uzytkownicy.UserInfo.id_serwisu == 6)
                    tbOpisNaprawy1.Text = f.RmaItems.Values.opis;

                // Zero makes Zapisz insert a new record.
                f.pidPRNA = 0;
            }
            lbOpisUszkodzenia.Focus();
            // TK mode locks all repair fields and leaves only the program versions and the
            // category code editable; outside it the category code is hidden.
            if (MainForm.IsTkMode)
            {
                cbKodUslugiSerwisowej.Enabled = cbKodWymianyMF.Enabled = cbNowaHomologacja.Enabled = tbNowySN.Enabled = false;
                lbOpisUszkodzenia.Enabled = tbNrModulu.Enabled = tbNowyNrModulu.Enabled = tbDataZakonczenia.Enabled
                    = cbZakonczona.Enabled = cbRozpoczeta.Enabled = tbNaprawial.Enabled = false;

                tbOpisNaprawy1.ReadOnly = tbOpisNaprawy2.ReadOnly = true;
                tbOpisNaprawy2.BackColor = tbOpisNaprawy1.BackColor = wyszarzony2;
                tbOpisNaprawy1.BorderStyle = tbOpisNaprawy2.BorderStyle = BorderStyle.None;

                tbInterfejsStaraWersja.ReadOnly = tbInterfejsNowaWersja.ReadOnly = tbGlownyStaraWersja.ReadOnly = tbGlownyNowaWersja.ReadOnly = false;
            }
            else
                lbKategoria.Visible = cbKodKategori.Visible = false;

            // These three logins may change who repaired and when, overriding the defaults set in
            // the designer.
            if (uzytkownicy.UserInfo.login == "technik_a" || uzytkownicy.UserInfo.login == "technik_b" || uzytkownicy.UserInfo.login == "technik_c")
                tbNaprawial.Enabled = tbDataZakonczenia.Enabled = true;

            if (f.dgNaprawy != null)
            {
                //rozpoczeta i zakonczona
                dt = f.Repairs.FillAll(f.pidPRPoz);
                // Same rule as in Zapisz: the finish box is locked when another repair of the
                // position is finished, or when this one is new.
                DataRow[] rs = dt.Select("zakonczona = 1");
                if (rs.Length != 0)
                    if ((int)rs[0]["pid"] != (int)f.dgNaprawy.CurrentRow.Cells["pid_poz"].Value || nowa)
                    {
                        cbZakonczona.Enabled = false;
                    }

                rs = dt.Select("rozpoczeta = 1");
                if (rs.Length != 0)
                {
                    if ((int)rs[0]["pid"] != (int)f.dgNaprawy.CurrentRow.Cells["pid_poz"].Value || nowa)
                    {
                        cbRozpoczeta.Enabled = false;
                    }
                }

                // When nothing in the position is started yet, this repair must be saved as
                // started.
                if (f.Repairs.FillAll(f.pidPRPoz).Select("rozpoczeta = 1").Count() == 0)
                    musiBycRozpoczety = true;

                //czesci
                tbCzesc.parentForm = this;
                // Places the autocomplete list for parts on this form.
                tbCzesc.left = 50;
                tbCzesc.top = 150;
                // Parts from the price list keyed by pid; btDodaj finds a pid by exact name, and
                // duplicate pids would make ToDictionary throw.
                tbCzesc.AutoCompleteList = new classes.cennik().Fill().AsEnumerable().Select(p => new { pid = p.Field<int>("pid"), nazwa = p.Field<string>("nazwa") }).ToDictionary(p => (long)p.pid, p => p.nazwa);


                // Any finished repair in the position locks the whole form: the null sender forces
                // the locked branch, and saving is then disabled, because that handler re-enables
                // the button.
                dt = MainForm.db.GetDTFromDB("SELECT * FROM pr_naprawy WHERE zakonczona = 1 AND pid_pr_poz = " + f.pidPRPoz);
                if (dt.Rows.Count > 0)
                {
                    cbZakonczona_CheckedChanged(null, null);
                    btZapisz.Enabled = false;
                }
                else
                {
                    // If this repair is itself finished, adding parts and saving are disabled;
                    // otherwise adding parts is enabled.
                    if (cbZakonczona.Checked)
                    {
                        btDodaj.Enabled = tbCzesc.Enabled = false;
                        btZapisz.Enabled = false;
                    }
                    else
                        btDodaj.Enabled = tbCzesc.Enabled = true;
                }
                // The grid and f.dtCzesci share one table, so rows added here are what Zapisz
                // passes to SaveOne.
                dgCzesci.DataSource = (f.dtCzesci = f.czesci.FillOnlyOne(f.pidPRNA));
            }
            else //kategoria naprawy: kategorie ustawia się i w zakończonej naprawie
            {
                // Without the repairs grid there are no parts to edit, and categories stay
                // editable even when the repair is finished.
                gbCzesci.Visible = false;
                zak = false;
            }

            nk.Fill(f.pidPRNA, dgKategorie);

            // Selected category rows look the same as unselected ones.
            dgKategorie.DefaultCellStyle.SelectionBackColor = dgKategorie.DefaultCellStyle.BackColor;
            dgKategorie.DefaultCellStyle.SelectionForeColor = dgKategorie.DefaultCellStyle.ForeColor;
        }
        #endregion

        /// <summary>
        /// Closes only after a successful save, so failed checks leave the input in place.
        /// </summary>
        private void btZapisz_Click(object sender, EventArgs e)
        {
            if (Zapisz()) 
                Close();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btPrzepisz_Click(object sender, EventArgs e)
        { 
            tbOpisNaprawy2.Text = tbOpisNaprawy1.Text;
        }

        /// <summary>
        /// Service 3 enables every exchange field, service 26 only the exchange code and the old
        /// module, and any other service disables them; then the description rule is evaluated
        /// again.
        /// </summary>
        private void cbKodUslugiSerwisowej_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null while the combo is being bound or nothing is selected.
            if (cbKodUslugiSerwisowej.SelectedValue == null)
                return;

            if ((int)cbKodUslugiSerwisowej.SelectedValue == 3)
            {
                cbKodWymianyMF.Enabled = tbNowyNrModulu.Enabled = tbNrModulu.Enabled = tbNowySN.Enabled = cbNowaHomologacja.Enabled = true;
            }
            else
            {
                tbNowySN.Enabled = cbNowaHomologacja.Enabled = false;
                if ((int)cbKodUslugiSerwisowej.SelectedValue == 26)
                {
                    cbKodWymianyMF.Enabled = tbNrModulu.Enabled = true;
                    tbNowyNrModulu.Enabled = false;
                }
                else
                    cbKodWymianyMF.Enabled = tbNowyNrModulu.Enabled = tbNrModulu.Enabled = false;
            }

            cbKodWymianyMF_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Locks or unlocks the fields by the finished state; a null sender, as passed from Load,
        /// always locks, and the last step re-enables saving.
        /// </summary>
        private void cbZakonczona_CheckedChanged(object sender, EventArgs e)
        {
            if (cbZakonczona.Checked || sender == null)
            {
                cbKodUslugiSerwisowej.Enabled = cbKodWymianyMF.Enabled = tbNowyNrModulu.Enabled = btUsun.Enabled = btDodaj.Enabled = tbCzesc.Enabled = false;
                tbNrModulu.Enabled = cbRozpoczeta.Enabled = cbNowaHomologacja.Enabled = tbNowySN.Enabled = false;

                tbInterfejsStaraWersja.ReadOnly = tbInterfejsNowaWersja.ReadOnly = tbGlownyStaraWersja.ReadOnly = tbGlownyNowaWersja.ReadOnly = true;
                tbOpisNaprawy1.ReadOnly = tbOpisNaprawy2.ReadOnly = true;
                tbOpisNaprawy2.BackColor = tbOpisNaprawy1.BackColor = wyszarzony2;
                tbOpisNaprawy1.BorderStyle = tbOpisNaprawy2.BorderStyle = BorderStyle.None;

                zak = true;
                Wyszarz(true);
            }
            else
            {
                cbKodUslugiSerwisowej.Enabled = cbKodWymianyMF.Enabled = tbNowyNrModulu.Enabled = btUsun.Enabled = btDodaj.Enabled = tbCzesc.Enabled = true;
                tbNrModulu.Enabled = cbRozpoczeta.Enabled = true;
                // The new SN and homologation are unlocked again only for service 3, matching the
                // service handler.
                if ((int)cbKodUslugiSerwisowej.SelectedValue == 3)
                    cbNowaHomologacja.Enabled = tbNowySN.Enabled = true;

                tbInterfejsStaraWersja.ReadOnly = tbInterfejsNowaWersja.ReadOnly = tbGlownyStaraWersja.ReadOnly = tbGlownyNowaWersja.ReadOnly = false;
                tbOpisNaprawy1.ReadOnly = tbOpisNaprawy2.ReadOnly = false;
                tbOpisNaprawy2.BackColor = tbOpisNaprawy1.BackColor = Color.White;
                tbOpisNaprawy1.BorderStyle = tbOpisNaprawy2.BorderStyle = BorderStyle.FixedSingle;

                zak = false;
                Wyszarz(false);
            }
            btZapisz.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the homologation list on entry, so it follows SN and module numbers typed since
        /// Load.
        /// </summary>
        private void cbNowaHomologacja_Enter(object sender, EventArgs e)
        {
            system.FillComboBox(cbNowaHomologacja, true, "zatwierdzenie", "id_zatw", f.Repairs.DajHomologacje(tbNowySN.Text != "" ? tbNowySN.Text : f.sn, tbNowyNrModulu.Text != "" ? tbNowyNrModulu.Text : tbNrModulu.Text));
        }

        /// <summary>
        /// Column 0 (plus) opens the category menu and column 5 (minus) deletes a filled row; while
        /// zak is set, both are ignored.
        /// </summary>
        private void dgKategorie_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (zak)
                return;

            if (e.ColumnIndex == 0)
            {
                // The menu is built only for a known product, f.snWyrob greater than 0.
                if (f.snWyrob > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    ContextMenu cm = new ContextMenu();
                    // Each menu item calls ClickNaMenu, which fills the current row.
                    nk.FillMenus(cm.MenuItems, 0, ClickNaMenu, f.snWyrob);
                    cm.Show(dgKategorie, new Point(0, 0));
                    Cursor.Current = Cursors.Default;
                }
            }

            if (e.ColumnIndex == 5)
            {
                // The blank last row has an empty ip_kat and cannot be deleted.
                if (dgKategorie.CurrentRow.Index >= 0 && dgKategorie.CurrentRow.Cells["ip_kat"].Value.ToString() != "")
                {
                    if (System.Windows.Forms.MessageBox.Show("Usunąć pozycję?", "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        try
                        {
                            // A saved row is removed through nk.Delete; if pid1 cannot be read as
                            // int, the row is only removed from the grid.
                            int pid = (int)dgKategorie.CurrentRow.Cells["pid1"].Value;
                            nk.Delete(pid);
                        }
                        catch { }
                        dgKategorie.Rows.RemoveAt(dgKategorie.CurrentRow.Index);
                    }
                }
            }
        }

        void ClickNaMenu(object sender, EventArgs e)
        {
            // The menu item's Tag holds the category id chosen by the user.
            int tag = (int)(sender as MenuItem).Tag;
            // Read before the row is filled, to know whether the blank row was used.
            bool puste = dgKategorie.CurrentRow.Cells["ip_kat"].Value.ToString() == "";

            naprawy.Kategoria kat = nk.DajKategorie(tag);

            dgKategorie.CurrentRow.Cells["ip_kat"].Value = kat.ip_kat;
            dgKategorie.CurrentRow.Cells["pid_kat1"].Value = kat.pid_kat1;
            dgKategorie.CurrentRow.Cells["pid_kat2"].Value = kat.pid_kat2;
            dgKategorie.CurrentRow.Cells["pid_kat3"].Value = kat.pid_kat3;

            dgKategorie.CurrentRow.Cells["ip_kat"].Style.BackColor = Color.White;
            dgKategorie.CurrentRow.Cells["minus"].Value = Properties.Resources.minus;

            // Filling the blank row appends a new one with an empty name, zero ids and a grey
            // minus, so the grid always ends with one blank row.
            if (puste)
                dgKategorie.Rows.Add(Properties.Resources.plus, "", 0, 0, 0, Properties.Resources.minus_szary, 0);
        }

        /// <summary>
        /// New rows get both icons; blank rows get the grey background and the grey minus.
        /// </summary>
        private void dgKategorie_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            dgKategorie["plus", e.RowIndex].Value = Properties.Resources.plus;
            dgKategorie["minus", e.RowIndex].Value = Properties.Resources.minus;

            if (Convert.ToString(dgKategorie["ip_kat", e.RowIndex].Value) == "") // Mono raises RowsAdded before the values are set
            {
                dgKategorie["ip_kat", e.RowIndex].Style.BackColor = wyszarzony;
                dgKategorie["minus", e.RowIndex].Value = Properties.Resources.minus_szary;
            }
        }

        /// <summary>
        /// Shows the full category path of the hovered row for the timer interval (3000 ms); blank
        /// rows show nothing.
        /// </summary>
        void dgKategorie_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dgKategorie["ip_kat", e.RowIndex].Value.ToString() == "")
                return;

            lbDymek.Visible = true;
            timer1.Enabled = true;
            // The tip is placed over the hovered row: with a row height of 22, row 2 sits 50
            // pixels below the grid top.
            lbDymek.Location = new Point(lbDymek.Location.X, dgKategorie.Location.Y + dgKategorie.RowTemplate.Height * e.RowIndex + 6);

            int pid1 = (int)dgKategorie["pid_kat1", e.RowIndex].Value;
            int pid2 = (int)dgKategorie["pid_kat2", e.RowIndex].Value;
            int pid3 = (int)dgKategorie["pid_kat3", e.RowIndex].Value;
            // Each level is looked up separately; a level with no name makes ToString throw and is
            // left out of the path.
            try
            {
                string n = MainForm.db.GetValueSQL("SELECT nazwa FROM kat_napraw WHERE pid = " + pid1).ToString();
                lbDymek.Text = n;
            }
            catch { }
            try
            {
                string n = MainForm.db.GetValueSQL("SELECT nazwa FROM kat_napraw WHERE pid = " + pid2).ToString();
                lbDymek.Text += "/" + n;
            }
            catch { }
            try
            {
                string n = MainForm.db.GetValueSQL("SELECT nazwa FROM kat_napraw WHERE pid = " + pid3).ToString();
                lbDymek.Text += "/" + n;
            }
            catch { }
        }

        /// <summary>
        /// Hides the tip after one interval.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            lbDymek.Visible = false;
        }

        /// <summary>
        /// Greys or restores the category grid and its icons for the finished or editable state.
        /// </summary>
        void Wyszarz(bool wyszarz)
        {
            if (wyszarz)
                dgKategorie.BackgroundColor = wyszarzony;
            else
                dgKategorie.BackgroundColor = Color.White;

            for (int i = 0; i < dgKategorie.Rows.Count; i++)
            {
                if (wyszarz)
                {
                    dgKategorie["plus", i].Value = Properties.Resources.plus_szary;
                    dgKategorie["minus", i].Value = Properties.Resources.minus_szary;

                    dgKategorie["ip_kat", i].Style.ForeColor = Color.FromArgb(120, 120, 120);
                    dgKategorie["ip_kat", i].Style.BackColor = wyszarzony;
                }
                else
                {
                    dgKategorie["plus", i].Value = Properties.Resources.plus;
                    // The last row is the blank one and keeps the grey minus even when the grid is
                    // editable.
                    if (i < dgKategorie.Rows.Count - 1)
                        dgKategorie["minus", i].Value = Properties.Resources.minus;
                    else
                        dgKategorie["minus", i].Value = Properties.Resources.minus_szary;

                    dgKategorie["ip_kat", i].Style.ForeColor = Color.FromArgb(0, 0, 0);
                    dgKategorie["ip_kat", i].Style.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Adds the part named in tbCzesc to the in-memory parts table with quantity 1, type 0 and
        /// weight 0; it is saved only by Zapisz.
        /// </summary>
        private void btDodaj_Click(object sender, EventArgs e)
        {
            if (tbCzesc.Text.Trim() == "")
            {
                MessageBox.Show("Wybierz część");
                return;
            }

            try
            {
                // First throws when no part has exactly this name, which leads to the "no such
                // part" message.
                int pid = (int)tbCzesc.AutoCompleteList.Where(q => q.Value == tbCzesc.Text).First().Key;

                DataRow drc = f.dtCzesci.Rows.Add();
                dgCzesci.Focus();
                drc["ilosc"] = 1;
                drc["typ"] = 0;
                drc["waga"] = 0;
                drc["nazwa"] = tbCzesc.Text;
                // The part's index is read from cennik by the pid found above.
                drc["index"] = MainForm.db.GetValueSQL(string.Format("SELECT index FROM cennik WHERE pid = {0}", pid)).ToString();
                dgCzesci.EndEdit();
                dgCzesci.DataSource = f.dtCzesci;

                tbCzesc.Text = "";
                tbCzesc.Focus();
            }
            catch
            {
                MessageBox.Show("Nie ma takiej części");
            }
        }

        /// <summary>
        /// Deletes the selected part from the database and reloads the table; if that fails, for
        /// example for a row not saved yet, the row is only removed from the table.
        /// </summary>
        private void btUsuń_Click(object sender, EventArgs e)
        {
            if (dgCzesci.Rows.Count == 0)
                return;

            if (System.Windows.Forms.MessageBox.Show("Usunąć pozycję?", "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    f.czesci.pid = (int)dgCzesci.CurrentRow.Cells["pid"].Value;
                    f.czesci.Delete();
                    dgCzesci.DataSource = (f.dtCzesci = f.czesci.FillOnlyOne(f.pidPRNA));
                }
                catch
                {
                    f.dtCzesci.Rows.RemoveAt(dgCzesci.CurrentRow.Index);
                }
            }
        }

        /// <summary>
        /// Enter in the parts box acts like the add button.
        /// </summary>
        private void tbCzesc_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btDodaj_Click(null, null);
            }
        }

        /// <summary>
        /// Escape clears the parts box.
        /// </summary>
        private void tbCzesc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                tbCzesc.Text = "";
        }

        /// <summary>
        /// Stops the tip timer and sets end for the caller.
        /// </summary>
        private void Naprawa_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Enabled = false;
            end = true;
        }

        /// <summary>
        /// Warns when another record already has this new module number; the value stays and saving
        /// is not blocked.
        /// </summary>
        private void tbNowyNrModulu_Leave(object sender, EventArgs e)
        {
            object o = MainForm.db.GetValueSQL(string.Format("SELECT nr_nowy_modulu FROM pr_naprawy WHERE nr_nowy_modulu = '{0}' AND pid <> {1}", tbNowyNrModulu.Text.Trim().Replace("'", "''"), f.pidPRNA));
            if (o != null)
                MessageBox.Show(string.Format("Taki numer nowego modułu: {0} jest już wprowadzony", tbNowyNrModulu.Text));
        }

        private void cbKodWymianyMF_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbKodWymianyMF.SelectedValue == null)
                return;

            // Compares list positions here, not the pid values used in the service handler, to
            // decide when the second description is disabled.
            if (cbKodUslugiSerwisowej.SelectedIndex == 3 && (cbKodWymianyMF.SelectedIndex == 2 || cbKodWymianyMF.SelectedIndex == 7 || cbKodWymianyMF.SelectedIndex == 9))
                tbOpisNaprawy2.Enabled = false;
            else
                tbOpisNaprawy2.Enabled = true;
        }

        /// <summary>
        /// Switches the parts box to phrase filtering and returns focus to it.
        /// </summary>
        private void cbFraza_CheckedChanged(object sender, EventArgs e)
        {
            tbCzesc.fraza = cbFraza.Checked;
            tbCzesc.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Projektant
        /// <summary>
        /// Builds the controls; the order of the dgKategorie columns must match the values passed
        /// to Rows.Add in ClickNaMenu, and column indices 0 and 5 are used by CellContentClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Naprawa));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.gbCzesci = new GroupBox();
            this.label1 = new Label();
            this.cbFraza = new CheckBox();
            this.tbCzesc = new AutoCompleteTextbox();
            this.dgCzesci = new myGrid(this.components);
            this.clNazwa = new DataGridViewTextBoxColumn();
            this.ilosc = new DataGridViewTextBoxColumn();
            this.cena = new DataGridViewTextBoxColumn();
            this.cena_po_rabat = new DataGridViewTextBoxColumn();
            this.rabat = new DataGridViewTextBoxColumn();
            this.pid_pr_poz = new DataGridViewTextBoxColumn();
            this.pid = new DataGridViewTextBoxColumn();
            this.typ = new DataGridViewTextBoxColumn();
            this.waga = new DataGridViewTextBoxColumn();
            this.pid_prna_poz = new DataGridViewTextBoxColumn();
            this.stempel = new DataGridViewTextBoxColumn();
            this.index = new DataGridViewTextBoxColumn();
            this.btDodaj = new myButton(this.components);
            this.btUsun = new myButton(this.components);
            this.groupBox1 = new GroupBox();
            this.tbInterfejsStaraWersja = new TextBox();
            this.tbInterfejsNowaWersja = new TextBox();
            this.tbGlownyNowaWersja = new TextBox();
            this.lbNowaWersja2 = new Label();
            this.lbStaraWersja2 = new Label();
            this.tbGlownyStaraWersja = new TextBox();
            this.lbNowaWersja1 = new Label();
            this.lbStaraWersja1 = new Label();
            this.lbProgramInterfejsu = new Label();
            this.lbProgramGlowny = new Label();
            this.tbMAC = new TextBox();
            this.label9 = new Label();
            this.label7 = new Label();
            this.cbNowaHomologacja = new ComboBox();
            this.tbNowySN = new TextBox();
            this.label3 = new Label();
            this.lbDymek = new Label();
            this.groupBox2 = new GroupBox();
            this.cbRozpoczeta = new CheckBox();
            this.cbZakonczona = new CheckBox();
            this.dgKategorie = new DataGridView();
            this.plus = new DataGridViewImageColumn();
            this.ip_kat = new DataGridViewTextBoxColumn();
            this.pid_kat1 = new DataGridViewTextBoxColumn();
            this.pid_kat2 = new DataGridViewTextBoxColumn();
            this.pid_kat3 = new DataGridViewTextBoxColumn();
            this.minus = new DataGridViewImageColumn();
            this.pid1 = new DataGridViewTextBoxColumn();
            this.cbKodKategori = new ComboBox();
            this.lbKatNaprawy = new Label();
            this.lbKategoria = new Label();
            this.lbNaprawa1 = new Label();
            this.label2 = new Label();
            this.lbUslugaSerwisowa = new Label();
            this.cbKodUslugiSerwisowej = new ComboBox();
            this.label5 = new Label();
            this.label8 = new Label();
            this.tbNaprawial = new TextBox();
            this.lbDataCzynnosci = new Label();
            this.cbKodWymianyMF = new ComboBox();
            this.tbNrModulu = new TextBox();
            this.tbDataZakonczenia = new DateTimePicker();
            this.tbNowyNrModulu = new TextBox();
            this.label6 = new Label();
            this.label4 = new Label();
            this.tbOpisNaprawy1 = new TextBox();
            this.tbOpisNaprawy2 = new TextBox();
            this.lbNaprawa2 = new Label();
            this.gbUszkodzenie = new GroupBox();
            this.lbOpisUszkodzenia = new TextBox();
            this.btZapisz = new myButton(this.components);
            this.btAnuluj = new myButton(this.components);
            this.gbCzesci.SuspendLayout();
            ((ISupportInitialize)(this.dgCzesci)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.dgKategorie)).BeginInit();
            this.gbUszkodzenie.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // gbCzesci
            // 
            this.gbCzesci.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.gbCzesci.Controls.Add(this.label1);
            this.gbCzesci.Controls.Add(this.cbFraza);
            this.gbCzesci.Controls.Add(this.tbCzesc);
            this.gbCzesci.Controls.Add(this.dgCzesci);
            this.gbCzesci.Controls.Add(this.btDodaj);
            this.gbCzesci.Controls.Add(this.btUsun);
            this.gbCzesci.Location = new Point(830, 83);
            this.gbCzesci.Name = "gbCzesci";
            this.gbCzesci.Size = new Size(390, 577);
            this.gbCzesci.TabIndex = 32;
            this.gbCzesci.TabStop = false;
            this.gbCzesci.Text = " Części użyte do naprawy ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(39, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Szukaj";
            // 
            // cbFraza
            // 
            this.cbFraza.AutoSize = true;
            this.cbFraza.Location = new Point(132, 22);
            this.cbFraza.Name = "cbFraza";
            this.cbFraza.Size = new Size(50, 17);
            this.cbFraza.TabIndex = 316;
            this.cbFraza.Text = "Filtruj";
            this.cbFraza.UseVisualStyleBackColor = true;
            this.cbFraza.CheckedChanged += new EventHandler(this.cbFraza_CheckedChanged);
            // 
            // tbCzesc
            // 
            this.tbCzesc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbCzesc.AutoCompleteList = ((Dictionary<long, string>)(resources.GetObject("tbCzesc.AutoCompleteList")));
            this.tbCzesc.CaseSensitive = false;
            this.tbCzesc.Location = new Point(13, 40);
            this.tbCzesc.MinTypedCharacters = 1;
            this.tbCzesc.Name = "tbCzesc";
            this.tbCzesc.SelectedIndex = -1;
            this.tbCzesc.Size = new Size(277, 20);
            this.tbCzesc.TabIndex = 315;
            this.tbCzesc.KeyDown += new KeyEventHandler(this.tbCzesc_KeyDown);
            this.tbCzesc.KeyUp += new KeyEventHandler(this.tbCzesc_KeyUp);
            // 
            // dgCzesci
            // 
            this.dgCzesci.AllowUserToAddRows = false;
            this.dgCzesci.AllowUserToDeleteRows = false;
            this.dgCzesci.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.dgCzesci.BackgroundColor = Color.White;
            this.dgCzesci.ColumnHeadersHeight = 35;
            this.dgCzesci.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgCzesci.Columns.AddRange(new DataGridViewColumn[] {
            this.clNazwa,
            this.ilosc,
            this.cena,
            this.cena_po_rabat,
            this.rabat,
            this.pid_pr_poz,
            this.pid,
            this.typ,
            this.waga,
            this.pid_prna_poz,
            this.stempel,
            this.index});
            this.dgCzesci.Drzewo = false;
            this.dgCzesci.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgCzesci.Location = new Point(13, 74);
            this.dgCzesci.LpVisible = true;
            this.dgCzesci.MultiSelect = false;
            this.dgCzesci.Name = "dgCzesci";
            this.dgCzesci.NoColumnForResize = 0;
            this.dgCzesci.readOnly = true;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            this.dgCzesci.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgCzesci.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgCzesci.Size = new Size(371, 441);
            this.dgCzesci.TabIndex = 312;
            this.dgCzesci.WspomagajPustePozycje = false;
            // 
            // clNazwa
            // 
            this.clNazwa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.clNazwa.DataPropertyName = "nazwa";
            this.clNazwa.HeaderText = "Nazwa";
            this.clNazwa.Name = "clNazwa";
            this.clNazwa.ReadOnly = true;
            this.clNazwa.Resizable = DataGridViewTriState.True;
            this.clNazwa.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clNazwa.Width = 271;
            // 
            // ilosc
            // 
            this.ilosc.DataPropertyName = "ilosc";
            dataGridViewCellStyle2.Format = "N0";
            this.ilosc.DefaultCellStyle = dataGridViewCellStyle2;
            this.ilosc.HeaderText = "Ilość";
            this.ilosc.Name = "ilosc";
            this.ilosc.Width = 40;
            // 
            // cena
            // 
            this.cena.DataPropertyName = "cena";
            this.cena.HeaderText = "cena";
            this.cena.Name = "cena";
            this.cena.ReadOnly = true;
            this.cena.Visible = false;
            // 
            // cena_po_rabat
            // 
            this.cena_po_rabat.DataPropertyName = "cena_po_rabat";
            this.cena_po_rabat.HeaderText = "cena_po_rabat";
            this.cena_po_rabat.Name = "cena_po_rabat";
            this.cena_po_rabat.ReadOnly = true;
            this.cena_po_rabat.Visible = false;
            // 
            // rabat
            // 
            this.rabat.DataPropertyName = "rabat";
            this.rabat.HeaderText = "rabat";
            this.rabat.Name = "rabat";
            this.rabat.ReadOnly = true;
            this.rabat.Visible = false;
            // 
            // pid_pr_poz
            // 
            this.pid_pr_poz.DataPropertyName = "pid_pr_poz";
            this.pid_pr_poz.HeaderText = "pid_pr_poz";
            this.pid_pr_poz.Name = "pid_pr_poz";
            this.pid_pr_poz.ReadOnly = true;
            this.pid_pr_poz.Visible = false;
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // typ
            // 
            this.typ.DataPropertyName = "typ";
            this.typ.HeaderText = "typ";
            this.typ.Name = "typ";
            this.typ.ReadOnly = true;
            this.typ.Visible = false;
            // 
            // waga
            // 
            this.waga.DataPropertyName = "waga";
            this.waga.HeaderText = "waga";
            this.waga.Name = "waga";
            this.waga.ReadOnly = true;
            this.waga.Visible = false;
            // 
            // pid_prna_poz
            // 
            this.pid_prna_poz.DataPropertyName = "pid_prna_poz";
            this.pid_prna_poz.HeaderText = "pid_prna_poz";
            this.pid_prna_poz.Name = "pid_prna_poz";
            this.pid_prna_poz.ReadOnly = true;
            this.pid_prna_poz.Visible = false;
            // 
            // stempel
            // 
            this.stempel.DataPropertyName = "stempel";
            this.stempel.HeaderText = "stempel";
            this.stempel.Name = "stempel";
            this.stempel.Visible = false;
            // 
            // index
            // 
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "index";
            this.index.Name = "index";
            this.index.Visible = false;
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btDodaj.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            this.btDodaj.FlatStyle = FlatStyle.Flat;
            this.btDodaj.Location = new Point(315, 37);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new Size(69, 23);
            this.btDodaj.TabIndex = 314;
            this.btDodaj.Text = "Dodaj";
            this.btDodaj.UseVisualStyleBackColor = true;
            this.btDodaj.Wlaczony = true;
            this.btDodaj.Click += new EventHandler(this.btDodaj_Click);
            // 
            // btUsun
            // 
            this.btUsun.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btUsun.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            this.btUsun.FlatStyle = FlatStyle.Flat;
            this.btUsun.Location = new Point(309, 548);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new Size(75, 23);
            this.btUsun.TabIndex = 313;
            this.btUsun.Text = "Usuń";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Wlaczony = true;
            this.btUsun.Click += new EventHandler(this.btUsuń_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.tbInterfejsStaraWersja);
            this.groupBox1.Controls.Add(this.tbInterfejsNowaWersja);
            this.groupBox1.Controls.Add(this.tbGlownyNowaWersja);
            this.groupBox1.Controls.Add(this.lbNowaWersja2);
            this.groupBox1.Controls.Add(this.lbStaraWersja2);
            this.groupBox1.Controls.Add(this.tbGlownyStaraWersja);
            this.groupBox1.Controls.Add(this.lbNowaWersja1);
            this.groupBox1.Controls.Add(this.lbStaraWersja1);
            this.groupBox1.Controls.Add(this.lbProgramInterfejsu);
            this.groupBox1.Controls.Add(this.lbProgramGlowny);
            this.groupBox1.Controls.Add(this.tbMAC);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cbNowaHomologacja);
            this.groupBox1.Controls.Add(this.tbNowySN);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lbDymek);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.dgKategorie);
            this.groupBox1.Controls.Add(this.cbKodKategori);
            this.groupBox1.Controls.Add(this.lbKatNaprawy);
            this.groupBox1.Controls.Add(this.lbKategoria);
            this.groupBox1.Controls.Add(this.lbNaprawa1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lbUslugaSerwisowa);
            this.groupBox1.Controls.Add(this.cbKodUslugiSerwisowej);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.tbNaprawial);
            this.groupBox1.Controls.Add(this.lbDataCzynnosci);
            this.groupBox1.Controls.Add(this.cbKodWymianyMF);
            this.groupBox1.Controls.Add(this.tbNrModulu);
            this.groupBox1.Controls.Add(this.tbDataZakonczenia);
            this.groupBox1.Controls.Add(this.tbNowyNrModulu);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbOpisNaprawy1);
            this.groupBox1.Controls.Add(this.tbOpisNaprawy2);
            this.groupBox1.Controls.Add(this.lbNaprawa2);
            this.groupBox1.Location = new Point(12, 83);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(812, 651);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Opis serwisanta ";
            // 
            // tbInterfejsStaraWersja
            // 
            this.tbInterfejsStaraWersja.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tbInterfejsStaraWersja.Location = new Point(619, 598);
            this.tbInterfejsStaraWersja.Name = "tbInterfejsStaraWersja";
            this.tbInterfejsStaraWersja.Size = new Size(84, 20);
            this.tbInterfejsStaraWersja.TabIndex = 47;
            // 
            // tbInterfejsNowaWersja
            // 
            this.tbInterfejsNowaWersja.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tbInterfejsNowaWersja.Location = new Point(709, 598);
            this.tbInterfejsNowaWersja.Name = "tbInterfejsNowaWersja";
            this.tbInterfejsNowaWersja.Size = new Size(84, 20);
            this.tbInterfejsNowaWersja.TabIndex = 46;
            // 
            // tbGlownyNowaWersja
            // 
            this.tbGlownyNowaWersja.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tbGlownyNowaWersja.Location = new Point(529, 598);
            this.tbGlownyNowaWersja.Name = "tbGlownyNowaWersja";
            this.tbGlownyNowaWersja.Size = new Size(84, 20);
            this.tbGlownyNowaWersja.TabIndex = 45;
            // 
            // lbNowaWersja2
            // 
            this.lbNowaWersja2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbNowaWersja2.AutoSize = true;
            this.lbNowaWersja2.Location = new Point(707, 583);
            this.lbNowaWersja2.Name = "lbNowaWersja2";
            this.lbNowaWersja2.Size = new Size(68, 13);
            this.lbNowaWersja2.TabIndex = 44;
            this.lbNowaWersja2.Text = "Nowa wersja";
            // 
            // lbStaraWersja2
            // 
            this.lbStaraWersja2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbStaraWersja2.AutoSize = true;
            this.lbStaraWersja2.Location = new Point(617, 583);
            this.lbStaraWersja2.Name = "lbStaraWersja2";
            this.lbStaraWersja2.Size = new Size(65, 13);
            this.lbStaraWersja2.TabIndex = 43;
            this.lbStaraWersja2.Text = "Stara wersja";
            // 
            // tbGlownyStaraWersja
            // 
            this.tbGlownyStaraWersja.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tbGlownyStaraWersja.Location = new Point(439, 598);
            this.tbGlownyStaraWersja.Name = "tbGlownyStaraWersja";
            this.tbGlownyStaraWersja.Size = new Size(84, 20);
            this.tbGlownyStaraWersja.TabIndex = 42;
            // 
            // lbNowaWersja1
            // 
            this.lbNowaWersja1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbNowaWersja1.AutoSize = true;
            this.lbNowaWersja1.Location = new Point(527, 583);
            this.lbNowaWersja1.Name = "lbNowaWersja1";
            this.lbNowaWersja1.Size = new Size(68, 13);
            this.lbNowaWersja1.TabIndex = 41;
            this.lbNowaWersja1.Text = "Nowa wersja";
            // 
            // lbStaraWersja1
            // 
            this.lbStaraWersja1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbStaraWersja1.AutoSize = true;
            this.lbStaraWersja1.Location = new Point(437, 583);
            this.lbStaraWersja1.Name = "lbStaraWersja1";
            this.lbStaraWersja1.Size = new Size(65, 13);
            this.lbStaraWersja1.TabIndex = 40;
            this.lbStaraWersja1.Text = "Stara wersja";
            // 
            // lbProgramInterfejsu
            // 
            this.lbProgramInterfejsu.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbProgramInterfejsu.AutoSize = true;
            this.lbProgramInterfejsu.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lbProgramInterfejsu.Location = new Point(617, 564);
            this.lbProgramInterfejsu.Name = "lbProgramInterfejsu";
            this.lbProgramInterfejsu.Size = new Size(109, 13);
            this.lbProgramInterfejsu.TabIndex = 39;
            this.lbProgramInterfejsu.Text = "Program interfejsu";
            // 
            // lbProgramGlowny
            // 
            this.lbProgramGlowny.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbProgramGlowny.AutoSize = true;
            this.lbProgramGlowny.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lbProgramGlowny.Location = new Point(436, 564);
            this.lbProgramGlowny.Name = "lbProgramGlowny";
            this.lbProgramGlowny.Size = new Size(98, 13);
            this.lbProgramGlowny.TabIndex = 38;
            this.lbProgramGlowny.Text = "Program główny";
            // 
            // tbMAC
            // 
            this.tbMAC.CharacterCasing = CharacterCasing.Upper;
            this.tbMAC.Location = new Point(571, 123);
            this.tbMAC.Name = "tbMAC";
            this.tbMAC.Size = new Size(220, 20);
            this.tbMAC.TabIndex = 37;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(467, 126);
            this.label9.Name = "label9";
            this.label9.Size = new Size(60, 13);
            this.label9.TabIndex = 36;
            this.label9.Text = "Nowy MAC";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(467, 72);
            this.label7.Name = "label7";
            this.label7.Size = new Size(98, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Nowa homologacja";
            // 
            // cbNowaHomologacja
            // 
            this.cbNowaHomologacja.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbNowaHomologacja.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbNowaHomologacja.Enabled = false;
            this.cbNowaHomologacja.FormattingEnabled = true;
            this.cbNowaHomologacja.Location = new Point(571, 69);
            this.cbNowaHomologacja.Name = "cbNowaHomologacja";
            this.cbNowaHomologacja.Size = new Size(221, 21);
            this.cbNowaHomologacja.TabIndex = 34;
            this.cbNowaHomologacja.Enter += new EventHandler(this.cbNowaHomologacja_Enter);
            // 
            // tbNowySN
            // 
            this.tbNowySN.CharacterCasing = CharacterCasing.Upper;
            this.tbNowySN.Enabled = false;
            this.tbNowySN.Location = new Point(571, 96);
            this.tbNowySN.Name = "tbNowySN";
            this.tbNowySN.Size = new Size(220, 20);
            this.tbNowySN.TabIndex = 33;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(467, 99);
            this.label3.Name = "label3";
            this.label3.Size = new Size(52, 13);
            this.label3.TabIndex = 32;
            this.label3.Text = "Nowy SN";
            // 
            // lbDymek
            // 
            this.lbDymek.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbDymek.BackColor = Color.White;
            this.lbDymek.BorderStyle = BorderStyle.FixedSingle;
            this.lbDymek.Location = new Point(47, 183);
            this.lbDymek.Name = "lbDymek";
            this.lbDymek.Size = new Size(711, 13);
            this.lbDymek.TabIndex = 21;
            this.lbDymek.Text = "label1";
            this.lbDymek.TextAlign = ContentAlignment.MiddleCenter;
            this.lbDymek.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBox2.Controls.Add(this.cbRozpoczeta);
            this.groupBox2.Controls.Add(this.cbZakonczona);
            this.groupBox2.Location = new Point(288, 579);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(140, 66);
            this.groupBox2.TabIndex = 31;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Stan naprawy ";
            // 
            // cbRozpoczeta
            // 
            this.cbRozpoczeta.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.cbRozpoczeta.AutoSize = true;
            this.cbRozpoczeta.Location = new Point(6, 21);
            this.cbRozpoczeta.Name = "cbRozpoczeta";
            this.cbRozpoczeta.Size = new Size(127, 17);
            this.cbRozpoczeta.TabIndex = 19;
            this.cbRozpoczeta.Text = "Rozpoczęta naprawa";
            this.cbRozpoczeta.UseVisualStyleBackColor = true;
            // 
            // cbZakonczona
            // 
            this.cbZakonczona.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.cbZakonczona.AutoSize = true;
            this.cbZakonczona.Location = new Point(6, 41);
            this.cbZakonczona.Name = "cbZakonczona";
            this.cbZakonczona.Size = new Size(130, 17);
            this.cbZakonczona.TabIndex = 20;
            this.cbZakonczona.Text = "Zakończona naprawa";
            this.cbZakonczona.UseVisualStyleBackColor = true;
            this.cbZakonczona.CheckedChanged += new EventHandler(this.cbZakonczona_CheckedChanged);
            // 
            // dgKategorie
            // 
            this.dgKategorie.AllowUserToAddRows = false;
            this.dgKategorie.AllowUserToDeleteRows = false;
            this.dgKategorie.AllowUserToResizeColumns = false;
            this.dgKategorie.AllowUserToResizeRows = false;
            this.dgKategorie.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dgKategorie.BackgroundColor = Color.FromArgb(235, 255, 220);
            this.dgKategorie.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgKategorie.ColumnHeadersVisible = false;
            this.dgKategorie.Columns.AddRange(new DataGridViewColumn[] {
            this.plus,
            this.ip_kat,
            this.pid_kat1,
            this.pid_kat2,
            this.pid_kat3,
            this.minus,
            this.pid1});
            this.dgKategorie.Location = new Point(15, 149);
            this.dgKategorie.Name = "dgKategorie";
            this.dgKategorie.ReadOnly = true;
            this.dgKategorie.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.White;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgKategorie.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgKategorie.RowHeadersVisible = false;
            this.dgKategorie.Size = new Size(777, 70);
            this.dgKategorie.TabIndex = 20;
            this.dgKategorie.CellContentClick += new DataGridViewCellEventHandler(this.dgKategorie_CellContentClick);
            this.dgKategorie.CellMouseEnter += new DataGridViewCellEventHandler(this.dgKategorie_CellMouseEnter);
            this.dgKategorie.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgKategorie_RowsAdded);
            // 
            // plus
            // 
            this.plus.HeaderText = "plus";
            this.plus.Name = "plus";
            this.plus.ReadOnly = true;
            this.plus.Width = 25;
            // 
            // ip_kat
            // 
            this.ip_kat.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ip_kat.DataPropertyName = "ip_kat";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ip_kat.DefaultCellStyle = dataGridViewCellStyle4;
            this.ip_kat.HeaderText = "ip_kat";
            this.ip_kat.Name = "ip_kat";
            this.ip_kat.ReadOnly = true;
            // 
            // pid_kat1
            // 
            this.pid_kat1.DataPropertyName = "pid_kat1";
            this.pid_kat1.HeaderText = "pid_kat1";
            this.pid_kat1.Name = "pid_kat1";
            this.pid_kat1.ReadOnly = true;
            this.pid_kat1.Visible = false;
            // 
            // pid_kat2
            // 
            this.pid_kat2.DataPropertyName = "pid_kat2";
            this.pid_kat2.HeaderText = "pid_kat2";
            this.pid_kat2.Name = "pid_kat2";
            this.pid_kat2.ReadOnly = true;
            this.pid_kat2.Visible = false;
            // 
            // pid_kat3
            // 
            this.pid_kat3.DataPropertyName = "pid_kat3";
            this.pid_kat3.HeaderText = "pid_kat3";
            this.pid_kat3.Name = "pid_kat3";
            this.pid_kat3.ReadOnly = true;
            this.pid_kat3.Visible = false;
            // 
            // minus
            // 
            this.minus.HeaderText = "minus";
            this.minus.Name = "minus";
            this.minus.ReadOnly = true;
            this.minus.Resizable = DataGridViewTriState.True;
            this.minus.SortMode = DataGridViewColumnSortMode.Automatic;
            this.minus.Width = 25;
            // 
            // pid1
            // 
            this.pid1.DataPropertyName = "pid";
            this.pid1.HeaderText = "pid";
            this.pid1.Name = "pid1";
            this.pid1.ReadOnly = true;
            this.pid1.Visible = false;
            // 
            // cbKodKategori
            // 
            this.cbKodKategori.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cbKodKategori.FlatStyle = FlatStyle.Flat;
            this.cbKodKategori.FormattingEnabled = true;
            this.cbKodKategori.Location = new Point(531, 629);
            this.cbKodKategori.Name = "cbKodKategori";
            this.cbKodKategori.Size = new Size(261, 21);
            this.cbKodKategori.TabIndex = 27;
            // 
            // lbKatNaprawy
            // 
            this.lbKatNaprawy.AutoSize = true;
            this.lbKatNaprawy.Location = new Point(12, 133);
            this.lbKatNaprawy.Name = "lbKatNaprawy";
            this.lbKatNaprawy.Size = new Size(106, 13);
            this.lbKatNaprawy.TabIndex = 19;
            this.lbKatNaprawy.Text = "Kategorie uszkodzeń";
            // 
            // lbKategoria
            // 
            this.lbKategoria.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbKategoria.AutoSize = true;
            this.lbKategoria.Location = new Point(456, 636);
            this.lbKategoria.Name = "lbKategoria";
            this.lbKategoria.Size = new Size(67, 13);
            this.lbKategoria.TabIndex = 26;
            this.lbKategoria.Text = "Kod kategori";
            // 
            // lbNaprawa1
            // 
            this.lbNaprawa1.AutoSize = true;
            this.lbNaprawa1.Location = new Point(11, 222);
            this.lbNaprawa1.Name = "lbNaprawa1";
            this.lbNaprawa1.Size = new Size(71, 13);
            this.lbNaprawa1.TabIndex = 17;
            this.lbNaprawa1.Text = "Opis naprawy";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(16, 114);
            this.label2.Name = "label2";
            this.label2.Size = new Size(90, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Numery modułów";
            // 
            // lbUslugaSerwisowa
            // 
            this.lbUslugaSerwisowa.AutoSize = true;
            this.lbUslugaSerwisowa.Location = new Point(12, 22);
            this.lbUslugaSerwisowa.Name = "lbUslugaSerwisowa";
            this.lbUslugaSerwisowa.Size = new Size(94, 13);
            this.lbUslugaSerwisowa.TabIndex = 3;
            this.lbUslugaSerwisowa.Text = "Usługa serwisowa";
            // 
            // cbKodUslugiSerwisowej
            // 
            this.cbKodUslugiSerwisowej.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbKodUslugiSerwisowej.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbKodUslugiSerwisowej.FormattingEnabled = true;
            this.cbKodUslugiSerwisowej.Location = new Point(15, 40);
            this.cbKodUslugiSerwisowej.Name = "cbKodUslugiSerwisowej";
            this.cbKodUslugiSerwisowej.Size = new Size(777, 21);
            this.cbKodUslugiSerwisowej.TabIndex = 2;
            this.cbKodUslugiSerwisowej.SelectedIndexChanged += new EventHandler(this.cbKodUslugiSerwisowej_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 68);
            this.label5.Name = "label5";
            this.label5.Size = new Size(87, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Kod wymiany MF";
            // 
            // label8
            // 
            this.label8.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 624);
            this.label8.Name = "label8";
            this.label8.Size = new Size(56, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "Naprawiał";
            // 
            // tbNaprawial
            // 
            this.tbNaprawial.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tbNaprawial.Enabled = false;
            this.tbNaprawial.Location = new Point(125, 623);
            this.tbNaprawial.Name = "tbNaprawial";
            this.tbNaprawial.Size = new Size(133, 20);
            this.tbNaprawial.TabIndex = 22;
            // 
            // lbDataCzynnosci
            // 
            this.lbDataCzynnosci.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbDataCzynnosci.AutoSize = true;
            this.lbDataCzynnosci.Location = new Point(12, 598);
            this.lbDataCzynnosci.Name = "lbDataCzynnosci";
            this.lbDataCzynnosci.Size = new Size(80, 13);
            this.lbDataCzynnosci.TabIndex = 17;
            this.lbDataCzynnosci.Text = "Data czynności";
            this.lbDataCzynnosci.Visible = false;
            // 
            // cbKodWymianyMF
            // 
            this.cbKodWymianyMF.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbKodWymianyMF.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbKodWymianyMF.FormattingEnabled = true;
            this.cbKodWymianyMF.Location = new Point(15, 84);
            this.cbKodWymianyMF.Name = "cbKodWymianyMF";
            this.cbKodWymianyMF.Size = new Size(446, 21);
            this.cbKodWymianyMF.TabIndex = 7;
            this.cbKodWymianyMF.SelectedIndexChanged += new EventHandler(this.cbKodWymianyMF_SelectedIndexChanged);
            // 
            // tbNrModulu
            // 
            this.tbNrModulu.CharacterCasing = CharacterCasing.Upper;
            this.tbNrModulu.Location = new Point(179, 111);
            this.tbNrModulu.Name = "tbNrModulu";
            this.tbNrModulu.Size = new Size(94, 20);
            this.tbNrModulu.TabIndex = 9;
            // 
            // tbDataZakonczenia
            // 
            this.tbDataZakonczenia.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tbDataZakonczenia.Enabled = false;
            this.tbDataZakonczenia.Location = new Point(125, 597);
            this.tbDataZakonczenia.Name = "tbDataZakonczenia";
            this.tbDataZakonczenia.Size = new Size(133, 20);
            this.tbDataZakonczenia.TabIndex = 18;
            // 
            // tbNowyNrModulu
            // 
            this.tbNowyNrModulu.CharacterCasing = CharacterCasing.Upper;
            this.tbNowyNrModulu.Location = new Point(319, 111);
            this.tbNowyNrModulu.Name = "tbNowyNrModulu";
            this.tbNowyNrModulu.Size = new Size(90, 20);
            this.tbNowyNrModulu.TabIndex = 11;
            this.tbNowyNrModulu.Leave += new EventHandler(this.tbNowyNrModulu_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(279, 114);
            this.label6.Name = "label6";
            this.label6.Size = new Size(34, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Nowy";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(142, 114);
            this.label4.Name = "label4";
            this.label4.Size = new Size(31, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Stary";
            // 
            // tbOpisNaprawy1
            // 
            this.tbOpisNaprawy1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbOpisNaprawy1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.tbOpisNaprawy1.Location = new Point(15, 238);
            this.tbOpisNaprawy1.Multiline = true;
            this.tbOpisNaprawy1.Name = "tbOpisNaprawy1";
            this.tbOpisNaprawy1.ScrollBars = ScrollBars.Vertical;
            this.tbOpisNaprawy1.Size = new Size(777, 142);
            this.tbOpisNaprawy1.TabIndex = 13;
            // 
            // tbOpisNaprawy2
            // 
            this.tbOpisNaprawy2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbOpisNaprawy2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.tbOpisNaprawy2.Location = new Point(14, 399);
            this.tbOpisNaprawy2.Multiline = true;
            this.tbOpisNaprawy2.Name = "tbOpisNaprawy2";
            this.tbOpisNaprawy2.ScrollBars = ScrollBars.Vertical;
            this.tbOpisNaprawy2.Size = new Size(777, 155);
            this.tbOpisNaprawy2.TabIndex = 15;
            // 
            // lbNaprawa2
            // 
            this.lbNaprawa2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbNaprawa2.AutoSize = true;
            this.lbNaprawa2.Location = new Point(12, 407);
            this.lbNaprawa2.Name = "lbNaprawa2";
            this.lbNaprawa2.Size = new Size(120, 13);
            this.lbNaprawa2.TabIndex = 14;
            this.lbNaprawa2.Text = "Opis naprawy dla EKKR";
            // 
            // gbUszkodzenie
            // 
            this.gbUszkodzenie.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbUszkodzenie.Controls.Add(this.lbOpisUszkodzenia);
            this.gbUszkodzenie.Location = new Point(12, 18);
            this.gbUszkodzenie.Name = "gbUszkodzenie";
            this.gbUszkodzenie.Size = new Size(1208, 59);
            this.gbUszkodzenie.TabIndex = 29;
            this.gbUszkodzenie.TabStop = false;
            this.gbUszkodzenie.Text = " Opis uszkodzenia  z dokumentu ZN ";
            // 
            // lbOpisUszkodzenia
            // 
            this.lbOpisUszkodzenia.Dock = DockStyle.Fill;
            this.lbOpisUszkodzenia.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.lbOpisUszkodzenia.Location = new Point(3, 16);
            this.lbOpisUszkodzenia.Multiline = true;
            this.lbOpisUszkodzenia.Name = "lbOpisUszkodzenia";
            this.lbOpisUszkodzenia.ReadOnly = true;
            this.lbOpisUszkodzenia.ScrollBars = ScrollBars.Vertical;
            this.lbOpisUszkodzenia.Size = new Size(1202, 40);
            this.lbOpisUszkodzenia.TabIndex = 28;
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btZapisz.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            this.btZapisz.FlatStyle = FlatStyle.Flat;
            this.btZapisz.Location = new Point(1139, 711);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new Size(77, 23);
            this.btZapisz.TabIndex = 24;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Wlaczony = true;
            this.btZapisz.Click += new EventHandler(this.btZapisz_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btAnuluj.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            this.btAnuluj.FlatStyle = FlatStyle.Flat;
            this.btAnuluj.Location = new Point(1043, 711);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new Size(77, 23);
            this.btAnuluj.TabIndex = 23;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new EventHandler(this.btAnuluj_Click);
            // 
            // Naprawa
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(1232, 739);
            this.Controls.Add(this.gbCzesci);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbUszkodzenie);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimumSize = new Size(1013, 550);
            this.Name = "Naprawa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Naprawa";
            this.FormClosing += new FormClosingEventHandler(this.Naprawa_FormClosing);
            this.Load += new EventHandler(this.Naprawa_Load);
            this.gbCzesci.ResumeLayout(false);
            this.gbCzesci.PerformLayout();
            ((ISupportInitialize)(this.dgCzesci)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.dgKategorie)).EndInit();
            this.gbUszkodzenie.ResumeLayout(false);
            this.gbUszkodzenie.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private IContainer components = null;
        private ComboBox cbKodUslugiSerwisowej;
        private Label label4;
        private Label label5;
        private ComboBox cbKodWymianyMF;
        private TextBox tbNrModulu;
        private TextBox tbNowyNrModulu;
        private Label label6;
        private TextBox tbOpisNaprawy1;
        private TextBox tbOpisNaprawy2;
        private Label lbNaprawa2;
        private Label lbDataCzynnosci;
        private DateTimePicker tbDataZakonczenia;
        private CheckBox cbRozpoczeta;
        private CheckBox cbZakonczona;
        private Label label8;
        private TextBox tbNaprawial;
        private myButton btAnuluj;
        private myButton btZapisz;
        private Label lbKategoria;
        private ComboBox cbKodKategori;
        private TextBox lbOpisUszkodzenia;
        private GroupBox gbUszkodzenie;
        private GroupBox groupBox1;
        private Label label2;
        private Label lbUslugaSerwisowa;
        private Label lbNaprawa1;
        private GroupBox groupBox2;
        private GroupBox gbCzesci;
        private AutoCompleteTextbox tbCzesc;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can reach the parts grid.
        /// </summary>
        public myGrid dgCzesci;
        private myButton btDodaj;
        private myButton btUsun;
        private Label lbKatNaprawy;
        /// <summary>
        /// Holds one category per row plus a trailing blank row used to add the next one.
        /// </summary>
        private DataGridView dgKategorie;
        private DataGridViewImageColumn plus;
        private DataGridViewTextBoxColumn ip_kat;
        private DataGridViewTextBoxColumn pid_kat1;
        private DataGridViewTextBoxColumn pid_kat2;
        private DataGridViewTextBoxColumn pid_kat3;
        private DataGridViewImageColumn minus;
        private DataGridViewTextBoxColumn pid1;
        private Label lbDymek;
        private System.Windows.Forms.Timer timer1;
        private CheckBox cbFraza;
        private Label label1;
        private DataGridViewTextBoxColumn clNazwa;
        private DataGridViewTextBoxColumn ilosc;
        private DataGridViewTextBoxColumn cena;
        private DataGridViewTextBoxColumn cena_po_rabat;
        private DataGridViewTextBoxColumn rabat;
        private DataGridViewTextBoxColumn pid_pr_poz;
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn typ;
        private DataGridViewTextBoxColumn waga;
        private DataGridViewTextBoxColumn pid_prna_poz;
        private DataGridViewTextBoxColumn stempel;
        private DataGridViewTextBoxColumn index;
        private TextBox tbNowySN;
        private Label label3;
        private Label label7;
        private ComboBox cbNowaHomologacja;
        private TextBox tbMAC;
        private Label label9;
        private TextBox tbInterfejsStaraWersja;
        private TextBox tbInterfejsNowaWersja;
        private TextBox tbGlownyNowaWersja;
        private Label lbNowaWersja2;
        private Label lbStaraWersja2;
        private TextBox tbGlownyStaraWersja;
        private Label lbNowaWersja1;
        private Label lbStaraWersja1;
        private Label lbProgramInterfejsu;
        private Label lbProgramGlowny;
    }
}
