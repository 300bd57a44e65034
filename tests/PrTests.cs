/*
 * UI tests that drive the repair-protocol (PR) screens of a logged-in main window and then check
 * what those screens wrote. Helper methods first insert rows straight into the main database and
 * into the nj_pg, ekkr, produkcja, portal_dealera and serw_pg databases. NowyPR then opens the
 * seeded PZ, creates the PR from it and saves it. Each test clicks buttons or calls private
 * handlers on the PR and related forms, then asserts on database rows, printed PDFs, raw label
 * files or mail files under /var/tmp. Session must run before any helper that uses MainForm.db.
 * Every Ui.When or Ui.Answer is registered before the click that raises the window or message it
 * handles.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using servis;
using servis.classes;
using Xunit;
using static Serwis.Tests.Ui;

namespace Serwis.Tests
{
    /// <summary>PR repair protocols: the PR form from a PZ, its repairs (Lista napraw, Naprawa), protocols, labels, attachments.</summary>
    public class PrTests : IDisposable
    {
        /// <summary>
        /// Shared by every helper. xUnit disposes the test class instance after each test, so
        /// Dispose quits and clears this field and the next test logs in again.
        /// </summary>
        static MainForm main;
        /// <summary>Logs in through the shown main window (buttons click only on visible forms).</summary>
        static void Session()
        {
            // The IsDisposed check makes a window that was closed but is still referenced count as
            // absent, so a fresh login happens.
            if (main != null && !main.IsDisposed) return;
            main = Login("serwis");
        }

        public void Dispose()
        {
            // Quits through Ui.Run, the same way the test bodies run, and nulls the field so
            // Session cannot return a dead window.
            Ui.Run(() =>
            {
                Quit(main);
                main = null;
            });
        }

        /// <summary>
        /// Val and Int go through the main window's connection, so they only work after Session.
        /// Convert.ToInt32 also accepts the 64-bit values that count(*) returns, so a count of 1
        /// comes back as int 1.
        /// </summary>
        static object Val(string sql) { return MainForm.db.GetValueSQL(sql); }
        static int Int(string sql) { return Convert.ToInt32(Val(sql)); }

        /// <summary>A client (payer in debt in portal_dealera), a ZN with one device taken into a PZ with a WZ; returns the PZ id.</summary>
        static int ZnPz(string sn, decimal dlug = 0, int kod = 0)
        {
            // The client code is derived from the serial, so for serial S42 it is KS42. It is the
            // key that ties the debt row in sap_client to this client.
            string kunnr = "K" + sn;
            int kl = Int($"INSERT INTO klienci (nazwa, nip, kunnr, miasto, ulica, kod, tel, email) VALUES ('Firma {sn}', '1234563218', '{kunnr}', 'Zabrze', 'Ul 1', '41-800', '555', 'a@b.pl') RETURNING pid");
            // The id column is copied from pid after each insert, and rma, pz and wz below repeat
            // this step, because the application looks rows up by id.
            MainForm.db.SQLCmd($"UPDATE klienci SET id = pid WHERE pid = {kl}");
            // Debt is only written when it is positive. It goes to a separate portal_dealera
            // connection that is opened and closed here.
            if (dlug > 0)
            {
                var p = new Database();
                p.OpenDB(Database.GetConnectionStrXeon("portal_dealera"));
                // The invariant culture prints 123.45m as 123.45 for SQL. The first test then
                // expects the form to show it as 123,45.
                p.SQLCmd($"INSERT INTO sap_client (kunnr, naleznosc_przet) VALUES ('{kunnr}', {dlug.ToString(System.Globalization.CultureInfo.InvariantCulture)})");
                p.CloseConnectionDB();
            }
            // The mail column is built from the serial. Mails later filters on the same value to
            // find the status message sent to this ZN.
            int rma = Int($"INSERT INTO rma (nr, data, login, id_klienta, id_platnika, id_serwisu, sposob_dostawy, status, wysylac_mail, mail) VALUES (1, now(), 'serwis', {kl}, {kl}, 1, 1, 2, 1, 'zn{sn}@test.pl') RETURNING pid");
            MainForm.db.SQLCmd($"UPDATE rma SET id = pid WHERE pid = {rma}");
            // kod becomes the product code of the position. Its default of 0 stands for a position
            // that has no product from Kasa.
            int rp = Int($"INSERT INTO rma_poz (id_dok, nazwa, sn, index, id_usterka, opis, kod_wyrobu) VALUES ({rma}, 'Kasa {sn}', '{sn}', 'IDX{sn}', 1, 'nie drukuje', {kod}) RETURNING pid");
            int pz = Int($"INSERT INTO pz (nr, data, login, id_klienta, id_platnika, id_serwisu, id_rma) VALUES (1, now(), 'serwis', {kl}, {kl}, 1, {rma}) RETURNING pid");
            MainForm.db.SQLCmd($"UPDATE pz SET id = pid WHERE pid = {pz}");
            MainForm.db.SQLCmd($"INSERT INTO pz_poz (id_dok, nazwa, sn, ilosc, id_rma_poz, index, kod_wyrobu) VALUES ({pz}, 'Kasa {sn}', '{sn}', 1, {rp}, 'IDX{sn}', {kod})");
            // This sets id for every pz_poz row whose id is still 0, and the row just inserted is
            // one of them.
            MainForm.db.SQLCmd("UPDATE pz_poz SET id = pid WHERE id = 0");
            // The WZ points at the PZ and has no id_pr yet. The first test checks that saving the
            // PR fills it in.
            int wz = Int($"INSERT INTO wz (nr, data, login, id_klienta, id_platnika, id_serwisu, id_pz) VALUES (1, now(), 'serwis', {kl}, {kl}, 1, {pz}) RETURNING pid");
            MainForm.db.SQLCmd($"UPDATE wz SET id = pid WHERE pid = {wz}");
            return pz;
        }


        /// <summary>
        /// Exec and ValIn each open a new connection to the named database, run one statement and
        /// close it again.
        /// </summary>
        static void Exec(string db, string sql)
        {
            var d = new Database();
            d.OpenDB(Database.GetConnectionStr(db));
            d.SQLCmd(sql);
            d.CloseConnectionDB();
        }
        static object ValIn(string db, string sql)
        {
            var d = new Database();
            d.OpenDB(Database.GetConnectionStr(db));
            object o = d.GetValueSQL(sql);
            d.CloseConnectionDB();
            return o;
        }

        /// <summary>A fiscal product (kod) with its repair category (kasy mask), a part in the price list, the device card in nj_pg,
        /// its cash-register book in ekkr and a homologation decision in produkcja; returns a 12-digit serial.</summary>
        static string Kasa(int kod, string g)
        {
            // Builds a 12-character serial. For kod 12345 it is "10" + "2345" + "12345" + "7" =
            // 102345123457. Substring(1, 4) needs a five-digit kod, which is why the caller draws
            // kod from 10000–99999.
            string sn = "10" + kod.ToString().Substring(1, 4) + kod + "7";
            MainForm.db.SQLCmd($"INSERT INTO wyroby (nazwa, kod_wyr, fiskalne, seria) VALUES ('Kasa {g}', {kod}, true, 'ABC')");
            int kasa = Int($"INSERT INTO kasy (nazwa, maska) VALUES ('K{g}', 'Kasa {g}%') RETURNING pid");
            // This gives a two-level tree: Zasilanie as a root (parent 0) with Zasilacz under it.
            int k1 = Int($"INSERT INTO kat_napraw (nazwa, pid_rodzica, lp) VALUES ('Zasilanie {g}', 0, 7) RETURNING pid");
            int k2 = Int($"INSERT INTO kat_napraw (nazwa, pid_rodzica, lp) VALUES ('Zasilacz {g}', {k1}, 3) RETURNING pid");
            // This root is not linked to the device type in kody_kategorie. The menu check later
            // expects only Zasilanie>Zasilacz, so an unlinked root must not show up.
            MainForm.db.SQLCmd($"INSERT INTO kat_napraw (nazwa, pid_rodzica, lp) VALUES ('Obca {g}', 0, 8)");
            MainForm.db.SQLCmd($"INSERT INTO kody_kategorie (pid_kategori, pid_kasy) VALUES ({k1}, {kasa}), ({k2}, {kasa})");
            // The part's name is what the test types into tbCzesc. Its index Z{g} is asserted on
            // the saved part.
            MainForm.db.SQLCmd($"INSERT INTO cennik (nazwa, cena, index) VALUES ('Zasilacz {g}', 10, 'Z{g}')");
            Exec("nj_pg", $"INSERT INTO urzadzenia (nr_urz, kod_wyr, data_prod) VALUES ('{sn}', {kod}, '2024-01-01')");
            // The component number matches the book's mf and the valid tbNrModulu value typed in
            // the repair test. The test later expects this component to be renumbered.
            Exec("nj_pg", $"INSERT INTO podzespoly (id_urz, nr_podz, kod_wyr) SELECT id_urz, 'ABC12345678', 1 FROM urzadzenia WHERE nr_urz = '{sn}'");
            Exec("ekkr", $"INSERT INTO ksiazki (nip, barcode, mf) VALUES ('1234563218', '{sn}', 'ABC12345678')");
            // The decision id and its group are both kod, and kody_decyzje pairs them. The test
            // selects kod in cbNowaHomologacja and expects id_zatw = kod on the device card.
            Exec("produkcja", $"INSERT INTO decyzje (id, nr, data, prefiks, id_grupy_dec) VALUES ({kod}, 5, '2024-01-01', 'H', {kod}); INSERT INTO kody_decyzje VALUES ({kod}, {kod})");
            return sn;
        }

        static string Mails(string to)
        {
            // Pumps messages for 1500 ms first, so mail sent by the last action has time to reach
            // the folder.
            Ui.Pump(1500);
            // Keeps the files whose text contains "To: " plus the address. It takes everything
            // after the first blank line (CRLF CRLF), drops whitespace, decodes it as base64 UTF-8
            // and joins the bodies with "|". Each matching file therefore needs a base64 body
            // after a blank line.
            return string.Join("|", System.IO.Directory.GetFiles("/var/tmp/serwis-mail").Select(System.IO.File.ReadAllText).Where(m => m.Contains("To: " + to))
                .Select(m => System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(m.Substring(m.IndexOf("\r\n\r\n")).Where(c => !char.IsWhiteSpace(c)))))));
        }

        /// <summary>Opens Naprawy of the current position and runs act on Lista napraw; closes it after.</summary>
        static void ListaNapraw(PR f, Action<PRNaprawy> act)
        {
            // The handler is registered before btNaprawy is clicked because that click opens
            // PRNaprawy. It closes the list after act, so the caller continues with the list gone.
            Ui.When("PRNaprawy", x => { act((PRNaprawy)x); x.Close(); });
            Ui.Click(f, "btNaprawy");
        }


        /// <summary>A saved PR whose one position has a finished repair with a part.</summary>
        static PR Naprawiony(string sn, int usluga = 26, int zakonczona = 1)
        {
            // Builds the PR through the real UI first. The repair and its part are then inserted
            // behind the form's back.
            var f = NowyPR(ZnPz(sn));
            // Int reads the first value, and ZnPz seeds exactly one position, so this is that
            // position's pid.
            int pp = Int($"SELECT pid FROM pr_poz WHERE id_dok = {f.pr.id}");
            int nap = Int($"INSERT INTO pr_naprawy (pid_pr_poz, pid_naprawy, opis_uszkodzenia, opis_naprawy1, opis_naprawy2, nr_modulu, data_zakonczenia, zakonczona, rozpoczeta, login, id_serwisu) VALUES ({pp}, {usluga}, 'Uszk {sn}', 'x', 'Naprawa {sn}', 'ABC12345678', now(), {zakonczona}, 1, 'serwis', 1) RETURNING pid");
            // One part with quantity 2 and price 5. The Kalkulacja test expects it as "Czesc
            // sn/2".
            MainForm.db.SQLCmd($"INSERT INTO pr_czesci (pid_pr_poz, pid_prna_poz, nazwa, ilosc, cena, typ) VALUES ({pp}, {nap}, 'Czesc {sn}', 2, 5, 0)");
            // Reloads the form's grid so it shows the rows inserted directly above.
            Call(f, "OdswiezGrida", true);
            return f;
        }


        static T Tab<T>() where T : Form
        {
            // Searches every tab page of the main window for forms of type T and takes the last
            // one not disposed, which is the newest one opened.
            return MainForm.Instance.tcMain.TabPages.Cast<TabPage>().SelectMany(t => t.Controls.OfType<T>()).Last(f => !f.IsDisposed);
        }

        /// <summary>Opens the PZ, clicks Protokół and saves the new PR; returns the PR form.</summary>
        static PR NowyPR(int pz, Action<string> dlug = null)
        {
            var fpz = new PZ(pz);
            system.NewTab(fpz, "PZ " + pz);
            // The debt warning is answered with OK and its text is captured, but only when the
            // caller wants to check it.
            if (dlug != null) Ui.Answer(DialogResult.OK, dlug);
            Ui.Click(fpz, "btPR");
            // Gives the PR tab time to open before Tab<PR> looks for it.
            Ui.Pump(500);
            var f = Tab<PR>();
            string saved = null;
            // Captures the text of the message box raised by saving, so the save can be asserted
            // as successful.
            Ui.Answer(DialogResult.OK, t => saved = t);
            Ui.Click(f, "btZapisz");
            Ui.Pump(300);
            Assert.Equal("Zapisano poprawnie", saved);
            return f;
        }

        [Fact]
        public void ProtokolFromPzSavesPrPositionsClientsAndLinksTheWz()
        {
            Ui.Run(() =>
            {
                Session();
                string sn = "S" + Ui.Mark();
                // A debt of 123.45 makes the PR raise a debt warning, which is checked against the
                // comma-formatted amount.
                int pz = ZnPz(sn, 123.45m);
                string warn = null;
                var f = NowyPR(pz, w => warn = w);
                Assert.Equal("Płatnik jest zadłużony: 123,45", warn);
                int id = f.pr.id;
                DataRow r = MainForm.db.GetDTFromDB($"SELECT * FROM pr WHERE id = {id}").Rows[0];
                Assert.Equal(pz, (int)r["id_pz"]);
                // The number must be today's year and month (yyMM) followed by exactly three
                // digits.
                Assert.Matches("^" + DateTime.Today.ToString("yyMM") + "\\d{3}$", r["nr"].ToString());
                // Exactly one position with this serial, typ 3 and inne 2 must exist.
                Assert.Equal(1, Int($"SELECT count(*) FROM pr_poz WHERE id_dok = {id} AND sn = '{sn}' AND typ = 3 AND inne = 2"));
                Assert.StartsWith("Firma " + sn, Val($"SELECT dane FROM dok_klienci WHERE typ = 'pr' AND pid_dok = {id}").ToString());
                // Saving the PR must write its id into the WZ seeded for this PZ.
                Assert.Equal(id, Int($"SELECT id_pr FROM wz WHERE id_pz = {pz}"));
                // The remark makes the printout unique, so Pdfs can pick it out from other tests'
                // output.
                Ui.Field<TextBox>(f, "hrUwagi").Text = "Uwagi " + sn;
                // The time is taken before the click so only PDFs produced after it are searched.
                var od = DateTime.UtcNow;
                Ui.Click(f, "btDrukuj");
                string t = Ui.Pdfs(od, "Uwagi " + sn).FirstOrDefault();
                Assert.NotNull(t);
                foreach (var s in new[] { "spedycyjna: NIE", "Firma " + sn, "Kasa " + sn, "555" })
                    Assert.Contains(s, t);
                f.Close();
            });
        }

        [Fact]
        public void NaprawaOfAFiscalDeviceWritesRepairPartsCategoriesZnStatusBookAndCard()
        {
            Ui.Run(() =>
            {
                Session();
                // A random suffix keeps this run's category, part and product names apart from
                // other runs.
                string g = Guid.NewGuid().ToString("N").Substring(0, 8);
                int kod = new Random().Next(10000, 99999);
                string sn = Kasa(kod, g);
                var f = NowyPR(ZnPz(sn, 0, kod));
                var refused = new System.Collections.Generic.List<string>();
                string menu = null;
                ListaNapraw(f, l => 
                {
                    Ui.When("Naprawa", x =>
                    {
                        var n = (Naprawa)x;
                        // zapisz queues an OK answer that records the refusal text, then saves.
                        // The first three calls are expected to be refused: no category, then no
                        // service code, then the malformed module number "abc".
                        Action zapisz = () => { Ui.Pump(300); Ui.Answer(DialogResult.OK, refused.Add); Ui.Click(n, "btZapisz"); };
                        zapisz();
                        var cm = new ContextMenu();
                        // Builds the category menu for this product directly and wires its clicks
                        // to the form's private ClickNaMenu. The menu string records each top item
                        // with its first sub-item.
                        new naprawy.Kategorie().FillMenus(cm.MenuItems, 0, (s, e) => Call(n, "ClickNaMenu", s, e), kod);
                        menu = string.Join(",", cm.MenuItems.Cast<MenuItem>().Select(m => m.Text + ">" + m.MenuItems[0].Text));
                        // Picking Zasilacz sets the category, so the second save stops at the
                        // missing service code.
                        cm.MenuItems[0].MenuItems[0].PerformClick();
                        zapisz();
                        // Service code 3 is later asserted as pid_naprawy.
                        Ui.Field<ComboBox>(n, "cbKodUslugiSerwisowej").SelectedValue = 3;
                        Ui.Field<ComboBox>(n, "cbKodWymianyMF").SelectedValue = 2;
                        Ui.Field<CheckBox>(n, "cbRozpoczeta").Checked = true;
                        Ui.Field<TextBox>(n, "tbOpisNaprawy1").Text = "wymiana";
                        Ui.Field<TextBox>(n, "tbOpisNaprawy2").Text = "Wymieniono zasilacz";
                        Ui.Field<TextBox>(n, "tbNrModulu").Text = "abc";
                        zapisz();
                        // The valid module number matches the one seeded in nj_pg and ekkr.
                        Ui.Field<TextBox>(n, "tbNrModulu").Text = "ABC12345678";
                        Ui.Field<TextBox>(n, "tbNowyNrModulu").Text = "XYZ" + kod + "123";
                        // The Enter handler is invoked by hand before kod is selected, since focus
                        // never enters the combo in this run.
                        Call(n, "cbNowaHomologacja_Enter", n, EventArgs.Empty);
                        Ui.Field<ComboBox>(n, "cbNowaHomologacja").SelectedValue = kod;
                        Ui.Field<TextBox>(n, "tbCzesc").Text = "Zasilacz " + g;
                        // Adds the price-list part named in tbCzesc, which is later found in
                        // pr_czesci with index Z{g}.
                        Ui.Click(n, "btDodaj");
                        Ui.Field<CheckBox>(n, "cbZakonczona").Checked = true;
                        Ui.Click(n, "btZapisz");
                    });
                    Ui.Click(l, "btNowa");
                    // Checked before the list closes. One row means the finished repair was saved
                    // exactly once.
                    Assert.Equal(1, l.dgNaprawy.RowCount);
                });
                Assert.Equal(new[] { "Wybierz kategorię", "Wybierz usługę serwisową" }, refused.Take(2));
                Assert.StartsWith("Nr modułu ma format", refused[2]);
                Assert.Equal($"Zasilanie {g}>Zasilacz {g}", menu);
                int pp = Int($"SELECT pr_poz.pid FROM pr_poz WHERE id_dok = {f.pr.id}");
                DataRow r = MainForm.db.GetDTFromDB($"SELECT * FROM pr_naprawy WHERE pid_pr_poz = {pp}").Rows[0];
                Assert.Equal(3, (int)r["pid_naprawy"]);
                Assert.Equal(1, (int)r["zakonczona"]);
                Assert.True((int)r["id_ekkr"] > 0);
                Assert.Equal(1, Int($"SELECT count(*) FROM pr_czesci WHERE pid_prna_poz = {r["pid"]} AND nazwa = 'Zasilacz {g}' AND index = 'Z{g}'"));
                Assert.Equal(1, Int($"SELECT count(*) FROM naprawy_kategorie k, kat_napraw a WHERE k.pid_naprawy = {r["pid"]} AND a.pid = k.pid_kat2 AND a.nazwa = 'Zasilacz {g}'"));
                // A finished repair must move the ZN to status 4 and send a mail containing the
                // line "naprawione".
                Assert.Equal(4, Int($"SELECT status FROM rma, pz WHERE rma.id = pz.id_rma AND pz.id = {f.pr.id_pz}"));
                Assert.Contains("\r\nnaprawione\r\n", Mails($"zn{sn}@test.pl"));
                // The repair writes to three other databases: an ekkr entry holding the repair
                // description, the book's new module number, and the nj_pg component renumbered
                // with the device's approval set to kod.
                Assert.Equal("Wymieniono zasilacz", ValIn("ekkr", $"SELECT opis_zgl_ust FROM inter WHERE id = {r["id_ekkr"]}"));
                Assert.Equal("XYZ" + kod + "123", ValIn("ekkr", $"SELECT mf FROM ksiazki WHERE barcode = '{sn}'"));
                Assert.Equal(1L, ValIn("nj_pg", $"SELECT count(*) FROM podzespoly p, urzadzenia u WHERE p.id_urz = u.id_urz AND u.nr_urz = '{sn}' AND u.id_zatw = {kod} AND p.nr_podz = 'XYZ{kod}123'"));
                f.Close();
            });
        }

        [Fact]
        public void DrukujPoPrintsTheRepairProtocolOfTheTickedFinishedPosition()
        {
            Ui.Run(() =>
            {
                Session();
                string sn = "S" + Ui.Mark();
                var f = Naprawiony(sn);
                // Ticks "wybrana" on the only row, since the print covers the ticked position.
                Ui.Tick(f.dgPozPr, 0, "wybrana");
                var od = DateTime.UtcNow;
                Ui.Click(f, "btDrukujPN");
                string t = Ui.Pdfs(od, sn).FirstOrDefault();
                Assert.NotNull(t);
                foreach (var s in new[] { "Uszk " + sn, "Naprawa " + sn, "Czesc " + sn, "ABC12345678", "Firma " + sn, "pogwarancyjna" })
                    Assert.Contains(s, t);
                f.Close();
            });
        }

        [Fact]
        public void MetkaSendsZnPzAndPrNumbersToTheGodexLabelPrinter()
        {
            Ui.Run(() =>
            {
                Session();
                var f = NowyPR(ZnPz(Guid.NewGuid().ToString("N").Substring(0, 10)));
                var nu = Ui.Field<servis.controls.numeryDok>(f, "nuDok");
                // Snapshots the raw folder so only files written by this click are read.
                var before = System.IO.Directory.GetFiles("/var/tmp/serwis-raw");
                Ui.Click(f, "btMetka");
                Ui.Pump(500);
                string raw = string.Concat(System.IO.Directory.GetFiles("/var/tmp/serwis-raw").Except(before).Select(System.IO.File.ReadAllText));
                // Each number must end its own line, so the checks include the trailing newline.
                Assert.Contains("ZN: " + nu.ZnNumber + "\n", raw);
                Assert.Contains("PZ: " + nu.PzNumber + "\n", raw);
                Assert.Contains("PR: " + nu.PrNumber + "\n", raw);
                Assert.NotEqual("", nu.PrNumber);
                f.Close();
            });
        }

        [Fact]
        public void ListaNaprawEditsAndDeletesARepair()
        {
            Ui.Run(() =>
            {
                Session();
                // a device serial whose product has no decision in produkcja: its homologations come from nj_pg
                string sn = (DateTime.Now.Ticks % 100000000000).ToString("D11") + "1";
                // Adds a new service row with id one above the current maximum. Its pid becomes
                // the repair's service, and zakonczona 0 leaves the repair unfinished.
                int us = Int($"INSERT INTO uslugi_serwisowe (id, nazwa) SELECT max(id) + 1, 'Czyszczenie {sn}' FROM uslugi_serwisowe RETURNING pid");
                var f = Naprawiony(sn, us, 0);
                int pp = Int($"SELECT pid FROM pr_poz WHERE id_dok = {f.pr.id}");
                string pytanie = null;
                ListaNapraw(f, l =>
                {
                    Ui.When("Naprawa", n =>
                    {
                        Ui.Field<TextBox>(n, "tbOpisNaprawy2").Text = "Poprawiona " + sn;
                        Ui.Click(n, "btZapisz");
                    });
                    Ui.Click(l, "btEdytuj");
                    // Checked while the list is still open, right after the edit dialog saved.
                    Assert.Equal("Poprawiona " + sn, Val($"SELECT opis_naprawy2 FROM pr_naprawy WHERE pid_pr_poz = {pp}"));
                    // Yes is queued before the delete so the confirmation question is captured and
                    // accepted.
                    Ui.Answer(DialogResult.Yes, t => pytanie = t);
                    Ui.Click(l, "btUsun");
                    Assert.Equal(0, l.dgNaprawy.RowCount);
                });
                Assert.Equal("Usunąć naprawę?", pytanie);
                // Summing both counts requires the delete to remove the repair and also the part
                // linked to its position.
                Assert.Equal(0, Int($"SELECT count(*) FROM pr_naprawy WHERE pid_pr_poz = {pp}") + Int($"SELECT count(*) FROM pr_czesci WHERE pid_pr_poz = {pp}"));
                f.Close();
            });
        }

        [Fact]
        public void UsunInPrzegladPrDeletesThePrWithRepairsPartsCategoriesLinksAndWebCopy()
        {
            Ui.Run(() =>
            {
                Session();
                string sn = Guid.NewGuid().ToString("N").Substring(0, 10);
                var f = Naprawiony(sn);
                int id = f.pr.id, pp = Int($"SELECT pid FROM pr_poz WHERE id_dok = {id}");
                int nap = Int($"SELECT pid FROM pr_naprawy WHERE pid_pr_poz = {pp}");
                // Adds category, pr_kl and listy rows tied to the PR, so the delete is checked
                // against every linked table.
                MainForm.db.SQLCmd($"INSERT INTO naprawy_kategorie (pid_naprawy, pid_kat1, pid_kat2, pid_kat3) VALUES ({nap}, 1, 0, 0); INSERT INTO pr_kl VALUES ({id}, 0); INSERT INTO listy VALUES ({id}, 'L{sn}', 'DPD')");
                int web = new Random().Next(100000, 999999);
                // Adds a copy in serw_pg under the PR's number, which deleting from the review
                // screen must also remove.
                Exec("serw_pg", $"INSERT INTO pn (id, numer, data) SELECT {web}, {Val($"SELECT nr FROM pr WHERE id = {id}")}, current_date; INSERT INTO pn_p (id, id_pn) VALUES ({web}, {web})");
                f.Close();
                // The main window's review handler is called directly, and Tab then finds the
                // review form it opened.
                Call(main, "btPrzegladPR_Click", null, EventArgs.Empty);
                var p = Tab<Przeglad>();
                var g = Ui.Field<DataGridView>(p, "dgDokum");
                // Selects the PR's row by clId and sets the first visible cell, because
                // DataGridView refuses an invisible cell as current.
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => (int)r.Cells["clId"].Value == id).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                string pytanie = null;
                Ui.Answer(DialogResult.Yes, t => pytanie = t);
                Ui.Click(p, "btUsun");
                Assert.Equal("Na pewno usunąć ?", pytanie);
                // One summed count over all eight tables must be zero.
                Assert.Equal(0, Int($"SELECT (SELECT count(*) FROM pr WHERE id = {id}) + (SELECT count(*) FROM pr_poz WHERE id_dok = {id}) + (SELECT count(*) FROM pr_naprawy WHERE pid = {nap}) + (SELECT count(*) FROM pr_czesci WHERE pid_pr_poz = {pp}) + (SELECT count(*) FROM naprawy_kategorie WHERE pid_naprawy = {nap}) + (SELECT count(*) FROM pr_kl WHERE pr_id = {id}) + (SELECT count(*) FROM listy WHERE id_pr = {id}) + (SELECT count(*) FROM dok_klienci WHERE typ = 'pr' AND pid_dok = {id})"));
                // ValIn returns the database's 64-bit count, hence 0L.
                Assert.Equal(0L, ValIn("serw_pg", $"SELECT (SELECT count(*) FROM pn WHERE id = {web}) + (SELECT count(*) FROM pn_p WHERE id_pn = {web})"));
                p.Close();
            });
        }

        [Fact]
        public void KalkulacjaOpensANewKlWithThePostWarrantyRepairsAndParts()
        {
            Ui.Run(() =>
            {
                Session();
                string sn = Guid.NewGuid().ToString("N").Substring(0, 10);
                var f = Naprawiony(sn);
                string[] nazwy = null;
                int prId = 0;
                // The handler is registered before btCzęści is clicked because that click opens
                // the calculation form.
                Ui.When("CalculationForm", x =>
                {
                    var kl = (CalculationForm)x;
                    nazwy = kl.Items.dtPozycje.AsEnumerable().Select(r => r["nazwa"] + "/" + r["ilosc"]).ToArray();
                    prId = kl.Calculation.pr_id;
                    kl.Close();
                });
                Ui.Click(f, "btCzęści");
                Assert.Equal(f.pr.id, prId);
                // The calculation must hold a fixed module-removal line with quantity 1 followed
                // by the seeded part with quantity 2.
                Assert.Equal(new[] { "Wymontowanie modułu fiskalnego/1", "Czesc " + sn + "/2" }, nazwy);
                f.Close();
            });
        }

        [Fact]
        public void WzOpensANewWzWithTheRepairedPositions()
        {
            Ui.Run(() =>
            {
                Session();
                string sn = Guid.NewGuid().ToString("N").Substring(0, 10);
                var f = Naprawiony(sn);
                string[] sns = null;
                int prId = 0;
                Ui.When("WZ", x =>
                {
                    var wz = (WZ)x;
                    sns = wz.pozWZ.dtPozycje.AsEnumerable().Select(r => r["sn"].ToString()).ToArray();
                    // The new WZ must carry the PR id in RequestId.
                    prId = wz.wz.RequestId;
                    wz.Close();
                });
                Ui.Click(f, "btWZ");
                Assert.Equal(f.pr.id, prId);
                Assert.Equal(new[] { sn }, sns);
                f.Close();
            });
        }

        [Fact]
        public void ZakonczSavesAndTakesTheSapOrderNumberFromTheZamFile()
        {
            Ui.Run(() =>
            {
                Session();
                var f = NowyPR(ZnPz(Guid.NewGuid().ToString("N").Substring(0, 10)));
                long nr = new Random().Next(10000000, 99999999);
                // Writes a .zam file whose line is the PR id, a tab, the order number and a
                // newline. The random name keeps it apart from other runs' files.
                System.IO.File.WriteAllText($"/var/tmp/serwis-ftp/kalkulacje/kl{Guid.NewGuid():N}.zam", f.pr.id + "\t" + nr + "\n");
                Ui.Click(f, "btZakoncz");
                // After btZakoncz the form must be closed or hidden.
                Assert.True(f.IsDisposed || !f.Visible);
                // The order number from the .zam file must be stored in the PR's nr_sap column.
                Assert.Equal(nr.ToString(), Val($"SELECT nr_sap FROM pr WHERE id = {f.pr.id}"));
            });
        }

        [Fact]
        public void AttachmentIsCopiedToTheShareOpenedAndDeleted()
        {
            Ui.Run(() =>
            {
                Session();
                string g = Guid.NewGuid().ToString("N").Substring(0, 10);
                var f = NowyPR(ZnPz(g));
                // The working directory is saved here because it has to be put back after the
                // attachment is added.
                string cwd = Environment.CurrentDirectory, plik = "/tmp/zal" + g + ".txt";
                System.IO.File.WriteAllText(plik, "zalacznik " + g);
                // Calls RowEnter for row 0, so the first position is the one the attachment is
                // added to.
                Call(f, "dgPozPr_RowEnter", null, new DataGridViewCellEventArgs(0, 0));
                // Handles the file dialog by walking its controls, typing the path into the
                // editable combo and pressing the button labelled Open.
                Ui.When("DialogForm", d =>
                {
                    var all = new System.Collections.Generic.List<Control>();
                    Action<Control> walk = null;
                    walk = c => { all.Add(c); foreach (Control x in c.Controls) walk(x); };
                    walk(d);
                    all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = plik;
                    all.OfType<Button>().First(b => b.Text.Contains("Open")).PerformClick();
                });
                Ui.Click(f, "btDodaj2");
                Environment.CurrentDirectory = cwd; // ZapiszObrazek moves it to the runner's folder
                // Attachments are stored against the RMA position, so they are reached through
                // pr_poz.id_rma_poz.
                DataRow r = MainForm.db.GetDTFromDB($"SELECT j.* FROM rma_jpg j, pr_poz p WHERE p.id_dok = {f.pr.id} AND j.pid_poz_rma = p.id_rma_poz").Rows[0];
                Assert.Equal("zal" + g + "/txt", r["nazwa"] + "/" + r["ext"]);
                // The file must have been copied into the share under its row's dir and guid.
                Assert.Equal("zalacznik " + g, System.IO.File.ReadAllText($"/var/tmp/serwis-share/{r["dir"]}/{r["guid"]}"));
                var zal = Ui.Field<DataGridView>(f, "dgZalaczniki");
                Assert.Equal(1, zal.RowCount);
                zal.CurrentCell = zal.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                Ui.Answer(DialogResult.OK); // no program opens .txt files here
                Call(f, "dgZalaczniki_CellDoubleClick", zal, new DataGridViewCellEventArgs(0, 0));
                Ui.Pump(300);
                // Opening the attachment must write its content to dok$$$.txt in the current
                // directory.
                Assert.Equal("zalacznik " + g, System.IO.File.ReadAllText("dok$$$.txt"));
                // Yes accepts the delete confirmation, after which the row and the grid line must
                // be gone.
                Ui.Answer(DialogResult.Yes);
                Ui.Click(f, "btUsun2");
                Assert.Equal(0, Int($"SELECT count(*) FROM rma_jpg WHERE pid = {r["pid"]}"));
                Assert.Equal(0, zal.RowCount);
                f.Close();
            });
        }

        [Fact]
        public void MenuCopiesTypeAndShippingAddsAPositionAndDuplicatesOneWithItsRepairsAndCategories()
        {
            Ui.Run(() =>
            {
                Session();
                string sn = Guid.NewGuid().ToString("N").Substring(0, 10);
                var f = Naprawiony(sn);
                int id = f.pr.id;
                // Creates a category and links it to every repair of this PR, so duplicating can
                // be checked for carrying categories.
                MainForm.db.SQLCmd($"WITH k AS (INSERT INTO kat_napraw (nazwa) VALUES ('Kopia {sn}') RETURNING pid) INSERT INTO naprawy_kategorie (pid_naprawy, pid_kat1, pid_kat2, pid_kat3) SELECT n.pid, k.pid, 0, 0 FROM k, pr_naprawy n, pr_poz p WHERE n.pid_pr_poz = p.pid AND p.id_dok = {id}");
                f.dgPozPr.CurrentCell = f.dgPozPr.Rows[0].Cells["clNazwa"];
                // Sets the type and shipping on row 0 before they are copied.
                Ui.Choose(f.dgPozPr, 0, "clTyp", "rękojmia");
                Ui.Choose(f.dgPozPr, 0, "clWysylka", "odbiór własny");
                Assert.Equal("rękojmia", f.dgPozPr["clTyp", 0].FormattedValue);
                Ui.Field<ToolStripMenuItem>(f, "kopiujToolStripMenuItem").PerformClick();
                // Copying must give every position typ 5 and inne 6.
                Assert.All(f.pozPR.dtPozycje.AsEnumerable(), r => Assert.Equal("5/6", r["typ"] + "/" + r["inne"]));
                Ui.Field<ToolStripMenuItem>(f, "załóżNowąPozycjęToolStripMenuItem").PerformClick();
                // The new position must reuse the current row's serial, so two rows now hold it.
                Assert.Equal(2, f.pozPR.dtPozycje.Select($"sn = '{sn}'").Length);
                f.dgPozPr.CurrentCell = f.dgPozPr.Rows[0].Cells["clNazwa"];
                Ui.Field<ToolStripMenuItem>(f, "ZalozNnowychToolStripMenuItem").PerformClick();
                var ile = Ui.Field<TextBox>(f, "tbWpiszIlosc");
                // The field is expected to read as "Ile razy: 2", and Return confirms it.
                ile.Text = "Ile razy: 2";
                Call(f, "tbWpiszIlosc_KeyDown", ile, new KeyEventArgs(Keys.Return));
                // After the duplication the database must hold three positions with this serial,
                // each with its repair and its category link.
                Assert.Equal(3, Int($"SELECT count(*) FROM pr_poz WHERE id_dok = {id} AND sn = '{sn}'"));
                Assert.Equal(3, Int($"SELECT count(*) FROM pr_naprawy n, pr_poz p WHERE n.pid_pr_poz = p.pid AND p.id_dok = {id} AND n.opis_naprawy2 = 'Naprawa {sn}'"));
                Assert.Equal(3, Int($"SELECT count(*) FROM naprawy_kategorie k, pr_naprawy n, pr_poz p WHERE k.pid_naprawy = n.pid AND n.pid_pr_poz = p.pid AND p.id_dok = {id} AND k.pid_kat1 = (SELECT pid FROM kat_napraw WHERE nazwa = 'Kopia {sn}')"));
                f.Close();
            });
        }
    }
}
