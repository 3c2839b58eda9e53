using System.Windows.Forms;
using C1.Win.C1Ribbon;

namespace ZenroLor
{
    /// <summary>
    /// BrironexButton
    /// </summary>
    public class BrironexButtonHost : BrironexRibbonControlHost
    {

        #region Constructor

        /// <summary>
        /// BrironexButton Constructor
        /// </summary>
        public BrironexButtonHost()
            : base(new BrironexButton())
        {
            this.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Wraps an existing control instead of creating a BrironexButton; TabIndex on this host
        /// only works if that control is a BrironexButton.
        /// </summary>
        public BrironexButtonHost(System.Windows.Forms.Control control)
            : base(control)
        {
            this.BackColor = System.Drawing.Color.Transparent;
        }


        /// <summary>
        /// BrironexButton Constructor with Text,Visible
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Text"></param>
        /// <param name="Visible"></param>
        public BrironexButtonHost(string Name, string Text, bool Visible)
            : base(new BrironexButton())
        {
            // Name, caption and visibility are applied after the base constructor has attached the
            // new button.
            SetProperties(Name, Text, Visible);

        }


        /// <summary>
        /// BrironexButton Constructor with Text
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Text"></param>
        public BrironexButtonHost(string Name, string Text)
            : base(new BrironexButton())
        {
            SetProperties(Name, Text, true);
        }


        #endregion

        #region Methods

        /// <summary>
        /// Set Properties
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Text"></param>
        /// <param name="Visible"></param>
        public void SetProperties(string Name, string Text, bool Visible)
        {
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = Name;
            this.Text = Text;
            this.Visible = Visible;
        }

        #endregion

        #region Properties

        /// <summary>
        /// TabIndex
        /// </summary>
        public int TabIndex
        {
            // The cast assumes the hosted control is a BrironexButton; a host built with the
            // Control overload around any other type throws InvalidCastException here.
            get { return ((BrironexButton)this.Control).TabIndex; }
            set { ((BrironexButton)this.Control).TabIndex = value; }
        }
        #endregion


        public override string Text
        { 
            get
            {
                return base.Text;
            }
            set
            {
                // Every caption assigned to the host goes through the language lookup, so Text
                // reads back the translated caption rather than the value passed in.
                base.Text = SystemClass.General.GetLangCaptions(value);
            }
        }
    }
}
