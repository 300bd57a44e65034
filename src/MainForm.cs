/*
 * Main window of the service program. Load opens the shared database connection and starts a
 * one-shot timer. The timer runs login, loads the current user and then sets ribbon visibility
 * from that user's permissions. Public static Database fields and flags hold process-wide state,
 * and Instance is set to the most recently constructed window. Most ribbon handlers build a
 * control and pass it to classes.system.NewTab, while a few open a modal dialog instead. The order
 * matters: the database must open before the timer is enabled, GetCurrentUzytkownik must run
 * before Uprawnienia, and closing asks for confirmation before connections and tabs are closed.
 */
using servis.controls;
using System;
using System.Windows.Forms;

namespace servis
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// db is opened in Main_Load from the "serwis_nowy" connection string and is then queried
        /// there for the konfig row. If that open fails, the window closes and the login timer is
        /// never started.
        /// </summary>
        public static Database db = new Database();
        /// <summary>
        /// Of the static connections, Main_FormClosing opens and closes only isz2 and serw_pg2. It
        /// opens them when the window is closing and closes them again in its finally block.
        /// </summary>
        public static Database isz2 = new Database();
        public static Database njpg2 = new Database();
        public static Database serw_pg2 = new Database();
        public static Database produkcja2 = new Database();
        public static int hArea;
        /// <summary>
        /// A nonzero value here is copied into uzytkownicy.idu, and then the login dialog is skipped.
        /// </summary>
        private static int evteno = 0;
        /// <summary>
        /// Starts true and is cleared only in Uprawnienia when serwis_admin is missing. The TK
        /// branch there reads it, so the admin check has to run before that branch.
        /// </summary>
        public static bool admin = true;
        public static bool testowySAP = false;
        public static bool dorvabexLoged = false;
        public static bool evtenoTK = false;
        public static MainForm Instance;

        public static bool IsTkMode = false;
        public static bool IsSuperAdmin = false;

        /// <summary>
        /// Each of these fields keeps the last control opened by its button. Every click assigns a
        /// new instance, so the field refers only to the most recent one.
        /// </summary>
        Cennik cennik;
        NadawanieSerwisu ns;
        ZmienHaslo zh;
        Klienci kc;
        konfig kf;
        Wyroby wyroby;
        public MainForm()
        {
            // The static evteno is set before login happens, and evtenoTK is checked second, so
            // its id wins when both flags are set. Either assignment gives a nonzero id, which
            // makes timerLogin_Tick skip the Logowanie dialog.
            if (dorvabexLoged) evteno = 5336;
            if (evtenoTK) evteno = 5434;
            InitializeComponent();

            // Assigned after InitializeComponent, so Instance refers to a form whose controls
            // already exist. Constructing a second MainForm would replace it.
            Instance = this;
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // These two warnings are shown only for a dorvabexLoged session, and only when the
            // matching test flag is off.
            if (dorvabexLoged && !testowySAP)
            {
                MessageBox.Show("Dorvabex jest na produkcyjnym SAP");
            }

            if (dorvabexLoged && !Database.testowyPostgres)
            {
                MessageBox.Show("Dorvabex jest na produkcyjnym POSTGRES");
            }

            // On failure the message is shown and Close is called, and timerLogin stays disabled.
            // No login is attempted against a closed connection.
            if (!db.OpenDB(Database.GetConnectionStr("serwis_nowy")))
            {
                MessageBox.Show("Błąd otwarcia bazy: SERWIS");
                this.Close();
            }
            else
            {
                Text = "Serwis wersja: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + " Baza: " + (Database.testowyPostgres ? "serwis_test" : "serwis_nowy");

                // Makes sure a konfig row with idu 0 exists. A null result from GetValueSQL is
                // taken to mean there is no row. The row is then inserted with today's date as
                // ost_data_imp_klient, formatted by the current culture's short date pattern.
                if(db.GetValueSQL("SELECT idu FROM konfig WHERE idu = 0") == null)
                {
                    db.SQLCmd("INSERT INTO konfig (ost_data_imp_klient, idu) VALUES('" + DateTime.Today.ToShortDateString() + "',0)");
                }

                // Worked example: a form 800 high with a ribbon 150 high gives hArea = 800 - 150 -
                // 41 = 609.
                hArea = this.Size.Height - ribbon1.Size.Height - 41;
                // Login starts from the timer rather than directly. Its tick is handled by the
                // message loop after Load has returned, and it is enabled only here, after the
                // database opened.
                timerLogin.Enabled = true;
            }
        }
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both extra connections are opened before the confirmation question, so they are
            // opened even when the user cancels. The finally block closes them on the cancel path
            // as well as on exit.
            isz2.OpenDB(Database.GetConnectionStr("isz"));
            serw_pg2.OpenDB(Database.GetConnectionStr("serw_pg"));
            try
            {
                // A dorvabexLoged session closes without asking for confirmation.
                if (!dorvabexLoged)
                {
                    if (MessageBox.Show("Czy chcesz zakończyć program?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // On confirmation the main connection is closed first, then the two extra ones,
                // and then every tab page.
                db.CloseConnectionDB();
                isz2.CloseConnectionDB();
                serw_pg2.CloseConnectionDB();
                classes.system.CloseAllTabPages();
            }
            finally
            {
                isz2.CloseConnectionDB();
                serw_pg2.CloseConnectionDB();
            }
        }

        private void timerLogin_Tick(object sender, EventArgs e)
        {
            // Disabled first because a WinForms timer keeps ticking while the modal Logowanie
            // dialog runs its own message loop. Left enabled, a second tick would set idu again
            // and could open another login dialog.
            timerLogin.Enabled = false;

            // Whatever uzytkownicy.idu held before is overwritten here. A zero value is the only case
            // that shows Logowanie.
            classes.uzytkownicy.idu = evteno;
            if (classes.uzytkownicy.idu == 0)
            {
                Logowanie f = new Logowanie();
                f.ShowDialog();
            }

            // Still zero after the dialog means no login happened, so the application closes. When
            // the user answers No to the quit question the window stays, and the login is asked again.
            if (classes.uzytkownicy.idu == 0)
            {
                this.Close();
                if (!IsDisposed) timerLogin.Enabled = true;
            }
            else
            {
                // Runs before Uprawnienia, which reads uzytkownicy.UserInfo.login.
                classes.uzytkownicy.GetCurrentUzytkownik();
                Uprawnienia();
            }
        }

        private void btNadawanieSerwisu_Click(object sender, EventArgs e)
        {
            ns = new NadawanieSerwisu();
            classes.system.NewTab(ns, "Nadawanie uprawnień");
        }

        private void btZmienHaslo_Click(object sender, EventArgs e)
        {
            zh = new ZmienHaslo();
            classes.system.NewTab(zh, "Zmień hasło");
        }

        private void btPZ_Click(object sender, EventArgs e)
        {
            PZ v = new PZ(0);
            classes.system.NewTab(v, "Nowy PZ");
        }

        private void btKarty_Click(object sender, EventArgs e)
        {
            KartyKonfiguracji kk = new KartyKonfiguracji();
            classes.system.NewTab(kk, "Karty konfiguracji");
        }

        private void btAccess_Click(object sender, EventArgs e)
        {
            // Two questions in a row: the first confirms the import at all, and the second picks
            // between appending and replacing.
            if (MessageBox.Show("Funkcja skasuje: \n\n1.Klientów\n2.Wyroby\n3.PZ\n4.WZ\n5.PR\n\ni pobierze z Accessa\n\nWykonać?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                bool k = false;
                // Answering No to "only append" sets k, which becomes acc.kasowac. Answering Yes
                // leaves k false, so existing data is kept and new rows are added.
                if (MessageBox.Show("Czy tylko dopisać nowe dane bez kasowania starych?", "", MessageBoxButtons.YesNo) == DialogResult.No)
                    k = true;

                // File.Delete does nothing when the file is absent. The writer then opens in
                // append mode on a new file, so import.log holds only this run's entries.
                // Program.impErr is a static writer that is closed after the last import step.
                System.IO.File.Delete(Application.StartupPath + "\\import.log");
                System.Threading.Thread.Sleep(300);
                Program.impErr = new System.IO.StreamWriter(Application.StartupPath + "\\import.log", true);

                progress p = new progress();
                // The progress form is created with Maximum 10 and handed to the access object,
                // which drives it during the imports.
                p.pb.Maximum = 10;
                p.Show();

                classes.access acc = new classes.access(p);
                acc.kasowac = k;
                // The five imports run one after another on the same access object, with the same
                // kasowac setting and progress form, in this fixed order.
                acc.ImportProducts();
                acc.ImpDealers();
                acc.ImportReceipts();
                acc.ImportIssues();
                acc.ImportPr();
                Program.impErr.Close();

                p.Close();

                MessageBox.Show("Import z bazy Access OK");
            }

        }

        private void btOddzialy_Click(object sender, EventArgs e)
        {
            slownik d = new slownik("serwisy", "Nazwa,Prefiks,,ID  ,Kod pocztowy, Miasto      , Adres               , Telefon     , mail       , NIP      , Dealer,",
                slownik.JakiSlownik.Oddzialy, "Oddziały");
            // noOfColumnForResize differs per dictionary: 0 for Oddziały, 1 for Wysyłki, Kurierzy,
            // Typ napraw and Kasy, and 2 for Usługi serwisowe.
            d.noOfColumnForResize = 0;
            d.pid = "pid";
            classes.system.NewTab(d, "Oddziały");
        }

        private void btUsterki_Click(object sender, EventArgs e)
        {
            slownik d = new slownik("usterki", "Nazwa,", slownik.JakiSlownik.Usterki, "Rodzaje zgłoszeń");
            d.noOfColumnForResize = 0;
            d.pid = "pid";
            classes.system.NewTab(d, "Rodzaje zgłoszeń");
        }

        private void btUszkodzenia_Click(object sender, EventArgs e)
        {
            // The three code buttons differ only in the RodzajeKodow value, and each opens Kody as
            // a modal dialog.
            Kody d = new Kody(Kody.RodzajeKodow.Uszkodzenia);
            d.ShowDialog();
        }

        private void btNaprawy_Click(object sender, EventArgs e)
        {
            Kody d = new Kody(Kody.RodzajeKodow.Naprawy);
            d.ShowDialog();
        }

        private void btWymiany_Click(object sender, EventArgs e)
        {
            Kody d = new Kody(Kody.RodzajeKodow.Wymiany);
            d.ShowDialog();
        }

        private void btKonfig_Click(object sender, EventArgs e)
        {
            kf = new konfig();
            classes.system.NewTab(kf, "Konfiguracja");
        }

        private void btPrzegladPZ_Click(object sender, EventArgs e)
        {
            // Each Przegląd button passes a newly constructed document object to Przeglad. Its
            // TableName decides the tab title.
            classes.GoodsReceipt pz = new classes.GoodsReceipt();
            Przeglad(pz);
        }

        private void btInne_Click(object sender, EventArgs e)
        {
            slownik d = new slownik("inne", "ID ,Nazwa,", slownik.JakiSlownik.Inne, "Wysyłki");
            d.noOfColumnForResize = 1;
            classes.system.NewTab(d, "Wysyłki");
        }

        private void btWizard_Click_1(object sender, EventArgs e)
        {
            wizard w = new wizard();
            classes.system.NewTab(w, "Wizard");
        }

        private void ribbonButton3_Click(object sender, EventArgs e)
        {
            slownik d = new slownik("przez", "ID ,Nazwa,,,ELZAB  , Maska listu przewozowego", slownik.JakiSlownik.Kurierzy, "Kurierzy");
            d.noOfColumnForResize = 1;
            classes.system.NewTab(d, "Kurierzy");
        }

        private void btNowyWZ_Click(object sender, EventArgs e)
        {
            WZ wz = new WZ(0);
            classes.system.NewTab(wz, "Nowy WZ");
        }

        private void btPrzegladWZ_Click(object sender, EventArgs e)
        {
            classes.DeliveryNote wz = new classes.DeliveryNote();
            Przeglad(wz);
        }

        private void btNowyPR_Click(object sender, EventArgs e)
        {
            PR pr = new PR(0);
            classes.system.NewTab(pr, "Nowy PR");
        }

        private void btPrzegladPR_Click(object sender, EventArgs e)
        {
            classes.pr pr = new classes.pr();
            Przeglad(pr);
        }

        private void btNowaKL_Click(object sender, EventArgs e)
        {
            CalculationForm kl = new CalculationForm(0);
            classes.system.NewTab(kl, "Nowy KL");
        }

        private void btPrzegladKL_Click(object sender, EventArgs e)
        {
            classes.CalculationRecord kl = new classes.CalculationRecord();
            Przeglad(kl);
        }

        private void btHistoria_Click(object sender, EventArgs e)
        {
            // ZwykleOkno is set before ShowDialog. A history tab opens only when the dialog leaves
            // a chosen client whose id is not 0. A null klient or an id of 0 opens nothing.
            Klienci d = new Klienci(0);
            d.ZwykleOkno = true;
            d.ShowDialog();
            if (d.klient != null)
                if (d.klient.id != 0)
                {
                    HistoriaDok h = new HistoriaDok(d.klient.id);
                    classes.system.NewTab(h, "Historia zleceniodawcy");
                }
        }

        private void btCennikImp_Click(object sender, EventArgs e)
        {
            // This handler only shows a message; no price list import runs from it.
            MessageBox.Show("Wyłączone to");
        }

        private void btCennik_Click(object sender, EventArgs e)
        {
            cennik = new Cennik();
            classes.system.NewTab(cennik, "Cennik");
        }

        /// <summary>
        /// The tab title uses the upper-cased document code. RMA is shown as ZN to match the ribbon
        /// labels. Example: rma gives "RMA", which becomes "Przegląd ZN".
        /// </summary>
        private void Przeglad(servis.classes.dokument dok)
        {
            Przeglad p = new Przeglad(dok);
            var t = dok.TableName().ToUpper();
            if (t == "RMA") t = "ZN";
            classes.system.NewTab(p, "Przegląd " + t);
        }

        private void btNowyKlient_Click(object sender, EventArgs e)
        {
            Klient d = new Klient();
            d.ShowDialog();
        }

        private void btKalkulator_Click(object sender, EventArgs e)
        {
            Kalkulator k = new Kalkulator();
            k.ShowDialog();
        }

        private void main_KeyDown(object sender, KeyEventArgs e)
        {
            // While Alt is held no key is handled. F4 to F8 each open Szukaj modally for one
            // document type, and any other key falls through the switch without effect.
            if (!e.Alt)
            {
                switch (e.KeyCode)
                {

                    case Keys.F5:
                        {
                            Szukaj f = new Szukaj(classes.dokument.DocumentType.PurchaseReceipt);
                            f.ShowDialog();

                        }
                        break;

                    case Keys.F6:
                        {
                            Szukaj f = new Szukaj(classes.dokument.DocumentType.Purchase);
                            f.ShowDialog();
                        }
                        break;

                    case Keys.F7:
                        {
                            Szukaj f = new Szukaj(classes.dokument.DocumentType.GoodsIssue);
                            f.ShowDialog();
                        }
                        break;

                    case Keys.F8:
                        {
                            Szukaj f = new Szukaj(classes.dokument.DocumentType.KlPosition);
                            f.ShowDialog();
                        }
                        break;

                    case Keys.F4:
                        {
                            Szukaj f = new Szukaj(classes.dokument.DocumentType.Rma);
                            f.ShowDialog();
                        }
                        break;
                }
            }
        }

        private void btWyroby_Click(object sender, EventArgs e)
        {
            wyroby = new Wyroby();
            classes.system.NewTab(wyroby, "Wyroby");
        }

        private void btExportCennik_Click(object sender, EventArgs e)
        {
            servis.classes.cennik c = new classes.cennik();
            c.ExportToTxt();
        }

        private void btNowyRMA_Click(object sender, EventArgs e)
        {
            // New RMA documents are titled ZN, matching the label Przeglad uses for RMA listings.
            RMA zn = new RMA(0);
            classes.system.NewTab(zn, "Nowy ZN");
        }

        private void btPrzegladRMA_Click(object sender, EventArgs e)
        {
            classes.RmaDocument zn = new classes.RmaDocument();
            Przeglad(zn);
        }
		
        private void ImportKodowBelverel_Click(object sender, EventArgs e)
        {
            classes.system.ImportujKodyLeszka();
        }

        private void btKategorie_Click(object sender, EventArgs e)
        {
            // Kategorie opens as a modal dialog with ZwykleOkno set instead of as a tab, as Kasy
            // does below.
            slownik d = new slownik("kategorie", "Nazwa,", slownik.JakiSlownik.Kategorie, "Kategorie");
            d.pid = "pid";
            d.ZwykleOkno = true;
            d.ShowDialog();
        }

        private void btNaprawyTK_Click(object sender, EventArgs e)
        {
            NaprawyTK nowy = new NaprawyTK();
            classes.system.NewTab(nowy, "Naprawy DK");
        }

        private void btKontrolaJakosci_Click(object sender, EventArgs e)
        {
            QualityControlForm nowy = new QualityControlForm();
            classes.system.NewTab(nowy, "Kontrola jakości");
        }

        private void btUslugiSerwisowe_Click(object sender, EventArgs e)
        {
            slownik d = new slownik("uslugi_serwisowe", ",ID ,Nazwa,", slownik.JakiSlownik.Uslugi, "Usługi serwisowe");
            d.noOfColumnForResize = 2;
            classes.system.NewTab(d, "Usługi serwisowe");
        }
        private void btWymianyMF_Click(object sender, EventArgs e)
        {
            slownik d = new slownik("wymiany", "Nazwa,", slownik.JakiSlownik.Wymiany, "Wymiany MF");
            d.pid = "pid";
            classes.system.NewTab(d, "Wymiany MF");
        }

        private void btTypy_Click(object sender, EventArgs e)
        {
            slownik d = new slownik("typy", "ID ,Nazwa,", slownik.JakiSlownik.Typy, "Typ napraw");
            d.noOfColumnForResize = 1;
            classes.system.NewTab(d, "Typ napraw");
        }

        private void btKlienci_Click(object sender, EventArgs e)
        {
            kc = new Klienci(0);
            // Both flags are set on the new Klienci before it is handed to NewTab.
            kc.tylkoSlownik = true;
            kc.przeglad = true;
            classes.system.NewTab(kc, "Klienci");
        }

        private void btKatNapraw_Click(object sender, EventArgs e)
        {
            KategorieNapraw nowy = new KategorieNapraw();
            classes.system.NewTab(nowy, "Kategorie");
        }

        /// <summary>
        /// The rb handlers for KL, WZ and PR repeat the document creation of the matching bt
        /// handlers, with the same constructor argument and tab title.
        /// </summary>
        private void rbNowaKL_Click(object sender, EventArgs e)
        {
            CalculationForm kl = new CalculationForm(0);
            classes.system.NewTab(kl, "Nowy KL");
        }

        private void rbNowyWZ_Click(object sender, EventArgs e)
        {
            WZ wz = new WZ(0);
            classes.system.NewTab(wz, "Nowy WZ");
        }

        private void rbNowyPR_Click(object sender, EventArgs e)
        {
            PR pr = new PR(0);
            classes.system.NewTab(pr, "Nowy PR");
        }

        private void btPomoc_Click(object sender, EventArgs e)
        {
            try
            {
                // The relative file name is resolved by the shell against the current working
                // directory. Any exception, such as a missing file, is swallowed, so Pomoc then
                // does nothing visible.
                System.Diagnostics.Process.Start("serwis.chm");
            }
            catch { }
        }

        private void btNaprawyPR_Click(object sender, EventArgs e)
        {
            xlsNaprawy nowy = new xlsNaprawy();
            classes.system.NewTab(nowy, "Naprawy");
        }

        private void btKasy_Click(object sender, EventArgs e)
        {
            slownik d = new slownik("kasy", "Nazwa , Maska", slownik.JakiSlownik.Kasy, "Kasy");
            d.noOfColumnForResize = 1;
            d.pid = "pid";
            d.ZwykleOkno = true;
            d.ShowDialog();
        }

        private void btHomologacja_Click(object sender, EventArgs e)
        {
            Homologacje nowy = new Homologacje();
            classes.system.NewTab(nowy, "Homologacje");
        }

        private void btWskazniki_Click(object sender, EventArgs e)
        {
            xlsWskazniki nowy = new xlsWskazniki();
            classes.system.NewTab(nowy, "Wskaźniki");
        }

        private void btMF_Click(object sender, EventArgs e)
        {
            xlsMF nowy = new xlsMF();
            classes.system.NewTab(nowy, "Historia modułu");
        }

        private void btUrzadzenie_Click(object sender, EventArgs e)
        {
            RapSN nowy = new RapSN();
            classes.system.NewTab(nowy, "Historia urządzenia");
        }

        private void btTZ_Click(object sender, EventArgs e)
        {
            NameplateForm nowy = new NameplateForm();
            classes.system.NewTab(nowy, "Tabliczka znamionowa");
        }

        private void btNapieciaPrady_Click(object sender, EventArgs e)
        {
            NapieciaPrady nowy = new NapieciaPrady();
            // NapieciaPrady is shown modeless with Show, unlike Kody, Kalkulator and Akumulator,
            // which block until closed.
            nowy.Show();
        }

        private void btNaprawyProcentowo_Click(object sender, EventArgs e)
        {
            RapProcentowy nowy = new RapProcentowy();
            classes.system.NewTab(nowy, "Raport procentowy");
        }

        private void btRapCzesci_Click(object sender, EventArgs e)
        {
            RapCzesci nowy = new RapCzesci();
            classes.system.NewTab(nowy, "Raport podzespołu");
        }

        private void btRapZwrotow_Click(object sender, EventArgs e)
        {
            RapZwrotow nowy = new RapZwrotow();
            classes.system.NewTab(nowy, "Zwroty WZ");
        }

        private void btKlientUrzadzenie_Click(object sender, EventArgs e)
        {
            RapKlient nowy = new RapKlient();
            classes.system.NewTab(nowy, "Urządzenia klienta");
        }

        private void btUrzadzenieMiasto_Click(object sender, EventArgs e)
        {
            RapMiasto nowy = new RapMiasto();
            classes.system.NewTab(nowy, "Urządzenia miasta");
        }

        private void btAkumulator_Click(object sender, EventArgs e)
        {
            Akumulator k = new Akumulator();
            k.ShowDialog();
        }

        private void btKKProdukcja_Click(object sender, EventArgs e)
        {
            KKProdukcja nowy = new KKProdukcja();
            classes.system.NewTab(nowy, "Karta konfiguracji");
        }

        private void Uprawnienia()
        {
            // rbKategorie is hidden by default, and only the TK branch below shows it again.
            rbKategorie.Visible = false;

            // Each missing permission hides its controls, while serwis_kalkulacja and the TK
            // branch show some of them again. Example: a user without serwis_pzwz but with
            // serwis_kalkulacja first has pgDok hidden, then shown again, while btPrzegladPZ,
            // btPrzegladWZ and both RMA buttons stay hidden.
            if (!classes.uzytkownicy.SprawdzUprawnienie("serwis_admin"))
            {
                btNadawanieSerwisu.Visible = btAccess.Visible = false;
                btInne.Visible = btCennikImp.Visible = btExportCennik.Visible = false;
                pgSlowniki.Visible = false;
                admin = false;
            }

            if (!classes.uzytkownicy.SprawdzUprawnienie("serwis_pzwz"))
            {
                pgDok.Visible = false;
                btPrzegladPZ.Visible = false;
                btPrzegladWZ.Visible = false;
                btNowyRMA.Visible = btPrzegladRMA.Visible = false;
            }

            if (!classes.uzytkownicy.SprawdzUprawnienie("serwis_naprawa"))
            {
                btPrzegladPR.Visible = false;
            }

            if (!classes.uzytkownicy.SprawdzUprawnienie("serwis_kalkulacja"))
            {
            }
            else
            {
                pgDok.Visible = true;
            }

            // Needs admin to be false, which only the serwis_admin check above can cause. This
            // branch sets IsTkMode, shows pgRaporty and makes pgAdministarcja the active ribbon
            // tab.
            if (classes.uzytkownicy.SprawdzUprawnienie("serwis_tk") && !admin)
            {
                rbKategorie.Visible = IsTkMode = true;
                pgRaporty.Visible = true;
                ribbon1.ActiveTab = pgAdministarcja;
            }

            // IsSuperAdmin is set for the two logins named in the condition. It is only ever
            // assigned true in this method, never cleared.
            if (classes.uzytkownicy.UserInfo.login == "dorvabex" || classes.uzytkownicy.UserInfo.login == "kowalski")
            {
                IsSuperAdmin = true;
            }

            // Repaints the form so that all visibility changes made above show at once.
            this.Refresh();
        }
    }
}
