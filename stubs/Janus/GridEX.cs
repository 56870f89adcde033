// Stand-in for the Janus WinForms library, written from this project's calls: the GridEX grid, drawn by a DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.Common;

namespace Janus.Windows.GridEX
{
    // Binds a DataTable through its DefaultView. The rows are kept here and shown by a DataGridView in virtual
    // mode; FormattingRow is raised for a row the first time it is drawn. Changes of the data or of the layout
    // are applied on the next pass of the message loop, so the grid may be rebound from its own event handlers.
    public class GridEX : Control, ISupportInitialize
    {
        private readonly Surface surface;
        private readonly ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
        private DataView view;
        private List<GridEXRow> rows = new List<GridEXRow>();
        private int current = -1;
        private InheritableBoolean allowEdit;
        private bool rowsDirty, layoutDirty, scheduled, applying, formatting;

        public GridEX()
        {
            surface = new Surface(this)
            {
                Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                BackgroundColor = SystemColors.Window
            };
            Controls.Add(surface);
            surface.Controls.Add(combo);
            surface.CellValueNeeded += Surface_CellValueNeeded;
            surface.CellValuePushed += Surface_CellValuePushed;
            surface.CellFormatting += Surface_CellFormatting;
            surface.CellToolTipTextNeeded += (s, e) => e.ToolTipText = CellAt(e.RowIndex, e.ColumnIndex)?.ToolTipText ?? "";
            surface.CellBeginEdit += (s, e) => { GridEXColumn c = ColumnAt(e.ColumnIndex); e.Cancel = c == null || Editing(c); };
            surface.CellClick += Surface_CellClick;
            surface.ColumnHeaderMouseClick += Surface_ColumnHeaderMouseClick;
            surface.CurrentCellChanged += Surface_CurrentCellChanged;
            surface.Click += (s, e) => OnClick(e);
            surface.DoubleClick += (s, e) => OnDoubleClick(e);
            surface.KeyUp += (s, e) => OnKeyUp(e);
            surface.MouseMove += (s, e) => OnMouseMove(e);
            combo.SelectionChangeCommitted += Combo_SelectionChangeCommitted;
            combo.Leave += (s, e) => combo.Visible = false;
        }

        public event RowLoadEventHandler FormattingRow;
        public event EventHandler SelectionChanged;
        public event EditingCellEventHandler EditingCell;
        public event ColumnActionEventHandler CellValueChanged;
        public event RowCheckStateChangeEventHandler RowCheckStateChanged;
        public event GroupActionCancelEventHandler DraggingGroup;

        public GridEXTable RootTable { get; private set; }
        public ImageList ImageList { get; set; }
        public InheritableBoolean AllowEdit { get => allowEdit; set { allowEdit = value; LayoutChanged(); } }
        public EnterKeyBehavior EnterKeyBehavior { get; set; } = EnterKeyBehavior.NextCell;
        public GridEXFormatStyle FocusCellFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXLayout DesignTimeLayout { get; set; }
        public VisualStyleManager VisualStyleManager { get; set; }
        public View View { get; set; }
        public GridLines GridLines { get; set; }
        public GridLineStyle GridLineStyle { get; set; }
        public bool AllowColumnDrag { get; set; }
        public bool AlternatingColors { get; set; }
        /// <summary>
        /// AutomaticSort is ignored in this stub, and every column is made not sortable. In Janus,
        /// a click on a column header then sorts the rows.
        /// </summary>
        public bool AutomaticSort { get; set; }
        public bool ColumnAutoResize { get; set; }
        /// <summary>
        /// GroupByBoxVisible is ignored in this stub, so no group-by box is shown and DraggingGroup
        /// is never raised. Janus shows the box and lets the user drag groups in it.
        /// </summary>
        public bool GroupByBoxVisible { get; set; }
        public bool Hierarchical { get; set; }
        public int FrozenColumns { get; set; }
        public new bool Focused => ContainsFocus;

        public void SetDataBinding(object dataSource, string dataMember)
        {
            Bind(dataSource as DataView ?? (dataSource as DataTable)?.DefaultView);
            if (RootTable == null) RetrieveStructure(false); else Reload();
        }

        public void RetrieveStructure(bool all)
        {
            RootTable = new GridEXTable(this);
            if (view != null)
                foreach (DataColumn column in view.Table.Columns)
                    RootTable.Columns.Add(new GridEXColumn { Key = column.ColumnName, Caption = column.Caption });
            Reload();
        }

        public void ClearStructure()
        {
            RootTable = null;
            Bind(null);
            Reload();
        }

