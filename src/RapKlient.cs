/*
 * Lists the devices in the rab_serw table that belong to a client or, when the dealer box is
 * filled, to a dealer. The filled box decides which name and NIP columns are searched and what the
 * visible grid columns show. The first distinct name/NIP pair found goes into the header boxes.
 * Each row's empty data column is then filled with an installation date from
 * urzadzenie.GetGwarancja before the table is bound to the grid. Eksport sends the grid to ToExcel
 * with a title built from the header box that matches the mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using servis.controls;
using servis.classes;

namespace servis
{
    public class RapKlient : myForm
    {
        private TextBox tbKlient;
        private Button btOk;
        private Label label1;
        private Button btEksport;
        private myGrid dg;
        private TextBox tbNazwa;
        private TextBox tbNIP;
        private TextBox tbDNip;
        private TextBox tbDNazwa;
        private Label label2;
        private TextBox tbDealer;
        private DataGridViewTextBoxColumn typ_kasy;
        private DataGridViewTextBoxColumn sn;
        private DataGridViewTextBoxColumn data;
        private DataGridViewTextBoxColumn dealer;
        private DataGridViewTextBoxColumn nip;
        private DataGridViewTextBoxColumn p_nazwa;
        private DataGridViewTextBoxColumn p_nip;
        private DataGridViewTextBoxColumn f_nip;
        private DataGridViewTextBoxColumn f_nazwa;
        private IContainer components = null;

        public RapKlient()
        {
            InitializeComponent();
            focusedField = tbKlient;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            string nip;
            string nazwa;

            // In dealer mode the visible "dealer" column is rebound to show the client name
            // (p_nazwa), and the search targets the f_ columns. In client mode the reverse
            // happens. The variables nazwa and nip hold column names, not values.
            if (tbDealer.Text != "")
            {
                dg.Columns["dealer"].HeaderText = "Klient";
                dg.Columns["dealer"].DataPropertyName = "p_nazwa";
                dg.Columns["nip"].DataPropertyName = "p_nip";

                nazwa = "f_nazwa";
                nip = "f_nip";
            }
            else
            {
                dg.Columns["dealer"].HeaderText = "Dealer";
                dg.Columns["dealer"].DataPropertyName = "f_nazwa";
                dg.Columns["nip"].DataPropertyName = "f_nip";

                nazwa = "p_nazwa";
                nip = "p_nip";
            }

            // A non-empty dealer box takes precedence, so any text in tbKlient is ignored.
            string szukane = (tbDealer.Text != "" ? tbDealer.Text : tbKlient.Text);

            DataTable dt = new DataTable();
            using (NpgsqlConnection conn = new NpgsqlConnection(Database.GetConnectionStrXeon("RabSerw")))
            {
                conn.Open();
                // Only column names are formatted into the SQL text, and those are always one of
                // the fixed literals chosen above; the searched text goes in as a parameter. For
                // example, "abc" in client mode becomes p_nazwa ILIKE '%abc%' OR p_nip = 'abc'.
                // The name match is a substring match with no regard to case, while the NIP must
                // match exactly.
                using (NpgsqlCommand cmd = new NpgsqlCommand(string.Format("SELECT typ_kasy,barcode, '' AS data, f_nazwa, p_nazwa, p_nip, f_nip FROM rab_serw WHERE {0} ILIKE '%' || @szukane || '%' OR {1} = @szukane", nazwa, nip), conn))
                {
                    cmd.Parameters.AddWithValue("@szukane", szukane);
                    using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }
            }

            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Nie ma takiego klienta");
            }
            else
            {
                // Distinct compares the anonymous objects by the values of both properties.
                // ElementAt(0) takes only the first pair, so when several clients match, the
                // header boxes show just one of them.
                var o = dt.AsEnumerable().Select(p => new { nip = p.Field<string>(nip), nazwa = p.Field<string>(nazwa) }).Distinct();

                if (tbDealer.Text != "")
                {
                    tbDNazwa.Text = o.ElementAt(0).nazwa;
                    tbDNip.Text = o.ElementAt(0).nip;

                    tbNazwa.Text = tbNIP.Text = "";
                }
                else
                {
                    tbNazwa.Text = o.ElementAt(0).nazwa;
                    tbNIP.Text = o.ElementAt(0).nip;

                    tbDNazwa.Text = tbDNip.Text = "";
                }

                // One urzadzenie connection serves the lookups for every row.
                servis.classes.urzadzenie urz = new servis.classes.urzadzenie();
                urz.OpenXeon();

                foreach (DataRow r in dt.Rows)
                {
                    urz.GetGwarancja(r["barcode"].ToString(), servis.classes.urzadzenie.Jakie.urzadzenie);
                    // The data column was selected as '' so that it arrives as a text column,
                    // which can hold the string from dataInstS.
                    r["data"] = urz.dataInstS;
                }

                urz.CloseXeon();

                dg.DataSource = dt;
            }
        }

        /// <summary>
        /// The title comes from the dealer boxes if tbDealer has text and from the client boxes
        /// otherwise. The grid is exported exactly as it is currently displayed.
        /// </summary>
        private void btEksport_Click(object sender, EventArgs e)
        {
            if (tbDealer.Text != "")
            {
                servis.classes.system.ToExcel(dg, "Urządzenia dealera: " + tbDNazwa.Text);
            }
            else
            {
                servis.classes.system.ToExcel(dg, "Urządzenia klienta: " + tbNazwa.Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            tbKlient = new TextBox();
            btOk = new Button();
            label1 = new Label();
            btEksport = new Button();
            dg = new myGrid(components);
            tbNazwa = new TextBox();
            tbNIP = new TextBox();
            tbDNip = new TextBox();
            tbDNazwa = new TextBox();
            label2 = new Label();
            tbDealer = new TextBox();
            typ_kasy = new DataGridViewTextBoxColumn();
            sn = new DataGridViewTextBoxColumn();
            data = new DataGridViewTextBoxColumn();
            dealer = new DataGridViewTextBoxColumn();
            nip = new DataGridViewTextBoxColumn();
            p_nazwa = new DataGridViewTextBoxColumn();
            p_nip = new DataGridViewTextBoxColumn();
            f_nip = new DataGridViewTextBoxColumn();
            f_nazwa = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dg).BeginInit();
            SuspendLayout();
            // 
            // tbKlient
            // 
            tbKlient.Location = new Point(12, 30);
            tbKlient.Name = "tbKlient";
            tbKlient.Size = new Size(174, 20);
            tbKlient.TabIndex = 0;
            // 
            // btOk
            // 
            btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btOk.FlatStyle = FlatStyle.Flat;
            btOk.Location = new Point(111, 420);
            btOk.Name = "btOk";
            btOk.Size = new Size(75, 23);
            btOk.TabIndex = 2;
            btOk.Text = "Ok";
            btOk.UseVisualStyleBackColor = true;
            btOk.Click += new EventHandler(btOk_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 14);
            label1.Name = "label1";
            label1.Size = new Size(112, 13);
            label1.TabIndex = 3;
            label1.Text = "Nazwa lub NIP klienta";
            // 
            // btEksport
            // 
            btEksport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btEksport.FlatStyle = FlatStyle.Flat;
            btEksport.Location = new Point(12, 420);
            btEksport.Name = "btEksport";
            btEksport.Size = new Size(75, 23);
            btEksport.TabIndex = 4;
            btEksport.Text = "Eksport";
            btEksport.UseVisualStyleBackColor = true;
            btEksport.Click += new EventHandler(btEksport_Click);
            // 
            // dg
            // 
            dg.AllowUserToAddRows = false;
            dg.AllowUserToDeleteRows = false;
            dg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dg.BackgroundColor = Color.White;
            dg.ColumnHeadersHeight = 35;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.Columns.AddRange(new DataGridViewColumn[] { typ_kasy, sn, data, dealer, nip, p_nazwa, p_nip, f_nip, f_nazwa });
            dg.Drzewo = false;
            dg.EditMode = DataGridViewEditMode.EditOnEnter;
            dg.Location = new Point(12, 95);
            dg.LpVisible = true;
            dg.Name = "dg";
            dg.NoColumnForResize = -1;
            dg.readOnly = false;
            dg.ReadOnly = true;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dg.RowsDefaultCellStyle = dataGridViewCellStyle1;
            dg.Size = new Size(775, 319);
            dg.TabIndex = 5;
            // 
            // tbNazwa
            // 
            tbNazwa.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbNazwa.Location = new Point(192, 30);
            tbNazwa.Name = "tbNazwa";
            tbNazwa.ReadOnly = true;
            tbNazwa.Size = new Size(494, 20);
            tbNazwa.TabIndex = 6;
            // 
            // tbNIP
            // 
            tbNIP.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tbNIP.Location = new Point(692, 30);
            tbNIP.Name = "tbNIP";
            tbNIP.ReadOnly = true;
            tbNIP.Size = new Size(93, 20);
            tbNIP.TabIndex = 7;
            // 
            // tbDNip
            // 
            tbDNip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tbDNip.Location = new Point(692, 69);
            tbDNip.Name = "tbDNip";
            tbDNip.ReadOnly = true;
            tbDNip.Size = new Size(93, 20);
            tbDNip.TabIndex = 11;
            // 
            // tbDNazwa
            // 
            tbDNazwa.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbDNazwa.Location = new Point(192, 69);
            tbDNazwa.Name = "tbDNazwa";
            tbDNazwa.ReadOnly = true;
            tbDNazwa.Size = new Size(494, 20);
            tbDNazwa.TabIndex = 10;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 53);
            label2.Name = "label2";
            label2.Size = new Size(116, 13);
            label2.TabIndex = 9;
            label2.Text = "Nazwa lub NIP dealera";
            // 
            // tbDealer
            // 
            tbDealer.Location = new Point(12, 69);
            tbDealer.Name = "tbDealer";
            tbDealer.Size = new Size(174, 20);
            tbDealer.TabIndex = 8;
            // 
            // typ_kasy
            // 
            typ_kasy.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            typ_kasy.DataPropertyName = "typ_kasy";
            typ_kasy.HeaderText = "Urządzenie";
            typ_kasy.Name = "typ_kasy";
            typ_kasy.ReadOnly = true;
            // 
            // sn
            // 
            sn.DataPropertyName = "barcode";
            sn.HeaderText = "SN";
            sn.Name = "sn";
            sn.ReadOnly = true;
            sn.Width = 80;
            // 
            // data
            // 
            data.DataPropertyName = "data";
            data.HeaderText = "Data inst.";
            data.Name = "data";
            data.ReadOnly = true;
            data.Width = 80;
            // 
            // dealer
            // 
            dealer.DataPropertyName = "f_nazwa";
            dealer.HeaderText = "Dealer";
            dealer.Name = "dealer";
            dealer.ReadOnly = true;
            dealer.Width = 200;
            // 
            // nip
            // 
            nip.DataPropertyName = "p_nip";
            nip.HeaderText = "NIP";
            nip.Name = "nip";
            nip.ReadOnly = true;
            // 
            // p_nazwa
            // 
            p_nazwa.DataPropertyName = "p_nazwa";
            p_nazwa.HeaderText = "p_nazwa";
            p_nazwa.Name = "p_nazwa";
            p_nazwa.ReadOnly = true;
            p_nazwa.Visible = false;
            // 
            // p_nip
            // 
            p_nip.DataPropertyName = "p_nip";
            p_nip.HeaderText = "p_nip";
            p_nip.Name = "p_nip";
            p_nip.ReadOnly = true;
            p_nip.Visible = false;
            // 
            // f_nip
            // 
            f_nip.DataPropertyName = "f_nip";
            f_nip.HeaderText = "f_nip";
            f_nip.Name = "f_nip";
            f_nip.ReadOnly = true;
            f_nip.Visible = false;
            // 
            // f_nazwa
            // 
            f_nazwa.DataPropertyName = "f_nazwa";
            f_nazwa.HeaderText = "f_nazwa";
            f_nazwa.Name = "f_nazwa";
            f_nazwa.ReadOnly = true;
            f_nazwa.Visible = false;
            // 
            // RapKlient
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(799, 455);
            ControlBox = false;
            Controls.Add(tbDNip);
            Controls.Add(tbDNazwa);
            Controls.Add(label2);
            Controls.Add(tbDealer);
            Controls.Add(tbNIP);
            Controls.Add(tbNazwa);
            Controls.Add(dg);
            Controls.Add(btEksport);
            Controls.Add(label1);
            Controls.Add(btOk);
            Controls.Add(tbKlient);
            MaximizeBox = false;
            Name = "RapKlient";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Historia urządzenia";
            ((ISupportInitialize)dg).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
