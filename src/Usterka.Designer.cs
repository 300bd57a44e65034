namespace servis
{
    partial class Usterka
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.tbNazwa = new System.Windows.Forms.TextBox();
            this.btAnuluj = new servis.controls.myButton(this.components);
            this.btZapisz = new servis.controls.myButton(this.components);
            this.tbID = new servis.controls.myTextBox();
            this.lbID = new System.Windows.Forms.Label();
            this.cbElzab = new System.Windows.Forms.CheckBox();
            this.lbMaska = new System.Windows.Forms.Label();
            this.tbMaska = new servis.controls.myTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nazwa";
            // 
            // tbNazwa
            // 
            this.tbNazwa.Location = new System.Drawing.Point(58, 37);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(489, 20);
            this.tbNazwa.TabIndex = 1;
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btAnuluj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAnuluj.Location = new System.Drawing.Point(374, 72);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 2;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZapisz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZapisz.Location = new System.Drawing.Point(472, 72);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 3;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Wlaczony = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // tbID
            // 
            this.tbID.Location = new System.Drawing.Point(58, 11);
            this.tbID.myAfterComma = 0;
            this.tbID.myCommaAllowed = false;
            this.tbID.myEnterNotAllowed = false;
            this.tbID.myIpFormat = false;
            this.tbID.myLeftZeroAllowed = false;
            this.tbID.myNegativeAllowed = false;
            this.tbID.myOnlyDigit = true;
            this.tbID.myUpper = false;
            this.tbID.Name = "tbID";
            this.tbID.Size = new System.Drawing.Size(42, 20);
            this.tbID.sizeable = false;
            this.tbID.TabIndex = 0;
            // 
            // lbID
            // 
            this.lbID.AutoSize = true;
            this.lbID.Location = new System.Drawing.Point(12, 14);
            this.lbID.Name = "lbID";
            this.lbID.Size = new System.Drawing.Size(18, 13);
            this.lbID.TabIndex = 5;
            this.lbID.Text = "ID";
            // 
            // cbElzab
            // 
            this.cbElzab.AutoSize = true;
            this.cbElzab.Location = new System.Drawing.Point(58, 72);
            this.cbElzab.Name = "cbElzab";
            this.cbElzab.Size = new System.Drawing.Size(60, 17);
            this.cbElzab.TabIndex = 6;
            this.cbElzab.Text = "ELZAB";
            this.cbElzab.UseVisualStyleBackColor = true;
            this.cbElzab.Visible = false;
            // 
            // lbMaska
            // 
            this.lbMaska.AutoSize = true;
            this.lbMaska.Location = new System.Drawing.Point(133, 72);
            this.lbMaska.Name = "lbMaska";
            this.lbMaska.Size = new System.Drawing.Size(39, 13);
            this.lbMaska.TabIndex = 8;
            this.lbMaska.Text = "Maska";
            this.lbMaska.Visible = false;
            // 
            // tbMaska
            // 
            this.tbMaska.Location = new System.Drawing.Point(179, 69);
            this.tbMaska.myAfterComma = 0;
            this.tbMaska.myCommaAllowed = false;
            this.tbMaska.myEnterNotAllowed = false;
            this.tbMaska.myIpFormat = false;
            this.tbMaska.myLeftZeroAllowed = false;
            this.tbMaska.myNegativeAllowed = false;
            this.tbMaska.myOnlyDigit = false;
            this.tbMaska.myUpper = false;
            this.tbMaska.Name = "tbMaska";
            this.tbMaska.Size = new System.Drawing.Size(171, 20);
            this.tbMaska.sizeable = false;
            this.tbMaska.TabIndex = 7;
            this.tbMaska.Visible = false;
            // 
            // Usterka
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 107);
            this.Controls.Add(this.lbMaska);
            this.Controls.Add(this.tbMaska);
            this.Controls.Add(this.cbElzab);
            this.Controls.Add(this.lbID);
            this.Controls.Add(this.tbID);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Usterka";
            this.Text = "Usterka";
            this.ZwykleOkno = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbNazwa;
        private controls.myButton btAnuluj;
        private controls.myButton btZapisz;
        private controls.myTextBox tbID;
        private System.Windows.Forms.Label lbID;
        private System.Windows.Forms.CheckBox cbElzab;
        private System.Windows.Forms.Label lbMaska;
        private controls.myTextBox tbMaska;
    }
}
