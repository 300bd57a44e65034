/*
 * Drives the PZ and WZ screens of the service program end to end against its database. Each fact
 * seeds rows with SQL, opens forms in main window tabs, clicks their buttons and then checks both
 * the grids and the stored rows. PzZeZn builds the common starting point: a ZN with one warranty
 * position already taken into a saved PZ. Klient and Pr seed clients and a PR for that PZ. InTab
 * and Dodaj register a handler for a form before the click that opens it, so the registration has
 * to come first. Every name carries the marker U, which the searches and assertions use to find
 * this run's rows.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using servis;
using servis.classes;
using servis.controls;
using Xunit;
using static Serwis.Tests.Ui;

namespace Serwis.Tests
{
    /// <summary>PZ receipts and WZ delivery notes: Przegląd PZ/WZ, the PZ and WZ forms, printing, WZ to SAP.</summary>
    public class PzWzTests
    {
        /// <summary>
        /// Marker appended to seeded names, serials, waybills and the mail address. The second fact
        /// reads its first six characters as hexadecimal, so they must parse that way.
        /// </summary>
        readonly string U = Ui.Mark();

        /// <summary>
        /// The CTE draws one nextval from klienci_pid_seq and uses it for both pid and id, so the
        /// two always match; that value is returned.
        /// </summary>
        static int Klient(string nazwa)
        {
            return (int)Sql("WITH n AS (SELECT nextval('klienci_pid_seq')::int p) INSERT INTO klienci (pid, id, nazwa, ulica, kod, miasto, kunnr) SELECT p, p, @p0, 'Ulica 1', '00-950', 'Miasto', '' FROM n RETURNING pid", nazwa);
        }

        /// <summary>A ZN with one position (warranty, sent by the client) taken into a PZ, as the ZN acceptance makes it.</summary>
        GoodsReceipt PzZeZn(int kl, int statusZn)
        {
            // The ZN number is 90000 plus pid modulo 9000, so pid 12345 gives 93345, and every
            // number falls between 90000 and 98999. The status comes from the caller, and the mail
            // address built from U is what the WZ fact later finds in a sent mail.
            int zn = (int)Sql("WITH n AS (SELECT nextval('rma_pid_seq')::int p) INSERT INTO rma (pid, id, nr, data, login, id_klienta, id_platnika, id_serwisu, status, wysylac_mail, mail) SELECT p, p, 90000 + p % 9000, current_date, 'serwis', @p0, @p0, 1, @p1, 1, @p2 FROM n RETURNING pid", kl, statusZn, U + "@klient.example");
            // A single warranty position; its pid is what the PZ position below links back to
            // through id_rma_poz.
            int znPoz = (int)Sql("INSERT INTO rma_poz (id_dok, nazwa, sn, gwarancja) VALUES (@p0, 'Kasa " + U + "', 'SN" + U + "', 1) RETURNING pid", zn);
            // Client and payer are the same client. The first Save takes the next number for today
            // and must succeed before the ZN link, waybill and note are set.
            var g = new GoodsReceipt();
            g.klient.GetKlientFromServis(kl);
            g.platnik.GetKlientFromServis(kl);
            string nr = g.GetNextDocNumber(0).ToString();
            Assert.True(g.Save(ref nr, DateTime.Today.ToShortDateString(), g));
            // These fields are filled only after the numbered save. The parameterless Save's
            // result becomes g.id, which the position row and every caller rely on.
            g.RmaId = zn;
            g.list = "9" + U;
            g.notatka = "Notatka " + U;
            g.id = g.Save();
            // The PZ position is written straight into pz_poz with the same name and serial as the
            // ZN position.
            Sql("WITH n AS (SELECT nextval('pz_poz_pid_seq')::int p) INSERT INTO pz_poz (pid, id, id_dok, nazwa, sn, ilosc, id_rma_poz) SELECT p, p, @p0, 'Kasa " + U + "', 'SN" + U + "', 1, @p1 FROM n", g.id, znPoz);
            return g;
        }

        /// <summary>
        /// Inserts a PR for the given PZ with number 1, using kl as both client and payer. Once
        /// such a row exists, the PZ form refuses to make another WZ or PR.
        /// </summary>
        static int Pr(int kl, int pz)
        {
            return (int)Sql("WITH n AS (SELECT nextval('pr_pid_seq')::int p) INSERT INTO pr (pid, id, nr, data, id_klienta, id_platnika, id_serwisu, id_pz) SELECT p, p, 1, current_date, @p0, @p0, 1, @p1 FROM n RETURNING id", kl, pz);
        }

        /// <summary>
        /// Takes the most recently added tab whose trimmed title matches. Returns its first control
        /// as T, or null when no tab matches or the control is of another type.
        /// </summary>
        static T Tab<T>(string name) where T : Form
        {
            var tp = MainForm.Instance.tcMain.TabPages.Cast<TabPage>().LastOrDefault(t => t.Text.Trim() == name);
            return tp == null ? null : tp.Controls[0] as T;
        }

        /// <summary>Runs open (which waits on the tab, as Przeglad does) and acts on the form of that type once it shows, then closes it.</summary>
        static void InTab(string type, Action<Form> act, Action open)
        {
            // act runs inside the Ui.When callback. A failure there is kept and rethrown after
            // open returns, wrapped with the form type as its message. The form is closed either
            // way unless it is already disposed.
            Exception err = null;
            Ui.When(type, f => { try { act(f); } catch (Exception e) { err = e; } finally { if (!f.IsDisposed) f.Close(); } });
            open();
            if (err != null) throw new Exception(type, err);
        }

        /// <summary>
        /// The Wyroby handler is registered before btDodaj is clicked, because that click brings
        /// the picker up. The handler searches for the name and confirms with btWejdz.
        /// </summary>
        static void Dodaj(Form f, string nazwa)
        {
            Ui.When("Wyroby", w => { Ui.Field<TextBox>(w, "tbFind").Text = nazwa; Ui.Click(w, "btWejdz"); });
            Ui.Click(f, "btDodaj");
        }


        [Fact]
        public void PrzegladPzListsSearchesShowsSerialsPrintsOpensAndDeletesWithTheZnBackToStatus1()
        {
            Ui.Run(() =>
            {
                Session();
                int kl = Klient("Odbiorca " + U);
                GoodsReceipt g = PzZeZn(kl, 4);
                // Expected overview number: PZ/ plus the number zero-padded to five digits plus
                // /ZAB, e.g. nr 42 shows as PZ/00042/ZAB.
                string nr = "PZ/" + g.nr.ToString().PadLeft(5, '0') + "/ZAB";
                // An empty GoodsReceipt makes the overview list PZ documents; it is added as its
                // own tab.
                var p = new Przeglad(new GoodsReceipt());
                system.NewTab(p, "Przegląd PZ");
                try
                {
                    var dg = Ui.Field<myGrid>(p, "dgDokum");
                    var tb = Ui.Field<TextBox>(p, "tbFind");
                    // Searching by the unique client name must leave exactly this PZ. The number,
                    // waybill and login searches only need to include it.
                    tb.Text = "Odbiorca " + U;
                    Assert.Equal(1, dg.Rows.Count);
                    Assert.Equal(nr, dg.Rows[0].Cells["clNr"].Value);
                    tb.Text = nr;
                    Assert.Contains(dg.Rows.Cast<DataGridViewRow>(), r => (int)r.Cells["clId"].Value == g.id);
                    tb.Text = g.list;
                    Assert.Contains(dg.Rows.Cast<DataGridViewRow>(), r => (int)r.Cells["clId"].Value == g.id);
                    tb.Text = "serwis";
                    Assert.True(dg.Rows.Count >= 1);
                    // The search is set back to the client name so row 0 is this PZ for the hover
                    // and the buttons below.
                    tb.Text = "Odbiorca " + U;

                    // Hovering row 0 shows the serials of its positions in lbInfo, framed by
                    // single spaces.
                    Call(p, "dgDokum_CellMouseEnter", null, new DataGridViewCellEventArgs(0, 0));
                    Assert.Equal(" SN" + U + " ", Ui.Field<Label>(p, "lbInfo").Text);

                    // Taken one second early so a PDF written in the same second still counts; the
                    // PDF check uses it as the earliest time, together with the client name and
                    // one expected file.
                    var od = DateTime.UtcNow.AddSeconds(-1);
                    Ui.Click(p, "btDrukuj");
                    Assert.NotEmpty(Pdfs(od, "Odbiorca " + U, 1));

                    string opened = null;
                    // btWejdz opens the PZ in a tab. Its number field holds only the padded
                    // digits, without the PZ/ and /ZAB parts.
                    InTab("PZ", f => opened = Ui.Field<numeryDok>(f, "nuDok").DocumentNumber, () => Ui.Click(p, "btWejdz"));
                    Assert.Equal(g.nr.ToString().PadLeft(5, '0'), opened);

                    // The Yes is queued before the click so the delete confirmation gets its
                    // answer.
                    Ui.Answer(DialogResult.Yes);
                    Ui.Click(p, "btUsun");
                    Assert.Equal(0, dg.Rows.Count);
                    // Deleting removes the header, its positions and its dok_klienci copy, so the
                    // three counts sum to zero. The linked ZN moves from status 4 back to 1.
                    Assert.Equal(0L, Count("SELECT count(*) FROM pz WHERE id = @p0", g.id) + Count("SELECT count(*) FROM pz_poz WHERE id_dok = @p0", g.id) + Count("SELECT count(*) FROM dok_klienci WHERE typ = 'pz' AND pid_dok = @p0", g.id));
                    Assert.Equal(1, (int)Sql("SELECT status FROM rma WHERE id = @p0", g.RmaId));
                }
                finally { End(); }
            });
        }

        [Fact]
        public void NewPzFromPrzegladGetsClientPositionsAndIsSavedUnderItsNumber()
        {
            Ui.Run(() =>
            {
                Session();
                Klient("Odb " + U);
                Klient("Plat " + U);
                // Product code for this run: 60000 plus the first six marker characters read as
                // hex, modulo 30000. E.g. 00a1b2 is 41394, giving 71394; the range is 60000 to
                // 89999. Any existing product with that code is removed first.
                int kod = 60000 + (int)(Convert.ToUInt32(U.Substring(0, 6), 16) % 30000);
                Sql("DELETE FROM wyroby WHERE kod_wyr = @p0", kod);
                Sql("INSERT INTO wyroby (nazwa, kod_wyr, index) VALUES (@p0, @p1, @p2)", "Wyrob " + U, kod, "IX" + U);
                // The serial carries the product code between a fixed prefix and a final digit.
                string serial = "000123" + kod + "5";
                // A PZ of another client, whose number is typed in later to trigger the
                // taken-number prompt.
                var zajety = PzZeZn(Klient("Inny " + U), 1);
                var p = new Przeglad(new GoodsReceipt());
                system.NewTab(p, "Przegląd PZ");
                string noClient = null, taken = null, tab = null;
                int id = 0;
                try
                {
                    InTab("PZ", f =>
                    {
                        var pz = Ui.Field<GoodsReceipt>(f, "pz");
                        var nu = Ui.Field<numeryDok>(f, "nuDok");
                        // Saving before any client is chosen must only show a message, captured in
                        // noClient.
                        Ui.Answer(DialogResult.OK, t => noClient = t);
                        Ui.Click(f, "btZapisz");
                        var kp = Ui.Field<KlientPlatnik>(f, "klientPlatnik1");
                        Pick(kp, true, "Odb " + U);
                        Pick(kp, false, "Plat " + U);
                        Dodaj(f, "Wyrob " + U);
                        var poz = Ui.Field<GoodsReceiptItem>(f, "pozPZ");
                        // keyF1 takes the serial for the current position and must accept it.
                        Assert.True(((PZ)f).keyF1(serial, poz));
                        nu.DocumentNumber = zajety.nr.ToString();
                        // Declining the offer to find a free number leaves the PZ unsaved, so
                        // pz.id stays 0.
                        Ui.Answer(DialogResult.No, t => taken = t);
                        Ui.Click(f, "btZapisz");
                        Assert.Equal(0, pz.id);
                        // Accepting the offer and then the following message saves the PZ under a
                        // free number. The tab is retitled, and the overview grid already lists
                        // the new id.
                        Ui.Answer(DialogResult.Yes);
                        Ui.Answer(DialogResult.OK);
                        Ui.Click(f, "btZapisz");
                        id = pz.id;
                        tab = MainForm.Instance.tcMain.SelectedTab.Text.Trim();
                        Assert.Contains(Ui.Field<myGrid>(p, "dgDokum").Rows.Cast<DataGridViewRow>(), r => (int)r.Cells["clId"].Value == id);
                        var dg = Ui.Field<myGrid>(f, "dgPozPz");
                        // The second position row is deleted here. The database check after the
                        // form closes expects exactly one stored position: the product with its
                        // index and an empty serial.
                        dg.CurrentCell = dg.Rows[1].Cells["clNazwa"];
                        Ui.Answer(DialogResult.Yes);
                        Ui.Click(f, "btUsun");
                    }, () => Ui.Click(p, "btNowy"));
                }
                finally { End(); }
                // The captured texts are checked only after the tab is closed, since the handlers
                // just record them.
                Assert.Equal("Wybierz klienta", noClient);
                Assert.Equal("Ten numer jest zajęty lub pusty, czy znaleźć wolny?", taken);
                var dr = MainForm.db.GetDTFromDB("SELECT * FROM pz WHERE id = " + id).Rows[0];
                // The tab title must match the number actually stored, and that number must differ
                // from the taken one.
                Assert.Equal("PZ/" + dr["nr"].ToString().PadLeft(5, '0') + "/ZAB", tab);
                Assert.NotEqual(zajety.nr, (int)dr["nr"]);
                Assert.Equal(DateTime.Today, (DateTime)dr["data"]);
                Assert.Equal("Odb " + U, Sql("SELECT nazwa FROM klienci WHERE id = @p0", (int)dr["id_klienta"]));
                Assert.Equal("Plat " + U, Sql("SELECT nazwa FROM klienci WHERE id = @p0", (int)dr["id_platnika"]));
                // dok_klienci keeps a pipe-separated copy of the client data, starting with the
                // client name.
                Assert.StartsWith("Odb " + U + "|", (string)Sql("SELECT dane FROM dok_klienci WHERE typ = 'pz' AND pid_dok = @p0", id));
                Assert.Equal("Wyrob " + U + "|IX" + U + "|", Sql("SELECT string_agg(nazwa || '|' || index || '|' || coalesce(sn, ''), ';') FROM pz_poz WHERE id_dok = @p0", id));
            });
        }

        [Fact]
        public void PzFromZnPrintsMakesWzAndTheOneProtocolButNoWzOnceAPrExists()
        {
            Ui.Run(() =>
            {
                Session();
                int kl = Klient("Klient " + U), pl = Klient("Platnik " + U);
                // ZN at status 3. The payer is switched to a second client directly in SQL, so WZ
                // and PR can be shown to copy the payer rather than the client.
                GoodsReceipt g = PzZeZn(kl, 3);
                Sql("UPDATE pz SET id_platnika = @p0 WHERE id = @p1", pl, g.id);
                string msgPr = null, msgWz = null;
                try
                {
                    var f = new PZ(g.id);
                    system.NewTab(f, "PZ " + U);
                    var od = DateTime.UtcNow.AddSeconds(-1);
                    // The PZ print must contain the document number, the position name and the
                    // note set in PzZeZn.
                    Ui.Click(f, "btDrukuj");
                    string pdf = Pdfs(od, "Klient " + U, 1).First();
                    Assert.Contains("PZ/" + g.nr.ToString().PadLeft(5, '0') + "/ZAB", pdf);
                    Assert.Contains("Kasa " + U, pdf);
                    Assert.Contains("Notatka " + U, pdf);

                    // Yes answers the question btWZ asks. The new WZ opens in a tab titled Nowy
                    // WZ, carrying this PZ's client, payer, id and position.
                    Ui.Answer(DialogResult.Yes);
                    Ui.Click(f, "btWZ");
                    var wz = Tab<WZ>("Nowy WZ");
                    Assert.Equal(kl, wz.wz.klient.id);
                    Assert.Equal(pl, wz.wz.platnik.id);
                    Assert.Equal(g.id, wz.wz.ReceiptId);
                    Assert.Contains(wz.pozWZ.dtPozycje.Rows.Cast<DataRow>(), r => (string)r["nazwa"] == "Kasa " + U);
                    od = DateTime.UtcNow.AddSeconds(-1);
                    // Printing the WZ also stores it. After two seconds of pumping, one PDF with
                    // the WZ number is expected, and the wz row linked to the PZ carries the
                    // payer.
                    Ui.Click(wz, "btDrukuj");
                    Ui.Pump(2000);
                    Assert.Single(Pdfs(od, "WZ/" + wz.wz.nr.ToString().PadLeft(5, '0') + "/ZAB", 1));
                    Assert.Equal(pl, (int)Sql("SELECT id_platnika FROM wz WHERE id_pz = @p0", g.id));

                    // The PR made from the PZ copies the PZ id and payer, and gives the position
                    // typ 2 and inne 6.
                    Ui.Click(f, "btPR");
                    var pr = Tab<PR>("Nowy PR");
                    Assert.Equal(g.id, pr.pr.id_pz);
                    Assert.Equal(pl, pr.pr.id_platnika);
                    DataRow poz = pr.pozPR.dtPozycje.Rows.Cast<DataRow>().Single(r => (string)r["nazwa"] == "Kasa " + U);
                    Assert.Equal("2|6", poz["typ"] + "|" + poz["inne"]);
                    pr.Close();

                    // Once a PR exists, a freshly opened PZ form refuses both actions, with the
                    // messages checked after the finally block.
                    Pr(kl, g.id);
                    f = new PZ(g.id);
                    system.NewTab(f, "PZ " + U);
                    Ui.Answer(DialogResult.OK, t => msgWz = t);
                    Ui.Click(f, "btWZ");
                    Ui.Answer(DialogResult.OK, t => msgPr = t);
                    Ui.Click(f, "btPR");
                }
                finally { End(); }
                Assert.Equal("Ta PZ ma PR.\n Zrób WZ z PR", msgWz);
                Assert.Equal("Jest już dokument PR do tej PZ", msgPr);
            });
        }

        [Fact]
        public void WzIsSavedWithCourierWaybillAndRemarksMovesTheZnTo5SendsToSapAndPrints3Copies()
        {
            Ui.Run(() =>
            {
                Session();
                int kl = Klient("Odbiorca WZ " + U), pl = Klient("Platnik WZ " + U);
                Sql("INSERT INTO wyroby (nazwa, kod_wyr) VALUES (@p0, 0)", "Towar " + U);
                int uwaga = (int)Sql("INSERT INTO wz_uwagi (id, nazwa) VALUES ((SELECT coalesce(max(id), 0) + 1 FROM wz_uwagi), @p0) RETURNING id", "Uwaga " + U);
                GoodsReceipt g = PzZeZn(kl, 4);
                int prId = Pr(kl, g.id);
                var start = DateTime.UtcNow.AddSeconds(-1);
                // A new WZ (id 0) is tied to the PR before its tab opens, so the saved row carries
                // that PR as id_pr.
                var f = new WZ(0);
                f.wz.RequestId = prId;
                system.NewTab(f, "Nowy WZ");
                string sent = null;
                try
                {
                    var kp = Ui.Field<KlientPlatnik>(f, "klientPlatnik1");
                    Pick(kp, true, "Odbiorca WZ " + U);
                    Pick(kp, false, "Platnik WZ " + U);
                    // The second entry of hrKto and DPD as the courier; the stored przez becomes
                    // DPD.
                    Ui.Field<ComboBox>(f, "hrKto").SelectedIndex = 1;
                    var przez = Ui.Field<ComboBox>(f, "hrPrzez");
                    przez.SelectedIndex = przez.FindStringExact("DPD");
                    var list = Ui.Field<TextBox>(f, "hrList");
                    // A scanned code made of a prefix, fourteen digits and a suffix. Enter in
                    // hrList keeps only the fourteen digits, which are stored as the waybill.
                    list.Text = "%0099999" + "12345678901234" + "ABCDEF";
                    Call(f, "hrList_KeyDown", list, new KeyEventArgs(Keys.Return));
                    Assert.Equal("12345678901234", list.Text);
                    Dodaj(f, "Towar " + U);
                    var poz = Ui.Field<myGrid>(f, "dgPozWz");
                    // The remark is chosen in the clUwagi cell of the added product's row and is
                    // stored as its id_uwagi.
                    Ui.Choose(poz, poz.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["clNazwa"].Value.ToString() == "Towar " + U).Index, "clUwagi", "Uwaga " + U);
                    Ui.Answer(DialogResult.OK);
                    Ui.Click(f, "btZapisz");
                    Assert.Equal("WZ/" + f.wz.nr.ToString().PadLeft(5, '0') + "/ZAB", MainForm.Instance.tcMain.SelectedTab.Text.Trim());

                    // The weight is typed with a decimal comma and lands in kl_do_sap as 1.5. The
                    // number stored beside it includes the current year.
                    Ui.Field<TextBox>(f, "tbWaga").Text = "1,5";
                    Ui.Answer(DialogResult.OK, t => sent = t);
                    Ui.Click(f, "btWyslijDoSAP");

                    // Opening the WZ overview changes the selected tab, so the WZ tab is selected
                    // again before printing.
                    var p = new Przeglad(new DeliveryNote());
                    system.NewTab(p, "Przegląd WZ");
                    Ui.Field<TextBox>(p, "tbFind").Text = "Odbiorca WZ " + U;
                    Assert.Equal("WZ/" + f.wz.nr.ToString().PadLeft(5, '0') + "/ZAB", Ui.Field<myGrid>(p, "dgDokum").Rows[0].Cells["clNr"].Value);

                    MainForm.Instance.tcMain.SelectTab((TabPage)f.Parent);
                    // With cb3 ticked the print gives three PDFs. They are counted from start,
                    // taken before anything in this fact was printed.
                    Ui.Field<CheckBox>(f, "cb3").Checked = true;
                    Ui.Click(f, "btDrukuj");
                    Assert.Equal(3, Pdfs(start, "Odbiorca WZ " + U, 3).Length);
                }
                finally { End(); }
                // After saving and sending, the ZN reaches status 5. A mail file written since
                // start must mention the ZN's mail address.
                Assert.Equal("Wysłane do SAP.", sent);
                var dr = MainForm.db.GetDTFromDB("SELECT * FROM wz WHERE id = " + f.wz.id).Rows[0];
                Assert.Equal("DPD|12345678901234|" + prId + "|" + kl + "|" + pl, dr["przez"] + "|" + dr["list"] + "|" + dr["id_pr"] + "|" + dr["id_klienta"] + "|" + dr["id_platnika"]);
                Assert.Equal("Towar " + U + "|" + uwaga, Sql("SELECT nazwa || '|' || id_uwagi FROM wz_poz WHERE id_dok = @p0 AND nazwa LIKE 'Towar%'", f.wz.id));
                Assert.Equal(1L, Count("SELECT count(*) FROM dok_klienci WHERE typ = 'wz' AND pid_dok = @p0", f.wz.id));
                Assert.Equal(5, (int)Sql("SELECT status FROM rma WHERE id = @p0", g.RmaId));
                Assert.Contains(Directory.GetFiles("/var/tmp/serwis-mail", "*.eml").Where(m => File.GetLastWriteTimeUtc(m) >= start), m => File.ReadAllText(m).Contains(U + "@klient.example"));
                Assert.Equal("WZ/" + f.wz.nr.ToString().PadLeft(5, '0') + "/" + DateTime.Today.Year + "/ZAB|1.5",
                    Sql("SELECT nr || '|' || waga_brutto FROM kl_do_sap WHERE typ_dok = 'WZ' AND id_wz = @p0", f.wz.id));
            });
        }
    }
}
