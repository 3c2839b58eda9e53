/*
 * Ribbon group whose caption is translated through GetLangCaptions. The name-and-text constructors
 * route through SetProperties, which also applies normal font padding; the parameterless
 * constructor leaves all of these at the base defaults.
 */
using BrironexClasses;
using Group = C1.Win.C1Ribbon.RibbonGroup;

namespace ZenroLor
{
    public class BrironexRibbonGroup : Group
    {
        #region "Variables"
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public BrironexRibbonGroup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Visible is passed in; the two-argument overload below fixes it at true.
        /// </summary>
        public BrironexRibbonGroup(string Name, string Text, bool Visible)
        {
            InitializeComponent();
            SetProperties(Name, Text, Visible);
        }

        public BrironexRibbonGroup(string Name, string Text)
        {
            InitializeComponent();
            SetProperties(Name, Text, true);
        }
        #endregion

        #region "Initialize Components"

        private void SetProperties(string Name, string Text, bool Visible)
        {
            this.Name = Name;
            this.Text = Text;
            this.Visible = Visible;
            // Normal padding is applied only when SetProperties runs.
            this.FontPadding = C1.Win.C1Ribbon.FontPadding.Normal;
        }

        /// <summary>
        /// The hiding new property means only references typed as BrironexRibbonGroup get the
        /// caption translated.
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
            set { base.Text = SystemClass.General.GetLangCaptions(value); }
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

        private void InitializeComponent()
        {
        }
    }
}
