/*
 * Checks a login and password against the isz users table, then asks uzytkownicy.VerifyLogin about
 * activity and service rights; only when both pass does the dialog close with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using servis.classes;
using servis.controls;

namespace servis
{
    /// <summary>
    /// Login dialog. A correct isz login and password of an active user with a serwis_% grant sets
    /// uzytkownicy.idu (through VerifyLogin) and closes; cancelling leaves idu at 0.
    /// </summary>
    public class Logowanie : myForm
    {
        private TextBox tbLogin;
        private TextBox tbHaslo;
        private myButton btOk;
        private myButton btAnuluj;

        public Logowanie()
        {
            InitializeComponent();
            ZwykleOkno = true;
            focusedField = tbLogin;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            object idu;
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));
            try
            {
                // The database hashes the entered password with md5 for the comparison; the login
                // is trimmed, the password is not.
                var c = MainForm.isz2.GetCommand("SELECT idu FROM uzytkownicy WHERE login = @l AND haslo = md5(@h)");
                c.Parameters.AddWithValue("l", tbLogin.Text.Trim());
                c.Parameters.AddWithValue("h", tbHaslo.Text);
                idu = c.ExecuteScalar();
            }
            finally
            {
                // Closed in finally so a failing query does not leave the connection open.
                MainForm.isz2.CloseConnectionDB();
            }
            // ExecuteScalar returns null when no user matches.
            if (idu == null)
            {
                MessageBox.Show("Błędny login lub hasło");
                tbHaslo.Text = "";
                tbHaslo.Focus();
                return;
            }
            if (!uzytkownicy.VerifyLogin(tbLogin.Text.Trim()))
            {
                MessageBox.Show("Użytkownik jest nieaktywny lub nie ma uprawnień do serwisu");
                return;
            }
            // Setting DialogResult closes the modal dialog; Anuluj closes through its own
            // DialogResult without a handler.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            tbLogin = new TextBox { Location = new Point(80, 15), Size = new Size(160, 20), TabIndex = 0 };
            tbHaslo = new TextBox { Location = new Point(80, 45), Size = new Size(160, 20), TabIndex = 1, UseSystemPasswordChar = true };
            btOk = new myButton { Text = "Zaloguj", Location = new Point(84, 80), Size = new Size(75, 23), TabIndex = 2, FlatStyle = FlatStyle.Flat, Wlaczony = true };
            btAnuluj = new myButton { Text = "Anuluj", Location = new Point(165, 80), Size = new Size(75, 23), TabIndex = 3, FlatStyle = FlatStyle.Flat, Wlaczony = true, DialogResult = DialogResult.Cancel };
            btOk.Click += btOk_Click;
            Controls.Add(new Label { Text = "Login:", Location = new Point(12, 18), AutoSize = true });
            Controls.Add(new Label { Text = "Hasło:", Location = new Point(12, 48), AutoSize = true });
            Controls.AddRange(new Control[] { tbLogin, tbHaslo, btOk, btAnuluj });
            AcceptButton = btOk;
            CancelButton = btAnuluj;
            ClientSize = new Size(255, 115);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Logowanie";
        }
    }
}
