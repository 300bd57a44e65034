/*
 * Stores goods-receipt headers in pz and their items in pz_poz. GoodsReceipt extends the shared
 * document base with an RMA link, list text, note and payer. It passes customer and payer ids to
 * the base customer helpers after inserting or before updating. GoodsReceiptItem works from its
 * Values holder or from grid DataRows, updating rows with a positive id and inserting the rest.
 * Inserts that carry id 0 copy the returned pid into id.
 */
using System;
using System.Data;

namespace servis.classes
{
    public class GoodsReceipt : dokument
    {
        public int RmaId;
        public string notatka, list = "";

        public GoodsReceipt():base(DocumentType.PurchaseReceipt) {}

        /// <summary>
        /// The int casts need id_rma and id_platnika to hold values.
        /// </summary>
        public override DataRow Fill(int id)
        {
            DataRow dr = base.Fill(id);
            list = dr["list"].ToString();
            RmaId = (int)dr["id_rma"];
            notatka = dr["notatka"].ToString();
            id_platnika = (int)dr["id_platnika"];            
            return dr;
        }

        /// <summary>
        /// Returns the new pid, or 0 after showing the error. IfNull quotes only login and data;
        /// the other base fields go in as they are, while list and notatka keep their apostrophes
        /// by doubling them.
        /// </summary>
        public int Save()
        {
            IfNull();
            int PID = 0;
            try
            {
                PID = (int)Database.GetValueSQL("INSERT INTO pz (id_klienta,data,login,wysylka,nr,wydrukowany,id,id_serwisu,id_rma,list,id_platnika,notatka) VALUES (" + id_klienta + "," + data + "," + login + "," + wysylka + "," + nr + ",'" + wydrukowany.ToString() + "'," + id + "," + id_serwisu + "," + RmaId + ",'" + (list ?? "").Replace("'", "''") + "'," + id_platnika + ",'" + (notatka ?? "").Replace("'", "''") + "') RETURNING pid");
            }
            catch (Exception e) { System.Windows.Forms.MessageBox.Show("PZ: " + id + "\n\n" + e.Message); return 0; }

            if (id == 0) { Database.SQLCmd("UPDATE pz SET id = pid WHERE pid = " + PID); }

            // Receives the generated pid, so it has to follow the insert.
            InsertKlient("pz", PID, id_klienta, id_platnika);
            Restore();
            return PID;
        }

        /// <summary>
        /// The customer link is updated first, then the header matched by id. Errors are shown
        /// rather than thrown, and Restore runs either way.
        /// </summary>
        public override void Update()
        {
            IfNull();
            UpdateKlient("pz", id, id_klienta, id_platnika);
            try { Database.GetValueSQL("UPDATE pz SET id_klienta = " + id_klienta + ", data = " + data + ", wysylka = " + wysylka + ", nr = " + nr + ", wydrukowany = " + wydrukowany.ToString() + ", id_serwisu = " + id_serwisu + ", id_rma = " + RmaId + ",list = '" + (list ?? "").Replace("'", "''") + "',id_platnika = " + id_platnika + ",notatka = '" + (notatka ?? "").Replace("'", "''") + "' WHERE id = " + id); }
            catch (Exception e) { System.Windows.Forms.MessageBox.Show("PZ: " + id + "\n\n" + e.Message); }
            Restore();
        }

        public override int Delete()
        {
            // The base delete runs inside a transaction, and 0 is always returned.
            Database.BeginTransaction();
            base.Delete();
            Database.EndTransaction();
            return 0;
        }

        void IfNull()
        {
            if (login == null) login = "null"; else login = "'" + login.Replace("'", "") + "'";
            if (data == null) data = "null"; else data = "'" + data.Replace("'", "") + "'";
        }

        void Restore()
        {
            if (login == "null") login = ""; else login = login.Replace("'", "");
            if (data == "null") data = ""; else data = data.Replace("'", "");
        }
    }
    
    public class GoodsReceiptItem : pozycja
    {
        public fields Values;

        public GoodsReceiptItem() : base(dokument.DocumentType.PurchaseReceipt)
        {
            // Both base hooks point at Update, so saving and updating grid rows take one path.
            SaveSql = Update;
            UpdateSql = Update;
            Values = new fields();
        }

        /// <summary>
        /// nazwa and sn are quoted by IfNull, index by doubling apostrophes, and numbers are
        /// spliced in as they are; with Values.id 0, the id is then copied from the returned pid.
        /// </summary>
        public int Save() 
        {
            IfNull();
            int PID = 0;
            try
            {
                PID = (int)db.GetValueSQL("INSERT into pz_poz (id,id_dok,nazwa, sn,ilosc,haczyk,id_rma_poz,kod_wyrobu,index) VALUES (" + Values.id + "," + Values.id_dok + "," + Values.nazwa + "," + Values.sn + "," + Values.ilosc + "," + Values.haczyk +  "," + Values.id_rma_poz + "," + Values.kod_wyrobu + ",'" + (Values.index ?? "").Replace("'", "''") + "') RETURNING pid");
            }
            catch(Exception e){ System.Windows.Forms.MessageBox.Show("pozycje - PZ: " + Values.id + "\n\n" + e.Message); return 0; }

            if (Values.id == 0) { db.SQLCmd("UPDATE pz_poz SET id = pid WHERE pid = " + PID); }
            return PID;
        }

