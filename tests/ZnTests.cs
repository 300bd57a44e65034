/*
 * Drives the repair program's ZN screens end to end through its real forms and database, then
 * checks the stored rows, printed PDFs and mail files. Each fact runs inside Session, which opens
 * and logs in a main window and closes it in a finally block. Helpers seed clients and products
 * with direct SQL, then fill the forms the way a user would. Dialog handlers are registered with
 * Przy or Ui.Answer before the click that opens the dialog, so the order of these setup calls
 * matters. Names carry a random tag, so queries by client name or id find only the rows made by
 * that fact.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using servis;
using servis.classes;
using Xunit;

namespace Serwis.Tests
{
    /// <summary>ZN repair notices: new notice with positions, refusals, overview, acceptance into a PZ, status mails.</summary>
    public class ZnTests
    {
        // Dialogs the program shows and leaves undisposed; disposed at the end of the session.
        static readonly System.Collections.Generic.List<Form> dialogi = new System.Collections.Generic.List<Form>();

        /// <summary>
        /// Every form handled through here is added to dialogi before act runs, so it is still
        /// disposed by Session even if act throws.
        /// </summary>
        static void Przy(string typ, Action<Form> act)
        {
            Ui.When(typ, f => { dialogi.Add(f); act(f); });
        }

        static object Db(string sql, params object[] p)
        {
            // Parameters are named p0, p1, … by position to match @p0, @p1 in the SQL. Only the
            // first column of the first row comes back, as object, which is why COUNT(*) results
            // are compared with long values throughout.
            var c = MainForm.db.GetCommand(sql);
            for (int i = 0; i < p.Length; i++) c.Parameters.AddWithValue("p" + i, p[i]);
            return c.ExecuteScalar();
        }

        // Runs body in the main window, logged in as serwis (user 1); closing it closes the tabs.
        static void Session(Action body)
        {
            Ui.Run(() =>
            {
                // The previous MainForm.Instance is kept and put back in finally, so each fact
                // leaves the static as it found it.
                var old = MainForm.Instance;
                var m = new MainForm();
                // The login handler must exist before Show, so it is ready when the login dialog
                // appears; the Pump after Show gives the login time to finish before body runs.
                Przy("Logowanie", l =>
                {
                    Ui.Field<TextBox>(l, "tbLogin").Text = "serwis";
                    Ui.Field<TextBox>(l, "tbHaslo").Text = "serwis";
                    Ui.Click(l, "btOk");
                });
                m.Show();
                Ui.Pump(2000);
                try { body(); }
                finally
                {
                    // Yes is queued before Close so a question raised while the window closes gets
                    // an answer instead of blocking.
                    Ui.Answer(DialogResult.Yes);
                    m.Close();
                    MainForm.Instance = old;
                    dialogi.ForEach(d => d.Dispose());
                    dialogi.Clear();
                }
            });
        }

        // A client (klienci.id = pid, as Klient saves it) named uniquely; returns its id.
        static int Klient(string nazwa, string mail)
        {
            // RETURNING hands back the generated pid. kunnr is built from the name, so 'ZN klient
            // ab12cd34' gets 'KZN klient ab12cd34'.
            int pid = (int)Db("INSERT INTO klienci (nazwa, ulica, kod, miasto, email, tel, kunnr) VALUES (@p0, 'ul. Testowa 1', '44-100', 'Gliwice', @p1, '600700800', 'K' || @p0) RETURNING pid", nazwa, mail);
            Db("UPDATE klienci SET id = pid WHERE pid = @p0", pid);
            return pid;
        }

        // A product code in wyroby and a 12-digit serial that carries it.
        static string Urzadzenie(string nazwa)
        {
            // Random.Next(89999) yields 0–89998, so kod is always five digits, 10000–99998. The
            // DELETE drops any earlier product with that code, so the serial maps to a single
            // wyroby row.
            int kod = 10000 + new Random().Next(89999);
            Db("DELETE FROM wyroby WHERE kod_wyr = @p0", kod);
            Db("INSERT INTO wyroby (nazwa, kod_wyr, index) VALUES (@p0, @p1, 'IDX' || @p1)", nazwa, kod);
            // Six fixed digits, the five-digit code and one trailing digit: kod 12345 gives
            // 000001123457, and Substring(6, 5) recovers 12345, as the first fact checks.
            return "000001" + kod + "7";
        }

        static void WybierzKlienta(GroupBox gb, string nazwa)
        {
            Przy("Klienci", k =>
            {
                Ui.Field<TextBox>(k, "tbFind").Text = nazwa;
                Ui.Click(k, "btWybierz");
            });
            // The picker handler is registered before this click because the group box's first
            // button opens the Klienci dialog. In that dialog the name is typed into the search
            // box and Wybierz is pressed.
            gb.Controls.OfType<Button>().First().PerformClick();
        }

        // Fills the open "Pozycja ZN" tab and presses OK.
        static void Pozycja(string sn, string opis, bool karta)
        {
            // This only registers the handler. The caller must then click btDodaj or btModyfikuj,
            // which opens the position form.
            Przy("RMApozycja", p => Wypelnij(p, sn, opis, karta));
        }

        static void Wypelnij(Form p, string sn, string opis, bool karta)
        {
            Ui.Field<TextBox>(p, "tbSN").Text = sn;
            // The form's private Enter handler is called directly with a null sender, so the
            // product is looked up from the serial as if Enter had been pressed. The remaining
            // fields are set after that lookup.
            p.GetType().GetMethod("tbSN_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { null, new KeyEventArgs(Keys.Return) });
            Ui.Field<ComboBox>(p, "cbUsterka").SelectedIndex = 0;
            Ui.Field<TextBox>(p, "tbOpis").Text = opis;
            // Warranty and Kluczyki are always ticked, and only the warranty card follows karta.
            // The first fact checks exactly these as the gwarancja, kluczyki and karta columns.
            Ui.Field<CheckBox>(p, "cbGwarancja").Checked = true;
            Ui.Field<CheckBox[]>(p, "cbAkcesoria").First(c => c.Text == "Karta gwarancyjna").Checked = karta;
            Ui.Field<CheckBox[]>(p, "cbAkcesoria").First(c => c.Text == "Kluczyki").Checked = true;
            Ui.Click(p, "btOk");
        }

        static RMA NowyZn(string klient, string platnik)
        {
            // Id 0 opens an empty new notice. Later facts pass a stored pid to open an existing
            // one.
            var f = new RMA(0);
            system.NewTab(f, "Nowy ZN");
            var kp = Ui.Field<servis.controls.KlientPlatnik>(f, "klientPlatnik1");
            // Recipient first, then payer. The first fact checks that tbMail takes the recipient's
            // address.
            WybierzKlienta(kp.gbOdbiorca, klient);
            WybierzKlienta(kp.gbKlient, platnik);
            Ui.Field<RadioButton>(f, "rbKurierTelnelix").Checked = true;
            // The first courier entry; the first fact finds it stored as kurier, with
            // sposob_dostawy 2.
            Ui.Field<ComboBox>(f, "cbKurier").SelectedIndex = 0;
            Ui.Field<TextBox>(f, "tbList").Text = "1234567890123A";
            // Ticking cbNaMail is what the first fact sees as wysylac_mail = 1. ZapisanyZn
            // overrides it per call.
            Ui.Field<CheckBox>(f, "cbNaMail").Checked = true;
            return f;
        }

        // Bodies (base64 decoded) of the mails stored since od for the address.
        static string[] NoweMaile(DateTime od, string adres)
        {
            // The pause gives the program time to write its .eml files before the folder is read.
            Ui.Pump(1500);
            // Write times are compared against od minus one second to allow for timestamp
            // rounding. The address is matched in the To header. The body after the first blank
            // line (CRLF CRLF) is decoded from base64 as UTF-8, so it must be a single base64
            // block.
            return Directory.GetFiles("/var/tmp/serwis-mail", "*.eml").Where(p => File.GetLastWriteTime(p) >= od.AddSeconds(-1))
                .Select(File.ReadAllText).Where(t => t.Contains("To: " + adres))
                .Select(t => System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(t.Substring(t.IndexOf("\r\n\r\n") + 4).Trim()))).ToArray();
        }


        [Fact]
        public void NowyZnWithTwoPositionsModifiedAndOneDeletedIsSavedAndPrinted()
        {
            Session(() =>
            {
                string g = Ui.Mark();
                int kl = Klient("ZN odbiorca " + g, "zn" + g + "@klient.example"), pl = Klient("ZN platnik " + g, "");
                string sn1 = Urzadzenie("Kasa ZN " + g), sn2 = Urzadzenie("Drukarka ZN " + g);
                // start is taken before anything is printed, so the PDF search later sees only
                // this fact's output.
                var start = DateTime.Now;

                RMA f = NowyZn("ZN odbiorca " + g, "ZN platnik " + g);
                Assert.Equal("zn" + g + "@klient.example", Ui.Field<TextBox>(f, "tbMail").Text);
                Pozycja(sn1, "nie drukuje", false);
                Ui.Click(f, "btDodaj");
                Pozycja(sn2, "nie włącza się", false);
                Ui.Click(f, "btDodaj");
                // After the first Dodaj a rma row already exists for the recipient, which is how
                // the new notice's pid is found here.
                int id = Convert.ToInt32(Db("SELECT pid FROM rma WHERE id_klienta = @p0", kl));
                var dg = Ui.Field<DataGridView>(f, "dgPoz");
                Assert.Equal(2, dg.Rows.Count);
                Assert.Equal("Kasa ZN " + g, dg.Rows[0].Cells["nazwa"].Value);

                // Modyfikuj the first: description and the warranty card flag change
                dg.CurrentCell = dg.Rows[0].Cells["nazwa"];
                // The handler for the reopened position changes the description and ticks the
                // card. btModyfikuj then opens that position for the selected first row.
                Pozycja(sn1, "nie drukuje paragonów", true);
                Ui.Click(f, "btModyfikuj");
                // Usuń the second
                dg.CurrentCell = dg.Rows[1].Cells["nazwa"];
                // Yes is queued ahead of Usuń to confirm the deletion question.
                Ui.Answer(DialogResult.Yes);
                Ui.Click(f, "btUsun");

                string pytanie = null;
                // The text of the closing question is captured; it must contain the zero-padded
                // notice number checked below.
                Ui.Answer(DialogResult.Yes, t => pytanie = t);
                Ui.Click(f, "btZakoncz");
                Ui.Pump(500);

                var poz = MainForm.db.GetDTFromDB("SELECT * FROM rma_poz WHERE id_dok = " + id);
                // Only the modified first position survives the deletion.
                Assert.Single(poz.Rows);
                var r = poz.Rows[0];
                Assert.Equal(sn1, r["sn"]);
                // index and kod_wyrobu come from the wyroby row matched through the code embedded
                // in the serial.
                Assert.Equal("IDX" + sn1.Substring(6, 5), r["index"]);
                Assert.Equal(int.Parse(sn1.Substring(6, 5)), r["kod_wyrobu"]);
                Assert.Equal("nie drukuje paragonów", r["opis"]);
                Assert.Equal(1, r["karta"]);
                Assert.Equal(1, r["kluczyki"]);
                Assert.Equal(1, r["gwarancja"]);
                var zn = MainForm.db.GetDTFromDB("SELECT * FROM rma WHERE pid = " + id).Rows[0];
                Assert.Equal(pl, zn["id_platnika"]);
                Assert.Equal(2, zn["sposob_dostawy"]);
                Assert.Equal("DPD", zn["kurier"]);
                Assert.Equal(1, zn["wysylac_mail"]);
                Assert.Equal(1L, Db("SELECT COUNT(*) FROM dok_klienci WHERE typ = 'zn' AND pid_dok = @p0", id));
                // nr is padded to five digits, so 42 becomes 00042, which the printout shows as
                // ZN/00042/ZAB.
                string nr = ((int)zn["nr"]).ToString().PadLeft(5, '0');
                Assert.Contains(nr, pytanie);

                // the printout: a PDF from the cups-pdf queue with the number, the client, the payer and the position
                string tekst = Ui.Pdfs(start.AddSeconds(-1), "ZN odbiorca " + g).FirstOrDefault();
                // If no PDF is found, FirstOrDefault gives null and the Contains checks fail.
                Assert.Contains("ZN/" + nr + "/ZAB", tekst);
                Assert.Contains("ZN odbiorca " + g, tekst);
                Assert.Contains("ZN platnik " + g, tekst);
                Assert.Contains("Kasa ZN " + g, tekst);
                Assert.Contains(sn1, tekst);
                Assert.Contains("nie drukuje paragonów", tekst);
                Assert.Contains("kurier: DPD", tekst);
                Assert.Contains("list: 1234567890123A", tekst);
            });
        }

        [Fact]
        public void ZakonczWithoutClientIsRefusedAndAnulujRemovesANewZn()
        {
            Session(() =>
            {
                string g = Guid.NewGuid().ToString("N").Substring(0, 8);
                // The count before the refused save proves that nothing was inserted.
                long przed = (long)Db("SELECT COUNT(*) FROM rma");
                var f = new RMA(0);
                system.NewTab(f, "Nowy ZN");
                string msg = null;
                Ui.Answer(DialogResult.OK, t => msg = t);
                // With no recipient chosen, Zakończ shows a message, answered with OK, and stores
                // nothing.
                Ui.Click(f, "btZakoncz");
                Assert.Equal("Wybierz odbiorce", msg);
                Assert.Equal(przed, (long)Db("SELECT COUNT(*) FROM rma"));
                f.Close();

                int kl = Klient("ZN anulowany " + g, "");
                // The same client serves as both recipient and payer.
                f = NowyZn("ZN anulowany " + g, "ZN anulowany " + g);
                Pozycja(Urzadzenie("Kasa anul " + g), "x", false);
                Ui.Click(f, "btDodaj");
                int id = Convert.ToInt32(Db("SELECT pid FROM rma WHERE id_klienta = @p0", kl));
                // Anuluj on a notice that Dodaj has already stored asks for confirmation. It then
                // deletes the header, its positions and its dok_klienci link.
                Ui.Answer(DialogResult.Yes);
                Ui.Click(f, "btAnuluj");
                Assert.Equal(0L, Db("SELECT COUNT(*) FROM rma WHERE pid = @p0", id));
                Assert.Equal(0L, Db("SELECT COUNT(*) FROM rma_poz WHERE id_dok = @p0", id));
                Assert.Equal(0L, Db("SELECT COUNT(*) FROM dok_klienci WHERE typ = 'zn' AND pid_dok = @p0", id));

                // A number taken this year, and No to looking for a free one: nothing is stored and no success is said.
                int zajety = (int)Db("INSERT INTO rma (nr, data, id_serwisu) VALUES (90000 + (random() * 9000)::int, current_date, @p0) RETURNING nr", uzytkownicy.UserInfo.id_serwisu);
                // The taken number lies between 90000 and 99000, for today and the logged-in
                // user's service. It is typed into the number control of a fresh notice.
                f = NowyZn("ZN anulowany " + g, "ZN anulowany " + g);
                Ui.Field<servis.controls.numeryDok>(f, "nuDok").DocumentNumber = zajety.ToString();
                string potem = null;
                // No refuses to look for a free number. The nested handler queues OK for any later
                // message and records its text, so a null potem means no further message followed.
                Ui.Answer(DialogResult.No, t => Ui.Answer(DialogResult.OK, t2 => potem = t2));
                Ui.Click(f, "btZakoncz");
                Ui.Pump(300);
                Assert.Null(potem);
                Assert.False(f.IsDisposed);
                Assert.Equal(0L, Db("SELECT COUNT(*) FROM rma WHERE id_klienta = @p0", kl));
                f.Close();
                // Removes the row inserted to occupy the number.
                Db("DELETE FROM rma WHERE nr = @p0 AND id_klienta = 0", zajety);
            });
        }

        // A ZN made through the form with one position (karta and kluczyki ticked), saved by Zakończ without printing.
        static int ZapisanyZn(string g, int kl, bool mail)
        {
            RMA f = NowyZn("ZN klient " + g, "ZN klient " + g);
            Ui.Field<CheckBox>(f, "cbNaMail").Checked = mail;
            Pozycja(Urzadzenie("Kasa " + g), "opis " + g, true);
            Ui.Click(f, "btDodaj");
            // No answers the question Zakończ asks, so the notice is saved without being printed.
            Ui.Answer(DialogResult.No);
            Ui.Click(f, "btZakoncz");
            // Newest pid first, because several facts save more than one notice for the same
            // client.
            return Convert.ToInt32(Db("SELECT pid FROM rma WHERE id_klienta = @p0 ORDER BY pid DESC LIMIT 1", kl));
        }

        [Fact]
        public void PrzyjmijMakesAPzWithTheDevicesAndTickedAccessoriesSetsStatus2AndMailsTheClient()
        {
            Session(() =>
            {
                string g = Guid.NewGuid().ToString("N").Substring(0, 8);
                int kl = Klient("ZN klient " + g, "zn" + g + "@klient.example");
                int id = ZapisanyZn(g, kl, true);
                var od = DateTime.Now;
                var f = new RMA(id);
                system.NewTab(f, "ZN " + g);
                string[] lista = null;
                // The receipt handler records the accessory names offered for acceptance. It
                // unticks Kluczyki before confirming.
                Przy("RmaReceipt", r =>
                {
                    var zal = Ui.Field<DataTable>(r, "dtZalaczniki");
                    lista = zal.Rows.Cast<DataRow>().Select(x => x["nazwa2"].ToString()).ToArray();
                    // jest2 = 0 unticks Kluczyki in the table behind the receipt dialog.
                    zal.Select("nazwa2 = 'Kluczyki'")[0]["jest2"] = 0;
                    Ui.Click(r, "btOk");
                });
                Ui.Click(f, "btPrzyjmij");
                // Both ticked accessories are offered, in this order.
                Assert.Equal(new[] { "Kluczyki", "Karta gwarancyjna" }, lista);

                int pz = Convert.ToInt32(Db("SELECT pid FROM pz WHERE id_rma = @p0", id));
                var poz = MainForm.db.GetDTFromDB("SELECT nazwa, haczyk, id_rma_poz FROM pz_poz WHERE id_dok = " + pz + " ORDER BY pid");
                int idPoz = Convert.ToInt32(Db("SELECT pid FROM rma_poz WHERE id_dok = @p0", id));
                // The device row has haczyk 0 and the warranty card haczyk 1, and both point to
                // the single position. Kluczyki is missing because it was unticked.
                Assert.Equal(new[] { "Kasa " + g + "|0|" + idPoz, "Karta gwarancyjna|1|" + idPoz },
                    poz.Rows.Cast<DataRow>().Select(x => x[0] + "|" + x[1] + "|" + x[2]).ToArray());
                Assert.Equal(1L, Db("SELECT COUNT(*) FROM dok_klienci WHERE typ = 'pz' AND pid_dok = @p0", pz));
                // Accepting moves the notice to status 2.
                Assert.Equal(2, Db("SELECT status FROM rma WHERE pid = @p0", id));
                Assert.Contains(Application.OpenForms.Cast<Form>(), x => x is PZ);
                int nr = (int)Db("SELECT nr FROM rma WHERE pid = @p0", id);
                var mail = NoweMaile(od, "zn" + g + "@klient.example");
                Assert.Single(mail);
                Assert.Contains("ZN nr: " + nr, mail[0]);
                Assert.Contains("przyjęte", mail[0]);
            });
        }

        [Fact]
        public void StatusMailNamesTheZnAndTheStatusAndAZnWithoutTheFlagGetsNone()
        {
            Session(() =>
            {
                string g = Guid.NewGuid().ToString("N").Substring(0, 8);
                int kl = Klient("ZN klient " + g, "zn" + g + "@klient.example");
                int tak = ZapisanyZn(g, kl, true), nie = ZapisanyZn(g, kl, false);
                var od = DateTime.Now;
                // The notice saved with the mail flag off produces no mail.
                system.MailNaZmianeStatusu(nie, 3);
                Assert.Empty(NoweMaile(od, "zn" + g + "@klient.example"));
                // Status 3 is named "w naprawie" in the mail text.
                system.MailNaZmianeStatusu(tak, 3);
                var mail = NoweMaile(od, "zn" + g + "@klient.example");
                Assert.Single(mail);
                Assert.Contains("ZN nr: " + Db("SELECT nr FROM rma WHERE pid = @p0", tak), mail[0]);
                Assert.Contains("w naprawie", mail[0]);
            });
        }

        [Fact]
        public void PrzegladZnFiltersOpensCancelsWithAReasonPrintsAndFindsBySerial()
        {
            Session(() =>
            {
                string g = Ui.Mark();
                int kl = Klient("ZN klient " + g, "");
                int id = ZapisanyZn(g, kl, false), id2 = ZapisanyZn(g, kl, false), id3 = ZapisanyZn(g, kl, false);
                // Eleven digits taken from the clock ticks, above the six-digit length at which
                // the search box looks up waybills.
                string list = DateTime.Now.Ticks.ToString().Substring(5, 11);
                Db("UPDATE rma SET status = 2, list = @p1 WHERE pid = @p0", id2, list);
                // The main window's private click handler is invoked to open the review. Last
                // picks the newest Przeglad form.
                MainForm.Instance.GetType().GetMethod("btPrzegladRMA_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(MainForm.Instance, new object[] { null, null });
                var p = Application.OpenForms.OfType<Przeglad>().Last();
                var dg = Ui.Field<DataGridView>(p, "dgDokum");
                // the status combo filters, coloured by status (2 yellow); the search box filters by client
                Ui.Field<ComboBox>(p, "cbRMAstatus").SelectedValue = 2;
                // After filtering by status 2, every row shown has status 2.
                Assert.All(dg.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(2, r.Cells["status"].Value));
                var moj = dg.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["clKlient"].Value.ToString() == "ZN klient " + g);
                // Rows with status 2 are painted pure yellow (255, 255, 0).
                Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 0), moj.DefaultCellStyle.BackColor);
                Ui.Field<TextBox>(p, "tbFind").Text = "ZN klient " + g;
                // The client search shows all three of the client's notices.
                Assert.Equal(3, dg.Rows.Count);
                // six digits or more find a ZN by its waybill
                Ui.Field<TextBox>(p, "tbFind").Text = list;
                // The waybill matches only the notice it was written to.
                Assert.Equal(id2, dg.Rows.Cast<DataGridViewRow>().Single().Cells["clId"].Value);
                Ui.Field<TextBox>(p, "tbFind").Text = "ZN klient " + g;

                // Przyjmij: refused for status 2, makes the PZ for status 1
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["status"].Value == 2).Cells["clNr"];
                string odmowa = null;
                // OK answers the refusal message and its text is kept.
                Ui.Answer(DialogResult.OK, t => odmowa = t);
                Ui.Click(p, "btPrzyjmij");
                Assert.Equal("Tylko zgłoszenia ze statusem = 1 mogą być przyjmowane", odmowa);
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["clId"].Value == id3).Cells["clNr"];
                // The receipt dialog is confirmed with its defaults.
                Przy("RmaReceipt", r => Ui.Click(r, "btOk"));
                Ui.Click(p, "btPrzyjmij");
                Assert.Equal(2, Db("SELECT status FROM rma WHERE pid = @p0", id3));
                Assert.Equal(1L, Db("SELECT COUNT(*) FROM pz WHERE id_rma = @p0", id3));
                Assert.Contains(Application.OpenForms.Cast<Form>(), x => x is PZ);
                // Accepting opened a PZ tab, so the review tab is selected again. Clearing and
                // retyping the search refreshes the grid.
                MainForm.Instance.tcMain.SelectTab((TabPage)p.Parent);
                Ui.Field<TextBox>(p, "tbFind").Text = "";
                Ui.Field<TextBox>(p, "tbFind").Text = "ZN klient " + g;

                // Wybierz on the closed one opens it read-only
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["clId"].Value == id2).Cells["clNr"];
                // A stored notice with status 2 opens with Dodaj and Zakończ disabled.
                Przy("RMA", z =>
                {
                    Assert.False(Ui.Field<Button>(z, "btDodaj").Enabled);
                    Assert.False(Ui.Field<Button>(z, "btZakoncz").Enabled);
                    z.Close();
                });
                Ui.Click(p, "btWejdz");

                // Anuluj: the reason typed and Enter sets status 7
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["status"].Value == 1).Cells["clNr"];
                // Once id3 is accepted, only the first notice still has status 1, so Single finds
                // it. Usuń shows the reason box instead of deleting.
                Ui.Click(p, "btUsun");
                var tbPowod = Ui.Field<TextBox>(p, "tbOpisAnulowania");
                tbPowod.Text = "klient rezygnuje " + g;
                // OnKeyDown is protected, so it is invoked through reflection to deliver the Enter
                // key to the reason box.
                tbPowod.GetType().GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tbPowod, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Equal(7, Db("SELECT status FROM rma WHERE pid = @p0", id));
                // The reason is stored with the notice as well as status 7.
                Assert.Equal("klient rezygnuje " + g, Db("SELECT opis_anulowania FROM rma WHERE pid = @p0", id));

                // Drukuj prints the chosen ZN
                var od = DateTime.Now;
                Ui.Field<TextBox>(p, "tbFind").Text = "";
                // Retyping the search reloads the grid so the status changes show.
                Ui.Field<TextBox>(p, "tbFind").Text = "ZN klient " + g;
                dg.CurrentCell = dg.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["clId"].Value == id2).Cells["clNr"];
                Ui.Click(p, "btDrukuj");
                string tekst = Ui.Pdfs(od.AddSeconds(-1), "ZN klient " + g).FirstOrDefault();
                Assert.Contains("ZN/" + Db("SELECT nr FROM rma WHERE pid = @p0", id2).ToString().PadLeft(5, '0') + "/ZAB", tekst);
                Assert.Contains("Kasa " + g, tekst);

                // F1 with the serial of the first ZN's position opens that ZN
                string sn = (string)Db("SELECT sn FROM rma_poz WHERE id_dok = @p0", id);
                // F1 opens the serial dialog. Typing the first notice's serial and pressing OK
                // opens that notice, which the inner handler checks and closes.
                Przy("sn", s =>
                {
                    Ui.Field<TextBox>(s, "tbSN").Text = sn;
                    Przy("RMA", z =>
                    {
                        Assert.Equal(id, Ui.Field<servis.controls.numeryDok>(z, "nuDok").IDGlownegoDok);
                        z.Close();
                    });
                    Ui.Click(s, "btOk");
                });
                // OnKeyUp is protected and is invoked through reflection to send F1 to the grid.
                dg.GetType().GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dg, new object[] { new KeyEventArgs(Keys.F1) });
                // The RMA opened by F1 was closed by its handler, so none is left open.
                Assert.False(Application.OpenForms.Cast<Form>().Any(x => x is RMA));
            });
        }

        // Picks file in the next Mono file dialog.
        static void WybierzPlik(string plik)
        {
            Przy("DialogForm", d =>
            {
                // The dialog's owner field holds Mono's file dialog. fileNameComboBox and
                // openSaveButton are controls inside it, reached by name.
                object fd = Ui.Field<object>(d, "owner");
                Ui.Field<ComboBox>(fd, "fileNameComboBox").Text = plik;
                Ui.Click(fd, "openSaveButton");
            });
        }

        [Fact]
        public void PhotoOfAPositionGoesToTheShareWithItsRowAndIsOpenedAndDeleted()
        {
            Session(() =>
            {
                string g = Guid.NewGuid().ToString("N").Substring(0, 8);
                int kl = Klient("ZN klient " + g, "");
                string plik = Path.Combine(Path.GetTempPath(), "zdjecie" + g + ".jpg");
                // An 8×8 bitmap saved as JPEG gives a real image file. Its bytes are read back
                // after saving so the comparison uses exactly what was written.
                using (var b = new System.Drawing.Bitmap(8, 8)) b.Save(plik, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] foto = File.ReadAllBytes(plik);
                RMA f = NowyZn("ZN klient " + g, "ZN klient " + g);
                string sn = Urzadzenie("Kasa " + g);
                Przy("RMApozycja", p =>
                {
                    // The file dialog handler is registered before btDodajZdjecie opens it. The
                    // position is filled only after the photo is attached.
                    WybierzPlik(plik);
                    Ui.Click(p, "btDodajZdjecie");
                    Wypelnij(p, sn, "z foto", false);
                });
                Ui.Click(f, "btDodaj");
                // The position is found through its notice's client, since Dodaj has already
                // stored both.
                int poz = Convert.ToInt32(Db("SELECT rma_poz.pid FROM rma_poz JOIN rma ON rma.pid = id_dok WHERE id_klienta = @p0", kl));
                var jpg = MainForm.db.GetDTFromDB("SELECT * FROM rma_jpg WHERE pid_poz_rma = " + poz).Rows[0];
                // nazwa holds the file name without its extension, and ext holds the extension
                // separately.
                Assert.Equal("zdjecie" + g, jpg["nazwa"]);
                Assert.Equal("jpg", jpg["ext"]);
                // The share keeps the photo under its dir folder with the guid as file name, byte
                // for byte equal to the source.
                Assert.Equal(foto, File.ReadAllBytes("/var/tmp/serwis-share/" + jpg["dir"] + "/" + jpg["guid"]));
                Assert.Equal(1L, Convert.ToInt64(Ui.Field<DataGridView>(f, "dgPoz").Rows[0].Cells["ile"].Value));

                // Modyfikuj → Zdjęcia shows the file fetched from the share; Usuń drops its row
                byte[] pokazane = null;
                Przy("RMApozycja", p =>
                {
                    Przy("Obrazek", o =>
                    {
                        // The bytes shown come from the current row of the viewer's binding
                        // source, fetched back from the share.
                        pokazane = (byte[])((DataRowView)Ui.Field<BindingSource>(o, "bs").Current)["obrazek"];
                        var dz = Ui.Field<DataGridView>(o, "dgZalaczniki");
                        // The first visible cell is chosen because WinForms refuses a hidden cell
                        // as CurrentCell.
                        dz.CurrentCell = dz.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        Ui.Answer(DialogResult.Yes);
                        // Yes confirms detaching, which drops the photo's rma_jpg row.
                        Ui.Click(o, "btOdlacz");
                        o.Close();
                    });
                    Ui.Click(p, "btZdjecia");
                    // Anuluj closes the position form without saving any change to it.
                    Ui.Click(p, "btAnuluj");
                });
                var dg = Ui.Field<DataGridView>(f, "dgPoz");
                dg.CurrentCell = dg.Rows[0].Cells["nazwa"];
                Ui.Click(f, "btModyfikuj");
                Assert.Equal(foto, pokazane);
                Assert.Equal(0L, Db("SELECT COUNT(*) FROM rma_jpg WHERE pid_poz_rma = @p0", poz));
                // No skips printing when the notice is closed.
                Ui.Answer(DialogResult.No);
                Ui.Click(f, "btZakoncz");
                // The temporary JPEG is removed once the notice is closed.
                File.Delete(plik);
            });
        }
    }
}
