using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using servis.classes;
using servis.controls;
using servis.steps;

namespace servis
{
    /// <summary>
    /// Issuing repaired goods: step 1 the client, step 2 its repaired positions not yet on a WZ,
    /// then a new WZ opens filled with the ticked ones (the WZ form saves it).
    /// </summary>
    public class wizard : myForm
    {
        private wyborKlienta krok1 = new wyborKlienta();
        private wyborPozycji krok2 = new wyborPozycji();
        private int krok;
        private myButton btWstecz, btDalej, btAnuluj;
        private IContainer components = null;

        public wizard()
        {
            InitializeComponent();
            Pokaz(0);
        }

        void Pokaz(int k)
        {
            krok = k;
            krok1.Visible = k == 0;
            krok2.Visible = k == 1;
            btWstecz.Enabled = k > 0;
            btDalej.Text = k == 1 ? "Utwórz WZ" : "Dalej >";
        }

        private void btDalej_Click(object sender, EventArgs e)
        {
            if (krok == 0)
            {
                if (krok1.klient == null)
                {
                    MessageBox.Show("Wybierz klienta");
                    return;
                }
                if (krok2.Wczytaj(krok1.klient.id) == 0)
                    MessageBox.Show("Klient nie ma naprawionych pozycji bez WZ");
                Pokaz(1);
                return;
            }

            DataRow[] wybrane = krok2.Wybrane();
            if (wybrane.Length == 0)
            {
                MessageBox.Show("Zaznacz pozycje do wydania");
                return;
            }
            // The WZ is linked to the PR (and its PZ and payer) of the first ticked position.
            DataRow p = wybrane[0];
            WZ wz = new WZ(0);
            wz.wz.klient.GetKlientFromServis(krok1.klient.id);
            wz.wz.platnik.GetKlientFromServis((int)p["id_platnika"]);
            wz.wz.RequestId = (int)p["id_dok"];
            wz.wz.ReceiptId = (int)p["id_pz"];
            wz.pozWZ.Fill();
            wz.pozWZ.FillFromTo(wybrane.CopyToDataTable(), wz.pozWZ.dtPozycje, false, false, false);
            system.NewTab(wz, "Nowy WZ");
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private myButton Przycisk(string text, int x, EventHandler click)
        {
            myButton b = new myButton();
            b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            b.FlatStyle = FlatStyle.Flat;
            b.Location = new Point(x, 452);
            b.Size = new Size(85, 27);
            b.Text = text;
            b.Click += click;
            Controls.Add(b);
            return b;
        }

        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            ClientSize = new Size(819, 491);
            foreach (UserControl k in new UserControl[] { krok1, krok2 })
            {
                k.Location = new Point(0, 0);
                k.Size = new Size(819, 440);
                k.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(k);
            }
            btWstecz = Przycisk("< Wstecz", 537, (s, e) => Pokaz(krok - 1));
            btDalej = Przycisk("Dalej >", 627, btDalej_Click);
            btAnuluj = Przycisk("Anuluj", 722, (s, e) => Close());
            Name = "wizard";
            Text = "Wizard";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
