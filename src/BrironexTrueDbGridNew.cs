/*
 * Extends the C1 TrueDBGrid with a keyboard model that switches between row browsing and cell
 * editing, soft deletion through a ModeForm column, drop-downs that refill as the user types, a
 * prefix and contains filter over the filter bar, and a context menu whose actions are passed to
 * the owning form. DataSourceChanged caches the bound table in dtGrid, and most handlers index
 * that table by the grid's Row, so they compare Row with dtGrid.Rows.Count before reading a row.
 * The grid events wired in InitializeComponent run their own checks first and then raise this
 * class's events, such as BeforeColumnUpdate, RowColumnChange and BeforeColumnEdit, so subscribers
 * can add behaviour or veto it. SelectionMode holds the current browsing or editing state, and
 * ProcessCmdKey, BeforeColEdit and ButtonClick all read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace ZenroLor
{
    /// <summary>
    /// Most public fields below are switches read at the moment a menu opens, a key is pressed, a
    /// cell is edited or a row is drawn, so the owner can change them at any time after
    /// construction.
    /// </summary>
    public class BrironexTrueDbGridNew : C1.Win.C1TrueDBGrid.C1TrueDBGrid
    {
        /// <summary>
        /// Chooses the keyboard model. With DOS, ProcessCmdKey takes over Enter, Escape, the arrows
        /// and the paging keys. With Windows, those keys go to the base grid.
        /// </summary>
        public enum EnterKeyEnum
        {
            DOS = 1, Windows = 2
        }

        public delegate bool MyEventHandlerOnDeleteCheck(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e);

        /// <summary>
        /// Raised from BrironexTrueDbGrid_BeforeDelete. The args are null when the delete comes
        /// from the context menu or from Ctrl+minus. A false result skips setting ModeForm to 2,
        /// but OverrideDelete still cancels the grid's own delete.
        /// </summary>
        public event MyEventHandlerOnDeleteCheck DeleteCheck;

        public delegate void MyEventHandlerOnRowColChange(object sender, RowColChangeEventArgs e);

        /// <summary>
        /// Raised after a row or column move only when LastRow is not -1 and dtGrid has a row at
        /// the current Row, so it does not fire on the add-new row.
        /// </summary>
        public event MyEventHandlerOnRowColChange RowColumnChange;

        public delegate void MyEventHandlerOnBeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e);

        /// <summary>
        /// Raised only in cell-select mode, outside the filter bar, and only when the ModeForm,
        /// CauseOfVirtual and missing-product checks did not already cancel the edit.
        /// </summary>
        public event MyEventHandlerOnBeforeColEdit BeforeColumnEdit;

        public delegate void MyEventHandlerOnAddNew(object sender, EventArgs e);

        /// <summary>
        /// Raised from the grid's OnAddNew when BeforeAddNew did not cancel. Before it fires, a
        /// blank row has been appended to dtGrid if the table had none at Row.
        /// </summary>
        public event MyEventHandlerOnAddNew OnAddNewRow;

        public delegate void MyEventHandlerBeforeAddNew(object sender, System.ComponentModel.CancelEventArgs e);

        /// <summary>
        /// Setting Cancel stops the new row. The grid then calls RefreshRow and neither appends to
        /// dtGrid nor raises OnAddNewRow.
        /// </summary>
        public event MyEventHandlerBeforeAddNew BeforeAddNew;

        public delegate void MyEventHandlerBeforeFillDropDown();

        /// <summary>
        /// Raised just before a column's drop-down is filled, from F4, a button click, typing and
        /// SetDropDown, so a subscriber can prepare the drop-down first.
        /// </summary>
        public event MyEventHandlerBeforeFillDropDown BeforeFillDropDown;

        public delegate void MyEventHandlerOnBeforeColUpdate(object sender, BeforeColUpdateEventArgs e);

        /// <summary>
        /// Raised last in BrironexTrueDbGrid_BeforeColUpdate, and only when no earlier check set
        /// Cancel. Subscribers may still cancel the update.
        /// </summary>
        public event MyEventHandlerOnBeforeColUpdate BeforeColumnUpdate;

        public delegate void MyEventHandlerOnAfterColUpdate(C1.Win.C1TrueDBGrid.ColEventArgs e);

        /// <summary>
        /// Raised from OnAfterColUpdate when dtGrid has a row at Row. The footer refresh follows
        /// it.
        /// </summary>
        public event MyEventHandlerOnAfterColUpdate AfterColumnUpdate;

        public delegate bool MyEventHandlerOnCheckRefrence();

        /// <summary>
        /// A true result blocks the change. It cancels an update of the RefField column, and it
        /// stops Ctrl+Z from restoring a ModeForm 2 row.
        /// </summary>
        public event MyEventHandlerOnCheckRefrence CheckRefrence;

        public delegate void MyEventHandlerAutoCompleteFilter(object sender, EventArgs e, string FilterText, int RecordCount);

        /// <summary>
        /// Receives the clause built by SetAutoCompleteFilter, where each part begins with " And ",
        /// and the record count to show. FilterChange checks for a handler before calling, but
        /// SetAutoCompleteFilter calls it directly from KeyDown, so a handler must be attached
        /// whenever IsAutoComplete is on.
        /// </summary>
        public event MyEventHandlerAutoCompleteFilter AutoCompleteFilter;

        public delegate void MyEventHandlerSetFooter();

        /// <summary>
        /// Raised after SetFooterText wherever totals can change: on entering the grid, after a
        /// data source change, after a column update, on leaving with an open edit, after a soft
        /// delete and after a Ctrl+Z restore.
        /// </summary>
        public event MyEventHandlerSetFooter SetFooter;

        public delegate void MyEventHandlerOnUndo();

        /// <summary>
        /// Raised after Ctrl+Z has copied PrevModeForm back into the row's ModeForm.
        /// </summary>
        public event MyEventHandlerOnUndo OnUndo;

        /// <summary>
        /// IsDeductFromTax, IsExtraFeature, IsChangeRate, IsPrintBarcode and IsUpdateBarcode are
        /// read in CTMSGrid_Opening to decide which context-menu items show.
        /// </summary>
        public bool IsDeductFromTax = true;
        public bool IsExtraFeature = false;
        public bool IsChangeRate = false;
        public bool IsPrintBarcode = false;
        public bool IsUpdateBarcode = true;
        /// <summary>
        /// SetBaseProperties reads IsFilter in the constructor to show the filter bar, and
        /// FilterChange reads it each time to decide whether rows are filtered locally.
        /// </summary>
        public bool IsFilter = true;
        /// <summary>
        /// With auto-complete on, Down or PageDown at the last row asks AutoCompleteFilter for
        /// Count more records. The Description column is also left out of the filter clause.
        /// </summary>
        public bool IsAutoComplete = false;
        /// <summary>
        /// Shows the Save Layout item. The Set, Export and Import layout items also need the access
        /// right that CTMSGrid_Opening checks.
        /// </summary>
        public bool IsSaveLayout = true;
        public bool AllowEditActive = true;
        public bool IsDelRowVisible = true;
        /// <summary>
        /// Product id and linked product id of the current row, captured in BeforeColUpdate before
        /// the new value is written. They are 0 when the cell is empty or not numeric.
        /// AfterColUpdate reads them to re-mark linked rows.
        /// </summary>
        public long pFKProdID = 0;
        public long pFKLinkedProdID = 0;
        /// <summary>
        /// Struck-out and underlined font shared by all ModeForm 2 rows. FetchRowStyle rebuilds it
        /// only when the cell font's name or size differs.
        /// </summary>
        Font fntModeForm;
        /// <summary>
        /// True when dtGrid has a ModeForm column. It is set on every data source change and gates
        /// soft delete, the struck-out style, Ctrl+Z and the linked-product handling.
        /// </summary>
        bool WithModeForm = false;
        /// <summary>
        /// When set, moving right out of an empty NameToDisplay cell on the same row sends the cell
        /// pointer back to NameToDisplay.
        /// </summary>
        public bool IsProductMendatory = false;
        /// <summary>
        /// Data field whose edits are checked through CheckRefrence in BeforeColUpdate.
        /// </summary>
        public string RefField = "";
        /// <summary>
        /// Row index painted with the InactiveCaption back colour. The default of -1, like any
        /// negative value, highlights no row.
        /// </summary>
        public int RowIndex = -1;
        /// <summary>
        /// When true, BeforeDelete cancels the grid's own delete after marking ModeForm, so rows
        /// stay in dtGrid and are only marked.
        /// </summary>
        public bool OverrideDelete = true;
        public bool IsFormView = false;
        /// <summary>
        /// Step size for auto-complete paging. The first request asks for 45 records, and each Down
        /// past the last row adds another 45: 45, 90, 135.
        /// </summary>
        int Count = 45;
        /// <summary>
        /// With 'A', typing refills a drop-down only while it is already open. With 'N', typing
        /// refills it even when the cell text is all digits. With other values, such as the default
        /// 'B', all-digit text does not refill it.
        /// </summary>
        public char ProdListOptOn = 'B';
        EnterKeyEnum varEnterKeyAction = EnterKeyEnum.Windows;
        /// <summary>
        /// Display column whose AllowFocus was switched on for one visit by arrow navigation or a
        /// mouse click. The next RowColChange switches it back off and resets this to -1.
        /// </summary>
        public int ColIndex = -1;
        /// <summary>
        /// Index of the last display column that is visible, focusable and not locked. It is
        /// recomputed on each data source change, and in DOS mode Enter on this column commits the
        /// row.
        /// </summary>
        public int RightCol = 0;
        /// <summary>
        /// Filter text length seen on the last local filter pass. Rows hidden before are shown
        /// again only when the new length is shorter, that is, after characters were deleted.
        /// </summary>
        int TotalFilteLen = 0;
        public string DataKeyField = "";
        /// <summary>
        /// Set by ClearFilter while it blanks the filter texts, so FilterChange does nothing for
        /// each of those changes.
        /// </summary>
        public bool SuspendFilter = false;
        /// <summary>
        /// Table behind DataSource. It is taken from a DataSet through DataMember, from a DataTable
        /// directly, or from a DataView's Table.
        /// </summary>
        public System.Data.DataTable dtGrid;
        /// <summary>
        /// Record count last sent through AutoCompleteFilter. KeyDown grows it by Count for the
        /// next page.
        /// </summary>
        private int RecordCount;
        private DataGridViewSelectionMode varSelectionMode;
        /// <summary>
        /// Decimal places derived from the system number format in SetBaseProperties: 3 for
        /// "0.000", 4 for "0.0000", otherwise 2.
        /// </summary>
        int QtyRoundOfFactor = 2;
        /// <summary>
        /// Context menu built in InitializeComponent. Its item visibility is reset in
        /// CTMSGrid_Opening each time it opens.
        /// </summary>
        public BrironexContextMenuStrip CTMSGrid;
        private System.ComponentModel.IContainer components = null;
        private ToolStripMenuItem mnuItemAdd;
        private ToolStripMenuItem mnuItemFind;
        private ToolStripMenuItem mnuItemPrintBarcode;
        private ToolStripMenuItem mnuItemUpdateBarcode;
        private ToolStripMenuItem mnuItemExportToExcel;
        public ToolStripMenuItem mnuItemImportFromExcel;
        private ToolStripMenuItem mnuItemExportToText;
        private ToolStripMenuItem mnuItemExportToClipboard;
        private ToolStripMenuItem mnuItemImportFromClipboard;
        private ToolStripMenuItem mnuItemDeductTaxFrmRate;
        private ToolStripMenuItem mnuItemDeductTaxFrmRateAllItm;
        private ToolStripMenuItem mnuItemSelectRow;
        private ToolStripSeparator toolStripSeparator1;
        public ToolStripMenuItem mnuItemSetGridLayout;
        public ToolStripMenuItem mnuItemSaveLayout;
        private ToolStripMenuItem mnuItemChangeRate;
        public ToolStripMenuItem mnuItemIsFormView;
        private ToolStripMenuItem mnuItemDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuItemDetailSearch;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuItemExportGridLayout;
        private ToolStripMenuItem mnuItemImportGridLayout;

        /// <summary>
        /// InitializeComponent builds the menu and wires the grid events first. SetBaseProperties
        /// then applies the behaviour settings on top, so its WrapCellPointer and similar values
        /// are the ones that hold.
        /// </summary>
        public BrironexTrueDbGridNew()
        {
            InitializeComponent();
            SetBaseProperties();
        }

        /// <summary>
        /// Places and names the grid and stores RefField before SetBaseProperties runs. Passing
        /// IsVisible false creates the grid hidden.
        /// </summary>
        public BrironexTrueDbGridNew(int x, int y, int width, int height, string Name, string RefField, int TabIndex, bool IsVisible)
        {
            InitializeComponent();
            SetProperties(x, y, width, height, Name, RefField, TabIndex, IsVisible);
            SetBaseProperties();
        }

        /// <summary>
        /// Same setup as the overload above, with Tag stored last.
        /// </summary>
        public BrironexTrueDbGridNew(int x, int y, int width, int height, string Name, string RefField, int TabIndex, bool IsVisible, object Tag)
        {
            InitializeComponent();
            SetProperties(x, y, width, height, Name, RefField, TabIndex, IsVisible);
            SetBaseProperties();
            this.Tag = Tag;
        }

        /// <summary>
        /// The RefField and Name parameters shadow the members, so the this. prefix is what makes
        /// the assignments reach the field and the property.
        /// </summary>
        private void SetProperties(int x, int y, int width, int height, string Name, string RefField, int TabIndex, bool IsVisible)
        {
            this.RefField = RefField;
            this.Name = Name;
            this.Visible = IsVisible;
            this.Location = new Point(x, y);
            this.Size = new Size(width, height);
            this.TabIndex = TabIndex;
        }

        /// <summary>
        /// Same as the overload above, and also stores Tag.
        /// </summary>
        private void SetProperties(int x, int y, int width, int height, string Name, string RefField, int TabIndex, bool IsVisible, object Tag)
        {
            this.RefField = RefField;
            this.Name = Name;
            this.Visible = IsVisible;
            this.Location = new Point(x, y);
            this.Size = new Size(width, height);
            this.TabIndex = TabIndex;
            this.Tag = Tag;
        }

        /// <summary>
        /// Because this runs inside the constructor, IsFilter still holds its initializer value
        /// true here, so the filter bar is switched on.
        /// </summary>
        private void SetBaseProperties()
        {
            this.TabAction = TabActionEnum.ColumnNavigation;
            this.WrapCellPointer = true;
            if (IsFilter == true)
            {
                // With AllowFilter false and FilterBar true, text typed in the filter bar does not
                // filter the source itself. It raises FilterChange, and
                // BrironexTrueDbGrid_FilterChange does the work.
                this.AllowFilter = false;
                this.FilterBar = true;
            }
            this.CellTips = CellTipEnum.Floating;
            this.CellTipsDelay = 200;
            this.FetchRowStyles = true;
            this.AllowSort = false;
            this.ExtendRightColumn = true;
            this.MarqueeStyle = MarqueeEnum.HighlightCell;
            this.ColumnFooters = true;
            this.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.BrironexTrueDbGridNew_FetchCellStyle);
            // Assigning through this class's SelectionMode property also sets MarqueeStyle to
            // HighlightCell, so the grid starts in cell-editing mode.
            this.SelectionMode = DataGridViewSelectionMode.CellSelect;

            // An exact string match on the system number format. A format not listed here keeps
            // the default of 2.
            if (SystemClass.General.objSystemDef.NumberFormat == "0.000")
            {
                this.QtyRoundOfFactor = 3;
            }
            else if (SystemClass.General.objSystemDef.NumberFormat == "0.0000")
            {
                this.QtyRoundOfFactor = 4;
            }
        }

        /// <summary>
        /// Setting DOS turns AllowArrows off so ProcessCmdKey can give the arrow keys their row and
        /// column meanings. Setting Windows turns it back on.
        /// </summary>
        public EnterKeyEnum EnterKeyAction
        {
            get { return varEnterKeyAction; }
            set
            {
                varEnterKeyAction = value;
                if (varEnterKeyAction == EnterKeyEnum.DOS)
                {
                    this.AllowArrows = false;
                }
                else
                {
                    this.AllowArrows = true;
                }
            }
        }

        /// <summary>
        /// Stores the mode and mirrors it into MarqueeStyle: HighlightCell for CellSelect and
        /// HighlightRow for FullRowSelect. Other modes leave MarqueeStyle as it was. This stored
        /// value, not the grid's own state, is what the key and edit handlers test.
        /// </summary>
        public DataGridViewSelectionMode SelectionMode
        {
            get { return varSelectionMode; }
            set
            {
                varSelectionMode = value;
                if (varSelectionMode == DataGridViewSelectionMode.CellSelect)
                {
                    this.MarqueeStyle = MarqueeEnum.HighlightCell;
                }
                else if (varSelectionMode == DataGridViewSelectionMode.FullRowSelect)
                {
                    this.MarqueeStyle = MarqueeEnum.HighlightRow;
                }
            }
        }

        /// <summary>
        /// Exceptions thrown while the base grid paints are discarded, so a drawing error does not
        /// reach the form.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);
            }
            catch { }
        }

        /// <summary>
        /// Applies the DOS keyboard model, and only when EnterKeyAction is DOS and the filter bar
        /// is not active; in other cases every key goes to the base grid. In FullRowSelect the grid
        /// acts as a row list: Up, Down and the paging keys move the bookmark, Enter starts editing
        /// the row, Escape leaves the control, and most other keys are swallowed. In CellSelect, Up
        /// and Down move between editable columns, and Escape returns to row mode and rolls back
        /// the row. Returning true marks a key as handled, so the base grid does not see it.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (FilterActive == false && EnterKeyAction == EnterKeyEnum.DOS)
            {
                if (keyData == Keys.Return)
                {
                    // Enter on a highlighted row starts editing. It switches to cell mode and puts
                    // the cell pointer on the split's leftmost visible column.
                    if (SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                    {
                        this.EditActive = true;
                        SelectionMode = DataGridViewSelectionMode.CellSelect;
                        this.Col = this.Splits[0].LeftCol;
                        return true;
                    }
                    else if (Row < RowCount && Col == RightCol && DataSource != null && Row < RowCount && ((DataRowView)this[Row]).Row.RowState != DataRowState.Added)
                    {
                        UpdateData();
                        dtGrid.AcceptChanges();
                        if (EditActive == true) EditActive = false;
                        SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        return true;
                    }
                    else
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                }
                else if (keyData == Keys.Escape && SelectionMode == DataGridViewSelectionMode.CellSelect && !this.EditActive)
                {
                    // When the current column has a button and a drop-down, Escape goes to the
                    // base grid while the list is open. The cast requires that drop-down to be a
                    // BrironexDropDown.
                    if (Splits[0].DisplayColumns[Col].Button == true && Splits[0].DisplayColumns[Col].DataColumn.DropDown != null)
                    {
                        BrironexDropDown dd = (BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown;
                        if (dd.DroppedDown == true)
                        {
                            return base.ProcessCmdKey(ref msg, keyData);
                        }
                        else
                        {
                            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                            if (DataSource != null)
                            {
                                // On the add-new row, where Row equals RowCount, changes are
                                // accepted table-wide and the pointer moves to the last data row.
                                // On an existing row that is not Added, RejectChanges restores the
                                // values it held at the last AcceptChanges.
                                if (Row == RowCount)
                                {
                                    dtGrid.AcceptChanges();
                                    MoveLast();
                                }
                                else
                                {
                                    if (((DataRowView)this[Row]).Row.RowState != DataRowState.Added)
                                    {
                                        ((DataRowView)this[Row]).Row.RejectChanges();
                                    }
                                }
                            }
                            return true;
                        }
                    }
                    else
                    {
                        // Same return to row mode and rollback for a column without a drop-down.
                        SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                        if (DataSource != null)
                        {
                            if (Row == RowCount)
                            {
                                dtGrid.AcceptChanges();
                                MoveLast();
                            }
                            else
                            {
                                if (((DataRowView)this[Row]).Row.RowState != DataRowState.Added)
                                {
                                    ((DataRowView)this[Row]).Row.RejectChanges();
                                }
                            }
                        }

                        return true;
                    }
                }
                else if (keyData == Keys.Escape && SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                {
                    // SelectNextControl moves forward through tab stops, into nested containers,
                    // without wrapping. When the grid is the last tab stop nothing takes focus,
                    // and the form is closed.
                    System.Windows.Forms.Form frm = this.FindForm();
                    if (frm != null)
                    {
                        bool isMoved = frm.SelectNextControl(this, true, true, true, false);
                        if (isMoved == false)
                        {
                            frm.Close();
                        }
                    }
                    return true;
                }
                else if (keyData == Keys.Right && SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                {
                    // Right in row mode scrolls the view one column to the right without leaving
                    // the row.
                    this.ScrollGrid(1, 0);
                    return true;
                }
                else if (keyData == Keys.Left && SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                {
                    // Left in row mode returns the cell pointer to the split's leftmost visible
                    // column.
                    this.Col = this.Splits[0].LeftCol;
                    return true;
                }
                else if (keyData == Keys.Next && SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                {
                    // PageDown and PageUp move five rows. For example, from bookmark 3 PageDown
                    // makes row 8 current and PageUp makes row 0 current.
                    this.Bookmark = this.Bookmark + 5;
                    this.Row = this.Bookmark;
                    return true;
                }
                else if (keyData == Keys.Prior && SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                {
                    this.Bookmark = this.Bookmark - 5;
                    this.Row = this.Bookmark;
                    return true;
                }
                else if (keyData == Keys.Up || keyData == Keys.Down)
                {
                    if (this.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                    {
                        if (keyData == Keys.Up)
                        {
                            // Up from the add-new row lands on the last data row. Up from row 0
                            // moves into the filter bar and starts editing it when the bar is
                            // shown. Otherwise the bookmark steps back one row.
                            if (Row == RowCount)
                            {
                                this.Bookmark = (this.RowCount - 1);
                            }
                            else
                            {
                                if (this.Bookmark == 0 && this.FilterBar == true)
                                {
                                    this.FilterActive = true;
                                    this.EditActive = true;
                                }
                                else
                                {
                                    this.Bookmark--;
                                }
                            }
                            Row = Bookmark;
                        }
                        else
                        {
                            // Down from the last data row enters the add-new row in cell mode at
                            // the leftmost column, so typing starts a new record, but only when
                            // AllowAddNew is on. Otherwise the bookmark steps forward one row.
                            if (this.Bookmark == (this.RowCount - 1) && base.AllowAddNew == true)
                            {
                                this.Row = (this.RowCount);
                                SelectionMode = DataGridViewSelectionMode.CellSelect;
                                this.Col = this.Splits[0].LeftCol;
                            }
                            else
                            {
                                this.Bookmark++;
                                Row = Bookmark;
                            }
                        }
                        return true;
                    }
                    else if (this.SelectionMode == DataGridViewSelectionMode.CellSelect)
                    {
                        // In cell mode, and when not editing, Up and Down move the cell pointer
                        // left and right across columns instead of between rows.
                        if (this.EditActive == false)
                        {
                            if (keyData == Keys.Up)
                            {
                                // Scans leftward from the previous column until Col changes,
                                // skipping hidden and locked columns. A column with AllowFocus off
                                // is opened for this visit and noted in ColIndex, so RowColChange
                                // can close it again. For example, at column 4 with column 3
                                // hidden, the pointer goes to column 2. The scan ends at index -1
                                // with the pointer unchanged.
                                int OldCol = this.Col;
                                int i = OldCol - 1;
                                while (this.Col == OldCol)
                                {
                                    if (i != -1)
                                    {
                                        if (this.Splits[0].DisplayColumns[i].Visible == true && this.Splits[0].DisplayColumns[i].Locked == false)
                                        {
                                            if (this.Splits[0].DisplayColumns[i].AllowFocus == false)
                                            {
                                                this.Splits[0].DisplayColumns[i].AllowFocus = true;
                                                this.Col = i;
                                                ColIndex = i;
                                            }
                                            else
                                            {
                                                this.Col = i;
                                            }
                                        }
                                        i--;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Mirror of the Up scan, moving rightward and stopping after the
                                // last display column.
                                int OldCol = this.Col;
                                int i = OldCol + 1;
                                while (this.Col == OldCol)
                                {
                                    if (i < (this.Splits[0].DisplayColumns).Count)
                                    {
                                        if (this.Splits[0].DisplayColumns[i].Visible == true && this.Splits[0].DisplayColumns[i].Locked == false)
                                        {
                                            if (this.Splits[0].DisplayColumns[i].AllowFocus == false)
                                            {
                                                this.Splits[0].DisplayColumns[i].AllowFocus = true;
                                                this.Col = i;
                                                ColIndex = i;
                                            }
                                            else
                                            {
                                                this.Col = i;
                                            }
                                        }
                                        i++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            return true;
                        }
                        else
                        {
                            // While editing, Up and Down reach the base grid only when the
                            // column's drop-down list is open, so they move through that list.
                            // Otherwise they are swallowed and the edit stays in its cell.
                            if (Splits[0].DisplayColumns[Col].Button == true && Splits[0].DisplayColumns[Col].DataColumn.DropDown != null)
                            {
                                BrironexDropDown dd = (BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown;
                                if (dd.DroppedDown == true)
                                {
                                    return base.ProcessCmdKey(ref msg, keyData);
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                }
                else if (SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                {
                    // Any other key in row mode is swallowed unless it is F1 to F12 or is pressed
                    // with exactly Alt, exactly Ctrl, or exactly Ctrl+Alt. This lets form
                    // shortcuts through while typing cannot start an edit. Modifier sets are
                    // compared whole, so Shift+Alt combinations are swallowed.
                    if (Control.ModifierKeys != Keys.Alt && Control.ModifierKeys != Keys.Control && Control.ModifierKeys != (Keys.Control | Keys.Alt) && keyData != Keys.F1 && keyData != Keys.F2 && keyData != Keys.F3 && keyData != Keys.F4 && keyData != Keys.F5 && keyData != Keys.F6 && keyData != Keys.F7 && keyData != Keys.F8 && keyData != Keys.F9 && keyData != Keys.F10 && keyData != Keys.F11 && keyData != Keys.F12)
                    {
                        return true;
                    }
                    else
                    {
                        return base.ProcessCmdKey(ref msg, keyData);
                    }
                }
                else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// Validates a cell value before it is written. The steps run in this order: cancel when
        /// the form is gone or closing; handle a '--New--' pick and limit-to-list matching;
        /// range-check Row against dtGrid; prompt about virtual items on quantity edits; capture
        /// the row's product ids for AfterColUpdate; then let CheckRefrence and BeforeColumnUpdate
        /// veto. The range check and the id capture run whenever DataSource is set, even after an
        /// earlier cancel. The last two vetoes run only while Cancel is still false.
        /// </summary>
        private void BrironexTrueDbGrid_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            System.Windows.Forms.Form frmparent = this.FindForm();
            // No form, or a BrironexC1Form whose IsDisposing is set, cancels the update, so no
            // validation or message box runs while the form closes.
            if (frmparent == null || (frmparent != null && frmparent.GetType().IsSubclassOf(typeof(BrironexC1Form)) && ((BrironexC1Form)frmparent).IsDisposing == true))
            {
                e.Cancel = true;
            }
            else
            {
                // Only button columns that have a drop-down are checked. The drop-down is fetched
                // through the current Col, so this expects the updated column to be the current
                // one.
                if (Splits[0].DisplayColumns[e.Column.DataColumn.DataField].Button == true && Columns[e.Column.DataColumn.DataField].DropDown != null)
                {
                    BrironexDropDown dd = (BrironexDropDown)Columns[Splits[0].DisplayColumns[Col].DataColumn.DataField].DropDown;

                    // Picking '--New--' opens the master form when OpenMasterOnNew is set. The
                    // NewValue it leaves becomes the cell value and is then cleared for the next
                    // use. The list is refilled, using the new text as the prefix when the
                    // drop-down fills on key press.
                    if (e.Column.DataColumn.Text == "--New--")
                    {
                        if (dd.OpenMasterOnNew == true)
                        {
                            dd.OpenMasterForm();
                            e.Column.DataColumn.Value = dd.NewValue;
                            dd.NewValue = "";
                            if (dd.FillOnKeyPress == true)
                            {
                                dd.Prefix = e.Column.DataColumn.Text;
                            }
                            dd.SetDropDown();
                        }
                    }
                    else if (dd.LimitToList == true)
                    {
                        // LimitToList checks non-empty text, and also empty text in a column whose
                        // Tag is "IsMendatory".
                        if ((e.Column.DataColumn.Text != string.Empty) || (e.Column.DataColumn.Tag != null && e.Column.DataColumn.Tag.ToString() == "IsMendatory"))
                        {
                            if (dd.DataSource != null)
                            {
                                System.Data.DataTable myTable;
                                // The lookup table comes from a DataTable or subclass, from a
                                // DataView's Table, or otherwise from the DataSet table named by
                                // the drop-down's DataMember.
                                if (dd.DataSource.GetType() == typeof(DataTable) || dd.DataSource.GetType().IsSubclassOf(typeof(DataTable)))
                                {
                                    myTable = (DataTable)dd.DataSource;
                                }
                                else if (dd.DataSource.GetType() == typeof(DataView))
                                {
                                    myTable = ((DataView)dd.DataSource).Table;
                                }
                                else
                                {
                                    myTable = ((DataSet)dd.DataSource).Tables[dd.DataMember];
                                }

                                string strDispMember = dd.DisplayMember;
                                try
                                {
                                    // Single quotes are doubled for the Select expression, so
                                    // O'Neil becomes O''Neil. With no matching DisplayMember row
                                    // the update is cancelled and F4 is posted to run after this
                                    // event, reopening the list. An expression that Select cannot
                                    // parse also cancels.
                                    DataRow[] myRows = myTable.Select(strDispMember + "= '" + e.Column.DataColumn.Text.Replace("'", "''") + "'");
                                    if (myRows.Length == 0)
                                    {
                                        e.Cancel = true;
                                        BeginInvoke(new MethodInvoker(delegate { OnKeyDown(new KeyEventArgs(Keys.F4)); }));
                                    }
                                }
                                catch
                                {
                                    e.Cancel = true;
                                }
                            }
                            else
                            {
                                // A list-limited drop-down with no data source clears the typed
                                // text instead of validating it.
                                e.Column.DataColumn.Text = "";
                            }
                        }
                    }
                }

                if (this.DataSource != null)
                {
                    // A Row beyond dtGrid's row count cancels the update. Row equal to the count,
                    // the add-new position, passes this check.
                    if (Row > dtGrid.Rows.Count) e.Cancel = true;

                    // Only product and quantity fields, on a table that has ModeForm, FKProdID and
                    // FKLinkedProdID columns, go through the virtual-item checks. The current row
                    // must hold a product id that converts to a 64-bit integer.
                    if (e.Cancel == false && (e.Column.DataColumn.DataField == "FKProdID" || e.Column.DataColumn.DataField == "Qty" || e.Column.DataColumn.DataField == "QtyUnit" || e.Column.DataColumn.DataField == "QtyUnitDesc" || e.Column.DataColumn.DataField == "FreeQty" || e.Column.DataColumn.DataField == "FreeQtyUnit" || e.Column.DataColumn.DataField == "FreeQtyUnitDesc"))
                    {
                        if (((dtGrid.Rows.Count > 0) && (Row > 0) && dtGrid.Rows.Count >= Row && WithModeForm && dtGrid.Columns.Contains("FKProdID") && dtGrid.Columns.Contains("FKLinkedProdID")))
                        {
                            // bl ends true only when FKProdID is not DBNull, not empty, and
                            // converts to Int64. A value such as "12a" fails the conversion and
                            // gives false.
                            if (((DataRowView)this[Row]).Row["FKProdID"].ToString().Length > 0)
                            {
                                bool bl = true;
                                if (((DataRowView)this[Row]).Row["FKProdID"] == DBNull.Value) bl = false;
                                else if (((DataRowView)this[Row]).Row["FKProdID"].ToString() == "") bl = false;
                                else
                                {
                                    try
                                    {
                                        Convert.ToInt64(((DataRowView)this[Row]).Row["FKProdID"]);
                                        bl = true;
                                    }
                                    catch
                                    {
                                        bl = false;
                                    }
                                }

                                if (bl && e.Column.DataColumn.DataField == "NameToDisplay")
                                {
                                    DataRow selDr = dtGrid.Rows[Row - 1];

                                    long xFKProdID = 0;

                                    DataRow[] results = dtGrid.Select("FKProdID = " + xFKProdID.ToString() + " And  FKLinkedProdID = -1 ");

                                    if (results.Length != 0)
                                    {
                                        if (results[0]["ModeForm"].ToString() != "2")
                                        {
                                            MessageBox.Show("Already Exist");
                                            e.Cancel = true;
                                        }
                                        else
                                        {
                                            if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("Do u want to revert actual product", "Virtual Item", MessageBoxButtons.YesNo))
                                            {
                                                results[0]["ModeForm"] = results[0]["prevModeForm"];
                                                DataRow[] results1 = dtGrid.Select("FKLinkedProdID = " + xFKProdID.ToString());
                                                foreach (DataRow dr in results1)
                                                {
                                                    dr["ModeForm"] = dr["PrevModeForm"];
                                                }
                                            }
                                            else
                                            {
                                                e.Cancel = true;
                                            }
                                        }
                                    }
                                }
                                else if (bl && (e.Column.DataColumn.DataField == "Qty" || e.Column.DataColumn.DataField == "QtyUnit" || e.Column.DataColumn.DataField == "QtyUnitDesc" || e.Column.DataColumn.DataField == "FreeQty" || e.Column.DataColumn.DataField == "FreeQtyUnit" || e.Column.DataColumn.DataField == "FreeQtyUnitDesc"))
                                {
                                    // For a quantity edit, rows linked to this product and marked
                                    // ModeForm 2 raise a Yes/No prompt. Yes copies each linked
                                    // row's PrevModeForm back into ModeForm. No cancels the edit.
                                    long xFKProdID = 0;
                                    xFKProdID = Convert.ToInt64(((DataRowView)this[Row]).Row["FKProdID"]);

                                    DataRow[] results = dtGrid.Select("ModeForm = 2 And FKLinkedProdID = " + xFKProdID.ToString());

                                    if (results.Length != 0)
                                    {
                                        if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("Do u want to revert actual product", "Virtual Item", MessageBoxButtons.YesNo))
                                        {
                                            foreach (DataRow dr in results)
                                            {
                                                dr["ModeForm"] = dr["PrevModeForm"];
                                            }
                                        }
                                        else
                                        {
                                            e.Cancel = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // When dtGrid has a row at Row, its product id and linked id are stored for
                    // AfterColUpdate. Each is 0 if the value does not convert. Because the new
                    // cell value is not yet written, pFKProdID holds the product the row had
                    // before this edit.
                    if (dtGrid.Rows.Count > Row)
                    {
                        if (((dtGrid.Rows.Count > 0) && dtGrid.Rows.Count >= Row && dtGrid.Columns.Contains("FKProdID") && dtGrid.Columns.Contains("FKLinkedProdID")))
                        {
                            try
                            {
                                pFKProdID = Convert.ToInt64(((DataRowView)this[Row]).Row["FKProdID"]);
                            }
                            catch
                            {
                                pFKProdID = 0;
                            }

                            try
                            {
                                pFKLinkedProdID = Convert.ToInt64(((DataRowView)this[Row]).Row["FKLinkedProdID"]);
                            }
                            catch
                            {
                                pFKLinkedProdID = 0;
                            }
                        }
                    }
                    else
                    {
                        // A Row at or past dtGrid's count clears the typed text and cancels.
                        e.Column.DataColumn.Text = "";
                        e.Cancel = true;
                    }
                }

                if (e.Cancel == false)
                {
                    // Only an edit of the RefField column consults CheckRefrence. A true result
                    // cancels.
                    if (CheckRefrence != null)
                    {
                        if (e.Column.DataColumn.DataField == RefField)
                        {
                            e.Cancel = CheckRefrence();
                        }
                    }
                }

                if (e.Cancel == false)
                {
                    if (BeforeColumnUpdate != null)
                    {
                        BeforeColumnUpdate(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Virtual hook for derived grids. This class calls it nowhere and its body is empty.
        /// </summary>
        public virtual void SetDefaultSettings()
        {
        }

        /// <summary>
        /// Most actions are passed to the owning form. Which method is called depends on whether
        /// the form derives from BrironexC1Form or is a BrironexForm.
        /// </summary>
        private void CTMSGrid_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            CTMSGrid.Close(ToolStripDropDownCloseReason.ItemClicked);
            if (e.ClickedItem.Name == mnuItemAdd.Name)
            {
                // Add moves to the last row, then one row further onto the add-new row, and gives
                // the grid focus.
                MoveLast();
                this.Row = this.Row + 1;
                this.Select();
            }
            else if (e.ClickedItem.Name == mnuItemDelete.Name)
            {
                if (RowCount > 0)
                {
                    // Delete uses the same soft-delete path as Ctrl+minus, with null args. Invoke
                    // on the grid's own thread runs it synchronously. Nothing happens when the
                    // grid has no rows.
                    this.Invoke(new C1.Win.C1TrueDBGrid.CancelEventHandler(BrironexTrueDbGrid_BeforeDelete), new object[] { this, null });
                }
            }
            else if (e.ClickedItem.Name == mnuItemFind.Name)
            {
                // Find toggles the filter bar on and off.
                if (FilterBar == false) FilterBar = true; else FilterBar = false;
            }
            else if (e.ClickedItem.Name == mnuItemSelectRow.Name)
            {
                if (RowCount > 0)
                {
                    this.Focus();
                    // Select Row replaces the selection with the current row only.
                    SelectedRows.Clear();
                    this.SelectedRows.Add(base.Row);
                }
            }
            else if (e.ClickedItem.Name == mnuItemPrintBarcode.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                // The form type decides the call. A BrironexC1Form subclass gets the parameterless
                // method; any other form is cast to BrironexForm, and several of those methods
                // take this grid. The grid must therefore sit on a form of one of these two types.
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).PrintBarcode();
                }
                else
                {
                    ((BrironexForm)FrmSearch).PrintBarcode();
                }
            }
            else if (e.ClickedItem.Name == mnuItemUpdateBarcode.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).UpdateBarcode();
                }
                else
                {
                    ((BrironexForm)FrmSearch).UpdateBarcode(this);
                }
            }
            else if (e.ClickedItem.Name == mnuItemExportToExcel.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).ExportToExcel();
                }
                else
                {
                    ((BrironexForm)FrmSearch).ExportToExcel(this);
                }
            }
            else if (e.ClickedItem.Name == mnuItemImportFromExcel.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).ImportFromExcel();
                }
                else
                {
                    ((BrironexForm)FrmSearch).ImportFromExcel();
                }
            }
            else if (e.ClickedItem.Name == mnuItemExportToClipboard.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).ExportToClipboard();
                }
                else
                {
                    ((BrironexForm)FrmSearch).ExportToClipboard();
                }
            }
            else if (e.ClickedItem.Name == mnuItemImportFromClipboard.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).ImportFromClipboard();
                }
                else
                {
                    ((BrironexForm)FrmSearch).ImportFromClipboard();
                }
            }
            else if (e.ClickedItem.Name == mnuItemExportToText.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).ExportToText();
                }
                else
                {
                    ((BrironexForm)FrmSearch).ExportToText(this);
                }
            }
            else if (e.ClickedItem.Name == mnuItemDeductTaxFrmRate.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).DeductTaxFromRate(false);
                }
                else
                {
                    ((BrironexForm)FrmSearch).DeductTaxFromRate(this, false);
                }
            }
            else if (e.ClickedItem.Name == mnuItemDeductTaxFrmRateAllItm.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).DeductTaxFromRate(true);
                }
                else
                {
                    ((BrironexForm)FrmSearch).DeductTaxFromRate(this, true);
                }
            }
            else if (e.ClickedItem.Name == mnuItemSetGridLayout.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).SetGridLayout(this);
                }
                else
                {
                    ((BrironexForm)FrmSearch).SetGridLayout(this);
                }
            }
            else if (e.ClickedItem.Name == mnuItemSaveLayout.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                // Save Layout tests for BrironexForm first, the reverse of the other items, and
                // passes the form's top-level Controls collection rather than the grid.
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexForm)))
                {
                    ((BrironexForm)FrmSearch).SaveLayout(FrmSearch.Controls);
                }
                else
                {
                    ((BrironexC1Form)FrmSearch).SaveLayout(FrmSearch.Controls);
                }
            }
            else if (e.ClickedItem.Name == mnuItemExportGridLayout.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();

                // Export Grid Layout writes this grid's own layout to an XML file through the base
                // SaveLayout. The suggested file name is the form name followed by the grid name,
                // for example frmSales plus grdItems gives frmSalesgrdItems. Nothing is written
                // unless the dialog returns OK.
                System.Windows.Forms.SaveFileDialog SaveExl = new System.Windows.Forms.SaveFileDialog();
                SaveExl.Filter = "XML Files (*.xml)|*.xml";
                SaveExl.FileName = FrmSearch.Name + this.Name;
                System.Windows.Forms.DialogResult Dres = SaveExl.ShowDialog();
                string FileName = SaveExl.FileName.ToString();
                if (FileName != null)
                {
                    if (Dres == System.Windows.Forms.DialogResult.OK)
                    {
                        SaveLayout(FileName);
                    }
                }
                SaveExl.Dispose();
            }
            else if (e.ClickedItem.Name == mnuItemImportGridLayout.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).ImportGridLayout(this);
                }
                else
                {
                    ((BrironexForm)FrmSearch).ImportGridLayout(this);
                }
            }
            else if (e.ClickedItem.Name == mnuItemChangeRate.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                // Change Rate is passed on only to a BrironexC1Form. On other forms the click does
                // nothing.
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).ChangeRate();
                }
            }
            else if (e.ClickedItem.Name == mnuItemIsFormView.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).FormView();
                }
                else
                {
                    ((BrironexForm)FrmSearch).FormView();
                }
            }
            else if (e.ClickedItem.Name == mnuItemDetailSearch.Name)
            {
                System.Windows.Forms.Form FrmSearch = this.FindForm();
                if (FrmSearch.GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    ((BrironexC1Form)FrmSearch).FindData(this);
                }
                else
                {
                    ((BrironexForm)FrmSearch).FindData(this);
                }
            }
        }

        /// <summary>
        /// Lets BeforeAddNew veto the row; a veto redraws the row from its data. Otherwise, when
        /// dtGrid has no row at Row, a blank DataRow is appended, so with 5 rows and Row 5 index 5
        /// becomes valid. AcceptChanges then makes it Unchanged rather than Added, so the DOS Enter
        /// commit and the Escape rollback treat it like an existing row.
        /// </summary>
        private void BrironexTrueDbGrid_OnAddNew(object sender, EventArgs e)
        {
            System.ComponentModel.CancelEventArgs ex = new System.ComponentModel.CancelEventArgs();
            if (BeforeAddNew != null)
            {
                BeforeAddNew(sender, ex);
            }
            if (ex.Cancel == true) this.RefreshRow();
            if (ex.Cancel == false)
            {
                if (dtGrid.Rows.Count <= Row)
                {
                    DataRow dr = dtGrid.NewRow();
                    dtGrid.Rows.Add(dr);
                    dtGrid.AcceptChanges();
                }
                if (OnAddNewRow != null)
                {
                    OnAddNewRow(sender, e);
                }
            }
        }

        /// <summary>
        /// Runs after a key is released and handles four cases in order: Alt+F2 opens the
        /// drop-down's master form, Ctrl+minus soft-deletes, Ctrl+Z restores a soft-deleted row,
        /// and any other key during a drop-down edit may refill the list as the user types.
        /// </summary>
        private void BrironexTrueDbGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Alt && !e.Control && !e.Shift && e.KeyCode == Keys.F2)
            {
                // After the master form closes, its NewValue becomes the cell value, NewValue is
                // cleared, the list is refilled, and F4 is posted to open it once this handler
                // returns.
                if (Splits[0].DisplayColumns[Col].Button == true && Splits[0].DisplayColumns[Col].DataColumn.DropDown != null)
                {
                    BrironexDropDown dd = (BrironexDropDown)Columns[Splits[0].DisplayColumns[Col].DataColumn.DataField].DropDown;

                    dd.OpenMasterForm();
                    Splits[0].DisplayColumns[Col].DataColumn.Value = dd.NewValue;
                    dd.NewValue = "";

                    dd.SetDropDown();

                    BeginInvoke(new MethodInvoker(delegate { OnKeyDown(new KeyEventArgs(Keys.F4)); }));
                }
            }

            else if (this.AllowDelete == true && e.Alt == false && e.Control == true && e.Shift == false && (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract))
            {
                // Ctrl with either minus key soft-deletes the current row through BeforeDelete,
                // passing null args, when AllowDelete is on.
                this.Invoke(new C1.Win.C1TrueDBGrid.CancelEventHandler(BrironexTrueDbGrid_BeforeDelete), new object[] { this, null });
            }
            else if (this.WithModeForm && this.AllowDelete == true && e.Control == true && e.Shift == false && e.Alt == false && e.KeyCode == Keys.Z)
            {
                // Ctrl+Z acts only on a row whose trimmed ModeForm is "2". CheckRefrence returning
                // true blocks the restore. Otherwise PrevModeForm, which must convert to Int64,
                // goes back into ModeForm and OnUndo fires. Footers refresh whether or not the
                // restore happened.
                if (RowCount > Row && ((DataRowView)this[Row]).Row["ModeForm"].ToString().Trim() == "2")
                {
                    bool DoForRevert = true;
                    if (CheckRefrence != null)
                    {
                        DoForRevert = !CheckRefrence();
                    }
                    if (DoForRevert == true)
                    {
                        ((DataRowView)this[Row]).Row["ModeForm"] = Convert.ToInt64(((DataRowView)this[Row]).Row["PrevModeForm"]);
                        if (OnUndo != null)
                        {
                            OnUndo();
                        }
                    }
                    SetFooterText();
                    if (SetFooter != null)
                    {
                        SetFooter();
                    }
                }
            }
            else
            {
                if (EditActive && FilterActive == false && Splits[0].DisplayColumns[Col].DataColumn.DropDown != null)
                {
                    // With ProdListOptOn 'A', typing refills only a list that is already dropped
                    // down. A closed list stays untouched.
                    if (ProdListOptOn == 'A')
                    {
                        if (((BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown).DroppedDown == false)
                        {
                            return;
                        }
                    }

                    // blnShow is true for letters, Backspace, keypad and number-row digits and
                    // several fixed key-value ranges. Unless ProdListOptOn is 'N', the cell text
                    // must also not be all digits. IsDigit returns true for an empty string, so
                    // backspacing a cell to empty does not refill under 'A' or 'B'.
                    bool blnShow = ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode == Keys.Back) || (e.KeyValue >= 186 && e.KeyValue <= 191) || ((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || (e.KeyValue > 47 && e.KeyValue <= 58) || (e.KeyValue >= 219 && e.KeyValue <= 222) || (e.KeyValue >= 109 && e.KeyValue <= 111) || (e.KeyValue >= 106 && e.KeyValue <= 107))) && (ProdListOptOn == 'N' || !IsDigit(Splits[0].DisplayColumns[Col].DataColumn.Text));
                    if (blnShow == true)
                    {
                        if (BeforeFillDropDown != null)
                        {
                            BeforeFillDropDown();
                        }
                        BrironexDropDown dd = (BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown;

                        // Only drop-downs that fill on key press, or that have no data yet, are
                        // refilled. ResetRecordCount true makes FillRequiredDropDown rebuild the
                        // prefix from the cell text. False is passed as IsFromButtonClick, so
                        // FillRequiredDropDown may post F4 to open the list.
                        if (dd.FillOnKeyPress == true || dd.DataSource == null)
                        {
                            dd.ResetRecordCount = true;
                            FillRequiredDropDown((BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown, Splits[0].DisplayColumns[Col].DataColumn.DataField, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Escape outside an edit leaves the grid for the next tab stop, or closes the form when
        /// there is none. This works in both keyboard models, since DOS row-mode Escape is already
        /// consumed in ProcessCmdKey. The synthetic F4 presses posted elsewhere through BeginInvoke
        /// arrive here and reach base.OnKeyDown. Exceptions from base handling are discarded.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && EditActive == false)
            {
                System.Windows.Forms.Form frm = this.FindForm();
                if (frm != null)
                {
                    bool isMoved = frm.SelectNextControl(this, true, true, true, false);

                    if (isMoved == false)
                    {
                        frm.Close();
                    }
                }
            }
            try
            {
                base.OnKeyDown(e);
            }
            catch
            {
            }

            // Enter while editing a cell whose drop-down list is open sends one more Enter
            // keystroke to the focused control.
            if (e.KeyCode == Keys.Return && EditActive == true && Splits[0].DisplayColumns[Col].DataColumn.DropDown != null && ((BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown).DroppedDown == true)
            {
                SendKeys.Send("{Enter}");
            }
        }

        private void BrironexTrueDbGrid_Enter(object sender, EventArgs e)
        {
            // Footers are recomputed each time the grid gains focus.
            SetFooterText();
            if (SetFooter != null)
            {
                SetFooter();
            }
        }

        /// <summary>
        /// Does nothing when LastRow is -1. Otherwise it first closes a column opened for one visit
        /// by arrow navigation or a click, then enforces IsProductMendatory, then raises
        /// RowColumnChange.
        /// </summary>
        private void BrironexTrueDbGrid_RowColChange(object sender, RowColChangeEventArgs e)
        {
            if (e.LastRow != -1)
            {
                // Restoring AllowFocus here is why ColIndex is set after the move in MouseClick
                // and in the arrow scans, so only a later move closes the column.
                if (ColIndex > -1)
                {
                    Splits[0].DisplayColumns[ColIndex].AllowFocus = false;
                    ColIndex = -1;
                }

                try
                {
                    C1DataColumn dcToCheck = Columns["NameToDisplay"];
                    C1DisplayColumn dcDispToCheck = this.Splits[0].DisplayColumns["NameToDisplay"];
                    // Moving right within the same row out of an empty NameToDisplay cell sends
                    // Col back to it. For example, leaving index 1 for index 2 with a blank name
                    // sets Col to 1. When the grid has no NameToDisplay column, the lookup throws
                    // and the check is skipped.
                    if (e.LastRow == this.Row && e.LastCol < this.Col && IsProductMendatory)
                    {
                        if (e.LastCol == Splits[0].DisplayColumns.IndexOf(dcDispToCheck) && dcToCheck.CellValue(Row).ToString() == "")
                        {
                            this.Col = Splits[0].DisplayColumns.IndexOf(dcDispToCheck);
                        }
                    }
                }
                catch
                {
                }
                if (RowColumnChange != null)
                {
                    if (this.DataSource != null)
                    {
                        // RowColumnChange needs a bound source and a dtGrid row at Row, so it is
                        // not raised on the add-new position.
                        if (dtGrid.Rows.Count > 0 && dtGrid.Rows.Count > Row)
                        {
                            RowColumnChange(sender, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First replaces a DBNull written into an Int32, Int64 or Decimal column with zero. Then,
        /// when the product cell changed on a row whose ids BeforeColUpdate captured, it re-marks
        /// the rows linked to the product the row held before the edit. With a captured linked id
        /// of -1 they get ModeForm 2; with any other non-zero id, ModeForm goes back to
        /// PrevModeForm.
        /// </summary>
        private void BrironexTrueDbGrid_AfterColUpdate(object sender, ColEventArgs e)
        {
            try
            {
                try
                {
                    // The switch uses the column type's full name, so only these three numeric
                    // types are zeroed. Other types keep DBNull.
                    string strType = e.Column.DataColumn.DataType.FullName.ToString();
                    switch (strType)
                    {
                        case "System.Int32":
                            if (Columns[e.Column.DataColumn.DataField].Value == DBNull.Value)
                            {
                                Columns[e.Column.DataColumn.DataField].Value = 0;
                            }
                            break;
                        case "System.Int64":
                            if (Columns[e.Column.DataColumn.DataField].Value == DBNull.Value)
                            {
                                Columns[e.Column.DataColumn.DataField].Value = 0;
                            }
                            break;
                        case "System.Decimal":
                            if (Columns[e.Column.DataColumn.DataField].Value == DBNull.Value)
                            {
                                Columns[e.Column.DataColumn.DataField].Value = 0d;
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }

            // Needs a positive captured product id, a non-zero captured linked id, and an edit of
            // the FKProdID field. Rows whose linked id was 0 are left alone.
            if (pFKProdID > 0 && pFKLinkedProdID != 0 && e.Column.DataColumn.DataField == "FKProdID")
            {
                if ((dtGrid.Rows.Count > 0 && dtGrid.Rows.Count > Row && WithModeForm && dtGrid.Columns.Contains("FKProdID") && dtGrid.Columns.Contains("FKLinkedProdID")))
                {
                    DataRow drCurr = ((DataRowView)this[Row]).Row;
                    // Builds extra conditions so that only linked rows sharing the current row's
                    // reference values are touched. Each order, challan, invoice or return number
                    // or id column present adds " And IsNull(col, default) = value", with '' or 0
                    // when the value does not convert. Example: OrderNo "A1" and FKOrderID 7 give
                    // " And IsNull(OrderNo,'') = 'A1' And IsNull(FKOrderID,0) = 7".
                    string strNotInRef = "";
                    if (drCurr.Table.Columns.Contains("OrderNo"))
                    {
                        string xOrderNo = "";
                        try
                        {
                            xOrderNo = Convert.ToString(drCurr["OrderNo"]);
                        }
                        catch
                        {
                            xOrderNo = "";
                        }
                        strNotInRef = strNotInRef + " And IsNull(OrderNo,'') = '" + xOrderNo.Replace("'", "''") + "'";
                    }

                    if (drCurr.Table.Columns.Contains("ValID"))
                    {
                        string xValID = "";
                        try
                        {
                            xValID = Convert.ToString(drCurr["ValID"]);
                        }
                        catch
                        {
                            xValID = "";
                        }
                        strNotInRef = strNotInRef + " And IsNull(ValID,'') = '" + xValID.Replace("'", "''") + "'";
                    }

                    if (drCurr.Table.Columns.Contains("FKOrderID"))
                    {
                        long xFKOrderID = 0;
                        try
                        {
                            xFKOrderID = Convert.ToInt64(drCurr["FKOrderID"]);
                        }
                        catch
                        {
                            xFKOrderID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(FKOrderID,0) = " + xFKOrderID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("OrderID"))
                    {
                        long xFKOrderID = 0;
                        try
                        {
                            xFKOrderID = Convert.ToInt64(drCurr["OrderID"]);
                        }
                        catch
                        {
                            xFKOrderID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(OrderID,0) = " + xFKOrderID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("FKOrderSrID"))
                    {
                        long xFKOrderSrID = 0;
                        try
                        {
                            xFKOrderSrID = Convert.ToInt64(drCurr["FKOrderSrID"]);
                        }
                        catch
                        {
                            xFKOrderSrID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(FKOrderSrID,0) = " + xFKOrderSrID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("OrderSrID"))
                    {
                        long xFKOrderSrID = 0;
                        try
                        {
                            xFKOrderSrID = Convert.ToInt64(drCurr["OrderSrID"]);
                        }
                        catch
                        {
                            xFKOrderSrID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(OrderSrID,0) = " + xFKOrderSrID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("ChallanNo"))
                    {
                        string xFKOrderSrID = "";
                        try
                        {
                            xFKOrderSrID = Convert.ToString(drCurr["ChallanNo"]);
                        }
                        catch
                        {
                            xFKOrderSrID = "";
                        }
                        strNotInRef = strNotInRef + " And IsNull(ChallanNo,'') = '" + Convert.ToString(drCurr["ChallanNo"]).Replace("'", "''") + "'";
                    }

                    if (drCurr.Table.Columns.Contains("FKChallanID"))
                    {
                        long xFKOrderID = 0;
                        try
                        {
                            xFKOrderID = Convert.ToInt64(drCurr["FKChallanID"]);
                        }
                        catch
                        {
                            xFKOrderID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(FKChallanID,0) = " + xFKOrderID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("ChallanID"))
                    {
                        long xFKOrderID = 0;
                        try
                        {
                            xFKOrderID = Convert.ToInt64(drCurr["ChallanID"]);
                        }
                        catch
                        {
                            xFKOrderID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(ChallanID,0) = " + xFKOrderID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("ChallanSrID"))
                    {
                        long xFKOrderSrID = 0;
                        try
                        {
                            xFKOrderSrID = Convert.ToInt64(drCurr["ChallanSrID"]);
                        }
                        catch
                        {
                            xFKOrderSrID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(ChallanSrID,0) = " + xFKOrderSrID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("FKChallanSrID"))
                    {
                        long xFKOrderSrID = 0;
                        try
                        {
                            xFKOrderSrID = Convert.ToInt64(drCurr["FKChallanSrID"]);
                        }
                        catch
                        {
                            xFKOrderSrID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(FKChallanSrID,0) = " + xFKOrderSrID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("InvoiceNo"))
                    {
                        string xFKOrderSrID = "";
                        try
                        {
                            xFKOrderSrID = Convert.ToString(drCurr["InvoiceNo"]);
                        }
                        catch
                        {
                            xFKOrderSrID = "";
                        }
                        strNotInRef = strNotInRef + " And IsNull(InvoiceNo,'') = '" + Convert.ToString(drCurr["InvoiceNo"]).Replace("'", "''") + "'";
                    }

                    if (drCurr.Table.Columns.Contains("FKInvoiceID"))
                    {
                        long xFKOrderID = 0;
                        try
                        {
                            xFKOrderID = Convert.ToInt64(drCurr["FKInvoiceID"]);
                        }
                        catch
                        {
                            xFKOrderID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(FKInvoiceID,0) = " + xFKOrderID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("InvoiceID"))
                    {
                        long xFKOrderID = 0;
                        try
                        {
                            xFKOrderID = Convert.ToInt64(drCurr["InvoiceID"]);
                        }
                        catch
                        {
                            xFKOrderID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(InvoiceID,0) = " + xFKOrderID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("FKInvoiceSrID"))
                    {
                        long xFKOrderSrID = 0;
                        try
                        {
                            xFKOrderSrID = Convert.ToInt64(drCurr["FKInvoiceSrID"]);
                        }
                        catch
                        {
                            xFKOrderSrID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(FKInvoiceSrID,0) = " + xFKOrderSrID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("InvoiceSrID"))
                    {
                        long xFKOrderSrID = 0;
                        try
                        {
                            xFKOrderSrID = Convert.ToInt64(drCurr["InvoiceSrID"]);
                        }
                        catch
                        {
                            xFKOrderSrID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(InvoiceSrID,0) = " + xFKOrderSrID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("ReturnNo"))
                    {
                        string xFKOrderSrID = "";
                        try
                        {
                            xFKOrderSrID = Convert.ToString(drCurr["ReturnNo"]);
                        }
                        catch
                        {
                            xFKOrderSrID = "";
                        }
                        strNotInRef = strNotInRef + " And IsNull(ReturnNo,'') = '" + Convert.ToString(drCurr["ReturnNo"]).Replace("'", "''") + "'";
                    }

                    if (drCurr.Table.Columns.Contains("FKReturnID"))
                    {
                        long xFKOrderID = 0;
                        try
                        {
                            xFKOrderID = Convert.ToInt64(drCurr["FKReturnID"]);
                        }
                        catch
                        {
                            xFKOrderID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(FKReturnID,0) = " + xFKOrderID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("ReturnID"))
                    {
                        long xFKOrderID = 0;
                        try
                        {
                            xFKOrderID = Convert.ToInt64(drCurr["ReturnID"]);
                        }
                        catch
                        {
                            xFKOrderID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(ReturnID,0) = " + xFKOrderID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("FKReturnSrID"))
                    {
                        long xFKOrderSrID = 0;
                        try
                        {
                            xFKOrderSrID = Convert.ToInt64(drCurr["FKReturnSrID"]);
                        }
                        catch
                        {
                            xFKOrderSrID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(FKReturnSrID,0) = " + xFKOrderSrID.ToString();
                    }

                    if (drCurr.Table.Columns.Contains("ReturnSrID"))
                    {
                        long xFKOrderSrID = 0;
                        try
                        {
                            xFKOrderSrID = Convert.ToInt64(drCurr["ReturnSrID"]);
                        }
                        catch
                        {
                            xFKOrderSrID = 0;
                        }
                        strNotInRef = strNotInRef + " And IsNull(ReturnSrID,0) = " + xFKOrderSrID.ToString();
                    }

                    // Example: with pFKProdID 12, rows whose FKLinkedProdID is 12 (a null counts
                    // as 0) and that meet every reference condition are selected.
                    DataRow[] results = dtGrid.Select("IsNull(FKLinkedProdID,0) = " + pFKProdID.ToString() + strNotInRef);
                    foreach (DataRow dr in results)
                    {
                        // A captured linked id of -1 marks the selected rows with ModeForm 2. Any
                        // other non-zero id restores each one's PrevModeForm.
                        if (pFKLinkedProdID == -1)
                        {
                            dr["ModeForm"] = 2;
                        }
                        else
                        {
                            dr["ModeForm"] = dr["PrevModeForm"];
                        }
                    }
                }

            }

        }

        /// <summary>
        /// AfterColumnUpdate and the footer refresh run before base.OnAfterColUpdate. Both are
        /// skipped when there is no subscriber or dtGrid has no row at Row. dtGrid must be set
        /// whenever a subscriber exists.
        /// </summary>
        protected override void OnAfterColUpdate(ColEventArgs e)
        {
            if (AfterColumnUpdate != null)
            {
                if (dtGrid.Rows.Count > 0 && dtGrid.Rows.Count > Row)
                {
                    AfterColumnUpdate(e);
                    SetFooterText();
                    if (SetFooter != null)
                    {
                        SetFooter();
                    }
                }
            }
            base.OnAfterColUpdate(e);
        }

        private void BrironexTrueDbGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Acts only on keys pressed with no modifier held.
            if (e.Alt == false && e.Control == false && e.Shift == false)
            {
                // For the drop-down type matched here by its full type name, a letter, keypad
                // digit, Backspace or Delete on a closed, filled list posts F4 to open it. It then
                // moves the list to the first row whose display text starts with the key's name,
                // so pressing B selects the first entry starting with B. That drop-down's data
                // source must be a DataSet.
                if (EditActive && Splits[0].DisplayColumns.Count > 0 && Splits[0].DisplayColumns[Col].Button == true && Splits[0].DisplayColumns[Col].DataColumn.DropDown != null && Splits[0].DisplayColumns[Col].DataColumn.DropDown.GetType().ToString() == "Trekker07.Custom_Controls.ddProduct")
                {
                    BrironexDropDown dd = (BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown;
                    if ((e.KeyValue >= 65 && e.KeyValue <= 96) || (e.KeyValue >= 96 && e.KeyValue <= 105) || e.KeyValue == 8 || e.KeyValue == 46)
                    {
                        if (dd.DroppedDown == false && dd.DataSource != null)
                        {
                            BeginInvoke(new MethodInvoker(delegate { OnKeyDown(new KeyEventArgs(Keys.F4)); }));

                            DataSet myDS = (DataSet)dd.DataSource;
                            DataTable myTable = myDS.Tables[0];
                            if (myTable.Rows.Count > 0)
                            {
                                DataRow[] myRows = myTable.Select(dd.DisplayMember + " like '" + e.KeyData.ToString() + "%'");

                                if (myRows.Length != 0)
                                {
                                    dd.Row = myTable.Rows.IndexOf(myRows[0]);
                                    dd.Bookmark = myTable.Rows.IndexOf(myRows[0]);
                                }
                            }
                        }
                    }
                }
                else if (EditActive == false && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Next) && (Bookmark == RowCount - 1 || Row == RowCount) && IsAutoComplete == true)
                {
                    // Auto-complete paging. Down or PageDown on the last data row or the add-new
                    // row asks for Count more records, growing the count from 45 to 90, and puts
                    // the bookmark back so the pointer stays on the same row after the refresh.
                    int xRow = Bookmark;
                    RecordCount = RecordCount + Count;
                    SetAutoCompleteFilter(sender, null, RecordCount);
                    Bookmark = xRow;
                }
                else if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Next) && FilterActive == false && Splits[0].DisplayColumns[Col].DataColumn.DropDown != null)
                {
                    BrironexDropDown dd = (BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown;

                    // Down on the last row of an open drop-down that fills on key press refills it
                    // with ResetRecordCount false. That keeps the existing prefix. The list
                    // pointer is then restored to the row it was on.
                    if (dd.FillOnKeyPress == true && dd.DroppedDown == true && dd.Row == dd.RowCount - 1)
                    {
                        int xRow = dd.Row;
                        dd.ResetRecordCount = false;
                        FillRequiredDropDown((BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown, Splits[0].DisplayColumns[Col].DataColumn.DataField, false);
                        dd.Row = xRow;
                        dd.Bookmark = xRow;
                    }
                }
                else if (e.KeyCode == Keys.F4 && FilterActive == false && Splits[0].DisplayColumns[Col].DataColumn.DropDown != null)
                {
                    if (BeforeFillDropDown != null)
                    {
                        BeforeFillDropDown();
                    }
                    BrironexDropDown dd = (BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown;

                    // F4 passes true as IsFromButtonClick, so FillRequiredDropDown does not post
                    // another F4 while the first is being handled.
                    if (dd.FillOnKeyPress == true || dd.DataSource == null)
                    {
                        dd.ResetRecordCount = true;
                        FillRequiredDropDown((BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown, Splits[0].DisplayColumns[Col].DataColumn.DataField, true);
                    }
                }
            }
        }

        /// <summary>
        /// Styles each row as it is drawn, with later rules overriding earlier back colours:
        /// RowIndex gets InactiveCaption, a non-zero ProdCatgColor is used as an ARGB back colour,
        /// ModeForm 2 rows get the struck-out font, and rows with a positive FKLinkedProdID turn
        /// light grey. e.Row indexes dtGrid.Rows directly, so this expects display order to match
        /// table order.
        /// </summary>
        private void BrironexTrueDbGrid_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            try
            {
                // A negative RowIndex highlights no row. Alignment is reset to General for every
                // row, and FetchCellStyle sets it per column.
                if (e.Row == RowIndex && RowIndex >= 0)
                {
                    e.CellStyle.BackColor = SystemColors.InactiveCaption;
                }
                e.CellStyle.HorizontalAlignment = AlignHorzEnum.General;

                if (DataSource != null)
                {
                    if (dtGrid != null)
                    {

                        // An empty or zero ProdCatgColor leaves the back colour unchanged. Any
                        // other value must convert to Int32.
                        if ((dtGrid.Columns.Contains("ProdCatgColor")) && dtGrid.Rows.Count > e.Row && dtGrid.Rows[e.Row]["ProdCatgColor"].ToString() != "" && Convert.ToInt32(dtGrid.Rows[e.Row]["ProdCatgColor"]) != 0)
                        {
                            e.CellStyle.BackColor = Color.FromArgb(Convert.ToInt32(dtGrid.Rows[e.Row]["ProdCatgColor"]));
                        }
                        // The strike-out style depends on the trimmed ModeForm being "2", the same
                        // mark that soft delete sets.
                        if (WithModeForm)
                        {
                            if (RowCount > e.Row && ((DataRowView)this[e.Row]).Row["ModeForm"].ToString().Trim() == "2")
                            {
                                // One struck-out font is kept while the grid font is the same.
                                if (fntModeForm == null || fntModeForm.Name != e.CellStyle.Font.Name || fntModeForm.Size != e.CellStyle.Font.Size)
                                    fntModeForm = new Font(e.CellStyle.Font.Name, e.CellStyle.Font.Size, FontStyle.Underline | FontStyle.Strikeout);
                                e.CellStyle.Font = fntModeForm;
                            }
                        }
                        // A linked id of -1 is not positive, so such rows are not greyed. Only
                        // rows pointing at a real product are.
                        if ((dtGrid.Columns.Contains("FKLinkedProdID")) && dtGrid.Rows.Count > e.Row && dtGrid.Rows[e.Row]["FKLinkedProdID"] != null && dtGrid.Rows[e.Row]["FKLinkedProdID"] != DBNull.Value && Convert.ToInt64(dtGrid.Rows[e.Row]["FKLinkedProdID"]) > 0)
                        {
                            e.CellStyle.BackColor = Color.LightGray;

                        }
                    }
                }



            }
            catch (Exception ex)
            {
                // Errors while styling are shown in a message box rather than thrown, so a bad
                // value in one row does not stop drawing.
                MessageBox.Show(ex.Message, "BrironexTrudbGrid_FetchRowStyle", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Decimal columns are right-aligned and all other types left-aligned. The handler is
        /// hooked in SetBaseProperties rather than in InitializeComponent.
        /// </summary>
        private void BrironexTrueDbGridNew_FetchCellStyle(object sender, C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
        {
            if (e.Column.DataColumn.DataType == typeof(decimal))
            {
                e.CellStyle.HorizontalAlignment = AlignHorzEnum.Far;
            }
            else
            {
                e.CellStyle.HorizontalAlignment = AlignHorzEnum.Near;
            }
        }

        /// <summary>
        /// Resets every item's visibility each time the menu opens. The Set, Export and Import
        /// layout items need both IsSaveLayout and the access right. Barcode and deduct-tax items
        /// can show only with IsExtraFeature. Deduct-tax items also need a BrironexC1Form whose Tag
        /// is in one of two fixed sets, plus the matching system setting; for the second set the
        /// form must also not use tax-inclusive rates.
        /// </summary>
        private void CTMSGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rows.Find(1) looks up the rights row whose primary key is 1. A missing row leaves
            // xIsRightGrant false, which hides the layout items that need the right.
            System.Data.DataRow dr = SystemClass.General.gbldsRights.Tables[0].Rows.Find(1);
            bool xIsRightGrant = false;
            if (dr != null) { xIsRightGrant = !GeneralClass.BrironexConvert.ToBoolean(dr["RightNoAccess"]); }

            CTMSGrid.Items["mnuItemAdd"].Visible = this.AllowAddNew;
            CTMSGrid.Items["mnuItemDelete"].Visible = this.AllowDelete;
            CTMSGrid.Items["mnuItemPrintBarcode"].Visible = false;
            CTMSGrid.Items["mnuItemUpdateBarcode"].Visible = false;
            CTMSGrid.Items["mnuItemDeductTaxFrmRate"].Visible = false;
            CTMSGrid.Items["mnuItemDeductTaxFrmRateAllItm"].Visible = false;
            CTMSGrid.Items["mnuItemExportToExcel"].Visible = this.IsExtraFeature;
            CTMSGrid.Items["mnuItemExportToText"].Visible = this.IsExtraFeature;
            CTMSGrid.Items["mnuItemExportToClipboard"].Visible = this.IsExtraFeature;
            CTMSGrid.Items["mnuItemImportFromClipboard"].Visible = this.IsExtraFeature;
            // Save Layout itself needs only IsSaveLayout, while Set, Export and Import also need
            // the right.
            CTMSGrid.Items["mnuItemSetGridLayout"].Visible = this.IsSaveLayout && xIsRightGrant;
            CTMSGrid.Items["mnuItemSaveLayout"].Visible = this.IsSaveLayout;
            CTMSGrid.Items["mnuItemExportGridLayout"].Visible = this.IsSaveLayout && xIsRightGrant;
            CTMSGrid.Items["mnuItemImportGridLayout"].Visible = this.IsSaveLayout && xIsRightGrant;
            CTMSGrid.Items["mnuItemIsFormView"].Visible = this.IsFormView;
            this.mnuItemChangeRate.Visible = this.IsChangeRate;
            // The clipboard items are hidden here after the IsExtraFeature assignments above, so
            // they end up hidden when the menu opens.
            this.mnuItemExportToClipboard.Visible = false;
            this.mnuItemImportFromClipboard.Visible = false;

            if (IsExtraFeature)
            {
                CTMSGrid.Items["mnuItemPrintBarcode"].Visible = IsPrintBarcode;
                CTMSGrid.Items["mnuItemUpdateBarcode"].Visible = IsUpdateBarcode;
                // A Tag must convert to Int64. A form without a Tag uses 0, which matches neither
                // set.
                if (this.FindForm().GetType().IsSubclassOf(typeof(BrironexC1Form)))
                {
                    BrironexC1Form frm = (BrironexC1Form)this.FindForm();
                    long lngTag = 0; if (frm.Tag != null) lngTag = Convert.ToInt64(frm.Tag);
                    if ((lngTag == 302 || lngTag == 304 || lngTag == 306 || lngTag == 308 || lngTag == 311) && SystemClass.General.objSystemDef.EditPurRateForPur)
                    {
                        CTMSGrid.Items["mnuItemDeductTaxFrmRate"].Visible = IsDeductFromTax;
                        CTMSGrid.Items["mnuItemDeductTaxFrmRateAllItm"].Visible = IsDeductFromTax;
                    }
                    else if ((lngTag == 322 || lngTag == 324 || lngTag == 326 || lngTag == 382 || lngTag == 383 || lngTag == 385 || lngTag == 386 || lngTag == 387) && SystemClass.General.objSystemDef.EditRate)
                    {
                        CTMSGrid.Items["mnuItemDeductTaxFrmRate"].Visible = !frm.RateInclusiveTax && IsDeductFromTax;
                        CTMSGrid.Items["mnuItemDeductTaxFrmRateAllItm"].Visible = !frm.RateInclusiveTax && IsDeductFromTax;
                    }
                }
            }
        }

        public void SetFooterText()
        {
        }

        /// <summary>
        /// Caches the bound table in dtGrid, sets WithModeForm and recomputes RightCol, then
        /// refreshes footers. A DataSet bound with a blank DataMember leaves dtGrid as it was, and
        /// the ModeForm check then reads that earlier table.
        /// </summary>
        private void BrironexTrueDbGrid_DataSourceChanged(object sender, EventArgs e)
        {
            if (DataSource != null)
            {
                // DataSet and DataTable subclasses are accepted. A DataView must be the exact
                // type.
                if (DataSource.GetType() == typeof(DataSet) || DataSource.GetType().IsSubclassOf(typeof(DataSet)))
                {
                    DataSet ds = new DataSet();
                    ds = (DataSet)DataSource;
                    if (ds != null && this.DataMember.Trim().Length != 0) dtGrid = ds.Tables[this.DataMember];
                }
                else if (DataSource.GetType() == typeof(DataTable) || DataSource.GetType().IsSubclassOf(typeof(DataTable)))
                {
                    dtGrid = (DataTable)DataSource;
                }
                else if (DataSource.GetType() == typeof(DataView))
                {
                    dtGrid = ((DataView)DataSource).Table;
                }

                WithModeForm = dtGrid.Columns.Contains("ModeForm");
                // RightCol ends as the last qualifying index. For example, with columns 0, 2 and 3
                // visible, focusable and unlocked, it is 3. With none qualifying it stays 0.
                RightCol = 0; int i = 0;
                foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn dc in Splits[0].DisplayColumns)
                {
                    if (dc.Visible == true && dc.AllowFocus == true && dc.Locked == false)
                    {
                        RightCol = i;
                    }
                    i++;
                }
            }

            SetFooterText();
            if (SetFooter != null)
            {
                SetFooter();
            }
        }

        private void BrironexTrueDbGrid_AfterUpdate(object sender, EventArgs e)
        {
        }

        private void BrironexTrueDbGrid_CausesValidationChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A click on a column that refuses focus opens it for this visit. ColIndex is recorded
        /// after the move, so the next RowColChange, not this one, locks it again.
        /// </summary>
        private void BrironexTrueDbGrid_MouseClick(object sender, MouseEventArgs e)
        {
            // The local ColIndex shadows the field, so this.ColIndex is needed to record the
            // opened column. ColContaining returns -1 when the click is outside every column.
            int ColIndex;
            ColIndex = this.ColContaining(e.X);
            if (ColIndex > -1)
            {
                if (this.Splits[0].DisplayColumns[ColIndex].AllowFocus == false)
                {
                    this.Splits[0].DisplayColumns[ColIndex].AllowFocus = true;
                    this.Col = ColIndex;
                    this.ColIndex = ColIndex;
                }
            }
        }

        /// <summary>
        /// Filters rows locally when IsFilter is on, or when the current column has a drop-down and
        /// auto-complete is off. Otherwise, with auto-complete on and a handler attached, the
        /// filter goes to SetAutoCompleteFilter. The local pass uses only the first column that has
        /// filter text. It runs only when that text ends in a space or is blank, so typing a space
        /// applies it. Exceptions are discarded.
        /// </summary>
        private void BrironexTrueDbGrid_FilterChange(object sender, EventArgs e)
        {
            try
            {
                // SuspendFilter is set by ClearFilter, so resetting the filter texts does not
                // refilter on each change.
                if (SuspendFilter == false)
                {
                    if (IsFilter == true || (Splits[0].DisplayColumns[Col].DataColumn.DropDown != null && IsAutoComplete == false))
                    {
                        // dc becomes the first column with filter text, and TotlLen that text's
                        // length. With no filter text anywhere, dc stays Columns[0] with an empty
                        // filter.
                        C1DataColumn dc = Columns[0];
                        int i = Splits[0].Rows.Count;
                        int j = 0;
                        int TotlLen = 0;
                        foreach (C1DataColumn dc1 in Columns)
                        {
                            TotlLen += dc1.FilterText.Length;
                            if (TotlLen > 0)
                            {
                                dc = dc1;
                                break;
                            }
                        }
                        // A blank filter makes every row a prefix match. So clearing the text
                        // after "abc " (length 4) shows every row again, because 0 is less than 4.
                        if (dc.FilterText.EndsWith(" ") || dc.FilterText.Trim().Length == 0)
                        {
                            j = 0;
                            for (; j < i; j++)
                            {
                                // Patterns are matched in lower case, ignoring trailing spaces:
                                // "%ab%" keeps rows containing ab, "%ab" rows ending with ab, and
                                // "ab%" or plain "ab" rows starting with ab.
                                if (dc.FilterText.Trim().StartsWith("%") && dc.FilterText.Trim().EndsWith("%"))
                                {
                                    string FilterText = "";
                                    if (dc.FilterText.Trim() == "%")
                                    {
                                        FilterText = dc.FilterText.Trim();
                                    }
                                    else
                                    {
                                        FilterText = dc.FilterText.ToLower().TrimEnd().Substring(1, dc.FilterText.ToLower().TrimEnd().Length - 1);
                                        FilterText = FilterText.Substring(0, FilterText.Length - 1);
                                    }

                                    if (dc.CellText(j).ToLower().TrimEnd().Contains(FilterText))
                                    {
                                        // A mismatch always hides a row, but a match re-shows it
                                        // only when the filter got shorter than last time. For
                                        // example, going from "abc " to "ab " re-shows rows
                                        // starting with ab, while going from "ab " to "abc " only
                                        // hides more rows.
                                        if (TotlLen < TotalFilteLen)
                                        {
                                            Splits[0].Rows[j].Visible = true;
                                        }
                                    }
                                    else
                                    {
                                        Splits[0].Rows[j].Visible = false;
                                    }
                                }
                                else if (dc.FilterText.StartsWith("%"))
                                {
                                    string FilterText = dc.FilterText.ToLower().TrimEnd().Substring(1, dc.FilterText.ToLower().TrimEnd().Length - 1);
                                    if (dc.CellText(j).ToLower().TrimEnd().EndsWith(FilterText))
                                    {
                                        if (TotlLen < TotalFilteLen)
                                        {
                                            Splits[0].Rows[j].Visible = true;
                                        }
                                    }
                                    else
                                    {
                                        Splits[0].Rows[j].Visible = false;
                                    }
                                }
                                else if (dc.FilterText.Trim().EndsWith("%"))
                                {
                                    string FilterText = dc.FilterText.ToLower().TrimEnd().Substring(0, dc.FilterText.ToLower().TrimEnd().Length - 1);
                                    if (dc.CellText(j).ToLower().TrimEnd().StartsWith(FilterText))
                                    {
                                        if (TotlLen < TotalFilteLen)
                                        {
                                            Splits[0].Rows[j].Visible = true;
                                        }
                                    }
                                    else
                                    {
                                        Splits[0].Rows[j].Visible = false;
                                    }
                                }
                                else if (dc.CellText(j).ToLower().StartsWith(dc.FilterText.ToLower().TrimEnd()))
                                {
                                    if (TotlLen < TotalFilteLen)
                                    {
                                        Splits[0].Rows[j].Visible = true;
                                    }
                                }
                                else
                                {
                                    Splits[0].Rows[j].Visible = false;
                                }
                            }
                            TotalFilteLen = TotlLen;
                        }
                    }
                    else if (IsAutoComplete == true && AutoCompleteFilter != null)
                    {
                        SetAutoCompleteFilter(sender, e);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a LIKE-prefix clause from every string column, plus Barcode, that has filter
        /// text, skipping Description in auto-complete mode. It hands the clause and a record count
        /// to AutoCompleteFilter. For example, "ab" in column Name gives " And Name Like 'ab%'",
        /// with single quotes doubled.
        /// </summary>
        public void SetAutoCompleteFilter(object sender, EventArgs e, int RecordCount = 0)
        {
            string strFilter = "";
            foreach (C1.Win.C1TrueDBGrid.C1DataColumn dc in Columns)
            {
                if (IsAutoComplete == true && dc.DataField == "Description")
                {
                }
                else if ((dc.DataType == typeof(string) || dc.DataField == "Barcode") && dc.FilterText != string.Empty)
                {
                    strFilter = strFilter + " And " + dc.DataField + " Like '" + dc.FilterText.Replace("'", "''") + "%'";
                }
            }
            if (strFilter != string.Empty)
            {
                // A RecordCount of 0 becomes Count (45), whether or not there is filter text.
                // KeyDown passes a larger value to fetch the next page.
                if (RecordCount == 0)
                {
                    RecordCount = Count;
                }
                TotalFilteLen = strFilter.Length;
            }
            else
            {
                if (RecordCount == 0)
                {
                    RecordCount = Count;
                }
                TotalFilteLen = 0;
            }

            this.RecordCount = RecordCount;
            AutoCompleteFilter(sender, e, strFilter, RecordCount);
        }

        /// <summary>
        /// Editing is allowed only in cell-select mode; in row mode every edit is cancelled, so
        /// editing starts after something switches SelectionMode to CellSelect, as DOS Enter does.
        /// A ModeForm 2 row cannot be edited outside the filter bar, a CauseOfVirtual row cannot
        /// change its product, and while a row has no product its unit, colour, batch and MRP
        /// fields stay locked. A drop-down with no data is filled first, and then BeforeColumnEdit
        /// may still cancel.
        /// </summary>
        private void BrironexTrueDbGrid_BeforeColEdit(object sender, BeforeColEditEventArgs e)
        {
            if (varSelectionMode == DataGridViewSelectionMode.CellSelect)
            {
                if (e.Cancel == false && DataSource != null)
                {
                    if (dtGrid != null)
                    {
                        // An empty ModeForm is allowed. Any other value must convert to Int64, and
                        // 2 blocks the edit and closes any open editor.
                        if (RowCount > Row && WithModeForm && ((DataRowView)this[Row]).Row["ModeForm"].ToString() != "" && Convert.ToInt64(((DataRowView)this[Row]).Row["ModeForm"]) == 2 && this.FilterActive == false)
                        {
                            e.Cancel = true;
                            EditActive = false;
                        }
                        else if (dtGrid.Columns.Contains("CauseOfVirtual"))
                        {
                            try
                            {
                                if (e.Column.DataColumn.DataField.ToUpper() == "FKPRODID" && RowCount > Row && Convert.ToBoolean(((DataRowView)this[Row]).Row["CauseOfVirtual"]) == true)
                                {
                                    e.Cancel = true;
                                    EditActive = false;
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Columns["FKProdID"].Value is the current row's value. An empty product
                        // locks the dependent fields listed, so they cannot be filled before a
                        // product is chosen.
                        if (dtGrid.Columns.Contains("FKProdID"))
                        {
                            if (this.ContainsColumn("FKProdID") && Columns["FKProdID"].Value.ToString() == "")
                            {
                                if (e.Column.DataColumn.DataField == "QtyUnitDesc" || e.Column.DataColumn.DataField == "FreeQtyUnitDesc" || e.Column.DataColumn.DataField == "RateUnitDesc" || e.Column.DataColumn.DataField == "MRPUnitDesc" || e.Column.DataColumn.DataField == "Color" || e.Column.DataColumn.DataField == "Batch" || e.Column.DataColumn.DataField == "MRP")
                                {
                                    e.Cancel = true;
                                }
                            }
                        }
                    }
                }
                // A drop-down with no data source is filled through SetDropDown before the editor
                // opens, so the list has rows when it drops.
                if (e.Cancel == false && FilterActive == false && e.Column.DataColumn.DropDown != null && e.Column.DataColumn.DropDown.DataSource == null)
                {
                    SetDropDown();
                }
                if (e.Cancel == false && BeforeColumnEdit != null && FilterActive == false)
                {
                    BeforeColumnEdit(sender, e);
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Fills the current column's drop-down as a button click would, so no extra F4 is posted.
        /// A column without a drop-down is left alone. One that has a drop-down must hold a
        /// BrironexDropDown for the cast to succeed.
        /// </summary>
        public void SetDropDown()
        {
            if (BeforeFillDropDown != null)
            {
                BeforeFillDropDown();
            }
            BrironexDropDown dd = (BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown;

            if (dd != null && (dd.FillOnKeyPress == true || dd.DataSource == null))
            {
                dd.ResetRecordCount = true;
                FillRequiredDropDown((BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown, Splits[0].DisplayColumns[Col].DataColumn.DataField, true);
            }
        }

        /// <summary>
        /// Soft delete. When dtGrid has a row at Row and AllowDelete is on, DeleteCheck may veto;
        /// otherwise the editor closes, ModeForm is set to 2 on tables that have that column, and
        /// footers refresh. With OverrideDelete the grid's own delete is then cancelled whatever
        /// DeleteCheck returned, so no row is removed. Calls from the menu and Ctrl+minus pass null
        /// args.
        /// </summary>
        private void BrironexTrueDbGrid_BeforeDelete(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            try
            {
                // Outside the table, such as on the add-new row, or with AllowDelete off, the
                // grid's delete is cancelled when there are args to cancel.
                if (dtGrid.Rows.Count > Row && AllowDelete == true)
                {
                    bool DoForDelete = true;
                    if (DeleteCheck != null)
                    {
                        DoForDelete = DeleteCheck(sender, e);
                    }
                    if (DoForDelete == true)
                    {
                        this.EditActive = false;
                        if (WithModeForm == true)
                        {
                            ((DataRowView)this[Row]).Row["ModeForm"] = 2;

                            SetFooterText();
                            if (SetFooter != null)
                            {
                                SetFooter();
                            }
                        }
                    }
                    // The cancel happens even when DeleteCheck returned false, so turning
                    // OverrideDelete off is the only way to let the base grid remove the row.
                    if (OverrideDelete == true && e != null)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    if (e != null)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnError(C1.Win.C1TrueDBGrid.ErrorEventArgs e)
        {
            string strMsg = "";
            try{
                System.Windows.Forms.Form frmError = this.FindForm();
                // The message title comes from the form caption. A caption over 33 characters
                // starting with a known prefix is titled by that prefix, such as "Sales Invoice".
                // Any other long caption is cut to its first 28 characters, and shorter captions
                // are used whole.
                if (frmError.Text.Length > 33)
                {
                    if (frmError.Text.StartsWith("Sales Order"))
                    {
                        strMsg = "Sales Order";
                    }
                    else if (frmError.Text.StartsWith("Sales Return"))
                    {
                        strMsg = "Sales Return";
                    }
                    else if (frmError.Text.StartsWith("Sales Invoice"))
                    {
                        strMsg = "Sales Invoice";
                    }
                    else if (frmError.Text.StartsWith("Debit Note (Credit  Note Recieved From Supplier)"))
                    {
                        strMsg = "Debit Note (Credit  Note Recieved From Supplier)";
                    }
                    else if (frmError.Text.StartsWith("Pending Purchase Bills(Opening Balance)"))
                    {
                        strMsg = "Pending Purchase Bills(Opening Balance)";
                    }
                    else strMsg = frmError.Text.Substring(0, 28);
                }
                else strMsg = frmError.Text;

            }
            catch
            {
            }
            // When the caption could not be read, for example because the grid has no form, the
            // title falls back to SystemClass.General.gblstrRGProductName.
            if (strMsg == "") strMsg = SystemClass.General.gblstrRGProductName;
            e.Handled = true;
            MessageBox.Show("Please Enter Valid Data For " + Splits[0].DisplayColumns[Col].DataColumn.Caption.ToString(), strMsg);
        }

        /// <summary>
        /// Acts only in cell-select mode. A button on the ACT PROD or ACTPROD column toggles the
        /// ActProd flag of a row whose FKLinkedProdID is -1, and shows or hides its linked rows
        /// marked CauseOfVirtual. A button on any other column fills that column's drop-down.
        /// </summary>
        private void BrironexTrueDbGrid_ButtonClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (varSelectionMode == DataGridViewSelectionMode.CellSelect)
            {
                if (e.Column.Name.ToUpper() == "ACT PROD" || e.Column.Name.ToUpper() == "ACTPROD")
                {
                    if (DataSource != null)
                    {
                        if (dtGrid != null && dtGrid.Rows.Count > 0)
                        {
                            if (dtGrid.Columns.Contains("FKProdID") && dtGrid.Columns.Contains("FKLinkedProdID"))
                            {
                                // The ActProd column is added to dtGrid the first time a toggle is
                                // needed, and AcceptChanges keeps the new column from leaving rows
                                // modified.
                                if (dtGrid.Columns.Contains("ActProd") == false)
                                {
                                    dtGrid.Columns.Add("ActProd", typeof(bool));
                                    dtGrid.Columns["ActProd"].DefaultValue = 0;
                                    dtGrid.AcceptChanges();
                                }
                                long xFKProdID = 0, xFKLinkedProdID = 0;
                                try
                                {
                                    xFKProdID = Convert.ToInt64(((DataRowView)this[Row]).Row["FKProdID"]);
                                }
                                catch
                                {
                                    xFKProdID = 0;
                                }
                                try
                                {
                                    xFKLinkedProdID = Convert.ToInt64(((DataRowView)this[Row]).Row["FKLinkedProdID"]);
                                }
                                catch
                                {
                                    xFKLinkedProdID = 0;
                                }

                                if (xFKProdID > 0)
                                {
                                    bool blnActProd = false;
                                    try
                                    {
                                        blnActProd = Convert.ToBoolean(((DataRowView)this[Row]).Row["ActProd"]);
                                    }
                                    catch
                                    {
                                        blnActProd = false;
                                    }
                                    // An ActProd value that does not convert counts as false, so
                                    // the first click sets it true and shows the linked rows.
                                    blnActProd = !blnActProd;
                                    if (xFKLinkedProdID == -1)
                                    {
                                        DataRow[] dra = dtGrid.Select("FKLinkedProdID = " + xFKProdID.ToString());
                                        foreach (DataRow dr in dra)
                                        {
                                            // Rows are shown or hidden through the split by their
                                            // dtGrid index. Only rows whose FKLinkedProdID equals
                                            // this row's FKProdID and that are marked
                                            // CauseOfVirtual change.
                                            if (Convert.ToBoolean(dr["CauseOfVirtual"]))
                                            {
                                                Splits[0].Rows[dtGrid.Rows.IndexOf(dr)].Visible = blnActProd;
                                            }
                                        }

                                        ((DataRowView)this[Row]).Row["ActProd"] = blnActProd;
                                    }
                                    else
                                    {
                                        MessageBox.Show("Product is not Virtual one", "Information");
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Drop-down filling passes true as IsFromButtonClick, so no F4 is posted on
                    // top of the click.
                    if (FilterActive == false && Splits[0].DisplayColumns[Col].DataColumn.DropDown != null)
                    {
                        if (BeforeFillDropDown != null)
                        {
                            BeforeFillDropDown();
                        }
                        BrironexDropDown dd = (BrironexDropDown)Splits[0].DisplayColumns[Col].DataColumn.DropDown;
                        if (dd.FillOnKeyPress == true || dd.DataSource == null)
                        {
                            dd.ResetRecordCount = true;
                            FillRequiredDropDown((BrironexDropDown)(e.Column.DataColumn.DropDown), e.Column.DataColumn.DataField, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relies on the Columns indexer throwing for an unknown data field. Any exception counts
        /// as the column being absent.
        /// </summary>
        public bool ContainsColumn(string DataField)
        {
            try
            {
                C1DataColumn dc = Columns[DataField];
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void BrironexTrueDbGrid_AfterInsert(object sender, EventArgs e)
        {
        }

        private void BrironexTrueDbGrid_BeforeInsert(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Floating tips show the full cell text for FKProdID, NameToDisplay, Product, Remarks and
        /// a column captioned Unique ID. Other columns, and rows without a bookmark, get an empty
        /// tip. A lookup that throws leaves the tip unchanged.
        /// </summary>
        private void BrironexTrueDbGrid_FetchCellTips(object sender, C1.Win.C1TrueDBGrid.FetchCellTipsEventArgs e)
        {
            try
            {
                if (e.Column != null)
                {
                    // RowBookmark turns the visible row index into a data bookmark, and -1 means
                    // no data row.
                    int RBook = this.RowBookmark(e.Row);
                    string dataField = e.Column.DataColumn.DataField.ToString();
                    if (RBook > -1)
                    {
                        if (this.FocusedSplit.DisplayColumns[dataField].DataColumn.DataField.ToString() == "FKProdID")
                        {
                            e.CellTip = Columns["FKProdID"].CellText(RBook);
                        }
                        else if (this.FocusedSplit.DisplayColumns[dataField].DataColumn.DataField.ToString() == "NameToDisplay")
                        {
                            e.CellTip = Columns["NameToDisplay"].CellText(RBook);
                        }
                        else if (this.FocusedSplit.DisplayColumns[dataField].DataColumn.DataField.ToString() == "Product")
                        {
                            e.CellTip = Columns["Product"].CellText(RBook);
                        }
                        else if (this.FocusedSplit.DisplayColumns[dataField].DataColumn.Caption.ToString() == "Unique ID")
                        {
                            e.CellTip = Columns["Unique ID"].CellText(RBook);
                        }
                        else if (this.FocusedSplit.DisplayColumns[dataField].DataColumn.DataField.ToString() == "Remarks")
                        {
                            e.CellTip = Columns["Remarks"].CellText(RBook);
                        }
                        else
                            e.CellTip = "";
                    }
                    else
                        e.CellTip = "";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Leaving the grid with an edit open commits it through UpdateData and refreshes footers,
        /// so the typed value is written before focus moves on. This is skipped when there is no
        /// form or a BrironexC1Form is disposing.
        /// </summary>
        private void BrironexTrueDbGridNew_Leave(object sender, EventArgs e)
        {
            System.Windows.Forms.Form frmParent = this.FindForm();
            if (frmParent == null || (frmParent != null && frmParent.GetType().IsSubclassOf(typeof(BrironexC1Form)) && ((BrironexC1Form)frmParent).IsDisposing == true))
            {
            }
            else
            {
                if (EditActive == true)
                {
                    UpdateData();
                    SetFooterText();
                    if (SetFooter != null)
                    {
                        SetFooter();
                    }
                }
            }
        }

        /// <summary>
        /// Virtual so derived grids can change how binding is done. The base passes the arguments
        /// straight to SetDataBinding, which in turn raises DataSourceChanged and refreshes dtGrid.
        /// </summary>
        public virtual void SetBinding(object DataSource, string DataMember, bool HoldFields)
        {
            this.SetDataBinding(DataSource, DataMember, HoldFields);
        }

        /// <summary>
        /// Attaches a drop-down to a data field, and only when that column exists. It opens
        /// automatically on edit, and the grid's own auto-complete and list-only modes are off,
        /// leaving matching to the LimitToList check in BeforeColUpdate. ParentGrid links the
        /// drop-down back to this grid.
        /// </summary>
        public void SetDropDown(BrironexDropDown dd, string Datafield)
        {
            if (ContainsColumn(Datafield))
            {
                this.Columns[Datafield].DropDown = dd;
                this.Splits[0].DisplayColumns[Datafield].AutoDropDown = true;
                Splits[0].DisplayColumns[Datafield].AutoComplete = false;
                Splits[0].DisplayColumns[Datafield].DropDownList = false;
                dd.ValueTranslate = true;
                dd.ParentGrid = this;
            }
        }

        public virtual void FillDropDown()
        {
        }

        /// <summary>
        /// Does nothing when DataMember is blank. Otherwise it writes pending grid state (Update,
        /// RefreshCol), may rebuild the drop-down's prefix, and refills it with SetDropDown. For a
        /// typing-triggered call on a closed list, F4 is posted when the list is limited or of the
        /// named type. Last, the list pointer goes to row 1 when IsNewRequired is set, otherwise
        /// row 0, provided more rows exist than that index.
        /// </summary>
        public void FillRequiredDropDown(BrironexDropDown dd, string Datafield, bool IsFromButtonClick)
        {
            if (this.DataMember != "")
            {
                this.Update();
                this.RefreshCol();
                int PrevRow = dd.Row;
                if (dd.ResetRecordCount == true)
                {
                    // The source must be a DataSet here. On an existing row the prefix is the
                    // trimmed column value plus '%', so "ab " becomes "ab%". On the add-new
                    // position it is the cell text at Row plus '%'.
                    if (((DataSet)this.DataSource).Tables[this.DataMember].Rows.Count > Row)
                    {
                        dd.Prefix = Splits[0].DisplayColumns[Col].DataColumn.Value.ToString().Trim() + "%";
                    }
                    else
                    {
                        dd.Prefix = Columns[Datafield].CellText(Row) == null ? "%" : Columns[Datafield].CellText(Row) + "%";
                    }
                }
                dd.SetDropDown();
                if (IsFromButtonClick == false && dd.DroppedDown == false)
                {
                    // Only typing-triggered calls post F4. F4, button clicks and SetDropDown pass
                    // true, which prevents a second F4 while the first is being handled.
                    if (dd.LimitToList == true || dd.GetType().ToString() == "Trekker07.Custom_Controls.ddProductList")
                    {
                        BeginInvoke(new MethodInvoker(delegate { OnKeyDown(new KeyEventArgs(Keys.F4)); }));
                    }
                }
                // Example: with IsNewRequired set and 3 rows, the pointer goes to row 1. With
                // IsNewRequired and only 1 row, nothing moves. LastRow is kept in step with
                // Bookmark.
                if (dd.RowCount > (dd.IsNewRequired == true ? 1 : 0))
                {
                    dd.Row = -1;
                    if (dd.IsNewRequired == true)
                    {
                        dd.Row = 1;
                    }
                    else
                    {
                        dd.Row = 0;
                    }
                    dd.Bookmark = dd.Row;
                    dd.LastRow = dd.Bookmark;
                }
            }
        }

        /// <summary>
        /// Blanks every column's filter text with SuspendFilter set, so FilterChange ignores each
        /// change, and turns off the filter bar's active state.
        /// </summary>
        public void ClearFilter()
        {
            SuspendFilter = true;
            this.FilterActive = false;
            foreach (C1.Win.C1TrueDBGrid.C1DataColumn dc in Columns)
            {
                dc.FilterText = "";
            }
            SuspendFilter = false;
        }

        /// <summary>
        /// Returns true only when every character is in the range '0' to '9'. An empty string has
        /// no failing character and returns true. Signs and separators fail, so "12.5" and "-3"
        /// return false.
        /// </summary>
        public bool IsDigit(string strString)
        {
            String strAlpha = strString;
            for (int n = 0; n < strAlpha.Length; n++)
            {
                char getOneChar;
                getOneChar = strAlpha[n];
                if (getOneChar < '0' || getOneChar > '9')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Disposes the designer container, which was passed to the context menu's constructor,
        /// then the base grid, then base.Events, the list that holds the attached handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            base.Events.Dispose();
        }

        /// <summary>
        /// Builds the context menu and its items, sets grid defaults (add and delete allowed, white
        /// background, images, print settings and PropBag from resources), and wires the grid
        /// events to the handlers above. The item Name values are the keys CTMSGrid_Opening looks
        /// up, so renaming an item means changing both places. BeginInit and EndInit bracket the
        /// setup so the grid applies these settings together.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrironexTrueDbGridNew));
            CTMSGrid = new ZenroLor.BrironexContextMenuStrip(components);
            mnuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemFind = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemSelectRow = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            mnuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            mnuItemPrintBarcode = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemUpdateBarcode = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemImportFromExcel = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemExportToText = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemExportToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemImportFromClipboard = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemDeductTaxFrmRate = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemDeductTaxFrmRateAllItm = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemChangeRate = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            mnuItemSetGridLayout = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemSaveLayout = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemIsFormView = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemDetailSearch = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            mnuItemExportGridLayout = new System.Windows.Forms.ToolStripMenuItem();
            mnuItemImportGridLayout = new System.Windows.Forms.ToolStripMenuItem();
            CTMSGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // CTMSGrid
            // 
            CTMSGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuItemAdd, mnuItemFind, mnuItemSelectRow, toolStripSeparator2, mnuItemDelete, toolStripSeparator3, mnuItemPrintBarcode, mnuItemUpdateBarcode, mnuItemExportToExcel, mnuItemImportFromExcel, mnuItemExportToText, mnuItemExportToClipboard, mnuItemImportFromClipboard, mnuItemDeductTaxFrmRate, mnuItemDeductTaxFrmRateAllItm, mnuItemChangeRate, toolStripSeparator1, mnuItemSetGridLayout, mnuItemSaveLayout, mnuItemIsFormView, mnuItemDetailSearch, toolStripSeparator4, mnuItemExportGridLayout, mnuItemImportGridLayout });
            CTMSGrid.Name = "CTMSGrid";
            CTMSGrid.Size = new System.Drawing.Size(243, 468);
            CTMSGrid.Opening += new System.ComponentModel.CancelEventHandler(this.CTMSGrid_Opening);
            CTMSGrid.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.CTMSGrid_ItemClicked);
            // 
            // mnuItemAdd
            // 
            mnuItemAdd.Name = "mnuItemAdd";
            mnuItemAdd.Size = new System.Drawing.Size(242, 22);
            mnuItemAdd.Text = "Add";
            // 
            // mnuItemFind
            // 
            mnuItemFind.Name = "mnuItemFind";
            mnuItemFind.Size = new System.Drawing.Size(242, 22);
            mnuItemFind.Text = "Find";
            // 
            // mnuItemSelectRow
            // 
            mnuItemSelectRow.Name = "mnuItemSelectRow";
            mnuItemSelectRow.Size = new System.Drawing.Size(242, 22);
            mnuItemSelectRow.Text = "Select Row";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuItemDelete
            // 
            mnuItemDelete.Name = "mnuItemDelete";
            mnuItemDelete.Size = new System.Drawing.Size(242, 22);
            mnuItemDelete.Text = "Delete";
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuItemPrintBarcode
            // 
            mnuItemPrintBarcode.Name = "mnuItemPrintBarcode";
            mnuItemPrintBarcode.Size = new System.Drawing.Size(242, 22);
            mnuItemPrintBarcode.Text = "Print Barcode";
            // 
            // mnuItemUpdateBarcode
            // 
            mnuItemUpdateBarcode.Name = "mnuItemUpdateBarcode";
            mnuItemUpdateBarcode.Size = new System.Drawing.Size(242, 22);
            mnuItemUpdateBarcode.Text = "Update Barcode";
            // 
            // mnuItemExportToExcel
            // 
            mnuItemExportToExcel.Name = "mnuItemExportToExcel";
            mnuItemExportToExcel.Size = new System.Drawing.Size(242, 22);
            mnuItemExportToExcel.Text = "Export To Excel";
            // 
            // mnuItemImportFromExcel
            // 
            mnuItemImportFromExcel.Name = "mnuItemImportFromExcel";
            mnuItemImportFromExcel.Size = new System.Drawing.Size(242, 22);
            mnuItemImportFromExcel.Text = "Import From Excel";
            mnuItemImportFromExcel.Visible = false;
            // 
            // mnuItemExportToText
            // 
            mnuItemExportToText.Name = "mnuItemExportToText";
            mnuItemExportToText.Size = new System.Drawing.Size(242, 22);
            mnuItemExportToText.Text = "Export To Text";
            // 
            // mnuItemExportToClipboard
            // 
            mnuItemExportToClipboard.Name = "mnuItemExportToClipboard";
            mnuItemExportToClipboard.Size = new System.Drawing.Size(242, 22);
            mnuItemExportToClipboard.Text = "Export To Clipboard";
            // 
            // mnuItemImportFromClipboard
            // 
            mnuItemImportFromClipboard.Name = "mnuItemImportFromClipboard";
            mnuItemImportFromClipboard.Size = new System.Drawing.Size(242, 22);
            mnuItemImportFromClipboard.Text = "Import From Clipboard";
            // 
            // mnuItemDeductTaxFrmRate
            // 
            mnuItemDeductTaxFrmRate.Name = "mnuItemDeductTaxFrmRate";
            mnuItemDeductTaxFrmRate.Size = new System.Drawing.Size(242, 22);
            mnuItemDeductTaxFrmRate.Text = "Deduct &Tax From Rate";
            // 
            // mnuItemDeductTaxFrmRateAllItm
            // 
            mnuItemDeductTaxFrmRateAllItm.Name = "mnuItemDeductTaxFrmRateAllItm";
            mnuItemDeductTaxFrmRateAllItm.Size = new System.Drawing.Size(242, 22);
            mnuItemDeductTaxFrmRateAllItm.Text = "Deduct Tax From Rate (All &Item)";
            // 
            // mnuItemChangeRate
            // 
            mnuItemChangeRate.Name = "mnuItemChangeRate";
            mnuItemChangeRate.Size = new System.Drawing.Size(242, 22);
            mnuItemChangeRate.Text = "Change Rate";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuItemSetGridLayout
            // 
            mnuItemSetGridLayout.Name = "mnuItemSetGridLayout";
            mnuItemSetGridLayout.Size = new System.Drawing.Size(242, 22);
            mnuItemSetGridLayout.Text = "Set Grid Layout";
            // 
            // mnuItemSaveLayout
            // 
            mnuItemSaveLayout.Name = "mnuItemSaveLayout";
            mnuItemSaveLayout.Size = new System.Drawing.Size(242, 22);
            mnuItemSaveLayout.Text = "Save Layout";
            // 
            // mnuItemIsFormView
            // 
            mnuItemIsFormView.Name = "mnuItemIsFormView";
            mnuItemIsFormView.Size = new System.Drawing.Size(242, 22);
            mnuItemIsFormView.Text = "Form View";
            // 
            // mnuItemDetailSearch
            // 
            mnuItemDetailSearch.Name = "mnuItemDetailSearch";
            mnuItemDetailSearch.Size = new System.Drawing.Size(242, 22);
            mnuItemDetailSearch.Text = "Detail Search";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(239, 6);
            // 
            // mnuItemExportGridLayout
            // 
            mnuItemExportGridLayout.Name = "mnuItemExportGridLayout";
            mnuItemExportGridLayout.Size = new System.Drawing.Size(242, 22);
            mnuItemExportGridLayout.Text = "Export Grid Layout";
            // 
            // mnuItemImportGridLayout
            // 
            mnuItemImportGridLayout.Name = "mnuItemImportGridLayout";
            mnuItemImportGridLayout.Size = new System.Drawing.Size(242, 22);
            mnuItemImportGridLayout.Text = "Import Grid Layout";
            // 
            // BrironexTrueDbGridNew
            // 
            this.AllowAddNew = true;
            this.AllowDelete = true;
            this.BackColor = System.Drawing.Color.White;
            this.ContextMenuStrip = CTMSGrid;
            this.Images.Add(((System.Drawing.Image)(resources.GetObject("$this.Images"))));
            this.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.PreviewInfo.ZoomFactor = 75;
            this.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("BrironexTrueDbGridNew.PrintInfo.PageSettings")));
            this.WrapCellPointer = true;
            this.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.BrironexTrueDbGrid_AfterColUpdate);
            this.AfterInsert += new System.EventHandler(this.BrironexTrueDbGrid_AfterInsert);
            this.AfterUpdate += new System.EventHandler(this.BrironexTrueDbGrid_AfterUpdate);
            this.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.BrironexTrueDbGrid_BeforeColUpdate);
            this.BeforeDelete += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.BrironexTrueDbGrid_BeforeDelete);
            this.BeforeInsert += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.BrironexTrueDbGrid_BeforeInsert);
            this.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.BrironexTrueDbGrid_RowColChange);
            this.BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.BrironexTrueDbGrid_BeforeColEdit);
            this.ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.BrironexTrueDbGrid_ButtonClick);
            this.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.BrironexTrueDbGrid_FetchRowStyle);
            this.OnAddNew += new System.EventHandler(this.BrironexTrueDbGrid_OnAddNew);
            this.FetchCellTips += new C1.Win.C1TrueDBGrid.FetchCellTipsEventHandler(this.BrironexTrueDbGrid_FetchCellTips);
            this.DataSourceChanged += new System.EventHandler(this.BrironexTrueDbGrid_DataSourceChanged);
            this.FilterChange += new System.EventHandler(this.BrironexTrueDbGrid_FilterChange);
            this.CausesValidationChanged += new System.EventHandler(this.BrironexTrueDbGrid_CausesValidationChanged);
            this.Enter += new System.EventHandler(this.BrironexTrueDbGrid_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BrironexTrueDbGrid_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BrironexTrueDbGrid_KeyUp);
            this.Leave += new System.EventHandler(this.BrironexTrueDbGridNew_Leave);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BrironexTrueDbGrid_MouseClick);
            this.PropBag = resources.GetString("$this.PropBag");
            CTMSGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);

        }
    }
}
