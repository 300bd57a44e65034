/*
 * Reads and writes product records in the wyroby table through MainForm's shared db connection.
 * The GetWyrob overloads load one record into this instance's fields, and Save and Update write
 * those fields back. Before a write, IfNull turns nazwa and seria into SQL literals, and Restore
 * turns them back afterwards, so the two calls stay paired around each write.
 */
namespace servis.classes
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    public class wyrob
    {
        public string nazwa;
        public bool fiskalne;
        public int kod_wyr, id, pid;
        public string seria, index;
        public string login;
        public string data;

        Database db = MainForm.db;

        public DataTable GetWyrobyDistinct()
        {
            // DISTINCT ON keeps one row per product code; codes of 0 or below are left out.
            return db.GetDTFromDB("SELECT DISTINCT ON(kod_wyr) nazwa, pid, kod_wyr FROM wyroby WHERE kod_wyr > 0");
        }
        public DataTable GetWyroby(string nazwa)
        {
            DataTable d = db.GetDTFromDB("SELECT nazwa, pid FROM wyroby " + (!string.IsNullOrEmpty(nazwa) ? "WHERE nazwa ILIKE '%" + nazwa.Replace("'", "''") + "%'" : ""));
            return d;
        }
        public DataTable Fill()
        {
            // kod_wyr comes back as text left-padded to five digits, so 42 becomes 00042.
            return db.GetDTFromDB("SELECT nazwa, LPAD(kod_wyr::text,5,'0') AS kod_wyr, seria,fiskalne, pid, index FROM wyroby");
        }
        /// <summary>
        /// Looks up by a product code given as text; a value that doesn't parse, or no matching
        /// row, gives null. Both id and pid are set from pid, and a seria not exactly 3 characters
        /// long is cleared.
        /// </summary>
        public wyrob GetWyrob(string kod)
        {
            int k;

            try
            {
                k = Convert.ToInt32(kod);
            }
            catch
            {
                return null;
            }

            try
            {
                DataRow r = db.GetDTFromDB("SELECT * FROM wyroby WHERE kod_wyr = " + k).Rows[0];
                fiskalne = (bool)r["fiskalne"];
                id = (int)r["pid"];
                pid = (int)r["pid"];
                nazwa = r["nazwa"].ToString();
                index = r["index"].ToString();
                kod_wyr = (int)r["kod_wyr"];
                seria = r["seria"].ToString();
                if (seria.Length != 3)
                    seria = "";
                return this;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Same by pid, also loading login and the stempel date as a short date string; seria is
        /// kept as stored.
        /// </summary>
        public wyrob GetWyrob(int pid)
        {
            try
            {
                DataRow r = db.GetDTFromDB("SELECT * FROM wyroby WHERE pid = " + pid).Rows[0];
                fiskalne = (bool)r["fiskalne"];
                this.pid = (int)r["pid"];
                this.id = (int)r["pid"];
                nazwa = r["nazwa"].ToString();
                this.kod_wyr = (int)r["kod_wyr"];
                this.seria = r["seria"].ToString();
                this.index = r["index"].ToString();
                this.login = r["login"].ToString();
                data = Convert.ToDateTime(r["stempel"]).ToShortDateString();
                return this;
            }
            catch
            {
                return null;
            }
        }

        public int Save()
        {
            IfNull();

            try
            {
                // nazwa and seria are already literals from IfNull and go in unquoted. On failure
                // the method returns 0 before Restore runs, so both fields stay in literal form.
                pid = (int)db.GetValueSQL("INSERT INTO wyroby (nazwa, kod_wyr, fiskalne, seria, index,id,login) VALUES (" +
                nazwa + "," + kod_wyr + ",'" + fiskalne.ToString() + "'," + seria + ",'" + (index ?? "").Replace("'", "''") + "'," + id + ",'"+(login ?? "").Replace("'", "''")+"') RETURNING pid");
            }
            catch
            {
                MessageBox.Show("ERROR: wypełnij wszystkie pola w klasie");
                return 0;
            }
            // A new record with id 0 gets id equal to its own pid in the table, while this
            // object's id field stays 0.
            if (id == 0)
            {
                db.SQLCmd("UPDATE wyroby SET id = pid WHERE pid = " + pid);
            }
            Restore();
            return pid;
        }
        public void Update()
        {
            IfNull();

            try
            {
                db.SQLCmd("UPDATE wyroby SET nazwa = " + nazwa + ",kod_wyr = " +
                    kod_wyr + ",seria = " + seria + ",fiskalne = '" + fiskalne.ToString() + "' ,login = '"+(login ?? "").Replace("'", "''")+"'" +
                "WHERE pid = " + pid);
            }
            catch
            {
                MessageBox.Show("ERROR: wypełnij wszystkie pola w klasie");
            }
            Restore();
        }

        /// <summary>
        /// Quotes inside the values are removed, not escaped, and null becomes the SQL word null.
        /// </summary>
        private void IfNull()
        {
            if (nazwa == null)
                nazwa = "null";
            else
                nazwa = "'" + nazwa.Replace("'", "") + "'";

            if (seria == null)
                seria = "null";
            else
                seria = "'" + seria.Replace("'", "") + "'";
        }
        /// <summary>
        /// Reverses IfNull by stripping all quotes, and null becomes an empty string. Example: Kasa
        /// 'A' goes out as 'Kasa A' and comes back as Kasa A, so inner quotes are lost.
        /// </summary>
        private void Restore()
        {
            if (nazwa == "null")
                nazwa = "";
            else
                nazwa = nazwa.Replace("'", "");

            if (seria == "null")
                seria = "";
            else
                seria = seria.Replace("'", "");
        }
    }
}
