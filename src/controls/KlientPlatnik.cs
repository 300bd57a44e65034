/*
 * Grupa builds two identical panels, each with a text label and a Wybierz button, and Pokaz
 * refreshes both from the bound document. Assigning Dokument redraws them at once. A successful
 * pick writes the client object and its id into the document and redraws again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using servis.classes;

namespace servis.controls
{
    /// <summary>
    /// Shows a document's client (gbOdbiorca, dokument.klient) and payer (gbKlient,
    /// dokument.platnik). Each "Wybierz" opens Klienci as a dialog; the picked client goes into the
    /// document with its id, because RMA.Save checks id_klienta/id_platnika before dokument.Save.
    /// </summary>
    public class KlientPlatnik : UserControl
    {
        public GroupBox gbOdbiorca, gbKlient;
        public TextBox tbKosztyTransportu;
        public Label lbKosztyTramsportu;
        /// <summary>When set, gets the phone number of the picked client (odbiorca).</summary>
        public TextBox tel;
        private Label lbOdbiorca, lbKlient;
        private dokument dokument;

        public KlientPlatnik()
        {
            gbOdbiorca = Grupa("Odbiorca", new Point(0, 0), out lbOdbiorca, (s, e) => Wybierz(true));
            gbOdbiorca.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // Placed just right of the 360-pixel Odbiorca panel; unlike that panel, it also
            // stretches with the control's width.
            gbKlient = Grupa("Klient (płatnik)", new Point(366, 0), out lbKlient, (s, e) => Wybierz(false));
            gbKlient.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            // The transport cost label and box start hidden inside the payer panel. The box is
            // read-only and shows the payer's kosztyTransportu.
            lbKosztyTramsportu = new Label { Text = "Koszty transportu:", AutoSize = true, Location = new Point(8, 111), Visible = false };
            tbKosztyTransportu = new TextBox { Location = new Point(110, 108), Size = new Size(80, 20), ReadOnly = true, Visible = false };
            gbKlient.Controls.Add(lbKosztyTramsportu);
            gbKlient.Controls.Add(tbKosztyTransportu);

            Size = new Size(735, 138);
            Controls.Add(gbOdbiorca);
            Controls.Add(gbKlient);
        }

        private GroupBox Grupa(string tekst, Point miejsce, out Label dane, EventHandler wybierz)
        {
            GroupBox gb = new GroupBox { Text = tekst, Location = miejsce, Size = new Size(360, 136) };
            // The label has a fixed size, so the multi-line description wraps inside the panel
            // instead of growing it.
            dane = new Label { Location = new Point(8, 18), Size = new Size(262, 86), AutoSize = false };
            Button bt = new myButton { Text = "Wybierz", FlatStyle = FlatStyle.Flat, Size = new Size(75, 23), Location = new Point(278, 104), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            bt.Click += wybierz;
            gb.Controls.Add(dane);
            gb.Controls.Add(bt);
            return gb;
        }

        public dokument Dokument
        {
            get { return dokument; }
            set
            {
                dokument = value;
                Pokaz();
            }
        }

        private void Pokaz()
        {
            klient k = dokument == null ? null : dokument.klient;
            klient p = dokument == null ? null : dokument.platnik;
            lbOdbiorca.Text = Opis(k);
            lbKlient.Text = Opis(p);
            // The cost stays empty when there is no payer or the payer has id 0.
            tbKosztyTransportu.Text = p == null || p.id == 0 ? "" : p.kosztyTransportu;
        }

        private static string Opis(klient k)
        {
            // A missing client, or one with id 0, shows as an empty panel.
            if (k == null || k.id == 0) return "";
            return k.nazwa + "\n" + k.ulica + "\n" + k.kod + " " + k.miasto + "\nNIP: " + k.nip + "    SAP: " + k.kunnr;
        }

        private void Wybierz(bool odbiorca)
        {
            if (dokument == null) return;
            klient obecny = odbiorca ? dokument.klient : dokument.platnik;
            // The dialog opens on the client currently assigned, or with 0 when there is none.
            Klienci f = new Klienci(obecny == null ? 0 : obecny.id);
            f.ZwykleOkno = true;
            f.ShowDialog();
            // Closing the dialog without a selection, or with a client of id 0, leaves the
            // document unchanged.
            if (f.klient == null || f.klient.id == 0) return;

            if (odbiorca)
            {
                dokument.klient = f.klient;
                dokument.id_klienta = f.klient.id;
                // tel is optional; when it is set, it receives the new recipient's phone number.
                if (tel != null) tel.Text = f.klient.tel;
            }
            else
            {
                dokument.platnik = f.klient;
                dokument.id_platnika = f.klient.id;
            }
            Pokaz();
        }
    }
}
