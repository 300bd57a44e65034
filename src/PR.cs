/*
 * Implements a WinForms document form that edits one document: its header fields, its positions in
 * dgPozPr, and the attachments of the selected position in dgZalaczniki. Positions live in
 * pozPR.dtPozycje and reach the grid through the BindingSource bs, which hides rows whose haczyk
 * is 1 even though they stay in the table. PR_Load chooses between a new document (pr.id 0) and an
 * existing one, and Save validates, writes the header and positions between pr.StartDB and
 * pr.EndDB, and then reloads. Most actions call Save first, then open another form in a tab, pump
 * Application.DoEvents until that form's end flag is set, and finally rebuild the grid through
 * OdswiezGrida.
 */
#pragma warning disable 612,618
#pragma warning disable 0219
#pragma warning disable CS0618
namespace servis
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using servis.classes;
    using servis.controls;

    public class PR : myForm
    {
        /// <summary>
        /// Only PR_Load reads this flag: when it is true the save and finish buttons are disabled,
        /// so a caller must set it before the form loads.
        /// </summary>
        public bool blokujZapis;
        private myButton btZapisz;
        public myGrid dgPozPr
            ;
        private CheckBox hrWydrukowany;
        private myButton btDrukuj;
        private myButton btAnuluj;
        private CheckBox hrOplata;
        private TextBox hrZlecenie;
        private Label label7;
        private ComboBox cbListy;
        private myButton btWZ;
        private myButton btUsun;
        private myButton btDodaj;
        private myButton btMetka;
        private myButton btCzęści;
        private myButton btNaprawy;
        private TextBox hrNrSAP;
        private Label label8;
        private myButton btWyslijSAP;
        private Label label15;
        private TextBox hrUwagi;
        private Label label17;
        private TextBox tbNotatka;
        private Label label12;
        private myButton btUsun2;
        private myButton btDodaj2;
        private myButton btDrukujPN;
        private myButton btZakoncz;
        private myGrid dgZalaczniki;
        private Label lbInfo;
        private Timer timer1;
        /// <summary>
        /// Holds the document number and date. Save reads DocumentNumber and DataDok and writes
        /// back whatever number pr.Save hands out, and PR_Load and the actions set IDGlownegoDok.
        /// </summary>
        private numeryDok nuDok;
        /// <summary>
        /// The constructor sets its id. Throughout the form, id 0 means the header has not been
        /// stored yet, and Save replaces it with the id returned on insert.
        /// </summary>
        public classes.pr pr = new classes.pr();
        /// <summary>
        /// Besides holding dtPozycje for the grid, its Values record serves as a scratch record
        /// that Delete, Save and Fill work from. The handlers reset Values.id to 0 after adding
        /// rows and set Values.id_dok before reloading.
        /// </summary>
        public classes.PrPosition pozPR = new classes.PrPosition();
        private classes.wyrob wyroby = new classes.wyrob();
        private classes.urzadzenie urzadzenia = new classes.urzadzenie();
        /// <summary>
        /// Its dt holds the attachments of the position last entered in dgPozPr. It is refilled by
        /// dgPozPr_RowEnter and used by the attachment add and delete buttons.
        /// </summary>
        private classes.obrazek obrazek = new classes.obrazek();
        /// <summary>
        /// Sits between pozPR.dtPozycje and dgPozPr. Its Position is saved and restored around
        /// reloads, and the handlers read its Current row for the selected position.
        /// </summary>
        private BindingSource bs = new BindingSource();
        private KlientPlatnik klientPlatnik1;
        private DataGridViewTextBoxColumn nazwa;
        private DataGridViewTextBoxColumn ext;
        private DataGridViewTextBoxColumn dir;
        private DataGridViewTextBoxColumn guid;
        private DataGridViewTextBoxColumn pid2;
        private DataGridViewTextBoxColumn pid_poz_rma;
        private DataGridViewTextBoxColumn stempel;
        private DataGridViewTextBoxColumn id_pr_poz;
        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem kopiujToolStripMenuItem;
        private ToolStripMenuItem załóżNowąPozycjęToolStripMenuItem;
        private ToolStripMenuItem ZalozNnowychToolStripMenuItem;
        /// <summary>
        /// Shown by the duplicate menu item as an inline prompt. Its designer text "Ile razy: 1"
        /// has the shape that tbWpiszIlosc_KeyDown splits on the colon.
        /// </summary>
        private myTextBox tbWpiszIlosc;
        private DataGridViewImageColumn info;
        private DataGridViewTextBoxColumn opis;
        private DataGridViewCheckBoxColumn wybrana;
        private DataGridViewTextBoxColumn clNazwa;
        private DataGridViewTextBoxColumn index;
        private DataGridViewTextBoxColumn clSN;
        private DataGridViewTextBoxColumn clIlosc;
        private DataGridViewTextBoxColumn rozpoczeta;
        private DataGridViewTextBoxColumn zakonczona;
        private DataGridViewComboBoxColumn clTyp;
        private DataGridViewComboBoxColumn clWysylka;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn nrKL;
        private DataGridViewTextBoxColumn nr_wz;
        private DataGridViewTextBoxColumn clId;
        private DataGridViewTextBoxColumn clId_dok;
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn id_www;
        private DataGridViewTextBoxColumn id_rma_poz;
        private DataGridViewTextBoxColumn haczyk;
        private DataGridViewTextBoxColumn kod_wyrobu;
        private DataGridViewTextBoxColumn pid_kl_poz;

        /// <summary>
        /// The id is stored before InitializeComponent, and pozPR is pointed at the same document
        /// id and grid. The three context menu handlers are attached here, not in
        /// InitializeComponent.
        /// </summary>
        public PR(int id) : base()
        {
            this.pr.id = id;
            InitializeComponent();
            this.BackColor = Color.FromArgb(204, 255, 204);
            pozPR.Values.id_dok = id;
            pozPR.dgPozycje = this.dgPozPr;
            ZalozNnowychToolStripMenuItem.Click += new EventHandler(ZalozNnowychToolStripMenuItem_Click);
            załóżNowąPozycjęToolStripMenuItem.Click += new EventHandler(ZałóżNowąPozycjęToolStripMenuItem_Click);
            kopiujToolStripMenuItem.Click += new EventHandler(KopiujToolStripMenuItem_Click);
        }

        /// <summary>
        /// Runs once when the form loads, after callers have had a chance to set blokujZapis, pr
        /// fields or pozPR.dtPozycje. It prepares the lookup columns, then fills the controls
        /// either for a new document or from the stored one, and finally applies the TK mode
        /// lockout and the row filter.
        /// </summary>
        private void PR_Load(object sender, EventArgs e)
        {
            if (blokujZapis)
            {
                this.btZapisz.Enabled = this.btZakoncz.Enabled = false;
            }
            // Each lookup table is given a table name, and the same name is added to
            // dgPozPr.cbList, so the names set here and the names added must stay in step.
            nuDok.GlownyDok = numeryDok.Glowny.Pr;
            this.clTyp.DisplayMember = "typ";
            this.clTyp.ValueMember = "id";
            this.clTyp.DataSource = servis.classes.system.GetTypy();
            (this.clTyp.DataSource as DataTable).TableName = "no2";
            this.dgPozPr.cbList.Add("no2");
            this.clWysylka.DisplayMember = "inne";
            this.clWysylka.ValueMember = "id";
            this.clWysylka.DataSource = servis.classes.system.GetInne();
            (this.clWysylka.DataSource as DataTable).TableName = "no3";
            this.dgPozPr.cbList.Add("no3");

            // The grid calls back into keyF1 with a serial number, which adds a position for the
            // matching device.
            this.dgPozPr.keyF1 = keyF1;
            this.dgPozPr.pozycja = this.pozPR;
            this.dgPozPr.obsluzNumerFiskalny = true;
            this.klientPlatnik1.tbKosztyTransportu.Visible = this.klientPlatnik1.lbKosztyTramsportu.Visible = true;
            // New document: the number comes from pr.GetNextDocNumber(0) and the date is today.
            // The grid is filled from the database only when no position table exists yet; rows
            // placed in pozPR.dtPozycje before the form loads are kept and only rebound.
            if (pr.id == 0)
            {
                nuDok.DocumentNumber = pr.GetNextDocNumber(0).ToString();
                nuDok.DataDok = DateTime.Today.ToShortDateString();
                this.hrWydrukowany.Checked = false;
                if (pozPR.dtPozycje == null)
                {
                    OdswiezGrida(true);
                }
                else
                {
                    OdswiezGrida(false);
                }
                // The payer's debt is looked up only when its kunnr is set. A missing row or a
                // value that will not cast to decimal throws inside the try and leaves naleznosci
                // at 0, so no warning is shown; a positive amount is shown unless
                // MainForm.dorvabexLoged is set.
                decimal naleznosci = 0;
                if (!string.IsNullOrEmpty(pr.platnik.kunnr))
                {
                    Database mDB = new Database();
                    mDB.OpenDB(Database.GetConnectionStrXeon("portal_dealera"));
                    try
                    {
                        naleznosci = (decimal)mDB.GetValueSQL("SELECT naleznosc_przet FROM sap_client WHERE kunnr = '" + pr.platnik.kunnr.Replace("'", "''") + "'");
                    }
                    catch { }
                    mDB.CloseConnectionDB();
                }
                if (naleznosci > 0)
                {
                    if (!MainForm.dorvabexLoged)
                    {
                        MessageBox.Show("Płatnik jest zadłużony: " + naleznosci);
                    }
                }
                // Repairs and calculation stay off until the first successful save, where
                // btZapisz_Click turns them back on.
                this.btNaprawy.Wlaczony = this.btCzęści.Wlaczony = false;
                // A new document passes the negated id_pz, while a stored one passes pr.id further
                // down. For example, id_pz 57 gives -57 here.
                nuDok.IDGlownegoDok = -pr.id_pz;
            }
            else
            {
                // Existing document: the header is loaded and copied into the controls, and
                // positions are refilled from the database. The client and payer panel is locked
                // unless the user has serwis_admin; in that case only the recipient group is
                // editable and the client group stays disabled.
                pr.Fill(pr.id);
                this.hrWydrukowany.Checked = pr.wydrukowany;
                this.hrOplata.Checked = pr.oplata;
                this.hrZlecenie.Text = pr.nr_zlecenia;
                this.hrNrSAP.Text = pr.nr_sap;
                this.hrUwagi.Text = pr.uwagi;
                OdswiezGrida(true);
                cbListy.DisplayMember = "list";
                cbListy.DataSource = pr.GetListyPrzewozowe(pr.id);
                this.btNaprawy.Wlaczony = this.btCzęści.Wlaczony = true;
                nuDok.IDGlownegoDok = pr.id;
                klientPlatnik1.Enabled = false;

                if (classes.uzytkownicy.SprawdzUprawnienie("serwis_admin"))
                {
                    klientPlatnik1.Enabled = true;
                    klientPlatnik1.gbOdbiorca.Enabled = true;
                    klientPlatnik1.gbKlient.Enabled = false;
                }
            }
            // This is assigned after both branches so that the panel receives the header already
            // filled by pr.Fill or prepared by the caller.
            klientPlatnik1.Dokument = pr;

            // The note shown comes from the goods receipt with id pr.id_pz, and tbNotatka is
            // read-only (set in InitializeComponent).
            if (pr.id_pz > 0)
            {
                classes.GoodsReceipt pz = new classes.GoodsReceipt();
                pz.Find(pr.id_pz);
                this.tbNotatka.Text = pz.notatka;
            }

            servis.classes.system.SendClick(this);
            // In TK mode, attachments, position editing, saving, calculation, WZ, finishing and
            // the client panel are all switched off.
            if (servis.MainForm.IsTkMode)
            {
                this.dgZalaczniki.Enabled = false;
                this.btUsun2.Enabled = this.btDodaj2.Enabled = this.btZapisz.Enabled = this.btCzęści.Wlaczony = this.btDodaj.Enabled = this.btUsun.Enabled = this.btWZ.Enabled =
                this.btZakoncz.Enabled = this.btUsun2.Enabled = this.btDodaj2.Enabled = this.klientPlatnik1.Enabled = false;
            }

            // Rows with haczyk 1 stay in dtPozycje, where Save and the WZ checks still see them,
            // but they are not shown. The attachment buttons start disabled until dgPozPr_RowEnter
            // finds readable ids on a row.
            bs.Filter = "haczyk = 0";
            this.btUsun2.Enabled = this.btDodaj2.Enabled = false;
        }

        /// <summary>
        /// Opens the product picker modally. If a product was chosen, a row is appended with id 0,
        /// which marks it as unsaved until Save. inne defaults to 7 only when the document has no
        /// id_pz. OdswiezGrida(false) rebinds without refilling, because refilling would drop the
        /// unsaved row, and the last bs position then selects the new row.
        /// </summary>
        private void btDodaj_Click(object sender, EventArgs e)
        {
            Wyroby wr = new Wyroby();
            wr.selectMode = true;
            wr.ZwykleOkno = true;
            wr.ShowDialog();
            if (wr.wybrany)
            {
                DataRow dr = pozPR.dtPozycje.Rows.Add();
                dgPozPr.DataSource = bs;
                dgPozPr.Focus();
                #region nowy wiersz
                dr["ilosc"] = 1;
                dr["nazwa"] = wr.Product.nazwa;
                dr["id_dok"] = pr.id;
                dr["haczyk"] = 0;
                dr["wybrana"] = 0;
                dr["id_rma_poz"] = 0;
                dr["kod_wyrobu"] = wr.Product.kod_wyr;
                dr["id"] = 0;
                dr["index"] = wr.Product.index;
                if (pr.id_pz == 0) dr["inne"] = 7;
                #endregion nowy wiersz
                pozPR.Values.id = 0;
                OdswiezGrida(false);
                bs.Position = bs.Count - 1;
            }
        }

        /// <summary>
        /// Deletes through pozPR.Values using the current row's id, then rebinds without refilling,
        /// so the grid shows whatever pozPR.Delete left in dtPozycje.
        /// </summary>
        private void btUsun_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Usunąć pozycję?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                pozPR.Values.id = (int)(bs.Current as DataRowView).Row["id"];
                pozPR.Delete();
                OdswiezGrida(false);
            }
        }

        /// <summary>
        /// Also called directly by the attachment buttons with a synthetic event, to reload
        /// attachments for the current row. If either id cell is null or not an int, the cast
        /// throws and both attachment buttons are disabled. Otherwise the attachments are loaded
        /// for the pair (id_rma_poz, clId), and the quantity cell is editable only when id_rma_poz
        /// is 0.
        /// </summary>
        private void dgPozPr_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            int pid_rma_poz = 0;
            int id_rma_poz = 0;
            try
            {
                pid_rma_poz = (int)dgPozPr["id_rma_poz", e.RowIndex].Value;
                id_rma_poz = (int)dgPozPr["clId", e.RowIndex].Value;
            }
            catch
            {
                this.btDodaj2.Enabled = this.btUsun2.Enabled = false;
                return;
            }
            if (!servis.MainForm.IsTkMode)
            {
                this.btUsun2.Enabled = this.btDodaj2.Enabled = true;
            }

            // A failing attachment load leaves dgZalaczniki showing whatever it was bound to
            // before.
            try
            {
                classes.obrazek obr = new classes.obrazek();
                obrazek.dt = obr.Fill(pid_rma_poz, id_rma_poz);
                dgZalaczniki.DataSource = obrazek.dt;
            }
            catch { }
            #region naprawa
            try
            {
                if ((int)dgPozPr["id_rma_poz", e.RowIndex].Value == 0)
                {
                    dgPozPr["clilosc", e.RowIndex].ReadOnly = false;
                }
                else
                {
                    dgPozPr["clilosc", e.RowIndex].ReadOnly = true;
                }
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// Passes the image through AlterTransparency and returns it as PNG bytes, for storing in
        /// the byte[] info column.
        /// </summary>
        private byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            imageIn = servis.classes.system.AlterTransparency(imageIn);
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            return ms.ToArray();
        }

        /// <summary>
        /// With filuj true, pozPR.Fill is called first; with false, only the current dtPozycje is
        /// reworked and rebound. Every change to dtPozycje goes through here so that the info icon
        /// column is rebuilt.
        /// </summary>
        private void OdswiezGrida(bool filuj)
        {
            if (filuj) pozPR.Fill();
            try
            {
                // Column 0 is dropped and replaced by an empty byte[] column named info at ordinal
                // 0. After a fill, column 0 is the text info column; on a second call it is the
                // byte[] column itself. Either way the icons are gone afterwards, which is why the
                // loop below sets them again on every row.
                pozPR.dtPozycje.Columns.RemoveAt(0);
                pozPR.dtPozycje.Columns.Add("info", Type.GetType("System.Byte[]")).SetOrdinal(0);
            }
            catch { }
            // The icon is re-encoded once per row; a row that rejects the value keeps a null icon
            // and the loop carries on.
            for (int i = 0; i < pozPR.dtPozycje.Rows.Count; i++)
            {
                try
                {
                    pozPR.dtPozycje.Rows[i]["info"] = imageToByteArray(servis.Properties.Resources.info);
                }
                catch { }
            }
            // bs is rebound before the grid so that the grid picks up the new table through bs,
            // while the haczyk filter set in PR_Load stays on bs.
            bs.DataSource = pozPR.dtPozycje;
            dgPozPr.DataSource = bs;
            try
            {
                dgPozPr.Columns["info"].DisplayIndex = 0;
                dgPozPr.Columns["info"].Width = 30;
            }
            catch { }
        }

        /// <summary>
        /// Only the info column reacts. It loads the receipt items of pr.id_pz, keeps those with
        /// haczyk 1 and the hovered row's id_rma_poz, and joins their names with ", ". A non-empty
        /// result is shown in lbInfo at X = grid X + 50 and Y = grid Y + row height × row index +
        /// 40; for example, row 2 with height 22 at grid Y 257 gives Y = 341. The timer then hides
        /// the label.
        /// </summary>
        private void dgPozPr_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
            try
            {
                if (dgPozPr.Columns[e.ColumnIndex].Name == "info")
                {
                    int id_rma_poz = (int)dgPozPr["id_rma_poz", e.RowIndex].Value;
                    DataTable dt = new servis.classes.GoodsReceiptItem().Fill(pr.id_pz);
                    var tmp = from p in dt.AsEnumerable()
                              where p.Field<int>("haczyk") == 1 && p.Field<int>("id_rma_poz") == id_rma_poz
                              select p;
                    string nazwy = "";
                    foreach (DataRow r in tmp)
                    {
                        if (nazwy != "") nazwy += ", ";
                        nazwy += r["nazwa"];
                    }
                    if (nazwy != "")
                    {
                        lbInfo.Text = " " + nazwy + " ";
                        lbInfo.Location = new Point(dgPozPr.Location.X + 50, dgPozPr.Location.Y + dgPozPr.RowTemplate.Height * e.RowIndex + 40);
                        lbInfo.Visible = true;
                        timer1.Enabled = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The timer acts as a one-shot: after one interval (3000 ms in InitializeComponent) it
        /// hides the label and stops itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            lbInfo.Visible = false;
            timer1.Enabled = false;
        }

        /// <summary>
        /// Looks up a device by serial number and appends a row with the same defaults as
        /// btDodaj_Click plus that serial number, without the inne default and without moving the
        /// position. It returns true once the row is added, and false only when urz is null.
        /// </summary>
        public override bool keyF1(string sn, classes.pozycja poz)
        {
            classes.urzadzenie urz = new classes.urzadzenie();
            urz.GetUrzadzenieBySn(sn);
            if (urz != null)
            {
                DataRow dr = pozPR.dtPozycje.Rows.Add();
                dgPozPr.DataSource = bs;
                dgPozPr.Focus();
                #region nowy wiersz
                dr["ilosc"] = 1;
                dr["nazwa"] = urz.nazwa;
                dr["id_dok"] = pr.id;
                dr["haczyk"] = 0;
                dr["wybrana"] = 0;
                dr["id_rma_poz"] = 0;
                dr["kod_wyrobu"] = urz.kodWyrobu;
                dr["id"] = 0;
                dr["sn"] = sn;
                dr["index"] = urz.index;
                #endregion nowy wiersz
                pozPR.Values.id = 0;
                OdswiezGrida(false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the current row's typ and inne into every row of dtPozycje, including the rows
        /// hidden by the haczyk filter and the current row itself. The cell values are cast to int,
        /// so a row with an empty combo cell throws.
        /// </summary>
        private void KopiujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int typNaprawy = (int)dgPozPr.CurrentRow.Cells["clTyp"].Value;
            int wysylka = (int)dgPozPr.CurrentRow.Cells["clWysylka"].Value;
            foreach (DataRow r in pozPR.dtPozycje.Rows)
            {
                r["typ"] = typNaprawy;
                r["inne"] = wysylka;
            }
        }

        /// <summary>
        /// Clones the current row's quantity, name, serial number, product code, index, typ and
        /// inne into a new unsaved row with id 0, id_rma_poz 0 and status 2. Nothing is written
        /// until Save.
        /// </summary>
        private void ZałóżNowąPozycjęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow gridRow = dgPozPr.CurrentRow;
            DataRow dr = pozPR.dtPozycje.Rows.Add();
            dgPozPr.Focus();
            #region nowy wiersz
            dr["ilosc"] = gridRow.Cells["clIlosc"].Value;
            dr["nazwa"] = gridRow.Cells["clNazwa"].Value;
            dr["sn"] = gridRow.Cells["clSN"].Value;
            dr["id_dok"] = pr.id;
            dr["haczyk"] = 0;
            dr["wybrana"] = 0;
            dr["id_rma_poz"] = 0;
            dr["kod_wyrobu"] = gridRow.Cells["kod_wyrobu"].Value;
            dr["id"] = 0;
            dr["inne"] = gridRow.Cells["clWysylka"].Value;
            dr["typ"] = gridRow.Cells["clTyp"].Value;
            dr["index"] = gridRow.Cells["index"].Value;
            dr["status"] = 2;
            #endregion nowy wiersz
            pozPR.Values.id = 0;
            OdswiezGrida(false);
        }

        /// <summary>
        /// Shows the count prompt and selects its last character so that typing replaces it. With
        /// "Ile razy: 1", the length is 11, so SelectionStart is 10 and the "1" is selected.
        /// </summary>
        private void ZalozNnowychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tbWpiszIlosc.Visible = true;
            tbWpiszIlosc.Focus();
            tbWpiszIlosc.SelectionLength = 1;
            tbWpiszIlosc.SelectionStart = tbWpiszIlosc.Text.Length - 1;
        }

        /// <summary>
        /// Enter splits the text on ':' and parses the second part: "Ile razy: 3" gives " 3", which
        /// trims to 3. Text without a colon, or with a non-number, throws and shows the message
        /// while the prompt stays open. Escape hides the prompt.
        /// </summary>
        private void tbWpiszIlosc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var tab = tbWpiszIlosc.Text.Split(':');
                try
                {
                    int przepisaniaNaPozycja = Convert.ToInt32(tab[1].Trim());
                    tbWpiszIlosc.Visible = false;
                    PowielPozycje(przepisaniaNaPozycja);
                }
                catch
                {
                    MessageBox.Show("Wpisz poprawną ilość");
                }
            }
            if (e.KeyCode == Keys.Escape) tbWpiszIlosc.Visible = false;
        }

        /// <summary>
        /// Duplicates a stored position ile times, together with its repairs and their category
        /// rows. The source row is read from pr_poz by the current clId; an unsaved row with id 0
        /// finds no row, Rows[0] throws, and the user is asked to save first. For example, ile 3 on
        /// a position with 2 repairs, each with 1 category row, creates 3 positions, 6 repairs and
        /// 6 category rows.
        /// </summary>
        private void PowielPozycje(int ile)
        {
            DataRow dr;
            try
            {
                dr = MainForm.db.GetDTFromDB(String.Format("SELECT * FROM pr_poz WHERE id = {0}", this.dgPozPr.CurrentRow.Cells["clId"].Value)).Rows[0];
            }
            catch
            {
                MessageBox.Show("Najpierw zapisz pozycję");
                return;
            }

            // pozPR.Values is loaded once from the stored row, and each pozPR.Save below writes it
            // again, returning the new position id.
            pozPR.Values.id_dok = pr.id;
            pozPR.Values.ilosc = (int)dr["ilosc"];
            pozPR.Values.index = dr["index"].ToString();
            pozPR.Values.inne = (int)dr["inne"];
            pozPR.Values.kod_wyrobu = (int)dr["kod_wyrobu"];
            pozPR.Values.nazwa = dr["nazwa"].ToString();
            pozPR.Values.sn = dr["sn"].ToString();
            pozPR.Values.typ = (int)dr["typ"];

            DataTable natab = MainForm.db.GetDTFromDB(String.Format("SELECT * FROM pr_naprawy WHERE pid_pr_poz = {0} ORDER BY pid", dgPozPr.CurrentRow.Cells["clId"].Value));
            classes.naprawy nap = new servis.classes.naprawy();

            // EndTransaction runs in finally, so it also runs when a save throws partway; the
            // exception then propagates out of this handler and skips the refresh.
            MainForm.db.BeginTransaction();
            try
            {
            for (int x = 0; x < ile; x++)
            {
                int nowePid_pr_poz = pozPR.Save();
                for (int i = 0; i < natab.Rows.Count; i++)
                {
                    nap.id_sewisu = (int)natab.Rows[i]["id_serwisu"];
                    nap.login = natab.Rows[i]["login"].ToString();
                    nap.nr_modulu = natab.Rows[i]["nr_modulu"].ToString();
                    nap.nr_nowy_modulu = natab.Rows[i]["nr_nowy_modulu"].ToString();
                    nap.opis_naprawy1 = natab.Rows[i]["opis_naprawy1"].ToString();
                    nap.opis_naprawy2 = natab.Rows[i]["opis_naprawy2"].ToString();
                    nap.opis_uszkodzenia = natab.Rows[i]["opis_uszkodzenia"].ToString();
                    nap.opis_wymiany = natab.Rows[i]["opis_wymiany"].ToString();
                    nap.pid_kategori = (int)natab.Rows[i]["pid_kategori"];
                    nap.pid_kat_naprawy = (int)natab.Rows[i]["pid_kat_naprawy"];
                    nap.pid_naprawy = (int)natab.Rows[i]["pid_naprawy"];
                    // Each copied repair points at the position created in this pass, and its own
                    // new pid is used for copying its categories.
                    nap.pid_pr_poz = nowePid_pr_poz;
                    nap.pid_uszkodzenia = (int)natab.Rows[i]["pid_uszkodzenia"];
                    nap.pid_wymiany = (int)natab.Rows[i]["pid_wymiany"];
                    nap.rozpoczeta = (int)natab.Rows[i]["rozpoczeta"];
                    nap.zakonczona = (int)natab.Rows[i]["zakonczona"];
                    nap.data_zakonczenia = natab.Rows[i]["data_zakonczenia"].ToString();
                    int nowypid = nap.Save(null, null, 0, null, null);

                    DataTable kategorie = MainForm.db.GetDTFromDB(String.Format("SELECT * FROM naprawy_kategorie WHERE pid_naprawy = {0} ORDER BY pid", natab.Rows[i]["pid"]));
                    for (int j = 0; j < kategorie.Rows.Count; j++)
                    {
                        MainForm.db.SQLCmd(String.Format("INSERT INTO naprawy_kategorie (pid_naprawy, pid_kat1, pid_kat2, pid_kat3) VALUES({0}, {1}, {2} , {3})", nowypid, kategorie.Rows[j]["pid_kat1"], kategorie.Rows[j]["pid_kat2"], kategorie.Rows[j]["pid_kat3"]));
                    }
                }
            }
            }
            finally
            {
                MainForm.db.EndTransaction();
            }
            OdswiezGrida(true);
        }

        /// <summary>
        /// After a successful save, the WZ, repairs and calculation buttons are enabled and the
        /// grid is reloaded from the database. Validation failures leave the form unchanged.
        /// </summary>
        private void btZapisz_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                this.btWZ.Enabled = true;
                this.btNaprawy.Wlaczony =
                this.btCzęści.Wlaczony = true;
                pozPR.Values.id_dok = pr.id;
                OdswiezGrida(true);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                MessageBox.Show("Zapisano poprawnie");
            }
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The position is remembered because Save and the final reload rebuild the binding. Each
        /// of pz, wz and rma is "number/date" from nuDok, or blank when its number is blank. The
        /// payer fields come from pr.GetKlient for this document, while e-mail and phone come from
        /// pr.platnik.
        /// </summary>
        private void btDrukuj_Click(object sender, EventArgs e)
        {
            int pos = bs.Position;
            if (Save())
            {
                this.btNaprawy.Wlaczony = this.btCzęści.Wlaczony = true;
                servis.AppReports.Raport raport = new servis.AppReports.Raport();
                string pz = this.nuDok.PzNumber + "/" + this.nuDok.DataPZ;
                string wz = this.nuDok.WzNumber + "/" + this.nuDok.DataWZ;
                string rma = this.nuDok.ZnNumber + "/" + this.nuDok.DataZN;
                if (this.nuDok.PzNumber == "") pz = "";
                if (this.nuDok.WzNumber == "") wz = "";
                if (this.nuDok.ZnNumber == "") rma = "";
                servis.classes.dokument.Klient k = pr.GetKlient("pr", pr.id);
                raport.PrintDoc(pr, new Dictionary<string, string>() {
                    { "pz", pz },
                    { "wz", wz },
                    { "spedycja", "Opłata spedycyjna: " + (pr.oplata ? "TAK" : "NIE") },
                    { "tel", pr.klient.tel },
                    { "platnik", k.pNazwa },
                    { "pkod", k.pKod },
                    { "pmiasto", k.pMiasto },
                    { "pulica", k.pUlica },
                    { "pemail", pr.platnik.email },
                    { "ptel", pr.platnik.tel },
                    { "notatka", this.tbNotatka.Text },
                    { "uwagi", pr.uwagi },
                    { "rma", rma }
                });
                OdswiezGrida(true);
                bs.Position = pos;
            }
        }

        /// <summary>
        /// Returns false without writing when Valid fails. The delivery note found by id_pz is
        /// loaded before pr.Save, so that it can be re-pointed at this document afterwards.
        /// pr.Save(ref nrDok, ...) gates the rest and may change the number, which is written back
        /// to nuDok on both paths. On success the header is inserted (id 0) or updated between
        /// StartDB and EndDB, and then the positions are stored.
        /// </summary>
        private bool Save()
        {
            if (!Valid(false)) return false;

            string nrDok = this.nuDok.DocumentNumber;
            pr.oplata = this.hrOplata.Checked;
            pr.nr_zlecenia = this.hrZlecenie.Text;
            pr.uwagi = this.hrUwagi.Text;
            pr.nr_sap = this.hrNrSAP.Text;
            pr.id_platnika = pr.platnik.id;
            classes.DeliveryNote wz = new classes.DeliveryNote();
            classes.dokument doc = wz.Find("id_pz", pr.id_pz);
            if (doc != null)
            {
                wz.Fill(doc.id);
            }

            if (pr.Save(ref nrDok, nuDok.DataDok, pr))
            {
                int pos = this.bs.Position;
                this.bs.Position = pos;
                nuDok.DocumentNumber = nrDok;
                pr.StartDB();
                // On insert, the returned id becomes pr.id, and the tab title "Nowy PR" is
                // replaced by the document number.
                if (pr.id == 0)
                {
                    pr.id = pr.Save();
                    servis.classes.system.SetTabPageName("Nowy PR", servis.classes.system.DajNumerDokumentu(pr));
                }
                else
                {
                    pr.Update();
                }
                if (doc != null)
                {
                    wz.RequestId = pr.id;
                    wz.Update();
                }
                // Each haczyk 1 row takes typ and inne from the first haczyk 0 row with the same
                // non-empty index, or else with the same non-empty sn. If neither match exists,
                // d[0] throws and the row keeps its values. For example, a hidden row with index
                // "X1" copies from the visible row with index "X1".
                foreach (DataRow r in pozPR.dtPozycje.Rows)
                {
                    if ((int)r["haczyk"] == 1)
                    {
                        try
                        {
                            DataRow[] d =
                                pozPR.dtPozycje.Select(String.Format("haczyk = 0 AND index = '{0}' AND index <> ''", r["index"]));
                            r["inne"] = d[0]["inne"];
                            r["typ"] = d[0]["typ"];
                        }
                        catch
                        {
                            try
                            {
                                DataRow[] d =
                                    pozPR.dtPozycje.Select(String.Format("haczyk = 0 AND sn = '{0}' AND sn <> ''", r["sn"]));
                                r["inne"] = d[0]["inne"];
                                r["typ"] = d[0]["typ"];
                            }
                            catch { }
                        }
                    }
                }

                // Positions are written only after the header has an id, because pr.id is passed
                // to PozSave.
                pozPR.PozSave(pr.id);

                pr.EndDB();

                pozPR.Values.id_dok = pr.id;
                OdswiezGrida(true); // a raw Fill leaves the text "info" column on the image column, which Mono cannot paint

                // Refreshes the overview form if GetForm returns one. Any failure, such as the
                // form not being open or being of another type, is ignored.
                try
                {
                    ((Przeglad)servis.classes.system.GetForm("Przegląd PR")).Odswiez();
                }
                catch { }
                nuDok.IDGlownegoDok = pr.id;
                return true;
            }
            nuDok.DocumentNumber = nrDok;
            return false;
        }

        /// <summary>
        /// Checks only positions with haczyk 0: each needs a quantity, and both typ and inne must
        /// be present and at least 2. A payer must also be chosen. IsNull is tested before
        /// Field&lt;int&gt;, so a null typ fails the check instead of throwing. For example, typ 2
        /// with inne 3 passes, and typ 1 fails.
        /// </summary>
        private bool Valid(bool sap)
        {
            #region walidacja
            //wszystko poprawnie albo jest haczyk
            EnumerableRowCollection<DataRow> q = pozPR.dtPozycje.AsEnumerable().
                Where(r => r.IsNull("ilosc")
                && r.Field<int>("haczyk") == 0
                );
            if (q.Count() > 0)
            {
                MessageBox.Show("Uzupełnij ilość i cenę");
                return false;
            }
            EnumerableRowCollection<DataRow> q1 = pozPR.dtPozycje.AsEnumerable().
                Where(r => ((r.IsNull("typ") || r.IsNull("inne")) || (r.Field<int>("typ") < 2 || r.Field<int>("inne") < 2))
                && r.Field<int>("haczyk") == 0
                );
            if (q1.Count() > 0)
            {
                MessageBox.Show("Uzupełnij typ naprawy i/lub wysłano");
                return false;
            }
            if (pr.platnik.id == 0)
            {
                MessageBox.Show("Nie wybrałeś płatnika");
                return false;
            }
            return true;
            #endregion
        }

        /// <summary>
        /// Stops when every haczyk 0 row already has nr_kl. Otherwise it saves, then prepares a
        /// CalculationForm with client, payer and remarks, fills it from the parts returned by
        /// czesci.FillAll, opens it in a tab, and waits for its end flag before reloading.
        /// </summary>
        private void btCzęści_Click(object sender, EventArgs e)
        {
            if (pozPR.dtPozycje.AsEnumerable().Where(p => p.IsNull("nr_kl") && p.Field<int>("haczyk") == 0).Count() == 0)
            {
                MessageBox.Show("Wszystkie pozycje są już skalkulowane");
                return;
            }
            int pos = bs.Position;
            if (Save())
            {
                OdswiezGrida(true);
                bs.Position = pos;
            }
            int pidKL = 0;
            CalculationForm kl = new CalculationForm(pidKL);
            kl.Calculation.pr_id = pr.id;
            kl.Calculation.klient.GetKlientFromServis(pr.id_klienta);
            kl.Calculation.platnik.GetKlientFromServis(pr.id_platnika);

            #region skompletuj uwagi
            // Only grid rows, that is rows passing the haczyk filter, are used. Serial numbers of
            // rows whose clTyp is not 2 are appended with ';': typ 3 "A", typ 2 "B" and typ 4 "C"
            // give "A;C".
            foreach (DataGridViewRow r in dgPozPr.Rows)
            {
                if ((int)r.Cells["clTyp"].Value != 2)
                {
                    if (kl.RemarksBox.Text != "") kl.RemarksBox.Text += ";";
                    kl.RemarksBox.Text += r.Cells["clSN"].Value.ToString();
                }
            }
            #endregion
            kl.Items.Fill();
            classes.czesci czesci = new classes.czesci();
            DataTable tabx = czesci.FillAll(pr.id);
            // An empty parts table stops here, while a null table goes on to FillFromTo. The last
            // flag is true only when the payer's ktora_cena is 2.
            if (tabx != null && tabx.Rows.Count == 0)
            {
                MessageBox.Show("Brak zakończonych napraw pogwarancyjnych");
                return;
            }
            kl.Items.FillFromTo(tabx, kl.Items.dtPozycje, false, true, pr.platnik.ktora_cena == 2);
            kl.PrimaryDocId = pr.id;

            // The form is taken back from the tab's first control, and the handler waits here in a
            // DoEvents loop until kl.end is set.
            TabPage tb = servis.classes.system.NewTab(kl, "Nowy KL", MainForm.Instance.tcMain.SelectedTab);
            kl = tb.Controls[0] as CalculationForm;
            while (!kl.end) Application.DoEvents();
            OdswiezGrida(true);
            bs.Position = pos;
            nuDok.IDGlownegoDok = pr.id;
            try
            {
                ((Przeglad)servis.classes.system.GetForm("Przegląd KL")).Odswiez();
            }
            catch { }
        }

        /// <summary>
        /// Saves, binds the grid straight to pozPR.Fill without going through bs or rebuilding the
        /// info column, reads SAP order files matching *.dat and then *.zam, and closes the form. A
        /// failed save keeps the form open.
        /// </summary>
        private void btZakoncz_Click(object sender, EventArgs e)
        {
            if (Save())
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                this.btWZ.Enabled = true;
                this.btNaprawy.Wlaczony =
                this.btCzęści.Wlaczony = true;
                pozPR.Values.id_dok = pr.id;
                this.dgPozPr.DataSource = pozPR.Fill();
                classes.sap sap = new classes.sap();
                sap.ReadZleceniaFromSap("*.dat");
                sap.ReadZleceniaFromSap("*.zam");
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                this.Close();
            }
        }

        private void dgPozPr_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prints one document per visible row that has wybrana 1. A checked row with an empty
        /// zakonczona is reported by name and skipped. The final message appears when nothing was
        /// printed, whether because no row was checked or because all checked rows were unfinished.
        /// </summary>
        private void btDrukujPN_Click(object sender, EventArgs e)
        {
            int printCount = 0;
            classes.naprawy nap = new classes.naprawy();
            foreach (DataGridViewRow r in dgPozPr.Rows)
            {
                if ((int)r.Cells["wybrana"].Value == 1)
                {
                    if (r.Cells["zakonczona"].Value.ToString() == "")
                    {
                        MessageBox.Show(r.Cells["clNazwa"].Value.ToString() + " nie jest naprawiony");
                        continue;
                    }
                    nap.DrukujJednoPN(pr, r);
                    printCount++;
                }
            }
            if (printCount == 0) MessageBox.Show("Zaznacz naprawione pozycje");
        }

        /// <summary>
        /// Requires at least one haczyk 0 row with inne 2 or 6, and at least one row of any kind
        /// with status 4 or 5. A null inne or status makes Field&lt;int&gt; throw, which is
        /// reported as an unsaved document. An existing status 5 row asks for confirmation before
        /// going on.
        /// </summary>
        private void btWZ_Click(object sender, EventArgs e)
        {
            #region walidacja
            try
            {
                if (pozPR.dtPozycje.AsEnumerable().Where(p =>
                     p.Field<int>("haczyk") == 0 &&
                     (p.Field<int>("inne") == 2 || p.Field<int>("inne") == 6)).Count() == 0)
                {
                    MessageBox.Show("Ani jedna pozycja nie ma Wysyłka = wysyłka lub odbiór własny");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("Najpierw zapisz dokument");
                return;
            }

            try
            {
                if (pozPR.dtPozycje.AsEnumerable().Where(p => p.Field<int>("status") == 4).Count() == 0 &&
                    pozPR.dtPozycje.AsEnumerable().Where(p => p.Field<int>("status") == 5).Count() == 0)
                {
                    MessageBox.Show("Nie ma pozycji ze statusem 4 (naprawione i nie wysłane)");
                    return;
                }
            }
            catch
            {
                MessageBox.Show("Zapisz PR");
                return;
            }
            #endregion
            if (pozPR.dtPozycje.AsEnumerable().Where(p => p.Field<int>("status") == 5).Count() > 0)
            {
                if (MessageBox.Show("Już była WZ, czy zrobić nową?", "", MessageBoxButtons.YesNo) == DialogResult.No) return;
            }
            // After saving, dtPozycje is refilled and copied into the new WZ's positions. The new
            // WZ gets the same client, payer, this document's id and the receipt id, is opened in
            // a tab, and the handler waits for its end flag.
            if (Save())
            {
                pozPR.dtPozycje = pozPR.Fill();
                WZ wz = new WZ(0);
                wz.wz.klient.GetKlientFromServis(pr.id_klienta);
                wz.wz.platnik.GetKlientFromServis(pr.id_platnika);
                wz.wz.RequestId = pr.id;
                wz.wz.ReceiptId = pr.id_pz;
                wz.pozWZ.Fill();
                wz.pozWZ.FillFromTo(pozPR.dtPozycje, wz.pozWZ.dtPozycje, false, false, false, true);
                TabPage tb = servis.classes.system.NewTab(wz, "Nowy WZ", MainForm.Instance.tcMain.SelectedTab);
                wz = tb.Controls[0] as WZ;
                while (!wz.end) Application.DoEvents();
                OdswiezGrida(true);
                nuDok.IDGlownegoDok = pr.id;
                try
                {
                    ((Przeglad)servis.classes.system.GetForm("Przegląd WZ")).Odswiez();
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs the same checks as saving and then reads the SAP order files; this button is hidden
        /// in InitializeComponent.
        /// </summary>
        private void btWyslijSAP_Click(object sender, EventArgs e)
        {
            if (!Valid(true)) return;
            classes.sap sap = new classes.sap();
            sap.ReadZleceniaFromSap("*.dat");
            sap.ReadZleceniaFromSap("*.zam");
        }

        /// <summary>
        /// Prints one label from the numbers currently shown in nuDok, without saving first.
        /// </summary>
        private void btMetka_Click(object sender, EventArgs e)
        {
            servis.classes.print print = new servis.classes.print();
            print.LabelRma = this.nuDok.ZnNumber;
            print.LabelPz = this.nuDok.PzNumber;
            print.LabelPr = this.nuDok.PrNumber;
            print.PrintLabelRmaPzPr();
        }

        /// <summary>
        /// kod_wyrobu is read before Save, while name, pid, id_rma_poz, haczyk and sn are read from
        /// the current row after the reload and the position restore. Any exception along the way,
        /// including a cast of an empty pid, ends in the save-first message.
        /// </summary>
        private void btNaprawy_Click(object sender, EventArgs e)
        {
            if (!this.btNaprawy.Enabled) return;
            if (this.dgPozPr.Rows.Count == 0) return;
            string wyrob = (bs.Current as DataRowView).Row["kod_wyrobu"].ToString();
            try
            {
                int pos = this.bs.Position;
                if (Save())
                {
                    OdswiezGrida(true);
                    bs.Position = pos;
                }
                PRNaprawy prn = new PRNaprawy(wyrob, (bs.Current as DataRowView).Row["nazwa"].ToString(),
                    (int)(bs.Current as DataRowView).Row["pid"], (int)(bs.Current as DataRowView).Row["id_rma_poz"],
                    (int)(bs.Current as DataRowView).Row["haczyk"] == 1, pr.id, (bs.Current as DataRowView).Row["sn"].ToString(), pr.klient.nip);
                servis.classes.system.NewTab(prn, "Lista napraw", MainForm.Instance.tcMain.SelectedTab);
                while (!prn.end) Application.DoEvents();
                OdswiezGrida(true);
                bs.Position = pos;
            }
            catch
            {
                MessageBox.Show("Najpierw zapisz dokument");
            }
        }

        /// <summary>
        /// Needs the current row's id_rma_poz and clId; when both are 0 the position has never been
        /// stored. ZapiszObrazek fills obrazek, which is then saved for that pair, and RowEnter is
        /// rerun to reload the attachment list. Any failure is reported as no position chosen.
        /// </summary>
        private void btDodaj2_Click(object sender, EventArgs e)
        {
            int pid_rma_poz = 0;
            int pid_pr_poz = 0;
            try
            {
                pid_rma_poz = (int)dgPozPr["id_rma_poz", dgPozPr.CurrentRow.Index].Value;
                pid_pr_poz = (int)dgPozPr["clId", dgPozPr.CurrentRow.Index].Value;
            }
            catch
            {
                this.btDodaj2.Enabled = this.btUsun2.Enabled = false;
                return;
            }
            if (pid_rma_poz == 0 && pid_pr_poz == 0)
            {
                MessageBox.Show("Najpierw zapisz dokument");
                this.btDodaj2.Enabled = this.btUsun2.Enabled = false;
                return;
            }
            try
            {
                servis.classes.system.ZapiszObrazek(obrazek);
                obrazek.Save((int)dgPozPr.CurrentRow.Cells["id_rma_poz"].Value, (int)dgPozPr.CurrentRow.Cells["clId"].Value);
                dgPozPr_RowEnter(null, new DataGridViewCellEventArgs(0, dgPozPr.CurrentRow.Index));
            }
            catch
            {
                MessageBox.Show("Wybierz pozycję na protokole");
                return;
            }
        }

        private void dgZalaczniki_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string t = dgZalaczniki.CurrentRow.Cells["ext"].Value.ToString();
                string n = "dok$$$." + t;
                servis.classes.system.ZapiszNaDysk(n,
                    dgZalaczniki.CurrentRow.Cells["dir"].Value.ToString(),
                    dgZalaczniki.CurrentRow.Cells["guid"].Value.ToString());
                Process.Start(n);
            }
            catch
            {
                MessageBox.Show("Wybierz pozycję");
            }
        }

        /// <summary>
        /// pid2 is bound to the attachment's pid column. The attachment list is reloaded whether or
        /// not the delete succeeded.
        /// </summary>
        private void btUsun2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Usunąć załącznik?", "", MessageBoxButtons.YesNo) == DialogResult.No) return;
            try
            {
                int pid = (int)dgZalaczniki.CurrentRow.Cells["pid2"].Value;
                obrazek.Delete(pid);
                dgPozPr_RowEnter(null, new DataGridViewCellEventArgs(0, dgPozPr.CurrentRow.Index));
            }
            catch
            {
                dgPozPr_RowEnter(null, new DataGridViewCellEventArgs(0, dgPozPr.CurrentRow.Index));
            }
        }

        /// <summary>
        /// Writes the chosen attachment, found by dir and guid, to "dok$$$.&lt;ext&gt;" relative to
        /// the working directory and passes that name to Process.Start. An ext of "pdf" gives
        /// "dok$$$.pdf". A missing row or any failure shows the choose-a-row message.
        /// </summary>
        private void dgZalaczniki_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string t = dgZalaczniki.CurrentRow.Cells["ext"].Value.ToString();
                string n = "dok$$$." + t;
                servis.classes.system.ZapiszNaDysk(
                    n,
                    dgZalaczniki.CurrentRow.Cells["dir"].Value.ToString(),
                    dgZalaczniki.CurrentRow.Cells["guid"].Value.ToString()
                    );
                Process.Start(n);
            }
            catch
            {
                MessageBox.Show("Wybierz pozycję");
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the grids, buttons, timer and menu created
        /// with it, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Each grid column's DataPropertyName ties it to a dtPozycje column:
        /// clTyp to typ, clWysylka to inne and clId to id, while in the attachment grid pid2 maps
        /// to pid. Only CellDoubleClick is attached to dgZalaczniki, the timer interval is 3000 ms,
        /// and btWyslijSAP starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle rowStyle = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgPozPr = new servis.controls.myGrid(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.kopiujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.załóżNowąPozycjęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZalozNnowychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btZapisz = new servis.controls.myButton(this.components);
            this.hrOplata = new System.Windows.Forms.CheckBox();
            this.hrNrSAP = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.hrZlecenie = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.hrWydrukowany = new System.Windows.Forms.CheckBox();
            this.btDrukuj = new servis.controls.myButton(this.components);
            this.btAnuluj = new servis.controls.myButton(this.components);
            this.cbListy = new System.Windows.Forms.ComboBox();
            this.btWZ = new servis.controls.myButton(this.components);
            this.btUsun = new servis.controls.myButton(this.components);
            this.btDodaj = new servis.controls.myButton(this.components);
            this.btMetka = new servis.controls.myButton(this.components);
            this.btCzęści = new servis.controls.myButton(this.components);
            this.btNaprawy = new servis.controls.myButton(this.components);
            this.btWyslijSAP = new servis.controls.myButton(this.components);
            this.label15 = new System.Windows.Forms.Label();
            this.hrUwagi = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbNotatka = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btUsun2 = new servis.controls.myButton(this.components);
            this.btDodaj2 = new servis.controls.myButton(this.components);
            this.btDrukujPN = new servis.controls.myButton(this.components);
            this.btZakoncz = new servis.controls.myButton(this.components);
            this.dgZalaczniki = new servis.controls.myGrid(this.components);
            this.nazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ext = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dir = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.guid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_poz_rma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stempel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id_pr_poz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.nuDok = new servis.controls.numeryDok();
            this.klientPlatnik1 = new servis.controls.KlientPlatnik();
            this.tbWpiszIlosc = new servis.controls.myTextBox();
            this.info = new System.Windows.Forms.DataGridViewImageColumn();
            this.opis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wybrana = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clIlosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rozpoczeta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.zakonczona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clTyp = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.clWysylka = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nrKL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nr_wz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clId_dok = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id_www = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id_rma_poz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.haczyk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.kod_wyrobu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pid_kl_poz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgPozPr)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgZalaczniki)).BeginInit();
            this.SuspendLayout();
            // 
            // dgPozPr
            // 
            this.dgPozPr.AllowUserToAddRows = false;
            this.dgPozPr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPozPr.BackgroundColor = System.Drawing.Color.White;
            this.dgPozPr.ColumnHeadersHeight = 35;
            this.dgPozPr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgPozPr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.info,this.opis,
            this.wybrana,
            this.clNazwa,
            this.index,
            this.clSN,
            this.clIlosc,
            this.rozpoczeta,
            this.zakonczona,
            this.clTyp,
            this.clWysylka,
            this.status,
            this.nrKL,
            this.nr_wz,
            this.clId,
            this.clId_dok,
            this.pid,
            this.id_www,
            this.id_rma_poz,
            this.haczyk,
            this.kod_wyrobu,
            this.pid_kl_poz});
            this.dgPozPr.ContextMenuStrip = this.contextMenuStrip1;
            this.dgPozPr.Drzewo = false;
            this.dgPozPr.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgPozPr.Location = new System.Drawing.Point(12, 257);
            this.dgPozPr.LpVisible = true;
            this.dgPozPr.MultiSelect = false;
            this.dgPozPr.Name = "dgPozPr";
            this.dgPozPr.NoColumnForResize = -1;
            this.dgPozPr.readOnly = false;
            rowStyle.SelectionBackColor = System.Drawing.Color.White;
            rowStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgPozPr.RowsDefaultCellStyle = rowStyle;
            this.dgPozPr.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPozPr.Size = new System.Drawing.Size(941, 110);
            this.dgPozPr.TabIndex = 0;
            this.dgPozPr.WspomagajPustePozycje = false;
            this.dgPozPr.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPozPr_CellMouseEnter);
            this.dgPozPr.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPozPr_RowEnter);
            this.dgPozPr.DoubleClick += new System.EventHandler(this.dgPozPr_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kopiujToolStripMenuItem,
            this.załóżNowąPozycjęToolStripMenuItem,
            this.ZalozNnowychToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(268, 70);
            // 
            // kopiujToolStripMenuItem
            // 
            this.kopiujToolStripMenuItem.Name = "kopiujToolStripMenuItem";
            this.kopiujToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.kopiujToolStripMenuItem.Text = "Kopiuj typ i wysyłke na resztę pozycji";
            // 
            // załóżNowąPozycjęToolStripMenuItem
            // 
            this.załóżNowąPozycjęToolStripMenuItem.Name = "załóżNowąPozycjęToolStripMenuItem";
            this.załóżNowąPozycjęToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.załóżNowąPozycjęToolStripMenuItem.Text = "Załóż nową pozycję";
            // 
            // ZalozNnowychToolStripMenuItem
            // 
            this.ZalozNnowychToolStripMenuItem.Name = "ZalozNnowychToolStripMenuItem";
            this.ZalozNnowychToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.ZalozNnowychToolStripMenuItem.Text = "Powiel pozycję razem z naprawą";
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZapisz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZapisz.Location = new System.Drawing.Point(823, 491);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(61, 23);
            this.btZapisz.TabIndex = 3;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Wlaczony = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // hrOplata
            // 
            this.hrOplata.AutoSize = true;
            this.hrOplata.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.hrOplata.Location = new System.Drawing.Point(12, 186);
            this.hrOplata.Name = "hrOplata";
            this.hrOplata.Size = new System.Drawing.Size(88, 17);
            this.hrOplata.TabIndex = 17;
            this.hrOplata.Text = "Opłata sped:";
            this.hrOplata.UseVisualStyleBackColor = true;
            // 
            // hrNrSAP
            // 
            this.hrNrSAP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hrNrSAP.Location = new System.Drawing.Point(629, 165);
            this.hrNrSAP.Name = "hrNrSAP";
            this.hrNrSAP.Size = new System.Drawing.Size(121, 20);
            this.hrNrSAP.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(585, 167);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "SAP:";
            // 
            // hrZlecenie
            // 
            this.hrZlecenie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hrZlecenie.Location = new System.Drawing.Point(458, 165);
            this.hrZlecenie.Name = "hrZlecenie";
            this.hrZlecenie.Size = new System.Drawing.Size(121, 20);
            this.hrZlecenie.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(421, 167);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Zlec:";
            // 
            // hrWydrukowany
            // 
            this.hrWydrukowany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hrWydrukowany.AutoSize = true;
            this.hrWydrukowany.Enabled = false;
            this.hrWydrukowany.Location = new System.Drawing.Point(812, 151);
            this.hrWydrukowany.Name = "hrWydrukowany";
            this.hrWydrukowany.Size = new System.Drawing.Size(94, 17);
            this.hrWydrukowany.TabIndex = 4;
            this.hrWydrukowany.Text = "Wydrukowany";
            this.hrWydrukowany.UseVisualStyleBackColor = true;
            // 
            // btDrukuj
            // 
            this.btDrukuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDrukuj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDrukuj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDrukuj.Location = new System.Drawing.Point(553, 491);
            this.btDrukuj.Name = "btDrukuj";
            this.btDrukuj.Size = new System.Drawing.Size(86, 23);
            this.btDrukuj.TabIndex = 8;
            this.btDrukuj.Text = "Drukuj PR";
            this.btDrukuj.UseVisualStyleBackColor = true;
            this.btDrukuj.Wlaczony = true;
            this.btDrukuj.Click += new System.EventHandler(this.btDrukuj_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAnuluj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btAnuluj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAnuluj.Location = new System.Drawing.Point(756, 491);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(61, 23);
            this.btAnuluj.TabIndex = 9;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Wlaczony = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // cbListy
            // 
            this.cbListy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbListy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbListy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbListy.FormattingEnabled = true;
            this.cbListy.Location = new System.Drawing.Point(111, 164);
            this.cbListy.Name = "cbListy";
            this.cbListy.Size = new System.Drawing.Size(303, 21);
            this.cbListy.TabIndex = 15;
            // 
            // btWZ
            // 
            this.btWZ.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btWZ.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btWZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWZ.Location = new System.Drawing.Point(387, 491);
            this.btWZ.Name = "btWZ";
            this.btWZ.Size = new System.Drawing.Size(61, 23);
            this.btWZ.TabIndex = 19;
            this.btWZ.Text = "WZ";
            this.btWZ.UseVisualStyleBackColor = true;
            this.btWZ.Wlaczony = true;
            this.btWZ.Click += new System.EventHandler(this.btWZ_Click);
            // 
            // btUsun
            // 
            this.btUsun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUsun.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btUsun.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUsun.Location = new System.Drawing.Point(79, 369);
            this.btUsun.Name = "btUsun";
            this.btUsun.Size = new System.Drawing.Size(61, 23);
            this.btUsun.TabIndex = 21;
            this.btUsun.Text = "Usuń";
            this.btUsun.UseVisualStyleBackColor = true;
            this.btUsun.Wlaczony = true;
            this.btUsun.Click += new System.EventHandler(this.btUsun_Click);
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDodaj.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDodaj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDodaj.Location = new System.Drawing.Point(12, 369);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.Size = new System.Drawing.Size(61, 23);
            this.btDodaj.TabIndex = 20;
            this.btDodaj.Text = "Dodaj";
            this.btDodaj.UseVisualStyleBackColor = true;
            this.btDodaj.Wlaczony = true;
            this.btDodaj.Click += new System.EventHandler(this.btDodaj_Click);
            // 
            // btMetka
            // 
            this.btMetka.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btMetka.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btMetka.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMetka.Location = new System.Drawing.Point(823, 174);
            this.btMetka.Name = "btMetka";
            this.btMetka.Size = new System.Drawing.Size(73, 23);
            this.btMetka.TabIndex = 23;
            this.btMetka.Text = "Metka";
            this.btMetka.UseVisualStyleBackColor = true;
            this.btMetka.Wlaczony = true;
            this.btMetka.Click += new System.EventHandler(this.btMetka_Click);
            // 
            // btCzęści
            // 
            this.btCzęści.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btCzęści.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btCzęści.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCzęści.Location = new System.Drawing.Point(381, 369);
            this.btCzęści.Name = "btCzęści";
            this.btCzęści.Size = new System.Drawing.Size(67, 23);
            this.btCzęści.TabIndex = 24;
            this.btCzęści.Text = "Kalkulacja";
            this.btCzęści.UseVisualStyleBackColor = true;
            this.btCzęści.Wlaczony = true;
            this.btCzęści.Click += new System.EventHandler(this.btCzęści_Click);
            // 
            // btNaprawy
            // 
            this.btNaprawy.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btNaprawy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btNaprawy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btNaprawy.Location = new System.Drawing.Point(305, 369);
            this.btNaprawy.Name = "btNaprawy";
            this.btNaprawy.Size = new System.Drawing.Size(61, 23);
            this.btNaprawy.TabIndex = 25;
            this.btNaprawy.Text = "Naprawy";
            this.btNaprawy.UseVisualStyleBackColor = true;
            this.btNaprawy.Wlaczony = true;
            this.btNaprawy.Click += new System.EventHandler(this.btNaprawy_Click);
            // 
            // btWyslijSAP
            // 
            this.btWyslijSAP.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btWyslijSAP.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btWyslijSAP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWyslijSAP.Location = new System.Drawing.Point(285, 491);
            this.btWyslijSAP.Name = "btWyslijSAP";
            this.btWyslijSAP.Size = new System.Drawing.Size(95, 23);
            this.btWyslijSAP.TabIndex = 34;
            this.btWyslijSAP.Text = "Wyślij do SAP";
            this.btWyslijSAP.UseVisualStyleBackColor = true;
            this.btWyslijSAP.Visible = false;
            this.btWyslijSAP.Wlaczony = true;
            this.btWyslijSAP.Click += new System.EventHandler(this.btWyslijSAP_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 234);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 13);
            this.label15.TabIndex = 35;
            this.label15.Text = "Uwagi:";
            // 
            // hrUwagi
            // 
            this.hrUwagi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hrUwagi.Location = new System.Drawing.Point(71, 231);
            this.hrUwagi.Name = "hrUwagi";
            this.hrUwagi.Size = new System.Drawing.Size(882, 20);
            this.hrUwagi.TabIndex = 36;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 167);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(93, 13);
            this.label17.TabIndex = 38;
            this.label17.Text = "Listy przewozowe:";
            // 
            // tbNotatka
            // 
            this.tbNotatka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNotatka.Location = new System.Drawing.Point(71, 209);
            this.tbNotatka.Name = "tbNotatka";
            this.tbNotatka.ReadOnly = true;
            this.tbNotatka.Size = new System.Drawing.Size(882, 20);
            this.tbNotatka.TabIndex = 40;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 212);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 13);
            this.label12.TabIndex = 41;
            this.label12.Text = "Notatka:";
            // 
            // btUsun2
            // 
            this.btUsun2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btUsun2.Enabled = false;
            this.btUsun2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btUsun2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUsun2.Location = new System.Drawing.Point(79, 491);
            this.btUsun2.Name = "btUsun2";
            this.btUsun2.Size = new System.Drawing.Size(61, 23);
            this.btUsun2.TabIndex = 44;
            this.btUsun2.Text = "Usuń";
            this.btUsun2.UseVisualStyleBackColor = true;
            this.btUsun2.Wlaczony = true;
            this.btUsun2.Click += new System.EventHandler(this.btUsun2_Click);
            // 
            // btDodaj2
            // 
            this.btDodaj2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btDodaj2.Enabled = false;
            this.btDodaj2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDodaj2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDodaj2.Location = new System.Drawing.Point(12, 491);
            this.btDodaj2.Name = "btDodaj2";
            this.btDodaj2.Size = new System.Drawing.Size(61, 23);
            this.btDodaj2.TabIndex = 43;
            this.btDodaj2.Text = "Dodaj";
            this.btDodaj2.UseVisualStyleBackColor = true;
            this.btDodaj2.Wlaczony = true;
            this.btDodaj2.Click += new System.EventHandler(this.btDodaj2_Click);
            // 
            // btDrukujPN
            // 
            this.btDrukujPN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btDrukujPN.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btDrukujPN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDrukujPN.Location = new System.Drawing.Point(645, 491);
            this.btDrukujPN.Name = "btDrukujPN";
            this.btDrukujPN.Size = new System.Drawing.Size(86, 23);
            this.btDrukujPN.TabIndex = 45;
            this.btDrukujPN.Text = "Drukuj PO";
            this.btDrukujPN.UseVisualStyleBackColor = true;
            this.btDrukujPN.Wlaczony = true;
            this.btDrukujPN.Click += new System.EventHandler(this.btDrukujPN_Click);
            // 
            // btZakoncz
            // 
            this.btZakoncz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btZakoncz.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btZakoncz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZakoncz.Location = new System.Drawing.Point(892, 491);
            this.btZakoncz.Name = "btZakoncz";
            this.btZakoncz.Size = new System.Drawing.Size(61, 23);
            this.btZakoncz.TabIndex = 46;
            this.btZakoncz.Text = "Zakończ";
            this.btZakoncz.UseVisualStyleBackColor = true;
            this.btZakoncz.Wlaczony = true;
            this.btZakoncz.Click += new System.EventHandler(this.btZakoncz_Click);
            // 
            // dgZalaczniki
            // 
            this.dgZalaczniki.AllowUserToAddRows = false;
            this.dgZalaczniki.AllowUserToDeleteRows = false;
            this.dgZalaczniki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgZalaczniki.BackgroundColor = System.Drawing.Color.White;
            this.dgZalaczniki.ColumnHeadersHeight = 35;
            this.dgZalaczniki.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgZalaczniki.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nazwa,
            this.ext,
            this.dir,
            this.guid,
            this.pid2,
            this.pid_poz_rma,
            this.stempel,
            this.id_pr_poz});
            this.dgZalaczniki.Drzewo = false;
            this.dgZalaczniki.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgZalaczniki.Location = new System.Drawing.Point(12, 398);
            this.dgZalaczniki.LpVisible = true;
            this.dgZalaczniki.Name = "dgZalaczniki";
            this.dgZalaczniki.NoColumnForResize = 0;
            this.dgZalaczniki.readOnly = false;
            this.dgZalaczniki.ReadOnly = true;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            this.dgZalaczniki.RowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgZalaczniki.Size = new System.Drawing.Size(941, 87);
            this.dgZalaczniki.TabIndex = 47;
            this.dgZalaczniki.WspomagajPustePozycje = false;
            this.dgZalaczniki.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgZalaczniki_CellDoubleClick);
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nazwa.DataPropertyName = "nazwa";
            this.nazwa.HeaderText = "Nazwa";
            this.nazwa.Name = "nazwa";
            this.nazwa.ReadOnly = true;
            this.nazwa.Width = 841;
            // 
            // ext
            // 
            this.ext.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ext.DataPropertyName = "ext";
            this.ext.HeaderText = "ext";
            this.ext.Name = "ext";
            this.ext.ReadOnly = true;
            this.ext.Width = 40;
            // 
            // dir
            // 
            this.dir.DataPropertyName = "dir";
            this.dir.HeaderText = "dir";
            this.dir.Name = "dir";
            this.dir.ReadOnly = true;
            this.dir.Visible = false;
            // 
            // guid
            // 
            this.guid.DataPropertyName = "guid";
            this.guid.HeaderText = "guid";
            this.guid.Name = "guid";
            this.guid.ReadOnly = true;
            this.guid.Visible = false;
            // 
            // pid2
            // 
            this.pid2.DataPropertyName = "pid";
            this.pid2.HeaderText = "pid2";
            this.pid2.Name = "pid2";
            this.pid2.ReadOnly = true;
            this.pid2.Visible = false;
            // 
            // pid_poz_rma
            // 
            this.pid_poz_rma.DataPropertyName = "pid_poz_rma";
            this.pid_poz_rma.HeaderText = "pid_poz_rma";
            this.pid_poz_rma.Name = "pid_poz_rma";
            this.pid_poz_rma.ReadOnly = true;
            this.pid_poz_rma.Visible = false;
            // 
            // stempel
            // 
            this.stempel.DataPropertyName = "stempel";
            this.stempel.HeaderText = "stempel";
            this.stempel.Name = "stempel";
            this.stempel.ReadOnly = true;
            this.stempel.Visible = false;
            // 
            // id_pr_poz
            // 
            this.id_pr_poz.DataPropertyName = "id_pr_poz";
            this.id_pr_poz.HeaderText = "id_pr_poz";
            this.id_pr_poz.Name = "id_pr_poz";
            this.id_pr_poz.ReadOnly = true;
            this.id_pr_poz.Visible = false;
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.lbInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbInfo.ForeColor = System.Drawing.Color.Black;
            this.lbInfo.Location = new System.Drawing.Point(349, 155);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(29, 13);
            this.lbInfo.TabIndex = 48;
            this.lbInfo.Text = "Info";
            this.lbInfo.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // nuDok
            // 
            this.nuDok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nuDok.DataDok = null;
            this.nuDok.GlownyDok = servis.controls.numeryDok.Glowny.None;
            this.nuDok.IDGlownegoDok = 0;
            this.nuDok.Location = new System.Drawing.Point(773, 5);
            this.nuDok.Name = "nuDok";
            this.nuDok.DocumentNumber = null;
            this.nuDok.Size = new System.Drawing.Size(180, 140);
            this.nuDok.TabIndex = 49;
            // 
            // klientPlatnik1
            // 
            this.klientPlatnik1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.klientPlatnik1.Dokument = null;
            this.klientPlatnik1.Location = new System.Drawing.Point(14, 5);
            this.klientPlatnik1.Name = "klientPlatnik1";
            this.klientPlatnik1.Size = new System.Drawing.Size(749, 140);
            this.klientPlatnik1.TabIndex = 50;
            // 
            // tbWpiszIlosc
            // 
            this.tbWpiszIlosc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbWpiszIlosc.Location = new System.Drawing.Point(387, 312);
            this.tbWpiszIlosc.myAfterComma = 0;
            this.tbWpiszIlosc.myCommaAllowed = false;
            this.tbWpiszIlosc.myEnterNotAllowed = false;
            this.tbWpiszIlosc.myIpFormat = false;
            this.tbWpiszIlosc.myLeftZeroAllowed = false;
            this.tbWpiszIlosc.myNegativeAllowed = false;
            this.tbWpiszIlosc.myOnlyDigit = false;
            this.tbWpiszIlosc.myToolTipLabel = null;
            this.tbWpiszIlosc.myToolTipText = null;
            this.tbWpiszIlosc.myUpper = false;
            this.tbWpiszIlosc.Name = "tbWpiszIlosc";
            this.tbWpiszIlosc.Size = new System.Drawing.Size(100, 20);
            this.tbWpiszIlosc.sizeable = false;
            this.tbWpiszIlosc.TabIndex = 51;
            this.tbWpiszIlosc.Text = "Ile razy: 1";
            this.tbWpiszIlosc.Visible = false;
            this.tbWpiszIlosc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbWpiszIlosc_KeyDown);
            // 
            // info
            // 
            this.info.DataPropertyName = "info";
            this.info.HeaderText = "";
            this.info.Name = "info";
            this.info.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.info.Width = 30;
            // 
            // opis
            // 
            this.opis.DataPropertyName = "opis";
            this.opis.HeaderText = "opis";
            this.opis.Name = "opis";
            this.opis.Visible = false;
            // 
            // wybrana
            // 
            this.wybrana.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.wybrana.DataPropertyName = "wybrana";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.NullValue = "0";
            this.wybrana.DefaultCellStyle = dataGridViewCellStyle8;
            this.wybrana.FalseValue = "0";
            this.wybrana.HeaderText = "PO";
            this.wybrana.Name = "wybrana";
            this.wybrana.TrueValue = "1";
            this.wybrana.Width = 30;
            // 
            // clNazwa
            // 
            this.clNazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clNazwa.DataPropertyName = "nazwa";
            this.clNazwa.HeaderText = "Nazwa";
            this.clNazwa.Name = "clNazwa";
            this.clNazwa.ReadOnly = true;
            this.clNazwa.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clNazwa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // index
            // 
            this.index.DataPropertyName = "index";
            this.index.HeaderText = "Indeks";
            this.index.Name = "index";
            this.index.Width = 120;
            // 
            // clSN
            // 
            this.clSN.DataPropertyName = "sn";
            this.clSN.HeaderText = "Numer seryjny";
            this.clSN.Name = "clSN";
            this.clSN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clSN.Width = 90;
            // 
            // clIlosc
            // 
            this.clIlosc.DataPropertyName = "ilosc";
            dataGridViewCellStyle9.Format = "N0";
            this.clIlosc.DefaultCellStyle = dataGridViewCellStyle9;
            this.clIlosc.HeaderText = "Ilość";
            this.clIlosc.Name = "clIlosc";
            this.clIlosc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clIlosc.Width = 30;
            // 
            // rozpoczeta
            // 
            this.rozpoczeta.DataPropertyName = "rozpoczeta";
            this.rozpoczeta.HeaderText = "Rozpoczęta";
            this.rozpoczeta.Name = "rozpoczeta";
            this.rozpoczeta.ReadOnly = true;
            this.rozpoczeta.Width = 65;
            // 
            // zakonczona
            // 
            this.zakonczona.DataPropertyName = "zakonczona";
            this.zakonczona.HeaderText = "Zakończona";
            this.zakonczona.Name = "zakonczona";
            this.zakonczona.ReadOnly = true;
            this.zakonczona.Width = 65;
            // 
            // clTyp
            // 
            this.clTyp.DataPropertyName = "typ";
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            this.clTyp.DefaultCellStyle = dataGridViewCellStyle10;
            this.clTyp.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.clTyp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clTyp.HeaderText = "Typ naprawy";
            this.clTyp.Name = "clTyp";
            this.clTyp.Width = 75;
            // 
            // clWysylka
            // 
            this.clWysylka.DataPropertyName = "inne";
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            this.clWysylka.DefaultCellStyle = dataGridViewCellStyle11;
            this.clWysylka.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.clWysylka.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clWysylka.HeaderText = "Wysyłka";
            this.clWysylka.Name = "clWysylka";
            this.clWysylka.Width = 70;
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.status.DefaultCellStyle = dataGridViewCellStyle12;
            this.status.HeaderText = "Status";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.Width = 40;
            // 
            // nrKL
            // 
            this.nrKL.DataPropertyName = "nr_kl";
            this.nrKL.HeaderText = "KL";
            this.nrKL.Name = "nrKL";
            this.nrKL.ReadOnly = true;
            this.nrKL.Width = 60;
            // 
            // nr_wz
            // 
            this.nr_wz.DataPropertyName = "nr_wz";
            this.nr_wz.HeaderText = "WZ";
            this.nr_wz.Name = "nr_wz";
            this.nr_wz.Width = 60;
            // 
            // clId
            // 
            this.clId.DataPropertyName = "id";
            this.clId.HeaderText = "id";
            this.clId.Name = "clId";
            this.clId.Visible = false;
            // 
            // clId_dok
            // 
            this.clId_dok.DataPropertyName = "id_dok";
            this.clId_dok.HeaderText = "id_dok";
            this.clId_dok.Name = "clId_dok";
            this.clId_dok.Visible = false;
            // 
            // pid
            // 
            this.pid.DataPropertyName = "pid";
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.Visible = false;
            // 
            // id_www
            // 
            this.id_www.DataPropertyName = "id_www";
            this.id_www.HeaderText = "id_www";
            this.id_www.Name = "id_www";
            this.id_www.Visible = false;
            // 
            // id_rma_poz
            // 
            this.id_rma_poz.DataPropertyName = "id_rma_poz";
            this.id_rma_poz.HeaderText = "id_rma_poz";
            this.id_rma_poz.Name = "id_rma_poz";
            this.id_rma_poz.Visible = false;
            // 
            // haczyk
            // 
            this.haczyk.DataPropertyName = "haczyk";
            this.haczyk.HeaderText = "haczyk";
            this.haczyk.Name = "haczyk";
            this.haczyk.Visible = false;
            // 
            // kod_wyrobu
            // 
            this.kod_wyrobu.DataPropertyName = "kod_wyrobu";
            this.kod_wyrobu.HeaderText = "kod_wyrobu";
            this.kod_wyrobu.Name = "kod_wyrobu";
            this.kod_wyrobu.Visible = false;
            // 
            // pid_kl_poz
            // 
            this.pid_kl_poz.DataPropertyName = "pid_kl_poz";
            this.pid_kl_poz.HeaderText = "pid_kl_poz";
            this.pid_kl_poz.Name = "pid_kl_poz";
            this.pid_kl_poz.Visible = false;
            // 
            // PR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 515);
            this.Controls.Add(this.tbWpiszIlosc);
            this.Controls.Add(this.klientPlatnik1);
            this.Controls.Add(this.nuDok);
            this.Controls.Add(this.hrWydrukowany);
            this.Controls.Add(this.hrNrSAP);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.dgZalaczniki);
            this.Controls.Add(this.hrZlecenie);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btZakoncz);
            this.Controls.Add(this.btDrukujPN);
            this.Controls.Add(this.hrOplata);
            this.Controls.Add(this.btUsun2);
            this.Controls.Add(this.btDodaj2);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tbNotatka);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.hrUwagi);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btWyslijSAP);
            this.Controls.Add(this.btNaprawy);
            this.Controls.Add(this.btCzęści);
            this.Controls.Add(this.btMetka);
            this.Controls.Add(this.btUsun);
            this.Controls.Add(this.btDodaj);
            this.Controls.Add(this.btWZ);
            this.Controls.Add(this.cbListy);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btDrukuj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.dgPozPr);
            this.Name = "PR";
            this.Text = "PR";
            this.Load += new System.EventHandler(this.PR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPozPr)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgZalaczniki)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
