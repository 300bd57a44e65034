/*
 * Looks up the homologations of a typed code and shows them in a grid whose columns come from the
 * returned table, renaming two headers once binding completes. A bare code of one to five digits,
 * such as 123, is sent as "0-123"; anything else, such as 123456 or a full serial, is passed as
 * typed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using servis.classes;
using servis.controls;

namespace servis
{
    /// <summary>
    /// The homologations of a product code (or of the code inside a serial number), as
    /// naprawy.DajHomologacje gives them.
    /// </summary>
    public class Homologacje : myForm
    {
        private myTextBox tbKod;
        private myGrid dgHomologacje;

        public Homologacje()
        {
            InitializeComponent();
            focusedField = tbKod;
        }

        private void btPokaz_Click(object sender, EventArgs e)
        {
            string kod = tbKod.Text.Trim();
            if (kod == "") return;
            // DajHomologacje reads the code at positions 7-11 of the serial; "0-kod" gives such a serial.
            DataTable dt = new naprawy().DajHomologacje(Regex.IsMatch(kod, "^[0-9]{1,5}$") ? "0-" + kod : kod, "");
            // Binding before the checks clears the grid when the lookup fails.
            dgHomologacje.DataSource = dt;
            if (dt == null)
                MessageBox.Show("Błąd odczytu homologacji");
            else if (dt.Rows.Count == 0)
                MessageBox.Show("Brak homologacji dla tego wyrobu");
        }

        private void InitializeComponent()
        {
            tbKod = new myTextBox { Location = new Point(125, 12), Size = new Size(150, 20), TabIndex = 0 };
            var btPokaz = new myButton { Text = "Pokaż", Location = new Point(285, 10), Size = new Size(75, 23), TabIndex = 1, FlatStyle = FlatStyle.Flat };
            btPokaz.Click += btPokaz_Click;
            dgHomologacje = new myGrid
            {
                Location = new Point(12, 45), Size = new Size(560, 300), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, MultiSelect = false, NoColumnForResize = -1, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgHomologacje.DataBindingComplete += (s, e) =>
            {
                if (dgHomologacje.Columns.Contains("id_zatw")) dgHomologacje.Columns["id_zatw"].HeaderText = "Id";
                if (dgHomologacje.Columns.Contains("zatwierdzenie")) dgHomologacje.Columns["zatwierdzenie"].HeaderText = "Homologacja";
            };
            Controls.Add(new Label { Text = "Kod wyrobu lub SN:", Location = new Point(12, 15), AutoSize = true });
            Controls.AddRange(new Control[] { tbKod, btPokaz, dgHomologacje });
            AcceptButton = btPokaz;
            ClientSize = new Size(584, 357);
            Text = "Homologacje";
        }
    }
}
