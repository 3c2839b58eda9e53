/*
 * Group box whose Text passes through General.GetLangCaptions on every assignment, the
 * constructor's included, so the stored and returned caption is the converted one, not the value
 * assigned. The container constructors add the box to that container before any other setup.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SystemClass;
namespace ZenroLor
{
    public class BrironexGroupBox : GroupBox
    {
        #region Constructor
        private System.ComponentModel.IContainer components = null;
        public BrironexGroupBox()
        {
            InitializeComponent();
        }
        public BrironexGroupBox(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        public BrironexGroupBox(IContainer container, Int32 x, Int32 y, Int32 width, Int32 height, String Text, String Name, Int32 TabIndex, bool TabStop)
        {
            container.Add(this);
            InitializeComponent();
            this.Location = new System.Drawing.Point(x, y);
            this.Size = new System.Drawing.Size(width, height);
            this.Name = Name;
            this.Text = Text;
            this.TabIndex = TabIndex;
            this.TabStop = TabStop;
        }


        #endregion

        /// <summary>
        /// The getter returns base.Text unchanged, so reading Text and assigning it back runs the
        /// converted caption through GetLangCaptions again.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = General.GetLangCaptions(value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// components is only created here and is disposed in Dispose.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
    }
}
