using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace servis
{
    static class Program
    {
        public static StreamWriter impErr;
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Mutex mutex = new Mutex(true, "Servis_telnelix_Soft");  ///tylko jedna instancja dzialajaca programu
            // The mutex is created already owned, so this waits up to one second only when another
            // running copy owns it.
            if (!mutex.WaitOne(1000))
            {
                MessageBox.Show("Serwis jest już uruchomiony");
            }
            else
              {
                try
                {
                    // Opened for appending; on failure LogWriter stays null, which the close below
                    // checks.
                    Database.LogWriter = new StreamWriter(Application.StartupPath+"\\servis.log",true);
                }
                catch { }
                if(args.Length > 0 )
                {
                    // Only the second character of a switch is read, so "-t" and "/t" both match;
                    // every switch needs at least two characters.
                    if(args[0][1] == 't')   
                    MainForm.testowySAP = true;
                }
                if(args.Length>1)
                {
                    if (args[1][1] == 'c') MainForm.dorvabexLoged = true;
                    // 'k' turns on everything 'c' does, plus evtenoTK.
                    if (args[1][1] == 'k')
                    {
                        MainForm.dorvabexLoged = true;
                        MainForm.evtenoTK = true;
                    }
                }

                if (args.Length > 2)
                {
                    if (args[2][1] == 't') Database.testowyPostgres = true;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // As .NET Framework does when no handler is set: an error in an event handler shows
                // the error dialog and the program goes on; Abort quits at once.
                Application.ThreadException += (s, e) =>
                {
                    if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort) Environment.Exit(0);
                };
                Application.Run(new MainForm());
                if (Database.LogWriter != null)
                    Database.LogWriter.Close();
                // Keeps the mutex reachable until the main window closes, so a second copy is
                // refused for the whole run.
                GC.KeepAlive(mutex);
            }
        }

        public static void WriteImportErr(string id, string errLine)
        {
            // Any write failure, including impErr not being set, is ignored.
            try
            {
                impErr.WriteLine(id + ", " + errLine);
                impErr.Flush();
            }
            catch
            {
            }
        }
    }
}
