/*
 * Edits or creates one row of the serwisy table. A positive pid loads that row into the fields on
 * Load and makes Save issue an UPDATE; otherwise Save issues an INSERT. Text values are
 * quote-escaped by Sql and joined into the SQL strings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace servis
{
    public class Oddzial : servis.controls.myForm
    {
        /// <summary>
        /// Zero or less means a new record.
        /// </summary>
        int pid;

        private Label label1;
        private TextBox tbNazwa;
        private TextBox tbSkrot;
        private Label label2;
        private Label label3;
        private TextBox tbKod;
        private Label label4;
        private TextBox tbTel;
        private Label label5;
        private TextBox tbMiasto;
        private Label label6;
        private TextBox tbMail;
        private Label label7;
        private TextBox tbAdres;
        private Label label8;
        private TextBox tbNIP;
        private Label lb8;
        private CheckBox cbDealer;
        private servis.controls.myButton btZapisz;
        private servis.controls.myButton btAnuluj;
        private servis.controls.myTextBox tbID;
        private IContainer components = null;

        public Oddzial(int pid)
        {
            this.pid = pid;
            InitializeComponent();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Oddzial_Load(object sender, EventArgs e)
        {
            if (pid > 0)
            {
                // Rows[0] requires the pid to exist; an empty result throws here.
                DataRow r = MainForm.db.GetDTFromDB("SELECT * FROM serwisy WHERE pid = " + pid).Rows[0];
                tbNazwa.Text = r["nazwa"].ToString();
                tbID.Text = r["id"].ToString();
                tbSkrot.Text = r["skrot"].ToString();
                tbKod.Text = r["kod"].ToString();
                tbMiasto.Text = r["miasto"].ToString();
                tbAdres.Text = r["adres"].ToString();
                tbTel.Text = r["tel"].ToString();
                tbNIP.Text = r["nip"].ToString();
                tbMail.Text = r["mail"].ToString();
                // The dealer column must hold an int; 1 means checked, any other value unchecked.
                cbDealer.Checked = (int)r["dealer"] == 1;
            }
        }

        /// <summary>
        /// Doubles single quotes so text fits inside a quoted SQL literal, for example "O'Brien"
        /// becomes "O''Brien"; null gives an empty string.
        /// </summary>
        static string Sql(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // ID and Skrót are the only required fields; the others may be empty.
            if (tbID.Text == "" || tbSkrot.Text == "")
            {
                MessageBox.Show("Uzupełnij pola ID, Skrót");
                return;
            }
            // Dealer is written as 1 or 0. The INSERT branch fills the pid column with the ID
            // text, so a new record's pid equals its ID.
            if (pid > 0)
                MainForm.db.SQLCmd("UPDATE serwisy SET nazwa = '" + Sql(tbNazwa.Text) + "', skrot = '" + Sql(tbSkrot.Text) + "', id = '" + Sql(tbID.Text) + 
                "',kod = '" + Sql(tbKod.Text) + "', miasto = '" + Sql(tbMiasto.Text) + "', adres = '" + Sql(tbAdres.Text) + "', tel = '" + Sql(tbTel.Text) + "',mail = '" + Sql(tbMail.Text) + 
                "',nip = '" + Sql(tbNIP.Text) + "', dealer = " + (cbDealer.Checked ? "1" : "0") + " WHERE pid = " + pid);
            else
                MainForm.db.SQLCmd("INSERT INTO serwisy (nazwa, skrot, id, kod, miasto, adres, tel, mail,nip,dealer, pid) VALUES ('" + Sql(tbNazwa.Text) + "','" + Sql(tbSkrot.Text) + "','" + Sql(tbID.Text) + "','" + Sql(tbKod.Text) + "','" + Sql(tbMiasto.Text) + "','" + Sql(tbAdres.Text) + "','" + Sql(tbTel.Text) + "','" + Sql(tbMail.Text) + "','" + Sql(tbNIP.Text) + "'," + (cbDealer.Checked ? "1" : "0") + ",'" + Sql(tbID.Text) + "')");

            // The form closes after either statement.
            this.Close();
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
            this.label1 = new Label();
            this.tbNazwa = new TextBox();
            this.tbSkrot = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.tbKod = new TextBox();
            this.label4 = new Label();
            this.tbTel = new TextBox();
            this.label5 = new Label();
            this.tbMiasto = new TextBox();
            this.label6 = new Label();
            this.tbMail = new TextBox();
            this.label7 = new Label();
            this.tbAdres = new TextBox();
            this.label8 = new Label();
            this.tbNIP = new TextBox();
            this.lb8 = new Label();
            this.cbDealer = new CheckBox();
            this.btZapisz = new servis.controls.myButton();
            this.btAnuluj = new servis.controls.myButton();
            this.tbID = new servis.controls.myTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 44);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nazwa";
            // 
            // tbNazwa
            // 
            this.tbNazwa.Location = new Point(89, 40);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new Size(140, 20);
            this.tbNazwa.TabIndex = 1;
            // 
            // tbSkrot
            // 
            this.tbSkrot.Location = new Point(89, 74);
            this.tbSkrot.Name = "tbSkrot";
            this.tbSkrot.Size = new Size(140, 20);
            this.tbSkrot.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 77);
            this.label2.Name = "label2";
            this.label2.Size = new Size(32, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Skrót";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(18, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "ID";
            // 
            // tbKod
            // 
            this.tbKod.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbKod.Location = new Point(378, 6);
            this.tbKod.Name = "tbKod";
            this.tbKod.Size = new Size(186, 20);
            this.tbKod.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 111);
            this.label4.Name = "label4";
            this.label4.Size = new Size(46, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Telefon:";
            // 
            // tbTel
            // 
            this.tbTel.Location = new Point(89, 108);
            this.tbTel.Name = "tbTel";
            this.tbTel.Size = new Size(140, 20);
            this.tbTel.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(285, 9);
            this.label5.Name = "label5";
            this.label5.Size = new Size(77, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Kod pocztowy:";
            // 
            // tbMiasto
            // 
            this.tbMiasto.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbMiasto.Location = new Point(378, 40);
            this.tbMiasto.Name = "tbMiasto";
            this.tbMiasto.Size = new Size(186, 20);
            this.tbMiasto.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(285, 43);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Miasto:";
            // 
            // tbMail
            // 
            this.tbMail.Location = new Point(89, 142);
            this.tbMail.Name = "tbMail";
            this.tbMail.Size = new Size(140, 20);
            this.tbMail.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 145);
            this.label7.Name = "label7";
            this.label7.Size = new Size(29, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Mail:";
            // 
            // tbAdres
            // 
            this.tbAdres.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbAdres.Location = new Point(378, 74);
            this.tbAdres.Name = "tbAdres";
            this.tbAdres.Size = new Size(186, 20);
            this.tbAdres.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(285, 77);
            this.label8.Name = "label8";
            this.label8.Size = new Size(37, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Adres:";
            // 
            // tbNIP
            // 
            this.tbNIP.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbNIP.Location = new Point(378, 108);
            this.tbNIP.Name = "tbNIP";
            this.tbNIP.Size = new Size(186, 20);
            this.tbNIP.TabIndex = 9;
            // 
            // lb8
            // 
            this.lb8.AutoSize = true;
            this.lb8.Location = new Point(285, 111);
            this.lb8.Name = "lb8";
            this.lb8.Size = new Size(28, 13);
            this.lb8.TabIndex = 16;
            this.lb8.Text = "NIP:";
            // 
            // cbDealer
            // 
            this.cbDealer.AutoSize = true;
            this.cbDealer.Location = new Point(288, 145);
            this.cbDealer.Name = "cbDealer";
            this.cbDealer.Size = new Size(57, 17);
            this.cbDealer.TabIndex = 10;
            this.cbDealer.Text = "Dealer";
            this.cbDealer.UseVisualStyleBackColor = true;
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btZapisz.FlatStyle = FlatStyle.Flat;
            this.btZapisz.Location = new Point(489, 196);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new Size(75, 23);
            this.btZapisz.TabIndex = 19;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new EventHandler(this.btZapisz_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btAnuluj.FlatStyle = FlatStyle.Flat;
            this.btAnuluj.Location = new Point(399, 196);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new Size(75, 23);
            this.btAnuluj.TabIndex = 20;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new EventHandler(this.btAnuluj_Click);
            // 
            // tbID
            // 
            this.tbID.Location = new Point(89, 6);
            this.tbID.myAfterComma = 0;
            this.tbID.myCommaAllowed = false;
            this.tbID.myEnterNotAllowed = false;
            this.tbID.myIpFormat = false;
            this.tbID.myLeftZeroAllowed = false;
            this.tbID.myNegativeAllowed = false;
            this.tbID.myOnlyDigit = true;
            this.tbID.myUpper = false;
            this.tbID.Name = "tbID";
            this.tbID.Size = new Size(140, 20);
            this.tbID.sizeable = false;
            this.tbID.TabIndex = 0;
            // 
            // Oddzial
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(590, 241);
            this.Controls.Add(this.tbID);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.cbDealer);
            this.Controls.Add(this.tbNIP);
            this.Controls.Add(this.lb8);
            this.Controls.Add(this.tbAdres);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbMail);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbMiasto);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbTel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbKod);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbSkrot);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimumSize = new Size(585, 266);
            this.Name = "Oddzial";
            this.Text = "Oddzial";
            this.ZwykleOkno = true;
            this.Load += new EventHandler(this.Oddzial_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
