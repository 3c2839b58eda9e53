using System.Windows.Forms;
using Xunit;

namespace ZenroLor.Tests
{
    public class TextEntryTests
    {
        [Fact]
        public void AmountBoxRoundsOnLeaveToTheAmountPlaces()
        {
            using (Form form = new Form())
            {
                BrironexTextBoxAmount txtAmount = new BrironexTextBoxAmount();
                TextBox txtNext = new TextBox();
                form.Controls.Add(txtAmount);
                form.Controls.Add(txtNext);
                form.Show();
                txtAmount.Focus();
                txtAmount.Text = "12.346";
                txtNext.Focus();
                Assert.Equal("12.35", txtAmount.Text);
                Assert.Equal(12.35m, txtAmount.GetText);
            }
        }
    }
}
