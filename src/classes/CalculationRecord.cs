/*
 * Loads, inserts and updates one calculation row in table kl, and keeps its links to PRs. Save
 * inserts the header and, for a new record, copies the generated pid into id before it links the
 * source PR in pr_kl. Update rewrites every header field except nr_zlec_sap. All header statements
 * get their parameters from Cmd called with no pairs, which binds each header field and binds data
 * as a date. UpdateListy and GetProtokol reach the PRs through pr_kl, and Save(klId, first) writes
 * the SAP export row held in klDoSap. Database errors in Save and Update are shown in a message
 * box, not thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using NpgsqlTypes;

namespace servis.classes
{
    /// <summary>
    /// Kalkulacja (KL), tabela kl
    /// </summary>
    public class CalculationRecord : dokument
    {
        public string nr_zlecenia;
        public string uwagi;
        public string uwagi2;
        public string platnosc;
        public string referent;
        public int ilosc_paczek;
        /// <summary>PR, z którego powstaje nowa kalkulacja; Save wiąże je w pr_kl.</summary>
        public int pr_id;
        public decimal waga_netto;
        public decimal waga_brutto;
        public long nr_zlec_sap;
        public KlDoSap klDoSap = new KlDoSap();

        public CalculationRecord() : base(DocumentType.KlPosition) { }

        /// <summary>
        /// The base class reads the common header. The casts below fall back to defaults when a
        /// value is DBNull or of another type; for example, a NULL ilosc_paczek gives 1 package and
        /// a NULL nr_zlec_sap gives 0.
        /// </summary>
        public override DataRow Fill(int id)
        {
            DataRow dr = base.Fill(id);
            nr_zlecenia = dr["nr_zlecenia"].ToString();
            uwagi = dr["uwagi"].ToString();
            uwagi2 = dr["uwagi2"].ToString();
            platnosc = dr["platnosc"].ToString();
            referent = dr["referent"].ToString();
            try { ilosc_paczek = (int)dr["ilosc_paczek"]; } catch { ilosc_paczek = 1; }
            try { waga_netto = (decimal)dr["waga_netto"]; } catch { waga_netto = 0; }
            try { waga_brutto = (decimal)dr["waga_brutto"]; } catch { waga_brutto = 0; }
            try { nr_zlec_sap = Convert.ToInt64(dr["nr_zlec_sap"]); } catch { nr_zlec_sap = 0; }
            return dr;
        }
        /// <summary>
        /// Returns the generated pid, or 0 when the insert fails. On failure no id is assigned, and
        /// no client history or PR link is written.
        /// </summary>
        public int Save()
        {
            int result;
            try
            {
                var c = Cmd("INSERT INTO kl (id,id_klienta,id_platnika,data,nr,wysylka,wydrukowany,id_serwisu,login,nr_zlecenia,uwagi,uwagi2,platnosc,referent,ilosc_paczek,waga_netto,waga_brutto,nr_zlec_sap) " +
                    "VALUES (@id,@id_klienta,@id_platnika,@data,@nr,@wysylka,@wydrukowany,@id_serwisu,@login,@nr_zlecenia,@uwagi,@uwagi2,@platnosc,@referent,@ilosc_paczek,@waga_netto,@waga_brutto,@nr_zlec_sap) RETURNING pid");
                // The header parameter set from Cmd has no nr_zlec_sap, so it is added here, for
                // the insert only.
                c.Parameters.AddWithValue("nr_zlec_sap", nr_zlec_sap);
                result = (int)c.ExecuteScalar();
            }
            catch (Exception ex) { MessageBox.Show("KL: " + id + "\n\n" + ex.Message); return 0; }

            // A new record is inserted with id 0 and then takes its pid as its id; for example,
            // pid 57 becomes id 57. This must happen before the pr_kl insert, which links by id.
            if (id == 0)
            {
                //uzupełnianie 'id' nowego dokumentu
                Cmd("UPDATE kl SET id = pid WHERE pid = @p", "p", result).ExecuteNonQuery();
                id = result;
            }
            //wstawianie historii klientów
            InsertKlient("kl", result, id_klienta, id_platnika);
            // Only a record created from a PR, with pr_id above 0, gets a pr_kl link.
            if (pr_id > 0)
                Cmd("INSERT INTO pr_kl (pr_id, kl_id) VALUES (@pr, @kl)", "pr", pr_id, "kl", id).ExecuteNonQuery();
            return result;
        }
        public override void Update()
        {
            // Client history is updated before the header, and that runs even when the header
            // update then fails.
            UpdateKlient("kl", id, id_klienta, id_platnika);
            try
            {
                // nr_zlec_sap zapisuje tylko sap.CreateInPR
                Cmd("UPDATE kl SET id_klienta = @id_klienta, id_platnika = @id_platnika, data = @data, nr = @nr, wysylka = @wysylka, wydrukowany = @wydrukowany, " +
                    "id_serwisu = @id_serwisu, login = @login, nr_zlecenia = @nr_zlecenia, uwagi = @uwagi, uwagi2 = @uwagi2, platnosc = @platnosc, referent = @referent, " +
                    "ilosc_paczek = @ilosc_paczek, waga_netto = @waga_netto, waga_brutto = @waga_brutto WHERE id = @id").ExecuteNonQuery();
            }
            catch (Exception ex) { MessageBox.Show("KL: " + id + "\n\n" + ex.Message); }
        }
        /// <summary>
        /// PR powiązany z kalkulacją: kolumny id i numer
        /// </summary>
        public DataRow GetProtokol(int klId)
        {
            DataTable dt = new DataTable();
            // Takes the first linked PR by id and builds its number: the PR number zero-padded to
            // seven digits, a slash and the service short name, so nr 123 gives 0000123/ followed
            // by skrot. Returns null when the calculation has no PR.
            new NpgsqlDataAdapter(Cmd("SELECT pr.id, (LPAD(pr.nr::text,7,'0') || '/' || serwisy.skrot) AS numer FROM pr_kl, pr, serwisy " +
                "WHERE pr_kl.pr_id = pr.id AND serwisy.id = pr.id_serwisu AND pr_kl.kl_id = @kl ORDER BY pr.id LIMIT 1", "kl", klId)).Fill(dt);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }
        /// <summary>
        /// Przewozy (pozycje transportowe, typ 1) kalkulacji jako listy jej PR; wiersze tej kalkulacji są zastępowane.
        /// </summary>
        public void UpdateListy()
        {
            // The list label is KL, the number padded to five digits and the year of data; for
            // example, nr 42 gives KL/00042/ followed by the year.
            string list = "KL/" + nr.ToString().PadLeft(5, '0') + "/" + Convert.ToDateTime(data).Year;
            // Deleting this calculation's rows under the label first lets the method run again
            // without duplicating them.
            Cmd("DELETE FROM listy USING pr_kl WHERE listy.id_pr = pr_kl.pr_id AND pr_kl.kl_id = @kl AND listy.list = @list", "kl", id, "list", list).ExecuteNonQuery();
            // The two tables are tied together only by @kl, so each transport item is written once
            // for every linked PR; for example, two PRs and three items give six rows.
            Cmd("INSERT INTO listy (id_pr, list, przewoz) SELECT pr_kl.pr_id, @list, kl_poz.nazwa FROM pr_kl, kl_poz " +
                "WHERE pr_kl.kl_id = @kl AND kl_poz.id_dok = @kl AND kl_poz.typ = 1 ORDER BY kl_poz.pid", "kl", id, "list", list).ExecuteNonQuery();
        }
        /// <summary>
        /// Zapisuje jeden wiersz kl_do_sap z klDoSap
        /// </summary>
        /// <param name="first">czy to pierwsza wysyłka; przy ponownej sap.SendToSAP usunął już poprzednie wiersze, więc oba przypadki wstawiają</param>
        public void Save(int klId, bool first)
        {
            // Every value except the payer id comes from klDoSap. The payer id comes from this
            // record's header.
            Cmd("INSERT INTO kl_do_sap (kl_id,pr_id,typ_dok,nr_indeksu_mat,cena,kunnr,kunnr_platnik,nazwa,ilosc,nr,uwagi,id_serwisu,waga_netto,waga_brutto,id_klienta,id_platnika) " +
                "VALUES (@kl,@pr,'KL',@mat,@cena,@kunnr,@kunnr_p,@nazwa,@ilosc,@nr,@uwagi,@serwis,@netto,@brutto,@klient,@platnik)",
                "kl", klId, "pr", klDoSap.pr_id, "mat", klDoSap.nr_indeksu_mat, "cena", klDoSap.cena, "kunnr", klDoSap.kunnr,
                "kunnr_p", klDoSap.kunnr_platnik, "nazwa", klDoSap.nazwa, "ilosc", klDoSap.ilosc, "nr", klDoSap.nr, "uwagi", klDoSap.uwagi,
                "serwis", klDoSap.id_serwisu, "netto", klDoSap.waga_netto, "brutto", klDoSap.waga_brutto, "klient", klDoSap.id_klienta,
                "platnik", id_platnika).ExecuteNonQuery();
        }
        // Polecenie z parametrami: pary nazwa, wartość; bez par - pola nagłówka
        NpgsqlCommand Cmd(string sql, params object[] p)
        {
            NpgsqlCommand c = Database.GetCommand(sql);
            // With no pairs the command gets the full header set, which the header INSERT and
            // UPDATE rely on. data is bound on its own as a Date after conversion with
            // Convert.ToDateTime.
            if (p.Length == 0)
            {
                p = new object[] { "id", id, "id_klienta", id_klienta, "id_platnika", id_platnika, "nr", nr, "wysylka", wysylka,
                    "wydrukowany", wydrukowany, "id_serwisu", id_serwisu, "login", login, "nr_zlecenia", nr_zlecenia, "uwagi", uwagi,
                    "uwagi2", uwagi2, "platnosc", platnosc, "referent", referent, "ilosc_paczek", ilosc_paczek,
                    "waga_netto", waga_netto, "waga_brutto", waga_brutto };
                c.Parameters.AddWithValue("data", NpgsqlDbType.Date, Convert.ToDateTime(data));
            }
            // Parameters come in name/value pairs, so p must have an even length. Null values are
            // bound as DBNull.
            for (int i = 0; i < p.Length; i += 2)
                c.Parameters.AddWithValue((string)p[i], p[i + 1] ?? DBNull.Value);
            return c;
        }
        public class KlDoSap
        {
            /// <summary>
            /// Values for one kl_do_sap row, filled by the caller before Save(klId, first).
            /// </summary>
            public int kl_id, pr_id, ilosc, id_serwisu, id_klienta;
            public string kunnr, kunnr_platnik, nr, nazwa, uwagi, nr_indeksu_mat;
            public decimal cena, waga_netto, waga_brutto;
        }
    }
}
