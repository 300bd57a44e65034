/*
 * Lists the rows returned by wyrob.Fill in a grid through a BindingSource, with text filtering,
 * creating, editing and deleting. Selecting a row loads the shared Product object with GetWyrob.
 * In selectMode the form then closes with wybrany set, so the caller can read Product; otherwise
 * NewProductForm edits Product and the list is reloaded. Przeglad_Load runs on Load and binds the
 * data that the button handlers read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using servis.classes;
using servis.controls;

namespace servis
{
    public class Wyroby : servis.controls.myForm
    {
        /// <summary>
        /// When true, choosing a row closes the form instead of opening the editor. wybrany then
        /// tells the caller that a row was picked rather than the form being cancelled.
        /// </summary>
        public bool selectMode=false;
        public bool wybrany = false;
        private DataTable dt;
        private myGrid dgWyroby;
        private myButton btWejdz;
        private myButton btUsun;
        private myButton btNowy;
        private TextBox tbFind;
        private Label label3;
        private myButton btAnuluj;
        private DataGridViewTextBoxColumn nazwa;
        private DataGridViewTextBoxColumn kod_wyr;
        private DataGridViewTextBoxColumn seria;
        private DataGridViewCheckBoxColumn fiskalne;
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn index;
        public classes.wyrob Product = new classes.wyrob();
        private BindingSource bs = new BindingSource();
        private IContainer components = null;

        public Wyroby()
        {
            InitializeComponent();
            dgWyroby.keyEnter = keyEnter;
        }

        private bool keyEnter()
        {
            return false;
        }


        /// <summary>
        /// Any exception lands in the catch and shows the prompt. This includes the case where no
        /// row is selected: the as-cast then yields null and dereferencing its Row throws.
        /// </summary>
        private void btWejdz_Click(object sender, EventArgs e)
        {
            try
            {
                int pid = (int)(bs.Current as DataRowView).Row["pid"];
                Product.GetWyrob(pid);
                if (selectMode)
                {
                    wybrany = true;
                    this.Close();
                }
                else {
                    NewProductForm nw = new NewProductForm(Product);
                    nw.ShowDialog();
                    if (nw.ok)
                    {
                        // The position is saved and restored because assigning a new DataSource
                        // moves the BindingSource back to the first row.
                        int row = this.bs.Position;
                        bs.DataSource = dt = this.Product.Fill();
                        this.bs.Position = row;
                    }
                }
            }
            catch
            {
                MessageBox.Show("Wybierz wyrób");
            }
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            if (bs.Current == null)
            {
                return;
            }
            // Rows with a non-empty index are refused. A DBNull index converts to an empty string,
            // so only such rows, or rows with an empty index, reach the confirmation.
            if ((bs.Current as DataRowView).Row["index"].ToString() != "")
            {
                MessageBox.Show("Wyrób jest z SAP");
                return;
            }
            else if (MessageBox.Show("Na pewno usunąć?", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                int pid = (int)(bs.Current as DataRowView).Row["pid"];
                // The row is removed from the grid before the DELETE runs. A pid of zero or less
                // skips both steps.
                if (pid > 0)
                {
                    bs.RemoveCurrent();
                    MainForm.db.SQLCmd("DELETE FROM wyroby WHERE pid = " + pid);
                }
            }
        }

        private void Przeglad_Load(object sender, EventArgs e)
        {
            bs.DataSource = dt = Product.Fill();
            dgWyroby.DataSource = bs;
        }

        private void btNowy_Click(object sender, EventArgs e)
        {
            NewProductForm nw = new NewProductForm(null);
            nw.ShowDialog();
            if (nw.ok)
            {
                Przeglad_Load(null, null);
                dgWyroby.Refresh();
                bs.Position = bs.Find("pid", Product.pid);
            }
        }

        private void tbFind_TextChanged(object sender, EventArgs e)
        {
            string find = tbFind.Text.Trim();
            if (find == "")
            {
                bs.Filter = "";
            }
            else
            {
                // One to five digits filter only kod_wyr and need no escaping, e.g. "12" gives
                // kod_wyr LIKE '*12*'. Any other text is escaped and matched against nazwa or
                // index.
                if (Regex.IsMatch(find, "^[0-9]{1,5}$"))
                {
                    bs.Filter = "kod_wyr LIKE '*" + find + "*'";
                }
                else
                {
                    string safe = EscapeLike(find);
                    bs.Filter = "nazwa LIKE '*" + safe + "*' OR index LIKE '*" + safe + "*'";
                }
            }
        }

        /// <summary>
        /// Escapes text for a LIKE pattern in a DataColumn filter expression. The characters * % [
        /// ] are wrapped in brackets and single quotes are doubled, e.g. a'b* becomes a''b[*].
        /// </summary>
        internal static string EscapeLike(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private void dgWyroby_DoubleClick(object sender, EventArgs e)
        {
            btWejdz_Click(null, null);
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dgWyroby_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.dgWyroby = new myGrid(this.components);
            this.nazwa = new DataGridViewTextBoxColumn();
            this.kod_wyr = new DataGridViewTextBoxColumn();
            this.seria = new DataGridViewTextBoxColumn();
            this.fiskalne = new DataGridViewCheckBoxColumn();
            this.pid = new DataGridViewTextBoxColumn();
            this.index = new DataGridViewTextBoxColumn();
            this.btWejdz = new myButton(this.components);
            this.btUsun = new myButton(this.components);
            this.btNowy = new myButton(this.components);
            this.tbFind = new TextBox();
            this.label3 = new Label();
            this.btAnuluj = new myButton(this.components);
            ((ISupportInitialize)(this.dgWyroby)).BeginInit();
            this.SuspendLayout();
            // 
            // dgWyroby
            // 
            this.dgWyroby.AllowUserToAddRows = false;
            this.dgWyroby.AllowUserToDeleteRows = false;
            this.dgWyroby.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgWyroby.BackgroundColor = Color.White;
            this.dgWyroby.ColumnHeadersHeight = 35;
            this.dgWyroby.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgWyroby.Columns.AddRange(new DataGridViewColumn[] {
            this.nazwa,
            this.kod_wyr,
            this.seria,
            this.fiskalne,
            this.pid,
            this.index});
            this.dgWyroby.Drzewo = false;
            this.dgWyroby.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgWyroby.Location = new Point(12, 38);
            this.dgWyroby.LpVisible = true;
            this.dgWyroby.Name = "dgWyroby";
            this.dgWyroby.NoColumnForResize = 0;
            this.dgWyroby.readOnly = false;
            this.dgWyroby.ReadOnly = true;
            this.dgWyroby.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgWyroby.Size = new Size(795, 352);
            this.dgWyroby.TabIndex = 2;
            this.dgWyroby.CellContentClick += new DataGridViewCellEventHandler(this.dgWyroby_CellContentClick);
            this.dgWyroby.DoubleClick += new EventHandler(this.dgWyroby_DoubleClick);
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.nazwa.Width = 465;
            // 
            // kod_wyr
            // 
            this.kod_wyr.DataPropertyName = "kod_wyr";
            this.kod_wyr.HeaderText = "Kod wyrobu";
            this.kod_wyr.Name = "kod_wyr";
            this.kod_wyr.ReadOnly = true;
            this.kod_wyr.Width = 60;
            // 
            // seria
            // 
            this.seria.DataPropertyName = "seria";
            this.seria.HeaderText = "MF";
            this.seria.Name = "seria";
            this.seria.ReadOnly = true;
            this.seria.Width = 40;
            // 
            // fiskalne
            // 
            this.fiskalne.DataPropertyName = "fiskalne";
            this.fiskalne.HeaderText = "Fiskal";
            this.fiskalne.Name = "fiskalne";
            this.fiskalne.ReadOnly = true;
            this.fiskalne.Width = 40;
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // index
            // 
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "Indeks SAP";
            this.index.Name = "index";
            this.index.ReadOnly = true;
            this.index.Width = 130;
            // 
            // btWejdz
            // 
            this.btWejdz.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btWejdz.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            this.btWejdz.FlatStyle = FlatStyle.Flat;
            this.btWejdz.Location = new Point(732, 396);
            this.btWejdz.Name = "btWejdz";
            this.btWejdz.Size = new Size(75, 23);
            this.btWejdz.TabIndex = 2;
            this.btWejdz.Text = "Wybierz";
            this.btWejdz.UseVisualStyleBackColor = true;
            this.btWejdz.Wlaczony = true;
            this.btWejdz.Click += new EventHandler(this.btWejdz_Click);
            // 
            // btUsun
            // 
            this.btUsun.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btUsun.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            this.btUsun.FlatStyle = FlatStyle.Flat;
            this.btUsun.Location = new Point(641, 396);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new Size(75, 23);
            this.btUsun.TabIndex = 3;
            this.btUsun.Text = "Usuń";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Wlaczony = true;
            this.btUsun.Click += new EventHandler(this.btUsun_Click);
            // 
            // btNowy
            // 
            this.btNowy.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btNowy.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            this.btNowy.FlatStyle = FlatStyle.Flat;
            this.btNowy.Location = new Point(455, 396);
            this.btNowy.Name = "btNowy";
            this.btNowy.Size = new Size(75, 23);
            this.btNowy.TabIndex = 9;
            this.btNowy.Text = "Nowy";
            this.btNowy.UseVisualStyleBackColor = true;
            this.btNowy.Wlaczony = true;
            this.btNowy.Click += new EventHandler(this.btNowy_Click);
            // 
            // tbFind
            // 
            this.tbFind.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbFind.Location = new Point(64, 12);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new Size(391, 20);
            this.tbFind.TabIndex = 0;
            this.tbFind.TextChanged += new EventHandler(this.tbFind_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 19);
            this.label3.Name = "label3";
            this.label3.Size = new Size(45, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Szukaj: ";
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btAnuluj.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 0);
            this.btAnuluj.FlatStyle = FlatStyle.Flat;
            this.btAnuluj.Location = new Point(548, 396);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new Size(75, 23);
            this.btAnuluj.TabIndex = 12;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new EventHandler(this.btAnuluj_Click);
            // 
            // Wyroby
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(819, 425);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbFind);
            this.Controls.Add(this.btNowy);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btWejdz);
            this.Controls.Add(this.dgWyroby);
            this.MaximizeBox = false;
            this.Name = "Wyroby";
            this.Text = "Wyroby";
            this.Load += new EventHandler(this.Przeglad_Load);
            ((ISupportInitialize)(this.dgWyroby)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
