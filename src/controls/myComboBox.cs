/*
 * ComboBox that adds itself to the given container when constructed.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace servis.controls
{
    public class myComboBox : ComboBox
    {
        public myComboBox(IContainer container)
        {
            container.Add(this);
        }
    }
}
