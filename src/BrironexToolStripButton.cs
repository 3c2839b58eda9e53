/*
 * Wraps a ToolStripButton so that every text assigned to it, including in the constructors and the
 * designer, passes through SystemClass.General.GetLangCaptions before it is stored. Each
 * constructor runs InitializeComponent to create the components container. The container overloads
 * register the button with the given container, and the longer overloads then set size, name, text
 * and tool tip. The fullest overload also sets the image, display style and transparent colour.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace ZenroLor
{
	/// <summary>
	/// Summary description for BrironexToolStripButton.
	/// </summary>
	public class BrironexToolStripButton : System.Windows.Forms.ToolStripButton
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public BrironexToolStripButton()
        {
            InitializeComponent();
        }

        public BrironexToolStripButton(System.ComponentModel.IContainer container)
        {
            // Adding the button to the container means it is disposed when the container is
            // disposed.
            container.Add(this);
            
            InitializeComponent();
        }

        public BrironexToolStripButton(System.ComponentModel.IContainer container, int Width, int Height, string Name, string Text, string ToolTipText)
        {
            container.Add(this);
            
            InitializeComponent();
            // BrironexToolStripButton
            this.Size = new Size(Width, Height);
            this.Font = this.Font;
            this.Image = this.Image;
            this.Name = Name;
            this.Text = Text;
            this.ToolTipText = ToolTipText;
        }
        /// <summary>
        /// DisplayStyle chooses whether the image, the text or both are shown. Pixels of
        /// ImageTransparentColor in the image are drawn transparent.
        /// </summary>
        public BrironexToolStripButton(System.ComponentModel.IContainer container, int Width, int Height, System.Drawing.Image Image, string Name, string Text, string ToolTipText,
            ToolStripItemDisplayStyle DisplayStyle, System.Drawing.Color ImageTransparentColor)
        {
            container.Add(this);
            
            InitializeComponent();
            // BrironexToolStripButton
            this.Size = new Size(Width, Height);
            this.Font = this.Font;
            this.Image = Image;
            this.Name = Name;
            this.Text = Text;
            this.ToolTipText = ToolTipText;
            this.DisplayStyle = DisplayStyle;
            this.ImageTransparentColor = ImageTransparentColor;
        }

        /// <summary>
        /// The getter returns the stored, already converted value. Reading Text and assigning it
        /// back passes it through GetLangCaptions a second time.
        /// </summary>
        public override string Text
        {
            get => base.Text;
            set => base.Text = SystemClass.General.GetLangCaptions(value);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// The components container created in InitializeComponent is disposed only on an
			// explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
