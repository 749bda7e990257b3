/*
 * DataGridView that shows AlternativeCursor, a hand by default, over data cells from column
 * ActionStartIndex onward.
 */
using System.Windows.Forms;

namespace RaldeRa
{
    public class ActionGridView : DataGridView
    {
        public int ActionStartIndex { get; set; }
        public Cursor AlternativeCursor { get; set; } = Cursors.Hand;

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);
            // Column headers (row -1) always get the default cursor, and row headers (column -1)
            // do too whenever ActionStartIndex is zero or more.
            Cursor = e.RowIndex >= 0 && e.ColumnIndex >= ActionStartIndex ? AlternativeCursor : Cursors.Default;
        }
    }
}