        public int RowCount => Rows.Count;
        public GridEXRow CurrentRow => GetRow(current);
        public GridEXColumn CurrentColumn => surface.CurrentCell == null ? null : ColumnAt(surface.CurrentCell.ColumnIndex);
        public GridEXRow[] GetRows() => Rows.ToArray();
        /// <summary>
        /// GetDataRows gives the same rows as GetRows in this stub. In Janus, once the grid is
        /// grouped, GetRows gives the top-level group rows and GetDataRows gives the data rows.
        /// </summary>
        public GridEXRow[] GetDataRows() => Rows.ToArray();
        public GridEXRow GetRow() => CurrentRow;
        public GridEXRow GetRow(int position) => position >= 0 && position < Rows.Count ? rows[position] : null;
        public object GetValue(string columnKey) => CurrentRow?.Cells[columnKey]?.Value;
        public bool MoveTo(GridEXRow row) => MoveTo(Rows.IndexOf(row));

        public bool MoveTo(int position)
        {
            if (position < 0 || position >= Rows.Count) return false;
            bool changed = position != current;
            current = position;
            Ensure();
            Place();
            if (changed) SelectionChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// This stub tells a cell only from everything else. Janus's HitTest also names other
        /// areas, such as the column header.
        /// </summary>
        public GridArea HitTest(int x, int y) =>
            surface.HitTest(x, y).Type == DataGridViewHitTestType.Cell ? GridArea.Cell : GridArea.Nowhere;

        public GridEXColumn ColumnFromPoint(int x, int y) => ColumnAt(surface.HitTest(x, y).ColumnIndex);
        public int RowPositionFromPoint(int x, int y) => surface.HitTest(x, y).RowIndex;
        public void BeginInit() { }
        public void EndInit() { }

        internal int IndexOf(GridEXRow row) => rows.IndexOf(row);

        internal void LayoutChanged()
        {
            layoutDirty = true;
            Schedule();
        }

        internal void Repaint()
        {
            if (!formatting) Schedule();
        }

        /// <summary>
        /// Regroup only orders the data rows by the group columns. Janus also shows a header row
        /// for each group.
        /// </summary>
        internal void Regroup()
        {
            IList<GridEXGroup> groups = RootTable?.Groups ?? (IList<GridEXGroup>)new GridEXGroup[0];
            GridEXRow currentRow = CurrentRow;
            rows.Sort((a, b) =>
            {
                foreach (GridEXGroup group in groups)
                {
                    int c = Comparer.Default.Compare(GroupValue(a, group), GroupValue(b, group));
                    if (c != 0) return group.SortOrder == SortOrder.Descending ? -c : c;
                }
                return a.Position.CompareTo(b.Position);
            });
            current = rows.IndexOf(currentRow);
            LayoutChanged();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Ensure();
        }

        protected override void Select(bool directed, bool forward) => surface.Focus();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Bind(null);
            base.Dispose(disposing);
        }

        private List<GridEXRow> Rows
        {
            get
            {
                if (rowsDirty) LoadRows(true);
                return rows;
            }
        }

        private static object GroupValue(GridEXRow row, GridEXGroup group)
        {
            object value = row.Cells[group.Column.Key]?.Value;
            return value is DBNull ? null : value;
        }

        private void Bind(DataView dataView)
        {
            if (view != null) view.ListChanged -= View_ListChanged;
            view = dataView;
            if (view != null) view.ListChanged += View_ListChanged;
        }

        private void Reload()
        {
            LoadRows(false);
            current = rows.Count > 0 ? 0 : -1;
        }

        // keepChecks: the data changed under the grid, so rows still there keep their check state.
        private void LoadRows(bool keepChecks)
        {
            HashSet<DataRow> checkedRows = new HashSet<DataRow>(keepChecks ? rows.Where(r => r.IsChecked).Select(r => r.View.Row) : new DataRow[0]);
            rowsDirty = false;
            rows = new List<GridEXRow>();
            if (view != null)
                for (int i = 0; i < view.Count; i++)
                {
                    GridEXRow row = new GridEXRow(this, view[i], i);
                    if (checkedRows.Contains(row.View.Row)) row.CheckState = RowCheckState.Checked;
                    rows.Add(row);
                }
            if (current >= rows.Count) current = rows.Count - 1;
            Regroup();
        }

