using System.ComponentModel;
using System.Windows.Forms;

namespace servis.controls
{
    /// <summary>
    /// Button whose Wlaczony ("this action is available now") drives Enabled, so an unavailable
    /// action is drawn greyed out and cannot be clicked.
    /// </summary>
    public class myButton : Button
    {
        private bool wlaczony = true;

        public myButton()
        {
        }

        public myButton(IContainer container)
        {
            container.Add(this);
        }

        public bool Wlaczony
        {
            get { return wlaczony; }
            set
            {
                wlaczony = value;
                Enabled = value;
            }
        }
    }
}
