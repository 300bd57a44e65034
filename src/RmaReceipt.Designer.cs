namespace servis
{
    partial class RmaReceipt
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgKasyPodzespoly = new servis.controls.myGrid(this.components);
            this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typ_urzadzenia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clPid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jest = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.kod_wyrobu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btOk = new servis.controls.myButton(this.components);
            this.btAnuluj = new servis.controls.myButton(this.components);
            this.tbNr = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbData = new System.Windows.Forms.TextBox();
            this.tbKlient = new System.Windows.Forms.TextBox();
            this.tbNotatka = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dgZalaczniki = new servis.controls.myGrid(this.components);
            this.nazwa2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jest2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pid2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgKasyPodzespoly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgZalaczniki)).BeginInit();
            this.SuspendLayout();
            // 
            // dgKasyPodzespoly
            // 
            this.dgKasyPodzespoly.AllowUserToAddRows = false;
            this.dgKasyPodzespoly.AllowUserToDeleteRows = false;
            this.dgKasyPodzespoly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgKasyPodzespoly.BackgroundColor = System.Drawing.Color.White;
            this.dgKasyPodzespoly.ColumnHeadersHeight = 35;
            this.dgKasyPodzespoly.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgKasyPodzespoly.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nazwa,
            this.sn,
            this.typ_urzadzenia,
            this.lp,
            this.clPid,
            this.jest,
            this.kod_wyrobu,
            this.index});
            this.dgKasyPodzespoly.Drzewo = false;
            this.dgKasyPodzespoly.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgKasyPodzespoly.Location = new System.Drawing.Point(16, 27);
            this.dgKasyPodzespoly.LpVisible = true;
            this.dgKasyPodzespoly.Name = "dgKasyPodzespoly";
            this.dgKasyPodzespoly.NoColumnForResize = 0;
            this.dgKasyPodzespoly.readOnly = false;
            this.dgKasyPodzespoly.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgKasyPodzespoly.Size = new System.Drawing.Size(795, 158);
            this.dgKasyPodzespoly.TabIndex = 0;
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.nazwa.Width = 550;
            // 
            // sn
            // 
            this.sn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.sn.DataPropertyName = "sn";
            this.sn.HeaderText = "Numer seryjny";
            this.sn.Name = "sn";
            this.sn.ReadOnly = true;
            this.sn.Width = 150;
            // 
            // typ_urzadzenia
            // 
            this.typ_urzadzenia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.typ_urzadzenia.DataPropertyName = "typ_urzadzenia";
            this.typ_urzadzenia.HeaderText = "typ_urzadzenia";
            this.typ_urzadzenia.Name = "typ_urzadzenia";
            this.typ_urzadzenia.Visible = false;
            // 
            // lp
            // 
            this.lp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.lp.DataPropertyName = "lp";
            this.lp.HeaderText = "lp";
            this.lp.Name = "lp";
            this.lp.ReadOnly = true;
            this.lp.Visible = false;
            this.lp.Width = 25;
            // 
            // clPid
            // 
            this.clPid.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clPid.DataPropertyName = "pid";
            this.clPid.HeaderText = "pid";
            this.clPid.Name = "clPid";
            this.clPid.ReadOnly = true;
            this.clPid.Visible = false;
            // 
            // jest
            // 
            this.jest.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.jest.DataPropertyName = "jest";
            this.jest.FalseValue = "0";
            this.jest.HeaderText = "Jest";
            this.jest.Name = "jest";
            this.jest.TrueValue = "1";
            this.jest.Width = 35;
            // 
            // kod_wyrobu
            // 
            this.kod_wyrobu.DataPropertyName = "kod_wyrobu";
            this.kod_wyrobu.HeaderText = "kod_wyrobu";
            this.kod_wyrobu.Name = "kod_wyrobu";
            this.kod_wyrobu.Visible = false;
            // 
            // index
            // 
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "index";
            this.index.Name = "index";
            this.index.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(12, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "Kasy, drukarki, podzespoły";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(8, 188);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "Załączniki";
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOk.Location = new System.Drawing.Point(732, 421);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 4;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Wlaczony = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btAnuluj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAnuluj.Location = new System.Drawing.Point(651, 421);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 5;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // tbNr
            // 
            this.tbNr.Location = new System.Drawing.Point(261, 5);
            this.tbNr.Name = "tbNr";
            this.tbNr.ReadOnly = true;
            this.tbNr.Size = new System.Drawing.Size(50, 20);
            this.tbNr.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(234, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Nr:";
            // 
            // tbData
            // 
            this.tbData.Location = new System.Drawing.Point(317, 5);
            this.tbData.Name = "tbData";
            this.tbData.ReadOnly = true;
            this.tbData.Size = new System.Drawing.Size(60, 20);
            this.tbData.TabIndex = 8;
            // 
            // tbKlient
            // 
            this.tbKlient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbKlient.Location = new System.Drawing.Point(383, 5);
            this.tbKlient.Name = "tbKlient";
            this.tbKlient.ReadOnly = true;
            this.tbKlient.Size = new System.Drawing.Size(424, 20);
            this.tbKlient.TabIndex = 9;
            // 
            // tbNotatka
            // 
            this.tbNotatka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNotatka.Location = new System.Drawing.Point(12, 338);
            this.tbNotatka.Multiline = true;
            this.tbNotatka.Name = "tbNotatka";
            this.tbNotatka.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNotatka.Size = new System.Drawing.Size(795, 77);
            this.tbNotatka.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(13, 322);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Notatka";
            // 
            // dgZalaczniki
            // 
            this.dgZalaczniki.AllowUserToAddRows = false;
            this.dgZalaczniki.AllowUserToDeleteRows = false;
            this.dgZalaczniki.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgZalaczniki.BackgroundColor = System.Drawing.Color.White;
            this.dgZalaczniki.ColumnHeadersHeight = 35;
            this.dgZalaczniki.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgZalaczniki.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nazwa2,
            this.sn2,
            this.jest2,
            this.pid2});
            this.dgZalaczniki.Drzewo = false;
            this.dgZalaczniki.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgZalaczniki.Location = new System.Drawing.Point(12, 209);
            this.dgZalaczniki.LpVisible = true;
            this.dgZalaczniki.Name = "dgZalaczniki";
            this.dgZalaczniki.NoColumnForResize = 0;
            this.dgZalaczniki.readOnly = false;
            this.dgZalaczniki.Size = new System.Drawing.Size(795, 110);
            this.dgZalaczniki.TabIndex = 12;
            // 
            // nazwa2
            // 
            this.nazwa2.DataPropertyName = "nazwa2";
            this.nazwa2.HeaderText = "Nazwa";
            this.nazwa2.Name = "nazwa2";
            this.nazwa2.ReadOnly = true;
            this.nazwa2.Width = 700;
            // 
            // sn2
            // 
            this.sn2.DataPropertyName = "sn2";
            this.sn2.HeaderText = "Numer seryjny";
            this.sn2.Name = "sn2";
            this.sn2.ReadOnly = true;
            this.sn2.Visible = false;
            // 
            // jest2
            // 
            this.jest2.DataPropertyName = "jest2";
            this.jest2.FalseValue = "0";
            this.jest2.HeaderText = "Jest";
            this.jest2.Name = "jest2";
            this.jest2.TrueValue = "1";
            this.jest2.Width = 35;
            // 
            // pid2
            // 
            this.pid2.DataPropertyName = "pid2";
            this.pid2.HeaderText = "pid2";
            this.pid2.Name = "pid2";
            this.pid2.Visible = false;
            // 
            // RmaReceipt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 460);
            this.Controls.Add(this.dgZalaczniki);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbNotatka);
            this.Controls.Add(this.tbKlient);
            this.Controls.Add(this.tbData);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbNr);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgKasyPodzespoly);
            this.MinimumSize = new System.Drawing.Size(760, 460);
            this.Name = "PrzyjecieRMA";
            this.Text = "Przyjecie ZN";
            this.Load += new System.EventHandler(this.PrzyjecieRMA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgKasyPodzespoly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgZalaczniki)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private servis.controls.myGrid dgKasyPodzespoly;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private servis.controls.myButton btOk;
        private servis.controls.myButton btAnuluj;
        private System.Windows.Forms.TextBox tbNr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbData;
        private System.Windows.Forms.TextBox tbKlient;
        private System.Windows.Forms.TextBox tbNotatka;
        private System.Windows.Forms.Label label4;
        private servis.controls.myGrid dgZalaczniki;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn sn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typ_urzadzenia;
        private System.Windows.Forms.DataGridViewTextBoxColumn lp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clPid;
        private System.Windows.Forms.DataGridViewCheckBoxColumn jest;
        private System.Windows.Forms.DataGridViewTextBoxColumn kod_wyrobu;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn nazwa2;
        private System.Windows.Forms.DataGridViewTextBoxColumn sn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn jest2;
        private System.Windows.Forms.DataGridViewTextBoxColumn pid2;
    }
}
