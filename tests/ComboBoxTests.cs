/*
 * Drives a lookup combo box through a subclass whose SetDropDown answers each reload from an
 * in-memory table and records the prefix and row count it was asked for. Tests can therefore check
 * when reloads happen and what the list holds. Most tests put the combo on a shown form between
 * two text boxes and send keys or focus changes. They then compare the recorded loads, the list,
 * the text, the selected value and the counts of ValueChange, SelectionChangeCommit and
 * AfterLeave. The others call SetData, SetSelectedValue, AddItemArray, GetddList or the key filter
 * without a form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZenroLor.Tests
{
    /// <summary>
    /// Shares the UI collection with the caption tests, so the two never show forms at the same
    /// time.
    /// </summary>
    [Collection("UI")]
    public class ComboBoxTests
    {
        /// <summary>
        /// A host's lookup: SetDropDown fills dtList with at most RecordCount rows of the table the
        /// test holds whose Name is like the prefix, as a query would.
        /// </summary>
        class ItemCombo : BrironexComboBox
        {
            /// <summary>
            /// Fifty rows named A00 to A49 with ItemID 1 to 50; a test may replace the rows before
            /// showing the combo.
            /// </summary>
            public DataTable Source = ItemTable(50);
            /// <summary>
            /// One entry per SetDropDown call: the prefix, a space and the row count, for example
            /// "A% 15".
            /// </summary>
            public List<string> Loads = new List<string>();

            public ItemCombo()
            {
                // Name is both the shown column and the unique column, and ItemID is the value, so
                // SelectedValue comes back as a long.
                DisplayMem = UniqueColumn = "Name";
                ValueMem = "ItemID";
            }

            public override void SetDropDown(string Prefix, int RecordCount)
            {
                Loads.Add(Prefix + " " + RecordCount);
                // Clone copies the columns but no rows; then at most RecordCount matching rows are
                // imported and GetddList binds the result, so "A%" with 15 yields A00 to A14.
                dtList = Source.Clone();
                foreach (DataRow row in Source.Select("Name LIKE '" + Prefix + "'").Take(RecordCount))
                    dtList.ImportRow(row);
                GetddList();
            }

            public void Type(Keys key)
            {
                // The key goes through ProcessCmdKey, which is where the tests see a reload start:
                // typing A records "A% 15".
                Message msg = Message.Create(Handle, 0x100, (IntPtr)key, IntPtr.Zero);
                ProcessCmdKey(ref msg, key);
            }

            /// <summary>A typed key: the reload key, the character, then the key's release.</summary>
            public void Press(char c)
            {
                // Letter key codes equal the upper-case character codes, so 'c' becomes Keys.C,
                // while '\b' and '\r' already equal Keys.Back and Keys.Return.
                Type((Keys)char.ToUpper(c));
                Message msg = Message.Create(Handle, 0x102, (IntPtr)c, IntPtr.Zero);
                // The character and then the release go through WndProc, so the text changes after
                // the reload that Type set off.
                WndProc(ref msg);
                msg = Message.Create(Handle, 0x101, (IntPtr)char.ToUpper(c), IntPtr.Zero);
                WndProc(ref msg);
            }

            /// <summary>
            /// These raise the key events directly; the tests use Down for paging and Escape, and
            /// Up for Return.
            /// </summary>
            public void Down(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
            public void Up(Keys key) { OnKeyUp(new KeyEventArgs(key)); }

            public bool Refuses(char key)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                OnKeyPress(e);
                // Handled set by the combo's key-press handling means the key is not entered.
                return e.Handled;
            }
        }

        static DataTable ItemTable(int rows)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ItemID", typeof(long));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("USERNAME", typeof(string));
            for (int i = 0; i < rows; i++)
                dt.Rows.Add(i + 1L, "A" + i.ToString("00"), "admin");
            return dt;
        }

        /// <summary>Shows the combo on a form after a text box, with a second one to leave to.</summary>
        static Form Show(Control combo, out TextBox next)
        {
            Form form = new Form();
            next = new TextBox();
            // The combo sits between two text boxes in tab order, so moving on from it lands on
            // next.
            form.Controls.AddRange(new Control[] { new TextBox(), combo, next });
            // Controls on a hidden form cannot take focus, so the form is shown before Focus is
            // called.
            form.Show();
            combo.Focus();
            return form;
        }

        [Fact]
        public void TypingReloadsFromThePrefixAndLeavingReportsTheNewValue()
        {
            ItemCombo combo = new ItemCombo();
            TextBox next;
            using (Show(combo, out next))
            {
                int changes = 0, commits = 0, leaves = 0;
                combo.ValueChange += (s, e) => changes++;
                combo.SelectionChangeCommit += (s, e) => commits++;
                combo.AfterLeave += (s, e) => leaves++;

                // Typing A asks for 15 rows like "A%", and the list holds those plus the --New--
                // row with ItemID -1 first, while the first real row, ItemID 1, is selected.
                combo.Type(Keys.A);
                Assert.Equal(new[] { "A% 15" }, combo.Loads);
                Assert.Equal(16, combo.ListCount);
                Assert.Equal(-1L, combo.dtList.Rows[0]["ItemID"]);
                Assert.Equal(1L, combo.SelectedValue);
                // Of ItemID, Name and USERNAME, only the display column stays visible.
                Assert.Equal(new[] { false, true, false },
                    Enumerable.Range(0, 3).Select(i => combo.Splits[0].DisplayColumns[i].Visible));

                // Down pages only when the bookmark is on the last row, and then it asks for 15
                // more rows with the same prefix: 30 in all, 31 with the --New-- row.
                combo.Bookmark = combo.ListCount - 1;
                combo.Down(Keys.Down);
                Assert.Equal("A% 30", combo.Loads.Last());
                Assert.Equal(31, combo.ListCount);

                // Row 15 before the reload is A14, ItemID 15; leaving reports it once through each
                // event and keeps it as OldValue.
                next.Focus();
                Assert.Equal(new[] { 1, 1, 1 }, new[] { changes, commits, leaves });
                Assert.Equal(15L, combo.OldValue);
            }
        }

        [Fact]
        public void TypingAPrefixCompletesToItsRowAndReturnKeepsItAndReportsItsId()
        {
            ItemCombo combo = new ItemCombo();
            // Three rows with unrelated IDs, so the reported value cannot be mistaken for a row
            // index.
            combo.Source.Rows.Clear();
            combo.Source.Rows.Add(11L, "Apple", "admin");
            combo.Source.Rows.Add(22L, "Banana", "admin");
            combo.Source.Rows.Add(33L, "Cherry", "admin");
            TextBox next;
            using (Show(combo, out next))
            {
                List<object> changes = new List<object>();
                combo.ValueChange += (s, e) => changes.Add(combo.SelectedValue);
                combo.Press('c');
                combo.Press('h');
                combo.Press('\b');
                combo.Press('\b');
                // Each press records a load for the prefix typed so far, and after the two
                // backspaces the text is back to "C".
                Assert.Equal(new[] { "C% 15", "CH% 15", "Ch% 15", "C% 15" }, combo.Loads);
                Assert.Equal("C", combo.Text);
                combo.Press('h');
                // Typing h completes to Cherry and selects the four untyped letters from index 2,
                // so the next key replaces them.
                Assert.Equal(new object[] { "Cherry", 2, 4 }, new object[] { combo.Text, combo.SelectionStart, combo.SelectionLength });
                combo.Press('\r');
                // Return keeps the completed row, reports its ItemID 33 once and moves focus to
                // next.
                Assert.Equal(new object[] { "Cherry", 33L, true }, new object[] { combo.Text, combo.SelectedValue, next.Focused });
                Assert.Equal(new object[] { 33L }, changes);
            }
        }

        [Fact]
        public void TheNewRowIsAddedOnceAcrossRebinds()
        {
            ItemCombo combo = new ItemCombo { dtList = ItemTable(3) };
            // Binding twice, by list and by ID, still leaves one --New-- row: 3 items plus 1 gives
            // ListCount 4, and the first real row A00 is shown.
            combo.GetddList();
            combo.GetddListByID();
            Assert.Single(combo.dtList.Select("Name = '--New--'"));
            Assert.Equal(4, combo.ListCount);
            Assert.Equal("A00", combo.Text);
            // With IsNewRequired false there is no --New-- row, and GetddListByID selects A00 with
            // value 1.
            ItemCombo single = new ItemCombo { IsNewRequired = false, dtList = ItemTable(2) };
            single.GetddListByID();
            Assert.Equal(new object[] { "A00", 1L }, new object[] { single.Text, single.SelectedValue });
        }

        [Fact]
        public void DownOnTheLastRowPagesByFifteenWithTheTypedPrefix()
        {
            ItemCombo combo = new ItemCombo();
            TextBox next;
            using (Show(combo, out next))
            {
                combo.Type(Keys.A);
                // Right after the first load the bookmark is not on the last row, so this Down
                // loads nothing.
                combo.Down(Keys.Down);
                Assert.Single(combo.Loads);
                for (int page = 0; page < 2; page++)
                {
                    combo.Bookmark = combo.ListCount - 1;
                    combo.Down(Keys.Down);
                }
                // Each page raises the count by 15, from 15 to 30 to 45, and the --New-- row makes
                // the list 46 long.
                Assert.Equal(new[] { "A% 15", "A% 30", "A% 45" }, combo.Loads);
                Assert.Equal(46, combo.ListCount);
            }
        }

        [Fact]
        public void AReloadThatFindsNothingKeepsTheOldRows()
        {
            ItemCombo combo = new ItemCombo();
            TextBox next;
            using (Show(combo, out next))
            {
                combo.Type(Keys.A);
                // No name starts with Z, so the load finds nothing and the 15 A rows and the
                // --New-- row remain.
                combo.Type(Keys.Z);
                Assert.Equal("Z% 15", combo.Loads.Last());
                Assert.Equal(16, combo.ListCount);
                Assert.Single(combo.dtList.Select("Name = '--New--'"));
                Assert.Single(combo.dtList.Select("Name = 'A14'"));
            }
        }

        [Fact]
        public void LeavingWithTheValueFromEnterRaisesNoValueChange()
        {
            ItemCombo combo = new ItemCombo { dtList = ItemTable(3) };
            TextBox next;
            using (Show(combo, out next))
            {
                combo.GetddList();
                int changes = 0, leaves = 0;
                combo.ValueChange += (s, e) => changes++;
                combo.AfterLeave += (s, e) => leaves++;
                combo.SelectedValue = 2L;
                // The first leave reports value 2; entering and leaving again with the same value
                // raises neither ValueChange nor AfterLeave, so both counts stay at 1.
                next.Focus();
                combo.Focus();
                next.Focus();
                Assert.Equal(1, changes);
                Assert.Equal(1, leaves);
            }
        }

        [Fact]
        public void AnAliasValueIsReadAsTheNumberAfterTheTilde()
        {
            DataTable dt = new DataTable();
            // The column is typed object, so one row can hold the string "~42" and another the
            // long 42.
            dt.Columns.Add("ID", typeof(object));
            dt.Columns.Add("Name", typeof(string));
            dt.Rows.Add("~42", "Alias of Rice");
            dt.Rows.Add(42L, "Rice");
            ItemCombo combo = new ItemCombo();
            TextBox next;
            using (Show(combo, out next))
            {
                combo.SetData(dt, "ID", "Name");
                int changes = 0;
                combo.ValueChange += (s, e) => changes++;
                combo.SelectedIndex = 0;
                // Choosing the alias row and leaving reads "~42" as 42, reports one change and
                // shows the text of the row whose value is 42.
                next.Focus();
                Assert.Equal(1, changes);
                Assert.Equal(42L, combo.OldValue);
                Assert.Equal("Rice", combo.Text);
            }
        }

        [Fact]
        public void LimitToListClearsTextThatMatchesNoRow()
        {
            ItemCombo combo = new ItemCombo();
            TextBox next;
            using (Show(combo, out next))
            {
                combo.SetData(ItemTable(3), "ItemID", "Name");
                combo.Text = "Zebra";
                // Text that matches no row is cleared on leave.
                next.Focus();
                Assert.Equal("", combo.Text);
            }
        }

        [Theory]
        [InlineData("ItemID", false)]
        [InlineData("Name", true)]
        public void SetDataHidesTheValueColumnOnlyWhenItIsNotTheDisplayColumn(string valueMember, bool shown)
        {
            ItemCombo combo = new ItemCombo();
            combo.SetData(ItemTable(3), valueMember, "Name");
            // The value column is hidden when it differs from the display column and left visible
            // when both are Name; either way SetData leaves nothing selected.
            Assert.Equal(shown, combo.Splits[0].DisplayColumns[valueMember].Visible);
            Assert.Equal(-1, combo.SelectedIndex);
        }

        [Fact]
        public void SetSelectedValueAlwaysReportsButOnValueChangeOnlyAChange()
        {
            ItemCombo combo = new ItemCombo();
            combo.SetData(ItemTable(3), "ItemID", "Name");
            int changes = 0;
            combo.ValueChange += (s, e) => changes++;
            combo.SetSelectedValue(2L);
            combo.SetSelectedValue(2L);
            combo.SetSelectedValueOnValueChange(2L);
            // SetSelectedValue raised ValueChange on both calls with 2, while
            // SetSelectedValueOnValueChange raised nothing because 2 was already set.
            Assert.Equal(2, changes);
            combo.SetSelectedValueOnValueChange(3L);
            Assert.Equal(3, changes);
            Assert.Equal("A02", combo.Text);
            // A value that no row has clears the selection to -1 without raising ValueChange.
            combo.SetSelectedValue(999L);
            Assert.Equal(new object[] { 3, -1 }, new object[] { changes, combo.SelectedIndex });
        }

        [Fact]
        public void AddItemArraySplitsEachItemIntoValueAndText()
        {
            ItemCombo combo = new ItemCombo();
            // Each item splits at ';' into a value and a text, so the value stays the string "2"
            // and the value column is hidden.
            combo.AddItemArray(new[] { "1;One", "2;Two" });
            combo.SelectedIndex = 1;
            Assert.Equal("2", combo.SelectedValue);
            Assert.Equal("Two", combo.Text);
            Assert.False(combo.Splits[0].DisplayColumns[0].Visible);
        }

        [Theory]
        [InlineData(true, '7', false)]
        [InlineData(true, '-', true)]
        [InlineData(true, '.', true)]
        [InlineData(false, '-', false)]
        [InlineData(false, '.', false)]
        [InlineData(false, '/', true)]
        [InlineData(false, 'a', true)]
        public void NumericKeyFilters(bool integer, char key, bool refused)
        {
            ItemCombo combo = new ItemCombo { IsNumeric = true, IsInteger = integer };
            // In integer mode digits pass and the minus sign and point are refused; in decimal
            // mode those two pass while '/' and 'a' are refused.
            Assert.Equal(refused, combo.Refuses(key));
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void ReturnMovesOnExceptInsideAComboBoxRibbon(bool inRibbon, bool movesOn)
        {
            ItemCombo combo = new ItemCombo();
            Control shown = combo;
            if (inRibbon)
            {
                // Inside a ComboBoxRibbon the ribbon is what sits between the text boxes, and
                // Return does not move focus on.
                shown = new ComboBoxRibbon();
                shown.Controls.Add(combo);
            }
            TextBox next;
            using (Show(shown, out next))
            {
                combo.Focus();
                // Only the key-up of Return is raised, as the combo acts on the release.
                combo.Up(Keys.Return);
                Assert.Equal(movesOn, next.Focused);
            }
        }

        [Fact]
        public void ReturnOnAnEmptyMandatoryComboOpensTheListAndEscapeOnAClosedListCloses()
        {
            ItemCombo combo = new ItemCombo { IsMendatory = true };
            TextBox next;
            using (Form form = Show(combo, out next))
            {
                combo.SetData(ItemTable(3), "ItemID", "Name");
                // With nothing selected in a mandatory combo, Return opens the list and keeps
                // focus instead of moving on.
                combo.Up(Keys.Return);
                Assert.True(combo.DroppedDown);
                Assert.True(combo.Focused);
                combo.SelectedIndex = 1;
                combo.Up(Keys.Return);
                // DoEvents lets the list's closing be processed before DroppedDown is read.
                Application.DoEvents();
                Assert.False(combo.DroppedDown);
                // Escape with the list already closed hides the form.
                combo.Down(Keys.Escape);
                Assert.False(form.Visible);
            }
        }
    }
}
