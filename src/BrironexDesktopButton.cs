/*
 * Desktop button that raises its own MouseDoubleClick event and stores any assigned Text after
 * passing it through GetLangCaptions. The full constructor sets layout, tab and caption values
 * through SetButtonProperty and turns on standard click and double-click handling.
 * OnMouseDoubleClick runs the base behaviour first and then raises this class's event with the
 * same arguments.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace ZenroLor
{
    public class BrironexDesktopButton : BrironexButton
    {
        public BrironexDesktopButton()
        {
            InitializeComponent();
         }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (MouseDoubleClick != null)
                MouseDoubleClick(this, e);
        }
      
        [System.ComponentModel.Browsable(true), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Always)]
        public new event MouseEventHandler MouseDoubleClick;
        public BrironexDesktopButton(IContainer container, int x, int y, int width, int height, int TabIndex, bool TabStop, string Text, string Name)
        {
            InitializeComponent();
            SetButtonProperty(container, x, y, width, height, TabIndex, TabStop, Text, Name);
            // Windows Forms buttons leave StandardDoubleClick off by default, so without this
            // double clicks do not reach OnMouseDoubleClick; the parameterless constructor does
            // not set it.
            SetStyle(ControlStyles.StandardDoubleClick | ControlStyles.StandardClick, true);
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {

                 base.Text= SystemClass.General.GetLangCaptions(value);



            }
        }

        #region Component Designer generated code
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
