// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid), which is not available here.
// It holds only the members this project calls; the grid is a plain Control that keeps its
// rows and columns in lists and draws the cell text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum AllowSortingEnum { None }
    public enum AllowMergingEnum { Nodes }
    public enum SelectionModeEnum { Cell }
    public enum KeyActionEnum { MoveAcrossOut }
    public enum TreeStyleFlags { Complete }
    public enum BorderStyleEnum { None, Flat }
    public enum TextAlignEnum { LeftTop, RightTop }

    /// <summary>RowsUniform makes a row drag set the height of every row.</summary>
    public enum AllowResizingEnum { Both, RowsUniform }

    /// <summary>Subtotal0 to Subtotal5 are the styles of node rows of levels 0 to 5.</summary>
    public enum CellStyleEnum { Subtotal0, Subtotal1, Subtotal2, Subtotal3, Subtotal4, Subtotal5, FilterEditor }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col)
        {
            Row = row;
            Col = col;
        }
        public int Row { get; private set; }
        public int Col { get; private set; }
    }

    public class OwnerDrawCellEventArgs : EventArgs
    {
        public int Row { get; set; }
        public int Col { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Style and Color are only stored and never drawn, unlike C1FlexGrid, which draws the cell
    /// borders a style sets.
    /// </summary>
    public class CellBorder
    {
        public BorderStyleEnum Style { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>A colour left Color.Empty takes the colour of the style below it.</summary>
    public class CellStyle
    {
        private readonly CellBorder _border = new CellBorder();
        public CellBorder Border { get { return _border; } }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public StringTrimming Trimming { get; set; }
        public bool WordWrap { get; set; }
    }

    public class CellStyleCollection
    {
        private readonly Dictionary<CellStyleEnum, CellStyle> _styles = new Dictionary<CellStyleEnum, CellStyle>();
        private readonly CellStyle _normal = new CellStyle(), _emptyArea = new CellStyle();
        public CellStyle Normal { get { return _normal; } }
        public CellStyle EmptyArea { get { return _emptyArea; } }
        public CellStyle this[CellStyleEnum e]
        {
            get
            {
                CellStyle s;
                if (!_styles.TryGetValue(e, out s))
                {
                    _styles[e] = s = new CellStyle();
                }
                return s;
            }
        }
    }

    public class Column
    {
        private readonly C1FlexGrid _grid;
        private int _width = -1;
        private readonly CellStyle _style = new CellStyle(), _styleFixed = new CellStyle();
        internal Column(C1FlexGrid grid)
        {
            _grid = grid;
            Visible = true;
        }
        public string Name { get; set; }
        /// <summary>The text of the first fixed row.</summary>
        public string Caption { get; set; }
        public Type DataType { get; set; }
        public string Format { get; set; }
        public TextAlignEnum TextAlign { get; set; }
        public TextAlignEnum TextAlignFixed { get; set; }
        public bool Visible { get; set; }
        public object UserData { get; set; }
        public CellStyle Style { get { return _style; } }
        public CellStyle StyleFixedDisplay { get { return _styleFixed; } }
        public int SafeIndex { get { return _grid.Cols.IndexOf(this); } }
        /// <summary>A negative width means not set; the column then draws 75 pixels wide.</summary>
        public int WidthDisplay
        {
            get { return _width < 0 ? 75 : _width; }
            set { _width = value; _grid.Invalidate(); }
        }
    }

    public class ColumnCollection
    {
        private readonly C1FlexGrid _grid;
        private readonly List<Column> _list = new List<Column>();
        private int _fixed;
        internal ColumnCollection(C1FlexGrid grid)
        {
            _grid = grid;
        }
        public int Count
        {
            get { return _list.Count; }
            set
            {
                while (_list.Count < value)
                {
                    _list.Add(new Column(_grid));
                }
                if (_list.Count > value)
                {
                    _list.RemoveRange(value, _list.Count - value);
                }
                _grid.Invalidate();
            }
        }
        public int Fixed
        {
            get { return _fixed; }
            set { _fixed = value; if (Count < value) Count = value; }
        }
        public Column this[int index] { get { return _list[index]; } }
        /// <summary>The column of that Name (ignoring case), or null.</summary>
        public Column this[string name]
        {
            get { return _list.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
        public bool Contains(string name)
        {
            return this[name] != null;
        }
        public void RemoveRange(int index, int count)
        {
            _list.RemoveRange(index, count);
            _grid.Invalidate();
        }
        internal int IndexOf(Column c)
        {
            return _list.IndexOf(c);
        }
        internal Column Add(string name, Type type)
        {
            Count++;
            Column c = _list[Count - 1];
            c.Name = c.Caption = name;
            c.DataType = type;
            return c;
        }
    }

    public class Row
    {
        private readonly C1FlexGrid _grid;
        private readonly Dictionary<Column, object> _values = new Dictionary<Column, object>();
        internal int Level, Height = -1;
        internal bool Collapsed;
        internal Row(C1FlexGrid grid)
        {
            _grid = grid;
        }
        internal C1FlexGrid Grid { get { return _grid; } }
        public int Index { get { return _grid.Rows.IndexOf(this); } }
        public object UserData { get; set; }
        public bool IsNode { get; set; }
        /// <summary>The row's node, or null when the row is not a node.</summary>
        public Node Node { get { return IsNode ? new Node(this) : null; } }
        public object this[int col]
        {
            get { return this[_grid.Cols[col]]; }
            set { this[_grid.Cols[col]] = value; }
        }
        public object this[string colName]
        {
            get { return this[Find(colName)]; }
            set { this[Find(colName)] = value; }
        }
        private object this[Column c]
        {
            get { object v; return _values.TryGetValue(c, out v) ? v : null; }
            set { _values[c] = value; _grid.Invalidate(); }
        }
        private Column Find(string colName)
        {
            Column c = _grid.Cols[colName];
            if (c == null)
            {
                throw new ArgumentException("No column named " + colName);
            }
            return c;
        }
        /// <summary>
        /// The colours the row is drawn with: a node row of level 0 to 5 takes its Subtotal style,
        /// then Styles.Normal, then SystemColors.WindowText on SystemColors.Window.
        /// </summary>
        public CellStyle StyleDisplay
        {
            get
            {
                CellStyle normal = _grid.Styles.Normal;
                CellStyle node = IsNode && Level >= 0 && Level <= 5 ? _grid.Styles[(CellStyleEnum)Level] : normal;
                CellStyle s = new CellStyle();
                s.ForeColor = !node.ForeColor.IsEmpty ? node.ForeColor : !normal.ForeColor.IsEmpty ? normal.ForeColor : SystemColors.WindowText;
                s.BackColor = !node.BackColor.IsEmpty ? node.BackColor : !normal.BackColor.IsEmpty ? normal.BackColor : SystemColors.Window;
                return s;
            }
        }
    }

    /// <summary>
    /// The tree view of a node row. The rows below a node, up to the next node of the same or a
    /// lower level, belong to it and are hidden while it is collapsed; its children are the
    /// nodes among them that are not under another of them.
    /// </summary>
    public class Node
    {
        private readonly Row _row;
        internal Node(Row row)
        {
            _row = row;
        }
        public Row Row { get { return _row; } }
        public int Level
        {
            get { return _row.Level; }
            set { _row.Level = value; _row.Grid.Invalidate(); }
        }
        public bool Collapsed
        {
            get { return _row.Collapsed; }
            set { _row.Collapsed = value; _row.Grid.Invalidate(); }
        }
        public int Children { get { return ChildNodes().Count; } }
        public Node FirstChild
        {
            get { List<Node> list = ChildNodes(); return list.Count > 0 ? list[0] : null; }
        }
        private List<Node> ChildNodes()
        {
            List<Node> list = new List<Node>();
            RowCollection rows = _row.Grid.Rows;
            int min = int.MaxValue;
            for (int i = _row.Index + 1; i < rows.Count; i++)
            {
                Row r = rows[i];
                if (!r.IsNode)
                {
                    continue;
                }
                if (r.Level <= Level)
                {
                    break;
                }
                if (r.Level <= min)
                {
                    list.Add(r.Node);
                    min = r.Level;
                }
            }
            return list;
        }
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly C1FlexGrid _grid;
        private readonly List<Row> _list = new List<Row>();
        private int _fixed;
        internal RowCollection(C1FlexGrid grid)
        {
            _grid = grid;
            DefaultSize = 20;
        }
        public int Count
        {
            get { return _list.Count; }
            set
            {
                while (_list.Count < value)
                {
                    _list.Add(new Row(_grid));
                }
                if (_list.Count > value)
                {
                    _list.RemoveRange(value, _list.Count - value);
                }
                if (_grid.Row >= value)
                {
                    _grid.Row = value > _fixed ? value - 1 : -1;
                }
                _grid.Invalidate();
            }
        }
        public int Fixed
        {
            get { return _fixed; }
            set { _fixed = value; if (Count < value) Count = value; }
        }
        /// <summary>The height of rows that were not resized on their own.</summary>
        public int DefaultSize { get; set; }
        public Row this[int index] { get { return _list[index]; } }
        internal int IndexOf(Row r)
        {
            return _list.IndexOf(r);
        }
        public IEnumerator<Row> GetEnumerator()
        {
            return _list.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GridTree
    {
        private readonly C1FlexGrid _grid;
        internal GridTree(C1FlexGrid grid)
        {
            _grid = grid;
        }
        /// <summary>
        /// Style and Column are only stored; no outline lines or expand buttons are drawn, unlike
        /// C1FlexGrid, which draws them in the tree column.
        /// </summary>
        public TreeStyleFlags Style { get; set; }
        public int Column { get; set; }
        /// <summary>Expands the nodes above that level and collapses the others.</summary>
        public void Show(int level)
        {
            foreach (Row r in _grid.Rows)
            {
                r.Collapsed = r.IsNode && r.Level >= level;
            }
            _grid.Invalidate();
        }
    }

    /// <summary>
    /// The grid: Rows and Cols (row 0 and column 0 fixed), filled from a bound list or set cell
    /// by cell, drawn as plain cell text. A mouse press selects the row under it; dragging a
    /// column edge in the fixed rows (with AllowResizing Both) or a row edge in the fixed columns
    /// resizes it, and AfterResizeRow follows a row drag.
    /// </summary>
    public class C1FlexGrid : Control, ISupportInitialize
    {
        private readonly ColumnCollection _cols;
        private readonly RowCollection _rows;
        private readonly CellStyleCollection _styles = new CellStyleCollection();
        private readonly GridTree _tree;
        private object _dataSource;
        private int _row = -1, _topRow, _updating, _dragRow = -1, _dragCol = -1, _dragFrom, _dragSize;

        public event RowColEventHandler BeforeResizeColumn;
        public event RowColEventHandler BeforeResizeRow;
        public event RowColEventHandler AfterResizeRow;

        public C1FlexGrid()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            _cols = new ColumnCollection(this);
            _rows = new RowCollection(this);
            _tree = new GridTree(this);
            _cols.Fixed = 1;
            _rows.Fixed = 1;
        }

        public ColumnCollection Cols { get { return _cols; } }
        public RowCollection Rows { get { return _rows; } }
        public CellStyleCollection Styles { get { return _styles; } }
        public GridTree Tree { get { return _tree; } }
        /// <summary>
        /// AllowEditing, AllowSorting, AllowMerging, SelectionMode, KeyActionTab, ExtendLastCol,
        /// ShowCursor, ColumnInfo and StyleInfo are only stored and never read. Unlike C1FlexGrid,
        /// this grid has no cell editor, no merging of node cells, no stretched last column and no
        /// cursor glyph, and it does not apply the layout strings.
        /// </summary>
        public bool AllowEditing { get; set; }
        public AllowSortingEnum AllowSorting { get; set; }
        public AllowMergingEnum AllowMerging { get; set; }
        public AllowResizingEnum AllowResizing { get; set; }
        public SelectionModeEnum SelectionMode { get; set; }
        public KeyActionEnum KeyActionTab { get; set; }
        public bool ExtendLastCol { get; set; }
        public bool ShowCursor { get; set; }
        public string ColumnInfo { get; set; }
        public string StyleInfo { get; set; }

        /// <summary>The current row, -1 when there is none.</summary>
        public int Row
        {
            get { return _row; }
            set { _row = value; Invalidate(); }
        }

        /// <summary>The first scrollable row drawn below the fixed rows.</summary>
        public int TopRow
        {
            get { return _topRow; }
            set { _topRow = value; Invalidate(); }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { SetDataBinding(value, "", false); }
        }

        /// <summary>
        /// Fills one row per item of the list (a DataView, DataTable or DataSet with member),
        /// writing each field into the column of the same Name. Unless holdColumns keeps them, the
        /// columns are first made anew, one for every field; held columns are made only when just
        /// the fixed ones exist.
        /// </summary>
        public void SetDataBinding(object dataSource, string dataMember, bool holdColumns)
        {
            // The values are copied into the rows once. Later changes to the list do not show, and
            // nothing is written back, unlike C1FlexGrid's bound mode, which reads through to the
            // data source.
            _dataSource = dataSource;
            IList list = dataSource == null ? null : ListBindingHelper.GetList(dataSource, dataMember) as IList;
            BeginUpdate();
            Rows.Count = Rows.Fixed;
            if (list != null)
            {
                PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(list);
                if (!holdColumns)
                {
                    Cols.Count = Cols.Fixed;
                }
                if (Cols.Count == Cols.Fixed)
                {
                    foreach (PropertyDescriptor p in props)
                    {
                        Cols.Add(p.Name, p.PropertyType);
                    }
                }
                Rows.Count = Rows.Fixed + list.Count;
                for (int c = Cols.Fixed; c < Cols.Count; c++)
                {
                    PropertyDescriptor p = Cols[c].Name == null ? null : props.Find(Cols[c].Name, true);
                    for (int i = 0; p != null && i < list.Count; i++)
                    {
                        Rows[Rows.Fixed + i][c] = p.GetValue(list[i]);
                    }
                }
            }
            Row = Rows.Count > Rows.Fixed ? Rows.Fixed : -1;
            EndUpdate();
        }

        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            _updating = Math.Max(0, _updating - 1);
            Invalidate();
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        public void AutoSizeCols()
        {
            for (int c = 0; c < Cols.Count; c++)
            {
                AutoSizeCol(c);
            }
        }

        /// <summary>Sets the column width to its widest text (caption included).</summary>
        public void AutoSizeCol(int col)
        {
            int w = 0;
            for (int r = 0; r < Rows.Count; r++)
            {
                w = Math.Max(w, TextRenderer.MeasureText(CellText(r, col), Font).Width);
            }
            Cols[col].WidthDisplay = w + 4;
        }

        /// <summary>
        /// Draws the cells of rows row1..row2 and columns col1..col2 that are shown (visible
        /// columns, rows not inside a collapsed node), under the fixed rows.
        /// </summary>
        public Image CreateImage(int row1, int col1, int row2, int col2)
        {
            List<int> rows = ShownRows(row1, row2, row1 >= Rows.Fixed), cols = ShownCols(col1, col2);
            int w = 0, h = 0;
            cols.ForEach(c => w += Cols[c].WidthDisplay);
            rows.ForEach(r => h += RowHeight(r));
            Bitmap bmp = new Bitmap(Math.Max(w, 1), Math.Max(h, 1));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                DrawCells(g, rows, cols);
            }
            return bmp;
        }

        /// <summary>
        /// No scroll bars or grid lines are drawn, and fixed cells always take
        /// SystemColors.Control. The colours of Column.Style and the fixed styles are ignored,
        /// while C1FlexGrid draws all of them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_updating > 0)
            {
                return;
            }
            if (!Styles.EmptyArea.BackColor.IsEmpty)
            {
                using (Brush b = new SolidBrush(Styles.EmptyArea.BackColor))
                {
                    e.Graphics.FillRectangle(b, ClientRectangle);
                }
            }
            DrawCells(e.Graphics, ScreenRows(), ShownCols(0, Cols.Count - 1));
        }

        /// <summary>
        /// There is no keyboard handling, so arrow keys and Tab do not move the cursor, unlike
        /// C1FlexGrid.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int y = 0, x = 0, fixedWidth = 0;
            List<int> cols = ShownCols(0, Cols.Count - 1);
            cols.FindAll(c => c < Cols.Fixed).ForEach(c => fixedWidth += Cols[c].WidthDisplay);
            foreach (int r in ScreenRows())
            {
                int h = RowHeight(r);
                if (r < Rows.Fixed)
                {
                    x = 0;
                    foreach (int c in cols)
                    {
                        x += Cols[c].WidthDisplay;
                        if (e.Y < y + h && Math.Abs(e.X - x) <= 2 && AllowResizing == AllowResizingEnum.Both)
                        {
                            StartDrag(-1, c, e.X, BeforeResizeColumn);
                            return;
                        }
                    }
                }
                else if (e.X < fixedWidth && Math.Abs(e.Y - (y + h)) <= 2)
                {
                    StartDrag(r, -1, e.Y, BeforeResizeRow);
                    return;
                }
                else if (e.Y >= y && e.Y < y + h)
                {
                    // A click sets only Row; this grid keeps no current column, while C1FlexGrid
                    // also sets Col.
                    Row = r;
                    return;
                }
                y += h;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragCol >= 0)
            {
                Cols[_dragCol].WidthDisplay = Math.Max(1, _dragSize + e.X - _dragFrom);
            }
            else if (_dragRow >= 0)
            {
                int h = Math.Max(1, _dragSize + e.Y - _dragFrom);
                if (AllowResizing == AllowResizingEnum.RowsUniform)
                {
                    foreach (Row r in Rows)
                    {
                        r.Height = -1;
                    }
                    Rows.DefaultSize = h;
                }
                else
                {
                    Rows[_dragRow].Height = h;
                }
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_dragRow >= 0 && AfterResizeRow != null)
            {
                AfterResizeRow(this, new RowColEventArgs(_dragRow, -1));
            }
            _dragRow = _dragCol = -1;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopRow = Math.Max(Rows.Fixed, Math.Min(Rows.Count - 1, Math.Max(TopRow, Rows.Fixed) - e.Delta / 40));
        }

        private void StartDrag(int row, int col, int from, RowColEventHandler before)
        {
            if (before != null)
            {
                before(this, new RowColEventArgs(row, col));
            }
            _dragRow = row;
            _dragCol = col;
            _dragFrom = from;
            _dragSize = col >= 0 ? Cols[col].WidthDisplay : RowHeight(row);
        }

        private int RowHeight(int r)
        {
            return Rows[r].Height >= 0 ? Rows[r].Height : Rows.DefaultSize;
        }

        private List<int> ScreenRows()
        {
            return ShownRows(Math.Max(TopRow, Rows.Fixed), Rows.Count - 1, true);
        }

        /// <summary>The rows from..to not inside a collapsed node, after the fixed rows if asked.</summary>
        private List<int> ShownRows(int from, int to, bool withFixed)
        {
            List<int> list = new List<int>();
            int collapsedLevel = int.MaxValue;
            for (int i = 0; i < Rows.Count; i++)
            {
                Row r = Rows[i];
                if (r.IsNode && r.Level <= collapsedLevel)
                {
                    collapsedLevel = r.Collapsed ? r.Level : int.MaxValue;
                }
                else if (collapsedLevel != int.MaxValue)
                {
                    continue;
                }
                if ((withFixed && i < Rows.Fixed) || (i >= from && i <= to))
                {
                    list.Add(i);
                }
            }
            return list;
        }

        private List<int> ShownCols(int from, int to)
        {
            List<int> list = new List<int>();
            for (int c = from; c <= to; c++)
            {
                if (Cols[c].Visible)
                {
                    list.Add(c);
                }
            }
            return list;
        }

        /// <summary>The caption in the first fixed row, otherwise the value in the column Format.</summary>
        private string CellText(int r, int c)
        {
            Column col = Cols[c];
            if (r == 0 && Rows.Fixed > 0)
            {
                return col.Caption ?? "";
            }
            object v = Rows[r][c];
            IFormattable f = v as IFormattable;
            return f != null && !string.IsNullOrEmpty(col.Format) ? f.ToString(col.Format, null) : Convert.ToString(v);
        }

        private void DrawCells(Graphics g, List<int> rows, List<int> cols)
        {
            int y = 0;
            foreach (int r in rows)
            {
                int h = RowHeight(r), x = 0;
                CellStyle rowStyle = Rows[r].StyleDisplay;
                foreach (int c in cols)
                {
                    Column col = Cols[c];
                    Rectangle rc = new Rectangle(x, y, col.WidthDisplay, h);
                    bool isFixed = r < Rows.Fixed || c < Cols.Fixed;
                    using (Brush back = new SolidBrush(isFixed ? SystemColors.Control : rowStyle.BackColor))
                    using (Brush fore = new SolidBrush(isFixed ? SystemColors.ControlText : rowStyle.ForeColor))
                    using (StringFormat sf = new StringFormat())
                    {
                        TextAlignEnum align = r < Rows.Fixed ? col.TextAlignFixed : col.TextAlign;
                        sf.Alignment = align == TextAlignEnum.RightTop ? StringAlignment.Far : StringAlignment.Near;
                        sf.Trimming = col.Style.Trimming != StringTrimming.None ? col.Style.Trimming : Styles.Normal.Trimming;
                        if (!(r < Rows.Fixed ? col.StyleFixedDisplay.WordWrap : col.Style.WordWrap))
                        {
                            sf.FormatFlags = StringFormatFlags.NoWrap;
                        }
                        g.FillRectangle(back, rc);
                        g.DrawString(CellText(r, c), Font, fore, Rectangle.Inflate(rc, -2, 0), sf);
                    }
                    x += col.WidthDisplay;
                }
                y += h;
            }
        }
    }
}
