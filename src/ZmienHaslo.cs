/*
 * Changes the current user's password with one UPDATE on a separately opened isz connection. The
 * new password must match its repeat, and the UPDATE's affected-row count tells whether the old
 * password was right.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using servis.classes;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Changes the logged-in user's password in isz (uzytkownicy.haslo holds md5 of it).
    /// </summary>
    public class ZmienHaslo : myForm
    {
        private TextBox tbStare;
        private TextBox tbNowe;
        private TextBox tbPowtorz;
        private myButton btZapisz;

        public ZmienHaslo()
        {
            InitializeComponent();
            focusedField = tbStare;
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            // The repeat check runs before any connection is opened. Two empty new passwords pass
            // it.
            if (tbNowe.Text != tbPowtorz.Text)
            {
                MessageBox.Show("Nowe hasła są różne");
                return;
            }
            int ret;
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));
            try
            {
                // The old password is checked in the same statement: a wrong one updates no row.
                var c = MainForm.isz2.GetCommand("UPDATE uzytkownicy SET haslo = md5(@n) WHERE idu = @u AND haslo = md5(@s)");
                c.Parameters.AddWithValue("n", tbNowe.Text);
                c.Parameters.AddWithValue("u", uzytkownicy.idu);
                c.Parameters.AddWithValue("s", tbStare.Text);
                ret = c.ExecuteNonQuery();
            }
            finally
            {
                // The connection is closed even if the command throws, and the exception still
                // leaves the handler.
                MainForm.isz2.CloseConnectionDB();
            }
            // Zero rows means that no user with this idu had the hash of the typed old password.
            if (ret == 0)
            {
                MessageBox.Show("Błędne stare hasło");
                return;
            }
            MessageBox.Show("Hasło zostało zmienione");
            Close();
        }

        private void InitializeComponent()
        {
            tbStare = new TextBox { Location = new Point(130, 15), Size = new Size(160, 20), TabIndex = 0, UseSystemPasswordChar = true };
            tbNowe = new TextBox { Location = new Point(130, 45), Size = new Size(160, 20), TabIndex = 1, UseSystemPasswordChar = true };
            tbPowtorz = new TextBox { Location = new Point(130, 75), Size = new Size(160, 20), TabIndex = 2, UseSystemPasswordChar = true };
            btZapisz = new myButton { Text = "Zapisz", Location = new Point(215, 110), Size = new Size(75, 23), TabIndex = 3, FlatStyle = FlatStyle.Flat, Wlaczony = true };
            btZapisz.Click += btZapisz_Click;
            Controls.Add(new Label { Text = "Stare hasło:", Location = new Point(12, 18), AutoSize = true });
            Controls.Add(new Label { Text = "Nowe hasło:", Location = new Point(12, 48), AutoSize = true });
            Controls.Add(new Label { Text = "Powtórz nowe hasło:", Location = new Point(12, 78), AutoSize = true });
            Controls.AddRange(new Control[] { tbStare, tbNowe, tbPowtorz, btZapisz });
            AcceptButton = btZapisz;
            Text = "Zmień hasło";
        }
    }
}
