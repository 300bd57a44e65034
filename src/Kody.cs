/*
 * Shows one kind of code in a read-only grid that fills the window; the constructor picks the
 * source table and the title from the given kind.
 */
using System.Drawing;
using System.Windows.Forms;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Dialog listing the codes of one kind: faults (usterki), repair services (uslugi_serwisowe)
    /// or replacements (wymiany).
    /// </summary>
    public class Kody : myForm
    {
        public enum RodzajeKodow { Uszkodzenia, Naprawy, Wymiany }

        private myGrid dgKody;

        public Kody(RodzajeKodow rodzaj)
        {
            InitializeComponent();
            ZwykleOkno = true;
            // Each query aliases its key and name as Kod and Nazwa, so all three kinds show the
            // same columns; a value outside the enum leaves the grid unbound.
            switch (rodzaj)
            {
                case RodzajeKodow.Uszkodzenia:
                    Text = "Kody uszkodzeń";
                    dgKody.DataSource = MainForm.db.GetDTFromDB("SELECT pid AS \"Kod\", nazwa AS \"Nazwa\" FROM usterki ORDER BY pid");
                    break;
                case RodzajeKodow.Naprawy:
                    Text = "Kody napraw";
                    dgKody.DataSource = MainForm.db.GetDTFromDB("SELECT id AS \"Kod\", nazwa AS \"Nazwa\" FROM uslugi_serwisowe ORDER BY id");
                    break;
                case RodzajeKodow.Wymiany:
                    Text = "Kody wymian";
                    dgKody.DataSource = MainForm.db.GetDTFromDB("SELECT pid AS \"Kod\", nazwa AS \"Nazwa\" FROM wymiany ORDER BY pid");
                    break;
            }
        }

        private void InitializeComponent()
        {
            dgKody = new myGrid
            {
                Dock = DockStyle.Fill, ReadOnly = true, MultiSelect = false, NoColumnForResize = 1,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            Controls.Add(dgKody);
            ClientSize = new Size(500, 400);
        }
    }
}
