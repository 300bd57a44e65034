using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Asks for a serial number (myGrid F1). serial stays empty when the dialog is cancelled.
    /// </summary>
    public class sn : myForm
    {
        public string serial = "";

        private IContainer components = null;
        private myTextBox tbSN;
        private myButton btOk, btAnuluj;

        public sn()
        {
            InitializeComponent();
            ZwykleOkno = true;
            focusedField = tbSN;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            serial = tbSN.Text.Trim();
            Close();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            serial = "";
            Close();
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
            this.SuspendLayout();
            this.Controls.Add(new Label { AutoSize = true, Location = new Point(12, 12), Text = "Numer seryjny" });
            this.tbSN = new myTextBox { Location = new Point(12, 30), Size = new Size(240, 20), TabIndex = 0 };
            this.btOk = new myButton(this.components) { Text = "OK", FlatStyle = FlatStyle.Flat, Size = new Size(75, 23), Location = new Point(177, 62), TabIndex = 1, UseVisualStyleBackColor = true };
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.btAnuluj = new myButton(this.components) { Text = "Anuluj", FlatStyle = FlatStyle.Flat, Size = new Size(75, 23), Location = new Point(96, 62), TabIndex = 2, UseVisualStyleBackColor = true };
            this.btAnuluj.Click += new EventHandler(this.btAnuluj_Click);
            this.Controls.Add(this.tbSN);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btAnuluj);
            this.AcceptButton = this.btOk;
            this.CancelButton = this.btAnuluj;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(266, 97);
            this.Name = "sn";
            this.Text = "Numer seryjny";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
