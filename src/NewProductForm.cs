/*
 * Dialog for creating or editing a wyrob record. The constructor fills the inputs from the given
 * wyrob, or leaves them blank when it is null. Save checks that a name was entered and copies the
 * inputs back into the wyrob, creating one if needed. It then inserts or updates the record
 * depending on pid, sets ok and closes the form. ok stays false on cancel.
 */
using servis.classes;
using servis.controls;
using System;
using System.Windows.Forms;


namespace servis
{
    public class NewProductForm : myForm
    {
        /// <summary>
        /// Set to true only after a save completes, so a caller can tell saving from cancelling.
        /// </summary>
        public bool ok;
        public wyrob wyrob;
        private System.Windows.Forms.Label label1;
        private myTextBox tbNazwa;
        private System.Windows.Forms.Label label2;
        private myTextBox tbKod;
        private myTextBox tbSeria;
        private System.Windows.Forms.Label label3;
        private myButton button1;
        private System.Windows.Forms.CheckBox cbFiskalne;
        private myButton button2;
        private myTextBox tbData;
        private myTextBox tbZalozyl;
        private System.Windows.Forms.Label label4;
        private System.ComponentModel.IContainer components = null;

        public NewProductForm(wyrob wyrob)
        {
            this.InitializeComponent();
            this.wyrob = wyrob;
            // A null wyrob means a new record, so the login and date boxes stay empty.
            if (wyrob != null)
            {
                this.tbKod.Set(wyrob.kod_wyr);
                this.tbNazwa.Set(wyrob.nazwa);
                this.tbSeria.Set(wyrob.seria);
                this.cbFiskalne.Checked = wyrob.fiskalne;
                this.tbZalozyl.Set(wyrob.login);
                this.tbData.Set(wyrob.data);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.tbNazwa.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz nazwę");
                return;
            }
            if (this.wyrob == null)
                this.wyrob = new wyrob();
            this.wyrob.nazwa = this.tbNazwa.Text;
            try
            {
                // If the code is blank or not numeric, the exception is swallowed and kod_wyr
                // keeps its previous value.
                this.wyrob.kod_wyr = Convert.ToInt32(this.tbKod.Text);
            }
            catch
            {
            }
            this.wyrob.seria = this.tbSeria.Text;
            this.wyrob.fiskalne = this.cbFiskalne.Checked;
            // The current user's login replaces the stored one on every save, including edits.
            this.wyrob.login = uzytkownicy.UserInfo.login;

            // A pid of 0 marks an unsaved record; Save's return value becomes its pid, so the
            // object then counts as stored.
            if (this.wyrob.pid == 0)
            {
                this.wyrob.pid = this.wyrob.Save();
            }
            else
            {
                this.wyrob.Update();
            }


            this.ok = true;
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.tbNazwa = new myTextBox();
            this.label2 = new Label();
            this.tbKod = new myTextBox();
            this.tbSeria = new myTextBox();
            this.label3 = new Label();
            this.button1 = new myButton(this.components);
            this.cbFiskalne = new CheckBox();
            this.button2 = new myButton(this.components);
            this.tbData = new myTextBox();
            this.tbZalozyl = new myTextBox();
            this.label4 = new Label();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nazwa";
            this.tbNazwa.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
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
            this.tbNazwa.Size = new System.Drawing.Size(411, 20);
            this.tbNazwa.sizeable = false;
            this.tbNazwa.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Kod";
            this.tbKod.Location = new System.Drawing.Point(27, 86);
            this.tbKod.MaxLength = 5;
            this.tbKod.myAfterComma = 0;
            this.tbKod.myCommaAllowed = false;
            this.tbKod.myEnterNotAllowed = false;
            this.tbKod.myIpFormat = false;
            this.tbKod.myLeftZeroAllowed = false;
            this.tbKod.myNegativeAllowed = false;
            this.tbKod.myOnlyDigit = true;
            this.tbKod.myUpper = false;
            this.tbKod.Name = "tbKod";
            this.tbKod.Size = new System.Drawing.Size(91, 20);
            this.tbKod.sizeable = false;
            this.tbKod.TabIndex = 3;
            this.tbSeria.Location = new System.Drawing.Point(136, 86);
            this.tbSeria.myAfterComma = 0;
            this.tbSeria.myCommaAllowed = false;
            this.tbSeria.myEnterNotAllowed = false;
            this.tbSeria.myIpFormat = false;
            this.tbSeria.myLeftZeroAllowed = false;
            this.tbSeria.myNegativeAllowed = false;
            this.tbSeria.myOnlyDigit = false;
            this.tbSeria.myUpper = false;
            this.tbSeria.Name = "tbSeria";
            this.tbSeria.Size = new System.Drawing.Size(72, 20);
            this.tbSeria.sizeable = false;
            this.tbSeria.TabIndex = 5;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(133, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Moduł fiskalny";
            this.button1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(363, 141);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Zapisz";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Wlaczony = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.cbFiskalne.AutoSize = true;
            this.cbFiskalne.Location = new System.Drawing.Point(226, 88);
            this.cbFiskalne.Name = "cbFiskalne";
            this.cbFiskalne.Size = new System.Drawing.Size(65, 17);
            this.cbFiskalne.TabIndex = 7;
            this.cbFiskalne.Text = "Fiskalne";
            this.cbFiskalne.UseVisualStyleBackColor = true;
            this.button2.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(265, 141);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "Anuluj";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Wlaczony = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.tbData.Location = new System.Drawing.Point(27, 155);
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
            this.tbData.TabIndex = 21;
            this.tbZalozyl.Location = new System.Drawing.Point(27, 129);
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
            this.tbZalozyl.TabIndex = 20;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Założył";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 178);
            this.Controls.Add(this.tbData);
            this.Controls.Add(this.tbZalozyl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.cbFiskalne);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tbSeria);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbKod);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "NewProductForm";
            this.Text = "Wyrób";
            this.ZwykleOkno = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
