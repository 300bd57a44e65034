/*
 * Computes a control digit for a typed code by passing it to urzadzenie.CalculateControlDigit when
 * the button is clicked. Input longer than 12 characters after trimming is rejected with a
 * message. Shorter input is padded with leading zeros to 12 characters before the call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace servis
{
    public class Kalkulator : servis.controls.myForm
    {
        private Label label1;
        private TextBox textBox1;
        private servis.controls.myButton button1;
        private TextBox textBox2;
        private IContainer components = null;

        public Kalkulator()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (textBox1.Text.Trim().Length > 12)
            {
                MessageBox.Show("Kod może mieć do 12 cyfr!");
                return;
            }
            else if (textBox1.Text.Trim().Length < 12)
            {
                // The length test uses the trimmed text but PadLeft pads the untrimmed text, so
                // surrounding spaces count toward the 12. For example, "345" becomes
                // "000000000345" and is written back into the box.
                textBox1.Text = textBox1.Text.PadLeft(12, '0');
            }

            textBox2.Text = classes.urzadzenie.CalculateControlDigit(textBox1.Text).ToString();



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
            this.textBox1 = new TextBox();
            this.button1 = new servis.controls.myButton();
            this.textBox2 = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(31, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wpisz ean";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(34, 25);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(134, 20);
            this.textBox1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Location = new Point(53, 65);
            this.button1.Name = "button1";
            this.button1.Size = new Size(115, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Wylicz cyfrę";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(174, 25);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(22, 20);
            this.textBox2.TabIndex = 3;
            // 
            // Kalkulator
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(221, 107);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Kalkulator";
            this.Text = "Kalkulator";
            this.ZwykleOkno = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
