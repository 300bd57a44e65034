/*
 * Drives the TK-mode screens end to end on the shared UI thread. Each test logs in through the
 * main window, seeds rows carrying random codes, serials and name marks, works the forms through
 * their private fields and handlers, and checks the resulting database rows, grids, message texts,
 * exported workbook or printed PDF text. Seeding goes to the main database through MainForm.db,
 * and to the nj_pg and produkcja databases through short-lived connections. Session must come
 * first in every body, since the forms and the Int and Str helpers rely on the logged-in main
 * window. Dispose closes that session and restores the static mode flags.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OfficeOpenXml;
using servis;
using servis.classes;
using Xunit;
using static Serwis.Tests.Ui;

namespace Serwis.Tests
{
    /// <summary>TK mode (user adam: serwis_tk without serwis_admin), configuration cards, nameplate, batteries, F4-F8 search.</summary>
    public class TkTests : IDisposable
    {
        /// <summary>
        /// Set by Session and cleared by Dispose after the window is closed; it is static because
        /// Session is static.
        /// </summary>
        static MainForm main;
        /// <summary>
        /// One generator for every random code, serial and mark the tests seed.
        /// </summary>
        static readonly Random rnd = new Random();

        /// <summary>Logs in as adam through the shown main window; Uprawnienia turns TK mode on.</summary>
        static void Session()
        {
            // Login pumps messages until a user id is set and the login dialog is gone, so the
            // permissions are in place before IsTkMode is read.
            main = Login("adam");
            Assert.True(MainForm.IsTkMode);
        }

        /// <summary>
        /// xUnit calls this after each test. The teardown is queued on the UI thread because Quit
        /// closes forms and pumps messages. Resetting IsTkMode to false and admin to true keeps the
        /// next test from inheriting the TK flags.
        /// </summary>
        public void Dispose()
        {
            Ui.Run(() =>
            {
                // Quit answers the exit question itself.
                Quit(main);
                main = null;
                MainForm.IsTkMode = false;
                MainForm.admin = true;
            });
        }

        /// <summary>
        /// Int and Str convert the single value a query returns, for example the pid from an INSERT
        /// ... RETURNING pid.
        /// </summary>
        static int Int(string sql) { return Convert.ToInt32(MainForm.db.GetValueSQL(sql)); }
        static string Str(string sql) { return Convert.ToString(MainForm.db.GetValueSQL(sql)); }
        /// <summary>
        /// Gives a six-digit mark from 100000 to 999999, put into names so that filters find only
        /// this run's rows.
        /// </summary>
        static string G() { return rnd.Next(100000, 1000000).ToString(); }

        /// <summary>
        /// Runs a scalar query on nj_pg over a connection of its own, closed in finally even when
        /// the query throws.
        /// </summary>
        static object Nj(string sql)
        {
            var d = new Database();
            d.OpenDB(Database.GetConnectionStr("nj_pg"));
            try { return d.GetValueSQL(sql); } finally { d.CloseConnectionDB(); }
        }
        /// <summary>
        /// Builds a 12-digit serial: 7, then five digits from 10000 to 99998, then six from 100000
        /// to 999998. For example, 7 + 12345 + 678901 gives 712345678901.
        /// </summary>
        static string Sn() { return "7" + rnd.Next(10000, 99999) + rnd.Next(100000, 999999); }


        /// <summary>A PR position of a product with one repair (finished today, no DK code) in category kat1; returns the repair pid.</summary>
        static int Naprawa(string nazwa, int kod, int kat1, int zakonczona = 1)
        {
            // The serial is the code followed by 0001, so code 12345 gives 123450001.
            int poz = Int($"INSERT INTO pr_poz (nazwa, sn, ilosc, kod_wyrobu) VALUES ('{nazwa}', '{kod}0001', 1, {kod}) RETURNING pid");
            // Makes id equal to pid, the same step the other seeding here takes for pr, wz and
            // klienci rows.
            MainForm.db.SQLCmd($"UPDATE pr_poz SET id = pid WHERE pid = {poz}");
            // The repair is started and finished now, unless zakonczona is 0. It has no
            // pid_kategori yet; that is the DK code the grid later saves.
            int n = Int($"INSERT INTO pr_naprawy (pid_pr_poz, pid_naprawy, zakonczona, rozpoczeta, data_zakonczenia, opis_uszkodzenia, opis_naprawy2, login) VALUES ({poz}, 3, {zakonczona}, 1, now(), 'usterka', 'naprawa', 'adam') RETURNING pid");
            // The DK test passes 0 for the printer repair, so that repair sits in no seeded
            // category.
            MainForm.db.SQLCmd($"INSERT INTO naprawy_kategorie (pid_naprawy, pid_kat1) VALUES ({n}, {kat1})");
            return n;
        }

        [Fact]
        public void NaprawyDkFiltersSavesTheDkCodeAndEditsTheCategoriesOfARepair()
        {
            Ui.Run(() =>
            {
                Session();
                string g = G();
                // kod runs from 10000 to 99998, so kod + 1 is still five digits. lp runs from 1000
                // to 9998.
                int kod = 10000 + rnd.Next(89999), lp = 1000 + rnd.Next(8999);
                MainForm.db.SQLCmd($"INSERT INTO wyroby (nazwa, kod_wyr) VALUES ('TK{g} Kasa', {kod})");
                // A kasy row whose maska is the name prefix followed by %; both categories are
                // tied to it through kody_kategorie.
                int kasa = Int($"INSERT INTO kasy (nazwa, maska) VALUES ('TK{g}', 'TK{g}%') RETURNING pid");
                // k1 is a root category (parent 0) with the random lp, and k2 is its child. The
                // tree filter below types this lp.
                int k1 = Int($"INSERT INTO kat_napraw (nazwa, pid_rodzica, lp) VALUES ('Zasilanie {g}', 0, {lp}) RETURNING pid");
                int k2 = Int($"INSERT INTO kat_napraw (nazwa, pid_rodzica, lp) VALUES ('Zasilacz {g}', {k1}, 1) RETURNING pid");
                MainForm.db.SQLCmd($"INSERT INTO kody_kategorie (pid_kategori, pid_kasy) VALUES ({k1}, {kasa}), ({k2}, {kasa})");
                // A DK code in kategorie, given to n1 later through the grid combo.
                int dk = Int($"INSERT INTO kategorie (nazwa) VALUES ('DK{g}') RETURNING pid");
                // Three repairs share the TK{g} prefix, yet the name filter expects only 2 rows.
                // The third differs from n1 only in being unfinished.
                int n1 = Naprawa($"TK{g} Kasa", kod, k1);
                int n2 = Naprawa($"TK{g} Drukarka", kod + 1, 0);
                Naprawa($"TK{g} Kasa", kod, k1, 0);

                var f = new NaprawyTK();
                system.NewTab(f, "Naprawy DK");
                // Pumping lets the new tab load its list before the filters are set.
                Ui.Pump(300);
                var bs = Ui.Field<BindingSource>(f, "bsNaprawy");
                var dg = Ui.Field<DataGridView>(f, "dgNaprawy");
                // Setting the text alone filters the list; no button is clicked before the count
                // is read.
                Ui.Field<TextBox>(f, "tbNazwa").Text = "TK" + g;
                Assert.Equal(2, bs.Count);

                // product codes chosen in WybierzKodyTK
                Ui.When("WybierzKodyTK", w =>
                {
                    var k = Ui.Field<DataGridView>(w, "dgKodyWyrobów");
                    // The picker shows codes padded to five digits, so the row is matched with kod
                    // formatted as 00000.
                    Ui.Tick(k, k.Rows.Cast<DataGridViewRow>().First(r => r.Cells["kod"].Value.ToString() == kod.ToString("00000")).Index, "cb");
                    Ui.Click(w, "btOk");
                });
                // btKody opens the picker modally. The When handler above acts inside that modal
                // loop, so the lines after the click already see the filtered list.
                Ui.Click(f, "btKody");
                Assert.Equal(1, bs.Count);
                Assert.Equal(n1, (int)((DataRowView)bs[0])["pid"]);
                Ui.Click(f, "btCzysc");

                // the category tree, typed as its lp path
                Ui.Field<TextBox>(f, "tbDrzewo").Text = $"({lp})";
                // The path is the root's lp in parentheses; for example, lp 1234 gives (1234).
                // With the name text still set, one row must remain.
                Ui.Click(f, "btCzysc3");
                Assert.Equal(1, bs.Count);

                // Edytuj: category mode with the product code, so "+" offers its categories (the repair has no DK code yet)
                Ui.When("Naprawa", w =>
                {
                    // snWyrob holds the product code, not a serial. The editor is expected to open
                    // the repair as not closed (zak false).
                    Assert.Equal(kod, Ui.Field<PRNaprawy>(w, "f").snWyrob);
                    Assert.False(Ui.Field<bool>(w, "zak"));
                    var menu = new ContextMenu();
                    // The menu for the code must hold one root item whose first subitem is the
                    // child k2. The click handler is empty because the pick is made through
                    // ClickNaMenu below.
                    Ui.Field<naprawy.Kategorie>(w, "nk").FillMenus(menu.MenuItems, 0, (s, e) => { }, kod);
                    Assert.Equal("Zasilacz " + g, menu.MenuItems.Cast<MenuItem>().Single().MenuItems[0].Text);
                    var kat = Ui.Field<DataGridView>(w, "dgKategorie");
                    // The last category row is made current; the check after saving expects k2
                    // alongside k1 in a single naprawy_kategorie row.
                    kat.CurrentCell = kat["ip_kat", kat.RowCount - 1];
                    Call(w, "ClickNaMenu", new MenuItem { Tag = k2 }, EventArgs.Empty);
                    Ui.Field<TextBox>(w, "tbGlownyStaraWersja").Text = "1.0" + g;
                    Ui.Click(w, "btZapisz");
                });
                Ui.Click(f, "btEdytuj");
                Assert.Equal("1.0" + g, Str($"SELECT program_glowny_s_w FROM pr_naprawy WHERE pid = {n1}"));
                Assert.Equal(1, Int($"SELECT count(*) FROM naprawy_kategorie WHERE pid_naprawy = {n1} AND pid_kat1 = {k1} AND pid_kat2 = {k2}"));

                // the DK code picked in the grid and saved; the repair then leaves the "without a code" list
                Assert.Equal(n1, (int)((DataRowView)bs[0])["pid"]);
                for (int i = 0; i < dg.RowCount; i++) // one row per category of the repair
                {
                    // BeginEdit(true) opens the combo editor, and setting SelectedValue on it puts
                    // the DK pid into the cell.
                    dg.CurrentCell = dg["kodDK", i];
                    dg.BeginEdit(true);
                    ((ComboBox)dg.EditingControl).SelectedValue = dk;
                }
                Ui.Click(f, "btZapisz");
                Assert.Equal(dk, Int($"SELECT pid_kategori FROM pr_naprawy WHERE pid = {n1}"));
                Assert.Equal(0, bs.Count);
                // Unticking cbBezKodTK and clearing the tree path leave the DK-code filter as the
                // only one the next count depends on.
                Ui.Field<CheckBox>(f, "cbBezKodTK").Checked = false;
                Ui.Field<TextBox>(f, "tbDrzewo").Text = "";
                Ui.Click(f, "btCzysc3");
                Ui.When("WybierzKodyTK", w =>
                {
                    var k = Ui.Field<DataGridView>(w, "dgKodyDK");
                    // The DK grid keys its rows by pid2, and exactly one row must carry dk.
                    Ui.Tick(k, k.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["pid2"].Value == dk).Index, "cb2");
                    Ui.Click(w, "btOk");
                });
                Ui.Click(f, "btKodDK");
                // The check uses Count > 0 rather than 1, since the list may hold one row per
                // category of the repair.
                Assert.True(bs.Count > 0 && bs.Cast<DataRowView>().All(v => (int)v["pid"] == n1));
                Assert.Equal("DK" + g, Ui.Field<TextBox>(f, "tbKodyDK").Text);

                // Eksport: the listed rows go to servis.xlsx (no program opens it here)
                File.Delete("servis.xlsx");
                // A message box is expected during the export. The answer is registered first so
                // it acts inside that box's modal loop.
                Ui.Answer(DialogResult.OK);
                Ui.Click(f, "btEksport");
                // EPPlus cells are 1-based, so [2, 2] is the second column of the row under the
                // top row.
                using (var p = new ExcelPackage(new FileInfo("servis.xlsx")))
                    Assert.Equal("TK" + g + " Kasa", p.Workbook.Worksheets["Kody DK"].Cells[2, 2].Text);
                // n2 was never edited, so its pid_kategori is still 0.
                Assert.Equal(0, Int($"SELECT pid_kategori FROM pr_naprawy WHERE pid = {n2}"));
            });
        }

        [Fact]
        public void KartaKonfiguracjiLoadsAddsChangesRemovesPrintsAndMovesToANewSerial()
        {
            Ui.Run(() =>
            {
                Session();
                string g = G(), sn = Sn(), sn2 = Sn();
                int kod = 10000 + rnd.Next(89999);
                // Three products with consecutive codes: the device, a board and a printer.
                Nj($"INSERT INTO wyroby (kod_wyr, nazwa_wyr) VALUES ({kod}, 'Kasa {g}'), ({kod + 1}, 'Plyta {g}'), ({kod + 2}, 'Drukarka {g}')");
                // Two devices share the code. urz is the id Nj returns, and the later queries
                // treat it as the device of sn.
                int urz = Convert.ToInt32(Nj($"INSERT INTO urzadzenia (nr_urz, kod_wyr, data_prod) VALUES ('{sn}', {kod}, '2024-05-06'), ('{sn2}', {kod}, '2024-05-07') RETURNING id_urz"));
                // The components sit at lp 1 and 2: board P1 and printer D1.
                Nj($"INSERT INTO podzespoly (id_urz, lp, nr_podz, kod_wyr, wer_podz) VALUES ({urz}, 1, 'P1{g}', {kod + 1}, '1.0'), ({urz}, 2, 'D1{g}', {kod + 2}, '2.0')");

                var f = new KartyKonfiguracji();
                system.NewTab(f, "Karty konfiguracji");
                var dg = Ui.Field<DataGridView>(f, "dgPodzespoly");
                Ui.Field<TextBox>(f, "tbSN").Text = sn;
                // The key handler is called with Return to load the card. The production date then
                // shows as dd.MM.yyyy.
                Call(f, "textBox1_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(2, dg.RowCount);
                Assert.Equal("Plyta " + g, dg["nazwa", 0].Value);
                Assert.Equal("Kasa " + g, Ui.Field<TextBox>(f, "tbNazwa").Text);
                Assert.Equal("06.05.2024", Ui.Field<TextBox>(f, "tbData").Text);

                Ui.When("ZmienKarte", z =>
                {
                    Ui.Field<TextBox>(z, "tbNazwa").Text = "Modem " + g;
                    Ui.Field<TextBox>(z, "tbSN").Text = "M1" + g;
                    Ui.Field<TextBox>(z, "tbKod").Text = (kod + 1).ToString();
                    Ui.Click(z, "btOk");
                });
                Ui.Click(f, "btDodaj");
                // Row 0 is the board. Its serial becomes P2 and cbDruk is unticked, which keeps P2
                // off the printed card.
                dg.CurrentCell = dg["nazwa", 0];
                Ui.When("ZmienKarte", z =>
                {
                    Assert.Equal("P1" + g, Ui.Field<TextBox>(z, "tbSN").Text);
                    Ui.Field<TextBox>(z, "tbSN").Text = "P2" + g;
                    Ui.Field<CheckBox>(z, "cbDruk").Checked = false;
                    Ui.Click(z, "btOk");
                });
                Ui.Click(f, "btZmień");
                dg.CurrentCell = dg["nazwa", 1];
                Ui.Answer(DialogResult.Yes);
                Ui.Click(f, "btUsun");
                Assert.Equal(3, dg.RowCount);

                // Drukuj stores the changes, then prints the card (not an "online" model)
                DateTime od = DateTime.UtcNow.AddSeconds(-2);
                // od lies two seconds back, so a PDF written within the same second as the click
                // still passes the time filter.
                Ui.Click(f, "btDrukuj");
                // After Drukuj, podzespoly holds P2 and then M1 in lp order; D1 is gone.
                Assert.Equal("P2" + g + ",M1" + g, Nj($"SELECT string_agg(trim(nr_podz), ',' ORDER BY lp) FROM podzespoly WHERE id_urz = {urz}"));
                // Each change is logged as old>new: P1 became P2, and the removed D1 has an empty
                // new serial.
                Assert.Equal("P1" + g + ">P2" + g + ",D1" + g + ">", Nj($"SELECT string_agg(nr_podz || '>' || nr_podz_n, ',' ORDER BY id_podz_mod) FROM podzespoly_mod WHERE id_urz = {urz}"));
                // Pdfs waits up to 30 s for a PDF that contains the serial.
                string pdf = Ui.Pdfs(od, sn).FirstOrDefault();
                Assert.NotNull(pdf);
                Assert.Contains("M1" + g, pdf);
                Assert.DoesNotContain("D1" + g, pdf);
                Assert.DoesNotContain("P2" + g, pdf); // not marked for the card

                // Zapisz with a new serial: the components go over to that device
                Ui.Field<TextBox>(f, "tbNowySN").Text = sn2;
                Ui.Click(f, "btZapisz");
                // Both components now belong to sn2's device. The expected value is 2L because
                // count(*) comes back as a long.
                Assert.Equal(2L, Nj($"SELECT count(*) FROM podzespoly p JOIN urzadzenia u ON u.id_urz = p.id_urz WHERE u.nr_urz = '{sn2}'"));
                Assert.Equal(0L, Nj($"SELECT count(*) FROM podzespoly WHERE id_urz = {urz}")); // what Drukuj wrote is not written again
                // Saving to a new serial also disposes the form.
                Assert.True(f.IsDisposed);
            });
        }

        /// <summary>
        /// Runs a command on the named database over a connection of its own; the produkcja rows
        /// are seeded through it.
        /// </summary>
        static void Exec(string db, string sql)
        {
            var d = new Database();
            d.OpenDB(Database.GetConnectionStr(db));
            d.SQLCmd(sql);
            d.CloseConnectionDB();
        }

        [Fact]
        public void HomologacjeNapieciaTabliczkaAndTheProductionCardShowTheirRows()
        {
            Ui.Run(() =>
            {
                Session();
                string g = G(), sn = Sn();
                // dec runs from 1000000 to 9999998. It serves as the id of the decision, its
                // group, the order and the order link.
                int kod = 10000 + rnd.Next(89999), dec = rnd.Next(1000000, 9999999);
                Nj($"INSERT INTO wyroby (kod_wyr, nazwa_wyr) VALUES ({kod}, 'Kasa {g}')");
                Nj($"INSERT INTO urzadzenia (nr_urz, kod_wyr, data_prod) VALUES ('{sn}', {kod}, '2024-05-06')");
                // kody_decyzje ties the decision to the code. The grid shows it as nr/date/prefix,
                // for example 17/2024-01-02/PL plus the mark.
                Exec("produkcja", $"INSERT INTO decyzje (id, nr, data, prefiks, id_grupy_dec) VALUES ({dec}, 17, '2024-01-02', 'PL{g}', {dec}); INSERT INTO kody_decyzje VALUES ({dec}, {kod})");
                Exec("produkcja", $"INSERT INTO zlecenia (id, data) VALUES ({dec}, '2024-04-03'); INSERT INTO kk_wyroby (sn, id_zlec) VALUES ('{sn}', {dec})");
                // The component finds the kk_wyroby row of the serial by a sub-select, since that
                // row's id is generated.
                Exec("produkcja", $"INSERT INTO kk_podzespoly (id_kk_wyr, kod, nazwa, sn, wersja, lp) SELECT id, {kod}, 'Plyta {g}', 'P{g}', '1.2', '1' FROM kk_wyroby WHERE sn = '{sn}'");

                var h = new Homologacje();
                system.NewTab(h, "Homologacje");
                Ui.Field<TextBox>(h, "tbKod").Text = kod.ToString();
                // The handler is called directly, as the button's Click event would call it.
                Call(h, "btPokaz_Click", null, EventArgs.Empty);
                var dg = Ui.Field<DataGridView>(h, "dgHomologacje");
                Assert.Equal("17/2024-01-02/PL" + g, dg["zatwierdzenie", 0].Value);
                string msg = null;
                Ui.Answer(DialogResult.OK, x => msg = x);
                // The next code has no decision, so the refusal message box is expected.
                Ui.Field<TextBox>(h, "tbKod").Text = (kod + 1).ToString();
                Call(h, "btPokaz_Click", null, EventArgs.Empty);
                Assert.Equal("Brak homologacji dla tego wyrobu", msg);

                // the rated voltage and current of the code, entered in Napięcia i prądy
                var np = new NapieciaPrady();
                np.Show();
                // bt finds a button by its caption. The first check then requires Usuń to lie
                // inside the visible client area.
                Func<string, Button> bt = napis => np.Controls.OfType<Button>().Single(b => b.Text == napis);
                Assert.True(np.ClientRectangle.Contains(bt("Usuń").Bounds));
                var siatka = Ui.Field<DataGridView>(np, "dgNapiecia");
                // wpisz types into the cell editor and ends the edit, so the grid commits the
                // value as it would a user's typing.
                Action<int, string, string> wpisz = (w, kol, v) => { siatka.CurrentCell = siatka[kol, w]; siatka.BeginEdit(true); siatka.EditingControl.Text = v; siatka.EndEdit(); };
                foreach (int k in new[] { kod, kod + 1 })
                {
                    // Dodaj adds a row and makes it current, which is why the row index is read
                    // from CurrentCell.
                    bt("Dodaj").PerformClick();
                    int w = siatka.CurrentCell.RowIndex;
                    wpisz(w, "kod_wyr", k.ToString());
                    wpisz(w, "napiecie", "230 V");
                    wpisz(w, "prad", "0,5 A");
                }
                bt("Zapisz").PerformClick();
                Assert.Equal("230 V", Str($"SELECT napiecie FROM napiecia_prady WHERE kod_wyr = {kod}"));
                // A cell in the row of kod + 1 becomes current. Usuń drops that row after the Yes
                // answer, and only the second Zapisz writes the removal.
                siatka.CurrentCell = siatka.Rows.Cast<DataGridViewRow>().Single(x => Convert.ToInt32(x.Cells["kod_wyr"].Value) == kod + 1).Cells["prad"];
                Ui.Answer(DialogResult.Yes);
                bt("Usuń").PerformClick();
                bt("Zapisz").PerformClick();
                // One query checks both results, joined as count|current: no row left for kod + 1,
                // and kod still at 0,5 A, giving 0|0,5 A.
                Assert.Equal("0|0,5 A", Str($"SELECT count(*) FILTER (WHERE kod_wyr = {kod + 1}) || '|' || max(prad) FILTER (WHERE kod_wyr = {kod}) FROM napiecia_prady"));
                np.Close();

                // the nameplate printed with them
                var t = new NameplateForm();
                system.NewTab(t, "Tabliczka znamionowa");
                Ui.Field<TextBox>(t, "tbSN").Text = sn;
                // The nameplate takes the name and production date seeded in nj_pg and the voltage
                // entered above.
                DateTime od = DateTime.UtcNow.AddSeconds(-2);
                Call(t, "btDrukuj_Click", null, EventArgs.Empty);
                string pdf = Ui.Pdfs(od, sn).FirstOrDefault();
                Assert.NotNull(pdf);
                Assert.Contains("Kasa " + g, pdf);
                Assert.Contains("230 V", pdf);
                Assert.Contains("06.05.2024", pdf);

                // the production card, read-only
                var kk = new KKProdukcja();
                system.NewTab(kk, "Karta konfiguracji");
                Ui.Field<TextBox>(kk, "tbSN").Text = sn;
                Call(kk, "tbSN_KeyDown", null, new KeyEventArgs(Keys.Return));
                var pod = Ui.Field<DataGridView>(kk, "dgPodzespoly");
                Assert.Equal("P" + g, pod["sn", 0].Value);
                Assert.Equal("Kasa " + g, Ui.Field<TextBox>(kk, "tbNazwa").Text);
                // The production card shows the order's date, 03.04.2024, not the device's
                // production date of 06.05.2024.
                Assert.Equal("03.04.2024", Ui.Field<TextBox>(kk, "tbData").Text);
            });
        }

        [Fact]
        public void AkumulatorMarksTheWzPositionOfItsPrPositionAndRefusesTheSameSerial()
        {
            Ui.Run(() =>
            {
                Session();
                string sn = "AK" + G();
                // A PR document and position carry the battery serial; the WZ position points at
                // that position through pid_pr_poz.
                int prDok = Int("INSERT INTO pr (nr, data) VALUES (0, now()) RETURNING pid");
                MainForm.db.SQLCmd($"UPDATE pr SET id = pid WHERE pid = {prDok}");
                int poz = Int($"INSERT INTO pr_poz (id_dok, nazwa, sn, ilosc) VALUES ({prDok}, 'Akumulator', '{sn}', 1) RETURNING pid");
                int wzDok = Int("INSERT INTO wz (nr, data) VALUES (0, now()) RETURNING pid");
                MainForm.db.SQLCmd($"UPDATE wz SET id = pid WHERE pid = {wzDok}");
                int wz = Int($"INSERT INTO wz_poz (id_dok, nazwa, sn, ilosc, pid_pr_poz) VALUES ({wzDok}, 'Akumulator', '{sn}', 1, {poz}) RETURNING pid");
                var a = new Akumulator();
                a.Show();
                Ui.Field<TextBox>(a, "tbSN").Text = sn;
                // OK records the battery, sets id_uwagi on the WZ position linked to its PR
                // position, and clears the field for the next serial.
                Ui.Click(a, "btOK");
                Assert.Equal(1, Int($"SELECT count(*) FROM akumulatory WHERE sn = '{sn}'"));
                Assert.Equal(6, Int($"SELECT id_uwagi FROM wz_poz WHERE pid = {wz}"));
                Assert.Equal("", Ui.Field<TextBox>(a, "tbSN").Text);
                string msg = null;
                // Entering the same serial again must be refused with a message box.
                Ui.Answer(DialogResult.OK, x => msg = x);
                Ui.Field<TextBox>(a, "tbSN").Text = sn;
                Ui.Click(a, "btOK");
                Assert.Equal("Jest już taki akumulator!", msg);
                a.Close();
            });
        }

        [Fact]
        public void SzukajFromF6OpensThePrOfANumberAndSerialAndSaysWhenNothingIsFound()
        {
            Ui.Run(() =>
            {
                Session();
                string sn = "SZ" + G();
                int nr = rnd.Next(100000, 999999);
                int kl = Int("INSERT INTO klienci (nazwa, nip, miasto) VALUES ('Szukany', '1234563218', 'Zabrze') RETURNING pid");
                MainForm.db.SQLCmd($"UPDATE klienci SET id = pid WHERE pid = {kl}");
                // The opened tab's title is expected to end in ZAB for this client and service.
                int pr = Int($"INSERT INTO pr (nr, data, login, id_klienta, id_platnika, id_serwisu) VALUES ({nr}, now(), 'adam', {kl}, {kl}, 1) RETURNING pid");
                MainForm.db.SQLCmd($"UPDATE pr SET id = pid WHERE pid = {pr}");
                MainForm.db.SQLCmd($"INSERT INTO pr_poz (id_dok, nazwa, sn, ilosc) VALUES ({pr}, 'Kasa', '{sn}', 1)");
                // Gives the new position, and any other position whose id is 0, its pid as id.
                MainForm.db.SQLCmd("UPDATE pr_poz SET id = pid WHERE id = 0");

                Ui.When("Szukaj", s =>
                {
                    Ui.Field<TextBox>(s, "tbNumer").Text = nr.ToString();
                    Ui.Field<TextBox>(s, "tbSN").Text = sn;
                    Call(s, "btSzukaj_Click", null, EventArgs.Empty);
                });
                // F6 goes through main_KeyDown, which shows the Szukaj dialog. The handler above
                // fills the number and serial and runs the search inside it.
                Call(main, "main_KeyDown", main, new KeyEventArgs(Keys.F6));
                Ui.Pump(300);
                var tab = main.tcMain.SelectedTab;
                // The title pads the number to seven digits, so 123456 gives PR/0123456/ZAB.
                Assert.Equal($"PR/{nr:0000000}/ZAB", tab.Text.Trim());
                Assert.Equal(pr, ((PR)tab.Controls[0]).pr.id);

                string msg = null;
                Ui.When("Szukaj", s =>
                {
                    Ui.Answer(DialogResult.OK, x => msg = x);
                    Ui.Field<TextBox>(s, "tbNumer").Text = nr.ToString();
                    Ui.Field<TextBox>(s, "tbSN").Text = sn + "x";
                    Call(s, "btSzukaj_Click", null, EventArgs.Empty);
                    // After the not-found message the dialog stays open, so it is closed here to
                    // let the F6 call return.
                    s.Close();
                });
                Call(main, "main_KeyDown", main, new KeyEventArgs(Keys.F6));
                Assert.Equal("Nie znaleziono dokumentu", msg);
            });
        }
    }
}
