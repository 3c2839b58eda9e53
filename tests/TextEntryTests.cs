/*
 * Drives the text entry controls through simulated window messages and checks what they show and
 * store. HostKeyboard feeds key and character messages straight into a control's WndProc. It also
 * closes any modal box a step opens. TypeAndEnter types into a box placed on a shown form and
 * presses Return. The tests then check filtering, rounding, data binding write-back, Escape
 * handling, the scheme editor's dot and plus rules, and the rounding of the numeric link label.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZenroLor.Tests
{
    /// <summary>
    /// Keys as the message loop hands them to a control: PreProcessMessage (ProcessCmdKey), then
    /// WM_KEYDOWN, WM_CHAR and WM_KEYUP to its own WndProc, where the framework inserts the text.
    /// </summary>
    internal static class HostKeyboard
    {
        /// <summary>
        /// WndProc is protected, so it is reached through reflection to deliver messages as the
        /// message loop would.
        /// </summary>
        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        static void Send(Control c, int msg, int wParam)
        {
            // lParam is left zero; only the key code or character is passed in wParam.
            wndProc.Invoke(c, new object[] { Message.Create(c.Handle, msg, (IntPtr)wParam, IntPtr.Zero) });
        }

        public static void Press(Control c, Keys key, char ch = '\0')
        {
            // 0x100 is WM_KEYDOWN. If PreProcessMessage reports the key as consumed, no key-down
            // or character message follows, as in a real message loop.
            Message down = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            if (!c.PreProcessMessage(ref down))
            {
                Send(c, 0x100, (int)key);
                if (ch != '\0') { Send(c, 0x102, ch); }
            }
            // Escape can close and dispose the form with the control in it, so WM_KEYUP is only
            // sent to a control that still exists.
            if (!c.IsDisposed) { Send(c, 0x101, (int)key); }
        }

        public static void Type(Control c, string text)
        {
            // Sends only WM_CHAR with no key-down, so typed characters reach the KeyPress path but
            // not the KeyDown handlers.
            foreach (char ch in text) { Send(c, 0x102, ch); }
        }

        /// <summary>Runs act and closes the message box it opens; gives its caption, null when none opened.</summary>
        public static string CloseMessageBox(Action act)
        {
            string caption = null;
            // A Forms timer ticks on the UI thread only while messages are pumped, such as inside
            // the modal loop that act starts. The first modal open form it finds has its caption
            // recorded and is closed, and the timer stops. If no modal form is found, caption
            // stays null.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.Modal) { caption = f.Text; timer.Stop(); f.Close(); return; }
                    }
                };
                timer.Start();
                act();
            }
            return caption;
        }
    }

    [Collection("UI")]
    public class TextEntryTests
    {
        /// <summary>Shows box and a next box on a form, types text into box after selecting all, and presses Return.</summary>
        static string TypeAndEnter(BrironexTextBox box, string text, Action<Form, TextBox> check = null)
        {
            // The second text box gives Return a next control to move to. The check callback runs
            // before the form is disposed, so focus can still be tested.
            using (Form form = new Form())
            {
                TextBox txtNext = new TextBox();
                form.Controls.Add(box);
                form.Controls.Add(txtNext);
                form.Show();
                box.Focus();
                box.SelectAll();
                HostKeyboard.Type(box, text);
                HostKeyboard.Press(box, Keys.Return, '\r');
                if (check != null) { check(form, txtNext); }
                return box.Text;
            }
        }

        [Fact]
        public void AmountBoxTypedAndEnteredMovesOnAndShowsTheRoundedAmount()
        {
            BrironexTextBoxAmount txtAmount = new BrironexTextBoxAmount();
            // The expected text shows that a midpoint rounds up: 12.345 becomes 12.35, and Return
            // moves focus to the next box.
            string shown = TypeAndEnter(txtAmount, "12.345", (form, txtNext) => Assert.True(txtNext.Focused));
            Assert.Equal("12.35", shown);
            Assert.Equal(12.35m, txtAmount.GetText);
        }

        static BrironexTextBox Make(string kind)
        {
            switch (kind)
            {
                case "Int": return new BrironexTextBoxInt();
                case "LongInt": return new BrironexTextBoxLongInt();
                case "Decimal": return new BrironexTextBoxDecimal();
                case "Percent": return new BrironexTextBox { IsPercentage = true };
                case "Alpha": return new BrironexTextBox { OnlyAlpha = true };
                case "Proper": return new BrironexTextBox { ProperCase = true };
                case "Capital": return new BrironexTextBox { CapitalCase = true };
                // Any kind not matched above, such as "NonNegative", gives a numeric box that
                // refuses negatives.
                default: return new BrironexTextBox { IsNumeric = true, IsNegative = false };
            }
        }

        [Theory]
        [InlineData("Decimal", "12.3.45a-", "-12.35")]
        [InlineData("NonNegative", "-12.5", "12.5")]
        [InlineData("NonNegative", "12-5", "125")]
        [InlineData("Int", "-12.5a3", "1253")]
        [InlineData("LongInt", "1234567890123456", "1234567890123456")]
        [InlineData("Percent", "1/2.3.45", "12.35")]
        [InlineData("Alpha", "ab c1-Z", "abcZ")]
        [InlineData("Proper", "hello wORLD", "Hello World")]
        [InlineData("Capital", "abc d", "ABC D")]
        [InlineData("Decimal", "\b", "0.00")]
        [InlineData("Int", "\b", "0")]
        public void TypedKeysShowAsTheModeAllows(string kind, string typed, string shown)
        {
            Assert.Equal(shown, TypeAndEnter(Make(kind), typed));
        }

        [Fact]
        public void QtyBoxRoundsToTheDecimalsOfTheNumberFormat()
        {
            string strFormat = SystemClass.General.objSystemDef.NumberFormat;
            try
            {
                // With three decimals in the number format, 2.3455 rounds to 2.346. The saved
                // format is restored in finally.
                SystemClass.General.objSystemDef.NumberFormat = "0.000";
                BrironexTextBoxQty txtQty = new BrironexTextBoxQty();
                Assert.Equal("2.346", TypeAndEnter(txtQty, "2.3455"));
                Assert.Equal(2.346m, txtQty.GetText);
            }
            finally
            {
                SystemClass.General.objSystemDef.NumberFormat = strFormat;
            }
        }

        [Fact]
        public void PercentageOver100ShowsAMessageAndKeepsTheFocus()
        {
            BrironexTextBox txtPercent = Make("Percent");
            // Return on 150 should open a box captioned "Information", keep the focus and keep the
            // text. Setting 50 leaves a value within range before the form is disposed.
            string caption = HostKeyboard.CloseMessageBox(() => TypeAndEnter(txtPercent, "150", (form, txtNext) =>
            {
                Assert.True(txtPercent.Focused);
                Assert.Equal("150", txtPercent.Text);
                txtPercent.Text = "50";
            }));
            Assert.Equal("Information", caption);
        }

        [Fact]
        public void SetDataBindingShowsTheBoundAmountAndWritesTheTypedOneBack()
        {
            DataTable dtAmount = new DataTable();
            dtAmount.Columns.Add("Amount", typeof(decimal));
            dtAmount.Rows.Add(12.5m);
            using (Form form = new Form())
            {
                BrironexTextBox txtAmount = new BrironexTextBox();
                TextBox txtNext = new TextBox();
                form.Controls.Add(txtAmount);
                form.Controls.Add(txtNext);
                form.Show();
                txtAmount.SetDataBinding(new BindingSource(dtAmount, null), "Amount");
                // The bound 12.5 is shown as it is, but the typed 7.125 is written back rounded to
                // 7.13 once focus moves away. A backspace over the whole text shows 0.00 and
                // stores 0.
                Assert.Equal("12.5", txtAmount.Text);
                txtAmount.Focus();
                txtAmount.SelectAll();
                HostKeyboard.Type(txtAmount, "7.125");
                txtNext.Focus();
                Assert.Equal(7.13m, dtAmount.Rows[0]["Amount"]);
                txtAmount.Focus();
                txtAmount.SelectAll();
                HostKeyboard.Press(txtAmount, Keys.Back, '\b');
                Assert.Equal("0.00", txtAmount.Text);
                Assert.Equal(0m, dtAmount.Rows[0]["Amount"]);
            }
        }

        [Theory]
        [InlineData(typeof(BrironexTextBox))]
        [InlineData(typeof(BrironexDateTimePicker))]
        public void EscapeClosesTheForm(Type type)
        {
            using (Form form = new Form())
            {
                Control box = (Control)Activator.CreateInstance(type);
                form.Controls.Add(box);
                form.Show();
                box.Focus();
                HostKeyboard.Press(box, Keys.Escape);
                // The keyboard helper skips the key-up because the control is disposed along with
                // the form.
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void SchemeEditorTakesDigitsOnePlusAndOneDotEachSide()
        {
            using (Form form = new Form())
            {
                BrironexSchemeEditor txtScheme = new BrironexSchemeEditor();
                form.Controls.Add(txtScheme);
                form.Show();
                txtScheme.Focus();
                // Keys and characters pair by index, and '\0' for Left sends no character. After
                // "1.5", the second left-side dot, 'a', '-' and the second '+' are refused, so the
                // text reaches "1.5+2.3". Left then puts the caret before 3, and Back removes the
                // dot, giving "1.5+23".
                Keys[] keys = { Keys.D1, Keys.OemPeriod, Keys.NumPad5, Keys.Decimal, Keys.Add, Keys.D2, Keys.A, Keys.OemMinus, Keys.OemPeriod, Keys.D3, Keys.Add, Keys.Left, Keys.Back };
                string chars = "1.5.+2a-.3+\0\b";
                for (int i = 0; i < keys.Length; i++) { HostKeyboard.Press(txtScheme, keys[i], chars[i]); }
                Assert.Equal("1.5+23", txtScheme.Text);
            }
        }

        [Theory]
        [InlineData("1.5+2", 5, "1.5+2.")]
        [InlineData("1.5+2", 1, "1.5+2")]
        [InlineData("1+2.5", 1, "1.+2.5")]
        [InlineData("1+2.5", 5, "1+2.5")]
        [InlineData("1.5", 3, "1.5")]
        public void SchemeDotIsRefusedOnTheSideThatHasOne(string text, int caret, string shown)
        {
            using (Form form = new Form())
            {
                BrironexSchemeEditor txtScheme = new BrironexSchemeEditor { Text = text };
                form.Controls.Add(txtScheme);
                form.Show();
                txtScheme.Focus();
                // The caret position decides the side: before the '+' the left part is checked,
                // after it the right part. A text with no '+' is treated as one side.
                txtScheme.Select(caret, 0);
                HostKeyboard.Press(txtScheme, Keys.OemPeriod, '.');
                Assert.Equal(shown, txtScheme.Text);
            }
        }

        [Theory]
        [InlineData(2, "12.34567", "12.35")]
        [InlineData(4, "1.23456", "1.2346")]
        [InlineData(4, "1.2500", "1.25")]
        [InlineData(4, "1.2340", "1.234")]
        public void NumericLinkLabelRoundsItsText(int places, string text, string shown)
        {
            using (Form form = new Form())
            {
                // Each case rounds to the given places and drops trailing zeros: 1.23456 becomes
                // 1.2346 and 1.2500 becomes 1.25 at four places.
                BrironexNumericLinkLabel llAmount = new BrironexNumericLinkLabel(new System.ComponentModel.Container(), 0, 0, 100, 20, "0", "llAmount", 0, true, places);
                form.Controls.Add(llAmount);
                form.Show();
                llAmount.Text = text;
                Assert.Equal(shown, llAmount.Text);
            }
        }
    }
}
