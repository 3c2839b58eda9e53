/*
 * Drives the BrironexC1Form and BrironexForm bases through small subclasses that expose protected
 * members and feed Windows key messages straight into the form's key-processing methods, so no
 * real keyboard input is needed. RibbonForm records which overridable hooks run and can claim one
 * key through SetKeyDown. The facts then check caption translation through the shared
 * gblLangCaptions map, Alt shortcuts, Up-arrow focus movement and Escape closing. They also check
 * that the "ES" product setting removes the icons. Facts that change SystemClass.General globals
 * undo the change in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace ZenroLor.Tests
{
    /// <summary>
    /// The "UI" collection groups these test classes so xUnit runs them one after another, since
    /// they all show forms and share the same static globals.
    /// </summary>
    [Collection("UI")]
    public class FormTests
    {
        /// <summary>A host's ribbon form: it records the hooks it overrides and may claim a key.</summary>
        class RibbonForm : BrironexC1Form
        {
            /// <summary>
            /// Hook names in call order; the ribbon fact compares the whole sequence, so an extra
            /// or a missing call fails it.
            /// </summary>
            public List<string> Hooks = new List<string>();
            /// <summary>
            /// Starts as Keys.None, so SetKeyDown claims nothing until a test assigns a key.
            /// </summary>
            public Keys Claimed;

            public override void BaseYouTube() { Hooks.Add("Tutorial"); }
            public override void BaseInformation() { Hooks.Add("Information"); }
            public override void BaseRemark() { Hooks.Add("Remark"); }
            /// <summary>
            /// Calls the base so the form's own exit behaviour still runs; the ribbon fact expects
            /// the form to be hidden after Alt+X.
            /// </summary>
            public override void BaseExit() { Hooks.Add("Exit"); base.BaseExit(); }
            /// <summary>
            /// When this returns true, the ribbon fact expects the form to skip the matching hook.
            /// The second Alt+M adds nothing, and the second "Remark" in the expected list comes
            /// from the button click.
            /// </summary>
            public override bool SetKeyDown(Keys KeyData) { return KeyData == Claimed; }

            public Control Ribbon { get { return rbnBase; } }
            public Control Fields { get { return gbBase; } }

            public void Shortcut(Keys keys)
            {
                // 0x104 is the Windows system key-down message sent while Alt is held. Its wParam
                // carries only the key code, while ProcessCmdKey also receives the full value with
                // the Alt modifier.
                Message msg = Message.Create(Handle, 0x104, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero);
                ProcessCmdKey(ref msg, keys);
            }

            /// <summary>
            /// Read by the ES fact, which expects the application menu to have no image.
            /// </summary>
            public object MenuImage { get { return rbnApplicationMenu.LargeImage; } }

            /// <summary>Up as the focused control hands its key-up to the form (KeyPreview).</summary>
            public void Up()
            {
                Message msg = Message.Create(Handle, 0x101, (IntPtr)Keys.Up, IntPtr.Zero);
                ProcessKeyPreview(ref msg);
            }

            /// <summary>Up's key-down as the message loop hands it to the focused control.</summary>
            public void UpDown(Control focused)
            {
                // Sent to the focused control rather than to the form, so the control's own
                // preprocessing sees the key-down first, as it would from the message loop.
                Message msg = Message.Create(focused.Handle, 0x100, (IntPtr)Keys.Up, IntPtr.Zero);
                focused.PreProcessMessage(ref msg);
            }
        }

        class PlainForm : BrironexForm
        {
            public void Key(int message, Keys key)
            {
                // The key goes in wParam with lParam zero; message is the raw Windows message
                // number, key-down or key-up.
                Message msg = Message.Create(Handle, message, (IntPtr)key, IntPtr.Zero);
                ProcessKeyPreview(ref msg);
            }

            public void Up() { Key(0x101, Keys.Up); }
            public void Escape() { Key(0x100, Keys.Escape); }
        }

        [Fact]
        public void RibbonButtonsAndShortcutsCallTheHooksAndCloseEndsTheForm()
        {
            // This entry makes the caption "Sales" display as "Bikri" once the form is shown. The
            // map is static, so finally removes the entry even when an assertion fails.
            SystemClass.General.gblLangCaptions["Sales"] = "Bikri";
            try
            {
                using (RibbonForm form = new RibbonForm())
                {
                    form.Text = "Sales";
                    form.Show();
                    Assert.Equal("Bikri", form.Text);
                    form.Shortcut(Keys.Alt | Keys.T);
                    form.Shortcut(Keys.Alt | Keys.I);
                    form.Shortcut(Keys.Alt | Keys.M);
                    form.Claimed = Keys.Alt | Keys.M;
                    form.Shortcut(Keys.Alt | Keys.M);
                    ((Button)form.Ribbon.Controls["rbtnRemarks"]).PerformClick();
                    // Clicking Remarks must not close the form; only the Alt+X exit that follows
                    // does.
                    Assert.True(form.Visible);
                    form.Shortcut(Keys.Alt | Keys.X);
                    Assert.Equal(new[] { "Tutorial", "Information", "Remark", "Remark", "Exit" }, form.Hooks);
                    Assert.False(form.Visible);
                }
            }
            finally
            {
                SystemClass.General.gblLangCaptions.Remove("Sales");
            }
        }

        [Theory]
        [InlineData("text", false)]
        [InlineData("multiline", true)]
        [InlineData("open combo", true)]
        [InlineData("closed combo", false)]
        [InlineData("grid", true)]
        [InlineData("date", true)]
        [InlineData("radio", true)]
        public void UpMovesFocusBackExceptInControlsThatKeepIt(string kind, bool keeps)
        {
            Control control;
            switch (kind)
            {
                case "multiline": control = new BrironexTextBox { Multiline = true }; break;
                // Both combo kinds use the same control; only "open combo" is dropped down after
                // it has focus.
                case "open combo": case "closed combo": control = new BrironexComboBox { DataSource = new[] { "a", "b" } }; break;
                case "grid": control = new BrironexFlexGrid(); break;
                case "date": control = new BrironexDateTimePicker(); break;
                case "radio": control = new BrironexRadioButton(); break;
                default: control = new BrironexTextBox(); break;
            }
            using (RibbonForm form = new RibbonForm())
            {
                // Added ahead of the tested control, so it is where Up should move focus back to;
                // Top = 40 keeps the two controls from overlapping.
                TextBox before = new TextBox();
                control.Top = 40;
                form.Fields.Controls.AddRange(new[] { before, control });
                form.Show();
                control.Focus();
                if (kind == "open combo")
                    ((ComboBox)control).DroppedDown = true;
                // The key-down passes through the control and must leave the ribbon without focus.
                // The key-up through the form's preview is what the final assertion measures.
                form.UpDown(control);
                Assert.False(form.Ribbon.ContainsFocus);
                form.Up();
                // When keeps is false, Up must move focus back to before; when it is true, the
                // control keeps focus.
                Assert.Equal(!keeps, before.Focused);
            }
        }

        [Fact]
        public void PlainFormMovesUpKeepsItInTextAndOpenListsAndEscapeOnABrironexButtonCloses()
        {
            using (PlainForm form = new PlainForm())
            {
                // first is a plain Button ahead of the text box, so Up inside the text box could
                // move to it; the fact expects that it does not.
                Button first = new Button();
                BrironexTextBox text = new BrironexTextBox();
                BrironexComboBox combo = new BrironexComboBox { DataSource = new[] { "a", "b" } };
                Button plain = new Button();
                BrironexButton close = new BrironexButton();
                form.Controls.AddRange(new Control[] { first, text, combo, plain, close });
                form.Show();
                text.Focus();
                form.Up();
                Assert.True(text.Focused);
                combo.Focus();
                combo.DroppedDown = true;
                // With its list open, Up stays in the combo; once the list is closed, the same key
                // moves focus back to the text box.
                form.Up();
                Assert.True(combo.Focused);
                combo.DroppedDown = false;
                form.Up();
                Assert.True(text.Focused);

                // Escape on a plain Button leaves the form open; only a focused BrironexButton
                // closes it.
                plain.Focus();
                form.Escape();
                Assert.True(form.Visible);
                close.Focus();
                form.Escape();
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void ProductEsDropsTheFormIcons()
        {
            // Both product globals are set to "ES" before either form is built, and finally resets
            // both to empty.
            SystemClass.General.gblstrRGProductName = SystemClass.General.gblstrRGProd = "ES";
            try
            {
                using (RibbonForm ribbonForm = new RibbonForm())
                using (PlainForm plainForm = new PlainForm())
                {
                    Assert.False(ribbonForm.ShowIcon);
                    Assert.Null(ribbonForm.MenuImage);
                    Assert.False(plainForm.ShowIcon);
                }
            }
            finally
            {
                SystemClass.General.gblstrRGProductName = SystemClass.General.gblstrRGProd = "";
            }
        }
    }
}
