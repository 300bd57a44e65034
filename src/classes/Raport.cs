/*
 * Builds a list of lines for one document and then prints that list. PrintDoc and PrintExtraDoc
 * load the item rows, make the title with Numer and pass everything to Drukuj. Drukuj fills linie
 * with the header text, a table of the item columns found in the data, and the extra fields. It
 * then picks the printer and prints iloscWydrukow copies. Strona, the page handler, draws lines
 * from the shared index nastepna onward and stops at the page bottom, so its next call resumes
 * with the line that did not fit. Szerokosci measures the column widths in szer once per print, on
 * the first page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using servis.classes;

namespace servis.AppReports
{
    /// <summary>
    /// Wydruk dokumentu na drukarkę z konfig.nazwa_drukarki użytkownika (brak - drukarka domyślna):
    /// nagłówek, klient i płatnik, tabela pozycji, dodatkowe pola od wywołującego.
    /// </summary>
    public class Raport
    {
        /// <summary>
        /// Number of copies. Each copy is printed with its own Print call.
        /// </summary>
        public int iloscWydrukow = 2;

        /// <summary>
        /// A line with one cell is free text that wraps across the page width. A line with more
        /// cells is a table row.
        /// </summary>
        class Linia
        {
            public string[] k;
            public bool bold;
        }
        List<Linia> linie = new List<Linia>();
        /// <summary>
        /// Null until the first page measures it. Drukuj resets it so that the widths follow the
        /// new content.
        /// </summary>
        float[] szer;
        /// <summary>
        /// Index of the next line to draw. It carries over between the pages of one copy and is
        /// reset to 0 before each copy.
        /// </summary>
        int nastepna;

        /// <summary>
        /// Pairs of item column name and printed caption, in print order.
        /// </summary>
        static readonly string[,] kolumny = { { "nazwa", "Nazwa" }, { "sn", "SN" }, { "ilosc", "Ilość" }, { "cena", "Cena" }, { "cena_po_rabat", "Cena po rabacie" }, { "opis", "Opis" } };

        public void PrintDoc(dokument dok)
        {
            PrintDoc(dok, new Dictionary<string, string>());
        }
        public void PrintDoc(dokument dok, Dictionary<string, string> extra)
        {
            string t = dok.TableName();
            // Item rows come from the document's table name with the suffix _poz, in pid order.
            var c = MainForm.db.GetCommand("SELECT * FROM " + t + "_poz WHERE id_dok = @id ORDER BY pid");
            c.Parameters.AddWithValue("id", dok.id);
            Drukuj(Numer(dok), dok, Pozycje(c), extra);
        }
        /// <summary>
        /// Wydruk powiązany z pozycją dokumentu dok (prna: protokół naprawy pozycji PR pid z jej częściami)
        /// </summary>
        public void PrintExtraDoc(int pid, dokument.DocumentType typ, dokument dok, Dictionary<string, string> extra)
        {
            var c = MainForm.db.GetCommand("SELECT nazwa, ilosc FROM pr_czesci WHERE pid_pr_poz = @pid ORDER BY pid");
            c.Parameters.AddWithValue("pid", pid);
            // For prna the title is Protokół naprawy; otherwise it is the type name. Either is
            // followed by "do" and the document number.
            Drukuj((typ == dokument.DocumentType.prna ? "Protokół naprawy" : typ.ToString()) + " do " + Numer(dok), dok, Pozycje(c), extra);
        }

        static DataTable Pozycje(Npgsql.NpgsqlCommand c)
        {
            DataTable dt = new DataTable();
            new Npgsql.NpgsqlDataAdapter(c).Fill(dt);
            return dt;
        }
        static string Numer(dokument dok)
        {
            string t = dok.TableName();
            var c = MainForm.db.GetCommand("SELECT skrot FROM serwisy WHERE id = @id");
            c.Parameters.AddWithValue("id", dok.id_serwisu);
            // The prefix is ZN for rma and the table name in capitals otherwise. The number is
            // padded to 7 digits for pr and to 5 otherwise, so PR number 15 gives PR/0000015/
            // followed by the service short name.
            return (t == "rma" ? "ZN" : t.ToUpper()) + "/" + dok.nr.ToString().PadLeft(t == "pr" ? 7 : 5, '0') + "/" + c.ExecuteScalar();
        }

        void Drukuj(string tytul, dokument dok, DataTable poz, Dictionary<string, string> extra)
        {
            string t = dok.TableName();
            // Client data for rma documents is read under the name zn.
            dokument.Klient k = dok.GetKlient(t == "rma" ? "zn" : t, dok.id);
            linie.Clear();
            Tekst(tytul, true);
            Tekst("Data: " + dok.data);
            // Blank parts are dropped, and kod and miasto are trimmed together, so a missing
            // postcode leaves no stray space or empty entry between commas.
            Tekst("Klient: " + string.Join(", ", new[] { k.kNazwa, k.kUlica, (k.kKod + " " + k.kMiasto).Trim() }.Where(s => !string.IsNullOrWhiteSpace(s))));
            Tekst("Płatnik: " + string.Join(", ", new[] { k.pNazwa, k.pUlica, (k.pKod + " " + k.pMiasto).Trim() }.Where(s => !string.IsNullOrWhiteSpace(s))));
            Tekst("");

            // tabela: Lp. i te kolumny z listy, które ma tabela pozycji
            var kol = Enumerable.Range(0, kolumny.GetLength(0)).Where(i => poz.Columns.Contains(kolumny[i, 0])).ToList();
            // Widths must be measured again for this table.
            szer = null;
            linie.Add(new Linia { k = new[] { "Lp." }.Concat(kol.Select(i => kolumny[i, 1])).ToArray(), bold = true });
            // Item rows are numbered from 1 in the Lp. column, and their values are printed as
            // text.
            for (int r = 0; r < poz.Rows.Count; r++)
                linie.Add(new Linia { k = new[] { (r + 1).ToString() }.Concat(kol.Select(i => poz.Rows[r][kolumny[i, 0]].ToString())).ToArray() });
            Tekst("");

            foreach (var e in extra)
                Tekst(e.Key + ": " + e.Value);

            string drukarka = null;
            try
            {
                var c = MainForm.db.GetCommand("SELECT nazwa_drukarki FROM konfig WHERE idu = @idu");
                c.Parameters.AddWithValue("idu", uzytkownicy.idu);
                // When the lookup throws, drukarka stays null; when it finds nothing, it becomes
                // empty. In both cases the default printer is used.
                drukarka = Convert.ToString(c.ExecuteScalar()).Trim();
            }
            catch { }

            PrintDocument pd = new PrintDocument();
            pd.DocumentName = tytul;
            if (!string.IsNullOrEmpty(drukarka))
            {
                pd.PrinterSettings.PrinterName = drukarka;
                // An unknown printer name falls back to default settings, so printing goes to the
                // default printer.
                if (!pd.PrinterSettings.IsValid) pd.PrinterSettings = new PrinterSettings();
            }
            pd.PrintPage += Strona;
            try
            {
                for (int i = 0; i < iloscWydrukow; i++)
                {
                    // Without this reset the second copy would start past the last line.
                    nastepna = 0;
                    pd.Print();
                }
            }
            catch (Exception ex) { MessageBox.Show("Błąd wydruku\n\n" + ex.Message); }
        }

        void Tekst(string s, bool bold = false)
        {
            foreach (string l in (s ?? "").Split('\n'))
                linie.Add(new Linia { k = new[] { l.TrimEnd('\r') }, bold = bold });
        }

        void Strona(object sender, PrintPageEventArgs e)
        {
            // Mono kładzie tekst w punktach bez względu na PageUnit, więc całość rysujemy w punktach
            e.Graphics.PageUnit = GraphicsUnit.Point;
            Rectangle mb = e.MarginBounds;
            // MarginBounds are in hundredths of an inch, and one hundredth is 0.72 point, so a
            // margin of 100 becomes 72 points.
            RectangleF m = new RectangleF(mb.X * 0.72f, mb.Y * 0.72f, mb.Width * 0.72f, mb.Height * 0.72f);
            float y = m.Top;
            using (Font fn = new Font(FontFamily.GenericSansSerif, 9), fb = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold))
            {
                // Widths are measured on the first page, where a Graphics for measuring is
                // available.
                if (szer == null) szer = Szerokosci(e.Graphics, fn, fb, m.Width);
                for (; nastepna < linie.Count; nastepna++)
                {
                    Linia l = linie[nastepna];
                    Font f = l.bold ? fb : fn;
                    // wiersz tekstu zawija się na szerokość strony, komórka tabeli na szerokość kolumny
                    float h = l.k.Length == 1 ? Math.Max(e.Graphics.MeasureString(l.k[0], f, (int)m.Width).Height, f.GetHeight(e.Graphics))
                        : Enumerable.Range(0, l.k.Length).Max(i => e.Graphics.MeasureString(l.k[i], f, (int)szer[i] - 4).Height);
                    // A line that does not fit moves to the next page, except at the top of a
                    // page. A line taller than a whole page is therefore drawn anyway instead of
                    // being deferred on every page. A text line is at least one font line high, so
                    // an empty line still moves y down.
                    if (y + h > m.Bottom && y > m.Top)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                    if (l.k.Length == 1)
                        e.Graphics.DrawString(l.k[0], f, Brushes.Black, new RectangleF(m.Left, y, m.Width, h));
                    else
                    {
                        float x = m.Left;
                        for (int i = 0; i < l.k.Length; i++)
                        {
                            float w = szer[i];
                            // Each cell is drawn 4 points narrower than its column, matching the 4
                            // points that Szerokosci added to each measured width.
                            e.Graphics.DrawString(l.k[i], f, Brushes.Black, new RectangleF(x, y, w - 4, h));
                            x += w;
                        }
                        // A grey rule is drawn under every table row, the header included.
                        e.Graphics.DrawLine(Pens.Gray, m.Left, y + h, m.Right, y + h);
                    }
                    y += h;
                }
            }
            // Reached only after the last line is drawn, which ends this copy.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Szerokości kolumn tabeli w punktach: każda na swój najdłuższy tekst, a Nazwa i Opis
        /// dzielą resztę strony i zawijają się w niej.
        /// </summary>
        float[] Szerokosci(Graphics g, Font fn, Font fb, float strona)
        {
            // Table rows are the lines with more than one cell. The first of them is the header,
            // whose captions identify the wrapping columns.
            var tab = linie.Where(l => l.k.Length > 1).ToList();
            float[] w = new float[tab[0].k.Length];
            foreach (Linia l in tab)
                for (int i = 0; i < w.Length; i++)
                    w[i] = Math.Max(w[i], g.MeasureString(l.k[i], l.bold ? fb : fn).Width + 4);
            var zawijane = Enumerable.Range(0, w.Length).Where(i => tab[0].k[i] == "Nazwa" || tab[0].k[i] == "Opis").ToList();
            // reszta is the page width left after the fixed columns, and chca is the width Nazwa
            // and Opis want together.
            float reszta = strona - Enumerable.Range(0, w.Length).Except(zawijane).Sum(i => w[i]), chca = zawijane.Sum(i => w[i]);
            foreach (int i in zawijane)
                if (chca > reszta) w[i] = reszta * w[i] / chca;
            return w;
        }
    }
}
