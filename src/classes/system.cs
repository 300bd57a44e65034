/*
 * Static helpers for a Windows Forms service application. They cover database lookups that feed
 * combo boxes, status-change mail for repair orders, copying attachments to and from a network
 * share, document numbering, EAN check digits, image transparency, and a registry of forms hosted
 * as tabs in the main window's tab control. Database access goes through MainForm.db, and the mail
 * server and share settings are read from the konfig row whose idu is 0. The tab helpers share the
 * static listTP dictionary. NewTab registers each tab and hooks close handlers that unregister it,
 * and the other tab helpers look tabs up by their trimmed text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace servis.classes
{
    public class system
    {
        /// <summary>
        /// Registry of open tabs, mapping each tab page created by NewTab to the tab that should be
        /// reselected when it closes (null when there is none); entries are removed by the close
        /// handlers.
        /// </summary>
        private static Dictionary<TabPage, TabPage> listTP = new Dictionary<TabPage, TabPage>();
        /// <summary>
        /// Close permission last decided by an AllowClose handler whose own tab matched the queried
        /// tab; handlers for other tabs return this value so the decision is not overwritten by
        /// them.
        /// </summary>
        private static bool lastRet;
        [DllImport("user32.dll")]
        private static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, IntPtr dwExtraInfo);

        private const uint MOUSEEVENTF_LEFTDOWN = 2;
        private const uint MOUSEEVENTF_LEFTUP = 4;
        /// <summary>
        /// Minimum width, in characters, that tab captions are padded to with trailing spaces.
        /// </summary>
        private const int tabWide = 28;

        /// <summary>
        /// Connection and recipient data for SendMail; to may hold several addresses separated by
        /// semicolons.
        /// </summary>
        public struct MailSettings
        {
            public string to, from, server,user,passw;
            public int port;
        };

        public static void SendClick(Form fm)
        {
        }

        private static void SendClick(int x, int y)
        {
            Point p = new Point(x, y);
            Cursor.Position = p;
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, IntPtr.Zero);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, IntPtr.Zero);
        }

        /// <summary>
        /// Sends the lines as one plain-text body, each line followed by a blank line, to every
        /// address in mail.to. It uses SMTP over SSL with mail.user and mail.passw on
        /// mail.server:mail.port.
        /// </summary>
        public static void SendMail (string subject, List<string> lines, MailSettings mail)
        {


            // This setting is process-wide, so it also applies to every other connection the
            // application opens through ServicePointManager.
            System.Net.ServicePointManager.SecurityProtocol =
                                        System.Net.SecurityProtocolType.Tls |
                                        System.Net.SecurityProtocolType.Tls11 |
                                        System.Net.SecurityProtocolType.Tls12;


            string to = mail.to;
            // An empty recipient list stops here with a message, before any SMTP object is
            // created.
            if (to == "")
            {
                MessageBox.Show("Brak w konfiguracji danych z zakładki - email, uzupełnij je");
                return;
            }
            string body = "";
            foreach (var l in lines)
            {
                body += l;
                body += "\r\n\r\n";
            }
            try
            {
                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();
                client.Port = mail.port;
                client.EnableSsl = true;
                client.Host = mail.server;
                client.Timeout = 30000;
                client.UseDefaultCredentials = false;
                client.Credentials = new System.Net.NetworkCredential(mail.user, mail.passw);
                client.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                // DoEvents calls throughout keep the form responsive while the message is
                // assembled on the UI thread.
                Application.DoEvents();

                System.Net.Mail.MailMessage mailMessage = new System.Net.Mail.MailMessage();
                mailMessage.From = new System.Net.Mail.MailAddress("noreply@serwis.example", "Serwis Firma S.A.");
                Application.DoEvents();
                // Each part of the split is stripped of CR and LF so addresses pasted on separate
                // lines still parse; empty parts, such as one after a trailing semicolon, are
                // skipped.
                string[] tos = to.Split(new char[] { ';' });
                if (tos.Length == 0) return ;
                int i = 0;
                while ( i < tos.Length)
                {
                    tos[i] = tos[i].Replace("\r", "");
                    tos[i] = tos[i].Replace("\n", "");
                    if (tos[i].Length == 0)
                    { }
                    else
                    {
                        // A malformed address makes MailAddress throw, which is caught below and
                        // reported; the mail is then not sent at all.
                        mailMessage.To.Add(new System.Net.Mail.MailAddress(tos[i]));
                        Application.DoEvents();
                    }
                    i++;
                }
                mailMessage.Subject = subject;

                mailMessage.Body = body;
                // SendAsync returns before delivery, so the catch below only sees errors raised
                // while starting the send, not failures reported later by the server.
                client.SendAsync(mailMessage, System.Net.AuthenticationSchemes.Basic);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd wysyłania maila: " + ex.Message, "");
            }
        }

        /// <summary>
        /// Mails the customer of repair order pidRMA the name of the new status, but only when the
        /// order's wysylac_mail flag is nonzero. Any missing row, DBNull cast or other error is
        /// swallowed, so a failed notification never interrupts the status change.
        /// </summary>
        public static void MailNaZmianeStatusu( int pidRMA, int status )
        {
            try
            {
                DataRow dr = MainForm.db.GetDTFromDB("SELECT * FROM rma WHERE id = "+pidRMA).Rows[0];
                if ((int)dr["wysylac_mail"] == 0) return;
                DataRow dr2 = MainForm.db.GetDTFromDB("SELECT * FROM konfig WHERE idu = 0").Rows[0];

                MailSettings m;
                m = new MailSettings();
                m.to = dr["mail"].ToString();
                m.from = dr2["email_user"].ToString() + "@serwis.example";
                m.server = dr2["email_server"].ToString();
                m.user = dr2["email_user"].ToString();
                m.passw = dr2["email_passw"].ToString();
                m.port = (int)dr2["port"];
                // The status name comes from rma_statusy; if the id has no row, Rows[0] throws and
                // the catch ends the method silently.
                DataRow dr3 = MainForm.db.GetDTFromDB("SELECT nazwa FROM rma_statusy WHERE id = "+status).Rows[0];
                List<string> mes = new List<string>();
                mes.Add("Twoje Zlecenie Naprawy ZN nr: "+dr["nr"]+", zmieniło status na:");
                mes.Add(dr3["nazwa"].ToString());
                mes.Add("Ta wiadomość została wygenerowana automatycznie. Prosimy na nią nie odpowiadać");
                SendMail("Serwis Firma - zmiana statusu zgłoszenia naprawy", mes, m);
            }
            catch
            { }
        }

        public static DataTable GetPrzez()
        {
            return MainForm.db.GetDTFromDB("SELECT nazwa FROM przez ORDER BY id");
        }

        public static DataTable GetPrzez2()
        {
            return MainForm.db.GetDTFromDB("SELECT nazwa,id, telnelix FROM przez ORDER BY id");
        }

        public static DataTable GetOdbiorcy()
        {
            return MainForm.db.GetDTFromDB("SELECT nazwa FROM odbiorcy ORDER BY nazwa");
        }

        public static DataTable GetUwagi()
        {
            return MainForm.db.GetDTFromDB("SELECT nazwa, id FROM wz_uwagi ORDER BY id");
        }

        public static DataTable GetTypy()
        {
            return MainForm.db.GetDTFromDB("SELECT typ, id FROM typy ORDER BY id");
        }

        /// <summary>
        /// Fixed two-row list (Towar = 0, Transport = 1) built in memory rather than read from the
        /// database.
        /// </summary>
        public static DataTable GetTypyKL()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("nazwa", typeof(string));
            dt.Columns.Add("id", typeof(int));
            dt.Rows.Add(new object[] { "Towar", 0 });
            dt.Rows.Add(new object[] { "Transport", 1 });
            return dt;
        }

        public static DataTable GetInne()
        {
            return MainForm.db.GetDTFromDB("SELECT inne, id FROM inne ORDER BY id");
        }

        /// <summary>
        /// Extracts the part of list matched by the regular expression stored as maska for carrier
        /// id. The input is returned unchanged when there is no mask or when any step throws.
        /// </summary>
        public static string GetListPrzewozowy( string list, int id )
        {
            try
            {
                string mask = MainForm.db.GetValueSQL(string.Format("SELECT maska FROM przez WHERE id = {0}", id)).ToString();
                if (string.IsNullOrEmpty(mask)) return list;
                // A mask written as /pattern/flags is reduced to the text between the first slash
                // and the first later slash that falls within the last two characters. For "/abc/"
                // the loop stops at index 4 (>= 5-2), giving Substring(1,3) = "abc". With no such
                // slash, i ends at -1, Substring throws and the catch returns list.
                if (mask[0] == '/')
                {
                    int i = 0;
                    while (true)
                    {
                        i = mask.IndexOf('/', i + 1);
                        if (i < 0 || i >= (mask.Length - 2)) break;
                        // Caps the scan so a very long mask cannot keep the loop going
                        // indefinitely.
                        if (i > 500) break;
                    }
                    mask = mask.Substring(1, i - 1);
                }
                var m = Regex.Match(list, mask);
                // With no match this is an empty string, not the original input.
                return m.Value;
            }
            catch
            {
                return list;
            }
        }

        /// <summary>
        /// Fixed list of shipping options for a combo box; emptyPos puts a blank entry first.
        /// </summary>
        public static DataTable GetWysylki(bool emptyPos)
        {
            DataTable ret = new DataTable();
            ret.Columns.Add("nazwa", typeof(string));
            if (emptyPos) ret.Rows.Add(new object[] { "" });
            ret.Rows.Add(new object[] { "FV + transport" });
            ret.Rows.Add(new object[] { "FV" });
            ret.Rows.Add(new object[] { "Gwarancyjne towary i transport" });
            ret.Rows.Add(new object[] { "Gwarancja bez  FV i transportu" });
            return ret;
        }

        /// <summary>
        /// Imports codes from a tab-separated text file into the kody table and reports how many
        /// lines were inserted.
        /// </summary>
        public static void ImportujKodyLeszka()
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Filter = "(*.*)|*.*";
            if (of.ShowDialog() == DialogResult.Cancel)
            {
                // Both branches restore the working directory, which the file dialog can change;
                // ToExcel later opens its output relative to the current directory.
                Directory.SetCurrentDirectory(Application.StartupPath);
            }
            else
            {
                    Directory.SetCurrentDirectory(Application.StartupPath);
                    System.IO.StreamReader sr = new System.IO.StreamReader(of.FileName);
                    int c = 0;

                    // A placeholder code 0 is inserted before the file is read.
                    MainForm.db.SQLCmd("INSERT INTO kody (kod,nazwa,cb) VALUES(0, 'PUSTY',0)");
   
                    while (true)
                    {
                        string line = sr.ReadLine();
                        if (line == null) break;
                        string[] cols = line.Split(new char[] { '\t' });
                        // Only lines with exactly 14 columns whose first column parses as an
                        // integer are imported; all others are skipped silently.
                        if (cols.Length != 14) continue;
                        try
                        {
                            int i = Convert.ToInt32(cols[0]);
                        }
                        catch
                        {
                            continue;
                        }
                        // Single quotes in the name are doubled for the SQL literal; only lines
                        // whose insert call returns 1 are counted.
                        if (MainForm.db.SQLCmd("INSERT INTO kody (kod,nazwa,cb) VALUES(" + cols[0] + ",'" + cols[1].Replace("'", "''") + "',0)") == 1)
                        {
                            c++;
                            
                        }
                    }
                    sr.Close();
                    
                    MessageBox.Show("Wczytałem pozycji: " + c);

            }
        }

        /// <summary>
        /// Copies a stored attachment from the share (dir\guid) back to the local path file,
        /// overwriting it.
        /// </summary>
        public static void ZapiszNaDysk(string file, string dir, string guid)
        {
            KopiujObrazekSamba(file, dir, guid, false);
        }


        /// <summary>
        /// Lets the user pick a file of at most 5,000,000 bytes, adds a row describing it to
        /// obrazek.dt and uploads it to the share.
        /// </summary>
        public static void ZapiszObrazek(servis.classes.obrazek obrazek)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "(*.*)|*.*";
            if (ofd.ShowDialog() == DialogResult.Cancel)
            {
                Directory.SetCurrentDirectory(Application.StartupPath);
                return;
            }
            Directory.SetCurrentDirectory(Application.StartupPath);
            if (new System.IO.FileInfo(ofd.FileName).Length > 5000000)
            {
                MessageBox.Show("Maksymalny rozmiar pliku to 5MB");
                return;
            }
            try
            {
                DataRow dr = obrazek.dt.NewRow();
                dr["nazwa"] = System.IO.Path.GetFileNameWithoutExtension(ofd.FileName);
                dr["ext"] = System.IO.Path.GetExtension(ofd.FileName).Replace(".", "");
                // The folder is Year_Month without zero padding, so March gives a suffix of _3.
                dr["dir"] = DateTime.Today.Year + "_" + DateTime.Today.Month;
                // The stored name is a new GUID in upper case with dashes removed, 32 hex
                // characters, so uploads never clash by name.
                dr["guid"] = Guid.NewGuid().ToString().ToUpper().Replace("-", "");
                obrazek.dt.Rows.Add(dr);
                KopiujObrazekSamba(ofd.FileName, dr["dir"].ToString(), dr["guid"].ToString(), true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies between a local path and the share folder read from konfig (idu 0), after
        /// connecting with the stored credentials. doSamby true uploads path to share\dir\guid,
        /// creating dir if needed; false deletes path and downloads share\dir\guid into it. It
        /// returns false, after showing the paths, when the copy fails.
        /// </summary>
        public static bool KopiujObrazekSamba(string path, string dir, string guid, bool doSamby)
        {
            DataRow dr = MainForm.db.GetDTFromDB("SELECT * FROM konfig WHERE idu = 0").Rows[0];
            String _user_name = dr["smb_user"].ToString();
            String _password = dr["smb_passw"].ToString();
            String _path = dr["smb_path"].ToString();


            String err = PinvokeWindowsNetworking.connectToRemote(_path, _user_name, _password,false);
            // A connection error is only shown; the copy is still attempted, since the share may
            // already be reachable.
            if (err != null) MessageBox.Show(err);
            try
            {
                if (doSamby)
                {
                    if (!Directory.Exists(_path + "\\" + dir))
                    {
                        Directory.CreateDirectory(_path + "\\" + dir);
                    }
                    // File.Copy without overwrite throws if the target already exists, which leads
                    // to the error message below.
                    File.Copy(path, _path + "\\" + dir + "\\" + guid);
                }
                else
                {
                    File.Delete(path);
                    File.Copy(_path + "\\" + dir + "\\" + guid, path);
                }
            }
            catch
            {
                if (doSamby)
                    MessageBox.Show("Błąd kopiowania pliku: \n\n" + path + "\n\ndo:\n\n" + _path + "\\" + dir + "\\" + guid);
                else
                    MessageBox.Show("Błąd kopiowania pliku:\n\n" + _path + "\\" + dir + "\\" + guid + "\n\ndo:\n\n" + path);
                return false;
            }
            // Disconnects only after a successful copy; the failure path returns before reaching
            // this line.
            PinvokeWindowsNetworking.disconnectRemote(_path);
            return true;
        }


        public static void SaveOdbiorca(string nazwa)
        {
            // Null becomes an empty name, and single quotes are doubled for the SQL literal.
            MainForm.db.SQLCmd("INSERT INTO odbiorcy (nazwa) VALUES ('" + (nazwa ?? "").Replace("'", "''") + "')");
        }
        
        /// <summary>
        /// Exports the grid through export.makeExcelFile and then opens servis.xlsx from the
        /// current directory with the associated program.
        /// </summary>
        public static void ToExcel(DataGridView dg, string nazwa)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
            export ep = new export();
            // A false result ends the method quietly; makeExcelFile is left to report its own
            // problem.
            if (!ep.makeExcelFile(dg, nazwa))
            {
                Cursor.Current = Cursors.Default;
                return;
            }
                Cursor.Current = Cursors.Default;
            }
            catch
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Eksport zakończył się niepowodzeniem");
                return ;
            }
            try
            {
                System.Diagnostics.Process.Start(Directory.GetCurrentDirectory() + "\\servis.xlsx");
            }
            catch
            {
                MessageBox.Show("Wystąpił błąd podczas otwierania pliku");
            }
        }

        /// <summary>
        /// Builds a document number as prefix/number/service abbreviation. For example, an RMA with
        /// nr 42 whose service has skrot W gives ZN/00042/W. PadLeft pads to five digits but never
        /// shortens longer numbers.
        /// </summary>
        public static string DajNumerDokumentu(dokument dok)
        {
            DataRow dr = MainForm.db.GetDTFromDB("SELECT * FROM serwisy WHERE id = " + dok.id_serwisu).Rows[0];
            // RMA documents use the ZN prefix. All other types use their upper-cased table name.
            string prefix = dok.TableName().ToUpper();
            if (prefix == "RMA") prefix = "ZN";
            return prefix + "/" + dok.nr.ToString().PadLeft(5, '0') + "/" + dr["skrot"];
        }

        /// <summary>
        /// Copies values from dr into the public fields of T by matching column name to field name.
        /// String fields get the column's ToString() text, while Int32 and Boolean fields get the
        /// raw value. Fields of other types are ignored, and any failure, such as a missing column
        /// or a DBNull that does not fit, is swallowed and leaves the field unchanged.
        /// </summary>
        public static void FillFields<T>(DataRow dr)
        {
            Type T1 = typeof(T);
            FieldInfo[] props = T1.GetFields();
            foreach (FieldInfo t in props)
            {
                switch (t.FieldType.Name.ToString().ToLower())
                {
                    case "string":
                        try
                        {
                            t.SetValue(t.FieldHandle, dr[t.Name].ToString());
                        }
                        catch
                        {

                        }
                        break;
                    case "int32":
                        try
                        {
                            t.SetValue(t.FieldHandle, dr[t.Name]);
                        }
                        catch
                        {

                        }
                        break;
                    case "boolean":
                        try
                        {
                            t.SetValue(t.FieldHandle, dr[t.Name]);
                        }
                        catch
                        {

                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a stempel timestamp column defaulting to now() to every table in the public schema
        /// listed by information_schema.
        /// </summary>
        public static void DodajStempelCzasowy()
        {
            DataTable dt = MainForm.db.GetDTFromDB("SELECT DISTINCT table_name FROM information_schema.columns WHERE table_schema = 'public'");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                MainForm.db.SQLCmd("ALTER TABLE " + dt.Rows[i]["table_name"] + " ADD COLUMN stempel timestamp without time zone DEFAULT now()");
            }
        }

        /// <summary>
        /// Returns a copy of the image in which every pixel whose colour exactly equals the
        /// top-left pixel becomes fully transparent. Every other pixel becomes fully opaque,
        /// discarding its original alpha. Works pixel by pixel with GetPixel and SetPixel, so the
        /// cost grows with image area.
        /// </summary>
        public static Bitmap AlterTransparency(Image img)
        {
            Bitmap obmp = new Bitmap(img);
            
            Bitmap nbmp = new Bitmap(img.Width, img.Height);
            Color px = System.Drawing.Color.Black;
            Color npx = System.Drawing.Color.Black;
            Color bg = obmp.GetPixel(0, 0);
            for (int i = 0; i < img.Width; i++)
            {
                for (int j = 0; j < img.Height; j++)
                {
                    px = obmp.GetPixel(i, j);
                    if (px == bg)
                    {
                        npx = Color.FromArgb(0, px.R, px.G, px.B);
                    }
                    else
                    {
                        npx = Color.FromArgb(255, px.R, px.G, px.B);
                    }
                    nbmp.SetPixel(i, j, npx);
                }
            }
            return nbmp;
        }

        /// <summary>
        /// Appends a blank item and then the first column of each row; existing items are not
        /// cleared.
        /// </summary>
        public static void FillComboBox(DataTable dt, ComboBox cb)
        {
            cb.Items.Add("");
            foreach (DataRow dr in dt.Rows)
                cb.Items.Add(dr[0]);
        }



        public static void FillComboBox(ComboBox cb, bool addEmpty, string dispalyValue, string valueMember, string sql)
        {
            DataTable dt = MainForm.db.GetDTFromDB(sql);
            FillComboBox(cb, addEmpty, dispalyValue, valueMember, dt);
        }

        /// <summary>
        /// Binds the combo box to dt with the given display and value members. With addEmpty, a
        /// blank row is inserted at position 0 of the caller's table and selected; otherwise
        /// nothing is selected. A null table leaves the box untouched.
        /// </summary>
        public static void FillComboBox(ComboBox cb, bool addEmpty, string dispalyMember, string valueMember, DataTable dt)
        {
            if (dt == null) return;
            // Where the table lacks the value member, .NET selects nothing on SelectedValue and Mono
            // throws: the column is added, empty, so Mono selects nothing too.
            if (!dt.Columns.Contains(valueMember)) dt.Columns.Add(valueMember);
            cb.DisplayMember = dispalyMember;
            cb.ValueMember = valueMember;
            cb.DataSource = dt;

            if (addEmpty)
            {
                DataRow dr = dt.NewRow();

                // The row is inserted after binding, and the bound list shows it as the first
                // item, so index 0 is the blank row.
                dt.Rows.InsertAt(dr, 0);
                cb.SelectedIndex = 0;
            }
            else
            {
                cb.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Turns a code of the form digits-digits (at most 6 and 5 digits) into 12 digits: both
        /// parts are zero-padded and a check digit is appended. For example, "12-3" gives 000012 +
        /// 00003 and then the check digit 6, so the result is 000012000036. Any other input is
        /// returned unchanged.
        /// </summary>
        public static string GetEAN12(string ean)
        {
            if (Regex.IsMatch(ean, "^[0-9]{1,6}-[0-9]{1,5}$"))
            {
                string[] cols = ean.Split(new char[] { '-' });
                cols[0] = cols[0].PadLeft(6, '0');
                cols[1] = cols[1].PadLeft(5, '0');
                ean = cols[0] + cols[1];

                return ean + GetControlDigitEAN(ean);
            }
            else
            {
                return ean;
            }
        }

        /// <summary>
        /// Computes the EAN check digit with weights 1 and 3 chosen so that the rightmost digit
        /// always gets weight 3. For 00001200003 (11 digits, odd length), even positions weigh 3:
        /// 1*3 + 2*1 + 3*3 = 14, and 14 % 10 = 4, so the result is 10 - 4 = 6. A sum ending in 0
        /// gives 0. Characters are converted by subtracting the code of '0', so only digits give
        /// meaningful results.
        /// </summary>
        public static int GetControlDigitEAN(string EAN)
        {
            int l = EAN.Length;
            int sum = 0;
            for (int i = 0; i < l; i++)
            {
                int e;
                if (l % 2 == 0)
                {
                    e = i % 2 == 0 ? 1 : 3;
                }
                else
                {
                    e = (i + 1) % 2 == 0 ? 1 : 3;
                }
                sum += (EAN[i] - 48) * e;
            }
            sum = sum % 10;
            if (sum > 0) sum = 10 - sum;
            return sum;
        }

        /// <summary>
        /// Hosts form f in a new tab of the main tab control and registers it in listTP with
        /// aparent as the tab to return to. It then attaches close handlers that keep the registry
        /// in step.
        /// </summary>
        public static TabPage NewTab(controls.myForm f, string name, TabPage aparent = null)
        {
            // A tab with the same trimmed name is reused. The freshly created form is closed (and
            // marked ended, so callers waiting on it return) and the existing tab is selected.
            TabPage tp = FindTabPage(name);
            if (tp != null)
            {
                try
                {
                    f.end = true;
                    f.Close();
                    MainForm.Instance.tcMain.SelectTab(tp);
                    return tp;
                }
                catch
                {

                }
            }
            f.TopLevel = false; // Mono refuses an MDI child inside a TabPage
            // Windows draws no caption on a form with neither a control box nor a text; Mono does,
            // and pushes the form's bottom out of the tab.
            if (!f.ControlBox && f.Text == "") f.FormBorderStyle = FormBorderStyle.None;
            
            // A leading space plus padding to tabWide gives a caption at least 28 characters wide.
            // For example, "Lista napraw" becomes 13 characters and is then padded to 28. Longer
            // names are not cut.
            name = " " + name;
            name = name.PadRight(tabWide, ' ');
            tp = new TabPage(name);
            listTP.Add(tp,aparent);
            MainForm.Instance.tcMain.Controls.Add(tp);
            tp.Controls.Add(f);
            f.Dock = DockStyle.Fill;
            f.Show();
            MainForm.Instance.tcMain.SelectTab(tp);
            // Each call adds another handler to the shared AllowClose event. Only the handler
            // whose own tab text equals the queried tab decides: captions containing Nowy,
            // starting with PR or ZN, or equal to Lista napraw may not be closed. The other
            // handlers repeat lastRet.
            MainForm.Instance.tcMain.AllowClose += new Func<TabPage, bool>(
                (TabPage atp) =>
                {
                    try
                    {
                        TabPage p = listTP.Where(q => q.Key == atp).First().Key;

                        if (tp.Text == atp.Text)
                        {
                            string txt = p.Text.Trim();
                            // A caption shorter than two characters makes Substring throw, so the
                            // catch below allows closing.
                            if (txt.Contains("Nowy") || txt.Substring(0, 2) == "PR" || txt.Substring(0, 2) == "ZN" || txt == "Lista napraw")
                            {
                                lastRet = false;
                                return false;
                            }
                            else
                            {
                                lastRet = true;
                                return true;
                            }
                        }
                        return lastRet;
                            
                    }
                    catch
                    {
                        lastRet = true;
                        return true;
                    }
                }
                );
            


            // Reacts only to this handler's own tab: marks the form ended, returns to the parent
            // tab when one is recorded, and unregisters the tab.
            MainForm.Instance.tcMain.CloseTab += new Action<TabPage>(
                (TabPage atp) => 
                {
                    if (atp != tp) return;

                    try
                    {
                        f.end = true;
                        try
                        {
                            TabPage p = listTP[tp];
                            if (p != null)
                                MainForm.Instance.tcMain.SelectTab(p);
                        }
                        catch
                        { }
                        listTP.Remove(tp);
                    }
                    catch
                    { }
                }
                );

            // Closing the form by itself (not through the tab) performs the same cleanup and also
            // disposes the tab page. Removing an already removed key is harmless, so this may run
            // after CloseTab.
            f.FormClosing += new FormClosingEventHandler(
                (object sender, FormClosingEventArgs e) =>
                {
                    try
                    {


                        f.end = true;

                        try
                        {
                            TabPage p = listTP[tp];
                            if (p != null)
                                MainForm.Instance.tcMain.SelectTab(p);
                        }
                        catch
                        { }

                        try
                        {
                            listTP.Remove(tp);
                        }
                        catch
                        { }
                        tp.Dispose();
                    }
                    catch
                    { }
                }
                );

                return tp;
        }

        /// <summary>
        /// Closes every registered form and disposes its tab.
        /// </summary>
        public static void CloseAllTabPages()
        {
            try
            {
                // Iterates over a copy because each form's FormClosing handler removes its tab
                // from listTP, and changing a dictionary while enumerating it throws.
                var temp = new Dictionary<TabPage, TabPage>(listTP);
                foreach (var i in temp.Keys)
                {
                    try
                    {
                        // A control on the page that is not a Form makes the cast throw; the outer
                        // catch skips the remaining controls of that page, but the page is still
                        // disposed.
                        foreach (Form ctr in i.Controls)
                        {
                            try
                            {
                                ctr.Close();
                            }
                            catch
                            {

                            }
                        }
                    }
                    catch
                    {
 
                    }
                    i.Dispose();
                }
            }
            catch
            { }
        }

        private static void CloseAllOpenWin(Control ctr)
        {
            foreach (Control ctr2 in ctr.Controls)
            {
                if ((ctr2 as TabControl) != null || (ctr2 as TabPage) != null || (ctr2 as MdiClient) != null)
                {
                    CloseAllOpenWin(ctr2);
                }
                try
                {
                    (ctr2 as Form).Close();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Returns the first registered tab whose trimmed caption equals the trimmed text, or null
        /// when none does.
        /// </summary>
        private static TabPage FindTabPage(string text)
        {
            try
            {
                var tp = listTP.Where(q => q.Key.Text.Trim() == text.Trim()).First();
                return tp.Key;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Zwraca formatkę, znajdującą się pod daną zakładką
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static Form GetForm(string text)
        {
            try
            {
                // This is a prefix match on trimmed tab text.
                var tp = listTP.Where(q => q.Key.Text.Trim().StartsWith(text.Trim())).First();
                // Returns null when no tab matches or the tab's first control is not a Form.
                return tp.Key.Controls[0] as Form;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the forms of all tabs whose trimmed caption starts with text; a star ends the
        /// prefix, so "ZN*" matches on "ZN".
        /// </summary>
        public static List<Form> GetForms(string text)
        {
            List<Form> lf = new List<Form>();
            if (text.Contains("*"))
            {
                text = text.Split(new char[] { '*' })[0];
            }
            try
            {
                // The query runs lazily inside the foreach. If any registered caption is shorter
                // than the prefix, Substring throws there and the method returns null instead of a
                // partial list.
                var tp = listTP.Where(q => q.Key.Text.Trim().Substring(0, text.Length) == text.Trim());
                foreach (var x in tp)
                {
                    lf.Add(x.Key.Controls[0] as Form);
                }
                return lf;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Renames the tab whose trimmed caption equals currentName, padding the new name to
        /// tabWide before adding the leading space. If no tab matches, nothing happens.
        /// </summary>
        public static void SetTabPageName(string currentName, string newName)
        {
            try
            {
                var tp = listTP.Where(q => q.Key.Text.Trim() == currentName.Trim()).First();
                tp.Key.Text = " " + newName.PadRight(tabWide, ' ');
            }
            catch
            { }
        }

       
    }
}
