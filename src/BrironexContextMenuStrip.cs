/*
 * A context menu strip that can add itself to a component container and take a name and size when
 * it is constructed.
 */
using System.Windows.Forms;
namespace ZenroLor
{
    public class BrironexContextMenuStrip : ContextMenuStrip
    {
        private System.ComponentModel.IContainer components = null;

        public BrironexContextMenuStrip()
        {
            InitializeComponent();
        }
        public BrironexContextMenuStrip(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        /// <summary>
        /// Adds itself to the container before setup, then applies the name and the size in pixels.
        /// </summary>
        public BrironexContextMenuStrip(System.ComponentModel.IContainer container, string Name, int width, int height)
        {
            container.Add(this);
            InitializeComponent();
            this.Name = Name;
            this.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// Disposes the container made in InitializeComponent only on an explicit Dispose, then the
        /// base menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
