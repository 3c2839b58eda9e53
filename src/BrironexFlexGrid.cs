/*
 * Turns a C1 FlexGrid into a read-only report grid. Each constructor runs the designer setup and
 * then SetProperties, which sets behaviour, subtotal colours and event wiring. A caller fills it
 * with one of the BindData overloads. These rebuild every column after the fixed column 0, from a
 * DataTable's schema or from column definitions, take alignment and number or date formats from
 * General.objSystemDef, and then bind the table's DefaultView. SubTotalOnStringValue later copies
 * values into group rows, and a double-click toggles outline levels and raises CallDoubleClick for
 * data rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using SystemClass;
using C1.Win.C1FlexGrid;
using GeneralClass;


namespace ZenroLor
{
    public class BrironexFlexGrid : C1.Win.C1FlexGrid.C1FlexGridPrintable
    {
        #region Constructors

        /// <summary>
        /// Raised by the DoubleClick handler with the grid as sender, and only under the conditions
        /// checked there.
        /// </summary>
        public event MyEventHandlerOnDoubliCkick CallDoubleClick;//delegate variable        
        private System.ComponentModel.IContainer components = null;
        public BrironexFlexGrid()
        {
            InitializeComponent();

            //Set Properties
            SetProperties();
        }
        /// <summary>
        /// Same setup as the parameterless constructor, with position, size, name and tab index
        /// applied between the designer code and SetProperties.
        /// </summary>
        public BrironexFlexGrid(int x, int y, int Width, int Height, string Name, int TabIndex)
        {
            InitializeComponent();

            //locations
            this.Location = new System.Drawing.Point(x, y);
            this.Size = new System.Drawing.Size(Width, Height);
            this.Name = Name;
            this.TabIndex = TabIndex;

            //Set Properties
            SetProperties();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs after InitializeComponent, so a value set in both places ends up with the one set
        /// here, such as the font (12 pt there, 8 pt here). The outline tree is drawn in column 1
        /// because column 0 is the fixed column that BindData keeps.
        /// </summary>
        private void SetProperties()
        {
            this.AllowEditing = false;
            this.AllowSorting = AllowSortingEnum.None;
            this.AllowMerging = AllowMergingEnum.Nodes;
            this.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            this.ExtendLastCol = false;
            this.ShowCursor = true;
            this.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Complete;
            this.Tree.Column = 1;

            //Set different Cell Styles
            this.Styles.Normal.Border.Style = BorderStyleEnum.None;
            this.Styles.Normal.Trimming = StringTrimming.Word;
            CellStyle cs = null;
            cs = this.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal0];
            cs.BackColor = SystemColors.InactiveCaptionText;
            cs.ForeColor = Color.White;

            cs = this.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal1];
            cs.BackColor = SystemColors.GradientActiveCaption;
            cs.ForeColor = Color.Black;

            cs = this.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal2];
            cs.BackColor = SystemColors.GradientInactiveCaption;
            cs.ForeColor = Color.Black;

            cs = this.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal3];
            cs.BackColor = SystemColors.InactiveCaption;
            cs.ForeColor = Color.Black;

            cs = this.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal4];
            cs.BackColor = SystemColors.InactiveBorder;
            cs.ForeColor = Color.Black;

            cs = this.Styles[C1.Win.C1FlexGrid.CellStyleEnum.Subtotal5];
            cs.BackColor = SystemColors.ActiveCaption;
            cs.ForeColor = Color.Black;

            cs = this.Styles[C1.Win.C1FlexGrid.CellStyleEnum.FilterEditor];
            cs.BackColor = SystemColors.Info;
            cs.ForeColor = Color.Black;
            
            //Set Empty Area Color
            this.Styles.EmptyArea.BackColor = Color.WhiteSmoke;

            this.AutoSizeCols();

            this.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.DoubleClick += new System.EventHandler(this.BrironexFlexGrid_DoubleClick);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BrironexFlexGrid_KeyUp);
            this.BeforeResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.BrironexFlexGrid_BeforeResizeColumn);
            this.BeforeResizeRow += new C1.Win.C1FlexGrid.RowColEventHandler(BrironexFlexGrid_BeforeResizeRow);
            this.AfterResizeRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.BrironexFlexGrid_BeforeResizeColumn);

            // Printed output ignores the on-screen colours, including the subtotal colours set
            // above.
            PrintInfo.UseGridColors = false;
        }

        /// <summary>
        /// Switching to RowsUniform before a row drag makes the new height apply to all rows. The
        /// column handler, also run after the row drag, switches back to Both so columns can be
        /// dragged again, each on its own.
        /// </summary>
        private void BrironexFlexGrid_BeforeResizeRow(object sender, RowColEventArgs e)
        {            
            AllowResizing = AllowResizingEnum.RowsUniform;           
        }
        private void BrironexFlexGrid_BeforeResizeColumn(object sender, RowColEventArgs e)
        {
            AllowResizing = AllowResizingEnum.Both;
        }
        /// <summary>
        /// When the grid sits on a form, Escape closes that form and returns true so nothing else
        /// handles the key; otherwise the base class processes it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Form frm = this.FindForm();
                if (frm != null)
                {
                    frm.Close();
                    return true;
                }
            }            
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Events

        private void BrironexFlexGrid_KeyUp(object sender, KeyEventArgs e)
        {
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

        }


        #endregion

        #region Data Binding

        /// <summary>
        /// Grid column 0 stays as the fixed column, so a table of N columns yields N+1 grid columns
        /// with data from index 1, which is why y is raised before use. Integer and decimal columns
        /// are right-aligned, but only decimals and DateTimes get a format. Example: a decimal
        /// "StockQty" takes NumberFormat, while "StockValue" or "Price" takes the amount format,
        /// "0.000" when AmountRoundOfFactor is 3 and "0.00" when it is 5.
        /// </summary>
        public void BindData(DataSet dsReport, string DataMember)
        {
            // The guard keeps the count argument from going negative when the grid has no columns.
            if (this.Cols.Count > 0)
            {
                this.Cols.RemoveRange(1, this.Cols.Count - 1);

            }
            // Redraws stay suspended until EndUpdate, so the rebuild and the binding paint once.
            this.BeginUpdate();
            this.Cols.Count = dsReport.Tables[DataMember].Columns.Count + 1;

            int y = 0;
            foreach (DataColumn dataColumn in dsReport.Tables[DataMember].Columns)
            {
                y += 1;
                this.Cols[y].Name = dataColumn.ColumnName;
                this.Cols[y].Caption = General.GetLangCaptions(dataColumn.ColumnName);
                this.Cols[y].DataType = dataColumn.DataType;
                this.Cols[y].Style.Border.Style = BorderStyleEnum.Flat;
                this.Cols[y].Style.Border.Color = Color.LightGray;

                if (dataColumn.DataType == typeof(decimal) || dataColumn.DataType == typeof(int) || dataColumn.DataType == typeof(short) || dataColumn.DataType == typeof(long))
                {
                    this.Cols[y].TextAlignFixed = TextAlignEnum.RightTop;
                    this.Cols[y].TextAlign = TextAlignEnum.RightTop;

                    if (dataColumn.DataType == typeof(decimal) )
                    {
                        if (dataColumn.ColumnName.Contains("Qty") || dataColumn.ColumnName.Contains("Quantity") || (dataColumn.ColumnName.Contains("Stock") && !dataColumn.ColumnName.Contains("Rate") && !dataColumn.ColumnName.Contains("Value")))
                        {
                            this.Cols[y].Format = General.objSystemDef.NumberFormat;
                        }
                        else
                        {
                            if (General.objSystemDef.AmountRoundOfFactor == 2) { this.Cols[y].Format = "#,##0.00"; }
                            else if (General.objSystemDef.AmountRoundOfFactor == 3) { this.Cols[y].Format = "0.000"; }
                            else if (General.objSystemDef.AmountRoundOfFactor == 4) { this.Cols[y].Format = "0.0000"; }
                            else { this.Cols[y].Format = "0.00"; }
                        }
                    }
                }
                else
                {
                    this.Cols[y].TextAlignFixed = TextAlignEnum.LeftTop;
                    this.Cols[y].TextAlign = TextAlignEnum.LeftTop;
                    if (dataColumn.DataType == typeof(DateTime))
                    {
                        this.Cols[y].Format = General.objSystemDef.DateFormat;
                    }
                }
            }

            this.SetDataBinding(dsReport.Tables[DataMember].DefaultView, "", true);
            this.SetAutoSizeMode(AutoSizeMode.GrowAndShrink);
            this.EndUpdate();

        }
       
        /// <summary>
        /// A definition is included when it is Visible, mandatory or of type 'I', and not of type
        /// 'M'. The same test sizes Cols.Count, gates the loop and filters the auto-size list, so
        /// all three must stay alike or y runs past the columns or leaves empty ones. Included
        /// columns that are not Visible are bound but hidden.
        /// </summary>
        public void BindData(List<General.ColumnStr> ColumnList , DataSet dsReport, string DataMember)
        {
            // ColList is the caller's list, not a copy, so the Sort below reorders the caller's
            // ColumnList by ColumnSeq.
            List<General.ColumnStr> ColList = ColumnList;
            if (this.Cols.Count > 0)
            {
                this.Cols.RemoveRange(1, this.Cols.Count - 1);

            }
            this.BeginUpdate();
            // Example: five definitions, one of type 'M' and one hidden with no mandatory flag or
            // type 'I', give 3 + 1 = 4 columns, and y runs from 1 to 3.
            this.Cols.Count = ColList.FindAll(x => ((x.Visible || x.IsMandatory == true) || (GeneralClass.BrironexConvert.ToChar(x.ColumnType) == 'I')) && (GeneralClass.BrironexConvert.ToChar(x.ColumnType) != 'M')).Count + 1;
            int y = 1;
            ColList.Sort(delegate(General.ColumnStr left, General.ColumnStr right) { return left.ColumnSeq.CompareTo(right.ColumnSeq); });
            foreach (General.ColumnStr dataColumn in ColList)
            {
                if (((dataColumn.Visible || dataColumn.IsMandatory == true) || (GeneralClass.BrironexConvert.ToChar(dataColumn.ColumnType) == 'I')) && (GeneralClass.BrironexConvert.ToChar(dataColumn.ColumnType) != 'M'))
                {
                    this.Cols[y].Name = dataColumn.FieldName;
                    this.Cols[y].Caption = General.GetLangCaptions(dataColumn.Caption);
                    this.Cols[y].StyleFixedDisplay.WordWrap = true;                    
                    // Type.GetType returns null for a name it cannot resolve; in the DataType
                    // branch below such a column matches no type and is left-aligned with no
                    // format.
                    this.Cols[y].DataType = Type.GetType(dataColumn.DataType);
                    // ColumnWidth 20 gives 130; -1 gives -6 after truncation and is replaced by
                    // auto-sizing after binding.
                    this.Cols[y].WidthDisplay = (int)(dataColumn.ColumnWidth * 6.5);
                    this.Cols[y].Style.Border.Style = BorderStyleEnum.Flat;
                    this.Cols[y].Style.Border.Color = Color.LightGray;
                    this.Cols[y].Style.Trimming = StringTrimming.EllipsisCharacter;
                    this.Cols[y].Visible = dataColumn.Visible;
                    // Types 'Q', 'A' and 'I' are aligned and formatted by letter whatever their
                    // DataType, and 'I' columns end up hidden even when Visible is true.
                    if (GeneralClass.BrironexConvert.ToChar(dataColumn.ColumnType) == 'Q' || GeneralClass.BrironexConvert.ToChar(dataColumn.ColumnType) == 'A' || GeneralClass.BrironexConvert.ToChar(dataColumn.ColumnType) == 'I' )
                    {
                        this.Cols[y].TextAlignFixed = TextAlignEnum.RightTop;
                        this.Cols[y].TextAlign = TextAlignEnum.RightTop;
                        if (GeneralClass.BrironexConvert.ToChar(dataColumn.ColumnType) == 'Q')
                        { this.Cols[y].Format = General.objSystemDef.NumberFormat; }
                        else if (GeneralClass.BrironexConvert.ToChar(dataColumn.ColumnType) == 'A')
                        {
                            // AmtRoundOfFactorRpt sets the decimals: 3 pads "0" to "000", giving
                            // "##,##0.000" or "0.000"; 0 or 1 leave "0" as is, giving one decimal.
                            if (General.objSystemDef.ThousandSepInAmt == true) { this.Cols[y].Format = "##,##0." + "0".PadRight(General.objSystemDef.AmtRoundOfFactorRpt, '0'); }
                            else { this.Cols[y].Format = "0." + "0".PadRight(General.objSystemDef.AmtRoundOfFactorRpt, '0'); }
                            
                        }
                        else if (GeneralClass.BrironexConvert.ToChar(dataColumn.ColumnType) == 'I')
                        {
                            this.Cols[y].Visible = false;
                        }
                    }
                    else
                    {
                        if (Type.GetType(dataColumn.DataType) == typeof(int) || Type.GetType(dataColumn.DataType) == typeof(int) || Type.GetType(dataColumn.DataType) == typeof(long) )
                        {
                            this.Cols[y].TextAlignFixed = TextAlignEnum.RightTop;
                            this.Cols[y].TextAlign = TextAlignEnum.RightTop;
                        }                        
                        else if (Type.GetType(dataColumn.DataType) == typeof(decimal))
                        {
                            this.Cols[y].TextAlignFixed = TextAlignEnum.RightTop;
                            this.Cols[y].TextAlign = TextAlignEnum.RightTop;
                            if (General.objSystemDef.ThousandSepInAmt == true) { this.Cols[y].Format = "##,##0." + "0".PadRight(General.objSystemDef.AmtRoundOfFactorRpt, '0'); }
                            else { this.Cols[y].Format = "0." + "0".PadRight(General.objSystemDef.AmtRoundOfFactorRpt, '0'); }                            
                        }
                        else
                        {
                            this.Cols[y].TextAlignFixed = TextAlignEnum.LeftTop;
                            this.Cols[y].TextAlign = TextAlignEnum.LeftTop;
                        }
                        if (Type.GetType(dataColumn.DataType) == typeof(DateTime))
                        {
                            if (dataColumn.FieldName.Contains("Expiry") || dataColumn.FieldName.Contains("Mfg"))
                            {
                                this.Cols[y].Format = General.objSystemDef.DateFormatMfgExp;
                            }
                            else
                            {
                                this.Cols[y].Format = General.objSystemDef.DateFormat;
                            }
                        }
                    }
                    y += 1;
                }
            }
         
            this.SetDataBinding(dsReport.Tables[DataMember].DefaultView, "", true);
            this.SetAutoSizeMode(AutoSizeMode.GrowAndShrink);

           
            // Auto-sizing runs after SetDataBinding so it can measure the bound data; it uses the
            // inclusion test plus ColumnWidth == -1 and finds each column by the FieldName given
            // to it above.
            List<General.ColumnStr> AutoSizeList = ColList.FindAll(x => x.ColumnWidth == -1 && ((x.Visible || x.IsMandatory == true)|| (GeneralClass.BrironexConvert.ToChar(x.ColumnType)=='I')) && (GeneralClass.BrironexConvert.ToChar(x.ColumnType) != 'M'));
            foreach (General.ColumnStr dataColumn in AutoSizeList)
            {
                this.AutoSizeCol(this.Cols[dataColumn.FieldName].SafeIndex);
            }
            this.EndUpdate();            
        }


        /// <summary>
        /// Binds the table directly, without the column naming, captions, formats or BeginUpdate
        /// that BindData applies.
        /// </summary>
        public void AssignDataSource(DataSet dsReport, string DataMember)
        {
            this.DataSource = dsReport.Tables[DataMember];            
            this.SetAutoSizeMode(AutoSizeMode.GrowAndShrink);
        }

        #endregion

        #region Others

        /// <summary>
        /// For each outline node at GroupColumn's level, copies the totalon columns found in the
        /// grid from a row below the node into the node row. The level is GroupColumn's 1-based
        /// position in GroupOn; a name missing from GroupOn leaves it 0 and nothing changes. The
        /// source is the row just past the node if it has no children, otherwise just past the row
        /// reached by following first children down.
        /// </summary>
        public void SubTotalOnStringValue(string[] GroupOn, string GroupColumn, string[] totalon)
        {
            int GroupLevel = 0;
            for (int item = 0; item < GroupOn.Length; item++)
            {
                if (GroupOn[item] == GroupColumn)
                {
                    GroupLevel = item + 1;
                    break;
                }

            }

            if (GroupLevel > 0)
            {
                int Lastrow = 0;

                foreach (Row row in this.Rows)
                {
                    if (row.IsNode && row.Node.Level == GroupLevel)
                    {
                        if (row.Node.Children == 0)
                        {
                            Lastrow = row.Index + 1;
                        }
                        else
                        {
                            // Example: GroupOn {"Region","City"} with GroupColumn "City" gives
                            // level 2; a childless level-2 node at row 5 reads row 6, and one
                            // whose first child is a childless row 6 reads row 7.
                            for (Node n = row.Node.FirstChild; n != null; n = n.FirstChild)
                            {
                                Lastrow = n.Row.Index + 1;
                            }

                        }

                        for (int ii = 0; ii < totalon.Length; ii++)
                        {
                            if (this.Cols.Contains(totalon[ii]))
                            {
                                row[totalon[ii]] =this.Rows[Lastrow][totalon[ii]];
                            }
                        }
                    }
                }
            }
        }

        private void BrironexFlexGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (Cols[e.Col].Name.Contains("Qty"))
            {
                if (e.Row > Rows.Fixed && Rows.Count > e.Row && Cols.Count > e.Col &&  this.Rows[e.Row][e.Col] != null)
                {
                    if ((e.Text.EndsWith(".00") || e.Text.EndsWith(".0000")))
                    {
                        e.Text = System.Math.Round(BrironexConvert.ToDecimal(this.Rows[e.Row][e.Col]), 0, MidpointRounding.AwayFromZero).ToString();
                    }
                }
            }
        }
       
        /// <summary>
        /// On a node row, a collapsed node shows the whole outline down to the next level and an
        /// expanded one collapses it to the node's level, then the node is scrolled to the top; for
        /// example a collapsed level-1 node shows levels up to 2 in every group.
        /// </summary>
        private void BrironexFlexGrid_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.Row > 0)
            {
                if (this.Rows[this.Row].IsNode)
                {
                    if (this.Rows[this.Row].Node.Collapsed)
                        this.Tree.Show(this.Rows[this.Row].Node.Level + 1);
                    else
                        this.Tree.Show(this.Rows[this.Row].Node.Level);

                    this.TopRow = this.Row;
                }
                // The event needs a bound grid, at least one row past the fixed rows, a cursor row
                // that is not fixed, and a row foreground equal to SystemColors.WindowText; the
                // White and Black subtotal foregrounds set in SetProperties do not compare equal
                // to that system colour.
                if (DataSource != null && (Rows.Count - Rows.Fixed) > 0 && this.Row > Rows.Fixed - 1 && (Rows[this.Row].StyleDisplay.ForeColor == SystemColors.WindowText))//This wiil call the event only in case where you have any records in the grid 
                {
                    if (CallDoubleClick != null) { CallDoubleClick(sender, e); }
                }
            }
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer setup run first by both constructors; it leaves a single row until data is
        /// bound, and SetProperties overrides some of its values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrironexFlexGrid));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // this
            // 
            this.AllowEditing = false;
            this.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
            this.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ColumnInfo = "1,1,0,0,0,115,Columns:0{Width:18;}\t";
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.Rows.Count = 1;
            this.Rows.DefaultSize = 19;
            this.StyleInfo = resources.GetString("$this.StyleInfo");
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        public delegate void MyEventHandlerOnDoubliCkick(object sender, EventArgs e);//delegate        
    }
}
