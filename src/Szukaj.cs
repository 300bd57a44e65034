/*
 * Searches for documents of one type. The constructor maps the type to a table name, and any type
 * not matched falls back to rma, shown as ZN. The search handler builds SQL from that table, an
 * optional number filter, an optional SN filter and a service filter. A single hit opens at once;
 * otherwise the user picks a row with Enter. Otworz creates the form for the type, opens it in a
 * new tab and closes this search.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;
using servis.classes;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Finds documents of one type by number and/or by a serial number on their positions (every
    /// type but KL has one) and opens the chosen one in its tab, titled like the Przeglad lists.
    /// </summary>
    public class Szukaj : myForm
    {
        private dokument.DocumentType typ;
        /// <summary>
        /// The table name is spliced into the SQL, and it is also the prefix of its positions table
        /// (tabela + "_poz").
        /// </summary>
        private string tabela;
        private myTextBox tbNumer;
        private TextBox tbSN;
        private myGrid dgWynik;

        public Szukaj(dokument.DocumentType typ)
        {
            this.typ = typ;
            switch (typ)
            {
                case dokument.DocumentType.PurchaseReceipt: tabela = "pz"; break;
                case dokument.DocumentType.GoodsIssue: tabela = "wz"; break;
                case dokument.DocumentType.Purchase: tabela = "pr"; break;
                case dokument.DocumentType.KlPosition: tabela = "kl"; break;
                default: tabela = "rma"; break;
            }
            InitializeComponent();
            ZwykleOkno = true;
            string kod = tabela == "rma" ? "ZN" : tabela.ToUpper();
            Text = "Szukaj " + kod;
            // KL searches disable the SN box. The handler checks Enabled before adding the SN
            // filter, so SN text typed there is ignored.
            tbSN.Enabled = typ != dokument.DocumentType.KlPosition;
            focusedField = tbNumer;
            dgWynik.keyEnter = () => { if (dgWynik.CurrentRow != null) Otworz(((DataRowView)dgWynik.CurrentRow.DataBoundItem).Row); return true; };
        }

        private void btSzukaj_Click(object sender, EventArgs e)
        {
            string numer = tbNumer.Text.Trim(), sn = tbSN.Text.Trim();
            // When both fields are blank, no query runs.
            if (numer == "" && sn == "") return;
            string kod = tabela == "rma" ? "ZN" : tabela.ToUpper();
            // PR numbers are padded to seven digits and the others to five. For example, nr 42 in
            // pz gives PZ/00042/ followed by the service abbreviation. The LEFT JOIN on klienci
            // keeps documents that have no client, with an empty name.
            string sql = "SELECT ('" + kod + "/' || LPAD(d.nr::text," + (tabela == "pr" ? "7" : "5") + ",'0') || '/' || serwisy.skrot) AS nr, d.data, klienci.nazwa, d.id " +
                "FROM " + tabela + " d INNER JOIN serwisy ON d.id_serwisu = serwisy.id LEFT JOIN klienci ON d.id_klienta = klienci.id WHERE TRUE";
            // The base query ends in WHERE TRUE, so each optional filter can be appended with AND.
            if (numer != "") sql += " AND d.nr = @nr";
            if (sn != "" && tbSN.Enabled) sql += " AND d.id IN (SELECT id_dok FROM " + tabela + "_poz WHERE sn = @sn)";
            // The same services as in the Przeglad lists of this type.
            bool wszystkie = typ == dokument.DocumentType.Rma ? uzytkownicy.UserInfo.id_serwisu == 1
                : uzytkownicy.UserInfo.login == "adam" || uzytkownicy.UserInfo.login == "kowalik" || uzytkownicy.UserInfo.login == "wrona";
            // Rma searches skip the service filter only for users of service 1. Other types skip
            // it only for a fixed list of logins. Everyone else sees only their own service.
            if (!wszystkie) sql += " AND d.id_serwisu = @s";
            var c = MainForm.db.GetCommand(sql + " ORDER BY d.data DESC, d.nr DESC");
            // Convert.ToInt64 throws on text that is not a number or is too large for long.
            if (numer != "") c.Parameters.AddWithValue("nr", Convert.ToInt64(numer));
            if (sn != "" && tbSN.Enabled) c.Parameters.AddWithValue("sn", sn);
            if (!wszystkie) c.Parameters.AddWithValue("s", uzytkownicy.UserInfo.id_serwisu);
            var dt = new DataTable();
            new NpgsqlDataAdapter(c).Fill(dt);
            dgWynik.DataSource = dt;
            // Exactly one hit opens right away, which also closes this form. Several hits stay
            // listed for the user to choose from.
            if (dt.Rows.Count == 0)
                MessageBox.Show("Nie znaleziono dokumentu");
            else if (dt.Rows.Count == 1)
                Otworz(dt.Rows[0]);
        }

        /// <summary>
        /// Opens the document in a new tab, as Przeglad's Wejdź does, and closes the search.
        /// </summary>
        private void Otworz(DataRow r)
        {
            int id = (int)r["id"];
            myForm f;
            switch (typ)
            {
                case dokument.DocumentType.PurchaseReceipt: f = new PZ(id); break;
                case dokument.DocumentType.GoodsIssue: f = new WZ(id); break;
                case dokument.DocumentType.Purchase: f = new PR(id); break;
                // KL documents open in CalculationForm.
                case dokument.DocumentType.KlPosition: f = new CalculationForm(id); break;
                default: f = new RMA(id); break;
            }
            system.NewTab(f, r["nr"].ToString(), MainForm.Instance.tcMain.SelectedTab);
            // The search closes after the tab is created, both for a single automatic hit and for
            // Enter on a row.
            Close();
        }

        private void InitializeComponent()
        {
            tbNumer = new myTextBox { Location = new Point(70, 12), Size = new Size(100, 20), TabIndex = 0, myOnlyDigit = true };
            tbSN = new TextBox { Location = new Point(230, 12), Size = new Size(150, 20), TabIndex = 1 };
            var btSzukaj = new myButton { Text = "Szukaj", Location = new Point(395, 10), Size = new Size(75, 23), TabIndex = 2, FlatStyle = FlatStyle.Flat, Wlaczony = true };
            btSzukaj.Click += btSzukaj_Click;
            dgWynik = new myGrid
            {
                Location = new Point(12, 45), Size = new Size(458, 200), ReadOnly = true, MultiSelect = false, NoColumnForResize = 2,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            dgWynik.DataBindingComplete += (s, e) => { if (dgWynik.Columns.Contains("id")) dgWynik.Columns["id"].Visible = false; };
            Controls.Add(new Label { Text = "Numer:", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "SN:", Location = new Point(195, 15), AutoSize = true });
            Controls.AddRange(new Control[] { tbNumer, tbSN, btSzukaj, dgWynik });
            AcceptButton = btSzukaj;
            ClientSize = new Size(482, 257);
        }
    }
}
