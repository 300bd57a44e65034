/*
 * Loads one record's client address and four read-only document-line grids (PZ, PR, WZ, KL), then
 * keeps those grids stacked proportionally as the form is resized. The constructor stores the id
 * before the designer runs. Load fills the text boxes and grids, then records the designer
 * positions and base height that Resize relies on. Resize does nothing until Load has set h.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using servis.classes;
using servis;
using System.Data;

namespace servis
{
    public partial class HistoriaDok : servis.controls.myForm
    {
        /// <summary>
        /// Passed to GetKlientFromServis and used as the id_klienta filter in all four queries.
        /// </summary>
        int id;
        int hGrid;
        int yPR;
        int yWZ;
        int yKL;
        /// <summary>
        /// Base height for Resize; it stays 0 until Load sets it, so resize events raised earlier
        /// are ignored.
        /// </summary>
        int h;

        private Database db = MainForm.db;
        
        public HistoriaDok(int id)
        {
            this.id = id;
            InitializeComponent();
        }

        private void btZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void HistoriaDok_Load(object sender, EventArgs e)
        {
            servis.controls.myGrid gridKL = dgKL;
            servis.controls.myGrid gridPR = dgPR;
            dgPZ.BackgroundColor = dgWZ.BackgroundColor = Color.FromArgb(224, 224, 224);
            gridPR.BackgroundColor = dgPZ.BackgroundColor;
            gridKL.BackgroundColor = gridPR.BackgroundColor;
            klient k = new klient();
            k.GetKlientFromServis(id);
            tbKod.Text = k.kod;
            tbUlica.Text = k.ulica;
            tbMiasto.Text = k.miasto;
            tbNazwa.Text = k.nazwa;

            // Column aliases must match the grid columns' DataPropertyName values (nr, data,
            // nazwa, index, sn, ilosc), or those columns stay empty. The document number is shown
            // as nr, then '/', then skrot.
            DataTable pz = db.GetDTFromDB("SELECT (nr || '/' || skrot) AS nr, data, pz_poz.nazwa, index, sn, ilosc"
               + " FROM pz_poz, pz, serwisy"
            + " WHERE pz.id = pz_poz.id_dok AND id_serwisu = serwisy.id AND pz.id_klienta = " + id
            + " ORDER BY data DESC");

            DataTable pr = db.GetDTFromDB("SELECT (nr || '/' || skrot) AS nr, data, pr_poz.nazwa, index, sn, ilosc, typy.typ AS typ, inne.inne AS inne"
               + " FROM serwisy, pr, pr_poz LEFT JOIN typy ON typy.id = pr_poz.typ"
                + " LEFT JOIN inne ON inne.id = pr_poz.inne"
            + " WHERE pr.id = pr_poz.id_dok AND id_serwisu = serwisy.id AND pr.id_klienta = " + id
            + " ORDER BY data DESC");

            // odebral takes przez.nazwa, joined through wz.wysylka, when wz.przez is an empty
            // string; otherwise it takes wz.przez as it is.
            DataTable wz = db.GetDTFromDB("SELECT (nr || '/' || skrot) AS nr, data, wz_poz.nazwa, index, sn, ilosc, wz_uwagi.nazwa AS uwaga"
               + ", list, CASE WHEN wz.przez = '' THEN przez.nazwa ELSE wz.przez END AS odebral"
               + " FROM serwisy, wz_poz LEFT JOIN wz_uwagi ON wz_uwagi.id = wz_poz.id_uwagi "
               + ",wz LEFT JOIN przez ON przez.id = wz.wysylka"
               + " WHERE wz.id = wz_poz.id_dok AND id_serwisu = serwisy.id AND wz.id_klienta = " + id
               + " ORDER BY data DESC");

            // The two value columns are ilosc times cena and ilosc times cena_po_rabat, rounded to
            // 2 decimals.
            DataTable kl = db.GetDTFromDB("SELECT (nr || '/' || skrot) AS nr, data, kl_poz.nazwa, ilosc, cena, rabat, cena_po_rabat"
              + ", ROUND(ilosc*cena, 2) AS wart_klienta, ROUND(ilosc*cena_po_rabat, 2) AS wart_dealera"
              + " FROM kl_poz, kl, serwisy"
            + " WHERE kl.id = kl_poz.id_dok AND id_serwisu = serwisy.id AND kl.id_klienta = " + id
            + " ORDER BY data DESC");

            dgPZ.DataSource = pz;
            dgPR.DataSource = pr;
            dgWZ.DataSource = wz;
            dgKL.DataSource = kl;

            // Read after binding and before any resize, so these are the designer tops that Resize
            // offsets from.
            yPR = dgPR.Location.Y;
            yWZ = dgWZ.Location.Y;
            yKL = dgKL.Location.Y;

            hGrid = dgPZ.Size.Height;
            h = 553;
        }

        private void HistoriaDok_Resize(object sender, EventArgs e)
        {
            if (h > 0)
            {
                // The height change d is split as d/6, d/3, d/3 and d/6 over the four grids, and
                // the tops move by d/6, d/2 and 5d/6. For example, d=120 grows PZ by 20, moves PR
                // down 20 and grows it 40, moves WZ 60 and grows it 40, and moves KL 100 and grows
                // it 20. Integer division truncates each share.
                dgPZ.Size = new System.Drawing.Size(dgPZ.Size.Width, hGrid + (this.Size.Height - h) / 6);
                dgPR.Location = new System.Drawing.Point(dgPR.Location.X, yPR + (this.Size.Height - h) / 6);
                label5.Location = new System.Drawing.Point(label5.Location.X, yPR + 5 + (this.Size.Height - h) / 6);
                dgPR.Size = new System.Drawing.Size(dgPR.Size.Width, hGrid + (this.Size.Height - h) / 3);
                dgWZ.Location = new System.Drawing.Point(dgWZ.Location.X, yWZ + (this.Size.Height - h) / 2);
                label6.Location = new System.Drawing.Point(label6.Location.X, yWZ + 5 + (this.Size.Height - h) / 2);
                dgWZ.Size = new System.Drawing.Size(dgWZ.Size.Width, hGrid + (this.Size.Height - h) / 3);
                dgKL.Location = new System.Drawing.Point(dgKL.Location.X, yKL + 5 * (this.Size.Height - h) / 6);
                label7.Location = new System.Drawing.Point(label7.Location.X, yKL + 5 + 5 * (this.Size.Height - h) / 6);
                dgKL.Size = new System.Drawing.Size(dgKL.Size.Width, hGrid + (this.Size.Height - h) / 6);
            }
        }
    }
}
