/*
 * Shows, adds, exports and removes the binary attachments held in the shared obrazek table for one
 * RMA item. The table is bound through a BindingSource to the grid, so adding, removing and
 * positioning rows in bs is what the grid displays. Picking a row copies its name and extension
 * into the text boxes, and leaving the name box writes the name back to the current row. Saving
 * and previewing both write the current cell's bytes to disk through ZapiszNaDysk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using servis.classes;

namespace servis
{
    public class Obrazek : Form
    {
        /// <summary>
        /// Sits between obrazek.dt and the grid, so its Position is the selected attachment.
        /// </summary>
        BindingSource bs = new BindingSource();
        int pidPozRMA;
        /// <summary>
        /// Shared table object, so rows added or removed here are visible to its owner after the
        /// form closes.
        /// </summary>
        classes.obrazek obrazek;

        private servis.controls.myGrid dgZalaczniki;
        private servis.controls.myButton btOdlacz;
        private servis.controls.myButton btZalacz;
        private TextBox tbNazwa;
        private Label label1;
        private TextBox tbExt;
        private servis.controls.myButton btZapisz;
        private DataGridViewImageColumn obraz;
        private DataGridViewTextBoxColumn nazwa2;
        private DataGridViewTextBoxColumn pid_poz_rma;
        private DataGridViewTextBoxColumn ext2;
        private DataGridViewTextBoxColumn clPid;
        private IContainer components = null;

        public Obrazek(int pidPozRMA, classes.obrazek obrazek)
        {
            this.pidPozRMA = pidPozRMA;
            this.obrazek = obrazek;

            InitializeComponent();
        }

        private void btZalacz_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "(*.*)|*.*";
            // The dialog may change the process current directory, so both branches restore the
            // startup folder; the relative "tmp." preview file then lands there.
            if (fd.ShowDialog() == DialogResult.Cancel)
            {
                Directory.SetCurrentDirectory(Application.StartupPath);
                return;
            }
            Directory.SetCurrentDirectory(Application.StartupPath);
            // For example, "scan.jpeg" gives "JPEG"; this value becomes the row's ext.
            tbExt.Text = Path.GetExtension(fd.FileName).Replace(".", "").ToUpper();

            // The whole file is read into memory and stored in the row with an empty name, tied to
            // this form's RMA item.
            DataRow r = obrazek.dt.NewRow();
            r["nazwa"] = "";
            r["ext"] = tbExt.Text;
            r["obrazek"] = File.ReadAllBytes(fd.FileName);
            r["pid_poz_rma"] = pidPozRMA;
            obrazek.dt.Rows.Add(r);

            // Rows.Add appends, so the last position selects the new attachment.
            bs.Position = bs.Count - 1;

            tbNazwa.Text = "";
        }

        private void dgZalaczniki_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            if (sfd.ShowDialog() == DialogResult.Cancel)
            {
                Directory.SetCurrentDirectory(Application.StartupPath);
                return;
            }

            Directory.SetCurrentDirectory(Application.StartupPath);
            string dir = Path.GetDirectoryName(sfd.FileName);
            // Keeps only the text before the first dot and adds the stored extension, so
            // "raport.v2.pdf" with ext "PDF" is saved as "raport.PDF" in the chosen folder.
            ZapiszNaDysk(Path.Combine(dir ?? "", Path.GetFileName(sfd.FileName).Split('.')[0] + "." + tbExt.Text));
        }

        /// <summary>
        /// Writes the current cell's value as raw bytes, so the current cell must be in the image
        /// column; an existing file is overwritten.
        /// </summary>
        void ZapiszNaDysk(string file)
        {
            FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write);
            BinaryWriter writer = new BinaryWriter(new BufferedStream(stream));
            writer.Write((byte[])dgZalaczniki.CurrentCell.Value);

            writer.Flush();
            stream.Close();
            writer.Close();
        }

        private void dgZalaczniki_DoubleClick(object sender, EventArgs e)
        {
            string ext = tbExt.Text;
            if (String.IsNullOrEmpty(ext))
            {
                MessageBox.Show("Brak rozszerzenia załącznika. Podgląd nie jest dostępny.");
                return;
            }
            // The relative name resolves against the current directory, and each preview
            // overwrites the previous temporary file of that extension.
            string file = "tmp." + ext;
            ZapiszNaDysk(file);
            // Opens the file with whatever program the shell links to the extension.
            System.Diagnostics.Process.Start(file);
        }

        private void dgZalaczniki_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Failures such as a null cell value are ignored and leave the boxes unchanged.
            try
            {
                tbNazwa.Text = dgZalaczniki["nazwa2", e.RowIndex].Value.ToString();
                tbExt.Text = dgZalaczniki["ext2", e.RowIndex].Value.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the edited name into the current row; with no current row the exception is
        /// swallowed.
        /// </summary>
        private void tbNazwa_Leave(object sender, EventArgs e)
        {
            try
            {
                (bs.Current as DataRowView)["nazwa"] = tbNazwa.Text;
            }
            catch
            {
            }
        }

        private void btOdlacz_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy napewno usunąć załącznik", "", MessageBoxButtons.YesNo) == DialogResult.No) return;

            try
            {
                // The pid is read before removal, because afterwards the current row is a
                // different attachment.
                int pid = (int)dgZalaczniki.CurrentRow.Cells["clPid"].Value;

                tbNazwa.Text = tbExt.Text = "";
                bs.RemoveAt(bs.Position);
                // aktualizacja z widoku na tabelę.
                obrazek.Delete(pid);
            }
            catch
            {
                // Any failure, including no selected row, ends up in this message.
                MessageBox.Show("Wybierz pozycję");
            }
        }

        private void Obrazek_Load(object sender, EventArgs e)
        {
            tbExt.Text = tbNazwa.Text = "";
            // The grid is bound after bs gets its source, then the first row is selected.
            bs.DataSource = obrazek.dt;
            dgZalaczniki.DataSource = bs;

            bs.Position = 0;
        }

        private void Obrazek_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Leave may not fire when the window closes, so the name is saved here as well.
            tbNazwa_Leave(null, null);
        }

        private void dgZalaczniki_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Position is zero based, so the first of four rows shows "1/4"; an empty table shows
            // "0/0".
            this.Text = "Załącznik: " + (bs.Position + 1).ToString() + "/" + bs.Count;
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
            this.dgZalaczniki = new servis.controls.myGrid();
            this.obraz = new DataGridViewImageColumn();
            this.nazwa2 = new DataGridViewTextBoxColumn();
            this.pid_poz_rma = new DataGridViewTextBoxColumn();
            this.ext2 = new DataGridViewTextBoxColumn();
            this.clPid = new DataGridViewTextBoxColumn();
            this.btOdlacz = new servis.controls.myButton();
            this.btZalacz = new servis.controls.myButton();
            this.tbNazwa = new TextBox();
            this.label1 = new Label();
            this.tbExt = new TextBox();
            this.btZapisz = new servis.controls.myButton();
            ((ISupportInitialize)(this.dgZalaczniki)).BeginInit();
            this.SuspendLayout();
            // 
            // dgZalaczniki
            // 
            this.dgZalaczniki.AllowUserToAddRows = false;
            this.dgZalaczniki.AllowUserToDeleteRows = false;
            this.dgZalaczniki.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgZalaczniki.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgZalaczniki.ColumnHeadersVisible = false;
            this.dgZalaczniki.Columns.AddRange(new DataGridViewColumn[] {
            this.obraz,
            this.nazwa2,
            this.pid_poz_rma,
            this.ext2,
            this.clPid});
            this.dgZalaczniki.Location = new Point(12, 31);
            this.dgZalaczniki.MultiSelect = false;
            this.dgZalaczniki.Name = "dgZalaczniki";
            this.dgZalaczniki.ReadOnly = true;
            this.dgZalaczniki.RowHeadersVisible = false;
            this.dgZalaczniki.RowTemplate.Height = 350;
            this.dgZalaczniki.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgZalaczniki.Size = new Size(861, 422);
            this.dgZalaczniki.TabIndex = 0;
            this.dgZalaczniki.RowEnter += new DataGridViewCellEventHandler(this.dgZalaczniki_RowEnter);
            this.dgZalaczniki.DoubleClick += new EventHandler(this.dgZalaczniki_DoubleClick);
            this.dgZalaczniki.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dgZalaczniki_RowPostPaint);
            this.dgZalaczniki.DataError += new DataGridViewDataErrorEventHandler(this.dgZalaczniki_DataError);
            // 
            // obraz
            // 
            this.obraz.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.obraz.DataPropertyName = "obrazek";
            this.obraz.HeaderText = "Column1";
            this.obraz.Name = "obraz";
            this.obraz.ReadOnly = true;
            // 
            // nazwa2
            // 
            this.nazwa2.DataPropertyName = "nazwa";
            this.nazwa2.HeaderText = "nazwa";
            this.nazwa2.Name = "nazwa2";
            this.nazwa2.ReadOnly = true;
            this.nazwa2.Visible = false;
            // 
            // pid_poz_rma
            // 
            this.pid_poz_rma.DataPropertyName = "pid_poz_rma";
            this.pid_poz_rma.HeaderText = "pid_poz_rma";
            this.pid_poz_rma.Name = "pid_poz_rma";
            this.pid_poz_rma.ReadOnly = true;
            this.pid_poz_rma.Visible = false;
            // 
            // ext2
            // 
            this.ext2.DataPropertyName = "ext";
            this.ext2.HeaderText = "ext";
            this.ext2.Name = "ext2";
            this.ext2.ReadOnly = true;
            this.ext2.Visible = false;
            // 
            // clPid
            // 
            this.clPid.DataPropertyName = "pid";
            this.clPid.HeaderText = "pid";
            this.clPid.Name = "clPid";
            this.clPid.ReadOnly = true;
            this.clPid.Visible = false;
            // 
            // btOdlacz
            // 
            this.btOdlacz.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btOdlacz.FlatStyle = FlatStyle.Flat;
            this.btOdlacz.Location = new Point(707, 464);
            this.btOdlacz.Name = "btOdlacz";
            this.btOdlacz.Size = new Size(79, 27);
            this.btOdlacz.TabIndex = 1;
            this.btOdlacz.Text = "Odłącz";
            this.btOdlacz.UseVisualStyleBackColor = true;
            this.btOdlacz.Click += new EventHandler(this.btOdlacz_Click);
            // 
            // btZalacz
            // 
            this.btZalacz.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btZalacz.FlatStyle = FlatStyle.Flat;
            this.btZalacz.Location = new Point(792, 464);
            this.btZalacz.Name = "btZalacz";
            this.btZalacz.Size = new Size(79, 27);
            this.btZalacz.TabIndex = 2;
            this.btZalacz.Text = "Załącz";
            this.btZalacz.UseVisualStyleBackColor = true;
            this.btZalacz.Click += new EventHandler(this.btZalacz_Click);
            // 
            // tbNazwa
            // 
            this.tbNazwa.Location = new Point(48, 5);
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new Size(776, 20);
            this.tbNazwa.TabIndex = 3;
            this.tbNazwa.Leave += new EventHandler(this.tbNazwa_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(14, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(31, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Opis:";
            // 
            // tbExt
            // 
            this.tbExt.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.tbExt.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.tbExt.Location = new Point(830, 5);
            this.tbExt.Name = "tbExt";
            this.tbExt.ReadOnly = true;
            this.tbExt.Size = new Size(42, 21);
            this.tbExt.TabIndex = 5;
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btZapisz.FlatStyle = FlatStyle.Flat;
            this.btZapisz.Location = new Point(622, 464);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new Size(79, 27);
            this.btZapisz.TabIndex = 6;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new EventHandler(this.btZapisz_Click);
            // 
            // Obrazek
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(885, 492);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.tbExt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbNazwa);
            this.Controls.Add(this.btZalacz);
            this.Controls.Add(this.btOdlacz);
            this.Controls.Add(this.dgZalaczniki);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Obrazek";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Załączniki";
            this.Load += new EventHandler(this.Obrazek_Load);
            this.FormClosed += new FormClosedEventHandler(this.Obrazek_FormClosed);
            ((ISupportInitialize)(this.dgZalaczniki)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
