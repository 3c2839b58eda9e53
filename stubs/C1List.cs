// Stand-in for the ComponentOne C1List product (C1.Win.C1List), which is not available here. It
// holds only the members this project calls. C1Combo is the WinForms ComboBox, so typing, list
// selection and data binding are the framework's own; the columns mirror the bound list's fields.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public enum ComboStyleEnum
    {
        DropdownCombo = (int)ComboBoxStyle.DropDown
    }

    public enum LineStyleEnum
    {
        None
    }

    public enum DataModeEnum
    {
        Normal,
        AddItem
    }

    public delegate void CloseEventHandler(object sender, EventArgs e);

    public class GridLines
    {
        public LineStyleEnum Style { get; set; }
    }

    /// <summary>
    /// A field of the bound list. Value reads it from the combo's current row.
    /// </summary>
    public class C1DataColumn
    {
        private readonly C1Combo owner;

        internal C1DataColumn(C1Combo owner, string dataField)
        {
            this.owner = owner;
            DataField = dataField;
        }

        public string DataField { get; private set; }

        public object Value
        {
            get { return owner.SelectedIndex < 0 ? null : FieldOf(owner.Items[owner.SelectedIndex], DataField); }
        }

        internal static object FieldOf(object item, string field)
        {
            PropertyDescriptor p = TypeDescriptor.GetProperties(item).Find(field, true);
            return p == null ? null : p.GetValue(item);
        }
    }

    public class C1DataColumnCollection
    {
        private readonly C1Combo owner;

        internal C1DataColumnCollection(C1Combo owner)
        {
            this.owner = owner;
        }

        public C1DataColumn this[string name]
        {
            get { return owner.Splits[0].DisplayColumns[name].DataColumn; }
        }
    }

    public class C1DisplayColumn
    {
        private readonly C1Combo owner;

        internal C1DisplayColumn(C1Combo owner, string name)
        {
            this.owner = owner;
            DataColumn = new C1DataColumn(owner, name);
            ColumnDivider = new GridLines();
            Visible = true;
        }

        public string Name
        {
            get { return DataColumn.DataField; }
        }

        public C1DataColumn DataColumn { get; private set; }
        public GridLines ColumnDivider { get; private set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }

        /// <summary>
        /// Width of the widest text in the column (and of its caption when headers show), in the
        /// combo's font.
        /// </summary>
        public void AutoSize()
        {
            int width = owner.ColumnHeaders ? TextRenderer.MeasureText(Name, owner.Font).Width : 0;
            foreach (object item in owner.Items)
            {
                string text = Convert.ToString(C1DataColumn.FieldOf(item, Name));
                width = Math.Max(width, TextRenderer.MeasureText(text, owner.Font).Width);
            }
            Width = width;
        }
    }

    /// <summary>
    /// The columns of the bound list, in its order. A column keeps its settings while the list
    /// still has a field of that name.
    /// </summary>
    public class C1DisplayColumnCollection
    {
        private readonly C1Combo owner;
        private readonly List<C1DisplayColumn> list = new List<C1DisplayColumn>();

        internal C1DisplayColumnCollection(C1Combo owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return Sync().Count; }
        }

        public C1DisplayColumn this[int index]
        {
            get { return Sync()[index]; }
        }

        public C1DisplayColumn this[string name]
        {
            get
            {
                C1DisplayColumn column = Sync().Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
                if (column == null)
                {
                    throw new ArgumentException("No column named '" + name + "'.", "name");
                }
                return column;
            }
        }

        private List<C1DisplayColumn> Sync()
        {
            List<C1DisplayColumn> fields = new List<C1DisplayColumn>();
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(owner.DataSource))
            {
                fields.Add(list.Find(c => c.Name == p.Name) ?? new C1DisplayColumn(owner, p.Name));
            }
            list.Clear();
            list.AddRange(fields);
            return list;
        }
    }

    public class Split
    {
        internal Split(C1Combo owner)
        {
            DisplayColumns = new C1DisplayColumnCollection(owner);
        }

        public C1DisplayColumnCollection DisplayColumns { get; private set; }
    }

    public class SplitCollection
    {
        private readonly List<Split> list = new List<Split>();

        internal SplitCollection(C1Combo owner)
        {
            list.Add(new Split(owner));
        }

        public Split this[int index]
        {
            get { return list[index]; }
        }
    }

    /// <summary>
    /// Drop-down list combo. Row and Bookmark are the selected index. In AddItem mode the rows
    /// added are the combo's own table, one column per separated part. With AutoCompletion a typed
    /// character completes the text to the first row starting with it; F4 opens and closes the list.
    /// </summary>
    public class C1Combo : ComboBox, ISupportInitialize
    {
        private DataTable addedItems;
        private BindingContext ownContext;
        private bool openCancelled;
        private bool typing;

        public C1Combo()
        {
            Splits = new SplitCollection(this);
            Columns = new C1DataColumnCollection(this);
            RowDivider = new GridLines();
            Images = new List<Image>();
            AddItemSeparator = ';';
        }

        public event CancelEventHandler BeforeOpen;
        public event CloseEventHandler Close;

        public SplitCollection Splits { get; private set; }
        public C1DataColumnCollection Columns { get; private set; }
        public GridLines RowDivider { get; private set; }
        public List<Image> Images { get; private set; }
        public string PropBag { get; set; }
        public DataModeEnum DataMode { get; set; }
        public char AddItemSeparator { get; set; }
        public bool AutoCompletion { get; set; }
        public bool AutoDropDown { get; set; }
        public bool AutoSelect { get; set; }
        public bool LimitToList { get; set; }
        public bool SuperBack { get; set; }
        public bool ColumnHeaders { get; set; }
        public bool ExtendRightColumn { get; set; }
        public string Caption { get; set; }
        public int CaptionHeight { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public int ContentHeight { get; set; }
        public int EditorHeight { get; set; }
        public long MatchEntryTimeout { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public Font EditorFont { get; set; }
        public Color EditorBackColor { get; set; }
        public Color EditorForeColor { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public Color RowSubDividerColor { get; set; }
        public Cursor MouseCursor { get; set; }

        public ComboStyleEnum ComboStyle
        {
            get { return (ComboStyleEnum)DropDownStyle; }
            set { DropDownStyle = (ComboBoxStyle)value; }
        }

        public int Row
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public int Bookmark
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public int ListCount
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// The form's binding context, or the combo's own while it has no parent, so a bound list
        /// fills before the combo is placed.
        /// </summary>
        public override BindingContext BindingContext
        {
            get { return base.BindingContext ?? (ownContext = ownContext ?? new BindingContext()); }
            set { base.BindingContext = value; }
        }

        public void ClearItems()
        {
            DataSource = null;
            DisplayMember = "";
            ValueMember = "";
            addedItems = new DataTable();
        }

        public void AddItem(string item)
        {
            if (addedItems == null || DataSource != addedItems)
            {
                ClearItems();
            }
            string[] parts = item.Split(AddItemSeparator);
            while (addedItems.Columns.Count < parts.Length)
            {
                addedItems.Columns.Add("Column" + addedItems.Columns.Count);
            }
            addedItems.Rows.Add(parts);
            if (DataSource != addedItems)
            {
                DataSource = addedItems;
                DisplayMember = ValueMember = addedItems.Columns[0].ColumnName;
            }
        }

        public void OpenCombo()
        {
            DroppedDown = true;
        }

        /// <summary>
        /// Raises BeforeOpen; a cancelled open is closed again without raising Close.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            CancelEventArgs open = new CancelEventArgs();
            if (BeforeOpen != null)
            {
                BeforeOpen(this, open);
            }
            openCancelled = open.Cancel;
            if (openCancelled)
            {
                BeginInvoke(new MethodInvoker(delegate { DroppedDown = false; }));
            }
            else
            {
                base.OnDropDown(e);
            }
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            if (!openCancelled)
            {
                base.OnDropDownClosed(e);
                if (Close != null)
                {
                    Close(this, e);
                }
            }
            openCancelled = false;
        }

        /// <summary>
        /// No selection stays no selection: a bound list under Mono moves its position with the
        /// selection and, as the position cannot be -1, puts row 0 back (e.g. for a SelectedValue no
        /// row holds).
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            int index = SelectedIndex;
            base.OnSelectedIndexChanged(e);
            if (index == -1 && SelectedIndex != -1)
            {
                SelectedIndex = -1;
            }
        }

        /// <summary>
        /// F4 (after the KeyDown subscribers) opens a closed list and closes an open one.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyData == Keys.F4)
            {
                DroppedDown = !DroppedDown;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The text change that follows a typed character, before the key's release, is the typing.
        /// Return is handled here so that Mono's text box does not drop the chosen row.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            typing = AutoCompletion && !char.IsControl(e.KeyChar);
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            typing = false;
            base.OnKeyUp(e);
        }

        /// <summary>
        /// A typed character that lands at the end of the text completes it to the first row that
        /// starts with the text, selects that row and leaves the completed tail selected.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            int typed = SelectionStart;
            int index = typing && typed == Text.Length ? FindString(Text) : -1;
            typing = false;
            if (index >= 0)
            {
                SelectedIndex = index;
                Text = GetItemText(Items[index]);
                Select(typed, Text.Length - typed);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
