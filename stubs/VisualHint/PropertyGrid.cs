// Stand-in for VisualHint SmartPropertyGrid, written from this project's calls: a two-column grid that holds, shows and edits categories and properties.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    // Rows are painted through DrawManager; the selected property gets an in-place editor chosen by its feel
    // ("list", "button", "maskededit", "trackbar", else a text box). Handlers may clear and redraw the grid.
    public class PropertyGrid : UserControl
    {
        private readonly List<Property> _roots = new List<Property>();
        private readonly Dictionary<string, PropertyFeel> _feels = new Dictionary<string, PropertyFeel>();
        private readonly Surface _grid = new Surface { Dock = DockStyle.Fill, BackColor = SystemColors.Window };
        private readonly Surface _comments = new Surface { Dock = DockStyle.Bottom, Height = 60 };
        private readonly VScrollBar _scroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private DotnetDrawManager _drawManager;
        private Control _editor;
        private Control _pinned;
        private bool _committing;
        private bool _commentsVisible = true;
        private int _top;

        public PropertyGrid()
        {
            _grid.Controls.Add(_scroll);
            Controls.Add(_grid);
            Controls.Add(_comments);
            DrawManager = new DotnetDrawManager();
            _grid.Paint += (s, e) => PaintRows(e.Graphics);
            _comments.Paint += (s, e) => PaintComments(e.Graphics);
            _grid.MouseDown += GridMouseDown;
            _grid.MouseWheel += (s, e) => ScrollTo(_top - e.Delta / 120);
            _grid.KeyDown += GridKeyDown;
            _grid.Resize += (s, e) => Redraw();
            _scroll.ValueChanged += (s, e) => ScrollTo(_scroll.Value);
        }

        public event EventHandler<InPlaceCtrlVisibleEventArgs> InPlaceCtrlVisible;

        public Control InternalGrid { get { return _grid; } }
        // While PropertyChanged runs, this stays the editor that made the change, even if a handler redraws the grid.
        public Control InPlaceControl { get { return _pinned ?? _editor; } }
        public bool GridContainsFocus { get { return _grid.ContainsFocus; } }
        public PropertyFeel DefaultFeel { get; set; }
        public ImageList ImageList { get; set; }
        /// <summary>
        /// These mode and lock settings are only stored, and nothing in this grid reads them:
        /// tooltips, read-only look, Tab navigation, invalid-value handling and column or comment
        /// locking behave the same whatever they are set to, whereas the library's grid changes its
        /// behaviour with each of them.
        /// </summary>
        public ToolTipModes ToolTipMode { get; set; }
        public ReadOnlyVisuals ReadOnlyVisual { get; set; }
        public TabKeyNavigationModes TabKeyNavigationMode { get; set; }
        public ValueNotValidBehaviorModes ValueNotValidBehaviorMode { get; set; }
        public bool ColumnsLock { get; set; }
        public bool CommentsLock { get; set; }
        public Color SelectedBackColor { get; set; } = SystemColors.ControlLight;
        public Color GridColor { get; set; } = SystemColors.ControlDark;
        public Color ReadOnlyForeColor { get; set; } = SystemColors.GrayText;
        public Color CommentsForeColor { get; set; } = SystemColors.ControlText;
        public Color GridBackColor { get { return _grid.BackColor; } set { _grid.BackColor = value; } }
        public bool CommentsVisibility { get { return _commentsVisible; } set { _comments.Visible = _commentsVisible = value; } }
        public int CommentsHeight { get { return _comments.Height; } set { _comments.Height = value; } }
        public int PropertyVerticalMargin { get; set; } = 4;
        public int LeftColumnWidth { get; set; } = 16;
        public double LabelColumnWidthRatio { get; set; } = 0.5;

        public DotnetDrawManager DrawManager
        {
            get { return _drawManager; }
            set
            {
                _drawManager = value;
                value.Grid = this;
                Redraw();
            }
        }

        internal Property SelectedProperty { get; private set; }
        private int RowHeight { get { return Font.Height + PropertyVerticalMargin; } }
        private int GridWidth { get { return _grid.ClientSize.Width - (_scroll.Visible ? _scroll.Width : 0); } }
        private int SplitX { get { return LeftColumnWidth + (int)((GridWidth - LeftColumnWidth) * LabelColumnWidthRatio); } }

        public PropertyEnumerator AppendRootCategory(int id, string label)
        {
            return Append(null, new Property(this, null, id, label));
        }

        public PropertyEnumerator AppendSubCategory(PropertyEnumerator parent, int id, string label)
        {
            return Append(parent.Property, new SubCategory(this, parent.Property, id, label));
        }

        public PropertyEnumerator AppendManagedProperty(PropertyEnumerator parent, int id, string label, Type valueType, object value, string comment)
        {
            var property = new Property(this, parent.Property, id, label) { Comment = comment };
            property.Value = new PropertyValue(property, valueType, value);
            return Append(parent.Property, property);
        }

        // The first property with that id, or null.
        public PropertyEnumerator FindProperty(int id)
        {
            Property found = Rows(true).Find(p => p.Id == id);
            return found == null ? null : found.Enum;
        }

        public void Clear()
        {
            CloseEditor();
            SelectedProperty = null;
            _roots.Clear();
            _top = 0;
            Redraw();
        }

        public PropertyFeel GetRegisteredFeel(string name)
        {
            PropertyFeel feel;
            if (!_feels.TryGetValue(name, out feel))
                _feels[name] = feel = new PropertyFeel(name);
            return feel;
        }

        public void SelectProperty(PropertyEnumerator propEnum)
        {
            Select(propEnum.Property);
        }

        public void SelectAndFocusProperty(PropertyEnumerator propEnum, bool focusEditor)
        {
            Select(propEnum.Property);
            if (focusEditor && _editor != null && propEnum.Property == SelectedProperty)
                _editor.Focus();
        }

        public void ExpandProperty(PropertyEnumerator propEnum, bool expand)
        {
            propEnum.Property.Expanded = expand;
            Redraw();
        }

        public void EnableProperty(PropertyEnumerator propEnum, bool enable)
        {
            propEnum.Property.Enabled = enable;
            if (propEnum.Property == SelectedProperty)
            {
                CloseEditor();
                ShowEditor();
            }
            Redraw();
        }

        // A page taken off its window hides its editor, and with it the editor's tip; a redraw shows the editor again.
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent == null && _editor != null)
                _editor.Visible = false;
        }

        /// <summary>
        /// This method and the other On... methods below have empty bodies, so selection,
        /// expansion, value lists, changes, button clicks and validation reach no one unless a
        /// subclass overrides them; the library's grid also raises a matching public event for
        /// each, and this stub declares none of those events.
        /// </summary>
        protected virtual void OnPropertySelected(PropertySelectedEventArgs e)
        {
        }

        protected virtual void OnPropertyExpanded(PropertyExpandedEventArgs e)
        {
        }

        protected virtual void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
        }

        protected virtual void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
        }

        protected virtual void OnValueValidation(ValueValidationEventArgs e)
        {
        }

        internal void ValueSet(Property property)
        {
            if (property == SelectedProperty)
                SyncEditor();
            Redraw();
        }

        private PropertyEnumerator Append(Property parent, Property property)
        {
            (parent == null ? _roots : parent.Children).Add(property);
            Redraw();
            return property.Enum;
        }

        private List<Property> Rows(bool all)
        {
            var rows = new List<Property>();
            AddRows(_roots, rows, all);
            return rows;
        }

        private static void AddRows(List<Property> properties, List<Property> rows, bool all)
        {
            foreach (Property p in properties)
            {
                rows.Add(p);
                if (all || p.Expanded)
                    AddRows(p.Children, rows, all);
            }
        }

        private void Select(Property property)
        {
            EndEdit();
            if (property == SelectedProperty || !Rows(true).Contains(property))
                return;
            CloseEditor();
            SelectedProperty = property;
            ShowEditor();
            int index = Rows(false).IndexOf(property), visible = Math.Max(1, _grid.ClientSize.Height / RowHeight);
            if (index >= 0 && (index < _top || index >= _top + visible))
                _top = index < _top ? index : index - visible + 1;
            Redraw();
            OnPropertySelected(new PropertySelectedEventArgs(property.Enum));
        }

        private void Toggle(Property property)
        {
            property.Expanded = !property.Expanded;
            Redraw();
            OnPropertyExpanded(new PropertyExpandedEventArgs(property.Enum));
        }

        private void ShowEditor()
        {
            Property p = SelectedProperty;
            if (p == null || p.Value == null || p.Value.ReadOnly || !p.Enabled)
                return;
            PropertyFeel feel = p.Feel ?? DefaultFeel;
            switch (feel == null ? null : feel.Name)
            {
                case "list":
                    _editor = NewList(p);
                    break;
                case "button":
                    var button = new Button { Text = "...", TabStop = false };
                    button.Click += (s, e) => { if (s == _editor) ButtonClicked(p); };
                    _editor = button;
                    break;
                case "trackbar":
                    _editor = NewTrackbar(p);
                    break;
                default:
                    _editor = NewTextBox(p);
                    break;
            }
            _grid.Controls.Add(_editor);
            _editor.BringToFront();
            LayoutEditor(Rows(false));
            if (InPlaceCtrlVisible != null)
                InPlaceCtrlVisible(this, new InPlaceCtrlVisibleEventArgs(_editor));
        }

        // The choices come from OnDisplayedValuesNeeded each time the editor opens.
        private Control NewList(Property p)
        {
            var e = new DisplayedValuesNeededEventArgs(p.Enum);
            OnDisplayedValuesNeeded(e);
            p.Value.Choices = e.DisplayedValues == null ? null : Array.ConvertAll(e.DisplayedValues, v => Convert.ToString(v) ?? string.Empty);
            var list = new PropInPlaceList();
            list.Items.AddRange(p.Value.Choices ?? new object[] { p.Value.DisplayStringWithoutLook });
            list.SelectedIndex = IndexOfChoice(p.Value, list.Items.Count);
            list.SelectionChangeCommitted += (s, a) => PickFromList(p, list);
            list.DropDownClosed += (s, a) => PickFromList(p, list);
            list.SelectedIndexChanged += (s, a) => { if (!list.DroppedDown) PickFromList(p, list); };
            if (p.Value.ImageList != null)
            {
                list.DrawMode = DrawMode.OwnerDrawFixed;
                list.DrawItem += (s, a) =>
                {
                    a.DrawBackground();
                    if (a.Index < 0)
                        return;
                    var r = new Rectangle(a.Bounds.X + 1, a.Bounds.Y, a.Bounds.Width - 1, a.Bounds.Height);
                    r.X = DrawImage(a.Graphics, p.Value.ImageList, a.Index, r, p.Value.ImageSize);
                    TextRenderer.DrawText(a.Graphics, list.Items[a.Index].ToString(), a.Font, r, a.ForeColor, DotnetDrawManager.LabelFlags);
                };
            }
            return list;
        }

        // Mono and .NET report a choice through different events; a second report of the same value changes nothing.
        private void PickFromList(Property p, PropInPlaceList list)
        {
            if (list == _editor && list.SelectedIndex >= 0)
                Commit(p, list.SelectedItem);
        }

        private Control NewTrackbar(Property p)
        {
            var range = p.Value.Validator as PropertyValidatorMinMax;
            var bar = new PropInPlaceTrackbar();
            bar.SetRange(range == null ? 0 : range.Min, range == null ? 100 : range.Max);
            SetTrackbar(bar, p.Value);
            bar.Scroll += (s, e) => { if (s == _editor && bar.RealtimeChange) Commit(p, bar.Value); };
            bar.MouseUp += (s, e) => { if (s == _editor) Commit(p, bar.Value); };
            bar.KeyUp += (s, e) => { if (s == _editor) Commit(p, bar.Value); };
            return bar;
        }

        private Control NewTextBox(Property p)
        {
            var box = new TextBox { Text = p.Value.DisplayStringWithoutLook };
            var mask = p.Value.Look as PropertyMaskedEditLook;
            if (mask != null)
            {
                box.MaxLength = mask.Mask.Length;
                box.KeyPress += (s, e) => e.Handled = !char.IsControl(e.KeyChar) && !mask.Accepts(box.SelectionStart, e.KeyChar);
            }
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    EndEdit();
                else if (e.KeyCode == Keys.Escape)
                    box.Text = p.Value.DisplayStringWithoutLook;
                e.SuppressKeyPress = e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape;
            };
            box.Leave += (s, e) => { if (s == _editor) EndEdit(); };
            return box;
        }

        private void EndEdit()
        {
            var box = _editor as TextBox;
            if (box == null || _committing)
                return;
            var mask = SelectedProperty.Value.Look as PropertyMaskedEditLook;
            char prompt = mask == null ? '\0' : mask.PromptChar;
            string text = box.Text.TrimEnd(prompt);
            if (text != SelectedProperty.Value.DisplayStringWithoutLook.TrimEnd(prompt))
                Commit(SelectedProperty, text);
        }

        // Checks the mask, the value's type and the validator; a refused value raises ValueValidation and is not kept.
        private void Commit(Property p, object value)
        {
            PropertyValue v = p.Value;
            if (_committing || Convert.ToString(value) == v.DisplayStringWithoutLook)
                return;
            object converted;
            var mask = v.Look as PropertyMaskedEditLook;
            string message = null;
            ValueValidationResults result = ValueValidationResults.String;
            if (mask != null && !mask.Fits(Convert.ToString(value)))
                message = string.Format("'{0}' does not fit the mask {1}.", value, mask.Mask);
            else if (!v.TryConvert(value, out converted))
            {
                result = ValueValidationResults.Converter;
                message = string.Format("'{0}' is not a valid {1}.", value, v.Type.Name);
            }
            else if (v.Validator != null && !v.Validator.Check(converted, false))
                message = PropertyValidatorBase.Message;
            else
            {
                v.SetValue(converted);
                RaiseChanged(p);
                return;
            }
            _committing = true;
            try
            {
                OnValueValidation(new ValueValidationEventArgs(p.Enum, result, message));
            }
            finally
            {
                _committing = false;
            }
            SyncEditor();
        }

        private void ButtonClicked(Property p)
        {
            var e = new PropertyButtonClickedEventArgs(p.Enum);
            OnPropertyButtonClicked(e);
            if (e.PropertyChanged)
                RaiseChanged(p);
            Redraw();
        }

        private void RaiseChanged(Property p)
        {
            Control pinned = _pinned;
            _pinned = _editor ?? pinned;
            _committing = true;
            try
            {
                OnPropertyChanged(new PropertyChangedEventArgs(p.Enum));
            }
            finally
            {
                _pinned = pinned;
                _committing = false;
            }
            SyncEditor();
            Redraw();
        }

        private void SyncEditor()
        {
            Property p = SelectedProperty;
            if (p == null || p.Value == null)
                return;
            var list = _editor as PropInPlaceList;
            var bar = _editor as PropInPlaceTrackbar;
            if (list != null)
                list.SelectedIndex = IndexOfChoice(p.Value, list.Items.Count);
            else if (bar != null)
                SetTrackbar(bar, p.Value);
            else if (_editor is TextBox)
                _editor.Text = p.Value.DisplayStringWithoutLook;
        }

        private static int IndexOfChoice(PropertyValue value, int count)
        {
            if (value.Choices == null)
                return count > 0 ? 0 : -1;
            string shown = value.DisplayStringWithoutLook.Trim();
            return Array.FindIndex(value.Choices, c => c.Trim() == shown);
        }

        private static void SetTrackbar(PropInPlaceTrackbar bar, PropertyValue value)
        {
            int number;
            int.TryParse(value.DisplayStringWithoutLook, out number);
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, number));
        }

        private void CloseEditor()
        {
            Control editor = _editor;
            if (editor == null)
                return;
            _editor = null;
            editor.Visible = false;
            // It may be inside one of its own events: dispose of it once they are over.
            if (IsHandleCreated)
                BeginInvoke(new Action(editor.Dispose));
            else
                editor.Dispose();
        }

        private void LayoutEditor(List<Property> shown)
        {
            if (_editor == null)
                return;
            int row = shown.IndexOf(SelectedProperty) - _top, h = RowHeight, split = SplitX;
            if (row < 0 || (row + 1) * h > _grid.ClientSize.Height)
            {
                _editor.Visible = false;
                return;
            }
            var r = new Rectangle(split + 1, row * h, GridWidth - split - 1, h - 1);
            if (_editor is Button)
                r = new Rectangle(r.Right - h, r.Y, h, r.Height);
            else if (_editor is PropInPlaceTrackbar)
            {
                int label = TextRenderer.MeasureText("0000", Font).Width;
                r = new Rectangle(r.X + label, r.Y, r.Width - label, r.Height);
            }
            else
                r = new Rectangle(r.X, r.Y + (r.Height - _editor.Height) / 2, r.Width, _editor.Height);
            _editor.Bounds = r;
            _editor.Visible = true;
        }

        private void Redraw()
        {
            List<Property> shown = Rows(false);
            int rows = shown.Count, visible = Math.Max(1, _grid.ClientSize.Height / RowHeight);
            _top = Math.Max(0, Math.Min(_top, rows - visible));
            _scroll.Visible = rows > visible;
            _scroll.Maximum = Math.Max(0, rows - 1);
            _scroll.LargeChange = visible;
            if (_scroll.Value != _top)
                _scroll.Value = _top;
            LayoutEditor(shown);
            _grid.Invalidate();
            _comments.Invalidate();
        }

        private void ScrollTo(int top)
        {
            if (top == _top)
                return;
            _top = top;
            Redraw();
        }

        private void GridMouseDown(object sender, MouseEventArgs e)
        {
            EndEdit();
            List<Property> rows = Rows(false);
            int index = _top + e.Y / RowHeight;
            _grid.Focus();
            if (index >= rows.Count)
                return;
            Property p = rows[index];
            var rect = new Rectangle(0, (index - _top) * RowHeight, GridWidth, RowHeight);
            Rectangle sign = p.GetSignRect(rect, p.Enum);
            sign.Inflate(3, 3);
            if (p.Children.Count > 0 && (e.Clicks > 1 || sign.Contains(e.Location)))
                Toggle(p);
            Select(p);
            if (e.X > SplitX && _editor != null && p == SelectedProperty)
                _editor.Focus();
        }

        private void GridKeyDown(object sender, KeyEventArgs e)
        {
            List<Property> rows = Rows(false);
            int index = rows.IndexOf(SelectedProperty);
            if (e.KeyCode == Keys.Down && index + 1 < rows.Count)
                Select(rows[index + 1]);
            else if (e.KeyCode == Keys.Up && index > 0)
                Select(rows[index - 1]);
            else if (e.KeyCode == Keys.Enter && _editor != null)
                _editor.Focus();
            else if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) && index >= 0 && rows[index].Children.Count > 0
                     && rows[index].Expanded != (e.KeyCode == Keys.Right))
                Toggle(rows[index]);
        }

        private void PaintRows(Graphics g)
        {
            List<Property> rows = Rows(false);
            int h = RowHeight, w = GridWidth, split = SplitX, column = LeftColumnWidth;
            using (var pen = new Pen(GridColor))
                for (int i = _top; i < rows.Count && (i - _top) * h < _grid.ClientSize.Height; i++)
                {
                    Property p = rows[i];
                    PropertyEnumerator pe = p.Enum;
                    var row = new Rectangle(0, (i - _top) * h, w, h);
                    if (p.Value == null)
                    {
                        int x = (p.Depth + 1) * column;
                        if (p is SubCategory)
                            DrawManager.DrawSubCategoryLabelBackground(g, x, row, pe);
                        else
                            DrawManager.DrawCategoryLabelBackground(g, row, pe);
                        if (p.Children.Count > 0)
                            DrawManager.DrawPlusMinusSign(g, _grid, row, pe);
                        x = DrawImage(g, ImageList, p.ImageIndex, new Rectangle(x, row.Y, w - x, h), Size.Empty);
                        var label = new Rectangle(x, row.Y, w - x, h);
                        if (p is SubCategory)
                            DrawManager.DrawSubCategoryLabelText(g, row, label, ForeColor, pe);
                        else
                            DrawManager.DrawCategoryLabelText(g, row, label, ForeColor, pe);
                    }
                    else
                    {
                        int indent = p.Depth * column;
                        DrawManager.DrawLeftColumnBackground(g, new Rectangle(0, row.Y, indent, h), pe);
                        DotnetDrawManager.Fill(g, p.Selected ? SelectedBackColor : GridBackColor, new Rectangle(indent, row.Y, split - indent, h));
                        int x = DrawImage(g, ImageList, p.ImageIndex, new Rectangle(indent + 2, row.Y, split - indent, h), Size.Empty);
                        TextRenderer.DrawText(g, p.DisplayName, Font, new Rectangle(x, row.Y, split - x, h), p.Enabled ? ForeColor : SystemColors.GrayText, DotnetDrawManager.LabelFlags);
                        var cell = new Rectangle(split, row.Y, w - split, h);
                        DrawManager.DrawPropertyValueBackground(g, cell, pe, PropertyValue.DrawValueIn.Grid);
                        int index = p.Value.Choices == null ? -1 : IndexOfChoice(p.Value, 0);
                        x = DrawImage(g, p.Value.ImageList, index, new Rectangle(split + 3, row.Y, w - split, h), p.Value.ImageSize);
                        Color color = !p.Enabled ? SystemColors.GrayText : p.Value.ReadOnly ? ReadOnlyForeColor : ForeColor;
                        TextRenderer.DrawText(g, p.Value.DisplayString, Font, new Rectangle(x, row.Y, w - x, h), color, DotnetDrawManager.LabelFlags);
                        g.DrawLine(pen, split, row.Y, split, row.Bottom);
                    }
                    g.DrawLine(pen, 0, row.Bottom - 1, w, row.Bottom - 1);
                }
        }

        // Draws the image, if any, at the left of rect and returns where the text starts.
        private static int DrawImage(Graphics g, ImageList images, int index, Rectangle rect, Size size)
        {
            if (images == null || index < 0 || index >= images.Images.Count)
                return rect.X;
            if (size.IsEmpty)
                size = images.ImageSize;
            g.DrawImage(images.Images[index], rect.X, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
            return rect.X + size.Width + 3;
        }

        private void PaintComments(Graphics g)
        {
            Rectangle r = _comments.ClientRectangle;
            DrawManager.DrawCommentsGap(g, new Rectangle(0, 0, r.Width, 3));
            var box = new Rectangle(0, 3, r.Width, r.Height - 3);
            DrawManager.DrawCommentsBackground(g, box);
            if (SelectedProperty == null)
                return;
            box.Inflate(-4, -3);
            using (var bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(g, SelectedProperty.DisplayName, bold, box, CommentsForeColor, TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            box = new Rectangle(box.X, box.Y + Font.Height + 3, box.Width, box.Height - Font.Height - 3);
            TextRenderer.DrawText(g, SelectedProperty.Comment, Font, box, CommentsForeColor, TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);
        }

        private sealed class Surface : Control
        {
            internal Surface()
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                         | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            }

            protected override bool IsInputKey(Keys keyData)
            {
                Keys key = keyData & Keys.KeyCode;
                return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
            }
        }
    }
}