        private void View_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted) return;
            if (e.ListChangedType != ListChangedType.ItemChanged) rowsDirty = true;
            Schedule();
        }

        // The data may change on another thread, so the grid is brought up to date on its own thread.
        private void Schedule()
        {
            if (scheduled || !IsHandleCreated || IsDisposed) return;
            scheduled = true;
            BeginInvoke(new MethodInvoker(Ensure));
        }

        private void Ensure()
        {
            scheduled = false;
            if (IsDisposed) return;
            if (rowsDirty) LoadRows(true);
            if (layoutDirty) Apply();
            surface.Invalidate();
        }

        private void Apply()
        {
            applying = true;
            try
            {
                combo.Visible = false;
                List<GridEXColumn> columns = RootTable?.Columns.Ordered ?? new List<GridEXColumn>();
                for (int i = 0; i < columns.Count; i++)
                {
                    GridEXColumn column = columns[i];
                    Type type = column.ActAsSelector || column.ColumnType == ColumnType.CheckBox ? typeof(DataGridViewCheckBoxColumn)
                        : column.ColumnType == ColumnType.Image ? typeof(DataGridViewImageColumn) : typeof(DataGridViewTextBoxColumn);
                    if (i < surface.Columns.Count && surface.Columns[i].GetType() != type) surface.Columns.RemoveAt(i);
                    if (i >= surface.Columns.Count || surface.Columns[i].GetType() != type)
                    {
                        DataGridViewColumn added = (DataGridViewColumn)Activator.CreateInstance(type);
                        added.SortMode = DataGridViewColumnSortMode.NotSortable;
                        if (added is DataGridViewImageColumn) added.DefaultCellStyle.NullValue = null;
                        surface.Columns.Insert(i, added);
                    }
                    DataGridViewColumn shown = surface.Columns[i];
                    shown.Tag = column;
                    shown.HeaderText = column.Caption;
                    shown.Visible = column.Visible;
                    shown.ReadOnly = type != typeof(DataGridViewTextBoxColumn) || column.EditType != EditType.TextBox || !Editable(column);
                    shown.AutoSizeMode = column.Sized ? DataGridViewAutoSizeColumnMode.DisplayedCells : DataGridViewAutoSizeColumnMode.None;
                    if (!column.Sized && column.Width > 0) shown.Width = column.Width;
                }
                while (surface.Columns.Count > columns.Count) surface.Columns.RemoveAt(surface.Columns.Count - 1);
                int height = RootTable != null && RootTable.RowHeight > 0 ? RootTable.RowHeight : surface.RowTemplate.Height;
                if (height != surface.RowTemplate.Height)
                {
                    surface.RowCount = 0;
                    surface.RowTemplate.Height = height;
                }
                int count = surface.Columns.Count == 0 ? 0 : rows.Count;
                if (surface.RowCount != count) surface.RowCount = count;
                layoutDirty = false;
                Place();
            }
            finally
            {
                applying = false;
            }
        }

        // Puts the DataGridView's current cell on the current row.
        private void Place()
        {
            if (current < 0 || current >= surface.RowCount) return;
            DataGridViewCell cell = surface.CurrentCell;
            if (cell != null && cell.RowIndex == current) return;
            int column = cell != null && surface.Columns[cell.ColumnIndex].Visible ? cell.ColumnIndex
                : surface.Columns.GetFirstColumn(DataGridViewElementStates.Visible)?.Index ?? -1;
            if (column < 0) return;
            bool was = applying;
            applying = true;
            try { surface.CurrentCell = surface[column, current]; }
            finally { applying = was; }
        }

        private GridEXColumn ColumnAt(int index) =>
            index >= 0 && index < surface.Columns.Count ? surface.Columns[index].Tag as GridEXColumn : null;

        private GridEXRow RowAt(int index) => index >= 0 && index < rows.Count ? rows[index] : null;

        private GridEXCell CellAt(int row, int column)
        {
            GridEXColumn c = ColumnAt(column);
            return c == null ? null : RowAt(row)?.Cells[c.Key];
        }

        private bool Editable(GridEXColumn column) =>
            AllowEdit != InheritableBoolean.False && (column.ColumnType == ColumnType.CheckBox ? column.EditType == EditType.CheckBox
                : column.ColumnType == ColumnType.Text && (column.EditType == EditType.TextBox || column.EditType == EditType.Combo));

        // Raises EditingCell; true when the handler cancels the edit.
        private bool Editing(GridEXColumn column)
        {
            EditingCellEventArgs e = new EditingCellEventArgs(column);
            EditingCell?.Invoke(this, e);
            return e.Cancel;
        }

        private void Surface_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridEXRow row = RowAt(e.RowIndex);
            GridEXColumn column = ColumnAt(e.ColumnIndex);
            if (row == null || column == null) return;
            if (!row.Formatted)
            {
                row.Formatted = true;
                formatting = true;
                try { FormattingRow?.Invoke(this, new RowLoadEventArgs(row)); }
                finally { formatting = false; }
            }
            GridEXCell cell = row.Cells[column.Key];
            if (column.ActAsSelector) e.Value = row.IsChecked;
            else if (column.ColumnType == ColumnType.Image) e.Value = string.IsNullOrEmpty(cell.ImageKey) ? null : ImageList?.Images[cell.ImageKey];
            else if (column.ColumnType == ColumnType.CheckBox) e.Value = column.IsTrue(cell.Value);
            else e.Value = cell.Text;
        }

        private void Surface_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridEXCell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (cell == null) return;
            SetCell(cell, ColumnAt(e.ColumnIndex), e.Value);
        }

        private void SetCell(GridEXCell cell, GridEXColumn column, object value)
        {
            cell.Value = value;
            CellValueChanged?.Invoke(this, new ColumnActionEventArgs(column));
        }

        private void Surface_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridEXColumn column = ColumnAt(e.ColumnIndex);
            GridEXFormatStyle style = CellAt(e.RowIndex, e.ColumnIndex)?.FormatStyle;
            if (column == null) return;
            Color back = style != null && !style.BackColor.IsEmpty ? style.BackColor : column.CellStyle.BackColor;
            if (!back.IsEmpty) e.CellStyle.BackColor = back;
            if (style != null && !style.ForeColor.IsEmpty) e.CellStyle.ForeColor = style.ForeColor;
            if ((style ?? column.CellStyle).ImageHorizontalAlignment == ImageHorizontalAlignment.Center)
                e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        // A click on the selector checks the row; on a check box, combo or text cell it starts the edit.
        private void Surface_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            GridEXRow row = RowAt(e.RowIndex);
            GridEXColumn column = ColumnAt(e.ColumnIndex);
            if (row == null || column == null) return;
            if (column.ActAsSelector)
            {
                row.CheckState = row.IsChecked ? RowCheckState.Unchecked : RowCheckState.Checked;
                RowCheckStateChanged?.Invoke(this, new RowCheckStateChangeEventArgs(row));
            }
            else if (!Editable(column) || (column.EditType == EditType.Combo && !column.HasValueList)) return;
            else if (column.EditType == EditType.TextBox) surface.BeginEdit(true);
            else if (Editing(column)) return;
            else if (column.EditType == EditType.Combo) ShowCombo(row, column, e);
            else
            {
                GridEXCell cell = row.Cells[column.Key];
                SetCell(cell, column, column.IsTrue(cell.Value) ? column.CheckBoxFalseValue : column.CheckBoxTrueValue);
            }
        }

        private void ShowCombo(GridEXRow row, GridEXColumn column, DataGridViewCellEventArgs e)
        {
            string value = Convert.ToString(row.Cells[column.Key].Value);
            combo.Items.Clear();
            combo.Items.AddRange(column.ValueList.ToArray());
            combo.Tag = column;
            combo.Bounds = surface.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            combo.Visible = true;
            combo.SelectedIndex = column.ValueList.FindIndex(i => Convert.ToString(i.Value) == value);
            combo.Focus();
            combo.DroppedDown = true;
        }

        private void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            GridEXColumn column = combo.Tag as GridEXColumn;
            GridEXValueListItem item = combo.SelectedItem as GridEXValueListItem;
            combo.Visible = false;
            surface.Focus();
            GridEXCell cell = column == null ? null : CurrentRow?.Cells[column.Key];
            if (cell == null || item == null) return;
            SetCell(cell, column, item.Value);
        }

        // The header of a selector column with UseHeaderSelector checks or unchecks all rows.
        private void Surface_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridEXColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || !column.ActAsSelector || !column.UseHeaderSelector) return;
            RowCheckState state = rows.Any(r => !r.IsChecked) ? RowCheckState.Checked : RowCheckState.Unchecked;
            foreach (GridEXRow row in rows) row.CheckState = state;
            RowCheckStateChanged?.Invoke(this, new RowCheckStateChangeEventArgs(null));
        }

        private void Surface_CurrentCellChanged(object sender, EventArgs e)
        {
            if (applying) return;
            int index = surface.CurrentCell?.RowIndex ?? -1;
            if (index == current) return;
            current = index;
            combo.Visible = false;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private class Surface : DataGridView
        {
            private readonly GridEX owner;
            public Surface(GridEX owner) { this.owner = owner; }

            protected override bool ProcessDialogKey(Keys keyData) => KeepsEnter(keyData) || base.ProcessDialogKey(keyData);
            protected override bool ProcessDataGridViewKey(KeyEventArgs e) => KeepsEnter(e.KeyData) || base.ProcessDataGridViewKey(e);

            private bool KeepsEnter(Keys keys) =>
                (keys & Keys.KeyCode) == Keys.Enter && owner.EnterKeyBehavior == EnterKeyBehavior.None && !IsCurrentCellInEditMode;
        }
    }
}
