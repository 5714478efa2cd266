/*
 * A double-buffered list view that sizes its columns to its width, can show a single message row,
 * and shows item tooltips near the last mouse position. Mouse moves record the cursor coordinates
 * that the hover handler uses to place the tooltip. Entering or leaving the control switches the
 * tooltip on or off.
 */
using System;
using System.Windows.Forms;
using Mobster.Utilities;

namespace Mobster.Controls
{
    class BufferedListView : System.Windows.Forms.ListView
    {
        const int LISTVIEW_WIDTH_PADDING = 25;
        const int VERTICAL_SCROLLBAR_WIDTH = 25;
        const int ICON_COL_WIDTH = 25;

        int x;
        int y;
        ColumnHeader iconColumn;
        private ToolTip toolTip = new ToolTip();

        public BufferedListView()
            : base()
        {
            this.DoubleBuffered = true;
            toolTip.UseAnimation = true;
            toolTip.UseFading = true;
            toolTip.AutomaticDelay = 500;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 100;
            toolTip.ShowAlways = false;
            this.SizeChanged += new EventHandler(BufferedListView_SizeChanged);
            this.MouseMove += new MouseEventHandler(BufferedListView_MouseMove);
            this.ItemMouseHover += new ListViewItemMouseHoverEventHandler(BufferedListView_ItemMouseHover);
            this.MouseEnter += new EventHandler(BufferedListView_MouseEnter);
            this.MouseLeave += new EventHandler(BufferedListView_MouseLeave);
            this.SmallImageList = MobsterImageList.Images;
        }

        ColumnHeader IconColumn
        {
            get
            {
                // The icon column is the last column whose header text has no content. It is
                // cached once found; while none exists, the columns are scanned again on every
                // access.
                if (iconColumn == null)
                    foreach (ColumnHeader c in this.Columns)
                        if (!Utils.HasContent(c.Text))
                            iconColumn = c;

                return iconColumn;
            }
        }

        public void AdjustColumns()
        {
            // The width left after the padding and scrollbar allowances is split evenly among the
            // non-icon columns. For example, a 450-pixel control leaves 400, so with five columns
            // each of the four text columns gets 100.
            int width = this.Width - LISTVIEW_WIDTH_PADDING - VERTICAL_SCROLLBAR_WIDTH;
            foreach (ColumnHeader c in this.Columns)
                if (c == IconColumn)
                    IconColumn.Width = ICON_COL_WIDTH;
                else
                    c.Width = width / (this.Columns.Count - 1);
        }

        public string Message
        {
            set
            {
                // Replaces all rows with one item that uses the Message image, with the text going
                // into the second column.
                Items.Clear();
                ListViewItem item = new ListViewItem("", "Message");
                item.SubItems.Add(value);
                Items.Add(item);
            }
        }

        public bool HasSelection
        {
            get { return this.SelectedItems.Count > 0; }
        }

        public object SelectedTag
        {
            // Needs a selection, so check HasSelection first.
            get { return this.SelectedItems[0].Tag; }
        }

        private void BufferedListView_SizeChanged(object sender, EventArgs e)
        {
            AdjustColumns();
        }

        void BufferedListView_MouseMove(object sender, MouseEventArgs e)
        {
            x = e.X;
            y = e.Y;
        }

        void BufferedListView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            toolTip.Show(e.Item.ToolTipText, this, x, y + 20, 5000);
        }

        void BufferedListView_MouseEnter(object sender, EventArgs e)
        {
            toolTip.Active = true;
        }

        void BufferedListView_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Active = false;
        }
    }
}
