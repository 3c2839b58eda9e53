/*
 * Wraps a new BrironexRadioButton in a ribbon control host so a radio button can sit on a ribbon.
 * The constructors differ only in which of name, caption, visibility and width they set, and all
 * but the parameterless one route through SetProperties.
 */
using System.ComponentModel;
using BrironexClasses;
using C1.Win.C1Input;
using System.Windows.Forms;
using C1.Win.C1Ribbon;


namespace ZenroLor
{
    /// <summary>
    /// Ribbon host that wraps a BrironexRadioButton. Checked and TabIndex read and write that inner
    /// control, not the host.
    /// </summary>
    public class BrironexRadioButtonHost : ZenroLor.BrironexRibbonControlHost
    {
        #region "Variables"
        /// <summary>
        /// Only stored here and starts as true; nothing in this class reads it.
        /// </summary>
        public bool IsSave
        {
            get { return varIsSave; }
            set { varIsSave = value; }
        } bool varIsSave = true; 

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region "Constructor"
        /// <summary>
        /// Sets only the transparent background, so name, caption and visibility keep the base
        /// defaults.
        /// </summary>
        public BrironexRadioButtonHost()
            : base(new ZenroLor.BrironexRadioButton())
        {
            this.BackColor = System.Drawing.Color.Transparent;
        }

        public BrironexRadioButtonHost(string Name,string Text,bool Visible)
            : base(new ZenroLor.BrironexRadioButton())
        {
            SetProperties(Name, Text, Visible);
        }

        /// <summary>
        /// LabelWidth becomes the host's Width, applied after SetProperties so it is the last value
        /// set.
        /// </summary>
        public BrironexRadioButtonHost(string Name, string Text,int LabelWidth, bool Visible)
            : base(new ZenroLor.BrironexRadioButton())
        {
            SetProperties(Name, Text, Visible);
            Width = LabelWidth;
        }

        public BrironexRadioButtonHost(string Name, string Text)
            : base(new ZenroLor.BrironexRadioButton())
        {
            SetProperties(Name, Text, true);
        }

        #endregion

        #region "Initialize Components"

        /// <summary>
        /// Writes these values through the host's own properties; unlike Checked and TabIndex, they
        /// are not cast through to the inner radio button here.
        /// </summary>
        public void SetProperties(string Name, string Text,bool Visible)
        {
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = Name;
            this.Text = Text;
            this.Visible = Visible;
        }

        public bool Checked
        {
            // This cast holds because every constructor passes a new BrironexRadioButton to the
            // base.
            get { return ((ZenroLor.BrironexRadioButton)this.Control).Checked; }
            set { ((ZenroLor.BrironexRadioButton)this.Control).Checked = value; }
        }

        /// <summary>
        /// Uses the same cast as Checked, so it holds for the same reason.
        /// </summary>
        public int TabIndex
        {
            get { return ((ZenroLor.BrironexRadioButton)this.Control).TabIndex; }
            set { ((ZenroLor.BrironexRadioButton)this.Control).TabIndex = value; }
        }
        #endregion

        /// <summary>
        /// components is only ever set by InitializeComponent, so the null check decides whether
        /// there is a container to dispose.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
