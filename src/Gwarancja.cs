/*
 * Shows a fixed-size dialog with the dataGwarancji, dataSprz and dataInst dates and the
 * jestGwarancja and przedluzona flags of one urzadzenie. The constructor copies these values into
 * labels and checkboxes once, and no code in this form writes them back to the object.
 */
using servis.classes;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace servis
{
    public class Gwarancja : servis.controls.myForm
    {
        private Label label1;
        private CheckBox cbGwarancja;
        private Label lbDataGwarancji;
        private Label label2;
        private Label lbDataZakup;
        private Label lbDataInstal;
        private Label label4;
        private CheckBox cbPrzedluzona;
        private servis.controls.myButton btOk;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because the label and checkbox fields are null until
        /// it creates them. ToShortDateString formats the dates by the current culture.
        /// </summary>
        public Gwarancja(classes.urzadzenie u)
        {

            InitializeComponent();
            lbDataGwarancji.Text = u.dataGwarancji.ToShortDateString();
            lbDataInstal.Text = u.dataInst.ToShortDateString();
            lbDataZakup.Text = u.dataSprz.ToShortDateString();
            cbGwarancja.Checked = u.jestGwarancja;
            cbPrzedluzona.Checked = u.przedluzona;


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
            this.cbGwarancja = new CheckBox();
            this.lbDataGwarancji = new Label();
            this.label2 = new Label();
            this.lbDataZakup = new Label();
            this.lbDataInstal = new Label();
            this.label4 = new Label();
            this.cbPrzedluzona = new CheckBox();
            this.btOk = new servis.controls.myButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(23, 33);
            this.label1.Name = "label1";
            this.label1.Size = new Size(78, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data gwarancji";
            // 
            // cbGwarancja
            // 
            this.cbGwarancja.AutoSize = true;
            this.cbGwarancja.Location = new Point(26, 10);
            this.cbGwarancja.Name = "cbGwarancja";
            this.cbGwarancja.Size = new Size(77, 17);
            this.cbGwarancja.TabIndex = 1;
            this.cbGwarancja.TabStop = false;
            this.cbGwarancja.Text = "Gwarancja";
            this.cbGwarancja.UseVisualStyleBackColor = true;
            // 
            // lbDataGwarancji
            // 
            this.lbDataGwarancji.Location = new Point(107, 33);
            this.lbDataGwarancji.Name = "lbDataGwarancji";
            this.lbDataGwarancji.Size = new Size(101, 13);
            this.lbDataGwarancji.TabIndex = 2;
            this.lbDataGwarancji.Text = "22";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(23, 58);
            this.label2.Name = "label2";
            this.label2.Size = new Size(68, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Data zakupu";
            // 
            // lbDataZakup
            // 
            this.lbDataZakup.Location = new Point(107, 58);
            this.lbDataZakup.Name = "lbDataZakup";
            this.lbDataZakup.Size = new Size(101, 13);
            this.lbDataZakup.TabIndex = 4;
            this.lbDataZakup.Text = "1111";
            // 
            // lbDataInstal
            // 
            this.lbDataInstal.Location = new Point(107, 81);
            this.lbDataInstal.Name = "lbDataInstal";
            this.lbDataInstal.Size = new Size(101, 13);
            this.lbDataInstal.TabIndex = 6;
            this.lbDataInstal.Text = "1111";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(23, 81);
            this.label4.Name = "label4";
            this.label4.Size = new Size(73, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Data instalacji";
            // 
            // cbPrzedluzona
            // 
            this.cbPrzedluzona.AutoSize = true;
            this.cbPrzedluzona.Location = new Point(26, 106);
            this.cbPrzedluzona.Name = "cbPrzedluzona";
            this.cbPrzedluzona.Size = new Size(136, 17);
            this.cbPrzedluzona.TabIndex = 7;
            this.cbPrzedluzona.TabStop = false;
            this.cbPrzedluzona.Text = "Przedlużona gwarancja";
            this.cbPrzedluzona.UseVisualStyleBackColor = true;
            // 
            // btOk
            // 
            this.btOk.DialogResult = DialogResult.Cancel;
            this.btOk.Location = new Point(67, 129);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(75, 23);
            this.btOk.TabIndex = 8;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // Gwarancja
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(209, 161);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.cbPrzedluzona);
            this.Controls.Add(this.lbDataInstal);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lbDataZakup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbDataGwarancji);
            this.Controls.Add(this.cbGwarancja);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Gwarancja";
            this.Text = "Gwarancja";
            this.ZwykleOkno = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
