/*
 * Shows the kat_napraw category tree in one grid, with a checkbox column for each kasy row marking
 * which kasy a category is linked to through kody_kategorie. Each level of children is read from
 * the database only when its parent is expanded, inserted just below the parent and indented by
 * level. Hidden columns carry each row's tree data and its pending-edit flags. Clicks expand or
 * collapse nodes, and context menus add, edit or delete categories. Changes are marked yellow and
 * written by btZapisz through Save, but deletions and copies between kasy go to the database at
 * once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace servis
{
    /// <summary>
    /// Grid columns 0 to 7 are the fixed columns from InitializeComponent, and column 8 + i is the
    /// checkbox for row i of dtKasy; FillRecord, Save, SetColor and the copy handler all depend on
    /// this offset.
    /// </summary>
    public class KategorieNapraw : controls.myForm
    {
        const int szIco = 25;

        /// <summary>
        /// Read once in Load and ordered by pid, so row i always matches grid column 8 + i.
        /// </summary>
        private DataTable dtKasy;
        /// <summary>
        /// Holds the cell that SetIcon last highlighted.
        /// </summary>
        private DataGridViewCell dataCell;

        public KategorieNapraw()
        {
            this.InitializeComponent();
            // Selection draws in the normal colors, so the visible highlight comes only from the
            // per-cell styles set below.
            dgTree.DefaultCellStyle.SelectionBackColor = dgTree.DefaultCellStyle.BackColor;
            dgTree.DefaultCellStyle.SelectionForeColor = dgTree.DefaultCellStyle.ForeColor;
        }

        private void KategorieNapraw_Load(object sender, EventArgs e)
        {

            dtKasy = MainForm.db.GetDTFromDB("SELECT * FROM kasy ORDER BY pid");
            for (int i = 0; i < dtKasy.Rows.Count; i++)
            {
                DataGridViewCheckBoxColumn dc = new DataGridViewCheckBoxColumn();
                dc.HeaderText = dc.Name = dtKasy.Rows[i]["nazwa"].ToString();
                dc.Width = 40;
                dgTree.Columns.Add(dc);
            }

            // Loads only the top level (parent pid 0) at level 1; deeper levels load on expand.
            AddRecords(1,0,0);

            if (dgTree.Rows.Count > 0)
                SetIcon(SetIco.Prawy, 0);

            dgTree.EndEdit();
        }

        /// <summary>
        /// Inserts the children of pidRodzica in pid order, starting at startRow, so they end up
        /// right under their parent, and returns how many were inserted. Zero means the node has no
        /// children.
        /// </summary>
        private int AddRecords(int level,int startRow, int pidRodzica)
        {

            DataTable dt = MainForm.db.GetDTFromDB(String.Format("SELECT * FROM kat_napraw WHERE pid_rodzica = {0} ORDER BY pid", pidRodzica));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dgTree.Rows.Insert(startRow, FillRecord(dt.Rows[i]["nazwa"].ToString(), 0, (int)dt.Rows[i]["pid"], pidRodzica, level,startRow,false, (int)dt.Rows[i]["lp"]));
                SetPermission( startRow, pidRodzica);
                startRow++;
            }

            return dt.Rows.Count;
        }

        private void SetPermission(int startRow, int pidRodzica)
        {


        }
        private void dgTree_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row.
            if (e.RowIndex < 0) return;

            // Any column after the name is a checkbox column, which only gets its change color.
            if (e.ColumnIndex > 0)
            {
                SetColor(e.ColumnIndex, e.RowIndex);
                return;
            }

            int pid = (int)dgTree["pid", e.RowIndex].Value;
            // pid 0 marks a row that has not been saved yet, so it has no children to load.
            if(pid == 0)
            {
                Edit(e.RowIndex);
                return;
            }


            if (dgTree["nazwa_edit", e.RowIndex].Value != null && (int)dgTree["nazwa_edit", e.RowIndex].Value == 1)
            {
                Edit(e.RowIndex);
            }
            else
            if ((int)dgTree["status", e.RowIndex].Value == 0)
            {

                // Expands a collapsed node. The status becomes 1 only if children were found, so a
                // leaf keeps its ► arrow and is queried again on the next click.
                if (AddRecords((int)dgTree["poziom", e.RowIndex].Value + 1, e.RowIndex + 1,pid) > 0)
                {
                    dgTree["status", e.RowIndex].Value = 1;
                    SetIcon(SetIco.Dol, e.RowIndex);
                    return;
                }

                SetIcon(SetIco.Prawy, e.RowIndex);
                return;

            }
            else
            {
                // Collapsing is refused if any row under this node has a pending edit, because
                // CloseTree would remove those rows and their unsaved changes with them.
                bool emptyNode = false;

                if (e.RowIndex < dgTree.Rows.Count - 1)
                {
                    for (int i = e.RowIndex + 1; i < dgTree.Rows.Count; i++)
                    {
                        // The first row at the same or a shallower level ends this node's subtree.
                        if ((int)dgTree["poziom", i].Value <= (int)dgTree["poziom", e.RowIndex].Value)
                            break;

                        if(dgTree["nazwa_edit",i].Value!= null && (int)dgTree["nazwa_edit", i].Value == 1 
                          || dgTree["edited", i].Value != null && (int)dgTree["edited", i].Value == 1)
                        if ((int)dgTree["poziom", i].Value > (int)dgTree["poziom", e.RowIndex].Value)
                        {
                            emptyNode = true;
                            break;
                        }

                    }

                }
                if (!emptyNode)
                {
                    CloseTree(pid);
                    dgTree["status", e.RowIndex].Value = 0;
                    SetIcon(SetIco.Prawy, e.RowIndex);
                    return;
                }

                SetIcon(SetIco.Dol, e.RowIndex);
            }

        }

        /// <summary>
        /// Removes every descendant row of pid from the grid only, not from the database. The first
        /// pass recurses into expanded children, whose own children have a different parent pid.
        /// The second pass then removes the direct children, walking backwards so removals don't
        /// shift the rows still to be checked.
        /// </summary>
        private void CloseTree(int pid)
        {

            for (int i = 0; i < dgTree.Rows.Count; i++)
            {
                if (pid == (int)dgTree["pid_rodzica", i].Value)
                {
                    if ((int)dgTree["status", i].Value == 1)
                        CloseTree((int)dgTree["pid", i].Value);
                }
            }

            for (int row = dgTree.Rows.Count - 1; row >= 0; row--)
            {
                if ((int)dgTree["pid_rodzica", row].Value == pid)
                {
                    dgTree.Rows.Remove(dgTree.Rows[row]);
                }
            }

        }



        /// <summary>
        /// Arrow markers written into the name text; Save strips both before storing the name.
        /// </summary>
        string prawy = '►'.ToString();
        string dol = '▼'.ToString();
        /// <summary>
        /// Marks the current row's name cell; the hover handlers leave cells of this color and
        /// yellow cells alone.
        /// </summary>
        Color grid = Color.FromArgb(51, 153, 255);

        /// <summary>
        /// Builds the cell values for one new grid row. Indices 6 and 7 (edited, nazwa_edit) stay
        /// null, and index 8 + i holds the checkbox for kasy i. For an existing row, a box is
        /// checked when a kody_kategorie link is found. For a new row, a top-level row gets every
        /// box checked and a child copies its parent's links. A lookup that throws for any reason
        /// counts as no link.
        /// </summary>
        private object[] FillRecord(string nazwa, int status, int pid, int pidRodzica, int level, int row,bool nowy, int lp)
        {
            string catname = nazwa;
            string s = "     ";
            string s2 = "  ";

            string st = prawy;
            if (status == 1) st = dol;

            
            string s1 = "";
            for (int i = 1; i < level; i++)
            {
                s1 += s;    
            }
            // Five spaces per level above 1, then the arrow, two spaces and the number. For
            // example, level 3, lp 2 and "X" give ten spaces followed by "►  2. X".
            nazwa = s1 + st + s2 + lp+". "+ nazwa;

            int cols = dtKasy.Rows.Count;

            // 8 fixed columns plus one per kasy row.
            int i0 = 8 + cols;
            object[] o = new object[i0];

            o[0] = nazwa;
            o[1] = status;
            o[2] = pid;
            o[3] = pidRodzica;
            o[4] = level;
            o[5] = lp;

            for (int i = 0; i < cols; i++)
            {
                int r = i + 8;

                if (nowy)
                {
                    if (pidRodzica == 0)
                    {
                        o[r] = true;
                    }
                    else
                    {
                        try
                        {
                            int c = (int)MainForm.db.GetValueSQL(
                                String.Format("SELECT pid FROM kody_kategorie WHERE pid_kasy = {0} AND pid_kategori = {1}"
                                , dtKasy.Rows[i]["pid"], pidRodzica));
                            o[r] = true;
                        }
                        catch
                        {
                            o[r] = false;
                        }

                    }
                }
                else
                {
                    try
                    {
                        int c = (int)MainForm.db.GetValueSQL(
                            String.Format("SELECT pid FROM kody_kategorie WHERE pid_kasy = {0} AND pid_kategori = {1}"
                            , dtKasy.Rows[i]["pid"], pid));
                        o[r] = true;
                    }
                    catch
                    {
                        o[r] = false;
                    }

                }
            }

            return o;
        }
        /// <summary>
        /// Repaints the name highlights and sets the arrow of one row. Dol sets ▼, Prawy sets ►,
        /// and TakJakJest leaves the text unchanged. Every unselected name cell is reset to white,
        /// and rows with a pending name edit go back to yellow.
        /// </summary>
        private void SetIcon(SetIco si, int row)
        {
            for (int i = 0; i < dgTree.Rows.Count; i++)
            {
                if (!dgTree.Rows[i].Selected)
                    dgTree.Rows[i].Cells["nazwa"].Style.BackColor = Color.FromArgb(255, 255, 255);
                if (dgTree.Rows[i].Cells["nazwa_edit"].Value != null && (int)dgTree.Rows[i].Cells["nazwa_edit"].Value == 1)
                    dgTree.Rows[i].Cells["nazwa"].Style.BackColor = Color.Yellow;

            }


            string cellValue = dgTree["nazwa", row].Value.ToString();

            if (si == SetIco.Dol)
            {
                cellValue = cellValue.Replace('►', '▼');
            }

            if (si == SetIco.Prawy)
            {
                cellValue = cellValue.Replace('▼', '►');
            }


            dgTree["nazwa", row].Value = cellValue;


            // The row object is taken out and put back at the same index.
            DataGridViewRow dgr = dgTree.Rows[row];
            dgTree.Rows.RemoveAt(row);
            dgTree.Rows.Insert(row, dgr);

            // The target cell is made current only so it can be painted and remembered. Clearing
            // CurrentCell afterwards leaves no cell current.
            dgTree.CurrentCell = dgTree["nazwa", row];
            dgTree.CurrentCell.Style.BackColor = grid;
            dataCell = dgTree.CurrentCell;

            dgTree.CurrentCell = null;


        }



        private void dgTree_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // An out-of-range row index, such as the header's -1, throws here, and the handler
            // then does nothing.
            try
            {
                if (dgTree["nazwa", e.RowIndex].Style.BackColor != grid
                   && dgTree["nazwa", e.RowIndex].Style.BackColor != Color.Yellow
                    )
                    dgTree["nazwa", e.RowIndex].Style.BackColor = Color.FromArgb(160, 210, 255);
            }
            catch
            { }
        }

        private void dgTree_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgTree["nazwa", e.RowIndex].Style.BackColor != grid
                   && dgTree["nazwa", e.RowIndex].Style.BackColor != Color.Yellow
                    )
                    dgTree["nazwa", e.RowIndex].Style.BackColor = Color.FromArgb(255, 255, 255);
            }
            catch
            { }

        }

        private void dgTree_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;

            if (e.Button == MouseButtons.Right)
                if (e.ColumnIndex < 1)
                {
                    // The menu is offered only for saved rows, so a new category is always created
                    // under a parent that already has a pid.
                    if ((int)dgTree["pid", e.RowIndex].Value > 0)
                    {
                        SetIcon(SetIco.TakJakJest, e.RowIndex);

                        ContextMenuStrip m = new ContextMenuStrip();

                        // Captures the row's data and grid index at the moment the menu opens; all
                        // three menu items share this tag.
                        MenuTag a = new MenuTag { pid = (int)dgTree["pid", e.RowIndex].Value, level = (int)dgTree["poziom", e.RowIndex].Value, row = e.RowIndex, pidRodzica = (int)dgTree["pid_rodzica", e.RowIndex].Value };
                        int ms = (int)dgTree["status", e.RowIndex].Value;
                        m.Items.Add("Nowy").Tag = a;
                        m.Items.Add("Edytuj").Tag = a;
                        m.Items.Add("Usuń").Tag = a;
                        m.Show();
                        // Positions the menu from the form's location plus the height of the rows
                        // above the clicked row, with a fixed vertical offset.
                        m.Location = new Point(e.X + MainForm.Instance.Location.X, GridH(e.RowIndex) + MainForm.Instance.Location.Y + dgTree.Location.Y + 100);
                        m.ItemClicked += new ToolStripItemClickedEventHandler(m_ItemClicked);
                    }



                }

        }


        private void m_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            MenuTag tag = e.ClickedItem.Tag as MenuTag;

            if (e.ClickedItem.Text == "Nowy")
            {
                // Expands a collapsed parent first, so AddNewCategory finds the existing children
                // in the grid and places the new row after them.
                if ((int)dgTree["status", tag.row].Value == 0)
                {
                    AddRecords(tag.level + 1, tag.row + 1, tag.pid);
                    dgTree["status", tag.row].Value = 1;
                    SetIcon(SetIco.Dol, tag.row);
                }

                AddNewCategory(tag.pid, tag.level);

                return;
            }

            if (e.ClickedItem.Text == "Edytuj")
            {
                Edit(tag.row);
                return;
            }

            if (e.ClickedItem.Text == "Usuń")
            {

                if (MessageBox.Show("Czy usunąć pozycję?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The descendants sit below tag.row, so removing them first keeps tag.row
                    // pointing at the clicked row.
                    CloseTree(tag.pid);
                    dgTree.Rows.RemoveAt(tag.row);
                    // Deletes from the database right away, without waiting for btZapisz.
                    DeleteDB(tag.pid);
                }
                return;
            }
        }

        private void dgTree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // GridH(0) is the total height of all rows, so the menu appears only for clicks
                // well below the last row.
                int h = this.GridH(0) + 50;
                if (e.Y > h)
                {
                    ContextMenuStrip m = new ContextMenuStrip();
                    m.Items.Add(("Nowy"));
                    m.Show();
                    m.Location = new Point(e.X + MainForm.Instance.Location.X, e.Y + MainForm.Instance.Location.Y + dgTree.Location.Y + 120);
                    m.ItemClicked += new ToolStripItemClickedEventHandler(m_ItemClicked2);
                }
            }
        }

        /// <summary>
        /// Sums the heights of the rows before index ile. When ile is 0 it sums every row, because
        /// the break never triggers. For example, with rows 22 high and ile 3, the result is 66.
        /// </summary>
        private int GridH(int ile)
        {
            int h = 0;

            foreach (DataGridViewRow dgr in dgTree.Rows)
            {
                if (ile > 0)
                    if (dgr.Index == ile)
                        break;

                h += dgr.Height;
            }
            return h;


        }

        private void m_ItemClicked2(object sender, ToolStripItemClickedEventArgs e)
        {
            AddNewCategory(0, 1);

        }


        /// <summary>
        /// Finds the row index and lp for a new child of pid, or for a new top-level row when pid
        /// is 0. It inserts an empty unsaved row there, opens it for editing, and flags it yellow
        /// so btZapisz will save it.
        /// </summary>
        private void AddNewCategory(int pid, int level)
        {
            int row = 0;
            int lp = 1;
            int levelUp = 0;
            int lastLevel = 0;

            // Example with rows A(1), A1(2), A2(2), B(1) and pid = A. Matching A sets levelUp to
            // 1, and A1 and A2 raise lp to 2 and then 3. B, at level 1, breaks the loop with row 3
            // and lp 3, so the new row goes before B as number 3.
            if (pid > 0)
            {
                for (int i = 0; i < dgTree.Rows.Count; i++)
                {

                    lp++;
                    if ((int)dgTree["poziom", i].Value > lastLevel)
                    {
                        lp = 1;
                        lastLevel = (int)dgTree["poziom", i].Value;
                    }

                    if (levelUp > 0 && (int)dgTree["poziom", i].Value <= levelUp)
                        break;


                    row++;

                    if (pid == (int)dgTree["pid", i].Value)
                    {
                        lp = 0;
                        if (i + 1 == dgTree.Rows.Count)
                        {
                            lp = 1;
                            break;
                        }

                        if ((int)dgTree["poziom", i + 1].Value < lastLevel)
                        {
                            lp = 1;
                            break;
                        }
                        levelUp = (int)dgTree["poziom", i].Value;
                    }

                }

                // The parent's subtree runs to the end of the grid, and the loop ended without
                // counting the last sibling. For example, with A, A1, A2 the loop ends at lp 2,
                // which becomes 3.
                if (row == dgTree.Rows.Count && levelUp > 0)
                    lp++;
            }
            else
            {
                // A top-level row is appended at the end and numbered one past the count of
                // level-1 rows.
                for (int i = 0; i < dgTree.Rows.Count; i++)
                {
                    row++;
                    if ((int)dgTree["poziom", i].Value == 1)
                        lp++;
                }
            }

            for (int i = 0; i < dgTree.Rows.Count; i++)
            {
                dgTree.Rows[i].Cells["nazwa"].Style.BackColor = Color.FromArgb(255, 255, 255);
                if (dgTree.Rows[i].Cells["nazwa_edit"].Value != null && (int)dgTree.Rows[i].Cells["nazwa_edit"].Value == 1)
                    dgTree.Rows[i].Cells["nazwa"].Style.BackColor = Color.Yellow;
            }
            dgTree.Rows.Insert(row, FillRecord("", 0, 0, pid, (pid > 0) ? level + 1 : 1, row, true, lp));
            dgTree.CurrentCell = dgTree["nazwa", row];


            try
            {
                // The try swallows any failure to open or cast the editor; the row is still
                // flagged for saving below.
                if (dgTree.EditingControl == null)
                    dgTree.BeginEdit(false);

                ((TextBox)dgTree.EditingControl).SelectionStart = dgTree["nazwa", row].Value.ToString().Length;
                ((TextBox)dgTree.EditingControl).SelectionLength = 0;
                ((TextBox)dgTree.EditingControl).BackColor = Color.Yellow;
            }
            catch { }

            dgTree.Rows[row].Cells["nazwa"].Style.BackColor = Color.Yellow;
            dgTree.Rows[row].Cells["nazwa"].Style.SelectionBackColor = Color.Yellow;

            dgTree["edited", row].Value = 1;
            dgTree["nazwa_edit", row].Value = 1;
            // Yellow checkbox cells show that the row's links will also be written.
            for (int j = 0; j < dtKasy.Rows.Count; j++)
            {
                dgTree[j + 8, row].Style.BackColor = Color.Yellow;
            }

        }

        /// <summary>
        /// Opens the name cell for editing with the caret at the end. It sets both flags, so
        /// btZapisz saves the row and CellClick keeps reopening the editor instead of toggling the
        /// node.
        /// </summary>
        private void Edit(int row)
        {

            try
            {
                dgTree.CurrentCell = dgTree["nazwa", row];
                dgTree.BeginEdit(false);

                dgTree.StartEditDrzewo();
                ((TextBox)dgTree.EditingControl).SelectionStart = dgTree["nazwa", row].Value.ToString().Length;
                ((TextBox)dgTree.EditingControl).SelectionLength = 0;
                ((TextBox)dgTree.EditingControl).BackColor = Color.Yellow;
            }
            catch { }
            dgTree.Rows[row].Cells["nazwa"].Style.BackColor = Color.Yellow;
            dgTree["edited", row].Value = 1;
            dgTree["nazwa_edit", row].Value = 1;
        }

        /// <summary>
        /// Writes one grid row to the database and returns its pid.
        /// </summary>
        private int Save(int row)
        {
            int pid = (int)dgTree["pid", row].Value;

            string nazwa = dgTree["nazwa", row].Value.ToString();
            nazwa = nazwa.Replace(prawy, "").Replace(dol, "");
            // The text is split at the first dot only, to drop the "n. " prefix. For example, "  ►
            // 2. a.b" becomes "a.b". With no dot, sn[1] throws and the whole trimmed text is used.
            string[] sn = nazwa.Split(new char[1] { '.' }, 2);
            try
            {
                nazwa = sn[1].Trim();
            }
            catch
            {
                nazwa = sn[0].Trim();
            }

            // Doubling single quotes keeps the name valid inside the SQL string literal.
            string nazwaSql = nazwa.Replace("'", "''");

            MainForm.db.BeginTransaction();

            // A new row is inserted, and the pid from the RETURNING clause is written back to the
            // grid, so a later save updates the row instead of inserting it again.
            if (pid == 0)
            {
                pid = (int)MainForm.db.GetValueSQL(
                        String.Format("INSERT INTO kat_napraw (lp, nazwa, pid_rodzica) VALUES({0},'{1}',{2}) RETURNING pid"
                        , dgTree["lp", row].Value, nazwaSql, dgTree["pid_rodzica", row].Value));

                dgTree["pid", row].Value = pid;
            }
            else
            {

                MainForm.db.SQLCmd(
                        String.Format("UPDATE kat_napraw SET nazwa = '{0}' WHERE pid = {1}"
                        , nazwaSql, pid));
            }

            // The row's links are replaced as a whole: all are deleted, then one is inserted for
            // each checked kasy column.
            MainForm.db.SQLCmd(String.Format("DELETE FROM kody_kategorie WHERE pid_kategori = {0}", pid));
            for (int i = 0; i < dtKasy.Rows.Count; i++)
            {
                if ((bool)dgTree[i + 8, row].Value)
                {
                    MainForm.db.SQLCmd(
                        String.Format("INSERT INTO kody_kategorie (pid_kasy, pid_kategori) VALUES({0},{1})"
                        , dtKasy.Rows[i]["pid"], pid));
                }
            }

            MainForm.db.EndTransaction();



            try
            {
                // Walks the rows that follow, as long as their parent is this pid. Running past
                // the last row throws and ends the loop.
                int i = row + 1;
                while (true)
                {
                    if (pid == (int)dgTree["pid_rodzica", i].Value)
                        SetPermission(i, pid);
                    else
                        break;
                    i++;
                }
            }
            catch
            { }

            return pid;




        }

        /// <summary>
        /// Deletes depth-first, so every child category and its links are removed before the
        /// category itself.
        /// </summary>
        private void DeleteDB(int pid)
        {

            DataTable dt = MainForm.db.GetDTFromDB(String.Format("SELECT pid FROM kat_napraw WHERE pid_rodzica = {0}", pid));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DeleteDB((int)dt.Rows[i]["pid"]);
            }
            MainForm.db.SQLCmd(String.Format("DELETE FROM kat_napraw WHERE pid = {0}", pid));
            MainForm.db.SQLCmd(String.Format("DELETE FROM kody_kategorie WHERE pid_kategori = {0}", pid));

        }



        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnEnter()
        {
        }


        private void btZakoncz_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Colors a checkbox cell from its formatted value as read here, together with whether a
        /// link row exists. For a saved row, the cell is yellow when the link exists and the box
        /// reads checked, or when the link is missing and the box reads unchecked. For a new row,
        /// the cell is yellow when the box reads unchecked. The row is flagged in every case.
        /// </summary>
        private void SetColor( int col,int row)
        {

            // Commits any open edit before the formatted value is read.
            dgTree.EndEdit();
            Color c = Color.White;

            if ((int)dgTree["pid", row].Value > 0)
            {
                try
                {

                    int pidKasa = (int)dtKasy.Rows[col - 8]["pid"];
                    int pid = (int)MainForm.db.GetValueSQL(
                        String.Format("SELECT pid FROM kody_kategorie WHERE pid_kategori = {0} AND pid_kasy = {1}"
                        , dgTree["pid", row].Value, pidKasa));

                    if (!(bool)dgTree[col, row].FormattedValue)
                    {
                        c = Color.White;
                    }
                    else
                        c = Color.Yellow;

                }
                catch
                {
                    if ((bool)dgTree[col, row].FormattedValue)
                    {
                        c = Color.White;
                    }
                    else
                        c = Color.Yellow;

                }

            }
            else
            {
                if (!(bool)dgTree[col, row].FormattedValue)
                    c = Color.Yellow;
                else
                    c = Color.White;
            }

            dgTree["edited", row].Value = 1;
            dgTree[col, row].Style.SelectionBackColor = c;
            dgTree[col, row].Style.BackColor = c;

        }
        private void btZapisz_Click(object sender, EventArgs e)
        {
            dgTree.EndEdit();

            // Saves the flagged rows top-down and then clears their flags and yellow marks. A null
            // flag means the row was never edited.
            for (int i = 0; i < dgTree.Rows.Count; i++)
            {
                if (dgTree["edited", i].Value == null)
                    continue;


                if ((int)dgTree["edited", i].Value == 1)
                {
                    Save(i);
                    dgTree["edited", i].Value = 0;
                    dgTree["nazwa_edit", i].Value = 0;
                    dgTree["nazwa", i].Style.BackColor = Color.White;
                    dgTree["nazwa", i].Style.SelectionBackColor = Color.White;
                    for (int j = 0; j < dtKasy.Rows.Count; j++)
                    {
                        dgTree[j + 8, i].Style.BackColor = Color.White;
                        dgTree[j + 8, i].Style.SelectionBackColor = Color.White;
                    }
                }
            }
        }

        private void dgTree_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                // Columns below 8 are the fixed columns, not kasy.
                if (e.ColumnIndex < 8)
                {
                    MessageBox.Show("Kliknij na jakieś kasie!");
                    return;
                }






                ContextMenu m = new ContextMenu();
     
                MenuItem mi = new MenuItem("Kopiuj z wybranej kasy do ....");
                mi.Click += new System.EventHandler(Mi_Click);
                // The menu item remembers the source kasy column index for Mi_Click.
                mi.Tag = e.ColumnIndex;

                m.MenuItems.Add(mi);

                int rowIndex = dgTree.HitTest(e.X, e.Y).RowIndex;
                if (rowIndex >= 0)
                {
                    m.MenuItems.Add(new MenuItem(string.Format("Do something to row {0}", rowIndex.ToString())));
                }
                m.Show(dgTree, new Point(e.X, e.Y));


            }


        }

        

        /// <summary>
        /// Fills cbKasy with the target kasy list and shows it. The Tag, holding the source column,
        /// is set only after the DataSource, so a selection-change event raised during binding
        /// still sees the old tag and exits early.
        /// </summary>
        private void Mi_Click(object sender, EventArgs e)
        {
            cbKasy.ValueMember = "pid";
            cbKasy.DisplayMember = "nazwa";
            cbKasy.DataSource = MainForm.db.GetDTFromDB("SELECT nazwa,pid FROM kasy");
            cbKasy.Visible = true;
            cbKasy.Tag = (sender as MenuItem).Tag;
            dgTree.Focus();
        }

        private void cbKasy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A tag of 0, whether from null or the reset "0", means no copy is pending.
            int t = Convert.ToInt32((sender as ComboBox).Tag);
            if (t == 0)
            {
                cbKasy.Visible = false;
                return;
            }

            // Source kasy for the column, through the same 8 offset used everywhere.
            object tagKasa = dtKasy.Rows[t - 8]["pid"];
            int kasaPid = Convert.ToInt32(cbKasy.SelectedValue);

            DataTable dt = MainForm.db.GetDTFromDB(String.Format("SELECT * FROM kody_kategorie WHERE pid_kasy={0}", tagKasa));
            DataTable dtDo = MainForm.db.GetDTFromDB(String.Format("SELECT pid_kategori FROM kody_kategorie WHERE pid_kasy={0}", kasaPid));
            // Adds only the source links that the target lacks; links the target already has are
            // kept. For example, if the source has categories 3 and 5 and the target has 5, only 3
            // is inserted.
            foreach (DataRow dr in dt.Rows)
            {
                if (dtDo.Select("pid_kategori = " + dr["pid_kategori"]).Length == 0)
                    MainForm.db.SQLCmd(String.Format("INSERT INTO kody_kategorie (pid_kategori, pid_kasy) VALUES({0}, {1})", dr["pid_kategori"], kasaPid)); 
            }
            // Ticks the target kasy column for every grid row whose category is linked to the
            // source. This only updates the grid; the database rows were written above.
            for (int k = 0; k < dtKasy.Rows.Count; k++)
                if (Convert.ToInt32(dtKasy.Rows[k]["pid"]) == kasaPid)
                    for (int r = 0; r < dgTree.Rows.Count; r++)
                        if (dt.Select("pid_kategori = " + dgTree["pid", r].Value).Length > 0)
                            dgTree[k + 8, r].Value = true;
            cbKasy.Visible = false;
            // Resetting the tag makes later selection changes exit early until another copy is
            // started.
            cbKasy.Tag = "0";

        }

        private void KategorieNapraw_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so Escape hides the combo box whichever control has focus.
            if(e.KeyCode == Keys.Escape)
                cbKasy.Visible = false;

        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order in the AddRange below fixes columns 0 to 7. FillRecord's array positions and
        /// the offset of 8 for the kasy columns both depend on this order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.dgTree = new controls.myGrid(this.components);
            this.nazwa = new DataGridViewTextBoxColumn();
            this.status = new DataGridViewTextBoxColumn();
            this.pid = new DataGridViewTextBoxColumn();
            this.pid_rodzica = new DataGridViewTextBoxColumn();
            this.poziom = new DataGridViewTextBoxColumn();
            this.lp = new DataGridViewTextBoxColumn();
            this.edited = new DataGridViewTextBoxColumn();
            this.nazwa_edit = new DataGridViewTextBoxColumn();
            this.btZakoncz = new Button();
            this.btZapisz = new Button();
            this.cbKasy = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgTree)).BeginInit();
            this.SuspendLayout();
            // 
            // dgTree
            // 
            this.dgTree.AllowUserToAddRows = false;
            this.dgTree.AllowUserToDeleteRows = false;
            this.dgTree.AllowUserToResizeColumns = false;
            this.dgTree.AllowUserToResizeRows = false;
            this.dgTree.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dgTree.BackgroundColor = Color.White;
            this.dgTree.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgTree.ColumnHeadersHeight = 35;
            this.dgTree.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgTree.Columns.AddRange(new DataGridViewColumn[] {
            this.nazwa,
            this.status,
            this.pid,
            this.pid_rodzica,
            this.poziom,
            this.lp,
            this.edited,
            this.nazwa_edit});
            this.dgTree.Cursor = Cursors.Default;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgTree.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgTree.Drzewo = true;
            this.dgTree.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgTree.Location = new Point(12, 12);
            this.dgTree.LpVisible = false;
            this.dgTree.MultiSelect = false;
            this.dgTree.Name = "dgTree";
            this.dgTree.NoColumnForResize = -1;
            this.dgTree.readOnly = false;
            this.dgTree.RowHeadersVisible = false;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            this.dgTree.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgTree.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgTree.ShowCellErrors = false;
            this.dgTree.ShowCellToolTips = false;
            this.dgTree.ShowEditingIcon = false;
            this.dgTree.Size = new Size(974, 350);
            this.dgTree.TabIndex = 0;
            this.dgTree.WspomagajPustePozycje = false;
            this.dgTree.CellClick += new DataGridViewCellEventHandler(this.dgTree_CellClick);
            this.dgTree.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgTree_CellMouseClick);
            this.dgTree.CellMouseLeave += new DataGridViewCellEventHandler(this.dgTree_CellMouseLeave);
            this.dgTree.CellMouseMove += new DataGridViewCellMouseEventHandler(this.dgTree_CellMouseMove);
            this.dgTree.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgTree_ColumnHeaderMouseClick);
            this.dgTree.MouseDown += new MouseEventHandler(this.dgTree_MouseDown);
            // 
            // nazwa
            // 
            this.nazwa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.nazwa.HeaderText = "";
            this.nazwa.Name = "nazwa";
            this.nazwa.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // status
            // 
            this.status.HeaderText = "status";
            this.status.Name = "status";
            this.status.Visible = false;
            // 
            // pid
            // 
            this.pid.HeaderText = "pid";
            this.pid.Name = "pid";
            this.pid.Visible = false;
            // 
            // pid_rodzica
            // 
            this.pid_rodzica.HeaderText = "pid_rodzica";
            this.pid_rodzica.Name = "pid_rodzica";
            this.pid_rodzica.Visible = false;
            // 
            // poziom
            // 
            this.poziom.HeaderText = "poziom";
            this.poziom.Name = "poziom";
            this.poziom.Visible = false;
            // 
            // lp
            // 
            this.lp.HeaderText = "lp";
            this.lp.Name = "lp";
            this.lp.Visible = false;
            // 
            // edited
            // 
            dataGridViewCellStyle3.NullValue = "0";
            this.edited.DefaultCellStyle = dataGridViewCellStyle3;
            this.edited.HeaderText = "edited";
            this.edited.Name = "edited";
            this.edited.Visible = false;
            // 
            // nazwa_edit
            // 
            dataGridViewCellStyle4.NullValue = "0";
            this.nazwa_edit.DefaultCellStyle = dataGridViewCellStyle4;
            this.nazwa_edit.HeaderText = "nazwa_edit";
            this.nazwa_edit.Name = "nazwa_edit";
            this.nazwa_edit.Visible = false;
            // 
            // btZakoncz
            // 
            this.btZakoncz.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btZakoncz.FlatStyle = FlatStyle.Flat;
            this.btZakoncz.Location = new Point(911, 368);
            this.btZakoncz.Name = "btZakoncz";
            this.btZakoncz.Size = new Size(75, 23);
            this.btZakoncz.TabIndex = 2;
            this.btZakoncz.Tag = "";
            this.btZakoncz.Text = "Zakończ";
            this.btZakoncz.UseVisualStyleBackColor = true;
            this.btZakoncz.Click += new System.EventHandler(this.btZakoncz_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btZapisz.FlatStyle = FlatStyle.Flat;
            this.btZapisz.Location = new Point(820, 368);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new Size(75, 23);
            this.btZapisz.TabIndex = 3;
            this.btZapisz.Tag = "";
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // cbKasy
            // 
            this.cbKasy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbKasy.FormattingEnabled = true;
            this.cbKasy.Location = new Point(396, 142);
            this.cbKasy.Name = "cbKasy";
            this.cbKasy.Size = new Size(121, 21);
            this.cbKasy.TabIndex = 4;
            this.cbKasy.Visible = false;
            this.cbKasy.SelectedIndexChanged += new System.EventHandler(this.cbKasy_SelectedIndexChanged);
            // 
            // KategorieNapraw
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(998, 394);
            this.ControlBox = false;
            this.Controls.Add(this.cbKasy);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btZakoncz);
            this.Controls.Add(this.dgTree);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "KategorieNapraw";
            this.Load += new System.EventHandler(this.KategorieNapraw_Load);
            this.KeyDown += new KeyEventHandler(this.KategorieNapraw_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgTree)).EndInit();
            this.ResumeLayout(false);

        }

        private controls.myGrid dgTree;
        private Button btZakoncz;
        private Button btZapisz;
        private DataGridViewTextBoxColumn nazwa;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn pid_rodzica;
        private DataGridViewTextBoxColumn poziom;
        private DataGridViewTextBoxColumn lp;
        private DataGridViewTextBoxColumn edited;
        private DataGridViewTextBoxColumn nazwa_edit;
        private ComboBox cbKasy;

        /// <summary>
        /// Snapshot of the clicked row passed through the menu items' Tag; row is that row's grid
        /// index when the menu opened.
        /// </summary>
        private class MenuTag
        {
            public int pid;
            public int level;
            public int row;
            public int pidRodzica;
        }

        /// <summary>
        /// Tells SetIcon which arrow to write into the name text.
        /// </summary>
        private enum SetIco
        {
            Prawy,
            Dol,
            /// <summary>
            /// Leaves the arrow as it is; used only to refresh the highlight.
            /// </summary>
            TakJakJest
        }
    }
}
