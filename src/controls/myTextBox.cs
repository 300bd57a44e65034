/*
 * Extends TextBox so that typed and injected characters are filtered or rewritten according to the
 * my… flags (digits only, comma, minus, leading zero, upper case, IP), numbers are reformatted on
 * leave, and a grey placeholder text is shown when myToolTipText is set. eventKeyPress holds the
 * rules; OnKeyPress and SetFormated both go through it, and a rejected character is marked
 * Handled. OnTextChanged is guarded by the per-instance OnTextBlock flag, which the Set overloads
 * raise to skip it. A static flag and the per-instance focused markers send focus from a read-only
 * box back to the last editable sibling that had it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace servis.controls
{
    public class myTextBox : TextBox
    {
        /// <summary>
        /// Enters a character as if typed. A read-only box or one holding MaxLength characters
        /// ignores it.
        /// </summary>
        public void SetFormated(char c)
        {
            if (ReadOnly) return;
            if(Text.Length==MaxLength) return;

            KeyPressEventArgs e = new KeyPressEventArgs(c);

            // With the caret at 0, the whole text is replaced by the character without any
            // filtering.
            if(SelectionStart==0)
            {
                Text = "";
                Text = c.ToString();
                SelectionStart = 1;
                SelectionLength=0;
            }

            else
            {
                // Otherwise the filter runs and may rewrite the character, for example '.' to ','.
                // An accepted character is inserted at the caret, and the caret moves to the end.
                c=eventKeyPress(e);
                if(!e.Handled)
                {
                Text = Text.Insert(SelectionStart, c.ToString());
                SelectionLength = 0;
                SelectionStart = Text.Length;
                }
            }
        }

       
        /// <summary>
        /// An apostrophe is always refused. The rules then run in this order: upper case, digit
        /// filter, leading zero, minus, comma, IP. The returned character is the rewritten one even
        /// when Handled is set.
        /// </summary>
        public char eventKeyPress(KeyPressEventArgs e)
        { 
            char c = e.KeyChar;

            if(e.KeyChar == '\'')
            {
                e.Handled = true;
                return c;
            }

            if (myUpper) c= Char.ToUpper(c);

            if (myOnlyDigit)
            {
                if (c == '.' || c == '*')
                {
                    c = ',';
                }

                // Digits pass, as do a comma when myCommaAllowed is set, backspace, char 127 and
                // '-' when myNegativeAllowed is set. With commas off, '.' is refused too, because
                // it was already turned into ','.
                if ((c < '0' || c > '9') && (c != ',' || !myCommaAllowed) && c != '\b' && c != 127 && (c != '-' || !myNegativeAllowed))
                {
                    {
                        e.Handled = true;
                        return c;
                    }
                }

                if (!myLeftZeroAllowed)
                {
                    // With text "5" and the caret at 0, '0' is refused; after a leading "0", a
                    // second '0' at position 1 is refused. An empty box, or text starting with
                    // ',', accepts a leading zero.
                    if ((c == '0' && SelectionStart == 0 && Text.Length > 0 && Text[0] != ',') ||
                          (c == '0' && SelectionStart == 1 && Text[0] == '0'))
                    {
                        e.Handled = true;
                        return c;
                    }
                }

                if (myNegativeAllowed)
                {


                    // '-' is accepted only at position 0 and only when none is present; any
                    // character typed before an existing '-' is refused, so "-12" with the caret
                    // at 0 refuses '5'.
                    if (c == '-' && (SelectionStart>0 || U.OkFormat(Text, '-') == 1))
                    {
                        e.Handled = true;
                        return c;
                    }
                    if (Text.IndexOf('-', SelectionStart) > -1)
                    {
                        e.Handled = true;
                        return c;
                    }
                }

                if (myCommaAllowed)
                {

                   // OkFormat counts the commas already present, so a second comma is refused.
                   int toplam= U.OkFormat(Text, ',');
                   if(toplam == 1 && c==',' )
                   {
                       e.Handled = true;
                       return c;
                   }
                    string[] parts = Text.Trim().Split(',');

                    // Until a comma exists, or for any non-digit, the character is accepted.
                    if (parts.Length < 2 || c < '0' || c > '9') return c;

                    // A digit after the comma is refused once the decimal part already has
                    // myAfterComma characters. For example, with 2, "12,34" refuses a digit at the
                    // caret after the last digit but accepts one in the integer part.
                    if (SelectionStart > parts[0].Length && parts[1].Trim().Length > myAfterComma - 1)
                    {
                        e.Handled = true;
                        return c;
                    }
                }
            }

            // For IP entry, '.' and '*' also become ','. Only digits and ',' pass, besides
            // backspace and 127, which return unchanged.
            if(myIpFormat)
            {
                if (c == 127 || c == '\b') return c;
                if (c == '.' || c == '*')
                {
                    c = ',';
                }
                if (c != ',' && !char.IsDigit(c))
                {
                e.Handled = true;
                return c;
                }
            }

            return c;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // A selection is removed before filtering, so the rules see the text without the
            // characters about to be overwritten.
            if (SelectionLength > 0 && ((char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '.') || e.KeyChar==','))
            {
                int pos = SelectionStart;
                Text = Text.Remove(SelectionStart, SelectionLength);
                SelectionStart = pos;
            }
           
            // The rewritten character replaces the typed one, so the box inserts ',' when '.' was
            // pressed.
            e.KeyChar = eventKeyPress(e);
        }

        /// <summary>
        /// Kept per instance, so it blocks only this box; while set, OnTextChanged does only
        /// the base work.
        /// </summary>
        bool OnTextBlock = false;
        /// <summary>
        /// Setting Text inside this handler raises it again, and the OnTextBlock flag stops that
        /// nested pass. In digit mode, a trailing '.' or '*' is replaced everywhere in the text,
        /// not only at the end.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (OnTextBlock) return;
            OnTextBlock = true;
           
            if (myOnlyDigit)
            {
                
                if(Text.Length<1) { OnTextBlock = false; return; }
                char c = Text[Text.Length-1];
                if (c == '.' || c== '*')
                {
                    Text = Text.Replace(c, ',');
                    SelectionStart = Text.Length;
                }

               
            }
            // myTextChanged is called with a null sender.
            if (myTextChanged != null) myTextChanged(null, e);

            // While the grey placeholder is shown, the first typed character replaces it. For
            // example, "Szukaj" with 'a' typed at 0 becomes "aSzukaj" with the caret at 1, and the
            // text is cut to "a". With the caret at 0, the index fails and nothing changes but the
            // colour.
            if (mytoolTipText!=null && ForeColor == Color.FromArgb(100, 100, 100))
            {
                try
                {
                    ForeColor = Color.Black;
                    string c = new string(Text[SelectionStart - 1], 1);
                    Text = c;
                    SelectionStart = 1;
               }
                catch
                {

                }
            }
            OnTextBlock = false;
        }

        /// <summary>
        /// Zdarzenie wywoływane po zmianie tekstu w kontrolce typu myTextBox
        /// </summary>
        public EventHandler myTextChanged;
         /// <summary>
        /// Akcja wykonywana po wciśnięstiu Enter
        /// </summary>
        public Action myToolTipAction;

        /// <summary>
        /// Marks the editable myTextBox among its siblings that last got focus; OnGotFocus of a
        /// read-only sibling sends focus back to it.
        /// </summary>
        bool focused = false;

        public bool sizeable { get; set; }

        
       /// <summary>
       /// Static, so it is shared by every myTextBox: while one box passes focus on, the nested
       /// OnGotFocus of any box returns early.
       /// </summary>
       static bool is2 = false;
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (is2) return;
            is2 = true;
            // A read-only box gives up focus to the marked sibling and restores that sibling's
            // selection, or gives it to the parent when none is marked. Siblings are recognised by
            // the type name containing "myTextBox".
            if (ReadOnly)
            {
                bool found = false;
                foreach(Control c in Parent.Controls)
                {
                    if (c.GetType().ToString().IndexOf("myTextBox") == -1) continue;
                    if((c as myTextBox).focused)
                    {
                        int selectionStart = (c as myTextBox).SelectionStart;
                        int selectionLength = (c as myTextBox).SelectionLength;

                        c.Focus();
                        (c as myTextBox).Select(selectionStart, selectionLength);
                        found = true;
                    }
                }
                if(!found)
                    Parent.Focus();

            }
            else
            {
                // An editable box clears the mark on every sibling and sets its own.
                foreach (Control c in Parent.Controls)
                {
                    if (c.GetType().ToString().IndexOf("myTextBox") == -1) continue;
                    (c as myTextBox).focused = false;
                }
                focused = true;
            }
            is2 = false;
        }

          protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Text is reformatted with "N" and myAfterComma decimals, so with 2, "1234,5" becomes
            // 1234.5 shown with two decimals and group separators. Text that does not convert,
            // empty included, becomes "0".
            if (myOnlyDigit && myAfterComma > 0)
            {
                try
                {
                    decimal d = Convert.ToDecimal(Text);
                    Text = d.ToString("N" + myAfterComma.ToString());
                }
                catch
                {
                    Text = "0";
                }
            }
        }
        

        /// <summary>
        /// Tekst, ktury jest wyświetlany w tooltipie
        /// </summary>
        private string mytoolTipText;
        /// <summary>
        /// Tekst, ktury jest wyświetlany w tooltipie
        /// </summary>
        public string myToolTipText
        {
            get
            {
                return mytoolTipText;
            }
            set
            {
                // A non-null value shows the box and myToolTipLabel, which must be assigned first,
                // then puts the placeholder in grey with the caret at 0 and takes focus. Null only
                // clears the field.
                mytoolTipText = value;
                if (value == null) return;
                Visible = myToolTipLabel.Visible = true ;
                Text = mytoolTipText;
                ForeColor = Color.FromArgb(100, 100, 100);

                SelectionStart = SelectionLength = 0;
                Focus();
                Refresh();
            }
        }

        public override void Refresh()
        {
            // Each refresh also runs InitLayout.
            base.Refresh();
            InitLayout();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // With sizeable set, the font is rebuilt from name and size only, so a style such as
            // bold does not carry over.
            if (sizeable)
            {
                float fontSize = Font.Size;
                Font = new Font(Font.Name, fontSize);
            }
        }

      
        /// <summary>
        ///  Etykieta wyświetlana razem z tooltipem
        /// </summary>
        public Label myToolTipLabel { get; set; }
        /// <summary>
        ///  Określa czy pole tekstowe będzie akceptowało tylko znaki cyfrowe
        /// </summary>
        public bool myOnlyDigit { get; set; }
        /// <summary>
        ///  Określa czy pole tekstowe będzie akceptowało znaki liczb negatywnych
        /// </summary>
        public bool myNegativeAllowed { get; set; }
        /// <summary>
        ///  Określa czy pole tekstowe będzie akceptowało znaki oddzielające część całkowitą od dziesiętnej
        /// </summary>
        public bool myCommaAllowed { get; set; }
        /// <summary>
        ///  Określa ilość cyfr po przecinku w prezentowanej liczbie rzeczywistej
        /// </summary>
        public int myAfterComma { get; set; }
        /// <summary>
        ///  Określa czy pole dopuszcza wpisywanie adresów IP
        /// </summary>
        public bool myIpFormat { get; set; }
        /// <summary>
        /// Określa czy wprowadzane znaki tekstowe będą zamienione na duże litery
        /// </summary>
        public bool myUpper { get; set; }
        /// <summary>
        /// Określa czy wprowadzane znaki tekstowe będą przyjmowane po wciśnięciu enter
        /// </summary>
        public bool myEnterNotAllowed { get; set; }
        /// <summary>
        /// Określa czy liczba wprowadzona może zaczynać się od zera
        /// </summary>
        public bool myLeftZeroAllowed { get; set; }

        /// <summary>
        /// Ustawia liczbę dziesiętną w textboxie
        /// </summary>
        /// <param name="d">wskazana liczba decimal</param>
        public void Set(decimal d)
        {
            // The flag skips OnTextChanged's rewriting and the myTextChanged call; the value is
            // formatted with "N" and myAfterComma decimals.
            OnTextBlock = true;
            Text = d.ToString("N" + myAfterComma.ToString());
            OnTextBlock = false;
        }

        /// <summary>
        /// Ustawia liczbę całkowtą w textboxie
        /// </summary>
        /// <param name="d">wskazana liczba int</param>
        public void Set(int d)
        {
            // Same bypass of OnTextChanged for an integer, without group separators.
            OnTextBlock = true;
            Text = d.ToString();
            OnTextBlock = false;
        }
        /// <summary>
        /// Ustawia wskazany tekst w textboxie
        /// </summary>
        /// <param name="s">wskazany tekst</param>
        public void Set(string s)
        {
            // Same bypass for plain text; the key filter does not apply.
            OnTextBlock = true;
            Text = s;
            OnTextBlock = false;
        }
        
        /// <summary>
        /// Zwraca decimalne reprezentatywne wartości Text
        /// </summary>
        /// <returns>typ decimal</returns>
        public decimal ToDecimal()
        {
            try
            {
                // Converts with the current culture, and any failure, empty text included, gives
                // 0.
                return Convert.ToDecimal(Text);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Zwraca liczbę int reprezentatywną wartości Text
        /// </summary>
        /// <returns>wartość int</returns>
        public int ToInt()
        {
            try
            {
                decimal d = Convert.ToDecimal(Text);
                // Math.Round on a decimal rounds halves to even, so 2.5 gives 2 and 3.5 gives 4. A
                // value outside int range, or text that does not convert, gives 0.
                return Convert.ToInt32(Math.Round(d));
            }
            catch
            {
                return 0;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // In placeholder mode, Enter hides the box and label, runs myToolTipAction and clears
            // the text; Escape hides and clears without the action. myToolTipText stays set in
            // both cases.
            if (mytoolTipText != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    Visible = myToolTipLabel.Visible = false;
                    if (myToolTipAction != null) myToolTipAction();
                    Text = "";
                }

                if (e.KeyCode == Keys.Escape )
                {
                    Visible = myToolTipLabel.Visible = false;
                    Text = "";
                }
            }
        }


     

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Counts separators for the comma and minus rules in eventKeyPress.
        /// </summary>
        UtilFun U = new UtilFun();

		public myTextBox()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }

    public class UtilFun
    {
        /// <summary>
        /// Returns how many times C occurs in the trimmed text: "1,2,3" with ',' gives 2, and empty
        /// text gives 0.
        /// </summary>
        public int OkFormat(string Text, char C)
        {
            String[] Parts = Text.Trim().Split(C);
            return (Parts.Length - 1);
        }
    }
}
