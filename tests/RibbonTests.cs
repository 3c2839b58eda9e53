/*
 * Checks that the custom ribbon hosts and the ribbon text box behave as the tests expect. The
 * first test adds combo, text, check box and date hosts to a form's ribbon group and shows the
 * form. It then checks their sizes and captions, and that values set on a host reach the hosted
 * control and values typed in the control reach the host. The other tests check what GetText
 * returns in each mode, and which key presses the ribbon text box refuses.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using Xunit;

namespace ZenroLor.Tests
{
    [Collection("UI")]
    public class RibbonTests
    {
        /// <summary>
        /// Exposes the form's protected ribbon group so the test can add hosts to it.
        /// </summary>
        class HostForm : BrironexC1Form
        {
            public RibbonGroup Group { get { return rgbHome; } }
        }

        class FilterBox : BrironexRibbonTextBox
        {
            /// <summary>
            /// Raises KeyPress directly and reports whether the box's filter marked the key
            /// handled; any text change the filter makes itself is visible in Text afterwards.
            /// </summary>
            public bool Refuses(char key)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                OnKeyPress(e);
                return e.Handled;
            }
        }

        [Fact]
        public void HostsShowInTheRibbonLaidOutAndReadThroughToTheirControls()
        {
            // The combo host is built with the caption key "Cust", so its label should show this
            // registered caption.
            SystemClass.General.gblLangCaptions["Cust"] = "Customer";
            SystemClass.General.objSystemDef.DateFormat = "yyyy-MM-dd";
            try
            {
                using (HostForm form = new HostForm())
                {
                    BrironexComboBoxHost combo = new BrironexComboBoxHost("cboCustomer", "Cust", 80, 120, true);
                    BrironexTextBoxHost text = new BrironexTextBoxHost("txtQty", "Qty", 60, 100, true, 1);
                    BrironexCheckBoxHost check = new BrironexCheckBoxHost("chkCash", "Cust", true);
                    BrironexRibbonDatePicker date = new BrironexRibbonDatePicker();
                    form.Group.Items.Add(combo);
                    form.Group.Items.Add(text);
                    form.Group.Items.Add(check);
                    form.Group.Items.Add(date);
                    form.Show();

                    ComboBoxRibbon comboView = (ComboBoxRibbon)combo.Control;
                    TextBoxRibbon textView = (TextBoxRibbon)text.Control;
                    Assert.IsType<BrironexRibbon>(comboView.Parent);
                    // The expected sizes follow the constructor numbers: 80 + 120 + 5 = 205 wide
                    // with the combo at 80 + 4 = 84, and 60 + 100 + 5 = 165 wide with the text box
                    // at 60 + 4 = 64.
                    Assert.Equal(new Size(205, 21), comboView.Size);
                    Assert.Equal(84, comboView.ComboBox.Left);
                    Assert.Equal(new Size(165, 21), textView.Size);
                    Assert.Equal(64, textView.TextBox.Left);
                    Assert.Equal("Customer", comboView.lblComboLabel.Text);
                    Assert.Equal("yyyy-MM-dd", date.Format);

                    DataTable dt = new DataTable();
                    dt.Columns.Add("ID", typeof(long));
                    dt.Columns.Add("Name", typeof(string));
                    dt.Rows.Add(1L, "One");
                    dt.Rows.Add(2L, "Two");
                    combo.SetData(dt, "ID", "Name");
                    combo.SelectedValue = 2L;
                    Assert.Equal("Two", comboView.ComboBox.Text);
                    Assert.Equal(2L, combo.SelectedValue);
                    int checkedChanges = 0;
                    // Adds 1 only when the sender is the host itself and 100 otherwise, so a total
                    // of 1 proves one event was raised with the host as sender.
                    check.CheckedChanged += (s, e) => checkedChanges += s == check ? 1 : 100;
                    check.Checked = true;
                    Assert.True(((CheckBox)check.Control).Checked);
                    Assert.Equal(1, checkedChanges);
                    // Built through the other constructor, which takes 2 as its third argument;
                    // its event must bring the count to exactly 2.
                    BrironexCheckBoxHost credit = new BrironexCheckBoxHost("chkCredit", "Cust", 2);
                    credit.CheckedChanged += (s, e) => checkedChanges += s == credit ? 1 : 100;
                    credit.Checked = true;
                    Assert.Equal(2, checkedChanges);
                    textView.TextBox.Text = "12";
                    Assert.Equal("12", text.Text);
                }
            }
            finally
            {
                SystemClass.General.gblLangCaptions.Remove("Cust");
                // Undoes the global caption and date format set above so other tests in the UI
                // collection do not see them.
                SystemClass.General.objSystemDef.DateFormat = "dd/MM/yyyy";
            }
        }

        [Theory]
        [InlineData(false, false, "String 12.50")]
        [InlineData(true, false, "Int32 12")]
        [InlineData(false, true, "Decimal 12.50")]
        public void TextHostGetTextFollowsTheHostedBoxMode(bool integer, bool numeric, string value)
        {
            BrironexTextBoxHost host = new BrironexTextBoxHost();
            BrironexTextBox box = ((TextBoxRibbon)host.Control).TextBox;
            box.IsInteger = integer;
            box.IsNumeric = numeric;
            host.Text = integer ? "12" : "12.50";
            // The type name is prefixed so the test also checks the returned type: plain gives the
            // string "12.50", integer gives Int32 12, and numeric gives Decimal 12.50 with its
            // scale kept.
            Assert.Equal(value, host.GetText.GetType().Name + " " + host.GetText);
        }

        [Theory]
        [InlineData("integer", "0", '7', false, "0")]
        [InlineData("integer", "0", '-', true, "0")]
        [InlineData("numeric", "12.5", 'a', true, "12.5")]
        [InlineData("numeric", "12.5", '-', true, "-12.5")]
        [InlineData("numeric", "-12.5", '-', true, "-12.5")]
        [InlineData("percentage", "12", '.', false, "12")]
        [InlineData("percentage", "12.5", '.', true, "12.5")]
        [InlineData("percentage", "12", '%', true, "12")]
        public void RibbonTextBoxFilters(string mode, string text, char key, bool refused, string after)
        {
            // Only one mode flag is set per case. The cases expect a minus to be refused in
            // integer mode. In numeric mode a minus makes the text negative once ("12.5" becomes
            // "-12.5", and "-12.5" stays as it is). In percentage mode a second dot and '%' are
            // refused.
            FilterBox box = new FilterBox
            {
                IsInteger = mode == "integer",
                IsNumeric = mode == "numeric",
                IsPercentage = mode == "percentage",
            };
            box.Text = text;
            Assert.Equal(refused, box.Refuses(key));
            Assert.Equal(after, box.Text);
        }
    }
}
