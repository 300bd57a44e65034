/*
 * UI tests for KL calculations. Helpers seed price-list rows with client, dealer and distributor
 * prices, plus clients with a price tier. They build a KL tab by picking client and payer and
 * adding goods and carrier rows. They also save while capturing the message-box text, and reach
 * the FTP folder named in konfig to leave SAP result files and list what remains. Each test seeds
 * its data after Session() and calls End() in a finally block, so the session is closed even when
 * an assertion fails.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using servis;
using servis.classes;
using servis.controls;
using Xunit;
using static Serwis.Tests.Ui;

namespace Serwis.Tests
{
    /// <summary>KL calculations: the KL form (prices by the payer's tier, save, print), KL from a PR, sending to SAP and the order numbers back, WZ from a KL.</summary>
    public class KlTests
    {
        /// <summary>
        /// Suffix for every name, kunnr and FTP file name this instance creates. It must consist of
        /// digits, since "45"+U and "46"+U are parsed with long.Parse.
        /// </summary>
        readonly string U = Ui.Mark();

        static DataTable Rows(string sql, params object[] v)
        {
            var c = MainForm.db.GetCommand(sql);
            for (int i = 0; i < v.Length; i++) c.Parameters.AddWithValue("p" + i, v[i]);
            var dt = new DataTable();
            new Npgsql.NpgsqlDataAdapter(c).Fill(dt);
            return dt;
        }

        static int Klient(string nazwa, string kunnr, int ktoraCena)
        {
            // The CTE draws nextval once, so pid and id get the same sequence value. ktora_cena is
            // the tier: the tests show 1 prices at the dealer price and 2 at the distributor
            // price.
            return (int)Sql("WITH n AS (SELECT nextval('klienci_pid_seq')::int p) INSERT INTO klienci (pid, id, nazwa, ulica, kod, miasto, kunnr, ktora_cena) SELECT p, p, @p0, 'Ulica 1', '00-950', 'Miasto', @p1, @p2 FROM n RETURNING pid", nazwa, kunnr, ktoraCena);
        }

        /// <summary>Price-list rows "Towar U" (100/80/70) and "Kurier U" (transport, 30/25/20).</summary>
        void Cennik()
        {
            // The goods row has transport 0 and index T+U. The carrier row has transport 1 and an
            // empty index; its 30/25/20 prices are per tier, like the goods row's 100/80/70.
            Sql("INSERT INTO cennik (nazwa, cena_klienta, cena_dealera, cena_dystrybutora, transport, index) VALUES ('Towar " + U + "', 100, 80, 70, 0, 'T" + U + "'), ('Kurier " + U + "', 30, 25, 20, 1, '')");
        }

        static void Dodaj(CalculationForm f, string nazwa)
        {
            // btDodaj opens the Cennik picker. The script filters it by the row's name and picks
            // it, adding one position per call.
            Ui.When("Cennik", c => { Ui.Field<TextBox>(c, "tbFind").Text = nazwa; Ui.Click(c, "btWybierz"); });
            Ui.Click(f, "btDodaj");
        }

        /// <summary>A new KL tab with the client and payer picked and the goods and carrier rows added.</summary>
        CalculationForm NowaKl(string klient, string platnik)
        {
            // The form is opened in a new tab. Client (true) is picked before payer (false), so
            // the prices added afterwards follow the payer's tier, and the goods row becomes
            // position 0 and the carrier position 1.
            var f = new CalculationForm(0);
            system.NewTab(f, "Nowy KL");
            Pick(Ui.Field<KlientPlatnik>(f, "klientPlatnik1"), true, klient);
            Pick(Ui.Field<KlientPlatnik>(f, "klientPlatnik1"), false, platnik);
            Dodaj(f, "Towar " + U);
            Dodaj(f, "Kurier " + U);
            return f;
        }

        static string Zapisz(CalculationForm f, string button = "btZapisz")
        {
            // msg stays null when no message box appears. The 200 ms pump lets the save finish
            // before the text is returned.
            string msg = null;
            Ui.Answer(DialogResult.OK, t => msg = t);
            Ui.Click(f, button);
            Ui.Pump(200);
            return msg;
        }

        static FtpWebRequest Ftp(string name, string method)
        {
            // Host, user and password come from the konfig row with idu 0. Rows[0] throws if that
            // row is absent.
            var cfg = MainForm.db.GetDTFromDB("SELECT * FROM konfig WHERE idu = 0").Rows[0];
            var r = (FtpWebRequest)WebRequest.Create("ftp://" + cfg["ftp_kl_host"] + "/kalkulacje/" + name);
            r.Credentials = new NetworkCredential(cfg["ftp_kl_user"].ToString(), cfg["ftp_kl_passw"].ToString());
            r.Method = method;
            return r;
        }

        /// <summary>Leaves a SAP result file on the FTP server named in konfig, as the SAP stand-in does.</summary>
        static void Wynik(string name, string line)
        {
            var r = Ftp(name, WebRequestMethods.Ftp.UploadFile);
            // The line is written as ASCII with a CRLF ending. GetResponse completes the upload,
            // and closing it releases the connection.
            using (var s = r.GetRequestStream()) { var b = System.Text.Encoding.ASCII.GetBytes(line + "\r\n"); s.Write(b, 0, b.Length); }
            r.GetResponse().Close();
        }

        static string[] Pliki(string wzor)
        {
            // Lists the kalkulacje folder with a wildcard pattern and splits the listing into
            // names, dropping the empty entries that CRLF line ends leave.
            using (var r = new StreamReader(Ftp(wzor, WebRequestMethods.Ftp.ListDirectory).GetResponse().GetResponseStream()))
                return r.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }


        [Fact]
        public void NowaKlIsPricedByThePayerTierRefusesAZeroPriceSavesAndPrints()
        {
            Ui.Run(() =>
            {
                Session();
                try
                {
                    Cennik();
                    // The client is on tier 0 and the payer on tier 2, the distributor price.
                    int kl = Klient("Odbiorca " + U, "0010" + U, 0), pl = Klient("Dystrybutor " + U, "0011" + U, 2);
                    var f = NowaKl("Odbiorca " + U, "Dystrybutor " + U);
                    // Adding the goods row a second time gives three positions: goods, carrier,
                    // goods.
                    Dodaj(f, "Towar " + U);
                    var dt = f.Items.dtPozycje;
                    // cena_po_rabat follows the payer's tier (70 for goods, 20 for carrier), while
                    // cena keeps the client price of 100.
                    Assert.Equal(new[] { 70m, 20m, 70m }, dt.AsEnumerable().Select(r => r.Field<decimal>("cena_po_rabat")));
                    Assert.Equal(100m, dt.Rows[0].Field<decimal>("cena"));
                    Assert.Equal(1, dt.Rows[1].Field<int>("typ"));
                    var g = Ui.Field<DataGridView>(f, "dgPozKl");
                    // Selects the duplicate goods row so that btUsun, confirmed with Yes, removes
                    // it.
                    g.CurrentCell = g.Rows[2].Cells["clNazwa"];
                    Ui.Answer(DialogResult.Yes);
                    Ui.Click(f, "btUsun");
                    Assert.Equal(2, dt.Rows.Count);
                    // The client total shown must equal the sum of the remaining rows' wartosc.
                    Assert.Equal(dt.AsEnumerable().Sum(r => r.Field<decimal>("wartosc")), decimal.Parse(Ui.Field<TextBox>(f, "tbSumaKlienta").Text));

                    var towar = dt.AsEnumerable().Single(r => r["nazwa"].ToString() == "Towar " + U);
                    // A zero price makes the save stop with a message, and no kl row is written
                    // for the client.
                    towar["cena"] = 0m;
                    Assert.Equal("Uzupełnij ilość i cenę", Zapisz(f));
                    Assert.Null(Sql("SELECT id FROM kl WHERE id_klienta = @p0", kl));
                    towar["cena"] = 100m;

                    Ui.Field<TextBox>(f, "hrZlecenie").Text = "ZL" + U;
                    f.RemarksBox.Text = "Uwagi " + U;
                    Ui.Field<TextBox>(f, "hrIloscPaczek").Text = "3";
                    // Payment index 2 is saved as the text "Za pobraniem".
                    Ui.Field<ComboBox>(f, "cbPlatnosc").SelectedIndex = 2;
                    Assert.Equal("Zapisano poprawnie", Zapisz(f));
                    var k = Rows("SELECT * FROM kl WHERE id = @p0", f.Calculation.id).Rows[0];
                    Assert.Equal(new object[] { kl, pl, 0, "ZL" + U, "Uwagi " + U, 3, "Za pobraniem" },
                        new[] { k["id_klienta"], k["id_platnika"], k["wysylka"], k["nr_zlecenia"], k["uwagi"], k["ilosc_paczek"], k["platnosc"] });
                    // Ordering by nazwa DESC puts "Towar" before "Kurier". Each position keeps its
                    // list price, its discounted price and its typ.
                    Assert.Equal("Towar " + U + ":100:70:0|Kurier " + U + ":30:20:1", Sql("SELECT string_agg(nazwa || ':' || cena || ':' || cena_po_rabat || ':' || typ, '|' ORDER BY nazwa DESC) FROM kl_poz WHERE id_dok = @p0", f.Calculation.id));
                    Assert.StartsWith("Odbiorca " + U + "|", (string)Sql("SELECT dane FROM dok_klienci WHERE typ = 'kl' AND pid_dok = @p0", f.Calculation.id));

                    // The print window starts a second earlier so the PDF just produced falls
                    // inside it.
                    var od = DateTime.UtcNow.AddSeconds(-1);
                    Ui.Field<CheckBox>(f, "cbDrukujJednaKL").Checked = true;
                    Ui.Click(f, "btDrukuj");
                    var pdf = Pdfs(od, "Uwagi " + U);
                    Assert.Single(pdf);
                    // "suma: 130,00" is 100 + 30 from cena, not 70 + 20 from the discounted
                    // prices.
                    foreach (var s in new[] { "Towar " + U, "Kurier " + U, "suma: 130,00", "platnik: Dystrybutor " + U, "platnikKunde: 0011" + U, "platnosc: Za pobraniem" })
                        Assert.Contains(s, pdf[0]);

                    // warranty goods and transport: every price zeroed, and saved so
                    Ui.Field<ComboBox>(f, "hrWysylka").SelectedIndex = 2;
                    Assert.Equal("0,00", Ui.Field<TextBox>(f, "tbSumaKlienta").Text);
                    Assert.Equal("Zapisano poprawnie", Zapisz(f));
                    Assert.Equal(0m, Sql("SELECT sum(abs(cena)) FROM kl_poz WHERE id_dok = @p0", f.Calculation.id));
                }
                finally { End(); }
            });
        }

        [Fact]
        public void KlFromAPrIsLinkedThroughPrKlAndThePrPositions()
        {
            Ui.Run(() =>
            {
                Session();
                try
                {
                    Cennik();
                    int kl = Klient("PR klient " + U, "0010" + U, 1);
                    // The PR and its position take pid = id from their sequences. The position's
                    // id is passed below as the source row's pid, which is how the KL row is tied
                    // back to it.
                    int pr = (int)Sql("WITH n AS (SELECT nextval('pr_pid_seq')::int p) INSERT INTO pr (pid, id, nr, data, id_klienta, id_platnika, id_serwisu) SELECT p, p, 1, current_date, @p0, @p0, 1 FROM n RETURNING id", kl);
                    int poz = (int)Sql("WITH n AS (SELECT nextval('pr_poz_pid_seq')::int p) INSERT INTO pr_poz (pid, id, id_dok, nazwa, ilosc) SELECT p, p, @p0, 'Towar " + U + "', 1 FROM n RETURNING id", pr);
                    // as PR's Kalkulacja prepares it
                    var f = new CalculationForm(0);
                    f.Calculation.pr_id = pr;
                    f.Calculation.klient.GetKlientFromServis(kl);
                    f.Calculation.platnik.GetKlientFromServis(kl);
                    f.Items.Fill();
                    var src = new DataTable();
                    src.Columns.Add("nazwa"); src.Columns.Add("ilosc", typeof(int)); src.Columns.Add("pid", typeof(int)); src.Columns.Add("usluga_serwisowa", typeof(int));
                    src.Rows.Add("Towar " + U, 1, poz, 0);
                    // Copies the PR position into the KL positions. The client's tier 1 is also
                    // the payer's, so the goods are priced at the dealer price of 80.
                    f.Items.FillFromTo(src, f.Items.dtPozycje, false, true, false);
                    f.PrimaryDocId = pr;
                    system.NewTab(f, "Nowy KL");
                    Ui.Field<ComboBox>(f, "hrWysylka").SelectedIndex = 1;
                    // btZakoncz saves the KL. The saved KL is linked to the PR in pr_kl, and the
                    // PR position's pid_kl_poz is set to the new KL position's pid.
                    Ui.Click(f, "btZakoncz");
                    Ui.Pump(200);
                    Assert.True(f.Calculation.id > 0);
                    Assert.Equal(pr, Sql("SELECT pr_id FROM pr_kl WHERE kl_id = @p0", f.Calculation.id));
                    Assert.Equal(Sql("SELECT pid FROM kl_poz WHERE id_dok = @p0", f.Calculation.id), Sql("SELECT pid_kl_poz FROM pr_poz WHERE id = @p0", poz));
                    Assert.Equal(80m, Sql("SELECT cena_po_rabat FROM kl_poz WHERE id_dok = @p0", f.Calculation.id));
                }
                finally { End(); }
            });
        }

        [Fact]
        public void WyslijDoSapRefusesAWrongPayerWritesKlDoSapAndReadsTheOrderNumbersBack()
        {
            Ui.Run(() =>
            {
                Session();
                try
                {
                    Cennik();
                    int kl = Klient("SAP klient " + U, "0010" + U, 0);
                    int pl = Klient("SAP platnik " + U, "1X" + U, 0);
                    var f = NowaKl("SAP klient " + U, "SAP platnik " + U);
                    // The payer's kunnr does not begin with digits, so sending is refused with
                    // that kunnr in the message. No kl_do_sap rows are written.
                    Assert.Equal("Nie można wysłać tej kalkulacji do SAP\n\nBłędny numer płatnika SAP: \n\n1X" + U, Zapisz(f, "btWyslijDoSAP"));
                    int id = f.Calculation.id;
                    Assert.Null(Sql("SELECT pid FROM kl_do_sap WHERE kl_id = @p0", id));

                    // The payer is picked again after its kunnr is fixed, so the form loads the
                    // new value.
                    Sql("UPDATE klienci SET kunnr = @p1 WHERE pid = @p0", pl, "0011" + U);
                    Pick(Ui.Field<KlientPlatnik>(f, "klientPlatnik1"), false, "SAP platnik " + U);
                    int pr = (int)Sql("WITH n AS (SELECT nextval('pr_pid_seq')::int p) INSERT INTO pr (pid, id, nr, data, id_klienta, id_platnika, id_serwisu) SELECT p, p, 1, current_date, @p0, @p0, 1 FROM n RETURNING id", kl);
                    // what SAP leaves for this KL, named to be read after a stand-in's own kl<id>.dat
                    Wynik("kl" + id + "_" + U + ".dat", id + "\t45" + U);
                    Wynik("pr" + pr + "_" + U + ".zam", pr + "\t46" + U);
                    Assert.Equal("Kalkulacja wysłana do SAP", Zapisz(f, "btWyslijDoSAP"));
                    // KL number zero-padded to five digits plus the year and "ZAB", e.g. nr 42
                    // gives "00042/<year>/ZAB".
                    string nr = Sql("SELECT nr FROM kl WHERE id = @p0", id).ToString().PadLeft(5, '0') + "/" + DateTime.Today.Year + "/ZAB";
                    // The goods row goes under material 5000003 at 100 and the carrier under
                    // 5000000 at 30, each with the client's and payer's kunnr.
                    Assert.Equal("KL:5000003:100:0010" + U + ":0011" + U + ":" + nr + "|KL:5000000:30:0010" + U + ":0011" + U + ":" + nr,
                        Sql("SELECT string_agg(typ_dok || ':' || nr_indeksu_mat || ':' || cena || ':' || kunnr || ':' || kunnr_platnik || ':' || nr, '|' ORDER BY pid) FROM kl_do_sap WHERE kl_id = @p0", id));
                    // The order number from the .dat file is stored on the KL and shown in
                    // hrNrSAP. The one from the .zam file is stored on the PR, and both files are
                    // gone from the folder afterwards.
                    Assert.Equal(long.Parse("45" + U), Sql("SELECT nr_zlec_sap FROM kl WHERE id = @p0", id));
                    Assert.Equal("45" + U, Ui.Field<TextBox>(f, "hrNrSAP").Text);
                    Assert.Equal(long.Parse("46" + U), Convert.ToInt64(Sql("SELECT nr_sap FROM pr WHERE id = @p0", pr)));
                    Assert.DoesNotContain("kl" + id + "_" + U + ".dat", Pliki("*.dat"));
                    Assert.DoesNotContain("pr" + pr + "_" + U + ".zam", Pliki("*.zam"));

                    // the other material indices: home delivery, and a goods row without a price
                    var sap = new sap();
                    // Each call leaves exactly the rows of the last send for this KL. With
                    // delivery option 1, both rows become material 5000004.
                    Assert.True(sap.SendToSAP(f.Calculation, 1, "0,1", "0,1", f.Items.dtPozycje));
                    Assert.Equal("5000004|5000004", Sql("SELECT string_agg(nr_indeksu_mat, '|' ORDER BY pid) FROM kl_do_sap WHERE kl_id = @p0", id));
                    // A copy is changed so the form's own positions keep their prices.
                    var bezCen = f.Items.dtPozycje.Copy();
                    bezCen.Rows[0]["cena"] = bezCen.Rows[0]["cena_po_rabat"] = 0m;
                    Assert.True(sap.SendToSAP(f.Calculation, 0, "0,1", "0,1", bezCen));
                    // A goods row with no price goes as 5000005 at 0, while the carrier stays
                    // 5000000 at 30.
                    Assert.Equal("5000005:0|5000000:30", Sql("SELECT string_agg(nr_indeksu_mat || ':' || cena, '|' ORDER BY pid) FROM kl_do_sap WHERE kl_id = @p0", id));
                }
                finally { End(); }
            });
        }

        [Fact]
        public void WzFromAKlTakesTheClientAndTheGoodsRowsOnly()
        {
            Ui.Run(() =>
            {
                Session();
                try
                {
                    Cennik();
                    int kl = Klient("WZ klient " + U, "0010" + U, 0);
                    var f = NowaKl("WZ klient " + U, "WZ klient " + U);
                    // btWZ saves the KL first, since its id must be set. It then opens a "Nowy WZ"
                    // tab, and Last picks the newest tab with that caption.
                    Ui.Click(f, "btWZ");
                    Ui.Pump(300);
                    var tp = MainForm.Instance.tcMain.TabPages.Cast<TabPage>().Last(t => t.Text.Trim() == "Nowy WZ");
                    var w = (WZ)tp.Controls[0];
                    Assert.True(f.Calculation.id > 0);
                    // The WZ refers back to the KL and takes its client. Only the goods row is
                    // carried over; the carrier row is left out.
                    Assert.Equal(f.Calculation.id, w.wz.ClientRefId);
                    Assert.Equal(kl, w.wz.klient.id);
                    var nazwy = w.pozWZ.dtPozycje.AsEnumerable().Select(r => r["nazwa"].ToString()).ToList();
                    Assert.Contains("Towar " + U, nazwy);
                    Assert.DoesNotContain("Kurier " + U, nazwy);
                }
                finally { End(); }
            });
        }
    }
}
