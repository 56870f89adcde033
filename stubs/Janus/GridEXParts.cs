// Stand-in for the Janus WinForms library, written from this project's calls: GridEX columns, rows, cells and event args.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Janus.Windows.GridEX
{
    public enum ColumnType { Text, CheckBox, Image }
    public enum EditType { TextBox, NoEdit, CheckBox, Combo }
    public enum EnterKeyBehavior { NextCell, None }
    public enum GridArea { Nowhere, Cell }
    public enum GridLineStyle { None, Solid }
    public enum GridLines { None, Horizontal }
    public enum GroupInterval { Default, Text }
    public enum ImageHorizontalAlignment { Default, Center }
    public enum InheritableBoolean { Default, True, False }
    public enum RowCheckState { Unchecked, Checked }
    public enum SortOrder { Ascending, Descending }
    public enum TextAlignment { Near, Center, Far }
    public enum TriState { Empty, True, False }
    public enum View { TableView, CardView }

    public class EditingCellEventArgs : CancelEventArgs
    {
        public EditingCellEventArgs(GridEXColumn column) { Column = column; }
        public GridEXColumn Column { get; }
    }

    public class ColumnActionEventArgs : EventArgs
    {
        public ColumnActionEventArgs(GridEXColumn column) { Column = column; }
        public GridEXColumn Column { get; }
    }

    public class RowLoadEventArgs : EventArgs
    {
        public RowLoadEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public class RowCheckStateChangeEventArgs : EventArgs
    {
        public RowCheckStateChangeEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; }
    }

    public class GroupActionCancelEventArgs : CancelEventArgs { }

    public delegate void EditingCellEventHandler(object sender, EditingCellEventArgs e);
    public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);
    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);
    public delegate void RowCheckStateChangeEventHandler(object sender, RowCheckStateChangeEventArgs e);
    public delegate void GroupActionCancelEventHandler(object sender, GroupActionCancelEventArgs e);

    public class GridEXLayout
    {
        public string LayoutString { get; set; }
    }

    public class GridEXFormatStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public ImageHorizontalAlignment ImageHorizontalAlignment { get; set; }
        public TriState FontBold { get; set; }
    }

    public class GridEXGroup
    {
        public GridEXGroup(GridEXColumn column, SortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridEXColumn Column { get; }
        public SortOrder SortOrder { get; }
        public GroupInterval GroupInterval { get; set; }
        public string GroupPrefix { get; set; }
    }

    // Grouping orders the rows by the group columns; the rows stay a flat list.
    public class GridEXGroupCollection : Collection<GridEXGroup>
    {
        private readonly GridEX grid;
        internal GridEXGroupCollection(GridEX grid) { this.grid = grid; }
        protected override void InsertItem(int index, GridEXGroup item) { base.InsertItem(index, item); grid.Regroup(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); grid.Regroup(); }
        protected override void ClearItems() { base.ClearItems(); grid.Regroup(); }
    }

    public class GridEXValueListItem
    {
        public GridEXValueListItem(object value, string text) { Value = value; Text = text; }
        public object Value { get; }
        public string Text { get; }
        public override string ToString() => Text;
    }

    public class GridEXValueListItemCollection : List<GridEXValueListItem>
    {
        public void PopulateValueList(IList list, string valueMember, string displayMember)
        {
            Clear();
            foreach (object item in list)
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(item);
                Add(new GridEXValueListItem(props[valueMember]?.GetValue(item), Convert.ToString(props[displayMember]?.GetValue(item))));
            }
        }
    }

    public class GridEXColumn
    {
        private string caption;
        private bool visible = true, selector;
        private int width;
        private ColumnType columnType;
        private EditType editType;
        internal GridEXTable Table;
        internal bool Sized;

        public string Key { get; set; }
        public string Caption { get => caption; set => Set(ref caption, value); }
        public bool Visible { get => visible; set => Set(ref visible, value); }
        public int Width { get => width; set { Sized = false; Set(ref width, value); } }
        public ColumnType ColumnType { get => columnType; set => Set(ref columnType, value); }
        public EditType EditType { get => editType; set => Set(ref editType, value); }
        public bool ActAsSelector { get => selector; set => Set(ref selector, value); }
        public bool UseHeaderSelector { get; set; }
        public bool HasValueList { get; set; }
        public GridEXValueListItemCollection ValueList { get; } = new GridEXValueListItemCollection();
        public object CheckBoxTrueValue { get; set; } = true;
        public object CheckBoxFalseValue { get; set; } = false;
        public string GroupEmptyString { get; set; }
        public GridEXFormatStyle CellStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle HeaderStyle { get; } = new GridEXFormatStyle();

        public int Position
        {
            get => Table?.Columns.PositionOf(this) ?? -1;
            set => Table?.Columns.Move(this, value);
        }

        /// <summary>
        /// AutoSize in this stub only sets the Sized mark and raises a layout change, leaving Width
        /// as it was, whereas GridEX resizes the column to fit its contents.
        /// </summary>
        public void AutoSize()
        {
            Sized = true;
            Table?.GridEX.LayoutChanged();
        }

        internal bool IsTrue(object value) =>
            value != null && !(value is DBNull) && Convert.ToString(value) == Convert.ToString(CheckBoxTrueValue);

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Table?.GridEX.LayoutChanged();
        }
    }

    // Columns in the order they were added; Position is the separate display order.
    public class GridEXColumnCollection : IEnumerable<GridEXColumn>
    {
        private readonly GridEXTable table;
        private readonly List<GridEXColumn> list = new List<GridEXColumn>();
        internal readonly List<GridEXColumn> Ordered = new List<GridEXColumn>();
        internal GridEXColumnCollection(GridEXTable table) { this.table = table; }

        public GridEXColumn this[int index] => list[index];
        public GridEXColumn this[string key] => list.Find(c => c.Key == key);
        public bool Contains(string key) => this[key] != null;
        public void Add(GridEXColumn column) => Insert(list.Count, column);

        public void Insert(int index, GridEXColumn column)
        {
            column.Table = table;
            list.Insert(index, column);
            Ordered.Insert(Math.Min(index, Ordered.Count), column);
            table.GridEX.LayoutChanged();
        }

        public void Remove(string key)
        {
            GridEXColumn column = this[key];
            if (column == null) return;
            list.Remove(column);
            Ordered.Remove(column);
            table.GridEX.LayoutChanged();
        }

        internal int PositionOf(GridEXColumn column) => Ordered.IndexOf(column);

        internal void Move(GridEXColumn column, int position)
        {
            if (!Ordered.Remove(column)) return;
            Ordered.Insert(Math.Max(0, Math.Min(position, Ordered.Count)), column);
            table.GridEX.LayoutChanged();
        }

        public IEnumerator<GridEXColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridEXTable
    {
        private int rowHeight;

        internal GridEXTable(GridEX grid)
        {
            GridEX = grid;
            Columns = new GridEXColumnCollection(this);
            Groups = new GridEXGroupCollection(grid);
        }

        public GridEX GridEX { get; }
        public GridEXColumnCollection Columns { get; }
        public GridEXGroupCollection Groups { get; }
        public bool AllowGroup { get; set; }
        public string Caption { get; set; }
        public int RowHeight { get => rowHeight; set { rowHeight = value; GridEX.LayoutChanged(); } }
    }

    // A row of the bound DataView. Its values are read from the data row while that row is in the table,
    // and from the copy taken at load time once it has been deleted.
    public class GridEXRow
    {
        private readonly DataColumn[] loadedColumns;
        private readonly object[] loadedValues;
        private RowCheckState checkState;
        internal readonly GridEX Grid;
        internal readonly DataRowView View;
        internal bool Formatted;

        internal GridEXRow(GridEX grid, DataRowView view, int position)
        {
            Grid = grid;
            View = view;
            Position = position;
            Cells = new GridEXCellCollection(this);
            loadedColumns = new DataColumn[view.Row.Table.Columns.Count];
            view.Row.Table.Columns.CopyTo(loadedColumns, 0);
            loadedValues = view.Row.ItemArray;
        }

        public GridEXCellCollection Cells { get; }
        public GridEXTable Table => Grid.RootTable;
        public int Position { get; }
        public int RowIndex => Grid.IndexOf(this);
        /// <summary>
        /// Parent is null and GetChildRows is an empty array for every row in this stub, while in
        /// GridEX a row under a group or parent row returns that row as its Parent, and a group or
        /// parent row returns its children.
        /// </summary>
        public GridEXRow Parent => null;
        /// <summary>
        /// Only the grid's current row reports Selected in this stub, so every other row reads
        /// false, whereas GridEX can hold several selected rows at once.
        /// </summary>
        public bool Selected => Grid.CurrentRow == this;
        public bool IsChecked => checkState == RowCheckState.Checked;
        public GridEXRow[] GetChildRows() => new GridEXRow[0];

        public RowCheckState CheckState
        {
            get => checkState;
            set { checkState = value; Grid.Repaint(); }
        }

        public bool BeginEdit() { if (Live) View.BeginEdit(); return true; }
        public bool EndEdit() { if (Live) View.EndEdit(); return true; }
        public void CancelEdit() { if (Live) View.CancelEdit(); }

        private bool Live => (View.Row.RowState & (DataRowState.Deleted | DataRowState.Detached)) == 0;
        internal bool IsBound(string key) => View.Row.Table.Columns.Contains(key);

        internal object Get(string key)
        {
            if (Live) return View[key];
            int i = Array.FindIndex(loadedColumns, c => c.ColumnName == key);
            return i < 0 ? DBNull.Value : loadedValues[i];
        }

        internal void Set(string key, object value)
        {
            if (Live) View[key] = value ?? DBNull.Value;
        }
    }

    public class GridEXCellCollection
    {
        private readonly GridEXRow row;
        private readonly Dictionary<string, GridEXCell> cells = new Dictionary<string, GridEXCell>();
        internal GridEXCellCollection(GridEXRow row) { this.row = row; }

        public GridEXCell this[string key]
        {
            get
            {
                if (cells.TryGetValue(key, out GridEXCell cell)) return cell;
                if (row.Table == null || !row.Table.Columns.Contains(key)) return null;
                return cells[key] = new GridEXCell(row, key);
            }
        }
    }

    // A bound cell reads and writes the data row; an unbound one (a selector column) keeps its own value.
    // Text shows the value unless the code has set another text to display.
    public class GridEXCell
    {
        private readonly GridEXRow row;
        private readonly string key;
        private object own;
        private string text;
        private GridEXFormatStyle formatStyle;
        internal GridEXCell(GridEXRow row, string key) { this.row = row; this.key = key; }

        public string ImageKey { get; set; }
        public string ToolTipText { get; set; }

        public object Value
        {
            get => row.IsBound(key) ? row.Get(key) : own;
            set
            {
                text = null;
                if (row.IsBound(key)) row.Set(key, value); else own = value;
                row.Grid.Repaint();
            }
        }

        public string Text
        {
            get
            {
                if (text != null) return text;
                object value = Value;
                return value == null || value is DBNull ? "" : Convert.ToString(value);
            }
            set { text = value; row.Grid.Repaint(); }
        }

        public GridEXFormatStyle FormatStyle
        {
            get => formatStyle;
            set { formatStyle = value; row.Grid.Repaint(); }
        }
    }
}
