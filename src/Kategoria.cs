/*
 * A dialog that creates or edits a repair category: the user types a name that begins with a
 * numeric ID and a dot, ticks device boxes, and saving writes the category and its device links in
 * one transaction. ZrobKodyWyr turns the ticked boxes into an OR'd name filter over wyroby, and
 * every matching kod_wyr gets a kody_kategorie row pointing at the category. Before showing the
 * form, the caller sets pidRodzica, and sets pid for an existing category (zero means new); after
 * a successful save, zapisano and nazwa carry the result back.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using servis.controls;

namespace servis
{
    public class Kategoria : myForm
    {

        #region Kody urządzeń

        const int coD10 = 3106;

        const int coMera = 3110;

        const int coAlfa = 3009;

        const int coDelta = 495;

        const int coJota = 3067;

        const int coK10 = 3026;

        const int coMini = 3032;

        const int coZeta = 3111;

        const int coTeta = 422;

        const int coDf5 = 0;

        #endregion

        /// <summary>
        /// Pid nadrzednej kategorii
        /// </summary>
        public int pidRodzica;

        /// <summary>
        /// Czy zapisano 
        /// </summary>
        public bool zapisano;

        /// <summary>
        /// Nazwa wstawionej/uaktualnionej kategorii
        /// </summary>
        public string nazwa;

        /// <summary>
        /// Pid uaktualnianej kategorii
        /// </summary>
        public int pid;

        private Button btZapisz;
        private CheckBox cbD10;
        private TextBox tbKategoria;
        private CheckBox cbTeta;
        private CheckBox cbDF5;
        private CheckBox cbZeta;
        private CheckBox cbMera;
        private CheckBox cbDelta;
        private CheckBox cbAlfa;
        private CheckBox cbJota;
        private CheckBox cbMini;
        private CheckBox cbK10;
        private Button btAnuluj;
        private IContainer components = null;

        public Kategoria()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends one ILIKE clause plus " OR " per ticked box, then cuts the last four characters
        /// to drop the trailing " OR ". It needs at least one box ticked, which btZapisz_Click
        /// checks first. With only K10 ticked the result is (nazwa ILIKE '%kasa%k10%').
        /// </summary>
        private string ZrobKodyWyr()
        {
            string kody = "(";
            if (cbK10.Checked) kody += "nazwa ILIKE '%kasa%k10%' OR ";
            if (cbJota.Checked) kody += "nazwa ILIKE '%kasa%jota%' OR ";
            if (cbAlfa.Checked) kody += "nazwa ILIKE '%kasa%alfa%' OR ";
            if (cbDelta.Checked) kody += "nazwa ILIKE '%kasa%delta%' OR ";
            if (cbMini.Checked) kody += "nazwa ILIKE '%kasa%mini%' OR ";
            if (cbD10.Checked) kody += "nazwa ILIKE '%drukarka%d10%' OR ";
            if (cbMera.Checked) kody += "nazwa ILIKE '%drukarka%mera%' OR ";
            if (cbTeta.Checked) kody += "nazwa ILIKE '%kasa%teta%' OR ";
            if (cbZeta.Checked) kody += "nazwa ILIKE '%drukarka%zeta%' OR ";
            if (cbDF5.Checked) kody += "nazwa ILIKE '%drukarka%df-5%' OR ";

            kody = kody.Substring(0, kody.Length - 4);
            kody += ")";
            return kody;
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name stops the save before any database work starts.
            if (tbKategoria.Text.Trim() == "")
            {
                MessageBox.Show("Wpisz nazwę kategori");
                return;
            }
            int tmp;
            try
            {
                // The text before the first dot must parse as an integer; "12. Name" gives 12. The
                // value only validates the format and is not stored.
                tmp = Convert.ToInt32(tbKategoria.Text.Split('.')[0].Trim());
            }
            catch
            {
                MessageBox.Show("Poprzedź nazwę kategorii poprzez ID kategorii i kropkę");
                return;
            }

            // Without this check ZrobKodyWyr would get an empty clause list and could not build a
            // filter.
            if (!cbAlfa.Checked && !cbD10.Checked && !cbDelta.Checked && !cbDF5.Checked && !cbJota.Checked && !cbK10.Checked
                && !cbMera.Checked && !cbMini.Checked && !cbTeta.Checked && !cbZeta.Checked)
            {
                MessageBox.Show("Nie wybrałeś ani jednego urządzenia!");
                return;
            }

            // Doubling single quotes keeps a name such as O'Brien inside the SQL string literal.
            string nazwaSql = tbKategoria.Text.Replace("'", "''");

            MainForm.db.BeginTransaction();
            try
            {
                // A zero pid means a new category. RETURNING hands back the generated key, which
                // is stored in pid so the link rows below, and a later save from the same form,
                // refer to it.
                if (pid == 0)
                {
                    pid = (int)MainForm.db.GetValueSQL("INSERT INTO kat_napraw (nazwa, pid_rodzica) VALUES ('" + nazwaSql + "'," + pidRodzica + ") RETURNING pid");
                    DataTable dtKody = MainForm.db.GetDTFromDB("SELECT kod_wyr FROM wyroby WHERE kod_wyr > 0 AND " + ZrobKodyWyr());
                    for (int i = 0; i < dtKody.Rows.Count; i++)
                        MainForm.db.SQLCmd("INSERT INTO kody_kategorie (kod_wyrobu, pid_kategori) VALUES(" + dtKody.Rows[i]["kod_wyr"] + "," + pid + ")");
                }
                else
                {
                    MainForm.db.SQLCmd(String.Format("UPDATE kat_napraw SET nazwa = '{0}', pid_rodzica = {1} WHERE pid = {2}", 
                        nazwaSql, pidRodzica, pid)
                        );
                    // Old links are deleted before the re-insert, so devices that were unticked
                    // drop out and no link is duplicated.
                    MainForm.db.SQLCmd(String.Format("DELETE FROM kody_kategorie WHERE pid_kategori = {0}", pid));
                    DataTable dtKody = MainForm.db.GetDTFromDB("SELECT kod_wyr FROM wyroby WHERE kod_wyr > 0 AND " + ZrobKodyWyr());
                    for (int i = 0; i < dtKody.Rows.Count; i++)
                        MainForm.db.SQLCmd("INSERT INTO kody_kategorie (kod_wyrobu, pid_kategori) VALUES(" + dtKody.Rows[i]["kod_wyr"] + "," + pid + ")");
                }

                // Commits the category row and all its link rows together.
                MainForm.db.EndTransaction();
            }
            catch (Exception ex)
            {
                // A failed statement rolls the whole save back, so the shared connection is not
                // left inside the transaction.
                MainForm.db.Rollback();
                MessageBox.Show("Nie zapisano kategorii: " + ex.Message);
                return;
            }

            // These fields are set only on a successful commit, so a caller reading them after
            // Close can tell a save from a cancel.
            zapisano = true;
            nazwa = tbKategoria.Text;
            Close();
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Kategoria_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true when the lookup for this device/category pair yields a value that casts to
        /// int. Any exception from the query or the cast gives false.
        /// </summary>
        private bool SprawdzCB(int kodWyr, int pid)
        {
            try
            {
                int id = (int)MainForm.db.GetValueSQL(String.Format("SELECT pid FROM kody_kategorie WHERE kod_wyrobu = {0} AND pid_kategori = {1}",
                    kodWyr, pid));
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every device box starts ticked, so by default a new category links to all ten device
        /// name patterns.
        /// </summary>
        private void InitializeComponent()
        {
            this.btZapisz = new Button();
            this.cbD10 = new CheckBox();
            this.tbKategoria = new TextBox();
            this.cbTeta = new CheckBox();
            this.cbDF5 = new CheckBox();
            this.cbZeta = new CheckBox();
            this.cbMera = new CheckBox();
            this.cbDelta = new CheckBox();
            this.cbAlfa = new CheckBox();
            this.cbJota = new CheckBox();
            this.cbMini = new CheckBox();
            this.cbK10 = new CheckBox();
            this.btAnuluj = new Button();
            this.SuspendLayout();
            // 
            // btZapisz
            // 
            this.btZapisz.FlatStyle = FlatStyle.Flat;
            this.btZapisz.Location = new System.Drawing.Point(281, 100);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 27;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new EventHandler(this.btZapisz_Click);
            // 
            // cbD10
            // 
            this.cbD10.AutoSize = true;
            this.cbD10.Checked = true;
            this.cbD10.CheckState = CheckState.Checked;
            this.cbD10.FlatStyle = FlatStyle.Flat;
            this.cbD10.Location = new System.Drawing.Point(13, 67);
            this.cbD10.Name = "cbD10";
            this.cbD10.Size = new System.Drawing.Size(43, 17);
            this.cbD10.TabIndex = 26;
            this.cbD10.Text = "D10";
            this.cbD10.UseVisualStyleBackColor = true;
            // 
            // tbKategoria
            // 
            this.tbKategoria.Location = new System.Drawing.Point(12, 12);
            this.tbKategoria.Name = "tbKategoria";
            this.tbKategoria.Size = new System.Drawing.Size(348, 20);
            this.tbKategoria.TabIndex = 0;
            // 
            // cbTeta
            // 
            this.cbTeta.AutoSize = true;
            this.cbTeta.Checked = true;
            this.cbTeta.CheckState = CheckState.Checked;
            this.cbTeta.FlatStyle = FlatStyle.Flat;
            this.cbTeta.Location = new System.Drawing.Point(236, 67);
            this.cbTeta.Name = "cbTeta";
            this.cbTeta.Size = new System.Drawing.Size(45, 17);
            this.cbTeta.TabIndex = 24;
            this.cbTeta.Text = "Teta";
            this.cbTeta.UseVisualStyleBackColor = true;
            // 
            // cbDF5
            // 
            this.cbDF5.AutoSize = true;
            this.cbDF5.Checked = true;
            this.cbDF5.CheckState = CheckState.Checked;
            this.cbDF5.FlatStyle = FlatStyle.Flat;
            this.cbDF5.Location = new System.Drawing.Point(161, 67);
            this.cbDF5.Name = "cbDF5";
            this.cbDF5.Size = new System.Drawing.Size(46, 17);
            this.cbDF5.TabIndex = 23;
            this.cbDF5.Text = "DF-5";
            this.cbDF5.UseVisualStyleBackColor = true;
            // 
            // cbZeta
            // 
            this.cbZeta.AutoSize = true;
            this.cbZeta.Checked = true;
            this.cbZeta.CheckState = CheckState.Checked;
            this.cbZeta.FlatStyle = FlatStyle.Flat;
            this.cbZeta.Location = new System.Drawing.Point(87, 67);
            this.cbZeta.Name = "cbZeta";
            this.cbZeta.Size = new System.Drawing.Size(45, 17);
            this.cbZeta.TabIndex = 22;
            this.cbZeta.Text = "Zeta";
            this.cbZeta.UseVisualStyleBackColor = true;
            // 
            // cbMera
            // 
            this.cbMera.AutoSize = true;
            this.cbMera.Checked = true;
            this.cbMera.CheckState = CheckState.Checked;
            this.cbMera.FlatStyle = FlatStyle.Flat;
            this.cbMera.Location = new System.Drawing.Point(309, 67);
            this.cbMera.Name = "cbMera";
            this.cbMera.Size = new System.Drawing.Size(47, 17);
            this.cbMera.TabIndex = 21;
            this.cbMera.Text = "Mera";
            this.cbMera.UseVisualStyleBackColor = true;
            // 
            // cbDelta
            // 
            this.cbDelta.AutoSize = true;
            this.cbDelta.Checked = true;
            this.cbDelta.CheckState = CheckState.Checked;
            this.cbDelta.FlatStyle = FlatStyle.Flat;
            this.cbDelta.Location = new System.Drawing.Point(309, 45);
            this.cbDelta.Name = "cbDelta";
            this.cbDelta.Size = new System.Drawing.Size(48, 17);
            this.cbDelta.TabIndex = 20;
            this.cbDelta.Text = "Delta";
            this.cbDelta.UseVisualStyleBackColor = true;
            // 
            // cbAlfa
            // 
            this.cbAlfa.AutoSize = true;
            this.cbAlfa.Checked = true;
            this.cbAlfa.CheckState = CheckState.Checked;
            this.cbAlfa.FlatStyle = FlatStyle.Flat;
            this.cbAlfa.Location = new System.Drawing.Point(236, 45);
            this.cbAlfa.Name = "cbAlfa";
            this.cbAlfa.Size = new System.Drawing.Size(41, 17);
            this.cbAlfa.TabIndex = 19;
            this.cbAlfa.Text = "Alfa";
            this.cbAlfa.UseVisualStyleBackColor = true;
            // 
            // cbJota
            // 
            this.cbJota.AutoSize = true;
            this.cbJota.Checked = true;
            this.cbJota.CheckState = CheckState.Checked;
            this.cbJota.FlatStyle = FlatStyle.Flat;
            this.cbJota.Location = new System.Drawing.Point(161, 45);
            this.cbJota.Name = "cbJota";
            this.cbJota.Size = new System.Drawing.Size(43, 17);
            this.cbJota.TabIndex = 18;
            this.cbJota.Text = "Jota";
            this.cbJota.UseVisualStyleBackColor = true;
            // 
            // cbMini
            // 
            this.cbMini.AutoSize = true;
            this.cbMini.Checked = true;
            this.cbMini.CheckState = CheckState.Checked;
            this.cbMini.FlatStyle = FlatStyle.Flat;
            this.cbMini.Location = new System.Drawing.Point(87, 45);
            this.cbMini.Name = "cbMini";
            this.cbMini.Size = new System.Drawing.Size(42, 17);
            this.cbMini.TabIndex = 17;
            this.cbMini.Text = "Mini";
            this.cbMini.UseVisualStyleBackColor = true;
            // 
            // cbK10
            // 
            this.cbK10.AutoSize = true;
            this.cbK10.Checked = true;
            this.cbK10.CheckState = CheckState.Checked;
            this.cbK10.FlatStyle = FlatStyle.Flat;
            this.cbK10.Location = new System.Drawing.Point(13, 45);
            this.cbK10.Name = "cbK10";
            this.cbK10.Size = new System.Drawing.Size(42, 17);
            this.cbK10.TabIndex = 16;
            this.cbK10.Text = "K10";
            this.cbK10.UseVisualStyleBackColor = true;
            // 
            // btAnuluj
            // 
            this.btAnuluj.FlatStyle = FlatStyle.Flat;
            this.btAnuluj.Location = new System.Drawing.Point(188, 100);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 28;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new EventHandler(this.btAnuluj_Click);
            // 
            // Kategoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(371, 137);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.cbD10);
            this.Controls.Add(this.tbKategoria);
            this.Controls.Add(this.cbTeta);
            this.Controls.Add(this.cbDF5);
            this.Controls.Add(this.cbZeta);
            this.Controls.Add(this.cbMera);
            this.Controls.Add(this.cbDelta);
            this.Controls.Add(this.cbAlfa);
            this.Controls.Add(this.cbJota);
            this.Controls.Add(this.cbMini);
            this.Controls.Add(this.cbK10);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Kategoria";
            this.Text = "Kategoria";
            this.ZwykleOkno = true;
            this.Load += new EventHandler(this.Kategoria_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
