/*
 * Drives the application's start-up and administration screens end to end inside Ui.Run, against
 * live databases. Helpers create throwaway isz users with unique logins and chosen permissions,
 * click ribbon buttons, and fetch the form that opened among the main window's tab pages. Expected
 * message-box answers are registered with Ui.Answer or Ui.When before the action that raises the
 * box. Login state and the database connection live in static members of MainForm and uzytkownicy,
 * so each test that logs in ends with Quit, which restores that shared state for the tests after
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using servis;
using servis.classes;
using Xunit;
using static Serwis.Tests.Ui;

namespace Serwis.Tests
{
    /// <summary>Start-up and Administracja: login, password, permissions, configuration, Access import, price list, calculator.</summary>
    public class AdminTests
    {
        /// <summary>
        /// Eight hex characters from a new GUID, used as a suffix so repeated runs never collide on
        /// logins, addresses or price-list names.
        /// </summary>
        static string G() { return Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>
        /// Runs one scalar query on its own connection to the isz database, independent of
        /// MainForm.db; the finally closes that connection even when the query throws.
        /// </summary>
        static object Isz(string sql)
        {
            var isz = new Database();
            isz.OpenDB(Database.GetConnectionStr("isz"));
            try { return isz.GetValueSQL(sql); } finally { isz.CloseConnectionDB(); }
        }

        /// <summary>A new isz user granted the given serwis_* semafory; returns its idu.</summary>
        static int User(string login, string haslo, bool aktywny, params string[] uprawnienia)
        {
            // The new idu is computed inside the same INSERT as MAX(idu)+1 (1 on an empty table)
            // and read back through RETURNING. The bool is interpolated as True or False, and the
            // password is hashed by the database's md5 function, so the stored hash matches
            // whatever the login form checks against.
            int idu = Convert.ToInt32(Isz($"INSERT INTO uzytkownicy (idu, login, email, id_serwisu, aktywny, haslo) SELECT COALESCE(MAX(idu), 0) + 1, '{login}', '', 1, {aktywny}, md5('{haslo}') FROM uzytkownicy RETURNING idu"));
            // Each permission name becomes one uprawnienia row, linked to the smallest idk whose
            // semafor carries that identyfikator.
            foreach (var u in uprawnienia)
                Isz($"INSERT INTO uprawnienia (idu, idk) SELECT {idu}, MIN(idk) FROM powiazania, semafory WHERE powiazania.ids = semafory.ids AND identyfikator = '{u}'");
            return idu;
        }

        /// <summary>Closes the main window answering Yes, and puts back what the session changed.</summary>
        static void Quit(MainForm m)
        {
            // A window the test already closed is not closed again; otherwise the queued Yes
            // answers the quit question that closing raises.
            if (!m.IsDisposed)
            {
                Ui.Answer(DialogResult.Yes);
                m.Close();
                Ui.Pump(200);
            }
            // The reset runs even when the window was already disposed: reopen the default
            // connection, restore admin mode with TK and super-admin off, and make idu 1 the
            // current user again.
            MainForm.db.OpenDB();
            MainForm.admin = true;
            MainForm.IsTkMode = MainForm.IsSuperAdmin = false;
            uzytkownicy.idu = 1;
            uzytkownicy.GetCurrentUzytkownik();
        }

        /// <summary>
        /// The 200 ms pump lets the click's handlers finish and the new tab page appear before the
        /// test looks for it.
        /// </summary>
        static void Ribbon(MainForm m, string button) { Ui.Field<RibbonButton>(m, button).PerformClick(); Ui.Pump(200); }

        static T Tab<T>() where T : Form
        {
            // Takes the last live form of type T across all tab pages, so reopening a screen
            // returns the new instance rather than an earlier disposed one. Last throws when none
            // is open.
            return MainForm.Instance.tcMain.TabPages.Cast<TabPage>().SelectMany(t => t.Controls.OfType<T>()).Last(f => !f.IsDisposed);
        }

        static void Set(Form f, string field, string text) { Ui.Field<TextBox>(f, field).Text = text; }

        /// <summary>Every cell of every grid on the form, one text.</summary>
        static string Cells(Control c)
        {
            var sb = new StringBuilder();
            if (c is DataGridView g)
                foreach (DataGridViewRow r in g.Rows) foreach (DataGridViewCell x in r.Cells) sb.Append(x.Value).Append('|');
            // Recurses into child controls, so grids nested in panels or tab pages are included.
            foreach (Control k in c.Controls) sb.Append(Cells(k));
            return sb.ToString();
        }

        [Fact]
        public void InactiveUserIsRefusedCancelAsksToQuitAndNoKeepsTheWindow()
        {
            Ui.Run(() =>
            {
                string login = "n" + G();
                // The user is created inactive, so the login must be refused even though it holds
                // a serwis permission.
                User(login, "h", false, "serwis_pzwz");
                // idu is cleared so no user is logged in while the main window starts.
                uzytkownicy.idu = 0;
                string refused = null, question = null;
                MainForm m = null;
                bool kept = false;
                Ui.When("Logowanie", f =>
                {
                    // Both answers are registered before the click that triggers them: OK captures
                    // the refusal text from LogIn, and No answers the quit question raised by
                    // Anuluj.
                    Ui.Answer(DialogResult.OK, t => refused = t);
                    LogIn(f, login, "h");
                    Ui.Answer(DialogResult.No, t =>
                    {
                        question = t;
                        // The window stays and asks for the login again; Anuluj and Yes then end it.
                        Ui.When("Logowanie", g => { kept = !m.IsDisposed && m.Visible; Ui.Click(g, "btAnuluj"); Ui.Answer(DialogResult.Yes); });
                    });
                    Ui.Click(f, "btAnuluj");
                });
                m = new MainForm();
                m.Show();
                Ui.Pump(3000);
                Assert.Equal("Użytkownik jest nieaktywny lub nie ma uprawnień do serwisu", refused);
                Assert.Equal("Czy chcesz zakończyć program?", question);
                // After the refusal idu must still be 0, meaning the inactive user never became
                // the current user.
                Assert.Equal(0, uzytkownicy.idu);
                Assert.True(kept);
                Assert.True(m.IsDisposed);
            });
        }

        [Fact]
        public void ZmienHasloRefusesWrongOldAndDifferentNewThenTheNewOneLogsIn()
        {
            Ui.Run(() =>
            {
                string login = "h" + G();
                int idu = User(login, "stare", true, "serwis_pzwz");
                var m = Login(login, "stare");
                Assert.Equal(idu, uzytkownicy.idu);
                Ribbon(m, "btZmienHaslo");
                var f = Tab<ZmienHaslo>();
                var said = new List<string>();
                // Three attempts in order: wrong old password, new passwords that differ, then a
                // valid change. Only the last one closes the form.
                foreach (var p in new[] { new[] { "zle", "nowe1", "nowe1" }, new[] { "stare", "nowe1", "nowe2" }, new[] { "stare", "nowe1", "nowe1" } })
                {
                    Set(f, "tbStare", p[0]); Set(f, "tbNowe", p[1]); Set(f, "tbPowtorz", p[2]);
                    Ui.Answer(DialogResult.OK, t => said.Add(t));
                    Ui.Click(f, "btZapisz");
                }
                Assert.Equal(new[] { "Błędne stare hasło", "Nowe hasła są różne", "Hasło zostało zmienione" }, said);
                // The form disposes itself only after a successful change, so the first two
                // attempts reuse the same form.
                Assert.True(f.IsDisposed);
                Quit(m);

                m = Login(login, "nowe1");
                Assert.Equal(idu, uzytkownicy.idu);
                Quit(m);
            });
        }

        [Fact]
        public void NadawanieUprawnienGivesTheBranchAndExactlyTheGrantedRibbon()
        {
            Ui.Run(() =>
            {
                string login = "p" + G();
                // Starting with serwis_admin lets the test confirm that the permission editor
                // shows existing grants checked before it replaces them.
                int idu = User(login, "h", true, "serwis_admin");
                var m = Login("serwis", "serwis");
                Ribbon(m, "btNadawanieSerwisu");
                var f = Tab<NadawanieSerwisu>();
                Ui.Field<ComboBox>(f, "cbUzytkownik").SelectedValue = idu;
                Ui.Field<ComboBox>(f, "cbSerwis").SelectedValue = 4;
                var clb = Ui.Field<CheckedListBox>(f, "clbUprawnienia");
                Assert.True(clb.GetItemChecked(clb.FindStringExact("serwis_admin")));
                // Every item is set explicitly, so serwis_admin is unchecked and only serwis_pzwz
                // and serwis_naprawa remain granted.
                for (int i = 0; i < clb.Items.Count; i++)
                    clb.SetItemChecked(i, new[] { "serwis_pzwz", "serwis_naprawa" }.Contains(clb.GetItemText(clb.Items[i])));
                string said = null;
                Ui.Answer(DialogResult.OK, t => said = t);
                Ui.Click(f, "btZapisz");
                Assert.Equal("Zapisano", said);
                Quit(m);

                m = Login(login, "h");
                Assert.Equal(idu, uzytkownicy.idu);
                Assert.Equal(4, uzytkownicy.UserInfo.id_serwisu);
                // The granted permissions show the document tab and the PR and PZ browsers;
                // dictionaries and permission management stay hidden, and the user is neither
                // admin nor TK.
                Assert.True(Ui.Field<RibbonTab>(m, "pgDok").Visible);
                Assert.True(Ui.Field<RibbonButton>(m, "btPrzegladPR").Visible);
                Assert.True(Ui.Field<RibbonButton>(m, "btPrzegladPZ").Visible);
                Assert.False(Ui.Field<RibbonTab>(m, "pgSlowniki").Visible);
                Assert.False(Ui.Field<RibbonButton>(m, "btNadawanieSerwisu").Visible);
                Assert.False(MainForm.admin || MainForm.IsTkMode);
                // Documents are numbered within the branch.
                int nr = 900 + new Random().Next(90);
                // The nr lies in 900–989, and the id is MAX(id)+1 computed in the statement. The
                // row is dated today and belongs to branch 4.
                MainForm.db.SQLCmd($"INSERT INTO pz (id, nr, data, id_klienta, id_serwisu) VALUES ((SELECT COALESCE(MAX(id), 0) + 1 FROM pz), {nr}, CURRENT_DATE, 0, 4)");
                // For example, if branch 4's highest number this year is 950, GetNextDocNumber
                // must return 951. Numbers from other branches or earlier years do not count.
                int max = Convert.ToInt32(MainForm.db.GetValueSQL($"SELECT MAX(nr) FROM pz WHERE id_serwisu = 4 AND data >= '{DateTime.Today.Year}-01-01'"));
                Assert.Equal(max + 1, new GoodsReceipt().GetNextDocNumber(0));
                Quit(m);
            });
        }

        [Fact]
        public void KonfigSavesTheUsersRowOnFirstSaveReloadsItAndTestSendsAMail()
        {
            Ui.Run(() =>
            {
                // admin1 is one of the logins the code lets edit the shared mail settings.
                int idu = Convert.ToInt32(Isz("SELECT idu FROM uzytkownicy WHERE login = 'admin1'") ?? User("admin1", "a", true, "serwis_pzwz"));
                MainForm.db.OpenDB();
                // Removing the user's konfig row makes the first save insert it rather than update
                // it.
                MainForm.db.SQLCmd("DELETE FROM konfig WHERE idu = " + idu);
                // The shared password in the idu 0 row is kept so it can be written back after the
                // save changes it.
                string passw = MainForm.db.GetValueSQL("SELECT email_passw FROM konfig WHERE idu = 0").ToString();
                var m = Login("admin1", "a");
                Ribbon(m, "btKonfig");
                var f = Tab<konfig>();
                Assert.True(Ui.Field<GroupBox>(f, "gbPoczta").Enabled);
                var cb = Ui.Field<ComboBox>(f, "cbDrukarki");
                Assert.Contains("PDF", cb.Items.Cast<string>());
                cb.SelectedIndex = cb.FindStringExact("PDF");
                Set(f, "tbMarginesKK", "5"); Set(f, "tbMarginesGorny", "3");
                Set(f, "tbSapID", "SAPŁ"); Set(f, "tbSapUser", "sapuser"); Set(f, "tbTekst", "Treść żółta"); Set(f, "tbStopka", "Stopka");
                string g = G();
                Set(f, "tbPassw", "p" + g);
                Ui.Click(f, "btZapisz");
                var row = MainForm.db.GetDTFromDB("SELECT * FROM konfig WHERE idu = " + idu).Rows[0];
                Assert.Equal("PDF|5|3|SAPŁ|Treść żółta", $"{row["nazwa_drukarki"]}|{row["margines"]}|{row["margines_gorny"]}|{row["sap_sysname"]}|{row["email_tekst"]}");
                // The password entered by this user lands in the idu 0 row, which is the shared
                // mail setting, not the user's own row.
                Assert.Equal("p" + g, MainForm.db.GetValueSQL("SELECT email_passw FROM konfig WHERE idu = 0"));
                // The original password goes back through a parameter, so quotes or other
                // characters in it need no escaping.
                var c = MainForm.db.GetCommand("UPDATE konfig SET email_passw = @p WHERE idu = 0");
                c.Parameters.AddWithValue("p", passw);
                c.ExecuteNonQuery();

                Ribbon(m, "btKonfig");
                f = Tab<konfig>();
                Assert.Equal("PDF", Ui.Field<ComboBox>(f, "cbDrukarki").Text);
                Assert.Equal("5", Ui.Field<TextBox>(f, "tbMarginesKK").Text);
                Assert.Equal("Treść żółta", Ui.Field<TextBox>(f, "tbTekst").Text);
                string to = "t" + g + "@serwis.example";
                Set(f, "tbTest", to);
                // The start time is set one second early so a mail file whose timestamp is coarser
                // than the clock still passes the >= filter.
                var start = DateTime.Now.AddSeconds(-1);
                // The designer hides Test (and its address box): its handler is what the button runs.
                f.GetType().GetMethod("button1_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(f, new object[] { null, null });
                string mail = null;
                // Polls up to 50 times at 100 ms, roughly five seconds, for a .eml file written
                // since start that contains this run's unique address.
                for (int i = 0; i < 50 && mail == null; i++)
                {
                    Ui.Pump(100);
                    mail = Directory.GetFiles("/var/tmp/serwis-mail", "*.eml").Where(p => File.GetLastWriteTime(p) >= start)
                        .Select(File.ReadAllText).FirstOrDefault(t => t.Contains(to));
                }
                Assert.NotNull(mail);
                Assert.Contains("Subject: ZN - zmiana statusu", mail);
                Assert.Contains("Test poczty", Body(mail));
                f.Close();
                Quit(m);
            });
        }

        /// <summary>The text of a stored message, its base64 body decoded when it is so encoded.</summary>
        static string Body(string eml)
        {
            // The body starts at the first blank line. A CRLF pair is preferred, and a bare LF
            // pair is used only when no CRLF pair exists.
            int i = eml.IndexOf("\r\n\r\n") < 0 ? eml.IndexOf("\n\n") : eml.IndexOf("\r\n\r\n");
            string body = eml.Substring(i).Trim();
            if (!eml.Contains("Content-Transfer-Encoding: base64")) return body;
            // Encoded bodies are wrapped across lines, so all line breaks are removed before
            // base64 decoding, and the bytes are read as UTF-8.
            return Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r", "").Replace("\n", "")));
        }

        [Fact]
        public void AccessImportReplacesOrAppendsAndTheRowsAreListed()
        {
            Ui.Run(() =>
            {
                string[] files = { "towary.txt", "dealer.txt", "pz.txt", "pozPz.txt", "wz.txt", "pozWz.txt", "pr.txt", "pozPr.txt" };
                // The fixtures are copied from the source tree's access folder into the working
                // directory, overwriting leftovers from earlier runs.
                foreach (var n in files) File.Copy(Path.Combine("..", "..", "..", "access", n), n, true);
                var m = Login("serwis", "serwis");
                // The import empties whole tables: it runs on the test database (as the program's -t -t -t does).
                MainForm.db.CloseConnectionDB();
                MainForm.db.OpenDB(Database.GetConnectionStr("serwis_test"));
                try
                {
                    var db = MainForm.db;
                    // A client the fixtures do not contain; replace mode must remove it, which
                    // proves the tables were emptied.
                    db.SQLCmd("INSERT INTO klienci (id, nazwa) VALUES (999999, 'Stary klient')");
                    Import(m, false);
                    Assert.Equal(0, Convert.ToInt32(db.GetValueSQL("SELECT COUNT(*) FROM klienci WHERE id = 999999")));
                    // Counts in the order of Counts(): 3 clients, 2 products, 2 PZ with 2 lines,
                    // then one WZ, WZ line, PR and PR line.
                    Assert.Equal("3|2|2|2|1|1|1|1", Counts());
                    Assert.Equal("Sklep Źródło Access", db.GetValueSQL("SELECT nazwa FROM klienci WHERE id = 2"));
                    string log = File.ReadAllText(Path.Combine(Application.StartupPath, "import.log"));
                    Assert.Contains("PZ: 103/", log);
                    Assert.Contains("zła data", log);

                    // One client and one PZ are removed so that append mode has missing rows to
                    // restore; the counts must return to exactly the same totals.
                    db.SQLCmd("DELETE FROM klienci WHERE id = 3; DELETE FROM pz WHERE id = 2");
                    Import(m, true);
                    Assert.Equal("3|2|2|2|1|1|1|1", Counts());
                    Assert.Equal("Hurt Ćma Access", db.GetValueSQL("SELECT nazwa FROM klienci WHERE id = 3"));

                    Ribbon(m, "btWyroby");
                    Assert.Contains("Kasa Żółta Access", Cells(Tab<Wyroby>()));
                    Ribbon(m, "btKlienci");
                    Assert.Contains("Firma Gęś Access", Cells(Tab<Klienci>()));
                    foreach (var b in new[] { "btPrzegladPZ", "btPrzegladWZ", "btPrzegladPR" })
                    {
                        Ribbon(m, b);
                        var p = Tab<Przeglad>();
                        // The browser's start date is moved back so the range covers the fixture
                        // documents' dates.
                        Ui.Field<DateTimePicker>(p, "dtp1").Value = new DateTime(2024, 1, 1);
                        Ui.Pump(100);
                        Assert.Contains("Firma Gęś Access", Cells(p));
                    }
                }
                finally
                {
                    // The copied fixtures and the import log are removed and Quit reopens the
                    // default connection, even when an assertion failed.
                    foreach (var n in files.Concat(new[] { Path.Combine(Application.StartupPath, "import.log") })) File.Delete(n);
                    Quit(m);
                }
            });
        }

        static string Counts()
        {
            // One count per table, joined with | in a fixed order, so a single string comparison
            // checks all eight tables.
            return string.Join("|", new[] { "klienci", "wyroby", "pz", "pz_poz", "wz", "wz_poz", "pr", "pr_poz" }.Select(t => MainForm.db.GetValueSQL("SELECT COUNT(*) FROM " + t).ToString()));
        }

        /// <summary>Runs Access with the second answer given (Yes appends); checks the progress window counted to the last step.</summary>
        static void Import(MainForm m, bool dopisac)
        {
            var said = new List<string>();
            // First Yes confirms the import; the second answer chooses append (Yes) or replace
            // (No); OK closes the final report. Any further box also gets OK.
            var answers = new Queue<DialogResult>(new[] { DialogResult.Yes, dopisac ? DialogResult.Yes : DialogResult.No, DialogResult.OK });
            var seen = new HashSet<Form>();
            int steps = 0;
            // A WinForms timer ticks on the UI thread, so it keeps running inside the modal loops
            // that the import's message boxes and progress window start.
            var t = new Timer { Interval = 20 };
            t.Tick += (s, e) =>
            {
                var p = Application.OpenForms.OfType<progress>().FirstOrDefault();
                // The title handler is hooked once per progress window and records the bar's value
                // at each title change, leaving steps at the value of the last change.
                if (p != null && !seen.Contains(p))
                {
                    seen.Add(p);
                    p.lbTitle.TextChanged += (a, b) => steps = p.pb.Value;
                }
                // Message boxes one after another, each answered once.
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm" && x.Visible && !seen.Contains(x));
                if (f == null) return;
                seen.Add(f);
                said.Add(Ui.Field<string>(f, "msgbox_text"));
                f.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                f.Close();
            };
            t.Start();
            Ribbon(m, "btAccess");
            t.Dispose();
            // The first two texts are the questions; only the final report must remain, meaning no
            // error box appeared.
            Assert.Equal("Import z bazy Access OK", string.Join(" / ", said.Skip(2)));
            // The last title change happened with the bar at 8, so all eight import steps ran.
            Assert.Equal(8, steps);
        }

        [Fact]
        public void EksportCennikaWritesCennikTxtAndImportIsOff()
        {
            Ui.Run(() =>
            {
                string nazwa = "Część " + G();
                var m = Login("serwis", "serwis");
                MainForm.db.SQLCmd($"INSERT INTO cennik (nazwa, cena) VALUES ('{nazwa}', 12.5)");
                var said = new List<string>();
                // One answer is registered before each click because each click raises its own
                // box.
                Ui.Answer(DialogResult.OK, t => said.Add(t));
                Ribbon(m, "btExportCennik");
                Ui.Answer(DialogResult.OK, t => said.Add(t));
                Ribbon(m, "btCennikImp");
                Assert.Equal(new[] { "Zapisano w cennik.txt", "Wyłączone to" }, said);
                var lines = File.ReadAllLines("cennik.txt");
                Assert.StartsWith("nazwa;cena;", lines[0]);
                // The price is written with a decimal comma, so 12.5 appears as 12,5 followed by a
                // separator.
                Assert.Contains(lines, l => l.StartsWith(nazwa + ";12,5;"));
                File.Delete("cennik.txt");
                Quit(m);
            });
        }

        [Fact]
        public void KalkulatorGivesTheEan13CheckDigitAndPadsShortInput()
        {
            Ui.Run(() =>
            {
                var m = Login("serwis", "serwis");
                var got = new List<string>();
                Ui.When("Kalkulator", f =>
                {
                    // 400638133393 gets check digit 1: odd positions 4+0+3+1+3+9=20, even
                    // positions (0+6+8+3+3+3)×3=69, total 89, and (10−9)%10=1. 12345 is padded to
                    // 000000012345, whose total 6+27=33 gives 7.
                    foreach (var kod in new[] { "400638133393", "12345" })
                    {
                        Set(f, "textBox1", kod);
                        Ui.Click(f, "button1");
                        // The input box is read back after the click, so the expected strings show
                        // both the padded input and the appended digit.
                        got.Add(Ui.Field<TextBox>(f, "textBox1").Text + Ui.Field<TextBox>(f, "textBox2").Text);
                    }
                    f.Close();
                });
                Ribbon(m, "btKalkulator");
                Assert.Equal(new[] { "4006381333931", "0000000123457" }, got);
                Quit(m);
            });
        }
    }
}
