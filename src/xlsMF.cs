/*
 * A form that looks up everything recorded against one fiscal module number typed into tbMF.
 * Pressing Enter or clicking Ok runs two queries. The first lists devices that hold the module now
 * ('NIE') or held it before replacement ('TAK'). The second lists repair records where the number
 * was the removed or the fitted module. Eksport writes both grids through export and then tries to
 * open servis.xlsx from the working directory. Clicking a repair number opens that record in a new
 * tab.
 */
using servis.classes;
using servis.controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace servis
{
    public class xlsMF : myForm
    {
        private myGrid dgKasy;

        private myGrid dgSerwis;

        private Label label1;

        private TextBox tbMF;

        private Button btEksport;

        private Label label2;

        private Label label3;

        private DataGridViewTextBoxColumn nazwa;

        private DataGridViewTextBoxColumn sn;

        private DataGridViewTextBoxColumn data_produkcji;

        private DataGridViewTextBoxColumn wymieniony;

        private DataGridViewTextBoxColumn id_podz;

        private Button btOk;

        private DataGridViewTextBoxColumn operacja;

        private DataGridViewTextBoxColumn nazwa2;

        private DataGridViewTextBoxColumn sn2;

        private DataGridViewLinkColumn nr;

        private DataGridViewTextBoxColumn data;

        private DataGridViewTextBoxColumn opis;

        private DataGridViewTextBoxColumn pid;

        private IContainer components = null;

        /// <summary>
        /// Setting the selection colours to white on black makes selected rows look the same as
        /// unselected ones in both grids.
        /// </summary>
        public xlsMF()
        {
            this.InitializeComponent();
            this.dgKasy.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 255);
            this.dgKasy.DefaultCellStyle.SelectionForeColor = Color.FromArgb(0, 0, 0);
            this.dgSerwis.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 255);
            this.dgSerwis.DefaultCellStyle.SelectionForeColor = Color.FromArgb(0, 0, 0);
            this.focusedField = this.tbMF;
        }

        /// <summary>
        /// Runs the lookup when Enter is pressed, or when e is null, which is how btOk calls it. An
        /// empty tbMF skips the queries, but the njpg2 connection is still opened and then closed
        /// in finally.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            MainForm.njpg2.OpenDB(Database.GetConnectionStr("nj_pg"));
            try
            {
                if (this.tbMF.Text != "" && (e == null || e.KeyCode == Keys.Return))
                {
                    // Doubling single quotes keeps the value inside the SQL string literal. For
                    // example, AB'1 becomes AB''1.
                    string numer = this.tbMF.Text.Replace("'", "''");
                    // UNION ALL joins the rows for current components (podzespoly) with those for
                    // replaced ones (podzespoly_mod). The aliases must match the DataPropertyName
                    // of the dgKasy columns.
                    this.dgKasy.DataSource = MainForm.njpg2.GetDTFromDB(string.Format("SELECT wyroby.nazwa_wyr AS nazwa, trim(both ' ' from urzadzenia.nr_urz) AS sn, urzadzenia.data_prod AS data_produkcji, 'NIE' AS wymieniony, podzespoly.id_podz AS id_podz FROM podzespoly INNER JOIN urzadzenia ON urzadzenia.id_urz = podzespoly.id_urz INNER JOIN wyroby ON wyroby.kod_wyr = urzadzenia.kod_wyr WHERE podzespoly.nr_podz = '{0}' UNION ALL SELECT wyroby.nazwa_wyr AS nazwa, urzadzenia.nr_urz AS sn, urzadzenia.data_prod AS data_produkcji, 'TAK' AS wymieniony, podzespoly_mod.id_podz_mod AS id_podz  FROM podzespoly_mod INNER JOIN urzadzenia ON urzadzenia.id_urz = podzespoly_mod.id_urz INNER JOIN wyroby ON wyroby.kod_wyr = urzadzenia.kod_wyr WHERE podzespoly_mod.nr_podz = '{0}' ORDER BY id_podz", numer));
                    // This query goes through MainForm.db, which this method neither opens nor
                    // closes. The nr alias joins the record number and the service code with '/'.
                    // The pid alias feeds the hidden column used by dgSerwis_CellClick.
                    this.dgSerwis.DataSource = MainForm.db.GetDTFromDB(string.Format("SELECT opis_naprawy1 AS opis_naprawy, pr_poz.nazwa, pr_poz.sn, (pr.nr || '/' || serwisy.skrot) AS nr, pr.data, wymiany.nazwa AS mf, pr.pid AS pid FROM pr_naprawy INNER JOIN pr_poz ON pr_poz.id = pr_naprawy.pid_pr_poz INNER JOIN pr ON pr.id = pr_poz.id_dok INNER JOIN serwisy ON serwisy.pid = pr.id_serwisu INNER JOIN wymiany ON wymiany.pid = pr_naprawy.pid_wymiany WHERE pr_naprawy.nr_modulu = '{0}' OR pr_naprawy.nr_nowy_modulu = '{0}' ORDER BY pr_poz.pid", numer));
                }
            }
            finally
            {
                MainForm.njpg2.CloseConnectionDB();
            }
        }

        /// <summary>
        /// Exports the Kasy grid and then the Sewis grid. A false result from either stops without
        /// a message. An exception shows a failure message. The file is opened only when both
        /// exports succeed.
        /// </summary>
        private void btEksport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                export export = new export();
                if (!export.makeExcelFile(this.dgKasy, "Kasy"))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                else if (!export.makeExcelFile(this.dgSerwis, "Sewis", false))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            catch
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Eksport zakończył się niepowodzeniem");
                return;
            }
            try
            {
                // Process.Start opens the file with whatever application the system associates
                // with it.
                System.Diagnostics.Process.Start(Directory.GetCurrentDirectory() + "\\servis.xlsx");
            }
            catch
            {
                MessageBox.Show("Wystąpił błąd podczas otwierania pliku");
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            this.textBox1_KeyDown(null, null);
        }

        /// <summary>
        /// Column index 3 is the nr link column, following the order given in Columns.AddRange.
        /// RowIndex -1 is the header row and is skipped. The hidden pid value must be an int for
        /// the cast to succeed, and the nr text becomes the tab title.
        /// </summary>
        private void dgSerwis_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                classes.system.NewTab(new PR((int)this.dgSerwis.Rows[e.RowIndex].Cells["pid"].Value), this.dgSerwis.Rows[e.RowIndex].Cells["nr"].Value.ToString(), MainForm.Instance.tcMain.SelectedTab);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each column's DataPropertyName binds it to a query alias. opis shows the mf alias and
        /// operacja shows opis_naprawy.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle rowsDefaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            this.dgKasy = new myGrid(this.components);
            this.nazwa = new DataGridViewTextBoxColumn();
            this.sn = new DataGridViewTextBoxColumn();
            this.data_produkcji = new DataGridViewTextBoxColumn();
            this.wymieniony = new DataGridViewTextBoxColumn();
            this.id_podz = new DataGridViewTextBoxColumn();
            this.dgSerwis = new myGrid(this.components);
            this.label1 = new Label();
            this.tbMF = new TextBox();
            this.btEksport = new Button();
            this.label2 = new Label();
            this.label3 = new Label();
            this.btOk = new Button();
            this.operacja = new DataGridViewTextBoxColumn();
            this.nazwa2 = new DataGridViewTextBoxColumn();
            this.sn2 = new DataGridViewTextBoxColumn();
            this.nr = new DataGridViewLinkColumn();
            this.data = new DataGridViewTextBoxColumn();
            this.opis = new DataGridViewTextBoxColumn();
            this.pid = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgKasy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSerwis)).BeginInit();
            base.SuspendLayout();
            this.dgKasy.AllowUserToAddRows = false;
            this.dgKasy.AllowUserToDeleteRows = false;
            this.dgKasy.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.dgKasy.BackgroundColor = Color.White;
            this.dgKasy.ColumnHeadersHeight = 35;
            this.dgKasy.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgKasy.Columns.AddRange(new DataGridViewColumn[]
            {
                this.nazwa,
                this.sn,
                this.data_produkcji,
                this.wymieniony,
                this.id_podz
            });
            this.dgKasy.Drzewo = false;
            this.dgKasy.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgKasy.Location = new Point(12, 66);
            this.dgKasy.LpVisible = true;
            this.dgKasy.MultiSelect = false;
            this.dgKasy.Name = "dgKasy";
            this.dgKasy.NoColumnForResize = 0;
            this.dgKasy.readOnly = false;
            dataGridViewCellStyle.SelectionBackColor = Color.White;
            dataGridViewCellStyle.SelectionForeColor = Color.Black;
            this.dgKasy.RowsDefaultCellStyle = dataGridViewCellStyle;
            this.dgKasy.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgKasy.Size = new Size(641, 100);
            this.dgKasy.TabIndex = 1;
            this.dgKasy.WspomagajPustePozycje = false;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.nazwa.Width = 331;
            this.sn.DataPropertyName = "sn";
            this.sn.HeaderText = "Numer fabryczny";
            this.sn.Name = "sn";
            this.sn.ReadOnly = true;
            this.data_produkcji.DataPropertyName = "data_produkcji";
            this.data_produkcji.HeaderText = "Data produkcji";
            this.data_produkcji.Name = "data_produkcji";
            this.data_produkcji.ReadOnly = true;
            this.wymieniony.DataPropertyName = "wymieniony";
            this.wymieniony.HeaderText = "Zużyty";
            this.wymieniony.Name = "wymieniony";
            this.wymieniony.ReadOnly = true;
            this.wymieniony.Width = 50;
            this.id_podz.DataPropertyName = "id_podz";
            this.id_podz.HeaderText = "id_podz";
            this.id_podz.Name = "id_podz";
            this.id_podz.Visible = false;
            this.dgSerwis.AllowUserToAddRows = false;
            this.dgSerwis.AllowUserToDeleteRows = false;
            this.dgSerwis.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.dgSerwis.BackgroundColor = Color.White;
            this.dgSerwis.ColumnHeadersHeight = 35;
            this.dgSerwis.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgSerwis.Columns.AddRange(new DataGridViewColumn[]
            {
                this.operacja,
                this.nazwa2,
                this.sn2,
                this.nr,
                this.data,
                this.opis,
                this.pid
            });
            this.dgSerwis.Drzewo = false;
            this.dgSerwis.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgSerwis.Location = new Point(12, 196);
            this.dgSerwis.LpVisible = true;
            this.dgSerwis.Name = "dgSerwis";
            this.dgSerwis.NoColumnForResize = 1;
            this.dgSerwis.readOnly = false;
            rowsDefaultCellStyle.SelectionBackColor = Color.White;
            rowsDefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgSerwis.RowsDefaultCellStyle = rowsDefaultCellStyle;
            this.dgSerwis.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgSerwis.Size = new Size(641, 192);
            this.dgSerwis.TabIndex = 2;
            this.dgSerwis.WspomagajPustePozycje = false;
            this.dgSerwis.CellClick += new DataGridViewCellEventHandler(this.dgSerwis_CellClick);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(76, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Moduł fiskalny";
            this.tbMF.Location = new Point(94, 24);
            this.tbMF.Name = "tbMF";
            this.tbMF.Size = new Size(131, 20);
            this.tbMF.TabIndex = 0;
            this.tbMF.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
            this.btEksport.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.btEksport.FlatStyle = FlatStyle.Flat;
            this.btEksport.Location = new Point(12, 394);
            this.btEksport.Name = "btEksport";
            this.btEksport.Size = new Size(75, 23);
            this.btEksport.TabIndex = 3;
            this.btEksport.Text = "Eksport";
            this.btEksport.UseVisualStyleBackColor = true;
            this.btEksport.Click += new EventHandler(this.btEksport_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(99, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Urządzenia fiskalne";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(9, 180);
            this.label3.Name = "label3";
            this.label3.Size = new Size(38, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Serwis";
            this.btOk.FlatStyle = FlatStyle.Flat;
            this.btOk.Location = new Point(231, 22);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 6;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.operacja.DataPropertyName = "opis_naprawy";
            this.operacja.HeaderText = "Operacja";
            this.operacja.Name = "operacja";
            this.operacja.ReadOnly = true;
            this.operacja.Width = 200;
            this.nazwa2.DataPropertyName = "nazwa";
            this.nazwa2.HeaderText = "Nazwa ";
            this.nazwa2.Name = "nazwa2";
            this.nazwa2.ReadOnly = true;
            this.sn2.DataPropertyName = "sn";
            this.sn2.HeaderText = "Numer wyrobu";
            this.sn2.Name = "sn2";
            this.sn2.ReadOnly = true;
            this.nr.DataPropertyName = "nr";
            this.nr.HeaderText = "Nr PR";
            this.nr.Name = "nr";
            this.nr.ReadOnly = true;
            this.nr.Resizable = DataGridViewTriState.True;
            this.nr.SortMode = DataGridViewColumnSortMode.Automatic;
            this.data.DataPropertyName = "data";
            this.data.HeaderText = "Data PR";
            this.data.Name = "data";
            this.data.ReadOnly = true;
            this.opis.DataPropertyName = "mf";
            this.opis.HeaderText = "Opis";
            this.opis.Name = "opis";
            this.opis.ReadOnly = true;
            this.opis.Width = 200;
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(665, 425);
            base.Controls.Add(this.btOk);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.btEksport);
            base.Controls.Add(this.tbMF);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.dgSerwis);
            base.Controls.Add(this.dgKasy);
            base.Name = "xlsMF";
            this.Text = "xlsMF";
            ((System.ComponentModel.ISupportInitialize)(this.dgKasy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSerwis)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
