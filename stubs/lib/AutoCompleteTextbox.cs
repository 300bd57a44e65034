// Stands in for pos.controls.AutoCompleteTextbox, an outside text box with a suggestion list: once
// MinTypedCharacters are typed it lists the AutoCompleteList values that start with the text (or contain
// it, with fraza) in a ListBox placed on parentForm at (left, top); Enter or a click on one sets Text.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace pos.controls
{
    public class AutoCompleteTextbox : TextBox
    {
        public Form parentForm;
        public int left, top;
        /// <summary>Match anywhere in the value instead of only at its start.</summary>
        public bool fraza;
        readonly ListBox lista = new ListBox { Visible = false, TabStop = false };
        bool wybieranie;

        public AutoCompleteTextbox()
        {
            lista.Click += (s, e) => { Wybierz(); Focus(); };
            lista.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { Wybierz(); Focus(); }
                else if (e.KeyCode == Keys.Escape) { lista.Visible = false; Focus(); }
            };
            lista.Leave += (s, e) => lista.Visible = false;
        }

        public Dictionary<long, string> AutoCompleteList { get; set; }
        public bool CaseSensitive { get; set; }
        public int MinTypedCharacters { get; set; } = 2;
        /// <summary>Position of the chosen suggestion in the list; -1 until one is chosen after the last edit.</summary>
        public int SelectedIndex { get; set; } = -1;

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            if (wybieranie) return;
            SelectedIndex = -1;
            string t = Text;
            System.StringComparison c = CaseSensitive ? System.StringComparison.Ordinal : System.StringComparison.OrdinalIgnoreCase;
            string[] pasujace = AutoCompleteList == null || parentForm == null || t.Length < MinTypedCharacters ? new string[0]
                : AutoCompleteList.Values.Where(v => v != null && (fraza ? v.IndexOf(t, c) >= 0 : v.StartsWith(t, c))).ToArray();
            if (pasujace.Length == 0)
            {
                lista.Visible = false;
                return;
            }
            lista.BeginUpdate();
            lista.Items.Clear();
            lista.Items.AddRange(pasujace);
            lista.EndUpdate();
            if (lista.Parent != parentForm) parentForm.Controls.Add(lista);
            lista.Bounds = new Rectangle(left, top, System.Math.Max(Width, 300), System.Math.Min(pasujace.Length, 10) * lista.ItemHeight + 6);
            lista.Visible = true;
            lista.BringToFront();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (lista.Visible)
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    int i = lista.SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                    if (i >= 0 && i < lista.Items.Count) lista.SelectedIndex = i;
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Enter && lista.SelectedIndex >= 0)
                {
                    Wybierz();
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter)
                    lista.Visible = false;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
            // Focus may be passing to the list itself (a click on a suggestion); look once it has settled.
            if (IsHandleCreated) BeginInvoke((MethodInvoker)(() => { if (!lista.Focused && !Focused) lista.Visible = false; }));
        }

        void Wybierz()
        {
            if (lista.SelectedIndex < 0) return;
            wybieranie = true;
            Text = (string)lista.SelectedItem;
            wybieranie = false;
            SelectedIndex = lista.SelectedIndex;
            SelectionStart = Text.Length;
            lista.Visible = false;
        }
    }
}
