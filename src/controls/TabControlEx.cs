/*
 * Owner-draws a TabControl's tabs, each with its text and a close image at its right end, and
 * turns a left click on that image in the selected tab into closing the tab. Closing first asks
 * the AllowClose callback, then removes the page and reports it through CloseTab; a right click
 * shows contextMenu. OnDrawItem is raised only when DrawMode is OwnerDrawFixed, which this class
 * does not set itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace servis.controls
{
    /// <summary>
    /// This class allows to close tabs at run time.
    /// </summary>
    public class TabControlEx : TabControl
    {
        /// <summary>
        /// Called after the page has been removed, and receives that page.
        /// </summary>
        public Action<TabPage> CloseTab;
        /// <summary>
        /// Asked before closing; returning false keeps the tab and shows a message. When this is
        /// null, every tab may be closed.
        /// </summary>
        public Func<TabPage, bool> AllowClose;

        /// <summary>
        /// Side length in pixels of the square close area, which is placed 2 px inside the right
        /// edge of the tab.
        /// </summary>
        const int CLOSE_SIZE = 17;
        public ContextMenuStrip contextMenu;

        Bitmap image = Properties.Resources.exit5;
        public TabControlEx()
        {
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            try
            {

                // Draw Tab Text and background
                Font font = new Font("Segoe", 9);

                Brush brush = new SolidBrush(Color.FromArgb(21, 66, 139));

                // rect keeps the unshifted tab bounds and is used to place the close image, while
                // bounds is adjusted for the text.
                Rectangle rect = GetTabRect(e.Index);
                Rectangle bounds = e.Bounds;

                // Text in the first tab starts 4 px further to the right.
                if (e.Index == 0) { bounds.X += 4; bounds.Width -= 4;  }
                if (e.Index == this.SelectedIndex)
                {
                    // The selected tab is filled with the back colour of its page's first child
                    // control. A page with no controls throws here, and the catch below skips the
                    // rest of that tab's drawing.
                    using (Brush bckgBrush = new SolidBrush(SelectedTab.Controls[0].BackColor))
                    {
                        e.Graphics.FillRectangle(bckgBrush, bounds);
                        e.Graphics.DrawString(this.TabPages[e.Index].Text, font, brush, new PointF(bounds.X, bounds.Y + 3));
                        Rectangle rect2 = bounds;
                        rect2.Offset(0, 1);
                        rect2.Inflate(0, 0);
                        e.Graphics.DrawRectangle(Pens.DarkGray, rect2);
                        e.DrawFocusRectangle();
                    }

                    this.TabPages[e.Index].BackColor = Color.Transparent;
                }
                else
                {
                    e.Graphics.DrawString(this.TabPages[e.Index].Text, font, brush, new PointF(bounds.X, bounds.Y + 3));
                }

                // Draw Close Button at end of Tab
                using (Pen pen = new Pen(Color.White))
                {
                    // Example: for a tab at X = 100 with Width = 120, the close square starts at X
                    // = 201, is 17 px wide, and sits 2 px below the tab top.
                    rect.Offset(rect.Width - (CLOSE_SIZE + 2), 2);
                    rect.Width = CLOSE_SIZE;
                    rect.Height = CLOSE_SIZE;
                }

                using (Pen pen = new Pen(Color.White))
                {
                    Bitmap newImage = new Bitmap(image);
                    // The image is drawn 5 px right of the square's left edge at a fixed Y of 3,
                    // not relative to the tab's own Y.
                    Point point = new Point(rect.X + 5, 3);
                    e.Graphics.DrawImage(newImage, point);
                }

            }
            catch (Exception)
            { }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            
            if (e.Button == MouseButtons.Left)
            {
                int x = e.X, y = e.Y;

                // Check if the Close Button has been pressed
                Rectangle CloseRect = GetTabRect(SelectedIndex);
                // Uses the same placement as OnDrawItem but one pixel larger. With the strict
                // comparisons, a tab at X = 100 with Width = 120 is hit for x from 202 to 218.
                // Only the selected tab's square is tested.
                CloseRect.Offset(CloseRect.Width - (CLOSE_SIZE + 2), 2);
                CloseRect.Width = CLOSE_SIZE + 1;
                CloseRect.Height = CLOSE_SIZE + 1;
                bool inCloseRect = (x > CloseRect.X && x < CloseRect.Right && y > CloseRect.Y && y < CloseRect.Bottom);

                // Check if the current tab may be closed
                if (inCloseRect)
                {
                    bool AllowCloseNow = true;
                    if (AllowClose != null)
                        AllowCloseNow = AllowClose(SelectedTab);
                    // Close current tab
                    if (AllowCloseNow)
                    {
                        TabPage deletedTab = SelectedTab;
                        TabPages.Remove(SelectedTab);
                        if (CloseTab != null)
                            CloseTab(deletedTab);
                    }
                    else
                    {
                        MessageBox.Show("Dokument jest aktualnie edytowany");
                    }
                }
            }
            else if (e.Button == MouseButtons.Right && contextMenu != null)
                contextMenu.Show(Cursor.Position);
        }
    }
}
