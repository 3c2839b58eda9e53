/*
 * Ribbon check box whose caption passes through GetLangCaptions and which carries an IsSave flag
 * that starts as true. Only the name-and-text constructors call SetProperties; the parameterless
 * and container constructors leave name, caption, visibility and group sizing at the base
 * defaults.
 */
using System.ComponentModel;
using BrironexClasses;
using CheckBox = C1.Win.C1Ribbon.RibbonCheckBox;

namespace ZenroLor
{
    public class BrironexRibbonCheckBox : CheckBox
    {
        #region "Variables"
        /// <summary>
        /// Only stored here; the default is true.
        /// </summary>
        public bool IsSave
        {
            get { return varIsSave; }
            set { varIsSave = value; }
        } bool varIsSave = true; 

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public BrironexRibbonCheckBox()
        {
            InitializeComponent();
        }

        public BrironexRibbonCheckBox(System.ComponentModel.IContainer container)
        {
            // Registers the box so that disposing the container also disposes it; a null container
            // makes this call throw NullReferenceException.
            container.Add(this);
            InitializeComponent();
        }

        public BrironexRibbonCheckBox(string Name, string Text, bool Visible)
        {
            InitializeComponent();
            SetProperties(Name, Text, Visible);
        }

        public BrironexRibbonCheckBox(string Name, string Text)
        {
            InitializeComponent();
            SetProperties(Name, Text,true);
        }
        #endregion

        #region "Initialize Components"

        private void SetProperties(string Name, string Text,bool Visible)
        {
            this.Name = Name;
            this.Text = Text;
            this.Visible = Visible;
            // Preferred sizing is set only along this path, not by the other two constructors.
            this.SupportedGroupSizing = C1.Win.C1Ribbon.SupportedGroupSizing.Preferred;
        }

        /// <summary>
        /// Hides the base Text with new, so the translation applies only when the box is addressed
        /// as a BrironexRibbonCheckBox.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = SystemClass.General.GetLangCaptions(value);
            }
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
