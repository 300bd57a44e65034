/*
 * Extends DataGridView with row numbers in the row header, a border around the selected row,
 * right-click copying from read-only cells, and key filtering for numeric columns whose format
 * starts with "N". Combo columns get a nested cell type that maps between display text and value
 * member. Combo editors whose source table is not listed in cbList accept typed text, which
 * validation selects or adds as a new row of that table. The host plugs in behaviour through
 * public delegates: keyF1 gets a serial from the sn dialog, keyEnter runs on Enter key-up and
 * double click, OnEnter runs on Enter key-down, and Error replaces the built-in data-error repair.
 * A timer keeps a snapshot of the current row's clNazwa text, which validation restores when the
 * combo is left empty; in tree mode, drzewoStartPos and drzewoPos limit how far Back and Left can
 * move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using servis.classes;

namespace servis.controls
{
  
    public class myGrid : DataGridView
    {
        /// <summary>
        /// Obsługuje nasłuch na klawisz F1
        /// </summary>
        public Func<string, classes.pozycja, bool> keyF1;
        /// <summary>
        /// Obsługuje klawisz Enter oraz podwójne kliknięcie
        /// </summary>
        public Func<bool> keyEnter;
        /// <summary>
        /// Obsługuje Błędy
        /// </summary>
        public EventHandler<DataGridViewDataErrorEventArgs> Error;
        /// <summary>
        /// Pozycja przekazywana do obsługi klawisza F1
        /// </summary>
        public classes.pozycja pozycja;

        /// <summary>
        /// When true, OnCellEndEdit writes 0 into a cell of a combo column whose formatted value
        /// was empty when it was validated (read from prevValue).
        /// </summary>
        public bool WspomagajPustePozycje { get; set; }

        /// <summary>
        /// When true, finishing an edit in clNazwa looks up that name's seria in the wyroby table
        /// and copies a three-character result into an empty clSN cell of the same row.
        /// </summary>
        public bool obsluzNumerFiskalny = false;

        /// <summary>
        /// Lista nazw tabel pól comboBox, w których nie można wpisywać nowych wartości
        /// </summary>
        public List<string> cbList = new List<string>();
        /// <summary>
        /// Lp.
        /// </summary>
        public bool lpVisible = true;

        /// <summary>
        /// Label dla lp.
        /// </summary>
        Label lp = new Label();
        /// <summary>
        /// Określa czy jest możliwość edycji wiersza tabeli
        /// </summary>
        private bool readonly1 = false;
        /// <summary>
        /// Określa czy jest możliwość edycji wiersza tabeli
        /// </summary>
        public bool readOnly
        {
            get
            {
                return readonly1;
            }

            set
            {
                readonly1 = value;
            }
        }
        /// <summary>
        /// Określa czy wyświetlana jest numeracja wierszy (Lp.)
        /// </summary>
        public bool LpVisible
        {
            get
            {
                return lpVisible;
            }

            set
            {
                lpVisible = value;
            }
        }
        /// <summary>
        /// Funkcja wykonująca się przy zdarzeniu wciśnięcia klawisza Enter
        /// </summary>
        public Action OnEnter;

        /// <summary>
        /// Określa czy jest tablica drzewem wyrobów, oznaczającej reprezentującej na każdym wierzchołku pozycje indeksu
        /// </summary>
        public bool drzewo = false;
        /// <summary>
        /// Ustawiane na czas dopasowywania szerokości kolumn przy zmianie szerokości kontrolki
        /// </summary>
        public bool sizeChangingEvent = false;

        /// <summary>
        /// Started only by the IContainer constructor, so a grid built with the parameterless
        /// constructor never takes clNazwa snapshots.
        /// </summary>
        Timer tm = new Timer();

        /// <summary>
        /// Last clNazwa text seen by Tm_Tick; it keeps its previous value whenever a tick fails.
        /// </summary>
        string text = null;
        /// <summary>
        /// Set only inside cbo_Validating and written back to clNazwa at its end.
        /// </summary>
        string nazwa;


        /// <summary>
        /// Counts caret moves in tree mode; ProcessCmdKey raises or lowers it per key without
        /// reading the editing control, and it is compared against drzewoStartPos.
        /// </summary>
        int drzewoPos = 0;
        int drzewoStartPos = 0;

        /// <summary>
        /// Określa czy zmienna obsługuje tablicę z drzewem charakterystyki wyrobów i/lub usług.
        /// </summary>
        public bool Drzewo
        {
            get
            {
                return drzewo;
            }

            set
            {
                drzewo = value;
            }
        }

        /// <summary>
        /// Stwarza obiekt tej klasy
        /// </summary>
        public myGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Index of the column that takes up width changes in OnSizeChanged; -1 turns resizing off
        /// and hides the "Lp." label. Any other value must be a valid column index once columns
        /// exist.
        /// </summary>
        int noColumnForResize = 0;

        public int NoColumnForResize
        {
            get
            {
                return noColumnForResize;
            }

            set
            {
                noColumnForResize = value;
            }
        }

        /// <summary>
        /// Stwarza obiekt tej klasy
        /// </summary>
        public myGrid(IContainer container)
        {
            // The container is joined before setup, and OnSizeChanged is called while Columns is
            // still empty, so at this point it only runs the base handler.
            container.Add(this);
            InitializeComponent();
            OnSizeChanged(null);
            MultiSelect = false;

            // Every 100 ms Tm_Tick copies the current row's clNazwa text into the text field.
            tm.Enabled = true;
            tm.Interval = 100;
            tm.Tick += Tm_Tick;
        }

        /// <summary>
        /// Any failure, such as no current row, no clNazwa column or a null formatted value, is
        /// swallowed, and text keeps its last value.
        /// </summary>
        private void Tm_Tick(object sender, EventArgs e)
        {
            try
            {
              text = CurrentRow.Cells["clNazwa"].EditedFormattedValue.ToString();
            }
            catch
            {

            }
            
        }
       
        /// <summary>
        /// Only combo editors are changed. When the combo's DataTable name is in cbList, the method
        /// returns before the base call, so EditingControlShowing is not raised for that editor and
        /// the combo keeps its drop-down style.
        /// </summary>
        protected override void OnEditingControlShowing (DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl)) 
            {
                DataGridViewComboBoxEditingControl cbc = (DataGridViewComboBoxEditingControl)e.Control as DataGridViewComboBoxEditingControl;
                IEnumerable<string> c1;
                c1 = cbList.Select(r => r);
                
                if(c1.Contains((cbc.DataSource as DataTable).TableName)) return;

                // DropDown lets the user type text that is not in the list, which cbo_Validating
                // then resolves.
                cbc.DropDownStyle = ComboBoxStyle.DropDown;
               
                // cbo_Validating is attached each time a combo editor is shown here.
                cbc.Validating += cbo_Validating;
            }
            base.OnEditingControlShowing(e);
        }
        
        /// <summary>
        /// With no selected text, the combo is handled in this order: an empty box with a snapshot
        /// restores clNazwa from the snapshot; a grid with readOnly set stops; text matching an
        /// item selects it; any other text becomes a new row of the source table. With selected
        /// text, the clNazwa value is remembered and written back after the grid's own Validating
        /// is raised.
        /// </summary>
        private void cbo_Validating(object sender, CancelEventArgs e)
        {
            DataGridViewComboBoxEditingControl dg = (sender) as DataGridViewComboBoxEditingControl;
            nazwa = null;

            if (dg.SelectedText == "")
            {
                
                if (dg.SelectedText == "" && dg.Text == "" && !string.IsNullOrEmpty(text))
                {
                    // The snapshot from Tm_Tick puts back the last clNazwa text when the user
                    // empties the combo.
                    CurrentRow.Cells["clNazwa"].Value = text;
                    return;
                }

                // With readOnly set, typed text that is not in the list is neither matched nor
                // added.
                if (readonly1) return;
                  

                DataTable dt = (DataTable)dg.DataSource;
                string s = dg.Text;
                int i = dg.FindStringExact(s);
                if (i > -1)
                {
                    dg.SelectedIndex = i;
                    return;
                }
    
                // The new row fills only the "nazwa" column, so the source table must have one.
                // For example, typing "Kabel" when it is not in the list adds a row with nazwa
                // "Kabel", and it is then looked up again and selected.
                DataRow dr = dt.NewRow();
                dr["nazwa"] = s;
                dt.Rows.Add(dr);
                i = dg.FindStringExact(s);
                dg.SelectedIndex = i;
            }

            else
            {
                // The edited clNazwa text is kept only when it is non-empty.
                if (CurrentRow.Cells["clNazwa"].EditedFormattedValue.ToString() != "")
                    nazwa = CurrentRow.Cells["clNazwa"].EditedFormattedValue.ToString();
            }
        
            // This raises the grid's own Validating event, not the combo's.
            base.OnValidating(e);

            // The name is written after the grid's Validating handlers have run, so it is the last
            // value set on clNazwa.
            if (!string.IsNullOrEmpty(nazwa))
                CurrentRow.Cells["clNazwa"].Value = nazwa;

        }

        /// <summary>
        /// Mono's combo cell takes the shown name for its value, shows the value as it is and opens
        /// its list on the first item: this one maps the name to its ValueMember and back, and opens
        /// on the cell's own item. As on .NET, a value that is not in the list shows empty; a name
        /// that is not in it keeps the value.
        /// </summary>
        class ComboCell : DataGridViewComboBoxCell
        {
            /// <summary>
            /// The mapping applies only when the source is a DataTable and ValueMember is set;
            /// otherwise every override falls back to the base cell.
            /// </summary>
            bool Lista { get { return DataSource is DataTable && !string.IsNullOrEmpty(ValueMember); } }

            /// <summary>
            /// Values are compared as strings, so an int 7 matches "7", and a DBNull or null both
            /// read as "". The first matching row wins, so duplicate display names all map to the
            /// first row's value.
            /// </summary>
            DataRow Wiersz(string kolumna, object v)
            {
                return ((DataTable)DataSource).AsEnumerable().FirstOrDefault(r => Convert.ToString(r[kolumna]) == Convert.ToString(v));
            }

            /// <summary>
            /// Maps display text to the value member. For example, with rows id/nazwa (7, "Śruba"),
            /// the text "Śruba" parses to 7.
            /// </summary>
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                if (!Lista) return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                DataRow r = Wiersz(DisplayMember, formattedValue);
                return r != null ? r[ValueMember] : Value;
            }

            /// <summary>
            /// Maps the stored value to display text, so value 7 shows "Śruba". Because Wiersz
            /// compares strings, a null value matches a row whose ValueMember is DBNull.
            /// </summary>
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                if (!Lista) return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                DataRow r = Wiersz(ValueMember, value);
                return r != null ? Convert.ToString(r[DisplayMember]) : "";
            }

            /// <summary>
            /// After base setup, the editor's selection is moved to the item whose text equals the
            /// cell's formatted value; FindStringExact gives -1 when none matches, which clears the
            /// selection.
            /// </summary>
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                ComboBox cb = (ComboBox)DataGridView.EditingControl;
                cb.SelectedIndex = cb.FindStringExact(Convert.ToString(initialFormattedValue));
            }
        }

        /// <summary>
        /// Combo columns get the cell above; the designer's settings of the cell go with it.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // Only a template of exactly the base combo cell type is replaced, so other cell types
            // are kept as they are. The new template copies only these five settings from the
            // column.
            DataGridViewComboBoxColumn c = e.Column as DataGridViewComboBoxColumn;
            if (c != null && c.CellTemplate.GetType() == typeof(DataGridViewComboBoxCell))
                c.CellTemplate = new ComboCell { DisplayStyle = c.DisplayStyle, FlatStyle = c.FlatStyle, DataSource = c.DataSource, DisplayMember = c.DisplayMember, ValueMember = c.ValueMember };
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// Mono ticks a check box cell only for a bool value, whatever its TrueValue: a cell of
        /// another type is drawn here as ticked when its value is the TrueValue (1 when none is set).
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // The base runs first so a CellPainting handler that sets Handled is respected by the
            // check below. Cells with bool values, and cells being edited whose value has changed,
            // keep the default drawing.
            base.OnCellPainting(e);
            // the column first: reading a cell unshares its row
            DataGridViewCheckBoxCell c = e.RowIndex < 0 || e.ColumnIndex < 0 || !(Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) ? null : this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
            if (e.Handled || c == null || e.Value is bool || (c.IsInEditMode && c.EditingCellValueChanged)) return;
            // Everything except the content foreground is painted, then a 13-pixel box is centred
            // in the cell; a 100×22 cell at (0,0) puts the box at (43,4).
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
            CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2),
                Zaznaczony(c) ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            e.Handled = true;
        }

        /// <summary>
        /// The values are compared as strings, ignoring case: "1" with no TrueValue is ticked,
        /// "true" against TrueValue "True" is ticked, and DBNull reads as "" and is unticked.
        /// </summary>
        static bool Zaznaczony(DataGridViewCheckBoxCell c)
        {
            return string.Equals(Convert.ToString(c.Value), Convert.ToString(c.TrueValue ?? 1), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A click or Space on such a cell starts from its drawn tick, which Mono then turns over.
        /// </summary>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            // Before the base toggles the cell, its editing value is set to the drawn state, and
            // only once per edit, so a non-bool cell flips from what the user sees. Read-only
            // cells and bool values are left to the base.
            DataGridViewCheckBoxCell c = e.RowIndex < 0 ? null : this[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
            if (c != null && !c.ReadOnly && !c.EditingCellValueChanged && !(c.Value is bool))
            {
                c.EditingCellFormattedValue = Zaznaczony(c);
                c.EditingCellValueChanged = true;
            }
            base.OnCellContentClick(e);
        }

        /// <summary>
        /// Re-entry guard: setting a cell value during the repair below can raise DataError again,
        /// and that nested call returns at once.
        /// </summary>
        bool is1 = false;
        /// <summary>
        /// The base is never called, so neither the default error dialog nor the DataError event
        /// appears. Either the Error delegate handles the error, or only columns formatted "N0" or
        /// "N2" are repaired; other formats are left as the error left them.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            if (is1) return;
            is1 = true;
            try
            {
            if (Error != null)
            {
                Error(null, e);
            }
            else
            {
                // s1 is the stored value and s2 the text the user typed. A null stored value
                // throws here, and the finally block still clears is1.
                string s1 = this[e.ColumnIndex, e.RowIndex].Value.ToString();
                
                string s2 = CurrentCell.EditedFormattedValue.ToString();
                if (Columns[e.ColumnIndex].DefaultCellStyle.Format == "N0")
                {
                    // N0: every non-digit is removed. For example, "12a3" becomes 123; text with
                    // no digits falls back to the stored value, or to 1 when the stored value is
                    // empty. Setting Cancel to false lets the edit end.
                    if (s1 == "") s1 = "1";

                    s2 = System.Text.RegularExpressions.Regex.Replace(s2, @"\D", "");

                    e.Cancel = false;
                    if (s2 == "")
                    {
                        this[e.ColumnIndex, e.RowIndex].Value = Convert.ToInt32(s1);
                    }
                    else
                    {
                        this[e.ColumnIndex, e.RowIndex].Value = Convert.ToInt32(s2);
                    }

                }

                if (Columns[e.ColumnIndex].DefaultCellStyle.Format == "N2")
                {
                    // N2: a period becomes a comma. If the result does not convert under the
                    // current culture, every non-digit is removed, comma included, so "12,5x"
                    // becomes 125. Empty text falls back to the stored value, or to "0,00".
                    if (s1 == "") s1 = "0,00";


                    s2 = s2.Replace('.', ',');
                    try
                    {
                        Convert.ToDecimal(s2);
                    }
                    catch
                    {
                        s2 = System.Text.RegularExpressions.Regex.Replace(s2, @"\D", "");
                    }


                    e.Cancel = false;
                    if (s2 == "")
                    {
                        this[e.ColumnIndex, e.RowIndex].Value = Convert.ToDecimal(s1);
                    }
                    else
                    {
                        this[e.ColumnIndex, e.RowIndex].Value = Convert.ToDecimal(s2);
                    }

                }
            }

            }
            finally
            {
                is1 = false;
            }
        }


        /// <summary>
        /// Runs when the grid is placed in its parent, so the styles and options set here replace
        /// values given earlier for the same properties. The "Lp." label goes in the top-left
        /// header corner only when numbering is on.
        /// </summary>
        protected override void InitLayout()
        {
            if (lpVisible)
            {
                lp.Size = new Size(19, 15);
                lp.Text = "Lp.";
                lp.BringToFront();
                lp.BackColor = Color.White;
                lp.Show();
            }
            else
            {
                lp.Visible = false;
            }

            if(lpVisible)
           this.Controls.Add(lp);

            RowsDefaultCellStyle.SelectionBackColor = Color.White;
            RowsDefaultCellStyle.SelectionForeColor = Color.Black;

            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = 35;

            AllowUserToAddRows = false;
            BackgroundColor = Color.White;


            EditMode = DataGridViewEditMode.EditOnEnter;
            
            base.InitLayout();

            // A noColumnForResize of -1 hides the label even when numbering is on.
            if (lpVisible)
                if (noColumnForResize == -1) lp.Visible = false; 
            // Columns exist by now, so this call does fit the resize column.
            OnSizeChanged(null);

            if(lpVisible)
            lp.Location = new Point(11, 11);
        }

        /// <summary>
        /// Draws the 1-based row number and widens the row header to the number's measured width
        /// plus 20, never narrowing it. For example, if "100" measures 22 px, the header becomes at
        /// least 42.
        /// </summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            if (lpVisible)
            {
                string nr = (e.RowIndex + 1).ToString();
                SizeF sf = e.Graphics.MeasureString(nr, Font);

                if (RowHeadersWidth < (int)(sf.Width + 20))
                    RowHeadersWidth = (int)(sf.Width + 20);

                Brush b = SystemBrushes.ControlText;

                if (lpVisible)
                    e.Graphics.DrawString(nr, Font, b,
                        e.RowBounds.Location.X + 15,
                        e.RowBounds.Location.Y + ((e.RowBounds.Height - sf.Height) / 2));

                // At each repaint of row 0, the label is centred in the header height: with height
                // 35 and a 15 px label, Y = (35-15)/2+2 = 12.
                if (e.RowIndex == 0)
                {
                    
                    if (noColumnForResize > -1)
                    {
                        int chh = ColumnHeadersHeight;

                        lp.Location = new Point(e.RowBounds.Location.X + 10, ((chh - lp.Size.Height) / 2) + 2);
                    }
                }

            }

            // The selected row gets a 2 px highlight border instead of a filled background. The
            // rectangle is cut by 1 px so the right and bottom edges stay inside the row.
            if (Rows[e.RowIndex].Selected) {
                Rectangle rowBounds = GetRowDisplayRectangle(e.RowIndex, false);
                Rectangle rec = new Rectangle(rowBounds.X,rowBounds.Y, rowBounds.Width - 1, rowBounds.Height - 1);
                
                ControlPaint.DrawBorder(e.Graphics, rec,
                    SystemColors.Highlight, 2, ButtonBorderStyle.Solid,
                    SystemColors.Highlight, 2, ButtonBorderStyle.Solid,
                    SystemColors.Highlight, 2, ButtonBorderStyle.Solid,
                    SystemColors.Highlight, 2, ButtonBorderStyle.Solid);
            }
            
          
           

            base.OnRowPostPaint(e);
        }

        /// <summary>
        /// F1 opens the sn dialog as a modal window; keyF1 gets its serial together with the
        /// pozycja field only when the serial is non-empty, and its return value is ignored. When
        /// keyEnter handles Enter, the else branch skips the base call, so KeyUp is not raised.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && keyF1!=null)
            {
                sn s = new sn();
                s.ShowDialog();
                if (!string.IsNullOrEmpty(s.serial))
                {
                    keyF1(s.serial, pozycja);
                }
            }

            if (e.KeyCode == Keys.Return && keyEnter != null)
            {
                keyEnter();
            }
            else

            base.OnKeyUp(e);
           
        }

        /// <summary>
        /// A double click runs the same keyEnter delegate as Enter, then the base.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            if (keyEnter != null)
            {
                keyEnter();
            }
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Enter's key press is suppressed and the base is skipped, so KeyDown is not raised for
        /// Enter.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
               e.SuppressKeyPress = true;
            }
            else
             base.OnKeyDown(e);
        }

        /// <summary>
        /// Written in OnCellValidating and read in OnCellEndEdit, which runs after it for the same
        /// cell.
        /// </summary>
        object prevValue;

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            prevValue = e.FormattedValue;
            base.OnCellValidating(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
           
            base.OnCellEndEdit(e);

            // The name's quotes are doubled before it goes into the query. Any failure, for
            // example no matching product, a null clSN value or a missing column, is swallowed,
            // and clSN stays as it was.
            if (obsluzNumerFiskalny)
            {
                if (e.RowIndex >= 0 && Columns[e.ColumnIndex].Name == "clNazwa")
                {
                    try
                    {
                        string numerFiskalny = MainForm.db.GetValueSQL("SELECT seria FROM wyroby WHERE nazwa = '" + Convert.ToString(Rows[e.RowIndex].Cells["clNazwa"].Value).Replace("'", "''") + "'").ToString();

                        if (numerFiskalny.Length == 3 && Rows[e.RowIndex].Cells["clSN"].Value.ToString() == "")
                        {
                            Rows[e.RowIndex].Cells["clSN"].Value = numerFiskalny;
                        }
                    }
                    catch
                    {

                    }

                }
            }

            // Applies to columns whose cell type name is exactly DataGridViewComboBoxCell.
            if (Columns[e.ColumnIndex].CellType.Name == "DataGridViewComboBoxCell")
            {
                if (WspomagajPustePozycje)
                {
                    if (prevValue.ToString() == "") this[e.ColumnIndex, e.RowIndex].Value = 0;
                }
            }

            

        }

      

        /// <summary>
        /// Fits the chosen column so that all visible columns fill the width less 60. For example,
        /// Width 800, visible total 700 and column width 150 give 150+100-60 = 190. A result under
        /// 20 is replaced by 100: Width 500 with the same columns gives -110, so 100. The width is
        /// worked out before it is set, so it cannot fail on the column's MinimumWidth along the
        /// way.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (noColumnForResize > -1 && Columns.Count>0)
            {
                sizeChangingEvent = true;
                int toplam = 0;
                foreach (DataGridViewColumn c in Columns)
                {
                    if (c.Visible) toplam += c.Width;
                }
                int r = Width - toplam;

                // Worked out before it is set: a column may not go below its MinimumWidth on the way.
                int w = Columns[noColumnForResize].Width + r - 60;
                Columns[noColumnForResize].Width = w < 20 ? 100 : w;
                sizeChangingEvent = false;
            }
           
            base.OnSizeChanged(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            // Both tree counters start at the cell text's length, so with "1.2" both are 3, and
            // Back or Left is refused until a typed key raises drzewoPos.
            drzewoPos = drzewoStartPos = Convert.ToString(CurrentCell.Value).Length;

            base.OnCellBeginEdit(e);
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {



            base.OnCellClick(e);
        }

        /// <summary>
        /// A right click on a cell that is read-only, or anywhere while readOnly is set, shows a
        /// new one-item menu each time. Copy copies the cell text to the clipboard; a null value or
        /// a clipboard failure is ignored.
        /// </summary>
        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
           
            if (e.Button == MouseButtons.Right && e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (this[e.ColumnIndex, e.RowIndex].ReadOnly || readOnly)
                {
                    ContextMenuStrip cms= new ContextMenuStrip();
                    cms.Items.Add("Kopiuj");
                    
                    cms.ItemClicked += (sender, e2) => { 
                        try
                        {
                            Clipboard.SetText(this[e.ColumnIndex, e.RowIndex].Value.ToString());
                        }
                        catch
                        {

                        }
                        cms.Close();
                    };
                    cms.Show(Cursor.Position);
                }
            }
            

            base.OnCellMouseClick(e);
            
        }

        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
           
            base.OnCellEnter(e);

        }

        protected override void OnRowEnter(DataGridViewCellEventArgs e)
        {
            // Unlike the rest of this class, this reads the base ReadOnly property. The row's own
            // background becomes the selection colour, so selecting a read-only row does not
            // change its look.
            if (ReadOnly || Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                try
                {
                    RowsDefaultCellStyle.SelectionBackColor = Rows[e.RowIndex].DefaultCellStyle.BackColor;
                }
                catch
                {

                }
                // A row with no background colour of its own gives the name "0", and white is used
                // instead.
                if (RowsDefaultCellStyle.SelectionBackColor.Name == "0") RowsDefaultCellStyle.SelectionBackColor = Color.White;
                RowsDefaultCellStyle.SelectionForeColor = Color.Black;
            }

            base.OnRowEnter(e);
        }

        /// <summary>
        /// Public way to fit the resize column again after columns or their widths change.
        /// </summary>
        public void SetSizeOfColumns()
        {
            OnSizeChanged(null);
        }
        
        /// <summary>
        /// Runs only for key-down messages while a cell is current. Enter with OnEnter set calls it
        /// and then goes on to the base; every other key passes through the tree and numeric
        /// filters, where returning true drops the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (CurrentCell != null)
            {
                if (msg.Msg == 0x0100) // WM_KEYDOWN
                {
                        if (OnEnter != null && keyData == Keys.Return)
                    {
                        OnEnter();
                    }
                    else
                    {
                        if (drzewo)
                        {
                            // In tree mode, Home is always refused, and Back or Left is refused
                            // once drzewoPos is back at drzewoStartPos. Every other key, arrows
                            // and Tab included, raises drzewoPos by one.
                            if (keyData == Keys.Home) return true;
                            if (drzewoPos <= drzewoStartPos && (keyData == Keys.Back || keyData == Keys.Left)) return true;
                            if (keyData == Keys.Back || keyData == Keys.Left || keyData == Keys.Delete)
                            {
                                drzewoPos--;
                            }
                            else
                            {
                                drzewoPos++;
                            }
                        }

                        string format = Columns[CurrentCell.ColumnIndex].DefaultCellStyle.Format;
                        // Precision comes from the format's second character: "N" alone gives 0,
                        // "N2" gives 2, "N10" gives 1, and a non-digit character leaves it at 0.
                        if (format.Length > 0 && format.Substring(0, 1) == "N")
                        {
                            int precision = 0;
                            if (format.Length > 1)
                            {
                                try
                                {
                                    precision = Convert.ToInt32(format.Substring(1, 1));
                                }
                                catch
                                {
                                }
                            }


                            bool digitKey = false;

                            if (precision >= 0)
                            {
                                if (keyData >= Keys.D0 && keyData <= Keys.D9) { digitKey = true; };
                                if (keyData >= Keys.NumPad0 && keyData <= Keys.NumPad9) digitKey = true;

                                // With precision 0, only digit keys, Back, Left, Right and Tab get
                                // through; Delete, and Enter when OnEnter is unset, are refused
                                // too. keyData carries modifiers, so Shift with a digit does not
                                // count as a digit key.
                                if (precision == 0)
                                {
                                    if (!digitKey && keyData != Keys.Back && keyData != Keys.Left && keyData != Keys.Right && keyData != Keys.Tab)
                                        return true;
                                }
                            }


                            if (precision > 0)
                            {
                                // Period and numpad decimal are rewritten to the same WParam, 188,
                                // which the check below lets through; other non-digit keys except
                                // Back, Left, Right and Tab are refused.
                                if (keyData == Keys.OemPeriod) msg.WParam = (IntPtr)188;
                                if (keyData == Keys.Decimal) msg.WParam = (IntPtr)188;

                                if (!digitKey && msg.WParam != (IntPtr)188 && keyData != Keys.Back && keyData != Keys.Left && keyData != Keys.Right && keyData != Keys.Tab)
                                    return true;
                            }
                        }
                    }

                }

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void RefreshDrzewo()
        {
            // Puts the counter back to the start, so Back and Left are refused until further keys
            // are typed.
            drzewoPos = drzewoStartPos;
        }

        public void StartEditDrzewo()
        {
             // The start is just past the part before the first period. For example, "12.3.4"
             // gives start 3 and position 6, so Back or Left is allowed three times. A null cell
             // value throws here.
             drzewoStartPos = CurrentCell.Value.ToString().Split('.')[0].Length + 1;
             drzewoPos = CurrentCell.Value.ToString().Length;
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
