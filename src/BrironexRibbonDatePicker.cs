/*
 * Ribbon date picker that takes its display format from
 * SystemClass.General.objSystemDef.DateFormat and uses preferred group sizing. Both are assigned
 * once in each constructor, so the picker keeps the format value that was current when it was
 * built.
 */
using BrironexClasses;
using C1.Win.C1Input;
using System.Windows.Forms;
using C1.Win.C1Ribbon;


namespace ZenroLor
{
    public class BrironexRibbonDatePicker : C1.Win.C1Ribbon.RibbonDatePicker
    {
        #region "Variables"
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region "Constructor"
        public BrironexRibbonDatePicker()
        {
            InitializeComponent();
            this.SupportedGroupSizing = C1.Win.C1Ribbon.SupportedGroupSizing.Preferred;
            // Reads objSystemDef at construction, so SystemClass.General.objSystemDef must already
            // be set when the picker is created.
            this.Format = SystemClass.General.objSystemDef.DateFormat;
        }

        public BrironexRibbonDatePicker(string Name, string Label, int LabelWidth, int TextAreaWidth)
        {
            InitializeComponent();
            // No GetLangCaptions call is made for Label in this class, so the text given here is
            // shown as passed.
            this.Label = Label;
            this.LabelWidth = LabelWidth;
            this.Name = Name;
            this.TextAreaWidth = TextAreaWidth;
            this.SupportedGroupSizing = C1.Win.C1Ribbon.SupportedGroupSizing.Preferred;
            this.Format = SystemClass.General.objSystemDef.DateFormat;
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
        /// Unlike the other ribbon wrappers, this one creates the container, so Dispose has a
        /// non-null components to release.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
