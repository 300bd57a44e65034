/*
 * Represents one row of the cennik price-list table and moves it between this object's fields, the
 * database and two semicolon-separated text files. Save and Update build SQL text from the fields
 * after the private IfNull has turned nazwa into a quoted literal, while Fill(pid) loads a row
 * back into the fields. Delete also removes the current row from the inherited grid and its data
 * table. ImportFromTxt replaces the whole table from czesci.txt, and GetCzesci reads part lists
 * through the second connection MainForm.serw_pg2.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace servis.classes
{
    public class cennik : dokument
    {
        public string nazwa;
        public int rabat;
        public decimal cena;
        public int pid;
        public int transport;
        public decimal waga;
        public decimal cena_klienta;
        public decimal cena_dealera;
        public decimal cena_dystybutora;
        public int modul_fiskalny;
        public string login;
        public string data;
        public string index;

        /// <summary>
        /// Returns the name and quantity of every elementy row reached from the pn row whose numer
        /// equals nr, through pn_p and uszk_napr_mf, ordered by the uszk_napr_mf id and then by lp.
        /// The connection is opened for this query only and closed in finally, even when the query
        /// throws.
        /// </summary>
        public DataTable GetCzesci(int nr)
        {
            MainForm.serw_pg2.OpenDB(Database.GetConnectionStr("serw_pg"));
            try
            {
                DataTable dt = MainForm.serw_pg2.GetDTFromDB("SELECT e.nazwa_el AS nazwa, e.ilosc AS ilosc FROM pn, pn_p, uszk_napr_mf u, elementy e WHERE pn_p.id_pn = pn.id AND u.id_pn_p = pn_p.id AND e.id_u_n = u.id AND pn.numer = " + nr + " ORDER BY u.id, e.lp");
                return dt;
            }
            finally
            {
                MainForm.serw_pg2.CloseConnectionDB();
            }            
        }

        /// <summary>
        /// Inserts the fields as a new cennik row and returns the pid produced by RETURNING pid.
        /// Any failure, including a failed cast of the returned value, shows a message box and
        /// returns 0, so callers must treat 0 as not saved.
        /// </summary>
        public int Save()
        {
            // Must run before the SQL is built, because it turns nazwa into a quoted literal or
            // the word null and the SQL below adds no quotes of its own.
            IfNull();
            int id = 0;
            try
            {
                // Decimals are formatted with the current culture and any comma is replaced by a
                // dot, so 12,50 becomes the SQL literal 12.50. login and index pass through
                // Escape; a null value there ends up as an empty string literal between the added
                // quotes.
                id = (int)Database.GetValueSQL("INSERT INTO cennik (nazwa, cena, cena_klienta, cena_dealera, cena_dystrybutora, rabat,transport,modul_fiskalny, waga,login,index) VALUES (" +
                nazwa + "," + cena.ToString().Replace(',', '.') + "," + cena_klienta.ToString().Replace(',', '.') + "," + cena_dealera.ToString().Replace(',', '.') + "," + cena_dystybutora.ToString().Replace(',', '.') + "," + rabat + "," + transport + "," +
                modul_fiskalny + "," + waga.ToString().Replace(',', '.') + ",'" + Escape(login) + "','" + Escape(index) + "') RETURNING pid");
            }
            catch
            {
                MessageBox.Show("ERROR: wypełnij wszystkie pola w klasie");
            }
            return id;
        }

        public override void Update()
        {
            // Quotes nazwa the same way as Save. The row to change is chosen by the pid field, so
            // pid must hold the row's key, as Fill(pid) sets it.
            IfNull();
            try
            {
                Database.SQLCmd("UPDATE cennik SET nazwa = " + nazwa + ",cena =  " + cena.ToString().Replace(',', '.') + ",cena_klienta =  " + cena_klienta.ToString().Replace(',', '.') + ",cena_dealera =  " + cena_dealera.ToString().Replace(',', '.') + ",cena_dystrybutora =  " + cena_dystybutora.ToString().Replace(',', '.') + ",rabat = " + rabat + " ,transport = " +
                transport + " ,modul_fiskalny = " + modul_fiskalny + " ,waga = " + waga.ToString().Replace(',', '.') + " ,login = '" + Escape(login) + "',index = '" + Escape(index) + "' WHERE pid = " + pid);
            }
            catch
            {
                MessageBox.Show("ERROR: wypełnij wszystkie pola w klasie");
            }
        }

        public override int Delete()
        {                       
            // Only a positive id removes anything. The row is removed from the grid and from the
            // data table at the same index, so both must list their rows in the same order.
            int id = GetCurrId("pid");
            if (id > 0)
            {
                int r = dgDokumenty.CurrentRow.Index;
                dgDokumenty.Rows.RemoveAt(r);
                dtDokumenty.Rows.RemoveAt(r);

                Database.SQLCmd("DELETE FROM cennik WHERE pid = " + id);
            }
            return id;
        }

        public void DeleteAll()
        {
            Database.SQLCmd("DELETE FROM cennik");
        }
        
        public override DataTable Fill()
        {
            // Lists every price-list row with the matching wyroby name as nazwa_wyr, joined on
            // index. Rows with an empty index find no match and get a null nazwa_wyr.
            return Database.GetDTFromDB(string.Format("SELECT cennik.nazwa, cennik.cena, cennik.rabat, cennik.pid, cennik.transport, cennik.waga, cennik.cena_klienta, cennik.cena_dealera, cennik.cena_dystrybutora, cennik.modul_fiskalny, cennik.stempel, cennik.login, cennik.index, wyroby.nazwa AS nazwa_wyr FROM cennik LEFT JOIN wyroby ON wyroby.index = cennik.index AND cennik.index <> '' ORDER BY cennik.nazwa"));
        }

        public override DataRow Fill(int pid) 
        {
            // A pid of 0 returns null without querying, and a pid with no row makes Rows[0] throw.
            // The direct casts need non-null column values, because casting DBNull to int or
            // decimal throws InvalidCastException.
            if (pid == 0) return null;
            DataRow dr = Database.GetDTFromDB(string.Format("SELECT * FROM cennik WHERE pid = {0}" , pid)).Rows[0];
            nazwa = dr["nazwa"].ToString();
            rabat = (int)dr["rabat"];
            cena = (decimal)dr["cena"];
            cena_klienta = (decimal)dr["cena_klienta"];
            cena_dealera = (decimal)dr["cena_dealera"];
            cena_dystybutora = (decimal)dr["cena_dystrybutora"];
            waga = (decimal)dr["waga"];
            transport = (int)dr["transport"];
            modul_fiskalny = (int)dr["modul_fiskalny"];
            login = dr["login"].ToString();
            data = Convert.ToDateTime(dr["stempel"]).ToShortDateString();
            index = dr["index"].ToString();
            this.pid = (int)dr["pid"];

            return dr;
        }

        /// <summary>
        /// Quotes are removed rather than escaped, so O'Brien becomes 'OBrien'. Calling this again
        /// gives the same result, since the added quotes are stripped and re-added. A null nazwa
        /// becomes the word null, though, and a second call turns that into the text 'null'.
        /// </summary>
        private void IfNull()
        {
            if (nazwa == null)
                nazwa = "null";
            else
                nazwa = "'" + nazwa.Replace("'", "") + "'";            
        }

        /// <summary>
        /// Doubles each quote for use inside a SQL string literal, so O'Brien becomes O''Brien.
        /// </summary>
        private static string Escape(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>
        /// Writes the Fill result to cennik.txt as a header of column names followed by one line
        /// per row, with fields joined by semicolons. StreamWriter without an encoding argument
        /// writes UTF-8.
        /// </summary>
        public void ExportToTxt()
        {
            DataTable dt = Fill();

            using (StreamWriter sw = new StreamWriter("cennik.txt"))
            {

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (i > 0)
                        sw.Write(";");
                    sw.Write(dt.Columns[i].ColumnName);

                }
                sw.WriteLine();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        if (j > 0)
                            sw.Write(";");
                        sw.Write(dt.Rows[i][j].ToString());
                    }
                    sw.WriteLine();
                }
                sw.Close();
            }

            MessageBox.Show("Zapisano w cennik.txt");
        }

        public void ImportFromTxt()
        {
            // Works on a fresh cennik rather than on this instance, and empties the table before
            // the first line is read, so a failure part-way leaves only the lines saved up to that
            // point.
            cennik cen = new cennik();
            cen.DeleteAll();
            StreamWriter swe = new StreamWriter("error.log");
            using (StreamReader sr = new StreamReader("czesci.txt", Encoding.GetEncoding(1250)))
            {
                string s = sr.ReadLine();//naglowek
                while (true)
                {
                    s = sr.ReadLine();
                    if (s == null)
                        break;
                    string[] arr = s.Split(';');
                    // Column 3 of a malformed line is logged to error.log. A line with fewer than
                    // four fields is logged whole.
                    if (arr.Length != 10)
                    {
                        swe.WriteLine(arr.Length > 3 ? arr[3] : s);
                        continue;
                    }
                    // Column 3 of a valid line is not stored, and index and login stay null, which
                    // Save writes as empty strings. A value that Convert cannot parse throws out
                    // of the method.
                    cen.nazwa = arr[0];
                    cen.cena = Convert.ToDecimal(arr[1]);
                    cen.rabat = Convert.ToInt32(arr[2]);
                    cen.transport = Convert.ToInt32(arr[4]);
                    cen.waga = Convert.ToDecimal(arr[5]);
                    cen.cena_klienta = Convert.ToDecimal(arr[6]);
                    cen.cena_dealera = Convert.ToDecimal(arr[7]);
                    cen.cena_dystybutora = Convert.ToDecimal(arr[8]);
                    cen.modul_fiskalny = Convert.ToInt32(arr[9]);
                    cen.Save();
                }
                sr.Close();
                swe.Close();
            }
        }
    }
}
