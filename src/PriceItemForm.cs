/*
 * Dialog that creates or edits one cennik price-list record. The constructor copies an existing
 * record into the controls, or leaves them blank when given null. Zapisz checks the name and, when
 * one is entered, checks the index against wyroby. It then writes the controls back into the
 * record, saves or updates it depending on pid, sets ok and closes. The caller reads ok and cennik
 * once the dialog has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using servis.classes;

namespace servis
{
    public class PriceItemForm : servis.controls.myForm
    {
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Becomes true only after Zapisz stores the record. Closing any other way leaves it false.
        /// </summary>
        public bool ok = false;
        /// <summary>
        /// Null means a new record. button1_Click creates the instance on the first valid save.
        /// </summary>
        public classes.cennik cennik;
        private servis.controls.myTextBox tbNazwa;
        private System.Windows.Forms.Label label2;
        private servis.controls.myTextBox tbCenaKlienta;
        private servis.controls.myButton button1;
        private System.Windows.Forms.CheckBox cbTransport;
        private servis.controls.myTextBox tbWaga;
        private System.Windows.Forms.Label label4;
        private servis.controls.myTextBox tbCenaDystrybutora;
        private System.Windows.Forms.Label label5;
        private servis.controls.myTextBox tbCenaDealera;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbModulFiskalny;
        private servis.controls.myButton btAnuluj;
        private servis.controls.myTextBox tbZalozyl;
        private System.Windows.Forms.Label label3;
        private servis.controls.myTextBox tbData;
        private servis.controls.myTextBox tbIndex;
        private System.Windows.Forms.Label label7;
        private System.ComponentModel.IContainer components = null;

        public PriceItemForm(classes.cennik cennik)
        {
            InitializeComponent();
            this.cennik = cennik;
            if(cennik!=null)
            {
                tbCenaKlienta.Set(cennik.cena_klienta);
                tbCenaDealera.Set(cennik.cena_dealera);
                tbCenaDystrybutora.Set(cennik.cena_dystybutora);
                tbNazwa.Set(cennik.nazwa);
                // Only the value 1 checks the box; any other stored value leaves it unchecked.
                cbTransport.Checked = cennik.transport == 1 ? true : false;
                cbModulFiskalny.Checked = cennik.modul_fiskalny == 1 ? true : false;
                tbWaga.Set(cennik.waga);
                tbZalozyl.Set(cennik.login);
                tbData.Set(cennik.data);
                tbIndex.Set(cennik.index);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A name that is empty or only whitespace blocks the save before anything is changed.
            if (tbNazwa.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz nazwę");
            }
            else
            {
                // A new instance has pid 0, which later sends it down the Save branch instead of
                // Update.
                if(cennik==null)
                cennik = new classes.cennik();
                // An empty index skips the lookup and is stored as an empty string.
                if(tbIndex.Text!="")
                {
                    // An index of 1 to 18 digits is left-padded with zeros to 18 characters, so
                    // "12345" becomes "000000000000012345". Longer or non-numeric text is kept as
                    // typed. The padded text is what gets saved.
                    if (System.Text.RegularExpressions.Regex.IsMatch(tbIndex.Text, @"^[0-9]{1,18}$"))
                        tbIndex.Text = tbIndex.Text.PadLeft(18, '0');
                    try
                    {
                        // The fetched value is never used. Any exception from the query or from
                        // ToString counts as an unknown index and aborts the save before the
                        // record's fields are changed.
                        string index = MainForm.db.GetValueSQL(string.Format("SELECT index FROM wyroby WHERE index = '{0}'", tbIndex.Text.Replace("'", "''"))).ToString();
                    }
                    catch
                    {
                        MessageBox.Show("Nie ma takiego indeksu");
                        return;
                    }


                }

                cennik.nazwa = tbNazwa.Text;
                cennik.cena_klienta = tbCenaKlienta.ToDecimal();
                cennik.cena_dealera = tbCenaDealera.ToDecimal();
                cennik.cena_dystybutora = tbCenaDystrybutora.ToDecimal();
                cennik.transport = cbTransport.Checked ? 1 : 0;
                cennik.modul_fiskalny = cbModulFiskalny.Checked ? 1 : 0;
                cennik.waga = tbWaga.ToDecimal();
                // The creator login always comes from the current user, not from the read-only
                // tbZalozyl box. Saving an edited record therefore overwrites it.
                cennik.login = classes.uzytkownicy.UserInfo.login;
                cennik.index = tbIndex.Text;
                // Save returns the new key, which is stored back into pid so that a later save of
                // the same object updates the row instead of inserting another.
                if (cennik.pid == 0)
                {
                    cennik.pid = cennik.Save();
                }
                else
                {
                    cennik.Update();
                }
                ok = true;
                this.Close();
            }
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.tbNazwa = new servis.controls.myTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCenaKlienta = new servis.controls.myTextBox();
            this.button1 = new servis.controls.myButton(this.components);
            this.cbTransport = new System.Windows.Forms.CheckBox();
            this.tbWaga = new servis.controls.myTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCenaDystrybutora = new servis.controls.myTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbCenaDealera = new servis.controls.myTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbModulFiskalny = new System.Windows.Forms.CheckBox();
            this.btAnuluj = new servis.controls.myButton(this.components);
            this.tbZalozyl = new servis.controls.myTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbData = new servis.controls.myTextBox();
            this.tbIndex = new servis.controls.myTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nazwa";
            // 
            // tbNazwa
            // 
            this.tbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNazwa.Location = new System.Drawing.Point(27, 37);
            this.tbNazwa.myAfterComma = 0;
            this.tbNazwa.myCommaAllowed = false;
            this.tbNazwa.myEnterNotAllowed = false;
            this.tbNazwa.myIpFormat = false;
            this.tbNazwa.myLeftZeroAllowed = false;
            this.tbNazwa.myNegativeAllowed = false;
            this.tbNazwa.myOnlyDigit = false;
            this.tbNazwa.myUpper = false;
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(445, 20);
            this.tbNazwa.sizeable = false;
            this.tbNazwa.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Cena klienta";
            // 
            // tbCenaKlienta
            // 
            this.tbCenaKlienta.Location = new System.Drawing.Point(27, 86);
            this.tbCenaKlienta.myAfterComma = 2;
            this.tbCenaKlienta.myCommaAllowed = true;
            this.tbCenaKlienta.myEnterNotAllowed = false;
            this.tbCenaKlienta.myIpFormat = false;
            this.tbCenaKlienta.myLeftZeroAllowed = false;
            this.tbCenaKlienta.myNegativeAllowed = false;
            this.tbCenaKlienta.myOnlyDigit = true;
            this.tbCenaKlienta.myUpper = false;
            this.tbCenaKlienta.Name = "tbCenaKlienta";
            this.tbCenaKlienta.Size = new System.Drawing.Size(91, 20);
            this.tbCenaKlienta.sizeable = false;
            this.tbCenaKlienta.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(397, 193);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Zapisz";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Wlaczony = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbTransport
            // 
            this.cbTransport.AutoSize = true;
            this.cbTransport.Location = new System.Drawing.Point(159, 89);
            this.cbTransport.Name = "cbTransport";
            this.cbTransport.Size = new System.Drawing.Size(71, 17);
            this.cbTransport.TabIndex = 7;
            this.cbTransport.Text = "Transport";
            this.cbTransport.UseVisualStyleBackColor = true;
            // 
            // tbWaga
            // 
            this.tbWaga.Location = new System.Drawing.Point(285, 86);
            this.tbWaga.myAfterComma = 2;
            this.tbWaga.myCommaAllowed = true;
            this.tbWaga.myEnterNotAllowed = false;
            this.tbWaga.myIpFormat = false;
            this.tbWaga.myLeftZeroAllowed = false;
            this.tbWaga.myNegativeAllowed = false;
            this.tbWaga.myOnlyDigit = true;
            this.tbWaga.myUpper = false;
            this.tbWaga.Name = "tbWaga";
            this.tbWaga.Size = new System.Drawing.Size(58, 20);
            this.tbWaga.sizeable = false;
            this.tbWaga.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(282, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Waga";
            // 
            // tbCenaDystrybutora
            // 
            this.tbCenaDystrybutora.Location = new System.Drawing.Point(27, 165);
            this.tbCenaDystrybutora.myAfterComma = 2;
            this.tbCenaDystrybutora.myCommaAllowed = true;
            this.tbCenaDystrybutora.myEnterNotAllowed = false;
            this.tbCenaDystrybutora.myIpFormat = false;
            this.tbCenaDystrybutora.myLeftZeroAllowed = false;
            this.tbCenaDystrybutora.myNegativeAllowed = false;
            this.tbCenaDystrybutora.myOnlyDigit = true;
            this.tbCenaDystrybutora.myUpper = false;
            this.tbCenaDystrybutora.Name = "tbCenaDystrybutora";
            this.tbCenaDystrybutora.Size = new System.Drawing.Size(91, 20);
            this.tbCenaDystrybutora.sizeable = false;
            this.tbCenaDystrybutora.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 149);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Cena dystrybutora";
            // 
            // tbCenaDealera
            // 
            this.tbCenaDealera.Location = new System.Drawing.Point(27, 126);
            this.tbCenaDealera.myAfterComma = 2;
            this.tbCenaDealera.myCommaAllowed = true;
            this.tbCenaDealera.myEnterNotAllowed = false;
            this.tbCenaDealera.myIpFormat = false;
            this.tbCenaDealera.myLeftZeroAllowed = false;
            this.tbCenaDealera.myNegativeAllowed = false;
            this.tbCenaDealera.myOnlyDigit = true;
            this.tbCenaDealera.myUpper = false;
            this.tbCenaDealera.Name = "tbCenaDealera";
            this.tbCenaDealera.Size = new System.Drawing.Size(91, 20);
            this.tbCenaDealera.sizeable = false;
            this.tbCenaDealera.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Cena dealera";
            // 
            // cbModulFiskalny
            // 
            this.cbModulFiskalny.AutoSize = true;
            this.cbModulFiskalny.Location = new System.Drawing.Point(159, 129);
            this.cbModulFiskalny.Name = "cbModulFiskalny";
            this.cbModulFiskalny.Size = new System.Drawing.Size(95, 17);
            this.cbModulFiskalny.TabIndex = 14;
            this.cbModulFiskalny.Text = "Moduł fiskalny";
            this.cbModulFiskalny.UseVisualStyleBackColor = true;
            // 
            // btAnuluj
            // 
            this.btAnuluj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btAnuluj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAnuluj.Location = new System.Drawing.Point(316, 193);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 15;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // tbZalozyl
            // 
            this.tbZalozyl.Location = new System.Drawing.Point(353, 86);
            this.tbZalozyl.myAfterComma = 2;
            this.tbZalozyl.myCommaAllowed = true;
            this.tbZalozyl.myEnterNotAllowed = false;
            this.tbZalozyl.myIpFormat = false;
            this.tbZalozyl.myLeftZeroAllowed = false;
            this.tbZalozyl.myNegativeAllowed = false;
            this.tbZalozyl.myOnlyDigit = false;
            this.tbZalozyl.myUpper = false;
            this.tbZalozyl.Name = "tbZalozyl";
            this.tbZalozyl.ReadOnly = true;
            this.tbZalozyl.Size = new System.Drawing.Size(90, 20);
            this.tbZalozyl.sizeable = false;
            this.tbZalozyl.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(350, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Założył";
            // 
            // tbData
            // 
            this.tbData.Location = new System.Drawing.Point(353, 112);
            this.tbData.myAfterComma = 2;
            this.tbData.myCommaAllowed = true;
            this.tbData.myEnterNotAllowed = false;
            this.tbData.myIpFormat = false;
            this.tbData.myLeftZeroAllowed = false;
            this.tbData.myNegativeAllowed = false;
            this.tbData.myOnlyDigit = false;
            this.tbData.myUpper = false;
            this.tbData.Name = "tbData";
            this.tbData.ReadOnly = true;
            this.tbData.Size = new System.Drawing.Size(90, 20);
            this.tbData.sizeable = false;
            this.tbData.TabIndex = 18;
            // 
            // tbIndex
            // 
            this.tbIndex.Location = new System.Drawing.Point(159, 165);
            this.tbIndex.myAfterComma = 2;
            this.tbIndex.myCommaAllowed = true;
            this.tbIndex.myEnterNotAllowed = false;
            this.tbIndex.myIpFormat = false;
            this.tbIndex.myLeftZeroAllowed = false;
            this.tbIndex.myNegativeAllowed = false;
            this.tbIndex.myOnlyDigit = false;
            this.tbIndex.myUpper = false;
            this.tbIndex.Name = "tbIndex";
            this.tbIndex.Size = new System.Drawing.Size(145, 20);
            this.tbIndex.sizeable = false;
            this.tbIndex.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(156, 149);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Indeks";
            // 
            // PriceItemForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 228);
            this.Controls.Add(this.tbIndex);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbData);
            this.Controls.Add(this.tbZalozyl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.cbModulFiskalny);
            this.Controls.Add(this.tbCenaDealera);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbCenaDystrybutora);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbWaga);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbTransport);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tbCenaKlienta);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PriceItemForm";
            this.Text = "Cennik";
            this.ZwykleOkno = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
