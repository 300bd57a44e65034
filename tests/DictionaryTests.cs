/*
 * UI-level tests for the dictionary screens: price list, clients, the slownik tables, branches,
 * couriers, product codes and repair categories. Each test runs inside Ui.Run between Session()
 * and End(). It seeds rows named with the per-instance suffix U, then opens a screen through its
 * MainForm handler or as a dialog. Each dialog is scripted with Ui.When before the click or
 * ShowDialog that opens it. Afterwards the test checks the database with Sql/Count and deletes
 * what it created. Because cleanup sits at the end of each test rather than in a finally block, a
 * failed assert leaves those rows behind.
 */
using System;
using System.Data;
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
    /// <summary>Dictionaries: price list, clients, the slownik dictionaries, product codes, repair categories.</summary>
    public class DictionaryTests
    {
        /// <summary>
        /// The first 8 hex characters of a fresh GUID. xUnit builds a new class instance for each
        /// test, so every test gets its own suffix, and name filters such as tbFind = U match only
        /// that test's rows.
        /// </summary>
        readonly string U = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Clicks a ribbon button's handler and returns the form of the tab it opens.</summary>
        static T Tab<T>(string handler) where T : Form
        {
            // Invokes the named handler on the main form with a null sender, as a ribbon click
            // would. It then pumps messages for 200 ms so the new tab is created and selected
            // before it is read. The cast assumes the selected tab's first control is a T; a
            // different form throws InvalidCastException.
            Call(MainForm.Instance, handler, null, EventArgs.Empty);
            Ui.Pump(200);
            return (T)MainForm.Instance.tcMain.SelectedTab.Controls[0];
        }

        static void Press(Control f, string text)
        {
            // Finds the button by its caption, not its field name, so callers pass texts such as
            // "Nowy" or "Usuń". First throws if no button on the control has exactly that text.
            f.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        static void Set(Form f, string field, string text) { Ui.Field<TextBox>(f, field).Text = text; }

        /// <summary>
        /// The list's "bs" BindingSource. Its Count reflects the current tbFind filter, so tests
        /// read it right after setting the search text.
        /// </summary>
        static BindingSource Bs(Form f) { return Ui.Field<BindingSource>(f, "bs"); }

        [Fact]
        public void CennikNowyEdytujUsunAndThePickerOfKl()
        {
            Ui.Run(() =>
            {
                Session();
                // Ten zeros plus an 8-digit random number give an 18-character index, e.g.
                // "000000000012345678". Later the dialog is given it without leading zeros
                // ("12345678"), yet the saved row must hold the full 18 characters.
                string index = "0000000000" + new Random().Next(10000000, 99999999);
                // A product carrying this index must exist, otherwise the price item's index is
                // refused just like "98" is.
                Sql("INSERT INTO wyroby (nazwa, kod_wyr, index) VALUES (@p0, 0, @p1)", "Wyrób " + U, index);
                var c = Tab<Cennik>("btCennik_Click");
                string refused = null;
                // Inside the dialog the first save uses index "98" and is expected to fail.
                // Ui.Answer answers the resulting message box with OK and records its text in
                // refused. After pumping, the index is corrected and the same button is clicked
                // again, so the dialog stays open across the refused attempt.
                Ui.When("PriceItemForm", f =>
                {
                    Set(f, "tbNazwa", "Część " + U);
                    // Amounts are typed with a decimal comma, while the SQL text concatenation
                    // below renders them with a dot ("120.50", "1.5").
                    Set(f, "tbCenaKlienta", "120,50");
                    Set(f, "tbCenaDealera", "100");
                    Set(f, "tbCenaDystrybutora", "90");
                    Set(f, "tbWaga", "1,5");
                    Ui.Field<CheckBox>(f, "cbTransport").Checked = true;
                    Set(f, "tbIndex", "98");
                    Ui.Answer(DialogResult.OK, t => refused = t);
                    Ui.Click(f, "button1");
                    Ui.Pump(200);
                    Set(f, "tbIndex", index.TrimStart('0'));
                    Ui.Click(f, "button1");
                });
                Ui.Click(c, "btNowy");
                Assert.Equal("Nie ma takiego indeksu", refused);
                // Expected values in order: client, dealer and distributor prices, weight,
                // transport 1 from the ticked checkbox, modul_fiskalny 0 (never set in the
                // dialog), login and the padded index.
                Assert.Equal("120.50|100|90|1.5|1|0|serwis|" + index, Sql("SELECT cena_klienta || '|' || cena_dealera || '|' || cena_dystrybutora || '|' || waga || '|' || transport || '|' || modul_fiskalny || '|' || login || '|' || index FROM cennik WHERE nazwa = @p0", "Część " + U));

                // Searching by the product's name ("Wyrób U") still finds the price item named
                // "Część U", so the filter covers the linked product's name too.
                Ui.Field<TextBox>(c, "tbFind").Text = "Wyrób " + U;
                Assert.Equal(1, Bs(c).Count);
                // transport_b is the boolean view of the transport flag saved as 1 above.
                Assert.True((bool)((DataRowView)Bs(c).Current)["transport_b"]);
                Ui.When("PriceItemForm", f => { Set(f, "tbCenaKlienta", "130"); Ui.Click(f, "button1"); });
                // btEdytuj edits the current row, which after the search is the single match. Only
                // the client price changes, and it is read back as the decimal 130.
                Ui.Click(c, "btEdytuj");
                Assert.Equal(130m, Sql("SELECT cena_klienta FROM cennik WHERE nazwa = @p0", "Część " + U));

                // KL's Dodaj picks a row from the same list as a dialog.
                var k = new Cennik { wybierz = true, ZwykleOkno = true };
                // ShowDialog below blocks until the picker closes, so the script must be
                // registered first. It filters by U and confirms with btWybierz, which sets
                // wybrany and fills cennik.
                Ui.When("Cennik", f => { Ui.Field<TextBox>(f, "tbFind").Text = U; Ui.Click(f, "btWybierz"); });
                k.ShowDialog();
                Assert.True(k.wybrany);
                Assert.Equal(index, k.cennik.index);

                // Yes answers the delete confirmation. The edited row is still current in the tab,
                // so that row is the one removed.
                Ui.Answer(DialogResult.Yes);
                Ui.Click(c, "btUsun");
                Assert.Equal(0, Count("SELECT count(*) FROM cennik WHERE nazwa = @p0", "Część " + U));
                End();
            });
        }

        [Fact]
        public void KlienciNowyEdytujSearchAndTheDialogOfZnAcceptance()
        {
            Ui.Run(() =>
            {
                Session();
                var k = Tab<Klienci>("btKlienci_Click");
                // "00" plus 8 random digits form a 10-character kunnr that the ZN dialog later
                // searches by.
                string kunnr = "00" + new Random().Next(10000000, 99999999);
                Ui.When("Klient", f =>
                {
                    Set(f, "tbNazwa", "Firma " + U);
                    Set(f, "tbSkrot", "F" + U);
                    Set(f, "tbNIP", "NIP" + U);
                    Set(f, "tbKunnr", kunnr);
                    Set(f, "tbUlica", "Polna 5");
                    Set(f, "tbKod", "00-950");
                    Set(f, "tbMiasto", "Warszawa");
                    Set(f, "tbTel", "221112233");
                    Set(f, "tbMail", U + "@example.com");
                    Set(f, "tbGrupa", "G1");
                    // The combo indexes are stored as they are: cbTyp index 1 is saved as typ 1,
                    // and cbCena index 2 as ktora_cena 2.
                    Ui.Field<ComboBox>(f, "cbTyp").SelectedIndex = 1;
                    Ui.Field<ComboBox>(f, "cbCena").SelectedIndex = 2;
                    Ui.Click(f, "btZapisz");
                });
                Ui.Click(k, "btNowy");
                const string cols = "nazwa_skrot || '|' || nip || '|' || kunnr || '|' || ulica || '|' || kod || '|' || miasto || '|' || tel || '|' || email || '|' || typ || '|' || ktora_cena || '|' || grupa_cenowa";
                Assert.Equal("F" + U + "|NIP" + U + "|" + kunnr + "|Polna 5|00-950|Warszawa|221112233|" + U + "@example.com|1|2|G1",
                    Sql("SELECT " + cols + " FROM klienci WHERE nazwa = @p0", "Firma " + U));
                // The later update check queries by pid with this id value, so the assertion there
                // relies on the new row's pid equalling its id.
                int id = (int)Sql("SELECT id FROM klienci WHERE nazwa = @p0", "Firma " + U);

                // Searching by the NIP alone must narrow the list to this one client.
                Ui.Field<TextBox>(k, "tbFind").Text = "NIP" + U;
                Assert.Equal(1, Bs(k).Count);
                Ui.When("Klient", f =>
                {
                    // The edit form must load the saved price group before the city is changed.
                    Assert.Equal("G1", Ui.Field<TextBox>(f, "tbGrupa").Text);
                    Set(f, "tbMiasto", "Kraków");
                    Ui.Click(f, "btZapisz");
                });
                Ui.Click(k, "btEdytuj");
                Assert.Equal("Kraków", Sql("SELECT miasto FROM klienci WHERE pid = @p0", id));

                // The ZN acceptance opens the dialog with the notice's kunnr in the search box.
                var d = new Klienci(0) { ZwykleOkno = true, kunnr = kunnr };
                Ui.When("Klienci", f =>
                {
                    Assert.Equal(kunnr, Ui.Field<TextBox>(f, "tbFind").Text);
                    Assert.Equal(1, Bs(f).Count);
                    Ui.Click(f, "btWybierz");
                });
                d.ShowDialog();
                Assert.Equal(id, d.klient.id);
                Assert.Equal("Kraków", d.klient.miasto);
                End();
            });
        }

        [Fact]
        public void SlownikiShowTheirTablesUnderTheCaptionsOfMainForm()
        {
            Ui.Run(() =>
            {
                Session();
                // Each pair holds a MainForm handler name and the expected visible grid headers,
                // trimmed and joined with '|'. The headers are compared in column order, so a
                // reordered or newly visible column fails the test.
                var expect = new[]
                {
                    new[] { "btKategorie_Click", "Nazwa" }, new[] { "btKasy_Click", "Nazwa|Maska" },
                    new[] { "btOddzialy_Click", "Nazwa|Prefiks|ID|Kod pocztowy|Miasto|Adres|Telefon|mail|NIP|Dealer" },
                    new[] { "btUsterki_Click", "Nazwa" }, new[] { "btInne_Click", "ID|Nazwa" },
                    new[] { "ribbonButton3_Click", "ID|Nazwa|ELZAB|Maska listu przewozowego" },
                    new[] { "btUslugiSerwisowe_Click", "ID|Nazwa" }, new[] { "btWymianyMF_Click", "Nazwa" },
                    new[] { "btTypy_Click", "ID|Nazwa" },
                };
                foreach (var e in expect)
                {
                    string seen = null;
                    Action<Form> read = f => seen = string.Join("|", Ui.Field<myGrid>(f, "dgSlownik").Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText.Trim()));
                    // These two handlers open slownik as a separate form rather than a tab. So its
                    // grid is read from the Ui.When callback, which also closes the form; all the
                    // others are read from the tab that Tab returns.
                    if (e[0] == "btKategorie_Click" || e[0] == "btKasy_Click")
                    {
                        Ui.When("slownik", f => { read(f); f.Close(); });
                        Call(MainForm.Instance, e[0], null, EventArgs.Empty);
                    }
                    else
                        read(Tab<slownik>(e[0]));
                    Assert.Equal(e[1], seen);
                }

                // Oddziały are edited in Oddzial.
                string id = new Random().Next(100000, 999999).ToString();
                Ui.When("Oddzial", f => { Set(f, "tbNazwa", "Oddział " + U); Set(f, "tbSkrot", "O" + U); Set(f, "tbID", id); Ui.Click(f, "btZapisz"); });
                Press(Tab<slownik>("btOddzialy_Click"), "Nowy");
                // Both skrot and pid are read for the row whose id is the typed ID, so the saved
                // pid must equal it too.
                Assert.Equal("O" + U + "|" + id, Sql("SELECT skrot || '|' || pid FROM serwisy WHERE id = @p0", int.Parse(id)));
                // a taken ID is refused
                Ui.When("Oddzial", f => { Set(f, "tbNazwa", "Drugi " + U); Set(f, "tbSkrot", "D" + U); Set(f, "tbID", id); Ui.Click(f, "btZapisz"); });
                // The second save reuses the same ID under different names. The count staying at 1
                // (count(*) is bigint, hence 1L) shows the form refused it.
                Press(Tab<slownik>("btOddzialy_Click"), "Nowy");
                Assert.Equal(1L, Sql("SELECT count(*) FROM serwisy WHERE id = @p0", int.Parse(id)));
                Sql("DELETE FROM serwisy WHERE id = @p0", int.Parse(id));
                End();
            });
        }

        [Fact]
        public void KurierzyNowyRefusesATakenIdThenEdytujAndUsun()
        {
            Ui.Run(() =>
            {
                Session();
                // Takes max(id)+1 so the insert does not clash with existing couriers and returns
                // the id. The dialog then tries this id first and taken+1 second.
                int taken = (int)Sql("INSERT INTO przez (id, nazwa) VALUES ((SELECT coalesce(max(id), 0) + 1 FROM przez), @p0) RETURNING id", "Kurier A" + U);
                var s = Tab<slownik>("ribbonButton3_Click");
                string refused = null;
                Ui.When("Usterka", f =>
                {
                    Set(f, "tbNazwa", "Kurier B" + U);
                    // The shipping-label mask is stored as typed; the check below matches the row
                    // by both name and mask.
                    Set(f, "tbMaska", "[0-9]{9}");
                    Set(f, "tbID", taken.ToString());
                    Ui.Answer(DialogResult.OK, t => refused = t);
                    Ui.Click(f, "btZapisz");
                    Ui.Pump(200);
                    Set(f, "tbID", (taken + 1).ToString());
                    Ui.Click(f, "btZapisz");
                });
                Press(s, "Nowy");
                // After the refusal, the retry with taken+1 is saved from the same still-open
                // dialog.
                Assert.Equal("ID nie może się powtarzać lub nazwa nie może byc pusta", refused);
                Assert.Equal(taken + 1, Sql("SELECT id FROM przez WHERE nazwa = @p0 AND maska = '[0-9]{9}'", "Kurier B" + U));

                var bs = Ui.Field<BindingSource>(s, "bs");
                // Selects the new courier's row so that Edytuj acts on it.
                bs.Position = bs.Find("id", taken + 1);
                Ui.When("Usterka", f => { Set(f, "tbNazwa", "Kurier C" + U); Ui.Click(f, "btZapisz"); });
                Press(s, "Edytuj");
                Assert.Equal("Kurier C" + U, Sql("SELECT nazwa FROM przez WHERE id = @p0", taken + 1));

                // The row is located again before Usuń instead of assuming the position survived
                // the edit.
                bs.Position = bs.Find("id", taken + 1);
                Ui.Answer(DialogResult.Yes);
                Press(s, "Usuń");
                Assert.Equal(0, Count("SELECT count(*) FROM przez WHERE id = @p0", taken + 1));
                // Removes the row that was inserted directly to occupy the ID.
                Sql("DELETE FROM przez WHERE id = @p0", taken);
                End();
            });
        }

        [Fact]
        public void KodyWyrobowNowyWybierzUsunAndThePickerOfPz()
        {
            Ui.Run(() =>
            {
                Session();
                // A random 5-digit product code. The SAP-style product below keeps kod_wyr 0 and a
                // non-empty index, so it never matches this code.
                int kod = new Random().Next(10000, 99999);
                Sql("INSERT INTO wyroby (nazwa, kod_wyr, index) VALUES (@p0, 0, '000000000000012345')", "SAP " + U);
                var w = Tab<Wyroby>("btWyroby_Click");
                Ui.When("NewProductForm", f =>
                {
                    Set(f, "tbNazwa", "Kasa " + U);
                    Set(f, "tbKod", kod.ToString());
                    Set(f, "tbSeria", "ABC");
                    Ui.Field<CheckBox>(f, "cbFiskalne").Checked = true;
                    Ui.Click(f, "button1");
                });
                Ui.Click(w, "btNowy");
                // The fiskalne boolean is rendered as "true" by PostgreSQL text concatenation, and
                // login is filled by the save even though the form has no such field.
                Assert.Equal(kod + "|ABC|true|serwis", Sql("SELECT kod_wyr || '|' || seria || '|' || fiskalne || '|' || login FROM wyroby WHERE nazwa = @p0", "Kasa " + U));

                Ui.Field<TextBox>(w, "tbFind").Text = kod.ToString();
                Assert.Equal(1, Bs(w).Count);
                Ui.When("NewProductForm", f => { Set(f, "tbNazwa", "Drukarka " + U); Ui.Click(f, "button1"); });
                // Outside select mode, btWejdz opens the edit dialog for the current row, and the
                // bound row shows the new name without a reload.
                Ui.Click(w, "btWejdz");
                Assert.Equal("Drukarka " + U, ((DataRowView)Bs(w).Current)["nazwa"]);

                // PZ, WZ and PR add a product through the same list as a picker.
                var p = new Wyroby { selectMode = true, ZwykleOkno = true };
                // In selectMode the same btWejdz button confirms the choice instead. It sets
                // wybrany and Product for the caller, after which the picker closes.
                Ui.When("Wyroby", f => { Ui.Field<TextBox>(f, "tbFind").Text = kod.ToString(); Ui.Click(f, "btWejdz"); });
                p.ShowDialog();
                Assert.True(p.wybrany);
                Assert.Equal("Drukarka " + U, p.Product.nazwa);

                string msg = null;
                // With only the SAP product listed, deletion is refused with a message box. Its
                // text is captured and answered with OK.
                Ui.Field<TextBox>(w, "tbFind").Text = "SAP " + U;
                Ui.Answer(DialogResult.OK, t => msg = t);
                Ui.Click(w, "btUsun");
                Assert.Equal("Wyrób jest z SAP", msg);
                Ui.Field<TextBox>(w, "tbFind").Text = kod.ToString();
                // The product added through the form is deleted after a Yes to the confirmation.
                Ui.Answer(DialogResult.Yes);
                Ui.Click(w, "btUsun");
                Assert.Equal(0, Count("SELECT count(*) FROM wyroby WHERE kod_wyr = @p0", kod));
                // Filtering by U afterwards leaves just the SAP product, so the deleted one is
                // gone from the list as well as the table.
                Ui.Field<TextBox>(w, "tbFind").Text = U;
                Assert.Equal(1, Bs(w).Count);
                Assert.Equal("SAP " + U, ((DataRowView)Bs(w).Current)["nazwa"]);
                Sql("DELETE FROM wyroby WHERE nazwa = @p0", "SAP " + U);
                End();
            });
        }

        /// <summary>The categories Naprawa's "+" menu offers for a product code.</summary>
        static MenuItem[] Menu(int kod)
        {
            // Fills a throw-away context menu through FillMenus for the given product code, with a
            // click handler that does nothing. It returns the top-level items: categories, with
            // their children as sub-items.
            var menu = new ContextMenu();
            new naprawy.Kategorie().FillMenus(menu.MenuItems, 0, (s, e) => { }, kod);
            return menu.MenuItems.Cast<MenuItem>().ToArray();
        }

        [Fact]
        public void KategorieNaprawTreeWithKasyColumnsCopyAndTheMenuOfNaprawa()
        {
            Ui.Run(() =>
            {
                Session();
                // The masks are LIKE patterns. "%Alfa U%" matches the product "Kasa Alfa U" (code
                // kod) and "%Beta U%" matches "Kasa Beta U" (code kod+1), so each product belongs
                // to exactly one of the two kasy.
                int kasaA = (int)Sql("INSERT INTO kasy (nazwa, maska) VALUES (@p0, @p1) RETURNING pid", "A" + U, "%Alfa " + U + "%");
                int kasaB = (int)Sql("INSERT INTO kasy (nazwa, maska) VALUES (@p0, @p1) RETURNING pid", "B" + U, "%Beta " + U + "%");
                int kod = new Random().Next(10000, 99999);
                Sql("INSERT INTO wyroby (nazwa, kod_wyr) VALUES (@p0, @p1), (@p2, @p1 + 1)", "Kasa Alfa " + U, kod, "Kasa Beta " + U);
                var k = Tab<KategorieNapraw>("btKatNapraw_Click");
                var g = Ui.Field<myGrid>(k, "dgTree");
                // Zapisz and Zakończ lie inside the tab at the main window's start size
                var tab = MainForm.Instance.tcMain.SelectedTab;
                // Each button's rectangle is converted from its own coordinates to screen and then
                // to the tab's client coordinates. It must lie entirely within the tab's client
                // area.
                foreach (var bt in new[] { Ui.Field<Button>(k, "btZapisz"), Ui.Field<Button>(k, "btZakoncz") })
                    Assert.True(tab.ClientRectangle.Contains(tab.RectangleToClient(bt.RectangleToScreen(bt.ClientRectangle))), bt.Text);
                // The tree has one checkbox column per kasa, named by the kasa's nazwa.
                int colA = g.Columns["A" + U].Index;

                // A top-level category ticked for kasa A only, then its child.
                Call(k, "AddNewCategory", 0, 1);
                int row = g.Rows.Count - 1;
                // Commits any cell edit in progress so the values written below are not
                // overwritten.
                g.EndEdit();
                // The text carries the tree's display prefix. The saved name is "Zasilacz U", so
                // the prefix is stripped on save.
                g["nazwa", row].Value = "►  1. Zasilacz " + U;
                // Columns from index 8 on are the kasa columns. Only kasa A's column is ticked;
                // e.g. with colA = 9, column 8 gets false, 9 true and the rest false.
                for (int c = 8; c < g.Columns.Count; c++) g[c, row].Value = c == colA;
                Ui.Click(k, "btZapisz");
                int pid = (int)Sql("SELECT pid FROM kat_napraw WHERE nazwa = @p0 AND pid_rodzica = 0", "Zasilacz " + U);
                Call(k, "AddNewCategory", pid, 1);
                // The unsaved child is found as the only row whose pid is still 0.
                int child = Enumerable.Range(0, g.Rows.Count).First(i => (int)g["pid", i].Value == 0);
                g.EndEdit();
                // The deeper indentation marks the child level in the grid text, and it too is
                // stripped on save.
                g["nazwa", child].Value = "     ►  1. Bezpiecznik";
                Ui.Click(k, "btZapisz");
                int pidChild = (int)Sql("SELECT pid FROM kat_napraw WHERE pid_rodzica = @p0", pid);
                // The child's own kasa cells were never set, yet it is linked to kasa A, and
                // neither category is linked to B.
                Assert.Equal(1, Count("SELECT count(*) FROM kody_kategorie WHERE pid_kategori = @p0 AND pid_kasy = @p1", pidChild, kasaA));
                Assert.Equal(0, Count("SELECT count(*) FROM kody_kategorie WHERE pid_kategori IN (@p0, @p1) AND pid_kasy = @p2", pid, pidChild, kasaB));

                // Edit puts the child row into editing before its name is changed and saved again.
                Call(k, "Edit", child);
                g.EndEdit();
                g["nazwa", child].Value = "     ►  1. Bezpiecznik 10A";
                Ui.Click(k, "btZapisz");
                Assert.Equal("Bezpiecznik 10A", Sql("SELECT nazwa FROM kat_napraw WHERE pid = @p0", pidChild));

                // Naprawa's "+" menu lists the categories of the kasa whose mask matches the product.
                Assert.Contains(Menu(kod), m => m.Text == "Zasilacz " + U && m.MenuItems[0].Text == "Bezpiecznik 10A");
                Assert.DoesNotContain(Menu(kod + 1), m => m.Text == "Zasilacz " + U);

                // Kopiuj z wybranej kasy do ....: kasa A's ticks go to kasa B.
                Call(k, "Mi_Click", new MenuItem { Tag = colA }, EventArgs.Empty);
                Ui.Field<ComboBox>(k, "cbKasy").SelectedValue = kasaB;
                Assert.Equal(2, Count("SELECT count(*) FROM kody_kategorie WHERE pid_kategori IN (@p0, @p1) AND pid_kasy = @p2", pid, pidChild, kasaB));
                Assert.Contains(Menu(kod + 1), m => m.Text == "Zasilacz " + U);
                // and the grid shows them ticked for kasa B, so a later save of the row keeps them
                Assert.True((bool)g["B" + U, Enumerable.Range(0, g.Rows.Count).First(i => (int)g["pid", i].Value == pid)].Value);

                // Usuń on the parent node removes it with its child.
                var tag = Activator.CreateInstance(typeof(KategorieNapraw).GetNestedType("MenuTag", BindingFlags.NonPublic));
                tag.GetType().GetField("pid").SetValue(tag, pid);
                tag.GetType().GetField("row").SetValue(tag, Enumerable.Range(0, g.Rows.Count).First(i => (int)g["pid", i].Value == pid));
                Ui.Answer(DialogResult.Yes);
                // Yes confirms the delete. Removing the parent must also remove its child.
                Call(k, "m_ItemClicked", null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem("Usuń") { Tag = tag }));
                Assert.Equal(0, Count("SELECT count(*) FROM kat_napraw WHERE pid IN (@p0, @p1)", pid, pidChild));
                // Clears the category links, both kasy and both products created at the start of
                // the test.
                Sql("DELETE FROM kody_kategorie WHERE pid_kasy IN (@p0, @p1); DELETE FROM kasy WHERE pid IN (@p0, @p1); DELETE FROM wyroby WHERE kod_wyr IN (@p2, @p2 + 1)", kasaA, kasaB, kod);
                End();
            });
        }
    }
}
