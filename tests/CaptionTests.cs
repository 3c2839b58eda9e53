/*
 * Checks that the custom controls show captions from the shared table General.gblLangCaptions. The
 * first test swaps in a small table, shows a group box holding four controls, compares their text
 * and then puts the table back. The second checks that null and empty captions pass through
 * GetLangCaptions unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SystemClass;
using Xunit;

namespace ZenroLor.Tests
{
    /// <summary>
    /// xUnit runs classes in one collection one after another, so the swapped static table and the
    /// shown forms never overlap with the combo box tests.
    /// </summary>
    [Collection("UI")]
    public class CaptionTests
    {
        [Fact]
        public void ControlsShowTheCaptionsOfTheLoadedTable()
        {
            // Kept so the finally block can restore the shared table for later tests.
            Dictionary<string, string> dicCaptions = General.gblLangCaptions;
            General.gblLangCaptions = new Dictionary<string, string> { { "Save", "सेभ" }, { "Name", "नाम" }, { "Details", "विवरण" }, { "Active", "सक्रिय" } };
            try
            {
                using (Form form = new Form())
                {
                    Container container = new Container();
                    BrironexGroupBox gbDetails = new BrironexGroupBox(container, 0, 0, 300, 200, "Details", "gbDetails", 0, false);
                    Control[] controls =
                    {
                        new BrironexButton(container, 10, 20, 80, 25, 0, true, "Save", "btnSave"),
                        new BrironexLabel(container, 10, 50, 80, 20, "Name", "lblName"),
                        new BrironexLinkLabel(container, 10, 80, 80, 20, "Total", "llTotal", 1, true),
                        new BrironexCheckBox(10, 110, 80, 20, "chkActive", "Active", 2, true)
                    };
                    gbDetails.Controls.AddRange(controls);
                    form.Controls.Add(gbDetails);
                    form.Show();
                    // Only "Total" has no entry in the table, so it keeps its text while the group
                    // box and the other three controls show their table values once the form is
                    // shown.
                    Assert.Equal(new[] { "विवरण", "सेभ", "नाम", "Total", "सक्रिय" },
                        new[] { gbDetails.Text, controls[0].Text, controls[1].Text, controls[2].Text, controls[3].Text });
                }
            }
            finally
            {
                General.gblLangCaptions = dicCaptions;
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void EmptyCaptionComesBackUnchanged(string caption)
        {
            // Null and empty input come back as given, not as a table value.
            Assert.Equal(caption, General.GetLangCaptions(caption));
        }
    }
}