        /// <summary>
        /// An empty ilosc becomes NULL and an empty id_rma_poz becomes 0. The id is not supplied,
        /// so it is always set from pid afterwards.
        /// </summary>
        public void Save(DataRow dr)
        {
            int PID = 0;
            try
            {
                PID = (int)db.GetValueSQL("INSERT into pz_poz (id_dok,nazwa, sn,ilosc,haczyk,kod_wyrobu,id_rma_poz,index) VALUES (" + dr["id_dok"] + ",'" + dr["nazwa"].ToString().Replace("'", "''") + "','" + dr["sn"].ToString().Replace("'", "''") + "'," + (dr["ilosc"].ToString() == "" ? "null" : dr["ilosc"]) + "," + dr["haczyk"] + "," + dr["kod_wyrobu"] + "," + (dr["id_rma_poz"].ToString() == "" ? "0" : dr["id_rma_poz"]) + ",'" + dr["index"].ToString().Replace("'", "''") + "') RETURNING pid");
            }
            catch (Exception e) { System.Windows.Forms.MessageBox.Show("pozycje - PZ: " + Values.id + "\n\n" + e.Message); return; }

            db.SQLCmd("UPDATE pz_poz SET id = pid WHERE pid = " + PID);
        }

        public void Update(DataRow dr)
        {
            IfNull();
            try
            {
                // A positive id marks a stored row, which is updated by id; any other id is
                // inserted through Save(DataRow).
                if ((int)dr["id"] > 0) 
                {
                    db.SQLCmd("UPDATE pz_poz SET nazwa = '" + dr["nazwa"].ToString().Replace("'", "''") + "', sn = '" + dr["sn"].ToString().Replace("'", "''") + "', ilosc = " + (dr["ilosc"].ToString() == "" ? "null" : dr["ilosc"]) + ", id_rma_poz = " + (dr["id_rma_poz"].ToString() == "" ? "0" : dr["id_rma_poz"]) + ",haczyk = " + dr["haczyk"] + ", kod_wyrobu = " + dr["kod_wyrobu"] + ",index = '" + dr["index"].ToString().Replace("'", "''") + "' WHERE id = " + dr["id"]);
                }
                else { Save(dr); }
            }
            catch(Exception e) { System.Windows.Forms.MessageBox.Show("pozycje - PZ: " + Values.id + "\n\n" + e.Message);}
        }

        public void Fill(string sn)
        {
            try
            {
                // Takes the newest item with this serial number, ordered by the date of its pz
                // header. With no match, Rows[0] throws, the catch ignores it and Values keeps its
                // old content.
                DataRow dr = db.GetDTFromDB(String.Format("SELECT * FROM pz_poz INNER JOIN pz ON pz.id = pz_poz.id_dok WHERE sn = '{0}' ORDER BY data DESC", (sn ?? "").Replace("'", "''"))).Rows[0];
                Values.id_dok = (int)dr["id_dok"];
                Values.id = (int)dr["id"];
                Values.id_rma_poz = (int)dr["id_rma_poz"];
                Values.ilosc = (int)dr["ilosc"];
                Values.index = dr["index"].ToString();
                Values.kod_wyrobu = (int)dr["kod_wyrobu"];
                Values.nazwa = dr["nazwa"].ToString();
                Values.sn = dr["sn"].ToString();
            }
            catch { }
        }

        /// <summary>
        /// Fill() selects by Values.id_dok, so it is set first.
        /// </summary>
        public DataTable Fill(int id_dok){ Values.id_dok = id_dok; return Fill(); }

        public DataTable Fill()
        { 
            // The result is also kept in dtPozycje, which Delete rebinds to the grid.
            dtPozycje = db.GetDTFromDB("SELECT nazwa, sn, ilosc, id, id_dok, id_rma_poz, haczyk, kod_wyrobu, pz_poz.index FROM pz_poz WHERE id_dok = " + Values.id_dok + " ORDER BY pid"); 
            return dtPozycje; 
        }

        void IfNull()
        {
            if (Values.nazwa == null) Values.nazwa = "null"; else Values.nazwa = "'" + Values.nazwa.Replace("'", "") + "'";
            if (Values.sn == null) Values.sn = "null"; else Values.sn = "'" + Values.sn.Replace("'", "") + "'";
        }

        public override void Delete()
        {
            base.Delete();
            // The items of the current Values.id_dok are reloaded and rebound to the grid.
            dgPozycje.DataSource = dtPozycje = Fill();
        }

        public class fields
        {
            public int id, id_dok, ilosc, id_rma_poz, haczyk, kod_wyrobu;
            public string nazwa, sn, index;
        }
    }
}
