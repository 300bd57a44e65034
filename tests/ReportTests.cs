/*
 * Exercises the report forms of the Raporty tab against a seeded data set spanning the service
 * database and the isz, nj_pg, produkcja, portal_dealera and RabSerw databases. Zrob builds that
 * set fresh for each fact, using random numbers and a short GUID suffix so its rows can be told
 * apart by value. Ins writes the service rows; Outside writes the other databases over their own
 * connections. Each fact opens one form, fills its filters, presses its buttons and reads the
 * results back through Grid and Column. Export reads the spreadsheet the form writes, and Dispose
 * runs End after every fact.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using OfficeOpenXml;
using servis;
using servis.classes;
using Xunit;
using static Serwis.Tests.Ui;

namespace Serwis.Tests
{
    /// <summary>Issue 10: the reports of the Raporty tab on documents, repairs and stand-in rows made here.</summary>
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// Shared source of the random numbers, codes and serials that make each data set distinct.
        /// </summary>
        static readonly Random rnd = new Random();

        /// <summary>A client with a PZ, a PR of two repaired positions (device with module, component), a WZ position
        /// to return and a KL position; the device is in nj_pg, produkcja, portal_dealera and RabSerw.</summary>
        class Dane
        {
            /// <summary>
            /// g is the eight-character suffix put into names. sn embeds kod and snPodz embeds the
            /// component code 43210, and both end in 1.
            /// </summary>
            public string g, tech, sn, snPodz, mf, nazwa, dealer, nip, miasto;
            public int kod, klient, pz, pr, poz, poz2, naprawa, wz, wzPoz, kl, idKat;
            /// <summary>
            /// Production is one year and 20 days back, sale one year back, and installation five
            /// days after the sale. The reports show these dates as read from the external
            /// databases.
            /// </summary>
            public DateTime prod = DateTime.Today.AddYears(-1).AddDays(-20), sprz = DateTime.Today.AddYears(-1), inst = DateTime.Today.AddYears(-1).AddDays(5);
        }

        /// <summary>
        /// Binds the values as p0, p1 and so on. Returns the first column of the first row as an
        /// int, or 0 when the statement returns no row.
        /// </summary>
        static int Sql(Database db, string sql, params object[] v)
        {
            var c = db.GetCommand(sql);
            for (int i = 0; i < v.Length; i++) c.Parameters.AddWithValue("p" + i, v[i]);
            return Convert.ToInt32(c.ExecuteScalar() ?? 0);
        }

        /// <summary>A row as the program writes it (id = pid).</summary>
        static int Ins(string table, string cols, params object[] v)
        {
            // The placeholder list matches the values one to one, e.g. three values give
            // @p0,@p1,@p2.
            string ps = string.Join(",", v.Select((x, i) => "@p" + i));
            int pid = Sql(MainForm.db, "INSERT INTO " + table + " (" + cols + ") VALUES (" + ps + ") RETURNING pid", v);
            // The space padding matches whole table names only. So pr gets id = pid, while
            // pr_naprawy, whose name contains pr, stays as inserted.
            if (!" pr_naprawy pr_czesci naprawy_kategorie kategorie kat_napraw ".Contains(" " + table + " "))
                Sql(MainForm.db, "UPDATE " + table + " SET id = pid WHERE pid = @p0", pid);
            return pid;
        }

        /// <summary>
        /// Runs one statement on another database over a new connection, using the Xeon connection
        /// string when xeon is set. The connection is closed even if the statement throws.
        /// </summary>
        static void Outside(string name, bool xeon, string sql, params object[] v)
        {
            var db = new Database();
            db.OpenDB(xeon ? Database.GetConnectionStrXeon(name) : Database.GetConnectionStr(name));
            try { Sql(db, sql, v); } finally { db.CloseConnectionDB(); }
        }

        static Dane Zrob()
        {
            var d = new Dane();
            // Random parts: kod from 10000 to 99998, serials made of six random digits plus a code
            // plus 1, a ZZA module number and a ten-digit NIP.
            d.g = Guid.NewGuid().ToString("N").Substring(0, 8);
            d.kod = rnd.Next(10000, 99999);
            d.sn = rnd.Next(100000, 999999) + d.kod.ToString() + "1";
            d.snPodz = rnd.Next(100000, 999999) + "432101";
            d.mf = "ZZA" + rnd.Next(10000000, 99999999);
            d.nazwa = "Kasa " + d.g;
            d.dealer = "Dealer " + d.g;
            d.nip = rnd.Next(100000, 999999) + "1234";
            d.miasto = "Miasto" + d.g;
            d.tech = "w" + d.g;
            // The technician is created as a user in isz with permission 103. The login filters of
            // the reports are later set to d.tech.
            int idu = rnd.Next(100000, 999999999);
            Outside("isz", false, "INSERT INTO uzytkownicy (idu, login, id_serwisu) VALUES (@p0, @p1, 1)", idu, d.tech);
            Outside("isz", false, "INSERT INTO uzytkownicy_wewnetrzni (idu, nazwisko, imie) VALUES (@p0, 'Technik', @p1)", idu, d.g);
            Outside("isz", false, "INSERT INTO uprawnienia (idu, idk) VALUES (@p0, 103)", idu);
            d.klient = Ins("klienci", "nazwa, nip, kunnr, miasto, ulica, kod", "Klient " + d.g, d.nip, "K" + d.g, d.miasto, "ul. Testowa " + d.g, "41-800");
            // PZ 40 days back and PR 3 days back, with two positions: the device (typ 2, inne 7)
            // and its component with code 43210 (typ 3, inne 2).
            d.pz = Ins("pz", "nr, data, login, id_klienta, id_platnika, id_serwisu", rnd.Next(1, 99999), DateTime.Today.AddDays(-40), "serwis", d.klient, d.klient, 1);
            Ins("pz_poz", "id_dok, nazwa, sn, ilosc, kod_wyrobu, index", d.pz, d.nazwa, d.sn, 1, d.kod, "IDX" + d.g);
            d.pr = Ins("pr", "nr, data, login, id_klienta, id_platnika, id_serwisu, id_pz", rnd.Next(1, 99999), DateTime.Today.AddDays(-3), "serwis", d.klient, d.klient, 1, d.pz);
            d.poz = Ins("pr_poz", "id_dok, nazwa, sn, ilosc, typ, inne, kod_wyrobu, index", d.pr, d.nazwa, d.sn, 1, 2, 7, d.kod, "IDX" + d.g);
            d.poz2 = Ins("pr_poz", "id_dok, nazwa, sn, ilosc, typ, inne, kod_wyrobu, index", d.pr, "Płyta " + d.g, d.snPodz, 1, 3, 2, 43210, "PLY" + d.g);
            d.idKat = Ins("kategorie", "nazwa", "DK " + d.g);
            int kat1 = Ins("kat_napraw", "nazwa, pid_rodzica, lp", "Zasilanie " + d.g, 0, 1);
            // The device repair has category idKat, module mf and pid_naprawy 3. The component
            // repair has pid_naprawy 26 and no category. Both are finished now, under d.tech.
            d.naprawa = Ins("pr_naprawy", "pid_pr_poz, pid_naprawy, pid_wymiany, pid_kategori, opis_naprawy1, nr_modulu, nr_nowy_modulu, data_zakonczenia, zakonczona, rozpoczeta, login, id_serwisu",
                d.poz, 3, 2, d.idKat, "Wymiana modułu " + d.g, d.mf, "", DateTime.Now, 1, 1, d.tech, 1);
            Ins("pr_naprawy", "pid_pr_poz, pid_naprawy, pid_wymiany, opis_naprawy1, data_zakonczenia, zakonczona, rozpoczeta, login, id_serwisu",
                d.poz2, 26, 2, "Naprawa płyty " + d.g, DateTime.Now, 1, 1, d.tech, 1);
            // One part on the device repair and one repair category kat1; the Naprawy and quality
            // reports show both.
            Ins("pr_czesci", "pid_pr_poz, pid_prna_poz, nazwa, ilosc", d.poz, d.naprawa, "Zasilacz " + d.g, 1);
            Ins("naprawy_kategorie", "pid_naprawy, pid_kat1", d.naprawa, kat1);
            // WZ 35 days back with one position. Its id_uwagi 2 is shown by the history as do
            // zwrotu, and the returns report ages it from this date.
            d.wz = Ins("wz", "nr, data, login, id_klienta, id_platnika, id_serwisu, wysylka, przez, list", rnd.Next(1, 99999), DateTime.Today.AddDays(-35), "serwis", d.klient, d.klient, 1, 1, "", "L" + d.g);
            d.wzPoz = Ins("wz_poz", "id_dok, nazwa, sn, ilosc, id_uwagi, index", d.wz, "Wymiennik " + d.g, "W" + d.g, 1, 2, "WYM" + d.g);
            d.kl = Ins("kl", "nr, data, login, id_klienta, id_platnika, id_serwisu", rnd.Next(1, 99999), DateTime.Today.AddDays(-2), "serwis", d.klient, d.klient, 1);
            // KL position of 3 at 10.257 with no discount. The history shows 30.77, which is 3 ×
            // 10.257 = 30.771 rounded, not 3 × 9.5.
            Ins("kl_poz", "id_dok, nazwa, ilosc, cena, rabat, cena_po_rabat", d.kl, "Robocizna " + d.g, 3, 10.257m, 0m, 9.5m);
            Ins("wyroby", "nazwa, kod_wyr, fiskalne, seria", d.nazwa, d.kod, true, "ZZA");

            // The component product uses the fixed code 43210 in every data set, hence ON CONFLICT
            // DO NOTHING on it.
            Outside("nj_pg", false, "INSERT INTO wyroby (kod_wyr, nazwa_wyr) VALUES (@p0, @p1) ON CONFLICT DO NOTHING", d.kod, d.nazwa);
            Outside("nj_pg", false, "INSERT INTO wyroby (kod_wyr, nazwa_wyr) VALUES (43210, 'Płyta główna') ON CONFLICT DO NOTHING");
            // One statement creates the device and two components with code 43210, the module mf
            // and the component snPodz, all with the production date. This is what ties the module
            // and the component to the device.
            Outside("nj_pg", false, "WITH u AS (INSERT INTO urzadzenia (nr_urz, kod_wyr, data_prod, mcgw) VALUES (@p0, @p1, @p2, 12) RETURNING id_urz) " +
                "INSERT INTO podzespoly (id_urz, nr_podz, kod_wyr, data_prod) SELECT id_urz, @p3, 43210, @p2 FROM u UNION ALL SELECT id_urz, @p4, 43210, @p2 FROM u",
                d.sn, d.kod, d.prod, d.mf, d.snPodz);
            // A production order dated d.prod, holding the device serial.
            int zlec = rnd.Next(1000000, 99999999);
            Outside("produkcja", false, "INSERT INTO zlecenia (id, data) VALUES (@p0, @p1)", zlec, d.prod);
            Outside("produkcja", false, "INSERT INTO kk_wyroby (sn, id_zlec) VALUES (@p0, @p1)", d.sn, zlec);
            // The sale chain: serial to delivery D plus g, invoice item F plus g to that delivery,
            // and invoice ZF01 dated d.sprz.
            Outside("portal_dealera", true, "INSERT INTO gwr_serial_nr (sn, vbeln, matnr) VALUES (@p0, @p1, 'M1')", d.sn, "D" + d.g);
            Outside("portal_dealera", true, "INSERT INTO gwr_invoice_item (vbeln, numer_dostawy, matnr) VALUES (@p0, @p1, 'M1')", "F" + d.g, "D" + d.g);
            Outside("portal_dealera", true, "INSERT INTO gwr_invoice (vbeln, typ, data_fak) VALUES (@p0, 'ZF01', @p1)", "F" + d.g, d.sprz);
            // The installation record, dated d.inst, names the dealer with NIP 9 plus the client
            // NIP, and the client under p_nazwa and p_nip.
            Outside("RabSerw", true, "INSERT INTO rab_serw (sn_sap, data, typ_kasy, barcode, f_nazwa, f_nip, p_nazwa, p_nip) VALUES (@p0, @p1, 'ONLINE', @p0, @p2, @p3, @p4, @p5)",
                d.sn, d.inst, d.dealer, "9" + d.nip, "Klient " + d.g, d.nip);
            return d;
        }

        [Fact]
        public void HistoriaShowsTheChosenClientsPzPrWzKlPositionsAndAddress()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                // The Klienci picker is answered by searching the NIP; the handler is set before
                // btHistoria_Click shows the picker.
                Ui.When("Klienci", f =>
                {
                    Ui.Field<TextBox>(f, "tbFind").Text = d.nip;
                    Ui.Click(f, "btWybierz");
                });
                Call(MainForm.Instance, "btHistoria_Click", null, EventArgs.Empty);
                // The history form is the last one open. Its PR grid lists both positions, ordered
                // here with the device first because false sorts before true.
                var h = Application.OpenForms.OfType<HistoriaDok>().Last();
                Assert.Equal("Klient " + d.g, Ui.Field<TextBox>(h, "tbNazwa").Text);
                Assert.Equal(d.miasto, Ui.Field<TextBox>(h, "tbMiasto").Text);
                Assert.Equal(d.sn, Column(Grid(h, "dgPZ"), "sn").Single());
                Assert.Equal(new[] { d.sn, d.snPodz }, Column(Grid(h, "dgPR"), "sn").OrderBy(x => x != d.sn));
                Assert.Equal("do zwrotu", ((DataTable)Grid(h, "dgWZ").DataSource).Rows[0]["uwaga"]);
                Assert.Equal(30.77m, ((DataTable)Grid(h, "dgKL").DataSource).Rows[0]["wart_klienta"]);
                system.CloseAllTabPages();
            });
        }

        [Fact]
        public void WizardIssuesTheTickedRepairedPositionsOnANewWz()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                var w = Open(new wizard());
                var k1 = Ui.Field<servis.steps.wyborKlienta>(w, "krok1");
                Ui.When("Klienci", f =>
                {
                    Ui.Field<TextBox>(f, "tbFind").Text = d.nip;
                    Ui.Click(f, "btWybierz");
                });
                // Step 1 picks the client through the same picker. Step 2 lists both PR positions,
                // and only the ticked device goes onto the WZ.
                Call(k1, "btWybierz_Click", null, EventArgs.Empty);
                Assert.Equal(d.klient, k1.klient.id);
                Ui.Click(w, "btDalej");
                var k2 = Ui.Field<servis.steps.wyborPozycji>(w, "krok2");
                var dg = Ui.Field<DataGridView>(k2, "dg");
                Assert.Equal(2, dg.Rows.Count);
                Ui.Tick(dg, dg.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["sn"].Value.ToString() == d.sn).Index, "wybrana");
                Ui.Click(w, "btDalej");
                var wz = Application.OpenForms.OfType<WZ>().Last();
                // Rows in Deleted state are skipped before checking that only the device was
                // carried over, with the PR id as the request.
                var rows = wz.pozWZ.dtPozycje.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
                Assert.Contains(rows, r => r["sn"].ToString() == d.sn);
                Assert.DoesNotContain(rows, r => r["sn"].ToString() == d.snPodz);
                Assert.Equal(d.pr, wz.wz.RequestId);
                Assert.Equal(d.klient, wz.wz.klient.id);
                system.CloseAllTabPages();
            });
        }

        [Fact]
        public void KontrolaJakosciListsRepairsWithStandInDatesFiltersCountsOpensPrAndExports()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                var f = Open(new QualityControlForm());
                // Filtering by the product name typed in tbKodWyrobu, with repairs from 10 days
                // back, leaves just the seeded device row with its part and three dates.
                Ui.Field<TextBox>(f, "tbNazwa").Text = "";
                Ui.Field<TextBox>(f, "tbKodWyrobu").Text = d.nazwa;
                Ui.Field<DateTimePicker>(f, "tbData1").Value = DateTime.Today.AddDays(-10);
                Ui.Click(f, "btOk");
                var g = Grid(f, "dgRap");
                Assert.Equal(d.sn, Column(g, "sn").Single());
                Assert.Equal("Zasilacz " + d.g, Column(g, "czesci").Single());
                Assert.Equal(d.prod.ToString("yyyy-MM-dd"), Column(g, "data_produkcji").Single());
                Assert.Equal(d.sprz.ToString("yyyy-MM-dd"), Column(g, "data_sprzedazy").Single());
                Assert.Equal(d.inst.ToString("yyyy-MM-dd"), Column(g, "data_instalacji").Single());
                Assert.Equal("1", Ui.Field<TextBox>(f, "tbSprzedane").Text);
                Assert.Equal("1", Ui.Field<TextBox>(f, "tbZainstalowane").Text);
                // The ratio field may carry decimals, so trailing zeros and separators are trimmed
                // before comparing it to 1.
                Assert.Equal("1", Ui.Field<TextBox>(f, "tbUszkodzoneSprzedane").Text.TrimEnd('0', ',', '.'));

                var kat = Ui.Field<ComboBox>(f, "cbKatTK");
                kat.SelectedValue = d.idKat;
                // Filtr is called directly after each change. The category and the login each keep
                // the one row, po gw. removes it, and clearing the type brings it back.
                Call(f, "Filtr");
                Assert.Equal(1, g.Rows.Count);
                kat.SelectedIndex = 0;
                Ui.Field<ComboBox>(f, "cbLogin").SelectedValue = d.tech;
                Call(f, "Filtr");
                Assert.Equal(1, g.Rows.Count);
                Ui.Field<ComboBox>(f, "cbRodzaj").Text = "po gw.";
                Call(f, "Filtr");
                Assert.Equal(0, g.Rows.Count);
                Ui.Field<ComboBox>(f, "cbRodzaj").Text = "";
                Call(f, "Filtr");

                // Clicking the nr cell of row 0 opens its PR in a tab.
                Call(f, "dgRap_CellClick", g, new DataGridViewCellEventArgs(g.Columns["nr"].Index, 0));
                AssertPrTabOpened(d.pr);
                var x = Export(f, "btEksport");
                // The first sheet's header row matches the visible grid headers, and its next row
                // holds the serial.
                Assert.Equal(Headers(g), x[0][0]);
                Assert.Contains(d.sn, x[0][1]);

                // no filter at all: X clears the dates, and neither a code nor a name
                Ui.Click(f, "btZeruj");
                Ui.Field<TextBox>(f, "tbKodWyrobu").Text = "";
                Ui.Click(f, "btOk");
                Assert.Contains(d.sn, Column(g, "sn"));
                f.Close();
            });
        }

        [Fact]
        public void NaprawyListsRepairsWithCategoryAndPartsOpensPrAndExports()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                var f = Open(new xlsNaprawy());
                Ui.Field<DateTimePicker>(f, "tbOd").Value = DateTime.Today.AddDays(-10);
                Ui.Field<TextBox>(f, "tbNIP").Text = d.nip;
                Ui.Field<TextBox>(f, "tbMF").Text = d.mf;
                // With NIP, module and rbUrzadzen set, only the device repair shows. Clearing the
                // module and choosing all adds the component repair: 2 grid rows and 3 sheet rows
                // with the header.
                Ui.Field<RadioButton>(f, "rbUrzadzen").Checked = true;
                Ui.Click(f, "btOk");
                var g = Grid(f, "dgQuery");
                Assert.Equal(d.sn, Column(g, "sn").Single());
                Assert.Equal("Zasilanie " + d.g, Column(g, "kategoria").Single());
                Assert.Equal("Zasilacz " + d.g, Column(g, "czesci").Single());
                Assert.Equal(d.inst.ToShortDateString(), Column(g, "data_instalacji").Single());
                Ui.Field<TextBox>(f, "tbMF").Text = "";
                Ui.Field<RadioButton>(f, "rbWszystkie").Checked = true;
                Ui.Click(f, "btOk");
                Assert.Equal(2, g.Rows.Count);

                Call(f, "dgQuery_CellClick", g, new DataGridViewCellEventArgs(0, 0));
                AssertPrTabOpened(d.pr);
                var x = Export(f, "btEksport");
                Assert.Equal(Headers(g), x[0][0]);
                Assert.Equal(3, x[0].Length);
                f.Close();
            });
        }

        [Fact]
        public void WskaznikiCountsTurnaroundForDevicesAndComponentsAndExportsBothSheets()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                var f = Open(new xlsWskazniki());
                Ui.Field<ComboBox>(f, "cbLogin").SelectedValue = d.tech;
                Ui.Click(f, "btOk"); // the branch left blank: every branch
                var g = Grid(f, "dgQuery");
                // One row each for device (U) and component (P), both with indicator 4. The export
                // gives two sheets, the second with a header and two rows.
                Assert.Equal(new[] { "U", "P" }, Column(g, "jakie"));
                Assert.Equal(new[] { "4", "4" }, Column(g, "wskaznik"));
                Assert.Equal("1", Ui.Field<TextBox>(f, "tbIloscUrzadzen").Text);
                Assert.Equal("4", Ui.Field<TextBox>(f, "tbSumWskPod").Text);
                Assert.StartsWith("4", Ui.Field<TextBox>(f, "tbWskUrzadzen").Text);
                var x = Export(f, "btEksport");
                Assert.Equal(2, x.Length);
                // x[0][1][1] is the second cell of the first data row on the first sheet.
                Assert.Equal("1", x[0][1][1]);
                Assert.Equal(3, x[1].Length);
                f.Close();
            });
        }

        [Fact]
        public void ModulFiskalnyShowsTheDevicesAndRepairsOfTheModuleAndExportsBothSheets()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                var f = Open(new xlsMF());
                Ui.Field<TextBox>(f, "tbMF").Text = d.mf;
                Ui.Click(f, "btOk");
                // The module leads to the device through its nj_pg component row. dgKasy lists the
                // device and dgSerwis its repair; sheet 1 carries the name, sheet 2 the repair
                // description.
                Assert.Equal(d.sn, Column(Grid(f, "dgKasy"), "sn").Single());
                Assert.Equal(d.sn, Column(Grid(f, "dgSerwis"), "sn2").Single());
                var x = Export(f, "btEksport");
                Assert.Equal(2, x.Length);
                Assert.Contains(d.nazwa, x[0][1]);
                Assert.Contains("Wymiana modułu " + d.g, x[1][1]);
                f.Close();
            });
        }

        [Fact]
        public void HistoriaUrzadzeniaProcentowoAndMiastoShowTheRowsOfTheirInput()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                var sn = Open(new RapSN());
                Ui.Field<TextBox>(sn, "tbSN").Text = d.sn;
                Call(sn, "btSzukaj_Click", null, EventArgs.Empty);
                var g = Grid(sn, "dgHistoria");
                // The serial's history has one Naprawa, one PR and one PZ row; sorting the types
                // makes the check independent of row order.
                Assert.Equal(new[] { "Naprawa", "PR", "PZ" }, Column(g, "typ").OrderBy(x => x));
                // Otworz opens the document of the current row, here the PR.
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["typ"].Value == "PR").Cells["nr"];
                Call(sn, "Otworz");
                AssertPrTabOpened(d.pr);
                sn.Close();

                // A random day between 1990-01-01 and 8999 days later, so the one-day range of the
                // percentage report seldom meets other repairs.
                var dzien = new DateTime(1990, 1, 1).AddDays(rnd.Next(0, 9000));
                // A third repair is added on the device, then every repair of both positions is
                // moved to that day. That gives two with pid_naprawy 3 and one with 26: 2 of 3 =
                // 66,67 and 1 of 3 = 33,33.
                Ins("pr_naprawy", "pid_pr_poz, pid_naprawy, data_zakonczenia, zakonczona", d.poz, 3, dzien, 1);
                MainForm.db.SQLCmd("UPDATE pr_naprawy SET data_zakonczenia = '" + dzien.ToString("yyyy-MM-dd") + "' WHERE pid_pr_poz IN (" + d.poz + "," + d.poz2 + ")");
                var p = Open(new RapProcentowy());
                Ui.Field<DateTimePicker>(p, "dt1").Value = Ui.Field<DateTimePicker>(p, "dt2").Value = dzien;
                Call(p, "btPokaz_Click", null, EventArgs.Empty);
                var t = (DataTable)Grid(p, "dgNaprawy").DataSource;
                Assert.Equal(new[] { "Wymiana modułu fiskalnego 2 66,67", "Wymontowanie modułu fiskalnego 1 33,33" },
                    t.Rows.Cast<DataRow>().Select(r => r["usluga"] + " " + r["ilosc"] + " " + r["procent"]));
                Assert.Equal("Razem napraw: 3", Ui.Field<Label>(p, "lbRazem").Text);
                p.Close();

                var m = Open(new RapMiasto());
                // The city is typed in upper case, yet both serials of the client must appear.
                Ui.Field<TextBox>(m, "tbMiasto").Text = d.miasto.ToUpper();
                Call(m, "btPokaz_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { d.sn, d.snPodz }, Column(Grid(m, "dgUrzadzenia"), "sn").OrderBy(x => x != d.sn));
                m.Close();
            });
        }

        [Fact]
        public void RaportPodzespoluShowsTheComponentsNameDevicesAndTheChosenDevicesDates()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                var f = Open(new RapCzesci());
                Ui.Field<TextBox>(f, "tbSN").Text = d.snPodz;
                Ui.Click(f, "btOK");
                Assert.Equal("Płyta główna", Ui.Field<TextBox>(f, "tbNazwa").Text);
                var g = Grid(f, "dgUrzadzenia");
                Assert.Equal(d.sn, Column(g, "sn").Single());
                // RowEnter on row 0 fills the installation and production dates and ticks the
                // guarantee for a device sold a year ago.
                Call(f, "dgUrzadzenia_RowEnter", g, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal(d.inst.ToShortDateString(), Ui.Field<TextBox>(f, "tbDataInst").Text);
                Assert.Equal(d.prod.ToShortDateString(), Ui.Field<TextBox>(f, "tbDataProd").Text);
                Assert.True(Ui.Field<CheckBox>(f, "cbGwarancja").Checked);

                // Sold three years ago and never installed: an extension counted from the installation gives no guarantee.
                Outside("RabSerw", true, "DELETE FROM rab_serw WHERE sn_sap = @p0", d.sn);
                // 1100 days before today puts the sale about three years back.
                Outside("portal_dealera", true, "UPDATE gwr_invoice SET data_fak = current_date - 1100 WHERE vbeln = @p0", "F" + d.g);
                Outside("portal_dealera", true, "INSERT INTO gwr_gwarancje_invoice (sn, czas) VALUES (@p0, 12)", d.sn);
                Call(f, "dgUrzadzenia_RowEnter", g, new DataGridViewCellEventArgs(0, 0));
                Assert.False(Ui.Field<CheckBox>(f, "cbGwarancja").Checked);
                f.Close();
            });
        }

        [Fact]
        public void ZwrotyWzListsOldPositionsToReturnStoresTicksAndReminderAndExports()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                // An author row in the service database's uzytkownicy; the reminder must store its
                // pid.
                int autor = Sql(MainForm.db, "INSERT INTO uzytkownicy (login, nazwisko) VALUES (@p0, @p1) RETURNING pid", d.tech, "Autor " + d.g);
                var f = Open(new RapZwrotow());
                Ui.Field<DateTimePicker>(f, "dt1").Value = DateTime.Today.AddDays(-60);
                Ui.Click(f, "btOdswiez");
                var g = Grid(f, "dgWZ");
                var r = g.Rows.Cast<DataGridViewRow>().Single(x => Convert.ToInt32(x.Cells["pid"].Value) == d.wzPoz);
                Assert.Equal("Klient " + d.g, r.Cells["klient"].Value);
                var x1 = Export(f, "btExcel");
                Assert.Equal(Headers(g), x1[0][0]);
                // The export holds the WZ position's serial together with the WZ date, 35 days
                // back, as yyyy-MM-dd.
                Assert.Contains(x1[0], row => row.Contains("W" + d.g) && row.Contains(DateTime.Today.AddDays(-35).ToString("yyyy-MM-dd")));

                // tbIlosc bounds the age. At 40 the 35-day-old position drops out; at 30 it is
                // listed again.
                Ui.Field<TextBox>(f, "tbIlosc").Text = "40";
                Ui.Click(f, "btOdswiez");
                Assert.DoesNotContain(g.Rows.Cast<DataGridViewRow>(), x => Convert.ToInt32(x.Cells["pid"].Value) == d.wzPoz);
                Ui.Field<TextBox>(f, "tbIlosc").Text = "30";
                Ui.Click(f, "btOdswiez");
                r = g.Rows.Cast<DataGridViewRow>().Single(x => Convert.ToInt32(x.Cells["pid"].Value) == d.wzPoz);
                Ui.Tick(g, r.Index, "zwrocono");
                Ui.Tick(g, r.Index, "monit");
                // Clicking data_monitu shows the dtp picker, whose value becomes the reminder
                // date.
                g.CurrentCell = r.Cells["data_monitu"];
                Call(f, "dgWZ_CellClick", g, new DataGridViewCellEventArgs(g.Columns["data_monitu"].Index, r.Index));
                Ui.Field<DateTimePicker>(f, "dtp").Value = DateTime.Today.AddDays(7);
                Ui.Choose(g, r.Index, "id_autora_monitu", "Autor " + d.g);
                // btOk stores the ticks, the date and the author; afterwards the position is no
                // longer listed.
                Ui.Click(f, "btOk");
                var t = MainForm.db.GetDTFromDB("SELECT zwrocono, monit, data_monitu, id_autora_monitu FROM wz_poz WHERE pid = " + d.wzPoz).Rows[0];
                Assert.Equal(1, t["zwrocono"]);
                Assert.Equal(1, t["monit"]);
                Assert.Equal(DateTime.Today.AddDays(7), t["data_monitu"]);
                Assert.Equal(autor, t["id_autora_monitu"]);
                Assert.DoesNotContain(g.Rows.Cast<DataGridViewRow>(), x => Convert.ToInt32(x.Cells["pid"].Value) == d.wzPoz);
                f.Close();
            });
        }

        [Fact]
        public void UrzadzeniaKlientaIDealeraListTheirDevicesWithInstallDatesAndExport()
        {
            Ui.Run(() =>
            {
                Session();
                var d = Zrob();
                var f = Open(new RapKlient());
                // Searching the client NIP fills the name and lists the device with its install
                // date and dealer. The sheet's first data row has the serial in its second column.
                Ui.Field<TextBox>(f, "tbKlient").Text = d.nip;
                Ui.Click(f, "btOk");
                var g = Grid(f, "dg");
                Assert.Equal("Klient " + d.g, Ui.Field<TextBox>(f, "tbNazwa").Text);
                Assert.Equal(d.sn, Column(g, "sn").Single());
                Assert.Equal(d.inst.ToShortDateString(), Column(g, "data").Single());
                Assert.Equal(d.dealer, Column(g, "dealer").Single());
                var x = Export(f, "btEksport");
                Assert.Equal(Headers(g), x[0][0]);
                Assert.Equal(d.sn, x[0][1][1]);

                // Searching the dealer in lower case switches to the dealer view, where the dealer
                // column shows the client instead.
                Ui.Field<TextBox>(f, "tbDealer").Text = d.dealer.ToLower();
                Ui.Click(f, "btOk");
                Assert.Equal(d.dealer, Ui.Field<TextBox>(f, "tbDNazwa").Text);
                Assert.Equal("Klient " + d.g, Column(g, "dealer").Single());
                f.Close();
            });
        }

        /// <summary>
        /// xUnit calls Dispose after each fact; End runs through Ui.Run like the facts themselves.
        /// </summary>
        public void Dispose()
        {
            Ui.Run(End);
        }

        /// <summary>
        /// Shows the form and pumps messages for 200 ms before the caller touches its fields.
        /// </summary>
        static T Open<T>(T f) where T : Form
        {
            f.Show();
            Ui.Pump(200);
            return f;
        }

        static DataGridView Grid(object f, string name) { return Ui.Field<DataGridView>(f, name); }

        static string[] Column(DataGridView g, string col)
        {
            // The column is matched by name or by bound property, taking the first match. Cells
            // become strings, with null giving an empty string.
            var c = g.Columns.Cast<DataGridViewColumn>().First(x => x.Name == col || x.DataPropertyName == col);
            return g.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[c.Index].Value)).ToArray();
        }

        /// <summary>Clicks Eksport (answering the message that no spreadsheet program opens it) and reads the sheets back.</summary>
        static string[][][] Export(Form f, string button)
        {
            // The old file is deleted first so only a file written by this click is read.
            File.Delete("servis.xlsx");
            Ui.Answer(DialogResult.OK);
            Ui.Click(f, button);
            Ui.Pump(300);
            // Returns arrays indexed by sheet, row and column, from 1 to each sheet's used end, so
            // [s][0] is a sheet's header row.
            using (var p = new ExcelPackage(new FileInfo("servis.xlsx")))
                return p.Workbook.Worksheets.Select(ws => Enumerable.Range(1, ws.Dimension.End.Row)
                    .Select(r => Enumerable.Range(1, ws.Dimension.End.Column).Select(c => Convert.ToString(ws.Cells[r, c].Value)).ToArray()).ToArray()).ToArray();
        }

        static string[] Headers(DataGridView g)
        {
            // Visible headers in column order, for comparing with the export's header row.
            return g.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray();
        }

        /// <summary>The tab a Nr PR link opened holds the PR form of that id; the tabs are closed after.</summary>
        static void AssertPrTabOpened(int prId)
        {
            // LastOrDefault picks the most recently opened PR form.
            var pr = Application.OpenForms.OfType<PR>().LastOrDefault();
            Assert.NotNull(pr);
            Assert.Equal(prId, pr.pr.id);
            system.CloseAllTabPages();
        }
    }
}
