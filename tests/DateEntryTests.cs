/*
 * Drives the date entry controls on a shown form, typing with HostKeyboard and moving focus so
 * that the controls run their leave handling. The day/month/year box pads short input and refuses
 * impossible dates. The Nepali picker keeps its BS text box and its AD picker in step. The pickers
 * raise ValueChange only when the day changes. One test changes the shared system date format and
 * restores it in finally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace ZenroLor.Tests
{
    [Collection("UI")]
    public class DateEntryTests
    {
        /// <summary>
        /// Digits with or without spaces become dd/MM/yyyy, and a two-digit year is widened: "5 3
        /// 24" gives 05/03/2024, while FormatedDate holds the same day as MM/dd/yyyy.
        /// </summary>
        [Theory]
        [InlineData("5 3 24", "05/03/2024", "03/05/2024")]
        [InlineData("15081999", "15/08/1999", "08/15/1999")]
        public void DateBoxPadsTheTypedDateOnLeave(string typed, string shown, string formated)
        {
            using (Form form = new Form())
            {
                BrironexDateTextBox txtDate = new BrironexDateTextBox();
                TextBox txtNext = new TextBox();
                form.Controls.AddRange(new Control[] { txtDate, txtNext });
                form.Show();
                txtDate.Focus();
                HostKeyboard.Type(txtDate, typed);
                // The padding happens only when focus leaves the box.
                txtNext.Focus();
                Assert.Equal(shown, txtDate.Text);
                Assert.Equal(formated, txtDate.FormatedDate);
                // Clearing the text clears FormatedDate as well.
                txtDate.Text = "";
                Assert.Equal("", txtDate.FormatedDate);
            }
        }

        [Fact]
        public void DateBoxRefusesAnImpossibleDate()
        {
            using (Form form = new Form())
            {
                BrironexDateTextBox txtDate = new BrironexDateTextBox();
                TextBox txtNext = new TextBox();
                form.Controls.AddRange(new Control[] { txtDate, txtNext });
                form.Show();
                txtDate.Focus();
                HostKeyboard.Type(txtDate, "310224");
                // 31 Feb 2024 is refused when focus moves on: a message box opens and is closed,
                // focus stays in the box and the typed text is kept.
                Assert.Equal("", HostKeyboard.CloseMessageBox(() => txtNext.Focus()));
                Assert.True(txtDate.Focused);
                Assert.Equal("31/02/2024", txtDate.Text);
                // Empties the box so that the form is disposed without the impossible date still
                // in it.
                txtDate.Text = "";
            }
        }

        [Fact]
        public void NepaliPickerShowsTheBSDateAndTakesTypedDatesBothWays()
        {
            using (Form form = new Form())
            {
                NepaliDatePicker dtpNepali = new NepaliDatePicker();
                TextBox txtNext = new TextBox();
                form.Controls.AddRange(new Control[] { dtpNepali, txtNext });
                form.Show();
                // 13 Dec 2026 is two days before the table's 2083/08/29, so the BS box shows
                // 2083/08/27.
                dtpNepali.Value = new DateTime(2026, 12, 13);
                Assert.Equal("2083/08/27", dtpNepali.txtDate.Text);
                int intChanges = 0;
                dtpNepali.ValueChange += (sender, e) => intChanges++;
                // In the first input the letter and the digit after it are not kept and the
                // slashes are inserted, so both inputs end up as the same text.
                foreach (string typed in new[] { "20460917x9", "2046/09/17" })
                {
                    dtpNepali.txtDate.Focus();
                    dtpNepali.txtDate.SelectAll();
                    HostKeyboard.Type(dtpNepali.txtDate, typed);
                    Assert.Equal("2046/09/17", dtpNepali.txtDate.Text);
                    HostKeyboard.Press(dtpNepali.txtDate, Keys.Return, '\r');
                    // Return commits BS 2046/09/17 as AD 1 Jan 1990 and moves focus on. The second
                    // pass sets the same day again, so the count stays at 1.
                    Assert.Equal(new DateTime(1990, 1, 1), dtpNepali.Value);
                    Assert.Equal(1, intChanges);
                    Assert.True(txtNext.Focused);
                }
                dtpNepali.dtpDate.Focus();
                dtpNepali.dtpDate.SelectAll();
                // A date typed into the inner AD picker also updates the BS text: 13 Apr 2024
                // becomes 2081/01/01, as in the table.
                HostKeyboard.Type(dtpNepali.dtpDate, "13/04/2024");
                HostKeyboard.Press(dtpNepali.dtpDate, Keys.Return, '\r');
                Assert.Equal(2, intChanges);
                Assert.Equal("2081/01/01", dtpNepali.txtDate.Text);
                Assert.True(txtNext.Focused);
            }
        }

        [Fact]
        public void PickerShowsTheSystemFormatMovesOnWithReturnAndReadsEmptyAsDBNull()
        {
            // The picker shows dates in this shared global format, so the format is saved here and
            // put back in finally for the tests that follow.
            string strFormat = SystemClass.General.objSystemDef.DateFormat;
            SystemClass.General.objSystemDef.DateFormat = "yyyy-MM-dd";
            try
            {
                using (Form form = new Form())
                {
                    BrironexDateTimePicker dtpDate = new BrironexDateTimePicker(0, 0, 100, 20, "dtpDate", 0, true);
                    TextBox txtNext = new TextBox();
                    form.Controls.AddRange(new Control[] { dtpDate, txtNext });
                    form.Show();
                    dtpDate.Value = new DateTime(2024, 4, 13);
                    Assert.Equal("2024-04-13", dtpDate.Text);
                    int intChanges = 0;
                    dtpDate.ValueChange += (sender, e) => intChanges++;
                    dtpDate.Focus();
                    dtpDate.SelectAll();
                    HostKeyboard.Type(dtpDate, "2024-04-14");
                    HostKeyboard.Press(dtpDate, Keys.Return, '\r');
                    Assert.True(txtNext.Focused);
                    Assert.Equal(new DateTime(2024, 4, 14), dtpDate.Value);
                    dtpDate.Focus();
                    dtpDate.SelectAll();
                    // Backspace over the selected text empties the picker. After leaving, Value
                    // reads DBNull, and the count of 1 shows that no further ValueChange was
                    // raised.
                    HostKeyboard.Press(dtpDate, Keys.Back, '\b');
                    txtNext.Focus();
                    Assert.Equal(DBNull.Value, dtpDate.Value);
                    Assert.Equal(1, intChanges);
                }
            }
            finally
            {
                SystemClass.General.objSystemDef.DateFormat = strFormat;
            }
        }

        [Fact]
        public void PickerRaisesValueChangeOnlyForANewDay()
        {
            C1BrironexDateTimePicker dtpDate = new C1BrironexDateTimePicker();
            List<object> raised = new List<object>();
            dtpDate.ValueChange += (sender, e) => raised.Add(dtpDate.Value);
            // Trace: 10:00 on the 13th raises the event; 15:00 on the same day does not; DBNull
            // does not and leaves the compared day at the 13th; midnight on the 13th matches that
            // day; the 14th raises.
            foreach (object value in new object[] { new DateTime(2024, 4, 13, 10, 0, 0), new DateTime(2024, 4, 13, 15, 0, 0), DBNull.Value, new DateTime(2024, 4, 13), new DateTime(2024, 4, 14) })
            {
                dtpDate.Value = value;
            }
            Assert.Equal(new object[] { new DateTime(2024, 4, 13, 10, 0, 0), new DateTime(2024, 4, 14) }, raised);
            dtpDate.Dispose();
        }
    }
}
