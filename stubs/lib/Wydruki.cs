// Stands in for the outside printing libraries: WydrukKKiTZ (labels), wydrukKart (configuration cards,
// with its wydrukKart.sql namespace) and WydrukKartyGwarancyjnej (warranty cards). Each prints through
// PrintDocument; the card reads the device from nj_pg and the user's card printer from konfig.
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Npgsql;

namespace WydrukKKiTZ
{
    public class drukuj
    {
        public enum Co { metka }

        /// <summary>Prints the label with the serial number and the fiscal module (mf; "nic" = none) on the
        /// default printer, ilosc copies. The callers pass true and 0 for the other two, which change nothing here.</summary>
        public void DrukujMetke(Co co, string sn, bool b, int ilosc, int x, string mf)
        {
            int strona = 0;
            using (PrintDocument pd = new PrintDocument())
            using (Font duza = new Font("Arial", 16, FontStyle.Bold), mala = new Font("Arial", 10))
            {
                pd.DocumentName = "Metka " + sn;
                pd.PrintPage += (s, e) =>
                {
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    e.Graphics.DrawString("SN: " + sn, duza, Brushes.Black, 30, 30);
                    if (mf != "nic") e.Graphics.DrawString("MF: " + mf, mala, Brushes.Black, 30, 58);
                    e.HasMorePages = ++strona < ilosc;
                };
                pd.Print();
            }
        }
    }
}

namespace wydrukKart
{
    public class kartyKonfig
    {
        /// <summary>Prints the configuration card of the device with serial sn: its name, serial and production
        /// date, and its components marked for the card (nj_pg podzespoly.druk_kk). Printer and margins (mm) come from the konfig row of user
        /// idu (nazwa_drukarki_kk, margines, margines_gorny) in serwis_nowy, or serwis_test when testowyPostgres.</summary>
        public void DrukujKarte(string sn, int idu, bool testowyPostgres)
        {
            DataRow u, k;
            DataTable podz;
            using (NpgsqlConnection c = Polacz("nj_pg"))
            {
                u = Tabela(c, "SELECT u.id_urz, trim(u.nr_urz) AS nr_urz, u.data_prod, w.nazwa_wyr FROM urzadzenia u LEFT JOIN wyroby w ON w.kod_wyr = u.kod_wyr WHERE u.nr_urz = @p",
                    sn.TrimStart('0').PadLeft(12, '0')).Rows[0];
                podz = Tabela(c, "SELECT p.kod_wyr, w.nazwa_wyr, trim(p.nr_podz) AS nr_podz, p.data_prod FROM podzespoly p LEFT JOIN wyroby w ON w.kod_wyr = p.kod_wyr WHERE p.id_urz = @p AND p.druk_kk ORDER BY p.id_podz",
                    u["id_urz"]);
            }
            using (NpgsqlConnection c = Polacz(testowyPostgres ? "serwis_test" : "serwis_nowy"))
            {
                DataTable t = Tabela(c, "SELECT nazwa_drukarki_kk, margines, margines_gorny FROM konfig WHERE idu = @p", idu);
                k = t.Rows.Count > 0 ? t.Rows[0] : null;
            }

            float ml = k == null ? 0 : Convert.ToSingle(k["margines"]), mt = k == null ? 0 : Convert.ToSingle(k["margines_gorny"]);
            using (PrintDocument pd = new PrintDocument())
            using (Font f = new Font("Arial", 9), fb = new Font("Arial", 9, FontStyle.Bold), tytul = new Font("Arial", 14, FontStyle.Bold))
            {
                if (k != null && k["nazwa_drukarki_kk"].ToString() != "")
                    pd.PrinterSettings.PrinterName = k["nazwa_drukarki_kk"].ToString();
                pd.DocumentName = "Karta konfiguracji " + sn;
                pd.PrintPage += (s, e) =>
                {
                    Graphics g = e.Graphics;
                    // Points: Mono places text in points whatever the page unit, so everything is laid out in them.
                    g.PageUnit = GraphicsUnit.Point;
                    float x = 45 + ml * 72 / 25.4f, y = 45 + mt * 72 / 25.4f;
                    float[] kol = { 0, 30, 85, 320, 420 };
                    g.DrawString("Karta konfiguracji", tytul, Brushes.Black, x, y);
                    y += 34;
                    g.DrawString("Urządzenie: " + u["nazwa_wyr"], f, Brushes.Black, x, y);
                    g.DrawString("Numer seryjny: " + u["nr_urz"], f, Brushes.Black, x, y += 15);
                    g.DrawString("Data produkcji: " + Data(u["data_prod"]), f, Brushes.Black, x, y += 15);
                    y += 30;
                    string[] naglowek = { "Lp.", "Kod", "Nazwa", "Numer seryjny", "Data produkcji" };
                    for (int i = 0; i < kol.Length; i++) g.DrawString(naglowek[i], fb, Brushes.Black, x + kol[i], y);
                    int lp = 0;
                    foreach (DataRow r in podz.Rows)
                    {
                        y += 15;
                        string[] w = { (++lp).ToString(), r["kod_wyr"].ToString(), r["nazwa_wyr"].ToString(), r["nr_podz"].ToString(), Data(r["data_prod"]) };
                        for (int i = 0; i < kol.Length; i++) g.DrawString(w[i], f, Brushes.Black, x + kol[i], y);
                    }
                };
                pd.Print();
            }
        }

        static string Data(object o)
        {
            return o is DateTime ? ((DateTime)o).ToShortDateString() : o.ToString();
        }

        /// <summary>Opens a database on the program's server (App.config keys DbHost, DbUser, DbPassword).</summary>
        static NpgsqlConnection Polacz(string baza)
        {
            var ust = ConfigurationManager.AppSettings;
            var c = new NpgsqlConnection(new NpgsqlConnectionStringBuilder
            {
                Host = ust["DbHost"] ?? "localhost", Username = ust["DbUser"], Password = ust["DbPassword"], Database = baza, Pooling = false
            }.ConnectionString);
            c.Open();
            return c;
        }

        static DataTable Tabela(NpgsqlConnection c, string sql, object p)
        {
            DataTable t = new DataTable();
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, c))
            {
                cmd.Parameters.AddWithValue("@p", p);
                new NpgsqlDataAdapter(cmd).Fill(t);
            }
            return t;
        }
    }
}

// The program imports these two namespaces (KartyKonfiguracji.cs, CashRegisterBook.cs; naprawy.cs) but uses
// nothing from them. A type is declared only so that each namespace exists; it is internal so that it can
// never clash with the program's own names (wydrukKart.sql must not hold a second kartyKonfig).
namespace wydrukKart.sql
{
    internal static class Nieuzywana { }
}

namespace WydrukKartyGwarancyjnej
{
    internal static class Nieuzywana { }
}
