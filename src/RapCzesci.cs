/*
 * Looks up a part by the serial number typed into tbSN. It shows the part's product name and lists
 * the devices that contain it. The name comes from podzespoly first, and from podzespoly_mod only
 * when that lookup left the name empty; podzespoly_mod matches either nr_podz or nr_podz_n.
 * Entering a grid row loads that device's production date, installation date and warranty flag
 * through urzadzenie. Pressing Enter in tbSN and clicking Ok both run the same lookup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;
using servis.controls;
using servis.classes;

namespace servis
{
    public class RapCzesci : myForm
    {
        private TextBox tbSN;
        private Label label1;
        private TextBox tbNazwa;
        private Button btOK;
        private myGrid dgUrzadzenia;
        private DataGridViewTextBoxColumn sn;
        private DataGridViewTextBoxColumn Nazwa;
        private TextBox tbDataProd;
        private Label label2;
        private Label label3;
        private TextBox tbDataInst;
        private CheckBox cbGwarancja;
        private IContainer components = null;

        public RapCzesci()
        {
            InitializeComponent();
        }

        private void tbSN_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                Ok();
        }


        /// <summary>
        /// Opens one connection and shares it across all three queries. Each query has its own
        /// empty catch, so a failure in one query does not stop the ones after it.
        /// </summary>
        private void Ok()
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(Database.GetConnectionStr("nj_pg")))
            {
                conn.Open();

                // The name box is cleared before the first query so that the empty-string test
                // below can tell that nothing was found. If no row matches, ExecuteScalar returns
                // null and ToString throws; the catch then leaves the box empty.
                tbNazwa.Text = "";

                string nrPodz = tbSN.Text;

                try
                {
                    using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT wyroby.nazwa_wyr FROM podzespoly INNER JOIN wyroby ON podzespoly.kod_wyr = wyroby.kod_wyr WHERE podzespoly.nr_podz = @nr_podz", conn))
                    {
                        cmd.Parameters.AddWithValue("@nr_podz", nrPodz);
                        tbNazwa.Text = cmd.ExecuteScalar().ToString();
                    }
                }
                catch
                {
                }

                // The fallback query runs only when the first query produced no name, for example
                // because the serial number is not in podzespoly.
                if (tbNazwa.Text == "")
                {
                    try
                    {
                        using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT wyroby.nazwa_wyr FROM podzespoly_mod INNER JOIN wyroby ON podzespoly_mod.kod_wyr = wyroby.kod_wyr WHERE podzespoly_mod.nr_podz = @nr_podz OR podzespoly_mod.nr_podz_n = @nr_podz", conn))
                        {
                            cmd.Parameters.AddWithValue("@nr_podz", nrPodz);
                            tbNazwa.Text = cmd.ExecuteScalar().ToString();
                        }
                    }
                    catch
                    {
                    }
                }
                try
                {
                    // The aliases nazwa and sn must match the DataPropertyName values of the grid
                    // columns, or the bound columns stay blank. UNION also drops identical
                    // name/serial pairs that both tables return.
                    using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT wyroby.nazwa_wyr AS nazwa, trim(both ' ' from urzadzenia.nr_urz) AS sn FROM podzespoly INNER JOIN urzadzenia ON urzadzenia.id_urz = podzespoly.id_urz INNER JOIN wyroby ON urzadzenia.kod_wyr = wyroby.kod_wyr WHERE podzespoly.nr_podz = @nr_podz UNION SELECT wyroby.nazwa_wyr AS nazwa, urzadzenia.nr_urz AS sn FROM podzespoly_mod INNER JOIN urzadzenia ON urzadzenia.id_urz = podzespoly_mod.id_urz INNER JOIN wyroby ON urzadzenia.kod_wyr = wyroby.kod_wyr WHERE podzespoly_mod.nr_podz = @nr_podz OR podzespoly_mod.nr_podz_n = @nr_podz", conn))
                    {
                        cmd.Parameters.AddWithValue("@nr_podz", nrPodz);
                        DataTable dt = new DataTable();
                        using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
                        {
                            da.Fill(dt);
                        }
                        // The grid's columns are predefined, so binding fills them by
                        // DataPropertyName. If this query fails, the grid keeps its earlier
                        // DataSource.
                        dgUrzadzenia.DataSource = dt;
                    }
                }
                catch
                {
                }
            }

        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Ok();
        }

        /// <summary>
        /// Reads the serial number from the cell named "sn" in the entered row. Any exception, such
        /// as a null cell value, is swallowed, and the date boxes and warranty box keep their
        /// earlier contents.
        /// </summary>
        private void dgUrzadzenia_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                servis.classes.urzadzenie urz = new servis.classes.urzadzenie();
                // GetGwarancja is called between OpenXeon and CloseXeon, and its results are then
                // read from dataInstS, dataProdukcjiS and jestGwarancja.
                urz.OpenXeon();
                urz.GetGwarancja(dgUrzadzenia.Rows[e.RowIndex].Cells["sn"].Value.ToString(), servis.classes.urzadzenie.Jakie.urzadzenie);
                urz.CloseXeon();

                tbDataInst.Text = urz.dataInstS;
                tbDataProd.Text = urz.dataProdukcjiS;
                cbGwarancja.Checked = urz.jestGwarancja;
            }
            catch
            {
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
            tbSN = new TextBox();
            label1 = new Label();
            tbNazwa = new TextBox();
            btOK = new Button();
            dgUrzadzenia = new myGrid(components);
            sn = new DataGridViewTextBoxColumn();
            Nazwa = new DataGridViewTextBoxColumn();
            tbDataProd = new TextBox();
            label2 = new Label();
            label3 = new Label();
            tbDataInst = new TextBox();
            cbGwarancja = new CheckBox();
            ((ISupportInitialize)dgUrzadzenia).BeginInit();
            SuspendLayout();
            // 
            // tbSN
            // 
            tbSN.Location = new Point(12, 26);
            tbSN.Name = "tbSN";
            tbSN.Size = new Size(116, 20);
            tbSN.TabIndex = 0;
            tbSN.KeyDown += new KeyEventHandler(tbSN_KeyDown);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 10);
            label1.Name = "label1";
            label1.Size = new Size(22, 13);
            label1.TabIndex = 1;
            label1.Text = "SN";
            // 
            // tbNazwa
            // 
            tbNazwa.Location = new Point(137, 26);
            tbNazwa.Name = "tbNazwa";
            tbNazwa.ReadOnly = true;
            tbNazwa.Size = new Size(290, 20);
            tbNazwa.TabIndex = 2;
            // 
            // btOK
            // 
            btOK.FlatStyle = FlatStyle.Flat;
            btOK.Location = new Point(352, 267);
            btOK.Name = "btOK";
            btOK.Size = new Size(75, 23);
            btOK.TabIndex = 3;
            btOK.Text = "Ok";
            btOK.UseVisualStyleBackColor = true;
            btOK.Click += new EventHandler(btOK_Click);
            // 
            // dgUrzadzenia
            // 
            dgUrzadzenia.AllowUserToAddRows = false;
            dgUrzadzenia.AllowUserToDeleteRows = false;
            dgUrzadzenia.BackgroundColor = Color.White;
            dgUrzadzenia.ColumnHeadersHeight = 35;
            dgUrzadzenia.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgUrzadzenia.Columns.AddRange(new DataGridViewColumn[] { sn, Nazwa });
            dgUrzadzenia.Drzewo = false;
            dgUrzadzenia.EditMode = DataGridViewEditMode.EditOnEnter;
            dgUrzadzenia.Location = new Point(12, 102);
            dgUrzadzenia.LpVisible = true;
            dgUrzadzenia.Name = "dgUrzadzenia";
            dgUrzadzenia.NoColumnForResize = -1;
            dgUrzadzenia.readOnly = false;
            dgUrzadzenia.ReadOnly = true;
            dgUrzadzenia.Size = new Size(415, 159);
            dgUrzadzenia.TabIndex = 4;
            dgUrzadzenia.RowEnter += new DataGridViewCellEventHandler(dgUrzadzenia_RowEnter);
            // 
            // sn
            // 
            sn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            sn.DataPropertyName = "sn";
            sn.HeaderText = "SN";
            sn.Name = "sn";
            sn.ReadOnly = true;
            // 
            // Nazwa
            // 
            Nazwa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Nazwa.DataPropertyName = "nazwa";
            Nazwa.HeaderText = "Nazwa";
            Nazwa.Name = "Nazwa";
            Nazwa.ReadOnly = true;
            // 
            // tbDataProd
            // 
            tbDataProd.Location = new Point(12, 76);
            tbDataProd.Name = "tbDataProd";
            tbDataProd.ReadOnly = true;
            tbDataProd.Size = new Size(84, 20);
            tbDataProd.TabIndex = 5;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(9, 60);
            label2.Name = "label2";
            label2.Size = new Size(76, 13);
            label2.TabIndex = 6;
            label2.Text = "Data produkcji";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(111, 60);
            label3.Name = "label3";
            label3.Size = new Size(73, 13);
            label3.TabIndex = 8;
            label3.Text = "Data instalacji";
            // 
            // tbDataInst
            // 
            tbDataInst.Location = new Point(114, 76);
            tbDataInst.Name = "tbDataInst";
            tbDataInst.ReadOnly = true;
            tbDataInst.Size = new Size(84, 20);
            tbDataInst.TabIndex = 7;
            // 
            // cbGwarancja
            // 
            cbGwarancja.AutoSize = true;
            cbGwarancja.Enabled = false;
            cbGwarancja.Location = new Point(232, 76);
            cbGwarancja.Name = "cbGwarancja";
            cbGwarancja.Size = new Size(75, 17);
            cbGwarancja.TabIndex = 9;
            cbGwarancja.Text = "gwarancja";
            cbGwarancja.UseVisualStyleBackColor = true;
            // 
            // RapCzesci
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(439, 312);
            Controls.Add(cbGwarancja);
            Controls.Add(label3);
            Controls.Add(tbDataInst);
            Controls.Add(label2);
            Controls.Add(tbDataProd);
            Controls.Add(dgUrzadzenia);
            Controls.Add(btOK);
            Controls.Add(tbNazwa);
            Controls.Add(label1);
            Controls.Add(tbSN);
            Name = "RapCzesci";
            Text = "RapCzesci";
            ((ISupportInitialize)dgUrzadzenia).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
