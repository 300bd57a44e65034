namespace servis
{
    partial class konfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbPoczta = new System.Windows.Forms.GroupBox();
            this.tbTest = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tbPort = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbSSL = new System.Windows.Forms.CheckBox();
            this.tbPassw = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbStopka = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbTekst = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbToSAP = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btZapisz = new servis.controls.myButton(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbSapClient = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbSapPassw = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbSapUser = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbSapID = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tbMarginesKK = new servis.controls.myTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cbDrukKK = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cbDrukarki = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.gbSamba = new System.Windows.Forms.GroupBox();
            this.tbSMBPassw = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbSMBUser = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbSMBPath = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.tbMarginesGorny = new servis.controls.myTextBox();
            this.gbPoczta.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbSamba.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbPoczta
            // 
            this.gbPoczta.Controls.Add(this.tbTest);
            this.gbPoczta.Controls.Add(this.button1);
            this.gbPoczta.Controls.Add(this.tbPort);
            this.gbPoczta.Controls.Add(this.label7);
            this.gbPoczta.Controls.Add(this.cbSSL);
            this.gbPoczta.Controls.Add(this.tbPassw);
            this.gbPoczta.Controls.Add(this.label3);
            this.gbPoczta.Controls.Add(this.tbUser);
            this.gbPoczta.Controls.Add(this.label2);
            this.gbPoczta.Controls.Add(this.tbServer);
            this.gbPoczta.Controls.Add(this.label1);
            this.gbPoczta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbPoczta.Location = new System.Drawing.Point(12, 12);
            this.gbPoczta.Name = "gbPoczta";
            this.gbPoczta.Size = new System.Drawing.Size(393, 195);
            this.gbPoczta.TabIndex = 0;
            this.gbPoczta.TabStop = false;
            this.gbPoczta.Text = " Ustawienia poczty ";
            // 
            // tbTest
            // 
            this.tbTest.Location = new System.Drawing.Point(88, 166);
            this.tbTest.Name = "tbTest";
            this.tbTest.Size = new System.Drawing.Size(279, 20);
            this.tbTest.TabIndex = 15;
            this.tbTest.Text = "tester@mail.example";
            this.tbTest.Visible = false;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(9, 166);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "Test";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbPort
            // 
            this.tbPort.Location = new System.Drawing.Point(88, 131);
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(279, 20);
            this.tbPort.TabIndex = 8;
            this.tbPort.Text = "465";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 138);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Port:";
            // 
            // cbSSL
            // 
            this.cbSSL.AutoSize = true;
            this.cbSSL.Location = new System.Drawing.Point(9, 107);
            this.cbSSL.Name = "cbSSL";
            this.cbSSL.Size = new System.Drawing.Size(46, 17);
            this.cbSSL.TabIndex = 6;
            this.cbSSL.Text = "SSL";
            this.cbSSL.UseVisualStyleBackColor = true;
            // 
            // tbPassw
            // 
            this.tbPassw.Location = new System.Drawing.Point(88, 78);
            this.tbPassw.Name = "tbPassw";
            this.tbPassw.Size = new System.Drawing.Size(279, 20);
            this.tbPassw.TabIndex = 5;
            this.tbPassw.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Hasło:";
            // 
            // tbUser
            // 
            this.tbUser.Location = new System.Drawing.Point(88, 52);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new System.Drawing.Size(279, 20);
            this.tbUser.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Użytkownik:";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(88, 26);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(279, 20);
            this.tbServer.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Serwer SMTP:";
            // 
            // tbStopka
            // 
            this.tbStopka.Location = new System.Drawing.Point(175, 353);
            this.tbStopka.Multiline = true;
            this.tbStopka.Name = "tbStopka";
            this.tbStopka.Size = new System.Drawing.Size(289, 66);
            this.tbStopka.TabIndex = 11;
            this.tbStopka.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(42, 379);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "email stopka";
            this.label6.Visible = false;
            // 
            // tbTekst
            // 
            this.tbTekst.Location = new System.Drawing.Point(175, 298);
            this.tbTekst.Multiline = true;
            this.tbTekst.Name = "tbTekst";
            this.tbTekst.Size = new System.Drawing.Size(289, 66);
            this.tbTekst.TabIndex = 9;
            this.tbTekst.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(42, 312);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "email tekst";
            this.label5.Visible = false;
            // 
            // tbToSAP
            // 
            this.tbToSAP.Location = new System.Drawing.Point(470, 399);
            this.tbToSAP.Name = "tbToSAP";
            this.tbToSAP.Size = new System.Drawing.Size(289, 20);
            this.tbToSAP.TabIndex = 7;
            this.tbToSAP.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(470, 379);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "email do SAP";
            this.label4.Visible = false;
            // 
            // btZapisz
            // 
            this.btZapisz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZapisz.Location = new System.Drawing.Point(747, 243);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 22);
            this.btZapisz.TabIndex = 1;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Wlaczony = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbSapClient);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.tbSapPassw);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbSapUser);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.tbSapID);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Location = new System.Drawing.Point(21, 229);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(389, 135);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " SAP ";
            this.groupBox2.Visible = false;
            // 
            // tbSapClient
            // 
            this.tbSapClient.Location = new System.Drawing.Point(78, 104);
            this.tbSapClient.Name = "tbSapClient";
            this.tbSapClient.Size = new System.Drawing.Size(293, 20);
            this.tbSapClient.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 107);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(43, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Mandat";
            // 
            // tbSapPassw
            // 
            this.tbSapPassw.Location = new System.Drawing.Point(78, 78);
            this.tbSapPassw.Name = "tbSapPassw";
            this.tbSapPassw.Size = new System.Drawing.Size(293, 20);
            this.tbSapPassw.TabIndex = 5;
            this.tbSapPassw.UseSystemPasswordChar = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 81);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Hasło:";
            // 
            // tbSapUser
            // 
            this.tbSapUser.Location = new System.Drawing.Point(78, 52);
            this.tbSapUser.Name = "tbSapUser";
            this.tbSapUser.Size = new System.Drawing.Size(293, 20);
            this.tbSapUser.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 55);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Użytkownik:";
            // 
            // tbSapID
            // 
            this.tbSapID.Location = new System.Drawing.Point(78, 26);
            this.tbSapID.Name = "tbSapID";
            this.tbSapID.Size = new System.Drawing.Size(293, 20);
            this.tbSapID.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(55, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "System ID";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.tbMarginesGorny);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.tbMarginesKK);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.cbDrukKK);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.cbDrukarki);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Location = new System.Drawing.Point(433, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(389, 116);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Drukarki";
            // 
            // tbMarginesKK
            // 
            this.tbMarginesKK.Location = new System.Drawing.Point(116, 81);
            this.tbMarginesKK.myAfterComma = 0;
            this.tbMarginesKK.myCommaAllowed = false;
            this.tbMarginesKK.myEnterNotAllowed = false;
            this.tbMarginesKK.myIpFormat = false;
            this.tbMarginesKK.myLeftZeroAllowed = false;
            this.tbMarginesKK.myNegativeAllowed = true;
            this.tbMarginesKK.myOnlyDigit = true;
            this.tbMarginesKK.myUpper = false;
            this.tbMarginesKK.Name = "tbMarginesKK";
            this.tbMarginesKK.Size = new System.Drawing.Size(29, 20);
            this.tbMarginesKK.sizeable = false;
            this.tbMarginesKK.TabIndex = 17;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 84);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(67, 13);
            this.label17.TabIndex = 16;
            this.label17.Text = "Margines KK";
            // 
            // cbDrukKK
            // 
            this.cbDrukKK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDrukKK.FormattingEnabled = true;
            this.cbDrukKK.Location = new System.Drawing.Point(78, 53);
            this.cbDrukKK.Name = "cbDrukKK";
            this.cbDrukKK.Size = new System.Drawing.Size(293, 21);
            this.cbDrukKK.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 56);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "Kart konf.";
            // 
            // cbDrukarki
            // 
            this.cbDrukarki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDrukarki.FormattingEnabled = true;
            this.cbDrukarki.Location = new System.Drawing.Point(78, 26);
            this.cbDrukarki.Name = "cbDrukarki";
            this.cbDrukarki.Size = new System.Drawing.Size(293, 21);
            this.cbDrukarki.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 29);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Kopert";
            // 
            // gbSamba
            // 
            this.gbSamba.Controls.Add(this.tbSMBPassw);
            this.gbSamba.Controls.Add(this.label8);
            this.gbSamba.Controls.Add(this.tbSMBUser);
            this.gbSamba.Controls.Add(this.label13);
            this.gbSamba.Controls.Add(this.tbSMBPath);
            this.gbSamba.Controls.Add(this.label15);
            this.gbSamba.Location = new System.Drawing.Point(433, 134);
            this.gbSamba.Name = "gbSamba";
            this.gbSamba.Size = new System.Drawing.Size(389, 103);
            this.gbSamba.TabIndex = 13;
            this.gbSamba.TabStop = false;
            this.gbSamba.Text = "Samba";
            // 
            // tbSMBPassw
            // 
            this.tbSMBPassw.Location = new System.Drawing.Point(78, 78);
            this.tbSMBPassw.Name = "tbSMBPassw";
            this.tbSMBPassw.Size = new System.Drawing.Size(293, 20);
            this.tbSMBPassw.TabIndex = 5;
            this.tbSMBPassw.UseSystemPasswordChar = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 81);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Hasło:";
            // 
            // tbSMBUser
            // 
            this.tbSMBUser.Location = new System.Drawing.Point(78, 52);
            this.tbSMBUser.Name = "tbSMBUser";
            this.tbSMBUser.Size = new System.Drawing.Size(293, 20);
            this.tbSMBUser.TabIndex = 3;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 55);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "Użytkownik:";
            // 
            // tbSMBPath
            // 
            this.tbSMBPath.Location = new System.Drawing.Point(78, 26);
            this.tbSMBPath.Name = "tbSMBPath";
            this.tbSMBPath.Size = new System.Drawing.Size(293, 20);
            this.tbSMBPath.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 29);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(45, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Scieżka";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(82, 84);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(31, 13);
            this.label18.TabIndex = 18;
            this.label18.Text = "lewy:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(163, 84);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(36, 13);
            this.label19.TabIndex = 20;
            this.label19.Text = "górny:";
            // 
            // tbMarginesGorny
            // 
            this.tbMarginesGorny.Location = new System.Drawing.Point(205, 81);
            this.tbMarginesGorny.myAfterComma = 0;
            this.tbMarginesGorny.myCommaAllowed = false;
            this.tbMarginesGorny.myEnterNotAllowed = false;
            this.tbMarginesGorny.myIpFormat = false;
            this.tbMarginesGorny.myLeftZeroAllowed = false;
            this.tbMarginesGorny.myNegativeAllowed = true;
            this.tbMarginesGorny.myOnlyDigit = true;
            this.tbMarginesGorny.myUpper = false;
            this.tbMarginesGorny.Name = "tbMarginesGorny";
            this.tbMarginesGorny.Size = new System.Drawing.Size(29, 20);
            this.tbMarginesGorny.sizeable = false;
            this.tbMarginesGorny.TabIndex = 19;
            // 
            // konfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 431);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbToSAP);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbStopka);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbTekst);
            this.Controls.Add(this.gbSamba);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.gbPoczta);
            this.Name = "konfig";
            this.Text = "konfig";
            this.Load += new System.EventHandler(this.konfig_Load);
            this.gbPoczta.ResumeLayout(false);
            this.gbPoczta.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbSamba.ResumeLayout(false);
            this.gbSamba.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbPoczta;
        private servis.controls.myButton btZapisz;
        private System.Windows.Forms.TextBox tbServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbToSAP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbPassw;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTekst;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbStopka;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbSapClient;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbSapPassw;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbSapUser;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbSapID;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cbDrukarki;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox gbSamba;
        private System.Windows.Forms.TextBox tbSMBPassw;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbSMBUser;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbSMBPath;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbPort;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbSSL;
        private System.Windows.Forms.TextBox tbTest;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cbDrukKK;
        private System.Windows.Forms.Label label16;
        private servis.controls.myTextBox tbMarginesKK;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private servis.controls.myTextBox tbMarginesGorny;
        private System.Windows.Forms.Label label18;
    }
}
