/*
 * Edits settings kept in the konfig table: one row per user (idu = current user) for printers,
 * margins and SAP/e-mail texts, and a shared row with idu = 0 for mail server and SMB settings.
 * Load reads both rows into the controls, and save writes the user fields back to the user's row
 * and the shared fields back to row 0, then closes the form. If the user has no row yet, Load sets
 * newKonfig and save inserts the row before updating it. The test button sends a mail using the
 * values already stored in row 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using servis.classes;

namespace servis
{
    public partial class konfig : controls.myForm
    {
        Database db = MainForm.db;

        /// <summary>
        /// Set by konfig_Load when the user's row cannot be read, so btZapisz_Click inserts that
        /// row before its UPDATE.
        /// </summary>
        bool newKonfig;

        public konfig()
        {
            InitializeComponent();
            // The mail and SMB groups are editable only for these two logins; konfig_Load also
            // hides the SMB group unless MainForm.IsSuperAdmin.
            gbPoczta.Enabled = gbSamba.Enabled = (uzytkownicy.UserInfo.login == "admin1" || uzytkownicy.UserInfo.login == "admin2");
        }

        private static string Sql(string value)
        {
            // Doubles single quotes so text fits inside a quoted SQL literal, e.g. a'b becomes
            // a''b; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        private void konfig_Load(object sender, EventArgs e)
        {
            
            if (MainForm.IsSuperAdmin)
            {
                gbSamba.Visible = true;
            } else
            {
                gbSamba.Visible = false;
            }
            DataRow data = null;
            try
            {
                // Any exception, including Rows[0] on an empty result, marks a new config; data
                // stays null and the user fields keep their designer defaults.
                data = db.GetDTFromDB($@"SELECT * FROM konfig WHERE idu = {uzytkownicy.idu}").Rows[0];
            } catch
            {
                newKonfig = true;
            }
            // Row 0 is read without a catch, so the form expects it to exist.
            DataRow dataAll = db.GetDTFromDB($@"SELECT * FROM konfig WHERE idu = 0").Rows[0];
            cbDrukarki.Items.Clear();
            cbDrukKK.Items.Clear();
            // The printer lists are filled before the saved names are selected; if a name is not
            // installed, FindStringExact gives -1 and nothing is selected.
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cbDrukarki.Items.Add(printer);
                cbDrukKK.Items.Add(printer);
            }

            if (!newKonfig)
            {
                cbDrukarki.SelectedIndex = cbDrukarki.FindStringExact(data["nazwa_drukarki"].ToString());
                cbDrukKK.SelectedIndex = cbDrukarki.FindStringExact(data["nazwa_drukarki_kk"].ToString());
                tbToSAP.Text = data["email_do_sap_klient"].ToString();
                tbTekst.Text = data["email_tekst"].ToString();
                tbStopka.Text = data["email_stopka"].ToString();
                tbSapID.Text = data["sap_sysname"].ToString();
                tbSapClient.Text = data["sap_client"].ToString();
                tbSapUser.Text = data["sap_user"].ToString();
                tbSapPassw.Text = data["sap_passw"].ToString();
                // The casts expect integer columns; a null value would throw here.
                tbMarginesKK.Set((int)data["margines"]);
                tbMarginesGorny.Set((int)data["margines_gorny"]);

            }

            
            tbServer.Text = dataAll["email_server"].ToString();
            tbUser.Text = dataAll["email_user"].ToString();
            tbPassw.Text = dataAll["email_passw"].ToString();
            // Only 1 checks the box; any other value leaves it unchecked.
            cbSSL.Checked = (int)dataAll["ssl"] == 1 ? true : false;
            tbPort.Text = dataAll["port"].ToString();
            tbSMBPath.Text = dataAll["smb_path"].ToString();
            tbSMBUser.Text = dataAll["smb_user"].ToString();
            tbSMBPassw.Text = dataAll["smb_passw"].ToString();
        }
        private void btZapisz_Click(object sender, EventArgs e)
        {
            // The first save creates the user's row, then fills it like any later save.
            if (newKonfig)
            {
                db.SQLCmd($@"INSERT INTO konfig (idu) VALUES ({uzytkownicy.idu})");
            }
            {
                // Margins are written as text without Trim; other user fields are trimmed.
                string commandString = $@"UPDATE konfig SET email_do_sap_klient = '{Sql(tbToSAP.Text.Trim())}',email_tekst = '{Sql(tbTekst.Text.Trim())}',email_stopka = '{Sql(tbStopka.Text.Trim())}',sap_sysname = '{Sql(tbSapID.Text.Trim())}',sap_user = '{Sql(tbSapUser.Text.Trim())}',sap_passw = '{Sql(tbSapPassw.Text.Trim())}',sap_client = '{Sql(tbSapClient.Text.Trim())}',nazwa_drukarki = '{Sql(cbDrukarki.Text.Trim())}', nazwa_drukarki_kk = '{Sql(cbDrukKK.Text.Trim())}', margines = '{Sql(tbMarginesKK.Text)}', margines_gorny = '{Sql(tbMarginesGorny.Text)}' WHERE idu = {uzytkownicy.idu}";
                db.SQLCmd(commandString);
            }
            // Row 0 is rewritten on every save, even when the mail and SMB groups are disabled, so
            // it keeps the values loaded into them.
            string commandString2 = "UPDATE konfig SET smb_path = '" + Sql(tbSMBPath.Text) + "',smb_user = '" + Sql(tbSMBUser.Text) + "',smb_passw = '" + Sql(tbSMBPassw.Text) + "'";
            commandString2 = commandString2 + ", email_server = '" + Sql(tbServer.Text.Trim()) + "',email_user = '" + Sql(tbUser.Text.Trim()) + "',email_passw = '" + Sql(tbPassw.Text.Trim()) + "',ssl = " + (cbSSL.Checked ? "1" : "0") + ",port = '" + Sql(tbPort.Text) + "' WHERE idu = 0";
            db.SQLCmd(commandString2);
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Uses the stored row 0, not the text boxes, so mail edits must be saved before they
            // are tested.
            DataRow data = MainForm.db.GetDTFromDB($@"SELECT * FROM konfig WHERE idu = 0").Rows[0];
            system.MailSettings mail = new system.MailSettings();
            mail.to = tbTest.Text;
            mail.from = data["email_user"].ToString() + "@telnelix.com.pl";
            mail.server = data["email_server"].ToString();
            mail.user = data["email_user"].ToString();
            mail.passw = data["email_passw"].ToString();
            mail.port = (int)data["port"];
            List<string> bodyText = new List<string>();
            bodyText.Add("Test poczty");
            bodyText.Add("Ta wiadomość została wygenerowana automatycznie. Prosimy na nią nie odpowiadać");
            system.SendMail("ZN - zmiana statusu", bodyText, mail);
        }

    }
}
