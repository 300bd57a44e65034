using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using servis;
using servis.classes;
using servis.controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Serwis.Tests
{
    /// <summary>
    /// Runs test bodies on one long-lived STA thread, as the program runs its forms, and answers the
    /// dialogs and message boxes a job opens.
    /// </summary>
    public static class Ui
    {
        static BlockingCollection<Action> queue;
        static Thread thread;
        static readonly System.Collections.Generic.List<System.Windows.Forms.Timer> pending = new System.Collections.Generic.List<System.Windows.Forms.Timer>();
        static Ui() { Start(); }

        static void Start()
        {
            var q = queue = new BlockingCollection<Action>();
            thread = new Thread(() => { foreach (var a in q.GetConsumingEnumerable()) a(); });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    // Some jobs move the working directory to Application.StartupPath (the runner's
                    // folder here); each test starts in the folder of the program and its files.
                    System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(typeof(Ui).Assembly.Location));
                    try { body(); } catch (Exception ex) { error = ex; }
                    finally
                    {
                        // A dialog handler that never met its dialog must not act in the next test.
                        foreach (var t in pending) t.Dispose();
                        pending.Clear();
                        done.Set();
                    }
                });
                if (!done.Wait(TimeSpan.FromMinutes(2)))
                {
                    // A hung body would stall every test after it: its thread goes, a new one serves them.
                    thread.Abort();
                    Start();
                    throw new TimeoutException("UI body hung");
                }
            }
            if (error != null) throw new Exception("UI body failed", error);
        }

        /// <summary>Acts on the next form (of a type named name) that opens, from inside its modal loop.</summary>
        public static void When(string typeName, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            pending.Add(timer);
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == typeName && x.Visible);
                if (f == null) return;
                timer.Stop();
                pending.Remove(timer);
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        /// <summary>Answers the next message box with the button whose DialogResult is given; returns its text through the callback.</summary>
        public static void Answer(DialogResult result, Action<string> text = null)
        {
            When("MessageBoxForm", f =>
            {
                if (text != null) text(Field<string>(f, "msgbox_text") ?? f.Text);
                f.DialogResult = result;
                f.Close();
            });
        }

        public static T Field<T>(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var fi = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (fi != null) return (T)fi.GetValue(o);
            }
            return default(T);
        }

        public static void Click(object form, string buttonField)
        {
            Field<Button>(form, buttonField).PerformClick();
        }

        /// <summary>A non-public (or public) instance method of the program, called as its event or caller would.</summary>
        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        public static void LogIn(Form f, string login, string haslo)
        {
            Field<TextBox>(f, "tbLogin").Text = login;
            Field<TextBox>(f, "tbHaslo").Text = haslo;
            Click(f, "btOk");
        }

        /// <summary>Shows the main window and logs in through its Logowanie dialog.</summary>
        public static MainForm Login(string login, string haslo = "serwis")
        {
            MainForm.dorvabexLoged = false;
            uzytkownicy.idu = 0;
            When("Logowanie", f => LogIn(f, login, haslo));
            var m = new MainForm();
            m.Show();
            m.Size = new System.Drawing.Size(1280, 1000);
            for (int i = 0; i < 100 && (uzytkownicy.idu == 0 || Application.OpenForms.OfType<Logowanie>().Any()); i++) Pump(50);
            Pump(200);
            return m;
        }

        /// <summary>A shown main window (its tabs load their forms) with user 1 and no login dialog; End closes it.</summary>
        public static void Session()
        {
            MainForm.dorvabexLoged = false;
            var m = new MainForm();
            m.Show();
            Field<System.Windows.Forms.Timer>(m, "timerLogin").Enabled = false;
            uzytkownicy.idu = 1;
            uzytkownicy.GetCurrentUzytkownik();
        }

        public static void End()
        {
            system.CloseAllTabPages();
            Answer(DialogResult.Yes);
            MainForm.Instance.Close();
            MainForm.db.OpenDB();
        }

        /// <summary>Closes every form of the program and the main window of a Login, answering its question.</summary>
        public static void Quit(MainForm main)
        {
            foreach (var f in Application.OpenForms.OfType<myForm>().ToList()) { f.end = true; f.Dispose(); }
            Answer(DialogResult.Yes);
            main.Close();
            Pump(300);
        }

        /// <summary>A scalar of the main database, values as parameters @p0, @p1, ...</summary>
        public static object Sql(string sql, params object[] v)
        {
            var c = MainForm.db.GetCommand(sql);
            for (int i = 0; i < v.Length; i++) c.Parameters.AddWithValue("p" + i, v[i]);
            return c.ExecuteScalar();
        }

        public static long Count(string sql, params object[] v) { return Convert.ToInt64(Sql(sql, v)); }

        /// <summary>Picks a client (odbiorca) or payer in KlientPlatnik through its Klienci dialog.</summary>
        public static void Pick(KlientPlatnik kp, bool odbiorca, string nazwa)
        {
            When("Klienci", k => { Field<TextBox>(k, "tbFind").Text = nazwa; Click(k, "btWybierz"); });
            (odbiorca ? kp.gbOdbiorca : kp.gbKlient).Controls.OfType<Button>().First().PerformClick();
        }

        /// <summary>Picks a shown name in a grid's combo cell through the cell's editor, as a user does; the edit then ends.</summary>
        public static void Choose(DataGridView g, int row, string column, string name)
        {
            g.CurrentCell = g[column, row];
            g.BeginEdit(false);
            var cb = (ComboBox)g.EditingControl;
            cb.SelectedIndex = cb.FindStringExact(name);
            g.EndEdit();
        }

        /// <summary>Turns a grid's tick box over with Space, as a user does; the edit then ends.</summary>
        public static void Tick(DataGridView g, int row, string column)
        {
            g.CurrentCell = g[column, row];
            Call(g, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Space));
            g.EndEdit();
        }

        /// <summary>An 8-digit mark for a test's rows; digits, as the printed font joins "ff" into one glyph that pdftotext reads as a space.</summary>
        public static string Mark() { return (Math.Abs(Guid.NewGuid().GetHashCode()) % 90000000 + 10000000).ToString(); }

        /// <summary>Texts of the PDFs printed since od into the cups-pdf folder that contain mark; waits up to 30 s for ile of them.</summary>
        public static string[] Pdfs(DateTime od, string mark, int ile = 1)
        {
            string[] found = new string[0];
            for (int i = 0; i < 60 && found.Length < ile; i++)
            {
                Pump(500);
                found = new System.IO.DirectoryInfo("/var/tmp/serwis-pdf").GetFiles("*.pdf").Where(f => f.LastWriteTimeUtc >= od.ToUniversalTime()).Select(f =>
                {
                    var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + f.FullName + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                    string t = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return t;
                }).Where(t => t.Contains(mark)).ToArray();
            }
            return found;
        }

        public static void Pump(int ms = 300)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }
    }
}
