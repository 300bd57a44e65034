/*
 * Checks the start-up path: the main window, once shown and pumped, opens the login dialog, which
 * refuses a wrong password with a message and accepts the right one, leaving ribbon tabs shown or
 * hidden by that user's permissions.
 */
using System.Windows.Forms;
using servis;
using servis.classes;
using Xunit;
using static Serwis.Tests.Ui;

namespace Serwis.Tests
{
    /// <summary>The start: login dialog from the main window's timer, then the ribbon cut by permissions.</summary>
    public class StartTests
    {
        [Fact]
        public void WrongPasswordIsRefusedThenTheRightOneOpensTheRibbonOfThePermissions()
        {
            Ui.Run(() =>
            {
                uzytkownicy.idu = 0;
                string refused = null;
                Ui.When("Logowanie", f =>
                {
                    // The answer is registered inside the dialog so that it catches the refusal
                    // message raised by the first attempt.
                    Ui.Answer(DialogResult.OK, t => refused = t);
                    LogIn(f, "serwis", "zle");
                    LogIn(f, "serwis", "serwis");
                });
                var m = new MainForm();
                m.Show();
                Ui.Pump(3000);
                Assert.Equal("Błędny login lub hasło", refused);
                Assert.Equal(1, uzytkownicy.idu);
                Assert.StartsWith("Serwis wersja: ", m.Text);
                Assert.True(Ui.Field<RibbonTab>(m, "pgSlowniki").Visible);
                Assert.False(Ui.Field<RibbonTab>(m, "rbKategorie").Visible);
                string question = null;
                // Closing asks whether to quit, so the Yes answer must be waiting before Close.
                Ui.Answer(DialogResult.Yes, t => question = t);
                m.Close();
                Assert.Equal("Czy chcesz zakończyć program?", question);
            });
        }
    }
}
