/*
 * A base form that by default is borderless and ignores move commands from the system menu;
 * setting ZwykleOkno gives it a fixed single border with a control box and lets moves through. The
 * end flag is cleared on load and set on closing. A designer timer, enabled at start, focuses
 * focusedField once. keyF1 and ZalozNowyWyrob fill a row of a pozycja's DataTable, reusing the
 * current grid row when its name is blank and otherwise adding a new one.
 */
using servis.classes;
using System;
using System.Data;
using System.Windows.Forms;

namespace servis.controls
{
    public partial class myForm : Form
    {
        public bool end;
        private bool zwykleOkno = false;
        public bool ZwykleOkno
        {
            get { return zwykleOkno; }
            // Any assigned value, true or false, applies the fixed-border window style.
            set
            {
                zwykleOkno = value;
                MaximizeBox = MinimizeBox = false;
                ControlBox = true;
                FormBorderStyle = FormBorderStyle.FixedSingle;
            }
        }

        public myForm()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
            this.BackColor = System.Drawing.Color.FromArgb(194, 217, 240);
        }

        /// <summary>
        /// This constructor skips the centering and background colour set by the parameterless one.
        /// </summary>
        public myForm(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void WndProc(ref Message message)
        {
            if (!zwykleOkno)
            {
                const int WM_SYSCOMMAND = 0x0112;
                const int SC_MOVE = 0xF010;

                switch (message.Msg)
                {
                    case WM_SYSCOMMAND:
                        // Windows uses the low four bits of wParam internally, so they are masked
                        // off before comparing. For example, a caption drag arrives as 0xF012 and
                        // masks to 0xF010 (SC_MOVE).
                        int command = message.WParam.ToInt32() & 0xfff0;
                        // Returning without calling base.WndProc discards the move request.
                        if (command == SC_MOVE)
                            return;
                        break;
                }
            }

            base.WndProc(ref message);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            end = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.end = false;
        }

        public Control focusedField;
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer on the first tick makes the focus change happen once.
            timer1.Enabled = false;
            if (focusedField != null)
                focusedField.Focus();
        }

        public virtual bool keyF1(string sn, pozycja poz)
        {
            // Returning false in plain-window mode reports that F1 was not handled.
            if (zwykleOkno)
                return false;

            urzadzenie urz = new urzadzenie();
            urz.GetUrzadzenieBySn(sn);
            // A null name is treated as no device found for sn, so no row is touched.
            if (urz.nazwa != null)
            {
                DataRow row;
                string name = "";
                // If there is no current row or its index is out of range, the read throws and
                // name stays empty. The next check then sends that case to poz.Add().
                try { name = poz.dtPozycje.Rows[poz.dgPozycje.CurrentRow.Index]["nazwa"].ToString(); } catch { }
                if (name == "" && poz.dgPozycje.Rows.Count > 0 && poz.dgPozycje.CurrentRow != null && poz.dgPozycje.CurrentRow.Index < poz.dtPozycje.Rows.Count)
                {
                    row = poz.dtPozycje.Rows[poz.dgPozycje.CurrentRow.Index];
                }
                else
                {
                    row = poz.Add();
                }
                row["sn"] = urz.sn;
                row["nazwa"] = urz.nazwa;
                row["ilosc"] = 1;
                row["id"] = 0;
                row["id_dok"] = 0;
                row["index"] = urz.index;
                try { row["haczyk"] = 0; } catch { /* kolumna może nie istnieć */}
                try { row["kod_wyrobu"] = urz.kodWyrobu; } catch { }
                try { row["id_rma_poz"] = 0; } catch { }
                // A non-empty seria replaces the serial number written above.
                if (!String.IsNullOrEmpty(urz.seria))
                    row["sn"] = urz.seria;
                
                poz.dgPozycje.DataSource = poz.dtPozycje;
                return true;
            }
            else
                return false;            
        }

        public void ZalozNowyWyrob(pozycja poz, DataGridViewComboBoxColumn cb)
        {
            NewProductForm nw = new NewProductForm(null);
            nw.ShowDialog();
            if (nw.ok)
            {
                DataRow row;
                // A new row is added when the grid is empty, has no current row, sits on the
                // placeholder new row, or the current row already has a name. Otherwise the blank
                // current row is filled.
                if (poz.dgPozycje.Rows.Count == 0 || poz.dgPozycje.CurrentRow == null || poz.dgPozycje.CurrentRow.IsNewRow || Convert.ToString(poz.dgPozycje.CurrentRow.Cells["clNazwa"].Value).Trim() != "")
                {
                    row = poz.Add();
                }
                else
                {
                    row = poz.dtPozycje.Rows[poz.dgPozycje.CurrentRow.Index];
                }
                DataTable dt = (DataTable)cb.DataSource;

                row["ilosc"] = 1;

                DataRow r = dt.NewRow();
                // The name is also added to the combo column's table so that the cell value
                // matches one of the combo's items.
                r["nazwa"] = row["nazwa"] = nw.wyrob.nazwa;
                dt.Rows.Add(r);
                // sn is set only when seria is exactly three characters long.
                if (nw.wyrob.seria.Length == 3)
                {
                    row["sn"] = nw.wyrob.seria;
                }
            }
        }
    }
}
