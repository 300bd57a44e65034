/*
 * Dialog for scanning battery serial numbers. Each OK press tries to insert the serial into
 * akumulatory. If that succeeds, it looks up the pr_poz record with the same serial and sets
 * id_uwagi to 6 on the wz_poz rows linked to it. It then clears the box for the next scan.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using servis.classes;

namespace servis
{
    public class Akumulator : servis.controls.myForm
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSN;
        private System.Windows.Forms.Button btOK;
        private System.ComponentModel.IContainer components = null;

        public Akumulator()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Single quotes are doubled so the serial stays inside the quoted SQL literal. The
            // same escaped value is reused in the pr_poz lookup.
            string sn = tbSN.Text.Replace("'", "''");
            int res=MainForm.db.SQLCmd(string.Format("INSERT INTO akumulatory (sn) VALUES('{0}')", sn));
            // A result of -1 is treated as a duplicate serial, and then nothing else is updated.
            if(res== -1)
            {
                MessageBox.Show("Jest już taki akumulator!");
            }
            else
            {
                int pr_poz = (int)MainForm.db.GetValueSQL(string.Format("SELECT pid FROM pr_poz WHERE sn='{0}'", sn));
                MainForm.db.SQLCmd(string.Format("UPDATE wz_poz SET id_uwagi=6 WHERE pid_pr_poz={0}", pr_poz));

                // The box is cleared and refocused only after a successful insert, so the operator
                // can scan the next battery at once.
                tbSN.Text = "";
                tbSN.Focus();
            }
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
            this.label1 = new System.Windows.Forms.Label();
            this.tbSN = new System.Windows.Forms.TextBox();
            this.btOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Zeskanuj SN akumulatora";
            // 
            // tbSN
            // 
            this.tbSN.Location = new System.Drawing.Point(19, 37);
            this.tbSN.Name = "tbSN";
            this.tbSN.Size = new System.Drawing.Size(127, 20);
            this.tbSN.TabIndex = 1;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(45, 67);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // Akumulator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(165, 102);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tbSN);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Akumulator";
            this.Text = "Akumulator";
            this.ZwykleOkno = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
