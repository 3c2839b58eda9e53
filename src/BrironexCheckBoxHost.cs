/*
 * Ribbon host that wraps a BrironexCheckBox and exposes it as one ribbon item. Each constructor
 * builds the inner box and subscribes to its CheckedChanged. The handler re-raises that event as
 * the host's own CheckedChanged. The constructors differ only in which values they hand to
 * SetProperties. SetProperties is the one place that applies name, caption, visibility and tab
 * index. IsSave is a plain stored flag that defaults to true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenroLor;
namespace ZenroLor
{
    /// <summary>
    /// Ribbon host around a BrironexCheckBox. Checked and TabIndex read and write the inner check
    /// box, and every cast assumes Control is a BrironexCheckBox, which each constructor passes to
    /// the base.
    /// </summary>
    public class BrironexCheckBoxHost : BrironexRibbonControlHost
    {
        /// <summary>
        /// The parameterless form only makes the background transparent; name, caption, visibility
        /// and tab index keep their defaults until SetProperties is called.
        /// </summary>
        public BrironexCheckBoxHost()
            : base(new BrironexCheckBox())
        {
            this.BackColor = Color.Transparent;
            ((BrironexCheckBox)this.Control).CheckedChanged += new EventHandler(BrironexCheckBoxHost_CheckedChanged);
        }

        public BrironexCheckBoxHost(string Name, string Text, bool Visible, int TabIndex)
            : base(new BrironexCheckBox())
        {
            SetProperties(Name, Text, Visible, TabIndex);
            ((BrironexCheckBox)this.Control).CheckedChanged += new EventHandler(BrironexCheckBoxHost_CheckedChanged);
        }

        public BrironexCheckBoxHost(string Name, string Text, bool Visible)
            : base(new BrironexCheckBox())
        {
            ((BrironexCheckBox)this.Control).CheckedChanged += new EventHandler(BrironexCheckBoxHost_CheckedChanged);
            SetProperties(Name, Text, Visible, 0);
        }
        /// <summary>
        /// The tab index is fixed at 0 here, and LabelWidth becomes the host's own Width, applied
        /// after SetProperties so it is the final width.
        /// </summary>
        public BrironexCheckBoxHost(string Name, string Text, int LabelWidth, bool Visible)
            : base(new BrironexCheckBox())
        {
            ((BrironexCheckBox)this.Control).CheckedChanged += new EventHandler(BrironexCheckBoxHost_CheckedChanged);
            SetProperties(Name, Text, Visible, 0);
            this.Width = LabelWidth;

        }

        /// <summary>
        /// Forwards the inner box's event with the host as sender and the original EventArgs, so
        /// subscribers see the host rather than the BrironexCheckBox; nothing happens when no
        /// handler is attached.
        /// </summary>
        void BrironexCheckBoxHost_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
            {
                CheckedChanged(this, e);
            }
        }
        public BrironexCheckBoxHost(string Name, string Text, int TabIndex)
            : base(new BrironexCheckBox())
        {
            // This overload always makes the host visible.
            SetProperties(Name, Text, true, TabIndex);
            ((BrironexCheckBox)this.Control).CheckedChanged += new EventHandler(BrironexCheckBoxHost_CheckedChanged);
        }

        /// <summary>
        /// Name goes straight to the base, while Text goes through this class's override and so
        /// through GetLangCaptions; TabIndex lands on the inner box through the property below.
        /// AutoSize lets the inner box size itself to its caption.
        /// </summary>
        public void SetProperties(string Name, string Text, bool Visible, int TabIndex)
        {
            this.BackColor = Color.Transparent;
            base.Name = Name;
            this.Text = Text;

            this.Visible = Visible;
            this.TabIndex = TabIndex;
            ((BrironexCheckBox)base.Control).AutoSize = true;
        }

        bool varIsSave = true;
        public bool IsSave
        {
            get { return varIsSave; }
            set { varIsSave = value; }
        }
        public bool Checked
        {
            get
            {
                return ((BrironexCheckBox)this.Control).Checked;
            }
            set
            {
                ((BrironexCheckBox)this.Control).Checked = value;
            }
        }

        public int TabIndex
        {
            get
            {
                return ((BrironexCheckBox)this.Control).TabIndex;
            }
            set
            {
                ((BrironexCheckBox)this.Control).TabIndex = value;
            }
        }

        /// <summary>
        /// The getter returns the converted caption, not the raw value that was assigned.
        /// </summary>
        public override string Text
        {
            set
            {
                base.Text = SystemClass.General.GetLangCaptions(value);
            }
            get{
                return base.Text;
            }
        }
        public delegate void MyEventHandlerCheckedChanged(object sender, System.EventArgs e);
        /// <summary>
        /// Raised only from BrironexCheckBoxHost_CheckedChanged, so it fires whenever the inner
        /// box's Checked changes, including changes made through the Checked property above.
        /// </summary>
        public event MyEventHandlerCheckedChanged CheckedChanged;



        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
