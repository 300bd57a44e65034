/*
 * Lists wz_poz positions with id_uwagi = 2 that are not yet marked returned, dated within the
 * dt1–dt2 range and older than the allowed delay typed into tbIlosc. The user can tick the
 * returned and reminder flags, pick a reminder date and choose its author, then write every row
 * back. The Load handler builds the author combo source and the grid query. Saving and refreshing
 * both call it again, so the grid always re-reads the database. Entering a row copies its hidden
 * client columns into the read-only text boxes, and a DateTimePicker laid over a clicked
 * data_monitu cell writes its text into that cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using servis.controls;
using servis.classes;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Net.Mail;
using Npgsql;

namespace servis
{
    public class RapZwrotow : myForm
    {
        public RapZwrotow()
        {
            InitializeComponent();
            // The default range runs from the first of January of the current year through today.
            dt1.Value = new DateTime(DateTime.Today.Year, 1, 1);
            dt2.Value = DateTime.Today;
        }

        /// <summary>
        /// Only one picker exists at a time: each click on data_monitu removes and disposes the
        /// previous one before creating another.
        /// </summary>
        private DateTimePicker dtp;

        private void RapZwrotow_Load(object sender, EventArgs e)
        {
            string tmp_data;
            DateTime data = DateTime.Today;

            // Cutoff is today minus tbIlosc days; with the default 30, only positions dated more
            // than 30 days before today pass the data < cutoff filter.
            data = data.AddDays(-1 * tbIlosc.ToInt());
            tmp_data = data.ToString("yyyy-MM-dd");

            id_autora_monitu.ValueMember = "pid";
            id_autora_monitu.DisplayMember = "nazwisko";
            // The UNION adds a pid 0 row with an empty name, so rows whose id_autora_monitu is 0
            // still match a combo item.
            id_autora_monitu.DataSource = MainForm.db.GetDTFromDB("SELECT 0 AS pid, '' AS nazwisko UNION SELECT pid, nazwisko FROM uzytkownicy ORDER BY nazwisko");
            (id_autora_monitu.DataSource as DataTable).TableName = "no1";
            // The combo source table was just named no1, and the same name is registered in the
            // grid's cbList.
            dgWZ.cbList.Add("no1");
            // Both range bounds are inclusive, and dates go in as yyyy-MM-dd literals. nr is
            // zero-padded to five digits plus '/' plus skrot, so 42 shows as 00042/ followed by
            // skrot. Newest positions come first.
            dgWZ.DataSource = MainForm.db.GetDTFromDB("SELECT (LPAD(nr::text, 5,'0') || '/' || skrot) AS nr, data, sn, wz_poz.nazwa, index, klienci.nazwa " +
                "AS klient, zwrocono, monit, data_monitu, id_autora_monitu, ulica, klienci.kod, klienci.miasto, klienci.nip, kunnr, wz_poz.pid " +
                "FROM wz_poz " +
                "INNER JOIN wz ON wz.id = wz_poz.id_dok INNER JOIN serwisy ON wz.id_serwisu = serwisy.id INNER JOIN klienci ON klienci.id = wz.id_platnika " +
                "WHERE wz_poz.id_uwagi = 2 AND data >= '" + dt1.Value.ToString("yyyy-MM-dd") + "' AND data <= '" + dt2.Value.ToString("yyyy-MM-dd") +
                "' AND zwrocono = 0 AND data < '" + tmp_data + "' ORDER BY wz_poz.id DESC");
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            // Answering No keeps the form open; closing discards unsaved grid edits.
            if (MessageBox.Show("Czy na pewno rezygnujesz z wprowadzonych tu zmian?", "", MessageBoxButtons.YesNo) == DialogResult.No) return;
            Close();
        }


        /// <summary>
        /// Issues one UPDATE per grid row, changed or not, inside one transaction. Check box cells
        /// carry "0"/"1" from the columns' FalseValue/TrueValue. An empty data_monitu becomes NULL;
        /// otherwise the cell text is parsed with Convert.ToDateTime.
        /// </summary>
        private void Zapisz() 
        {
            MainForm.db.BeginTransaction();
            foreach (DataGridViewRow w in dgWZ.Rows)
            {
                MainForm.db.SQLCmd("UPDATE wz_poz SET zwrocono = " + w.Cells["zwrocono"].Value + ", monit = " + w.Cells["monit"].Value + ", data_monitu = "
                    + (w.Cells["data_monitu"].Value.ToString() == "" ? "NULL" : ("'" + Convert.ToDateTime(w.Cells["data_monitu"].Value).ToString("yyyy-MM-dd") + "'")) + ", id_autora_monitu = "
                    + w.Cells["id_autora_monitu"].Value + " WHERE pid = " + w.Cells["pid"].Value);
            }
            MainForm.db.EndTransaction();
            // Reloading drops rows now marked zwrocono = 1 from the list.
            RapZwrotow_Load(null, null);
        }

        private void btOdswiez_Click(object sender, EventArgs e)
        {
            RapZwrotow_Load(null, null);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            Zapisz();
        }

        private void dgWZ_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCellCollection cl = dgWZ.Rows[e.RowIndex].Cells;
            tbKod.Text = cl["kod"].Value.ToString();
            tbMiasto.Text = cl["miasto"].Value.ToString();
            tbNazwa.Text = cl["klient"].Value.ToString();
            tbNIP.Text = cl["nip"].Value.ToString();
            tbSapNr.Text = cl["kunnr"].Value.ToString();
            tbUlica.Text = cl["ulica"].Value.ToString();
        }

        /// <summary>
        /// data_monitu is read-only in the grid, so this overlay picker is its only editor; header
        /// clicks (row -1) are ignored.
        /// </summary>
        private void dgWZ_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // data monitu
            if (e.RowIndex > -1 && dgWZ.Columns[e.ColumnIndex].Name == "data_monitu")
            {
                if (dtp != null)
                {
                    dgWZ.Controls.Remove(dtp);
                    dtp.Dispose();
                }
                dtp = new DateTimePicker();
                dgWZ.Controls.Add(dtp);
                dtp.Format = DateTimePickerFormat.Short;
                // Passing true clips the rectangle to the visible part of the cell, so the picker
                // covers just what is shown.
                Rectangle oRectangle = dgWZ.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                dtp.Size = new Size(oRectangle.Width, oRectangle.Height);
                dtp.Location = new Point(oRectangle.X, oRectangle.Y);
                dtp.CloseUp += dtp_CloseUp;
                dtp.TextChanged += new EventHandler(dtp_OnTextChange);
                // Mono's DateTimePicker raises no TextChanged when a date is picked
                dtp.ValueChanged += new EventHandler(dtp_OnTextChange);
                dtp.Visible = true;
                dtp.Text = "";
            }
        }

        private void dtp_OnTextChange(object sender, EventArgs e)
        {
            // Relies on the clicked cell being the current cell; the Short-format text is later
            // parsed in Zapisz.
            dgWZ.CurrentCell.Value = dtp.Text.ToString();
        }

        //Hide when close up user selected point
        private void dtp_CloseUp(Object sender, EventArgs e)
        {
            // Hiding keeps the picker alive; it is disposed on the next data_monitu click.
            dtp.Visible = false;
        }

        private void btExcel_Click(object sender, EventArgs e)
        {
            export o = new export();
            o.makeExcelFile(dgWZ, "zwroty");
            try
            {
                // Opens servis.xlsx from the current working directory; any failure to launch it
                // only shows a message.
                System.Diagnostics.Process.Start(Directory.GetCurrentDirectory() + "\\servis.xlsx");
            }
            catch
            {
                MessageBox.Show("Wystąpił błąd podczas otwierania pliku");
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// data_monitu is set read-only here, the check box columns map to "1"/"0", and tbIlosc
        /// accepts digits only and starts at 30.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.dt1 = new DateTimePicker();
            this.label1 = new Label();
            this.label2 = new Label();
            this.dt2 = new DateTimePicker();
            this.dgWZ = new myGrid(this.components);
            this.nr = new DataGridViewTextBoxColumn();
            this.data = new DataGridViewTextBoxColumn();
            this.sn = new DataGridViewTextBoxColumn();
            this.nazwa = new DataGridViewTextBoxColumn();
            this.index = new DataGridViewTextBoxColumn();
            this.klient = new DataGridViewTextBoxColumn();
            this.zwrocono = new DataGridViewCheckBoxColumn();
            this.monit = new DataGridViewCheckBoxColumn();
            this.data_monitu = new DataGridViewTextBoxColumn();
            this.id_autora_monitu = new DataGridViewComboBoxColumn();
            this.pid = new DataGridViewTextBoxColumn();
            this.ulica = new DataGridViewTextBoxColumn();
            this.nip = new DataGridViewTextBoxColumn();
            this.kod = new DataGridViewTextBoxColumn();
            this.miasto = new DataGridViewTextBoxColumn();
            this.kunnr = new DataGridViewTextBoxColumn();
            this.btOk = new Button();
            this.btAnuluj = new Button();
            this.tbIlosc = new myTextBox();
            this.label3 = new Label();
            this.btOdswiez = new Button();
            this.label4 = new Label();
            this.tbNazwa = new TextBox();
            this.tbUlica = new TextBox();
            this.label5 = new Label();
            this.tbNIP = new TextBox();
            this.label6 = new Label();
            this.tbMiasto = new TextBox();
            this.label7 = new Label();
            this.tbKod = new TextBox();
            this.label8 = new Label();
            this.tbSapNr = new TextBox();
            this.label9 = new Label();
            this.btExcel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgWZ)).BeginInit();
            this.SuspendLayout();
            // 
            // dt1
            // 
            this.dt1.Location = new Point(12, 28);
            this.dt1.Name = "dt1";
            this.dt1.Size = new Size(121, 20);
            this.dt1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(24, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Od:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(159, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(24, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Do:";
            // 
            // dt2
            // 
            this.dt2.Location = new Point(162, 28);
            this.dt2.Name = "dt2";
            this.dt2.Size = new Size(127, 20);
            this.dt2.TabIndex = 2;
            // 
            // dgWZ
            // 
            this.dgWZ.AllowUserToAddRows = false;
            this.dgWZ.AllowUserToDeleteRows = false;
            this.dgWZ.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgWZ.BackgroundColor = Color.White;
            this.dgWZ.ColumnHeadersHeight = 35;
            this.dgWZ.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgWZ.Columns.AddRange(new DataGridViewColumn[] {
            this.nr,
            this.data,
            this.sn,
            this.nazwa,
            this.index,
            this.klient,
            this.zwrocono,
            this.monit,
            this.data_monitu,
            this.id_autora_monitu,
            this.pid,
            this.ulica,
            this.nip,
            this.kod,
            this.miasto,
            this.kunnr});
            this.dgWZ.Drzewo = false;
            this.dgWZ.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgWZ.Location = new Point(12, 146);
            this.dgWZ.LpVisible = true;
            this.dgWZ.Name = "dgWZ";
            this.dgWZ.NoColumnForResize = -1;
            this.dgWZ.readOnly = false;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            this.dgWZ.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgWZ.Size = new Size(975, 210);
            this.dgWZ.TabIndex = 4;
            this.dgWZ.WspomagajPustePozycje = true;
            this.dgWZ.CellClick += new DataGridViewCellEventHandler(this.dgWZ_CellClick);
            this.dgWZ.RowEnter += new DataGridViewCellEventHandler(this.dgWZ_RowEnter);
            // 
            // nr
            // 
            this.nr.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.nr.DataPropertyName = "nr";
            this.nr.HeaderText = "Nr WZ";
            this.nr.Name = "nr";
            this.nr.ReadOnly = true;
            this.nr.Width = 80;
            // 
            // data
            // 
            this.data.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.data.DataPropertyName = "data";
            this.data.HeaderText = "Data WZ";
            this.data.Name = "data";
            this.data.ReadOnly = true;
            this.data.Width = 80;
            // 
            // sn
            // 
            this.sn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.sn.DataPropertyName = "sn";
            this.sn.HeaderText = "SN";
            this.sn.Name = "sn";
            this.sn.ReadOnly = true;
            this.sn.Width = 80;
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            // 
            // index
            // 
            this.index.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "Indeks";
            this.index.Name = "index";
            this.index.ReadOnly = true;
            this.index.Width = 120;
            // 
            // klient
            // 
            this.klient.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.klient.DataPropertyName = "klient";
            this.klient.HeaderText = "Klient";
            this.klient.Name = "klient";
            this.klient.ReadOnly = true;
            // 
            // zwrocono
            // 
            this.zwrocono.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.zwrocono.DataPropertyName = "zwrocono";
            this.zwrocono.FalseValue = "0";
            this.zwrocono.HeaderText = "Zwrócono";
            this.zwrocono.Name = "zwrocono";
            this.zwrocono.Resizable = DataGridViewTriState.True;
            this.zwrocono.SortMode = DataGridViewColumnSortMode.Automatic;
            this.zwrocono.TrueValue = "1";
            this.zwrocono.Width = 60;
            // 
            // monit
            // 
            this.monit.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.monit.DataPropertyName = "monit";
            this.monit.FalseValue = "0";
            this.monit.HeaderText = "Monit";
            this.monit.Name = "monit";
            this.monit.TrueValue = "1";
            this.monit.Width = 40;
            // 
            // data_monitu
            // 
            this.data_monitu.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.data_monitu.DataPropertyName = "data_monitu";
            this.data_monitu.HeaderText = "Data monitu";
            this.data_monitu.Name = "data_monitu";
            this.data_monitu.ReadOnly = true;
            // 
            // id_autora_monitu
            // 
            this.id_autora_monitu.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.id_autora_monitu.DataPropertyName = "id_autora_monitu";
            this.id_autora_monitu.FlatStyle = FlatStyle.Flat;
            this.id_autora_monitu.HeaderText = "Autor monitu";
            this.id_autora_monitu.Name = "id_autora_monitu";
            this.id_autora_monitu.Resizable = DataGridViewTriState.True;
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // ulica
            // 
            this.ulica.DataPropertyName = "ulica";
            this.ulica.HeaderText = "ulica";
            this.ulica.Name = "ulica";
            this.ulica.Visible = false;
            // 
            // nip
            // 
            this.nip.DataPropertyName = "nip";
            this.nip.HeaderText = "nip";
            this.nip.Name = "nip";
            this.nip.Visible = false;
            // 
            // kod
            // 
            this.kod.DataPropertyName = "kod";
            this.kod.HeaderText = "kod";
            this.kod.Name = "kod";
            this.kod.Visible = false;
            // 
            // miasto
            // 
            this.miasto.DataPropertyName = "miasto";
            this.miasto.HeaderText = "miasto";
            this.miasto.Name = "miasto";
            this.miasto.Visible = false;
            // 
            // kunnr
            // 
            this.kunnr.DataPropertyName = "kunnr";
            this.kunnr.HeaderText = "kunnr";
            this.kunnr.Name = "kunnr";
            this.kunnr.Visible = false;
            // 
            // btOk
            // 
            this.btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOk.FlatStyle = FlatStyle.Flat;
            this.btOk.Location = new Point(912, 362);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 5;
            this.btOk.Text = "Zapisz";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new EventHandler(this.btOk_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btAnuluj.FlatStyle = FlatStyle.Flat;
            this.btAnuluj.Location = new Point(831, 362);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new Size(75, 23);
            this.btAnuluj.TabIndex = 6;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new EventHandler(this.btAnuluj_Click);
            // 
            // tbIlosc
            // 
            this.tbIlosc.Location = new Point(329, 28);
            this.tbIlosc.myAfterComma = 0;
            this.tbIlosc.myCommaAllowed = false;
            this.tbIlosc.myEnterNotAllowed = false;
            this.tbIlosc.myIpFormat = false;
            this.tbIlosc.myLeftZeroAllowed = false;
            this.tbIlosc.myNegativeAllowed = false;
            this.tbIlosc.myOnlyDigit = true;
            this.tbIlosc.myToolTipLabel = null;
            this.tbIlosc.myToolTipText = null;
            this.tbIlosc.myUpper = false;
            this.tbIlosc.Name = "tbIlosc";
            this.tbIlosc.Size = new Size(109, 20);
            this.tbIlosc.sizeable = false;
            this.tbIlosc.TabIndex = 7;
            this.tbIlosc.Text = "30";
            this.tbIlosc.TextAlign = HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(326, 12);
            this.label3.Name = "label3";
            this.label3.Size = new Size(114, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Dozwolone opóźnienie";
            // 
            // btOdswiez
            // 
            this.btOdswiez.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOdswiez.FlatStyle = FlatStyle.Flat;
            this.btOdswiez.Location = new Point(750, 362);
            this.btOdswiez.Name = "btOdswiez";
            this.btOdswiez.Size = new Size(75, 23);
            this.btOdswiez.TabIndex = 9;
            this.btOdswiez.Text = "Odśwież";
            this.btOdswiez.UseVisualStyleBackColor = true;
            this.btOdswiez.Click += new EventHandler(this.btOdswiez_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 64);
            this.label4.Name = "label4";
            this.label4.Size = new Size(64, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Nazwa firmy";
            // 
            // tbNazwa
            // 
            this.tbNazwa.Location = new Point(12, 80);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.ReadOnly = true;
            this.tbNazwa.Size = new Size(426, 20);
            this.tbNazwa.TabIndex = 11;
            // 
            // tbUlica
            // 
            this.tbUlica.Location = new Point(12, 120);
            this.tbUlica.Name = "tbUlica";
            this.tbUlica.ReadOnly = true;
            this.tbUlica.Size = new Size(426, 20);
            this.tbUlica.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(9, 104);
            this.label5.Name = "label5";
            this.label5.Size = new Size(31, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Ulica";
            // 
            // tbNIP
            // 
            this.tbNIP.Location = new Point(444, 80);
            this.tbNIP.Name = "tbNIP";
            this.tbNIP.ReadOnly = true;
            this.tbNIP.Size = new Size(155, 20);
            this.tbNIP.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(441, 64);
            this.label6.Name = "label6";
            this.label6.Size = new Size(25, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "NIP";
            // 
            // tbMiasto
            // 
            this.tbMiasto.Location = new Point(498, 120);
            this.tbMiasto.Name = "tbMiasto";
            this.tbMiasto.ReadOnly = true;
            this.tbMiasto.Size = new Size(101, 20);
            this.tbMiasto.TabIndex = 17;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(495, 103);
            this.label7.Name = "label7";
            this.label7.Size = new Size(38, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Miasto";
            // 
            // tbKod
            // 
            this.tbKod.Location = new Point(444, 120);
            this.tbKod.Name = "tbKod";
            this.tbKod.ReadOnly = true;
            this.tbKod.Size = new Size(48, 20);
            this.tbKod.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(441, 103);
            this.label8.Name = "label8";
            this.label8.Size = new Size(26, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Kod";
            // 
            // tbSapNr
            // 
            this.tbSapNr.Location = new Point(605, 80);
            this.tbSapNr.Name = "tbSapNr";
            this.tbSapNr.ReadOnly = true;
            this.tbSapNr.Size = new Size(100, 20);
            this.tbSapNr.TabIndex = 21;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(602, 64);
            this.label9.Name = "label9";
            this.label9.Size = new Size(40, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "SAP nr";
            // 
            // btExcel
            // 
            this.btExcel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btExcel.FlatStyle = FlatStyle.Flat;
            this.btExcel.Location = new Point(669, 362);
            this.btExcel.Name = "btExcel";
            this.btExcel.Size = new Size(75, 23);
            this.btExcel.TabIndex = 22;
            this.btExcel.Text = "Eksport";
            this.btExcel.UseVisualStyleBackColor = true;
            this.btExcel.Click += new EventHandler(this.btExcel_Click);
            // 
            // RapZwrotow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(999, 397);
            this.Controls.Add(this.btExcel);
            this.Controls.Add(this.tbSapNr);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tbKod);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbMiasto);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbNIP);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbUlica);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btOdswiez);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbIlosc);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.dgWZ);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dt2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dt1);
            this.Name = "RapZwrotow";
            this.Text = "RapZwrotow";
            this.Load += new EventHandler(this.RapZwrotow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgWZ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DateTimePicker dt1;
        private Label label1;
        private Label label2;
        private DateTimePicker dt2;
        private myGrid dgWZ;
        private Button btOk;
        private Button btAnuluj;
        private myTextBox tbIlosc;
        private Label label3;
        private Button btOdswiez;
        private Label label4;
        private TextBox tbNazwa;
        private TextBox tbUlica;
        private Label label5;
        private TextBox tbNIP;
        private Label label6;
        private TextBox tbMiasto;
        private Label label7;
        private TextBox tbKod;
        private Label label8;
        private TextBox tbSapNr;
        private Label label9;
        private DataGridViewTextBoxColumn nr;
        private DataGridViewTextBoxColumn data;
        private DataGridViewTextBoxColumn sn;
        private DataGridViewTextBoxColumn nazwa;
        private DataGridViewTextBoxColumn index;
        private DataGridViewTextBoxColumn klient;
        private DataGridViewCheckBoxColumn zwrocono;
        private DataGridViewCheckBoxColumn monit;
        private DataGridViewTextBoxColumn data_monitu;
        private DataGridViewComboBoxColumn id_autora_monitu;
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn ulica;
        private DataGridViewTextBoxColumn nip;
        private DataGridViewTextBoxColumn kod;
        private DataGridViewTextBoxColumn miasto;
        private DataGridViewTextBoxColumn kunnr;
        private Button btExcel;
    }
}
