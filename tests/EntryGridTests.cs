/*
 * Exercises the entry grid as a host form uses it, with no person at the keyboard. KeyGrid replays
 * keys in WinForms order and Show binds a table the way hosts do. Answer clicks through any modal
 * dialog that a step opens, and Click fires a context-menu item through ToolStrip's mouse
 * handlers. Tests assert on the bound DataTable, where a deleted row keeps its place with ModeForm
 * 2, and on the grid's row, column, selection mode and drop-down state. Two tests add a row to the
 * shared rights table and remove it again in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Xunit;

namespace ZenroLor.Tests
{
    [Collection("UI")]
    public class EntryGridTests
    {
        /// <summary>Keys go the way WinForms sends them: ProcessCmdKey first, then KeyDown and KeyUp.</summary>
        class KeyGrid : BrironexTrueDbGridNew
        {
            public void Press(Keys k, char ch = '\0')
            {
                Message m = new Message();
                // A true result means the grid took the key as a command, so KeyDown and KeyUp are
                // skipped, just as WinForms skips them.
                if (ProcessCmdKey(ref m, k)) return;
                OnKeyDown(new KeyEventArgs(k));
                // Only keys that produce a character get KeyPress; '\0' means none, as for Delete,
                // Tab, the arrows and F4.
                if (ch != '\0') OnKeyPress(new KeyPressEventArgs(ch));
                OnKeyUp(new KeyEventArgs(k));
            }
        }

        /// <summary>A host's list: "--New--" then rows starting with Prefix; the master form gives "Barley".</summary>
        class ListDropDown : BrironexDropDown
        {
            /// <summary>
            /// Number of rows listed after "--New--".
            /// </summary>
            public int Items;
            public ListDropDown() { DisplayMember = "Name"; }
            public override void SetDropDown()
            {
                DataTable t = new DataTable();
                t.Columns.Add("Name");
                t.Rows.Add("--New--");
                // A trailing % is trimmed, so Prefix "R" with Items 2 lists R0 and R1, and Prefix
                // "Rice%" lists Rice0 and Rice1.
                for (int i = 0; i < Items; i++) t.Rows.Add(Prefix.TrimEnd('%') + i);
                DataSource = t;
            }
            public override void OpenMasterForm() { NewValue = "Barley"; }
        }

        /// <summary>
        /// Each host records which export hook the grid's menu called: the C1 form its
        /// parameterless override, the plain form the grid it was given.
        /// </summary>
        class HostC1Form : BrironexC1Form { public string Called = ""; public override void ExportToExcel() { Called = "Excel"; } }
        class HostForm : BrironexForm { public object Called; public override void ExportToExcel(BrironexTrueDbGridNew dg) { Called = dg; } }

        static DataTable Items(params string[] products)
        {
            DataTable t = new DataTable("Items");
            t.Columns.Add("Product");
            t.Columns.Add("Qty", typeof(decimal));
            t.Columns.Add("ModeForm", typeof(int));
            t.Columns.Add("PrevModeForm", typeof(int));
            // With no names given there are three products, and every row starts with Qty 1 and
            // both mode columns at 1.
            foreach (string p in products.Length > 0 ? products : new[] { "Rice", "Rye", "Lentils" }) t.Rows.Add(p, 1m, 1, 1);
            // AcceptChanges makes every row Unchanged, so a commit shows in RowState and Escape
            // rolls back to these values.
            t.AcceptChanges();
            return t;
        }

        /// <summary>Shows the grid on the form and binds it as a host does: bind, hide the mode columns, bind again holding them.</summary>
        static KeyGrid Show(Form form, object source, string member = "")
        {
            KeyGrid g = new KeyGrid { Dock = DockStyle.Fill };
            form.Controls.Add(g);
            form.Show();
            g.SetBinding(source, member, false);
            // Hiding both mode columns leaves only Product and Qty visible, which is why RightCol
            // reads 1.
            foreach (string c in new[] { "ModeForm", "PrevModeForm" }) if (g.ContainsColumn(c)) g.Splits[0].DisplayColumns[c].Visible = false;
            g.SetBinding(source, member, true);
            g.Focus();
            return g;
        }

        /// <summary>Runs act and presses the named button of the dialog it opens; gives back the dialog's caption and message.</summary>
        static string[] Answer(string button, Action act)
        {
            // Stays null if no modal form appears while act runs.
            string[] shown = null;
            Func<Control, IEnumerable<Control>> all = null;
            // Walks a control and all its descendants, so buttons nested in containers are found
            // too.
            all = c => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(all(k)));
            using (Timer t = new Timer { Interval = 50 })
            {
                // The timer ticks on the UI thread inside the dialog's modal loop, which lets it
                // reach the box while act is still blocked.
                t.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (box == null) return;
                    // The message is read from the private msgbox_text field by reflection; a
                    // dialog without that field gives null.
                    shown = new[] { box.Text, (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) };
                    // Button texts are compared with & removed, so "&Yes" matches "Yes"; First
                    // throws if no button matches.
                    all(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
                };
                t.Start();
                act();
            }
            return shown;
        }

        /// <summary>Opens the grid's menu and clicks the item as the mouse does: over it, then up.</summary>
        static void Click(BrironexTrueDbGridNew g, string item)
        {
            // The menu has to be shown before its items have bounds.
            g.CTMSGrid.Show(g, Point.Empty);
            Rectangle b = g.CTMSGrid.Items[item].Bounds;
            foreach (string on in new[] { "OnMouseMove", "OnMouseUp" })
            {
                // Both handlers are protected, so they are called through reflection. The move
                // puts the mouse over the item before the button goes up at 5,5 inside it, as a
                // real click does.
                typeof(ToolStrip).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g.CTMSGrid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, b.X + 5, b.Y + 5, 0) });
            }
        }

        static string Shown(KeyGrid g)
        {
            // Counts only visible rows, because filtering hides rows instead of removing them; for
            // example "Rice,Rye".
            return string.Join(",", Enumerable.Range(0, g.RowCount).Where(r => g.Splits[0].Rows[r].Visible).Select(r => g.Columns[0].CellText(r)));
        }

        [Fact]
        public void HostBindsEditsAndDeletesRows()
        {
            using (Form form = new Form())
            {
                DataTable t = Items();
                KeyGrid g = Show(form, t);
                // dtGrid is the bound table itself.
                Assert.Same(t, g.dtGrid);
                Assert.Equal(1, g.RightCol);
                g.Row = 1;
                g.Col = 1;
                g.EditActive = true;
                g.Columns["Qty"].Text = "5";
                g.UpdateData();
                Assert.Equal(5m, t.Rows[1]["Qty"]);
                // Delete marks row 1 with ModeForm 2 and keeps it, so RowCount stays at 3.
                g.Press(Keys.Delete);
                Assert.Equal(3, g.RowCount);
                Assert.Equal(2, t.Rows[1]["ModeForm"]);
                g.Row = 2;
                // Ctrl+minus marks the current row in the same way.
                g.Press(Keys.Control | Keys.OemMinus);
                Assert.Equal(2, t.Rows[2]["ModeForm"]);
            }
        }

        [Fact]
        public void DropDownColumnTakesOnlyListTextOrTheMasterFormsNewValue()
        {
            using (Form form = new Form())
            {
                DataTable t = Items();
                KeyGrid g = Show(form, t);
                ListDropDown dd = new ListDropDown { Items = 2, Prefix = "R" };
                dd.SetDropDown();
                // The list holds --New--, R0 and R1.
                g.SetDropDown(dd, "Product");
                g.Splits[0].DisplayColumns["Product"].Button = true;
                g.EditActive = true;
                g.Columns["Product"].Text = "Oats";
                g.UpdateData();
                // "Oats" is not in the list, so it is refused: editing stays active and the row
                // keeps Rice.
                Assert.True(g.EditActive);
                Assert.Equal("Rice", t.Rows[0]["Product"]);
                g.Columns["Product"].Text = "R1";
                g.UpdateData();
                Assert.Equal("R1", t.Rows[0]["Product"]);
                g.EditActive = true;
                g.Columns["Product"].Text = "--New--";
                g.UpdateData();
                // Choosing --New-- opens the master form, and its NewValue Barley is stored.
                Assert.Equal("Barley", t.Rows[0]["Product"]);
            }
        }

        [Fact]
        public void TypingIntoAListColumnOpensItsListAndARefusedValueReopensIt()
        {
            using (Form form = new Form())
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(Items());
                KeyGrid g = Show(form, ds, "Items");
                ListDropDown dd = new ListDropDown { Items = 2 };
                g.SetDropDown(dd, "Product");
                g.Splits[0].DisplayColumns["Product"].Button = true;
                // A typed letter goes into the cell and drops the list open.
                g.Press(Keys.R, 'R');
                // DoEvents lets the messages posted by the grid run before the asserts.
                Application.DoEvents();
                Assert.Equal(new object[] { "R", true }, new object[] { g.Columns["Product"].Text, dd.DroppedDown });
                g.Press(Keys.Tab);
                Application.DoEvents();
                // Tab with "R", which is not in the list, is refused: the list is open again and
                // the row keeps Rice.
                Assert.Equal(new object[] { "R", true, "Rice" }, new object[] { g.Columns["Product"].Text, dd.DroppedDown, ds.Tables[0].Rows[0]["Product"] });
            }
        }

        [Fact]
        public void ReferenceCheckAndHostRefuseAChange()
        {
            using (Form form = new Form())
            {
                DataTable t = Items();
                KeyGrid g = Show(form, t);
                g.RefField = "Product";
                // CheckRefrence returning true refuses the change to the RefField column, and the
                // host cancels Qty in BeforeColumnUpdate, so neither edit reaches the row.
                g.CheckRefrence += () => true;
                g.BeforeColumnUpdate += (s, e) => e.Cancel = e.Column.DataColumn.DataField == "Qty";
                foreach (int col in new[] { 0, 1 })
                {
                    g.Col = col;
                    g.EditActive = true;
                    g.Columns[col].Text = "9";
                    g.UpdateData();
                    g.EditActive = false;
                }
                Assert.Equal(new object[] { "Rice", 1m }, new[] { t.Rows[0]["Product"], t.Rows[0]["Qty"] });
            }
        }

        [Fact]
        public void DosEnterOnRightColCommitsTheRowAndEscapeRollsItBack()
        {
            using (Form form = new Form())
            {
                DataTable t = Items();
                KeyGrid g = Show(form, t);
                g.EnterKeyAction = BrironexTrueDbGridNew.EnterKeyEnum.DOS;
                g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // In DOS mode the first Enter switches from row selection to cell selection, and
                // the second moves to column 1, the right column.
                g.Press(Keys.Enter);
                Assert.Equal(DataGridViewSelectionMode.CellSelect, g.SelectionMode);
                g.Press(Keys.Enter);
                Assert.Equal(1, g.Col);
                g.EditActive = true;
                g.Columns["Qty"].Text = "7";
                // Enter on the right column commits the row: it is Unchanged again with Qty 7, and
                // the grid returns to row selection.
                g.Press(Keys.Enter);
                Assert.Equal(new object[] { "Rice", 7m, DataRowState.Unchanged }, new[] { t.Rows[0]["Product"], t.Rows[0]["Qty"], t.Rows[0].RowState });
                Assert.Equal(DataGridViewSelectionMode.FullRowSelect, g.SelectionMode);
                g.Press(Keys.Enter);
                g.EditActive = true;
                g.Columns["Product"].Text = "Oats";
                g.Press(Keys.Enter);
                Assert.Equal("Oats", t.Rows[0]["Product"]);
                // Escape rolls the row back to its last committed values, so Oats reverts to Rice,
                // and row selection returns.
                g.Press(Keys.Escape);
                Assert.Equal("Rice", t.Rows[0]["Product"]);
                Assert.Equal(DataGridViewSelectionMode.FullRowSelect, g.SelectionMode);
            }
        }

        [Theory]
        [InlineData(DataGridViewSelectionMode.FullRowSelect, Keys.Down, 7, 1)]
        [InlineData(DataGridViewSelectionMode.FullRowSelect, Keys.Next, 11, 1)]
        [InlineData(DataGridViewSelectionMode.FullRowSelect, Keys.Prior, 1, 1)]
        [InlineData(DataGridViewSelectionMode.CellSelect, Keys.Up, 6, 0)]
        public void DosArrowsMoveRowsInRowModeAndColumnsInCellMode(DataGridViewSelectionMode mode, Keys key, int row, int col)
        {
            using (Form form = new Form())
            {
                // Twelve rows, P0 to P11, starting on row 6, column 1. In row mode Down goes to 7,
                // PageDown to the last row 11 and PageUp to 1. In cell mode Up moves one column
                // left to 0 and stays on row 6.
                KeyGrid g = Show(form, Items(Enumerable.Range(0, 12).Select(i => "P" + i).ToArray()));
                g.Row = 6;
                g.Col = 1;
                g.EnterKeyAction = BrironexTrueDbGridNew.EnterKeyEnum.DOS;
                g.SelectionMode = mode;
                g.Press(key);
                Assert.Equal(new[] { row, col }, new[] { g.Row, g.Col });
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DownOnTheLastRowOpensTheAddNewRowUnlessBeforeAddNewCancels(bool cancel)
        {
            using (Form form = new Form())
            {
                DataTable t = Items();
                KeyGrid g = Show(form, t);
                int added = 0;
                g.BeforeAddNew += (s, e) => e.Cancel = cancel;
                g.OnAddNewRow += (s, e) => added++;
                g.EnterKeyAction = BrironexTrueDbGridNew.EnterKeyEnum.DOS;
                g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                g.Row = 2;
                // From the last of three rows, Down lands on row 3, the add-new row.
                g.Press(Keys.Down);
                Assert.Equal(3, g.Row);
                // Starting an edit there adds a fourth table row and raises OnAddNewRow. If
                // BeforeAddNew cancels, the table keeps three rows and editing does not start.
                g.EditActive = true;
                Assert.Equal(new[] { cancel ? 3 : 4, cancel ? 0 : 1 }, new[] { t.Rows.Count, added });
                Assert.Equal(!cancel, g.EditActive);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MenuDeleteMarksTheRowUnlessDeleteCheckRefusesAndCtrlZPutsItBack(bool allowed)
        {
            using (Form form = new Form())
            {
                DataTable t = Items();
                KeyGrid g = Show(form, t);
                // The handler's answer decides the delete: ModeForm becomes 2 only when it is
                // allowed, and after Ctrl+Z it is 1 in both cases.
                g.DeleteCheck += (s, e) => allowed;
                Click(g, "mnuItemDelete");
                Assert.Equal(allowed ? 2 : 1, t.Rows[0]["ModeForm"]);
                g.Press(Keys.Control | Keys.Z);
                Assert.Equal(1, t.Rows[0]["ModeForm"]);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MenuItemsFollowFlagsAndRightsAndCallTheHostFormsHook(bool c1Host)
        {
            // The added rights row's second value is false for the C1 host and true otherwise;
            // finally removes the row so the shared table is left as it was.
            DataRow right = SystemClass.General.gbldsRights.Tables[0].Rows.Add(1, !c1Host);
            try
            {
                using (Form form = c1Host ? new HostC1Form() : (Form)new HostForm())
                {
                    KeyGrid g = Show(form, Items());
                    g.IsExtraFeature = true;
                    g.AllowDelete = false;
                    Click(g, "mnuItemExportToExcel");
                    // Delete is unavailable because AllowDelete is false, export to text is
                    // available, and setting the grid layout is available only with the C1 host.
                    Assert.Equal(new[] { false, true, c1Host }, new[] { "mnuItemDelete", "mnuItemExportToText", "mnuItemSetGridLayout" }.Select(i => g.CTMSGrid.Items[i].Available));
                    Assert.Equal(c1Host ? "Excel" : (object)g, (form as HostC1Form)?.Called ?? ((HostForm)form).Called);
                }
            }
            finally
            {
                right.Table.Rows.Remove(right);
            }
        }

        [Fact]
        public void ExportGridLayoutWritesTheLayoutFileNamedAfterFormAndGrid()
        {
            // The layout file is named from the form name followed by the grid name. Because the
            // form name is a temp path, HostItems.xml ends up in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), "HostItems.xml");
            DataRow right = SystemClass.General.gbldsRights.Tables[0].Rows.Add(1, false);
            try
            {
                using (Form form = new Form { Name = Path.Combine(Path.GetTempPath(), "Host") })
                {
                    KeyGrid g = Show(form, Items());
                    g.Name = "Items";
                    // The export opens a Save As dialog, and Save is pressed.
                    Assert.Equal("Save As", Answer("Save", () => Click(g, "mnuItemExportGridLayout"))[0]);
                    Assert.Contains("<DataField>Qty</DataField>", File.ReadAllText(file));
                }
            }
            finally
            {
                right.Table.Rows.Remove(right);
                File.Delete(file);
            }
        }

        /// <summary>
        /// Matching ignores case and % stands for any text: "%ri% " finds ri anywhere, while "r% "
        /// needs r at the start and so leaves out Brown Rice. The last case narrows the pattern and
        /// shortens it again, bringing the hidden rows back.
        /// </summary>
        [Theory]
        [InlineData("%ri% ", "Rice,Brown Rice")]
        [InlineData("%ls ", "Lentils")]
        [InlineData("r% ", "Rice,Rye")]
        [InlineData("br ", "Brown Rice")]
        [InlineData("r|ri|ri |ri|r|r ", "Rice,Rye")]
        public void QuickFilterNarrowsToThePatternAndWidensWhenShorter(string keys, string shown)
        {
            using (Form form = new Form())
            {
                KeyGrid g = Show(form, Items("Rice", "Rye", "Lentils", "Brown Rice"));
                // Each case starts from one visible row, so it also checks that the earlier filter
                // is replaced.
                g.Columns["Product"].FilterText = "%brown rice% ";
                Assert.Equal("Brown Rice", Shown(g));
                foreach (string filter in keys.Split('|')) g.Columns["Product"].FilterText = filter;
                Assert.Equal(shown, Shown(g));
            }
        }

        [Fact]
        public void AutoCompleteHandsOnTheLikeFilterAndPagesOnAtTheLastRow()
        {
            using (Form form = new Form())
            {
                DataTable t = Items();
                t.Columns.Add("Description");
                t.Columns.Add("Barcode", typeof(long));
                KeyGrid g = Show(form, t);
                // With filtering off and auto-complete on, every FilterText raises
                // AutoCompleteFilter with the Like clauses built so far and a row count.
                g.IsFilter = false;
                g.IsAutoComplete = true;
                List<string> got = new List<string>();
                g.AutoCompleteFilter += (s, e, filter, rows) => got.Add(filter + "|" + rows);
                g.Columns["Description"].FilterText = "x";
                g.Columns["Barcode"].FilterText = "89";
                g.Columns["Product"].FilterText = "o'k";
                g.Row = 2;
                g.Press(Keys.Down);
                string both = " And Product Like 'o''k%' And Barcode Like '89%'";
                // Description's "x" adds no clause, and Barcode adds its Like clause. Product's
                // o'k has its quote doubled and its clause placed first. Down from the last row
                // raises the event once more, with the count grown from 45 to 90.
                Assert.Equal(new[] { "|45", " And Barcode Like '89%'|45", both + "|45", both + "|90" }, got);
            }
        }

        [Theory]
        [InlineData(0, 100, 0)]
        [InlineData(2, 165, 2)]
        [InlineData(4, 200, 2)]
        public void DropDownOpensPastNewAtItsRowsHeightAndKeepsTheRowItClosedOn(int items, int height, int lastRow)
        {
            using (Form form = new Form())
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(Items());
                KeyGrid g = Show(form, ds, "Items");
                ListDropDown dd = new ListDropDown { Items = items, Width = 150 };
                g.SetDropDown(dd, "Product");
                // F4 opens the list, and its Prefix comes from the cell text Rice followed by %.
                g.Press(Keys.F4);
                Assert.Equal("Rice%", dd.Prefix);
                // Height follows the number of rows: 100 with none past --New--, 165 with two and
                // 200 with four. When there are rows to choose, the list opens on row 1, past
                // --New--.
                Assert.Equal(new[] { height, items > 0 ? 1 : 0 }, new[] { dd.Height, dd.Row });
                Assert.True(dd.DroppedDown);
                g.Press(Keys.Down);
                g.Press(Keys.Enter);
                Assert.False(dd.DroppedDown);
                // Down then Enter closes the list, and LastRow keeps the row it closed on: 2 with
                // two or four rows, 0 with none.
                Assert.Equal(lastRow, dd.LastRow);
            }
        }

        [Theory]
        [InlineData("Items", "Items")]
        [InlineData("Sales Invoice (Counter) - Main Branch Office", "Sales Invoice")]
        [InlineData("Purchase Invoice Entry For The Head Office", "Purchase Invoice Entry For T")]
        public void BadValueNamesTheColumnUnderTheFormsHeading(string formText, string heading)
        {
            using (Form form = new Form { Text = formText })
            {
                DataTable t = Items();
                KeyGrid g = Show(form, t);
                g.Col = 1;
                g.EditActive = true;
                g.Columns["Qty"].Text = "abc";
                // The caption comes from the form text: it ends before the parenthesis in the
                // second case and is cut to 28 characters in the third. The refused text leaves
                // Qty at 1.
                Assert.Equal(new[] { heading, "Please Enter Valid Data For Qty" }, Answer("OK", g.UpdateData));
                Assert.Equal(1m, t.Rows[0]["Qty"]);
            }
        }

        [Fact]
        public void RowStylesMarkTheChosenCategoryDeletedAndLinkedRows()
        {
            // The form font is set so the test can check that the struck-out style keeps its name.
            using (Form form = new Form { Font = new Font("DejaVu Serif", 10f) })
            {
                DataTable t = Items("Rice", "Rye", "Lentils", "Oats");
                t.Columns.Add("ProdCatgColor", typeof(int));
                t.Columns.Add("FKLinkedProdID", typeof(long));
                t.Rows[1]["ProdCatgColor"] = Color.Gold.ToArgb();
                t.Rows[2]["ModeForm"] = 2;
                t.Rows[3]["FKLinkedProdID"] = 15L;
                KeyGrid g = Show(form, t);
                g.RowIndex = 0;
                Dictionary<int, Style> rows = new Dictionary<int, Style>();
                Dictionary<string, AlignHorzEnum> align = new Dictionary<string, AlignHorzEnum>();
                g.FetchRowStyle += (s, e) => rows[e.Row] = e.CellStyle;
                g.FetchCellStyle += (s, e) => align[e.Column.DataColumn.DataField] = e.CellStyle.HorizontalAlignment;
                g.Refresh();
                // Row 0 is current and takes InactiveCaption, row 1 its ProdCatgColor, and row 3,
                // which has a linked product id, LightGray.
                Assert.Equal(new[] { SystemColors.InactiveCaption.ToArgb(), Color.Gold.ToArgb(), Color.LightGray.ToArgb() }, new[] { 0, 1, 3 }.Select(r => rows[r].BackColor.ToArgb()));
                // Row 2, marked deleted, is struck through in the form's font.
                Assert.Equal(new object[] { true, "DejaVu Serif" }, new object[] { rows[2].Font.Strikeout, rows[2].Font.Name });
                // Text in Product sits to the left and the decimal Qty to the right.
                Assert.Equal(new[] { AlignHorzEnum.Near, AlignHorzEnum.Far }, new[] { align["Product"], align["Qty"] });
            }
        }

        [Fact]
        public void ClearedNumberStoresZeroAndReplacingAVirtualProductSwitchesItsParts()
        {
            using (Form form = new Form())
            {
                DataTable t = Items("Rice", "Kit", "Part A", "Part B");
                t.Columns.Add("FKProdID", typeof(long));
                t.Columns.Add("FKLinkedProdID", typeof(long));
                // Each pair is FKProdID and FKLinkedProdID: Kit is product 15 with -1 as its link,
                // and Part A and Part B link to 15.
                long[,] ids = { { 10, 0 }, { 15, -1 }, { 21, 15 }, { 22, 15 } };
                for (int r = 0; r < 4; r++) t.Rows[r].ItemArray = new object[] { t.Rows[r][0], 1m, 1, 1, ids[r, 0], ids[r, 1] };
                KeyGrid g = Show(form, t);
                Action<int, string> type = (col, text) => { g.Col = col; g.EditActive = true; g.Columns[col].Text = text; g.UpdateData(); };
                // A cleared number cell stores 0.
                type(1, "");
                Assert.Equal(0m, t.Rows[0]["Qty"]);
                g.Row = 1;
                // Changing Kit's id to 16 marks both parts linked to 15 as deleted.
                type(4, "16");
                Assert.Equal(new object[] { 2, 2 }, new[] { t.Rows[2]["ModeForm"], t.Rows[3]["ModeForm"] });
                type(4, "15");
                // With the id back at 15, editing Kit's Qty asks a "Virtual Item" question. Yes
                // restores both parts to ModeForm 1 and stores Qty 3.
                Assert.Equal("Virtual Item", Answer("Yes", () => type(1, "3"))[0]);
                Assert.Equal(new object[] { 1, 1, 3m }, new[] { t.Rows[2]["ModeForm"], t.Rows[3]["ModeForm"], t.Rows[1]["Qty"] });
            }
        }
    }
}
