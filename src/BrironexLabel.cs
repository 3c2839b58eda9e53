/*
 * Label whose Text passes through General.GetLangCaptions on every assignment, so the stored and
 * returned text is the converted caption. The container constructors add the label to that
 * container first; one places a sized caption, the other builds a red asterisk marker at a given
 * point.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SystemClass;

namespace ZenroLor
{
    public class BrironexLabel : Label
    {
        #region Constructor
        private System.ComponentModel.IContainer components = null;
        public BrironexLabel()
        {
            InitializeComponent();
        }
        public BrironexLabel(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// AutoSize is turned off so the given width and height are kept rather than fitted to the
        /// text.
        /// </summary>
        public BrironexLabel(IContainer container, Int32 x, Int32 y, Int32 width, Int32 height, String Text, String Name)
        {
            container.Add(this);
            InitializeComponent();
            this.AutoSize = false;
            this.Location = new System.Drawing.Point(x, y);
            this.Size = new System.Drawing.Size(width, height);
            this.Text = Text;
            this.Name = Name;
        }

        /// <summary>
        /// Builds a red "*" marker of fixed 14x16 size at the given point; its text also passes
        /// through GetLangCaptions.
        /// </summary>
        public BrironexLabel(IContainer container, Int32 x, Int32 y, string Name, bool IsMandetoryLabel)
        {
            container.Add(this);
            InitializeComponent();

            //locations
            this.Location = new System.Drawing.Point(x, y);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ForeColor = Color.Red;
            this.Size = new System.Drawing.Size(14, 16);
            this.Text = "*";
            this.Name = Name;
        }
        #endregion

        /// <summary>
        /// The getter returns base.Text unchanged, so assigning a read value back converts the
        /// converted text again.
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
