/*
 * Small dialog with a bar and two labels, which callers fill in through the public fields. When
 * its timer runs, it advances the bar every 500 ms and loops it.
 */
using System.Windows.Forms;

namespace servis
{
    public class progress : Form
    {
        public bool auto = false;

        public System.Windows.Forms.ProgressBar pb;
        public System.Windows.Forms.Label lbProgres;
        public System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;
        
        public progress()
        {
            InitializeComponent();

            if (auto) timer1.Enabled = true;
        }
        private void progress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the ticks once the form is closing.
            timer1.Enabled = false;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Maximum is 10, so the bar resets from 10 to 0 and then steps to 1, cycling through 1
            // to 10 every five seconds.
            if (pb.Value == pb.Maximum) pb.Value = 0;
            pb.Value++;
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
            this.pb = new System.Windows.Forms.ProgressBar();
            this.lbProgres = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // pb
            // 
            this.pb.Location = new System.Drawing.Point(23, 44);
            this.pb.Maximum = 10;
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(235, 8);
            this.pb.Step = 1;
            this.pb.TabIndex = 0;
            // 
            // lbProgres
            // 
            this.lbProgres.Location = new System.Drawing.Point(87, 27);
            this.lbProgres.Name = "lbProgres";
            this.lbProgres.Size = new System.Drawing.Size(111, 14);
            this.lbProgres.TabIndex = 1;
            this.lbProgres.Text = "0";
            this.lbProgres.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTitle
            // 
            this.lbTitle.Location = new System.Drawing.Point(35, 9);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(214, 14);
            this.lbTitle.TabIndex = 2;
            this.lbTitle.Text = "0";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 64);
            this.ControlBox = false;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbProgres);
            this.Controls.Add(this.pb);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "progress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.progress_FormClosing);
            this.ResumeLayout(false);

        }
    }
}
