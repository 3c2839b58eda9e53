/*
 * Covers the two grids hosts use for lists and reports. ClickGrid feeds cell and header clicks
 * into BrironexDataGridView to check which record stays selected across SetActiveRows, SetFind and
 * a header click. The BrironexFlexGrid facts bind either a whole table or a ColumnStr list that
 * picks, orders and sizes columns. They then read back captions, formats, alignment and widths,
 * drag column and row edges through the grid's protected mouse handlers, and check
 * SubTotalOnStringValue. Facts that change the General caption map or objSystemDef restore them in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SystemClass;
using Xunit;

namespace ZenroLor.Tests
{
    [Collection("UI")]
    public class ReportGridTests
    {
        class ClickGrid : BrironexDataGridView
        {
            /// <summary>
            /// Reports row 0 of the given column, as a mouse click on that cell would.
            /// </summary>
            public void ClickCell(int col) { OnCellClick(new DataGridViewCellEventArgs(col, 0)); }
            /// <summary>
            /// Row -1 marks the header; the mouse data is a single left click at (1, 1).
            /// </summary>
            public void ClickHeader(int col) { OnColumnHeaderMouseClick(new DataGridViewCellMouseEventArgs(col, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0))); }
        }

        static DataSet Items()
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("Items");
            dt.Columns.Add("Product", typeof(string));
            dt.Columns.Add("Qty", typeof(decimal));
            dt.Columns.Add("Amount", typeof(decimal));
            dt.Columns.Add("Billed", typeof(DateTime));
            dt.Rows.Add("Rice", 2m, 1240.5m, new DateTime(2024, 3, 1));
            dt.Rows.Add("Lentils", 1.5m, 180m, new DateTime(2024, 3, 2));
            return ds;
        }

        static General.ColumnStr Col(string field, string type, int seq, bool visible, bool mandatory, string colType, int width)
        {
            // The caption repeats the field name, so the caption map translates it as it does for
            // a bound column.
            return new General.ColumnStr { FieldName = field, Caption = field, DataType = type, ColumnSeq = seq, Visible = visible, IsMandatory = mandatory, ColumnType = colType, ColumnWidth = width };
        }

        [Fact]
        public void RecordGridSelectsTheLastRowThenTheFoundRowAndKeepsItOnAHeaderClick()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Rows.Add(1, "Delta");
            dt.Rows.Add(2, "Charlie");
            dt.Rows.Add(3, "Alpha");
            dt.Rows.Add(4, "Bravo");
            using (Form form = new Form())
            {
                ClickGrid grid = new ClickGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.GridDataTable = dt;
                grid.FieldName = "ID";
                grid.FieldName1 = "Name";
                // With ID as the key field, SetActiveRows selects the last row, Bravo, and
                // DisplayRow reports 4.
                grid.SetActiveRows();
                Assert.Equal("Bravo", grid.CurrentCell.Value);
                Assert.Equal(4, grid.DisplayRow);

                grid.ClickCell(1);
                // Applied after the Name column was clicked; SetFind must then move the current
                // cell and the selection to Charlie at row index 2.
                grid.FilterExpression = " LIKE 'C%'";
                grid.SetFind();
                Assert.Equal("Charlie", grid.CurrentCell.Value);
                Assert.Equal(2, grid.CurrentCell.RowIndex);
                Assert.True(grid.Rows[2].Selected);
                Assert.Equal(2, grid.DisplayRow);

                // After the header click, Charlie's row index becomes 1 while it stays the current
                // record.
                grid.ClickHeader(0);
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                Assert.Equal("Charlie", grid.CurrentCell.Value);

                grid.FieldName = "Name";
                // With Name as the key field, re-running SetActiveRows keeps Charlie instead of
                // jumping to the last row.
                grid.SetActiveRows();
                Assert.Equal("Charlie", grid.CurrentCell.Value);
            }
        }

        /// <summary>The mouse pressed at (x, y), moved by (dx, dy) and released.</summary>
        static void Drag(Control grid, int x, int y, int dx, int dy)
        {
            // The C1FlexGrid handlers are protected, so reflection invokes them. Only the press
            // uses (x, y); the move and the release both use the point shifted by (dx, dy).
            foreach (string on in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
            {
                typeof(C1FlexGrid).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, on == "OnMouseDown" ? x : x + dx, on == "OnMouseDown" ? y : y + dy, 0) });
            }
        }

        [Fact]
        public void ReportGridBindsATableAndAColumnListReadBackByColumn()
        {
            General.gblLangCaptions["Product"] = "Article";
            try
            {
                using (Form form = new Form())
                {
                    BrironexFlexGrid grid = new BrironexFlexGrid(0, 0, 400, 200, "grdReport", 0);
                    form.Controls.Add(grid);
                    form.Show();
                    grid.BindData(Items(), "Items");
                    // Column 0 is the fixed column, followed by the four table columns; row 1 is
                    // the first data row.
                    Assert.Equal(5, grid.Cols.Count);
                    Assert.Equal("Article", grid.Cols[1].Caption);
                    Assert.Equal("Lentils", grid.Rows[2]["Product"]);
                    Assert.Equal(1240.5m, grid.Rows[1]["Amount"]);
                    // Decimal columns align right and string columns align left; Qty, Amount and
                    // Billed get the formats listed below.
                    Assert.Equal(TextAlignEnum.RightTop, grid.Cols["Qty"].TextAlign);
                    Assert.Equal(TextAlignEnum.LeftTop, grid.Cols["Product"].TextAlign);
                    Assert.Equal(new[] { "0.00", "#,##0.00", "dd/MM/yyyy" }, new[] { "Qty", "Amount", "Billed" }.Select(c => grid.Cols[c].Format));

                    // A row edge dragged 10 down sizes every row; a column edge can still be dragged after it.
                    int height = grid.Rows.DefaultSize, width = grid.Cols[1].WidthDisplay;
                    // x lies in the middle of column 0 and y at 2 × height, the bottom edge of row
                    // 1, so this drag grabs a row border. The next drag grabs column 1's right
                    // edge in the top row.
                    Drag(grid, grid.Cols[0].WidthDisplay / 2, 2 * height, 0, 10);
                    Drag(grid, grid.Cols[0].WidthDisplay + width, 2, 15, 0);
                    // Both sizes grow by exactly the dragged distances.
                    Assert.Equal(new[] { height + 10, width + 15 }, new[] { grid.Rows.DefaultSize, grid.Cols[1].WidthDisplay });

                    // The sequence numbers reorder the list, putting Product before Amount.
                    grid.BindData(new List<General.ColumnStr> {
                        Col("Amount", "System.Decimal", 2, true, false, "A", 20),
                        Col("Product", "System.String", 1, true, false, "", -1) }, Items(), "Items");
                    Assert.Equal(new[] { "Product", "Amount" }, new[] { grid.Cols[1].Name, grid.Cols[2].Name });
                    Assert.Equal("Article", grid.Cols[1].Caption);
                    Assert.Equal(180m, grid.Rows[2]["Amount"]);
                    // A width of -1 sizes Product to its widest text, caption or value, plus 4
                    // pixels; Amount's listed width of 20 shows as 130.
                    Assert.Equal(new[] { "Article", "Rice", "Lentils" }.Max(t => TextRenderer.MeasureText(t, grid.Font).Width) + 4, grid.Cols[1].WidthDisplay);
                    Assert.Equal(130, grid.Cols[2].WidthDisplay);

                    DataSet dsCustomers = new DataSet();
                    dsCustomers.Tables.Add("Customers").Columns.Add("Customer", typeof(string));
                    dsCustomers.Tables[0].Rows.Add("Asha Traders");
                    // AssignDataSource replaces the bound columns with those of the new table,
                    // leaving the fixed column and Customer.
                    grid.AssignDataSource(dsCustomers, "Customers");
                    Assert.Equal(new object[] { 2, "Customer", "Asha Traders" }, new[] { grid.Cols.Count, grid.Cols[1].Name, grid.Rows[1][1] });
                }
            }
            finally
            {
                General.gblLangCaptions.Remove("Product");
            }
        }

        [Fact]
        public void ColumnListKeepsVisibleMandatoryAndHiddenColumnsInSequenceButNeverM()
        {
            BrironexFlexGrid grid = new BrironexFlexGrid();
            List<General.ColumnStr> list = new List<General.ColumnStr> {
                Col("Billed", "System.DateTime", 4, true, false, "", 10),
                Col("Qty", "System.Decimal", 3, true, false, "Q", 10),
                Col("Amount", "System.Decimal", 0, true, false, "M", 10),
                Col("Product", "System.String", 1, false, true, "", 10),
                Col("Code", "System.String", 5, false, false, "I", 10),
                Col("Batch", "System.String", 6, false, false, "", 10),
                Col("ID", "System.Int32", 2, true, false, "I", 10) };
            grid.BindData(list, Items(), "Items");
            // In ColumnSeq order, Amount (type M) is dropped although it is visible, and Batch
            // (hidden, not mandatory) is dropped. Product stays because it is mandatory, and both
            // type-I columns are kept.
            Assert.Equal("Product ID Qty Billed Code", string.Join(" ", Enumerable.Range(1, grid.Cols.Count - 1).Select(c => grid.Cols[c].Name)));
            // Product and the two type-I columns are hidden, ID even though its entry says
            // visible; Qty and Billed are shown.
            Assert.Equal(new[] { false, false, true, true, false }, Enumerable.Range(1, 5).Select(c => grid.Cols[c].Visible));
            Assert.Equal("0.00", grid.Cols["Qty"].Format);
            // ID is listed as an Int32 column and aligns right like the decimals.
            Assert.Equal(TextAlignEnum.RightTop, grid.Cols["ID"].TextAlign);
            Assert.Equal("dd/MM/yyyy", grid.Cols["Billed"].Format);
            Assert.Equal(2m, grid.Rows[1]["Qty"]);
        }

        [Theory]
        [InlineData(2, "#,##0.00", "##,##0.00")]
        [InlineData(3, "0.000", "##,##0.000")]
        [InlineData(4, "0.0000", "##,##0.0000")]
        [InlineData(1, "0.00", "##,##0.0")]
        public void AmountColumnsFormatByTheRoundOffFactor(int factor, string tableFormat, string listFormat)
        {
            General.SystemDef saved = General.objSystemDef;
            // Both round-off fields get the factor. Factor 3 gives 0.000 for a bound table and
            // ##,##0.000 for a column list, while factor 1 still gives 0.00 for the table.
            General.objSystemDef = new General.SystemDef { AmountRoundOfFactor = factor, AmtRoundOfFactorRpt = factor };
            try
            {
                BrironexFlexGrid grid = new BrironexFlexGrid();
                grid.BindData(Items(), "Items");
                Assert.Equal(tableFormat, grid.Cols["Amount"].Format);
                grid.BindData(new List<General.ColumnStr> { Col("Amount", "System.Decimal", 1, true, false, "A", 10) }, Items(), "Items");
                Assert.Equal(listFormat, grid.Cols["Amount"].Format);
            }
            finally
            {
                General.objSystemDef = saved;
            }
        }

        [Theory]
        [InlineData("City", "- a a b b")]
        [InlineData("Region", "a - a - b")]
        [InlineData("Item", "- - a - b")]
        public void SubTotalCopiesTheValueBelowIntoTheGroupsNodeRows(string groupColumn, string expected)
        {
            BrironexFlexGrid grid = new BrironexFlexGrid();
            grid.Cols.Count = 2;
            grid.Cols[1].Name = "Name";
            grid.Rows.Count = 6;
            // Levels for rows 1 to 5: 0 means a data row and any other value a node row of that
            // level. Rows 1, 2 and 4 are therefore nodes, and rows 3 and 5 hold a and b.
            int[] levels = { 1, 2, 0, 2, 0 };
            for (int r = 1; r < 6; r++)
            {
                grid.Rows[r].IsNode = levels[r - 1] > 0;
                if (grid.Rows[r].IsNode) grid.Rows[r].Node.Level = levels[r - 1];
            }
            grid.Rows[3]["Name"] = "a";
            grid.Rows[5]["Name"] = "b";
            // Region is level 1 and City level 2 by their position in the array, and each node row
            // of the chosen level takes the name from the nearest data row below it. City fills
            // rows 2 and 4 with a and b, Region fills row 1 with a, and Item, which is not in the
            // array, changes nothing. The Missing column name does not stop the call.
            grid.SubTotalOnStringValue(new[] { "Region", "City" }, groupColumn, new[] { "Name", "Missing" });
            Assert.Equal(expected, string.Join(" ", Enumerable.Range(1, 5).Select(r => grid.Rows[r]["Name"] ?? "-")));
        }
    }
}
