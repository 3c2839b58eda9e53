/*
 * Customises a C1TrueDBDropdown with open-time sizing and open-state tracking. InitializeComponent
 * wires DropDownOpen and DropDownClose to handlers. On open, the handler raises BeforeDropDownOpen
 * and sizes the list to its rows; on close, it records which bookmark was current. Both handlers
 * keep DroppedDown up to date. The public fields and empty virtual methods carry settings and
 * hooks for derived dropdowns.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using C1.Win.C1TrueDBGrid;

namespace ZenroLor
{
    public class BrironexDropDown : C1.Win.C1TrueDBGrid.C1TrueDBDropdown
    {
        public delegate void MyEventHandlerBeforeDropDownOpen(object sender, EventArgs e);
        /// <summary>
        /// Raised at the start of each open, before the resize, so subscribers can change the data
        /// and RowCount first.
        /// </summary>
        public event MyEventHandlerBeforeDropDownOpen BeforeDropDownOpen;

        public string ListSP;
        bool IsLimitToList = true;
        public int LastRow = 0;
        bool IsDroppedDown = false;
        public string Prefix = "";
        public bool ResetRecordCount = true;
        public string FormInfo = "";
        public string IDColumn = "PKID";
        public string NewValue = "";
        public bool FillOnKeyPress = true;
        public bool OpenMasterOnNew = true;
        public bool IsNewRequired = true;
        public BrironexTrueDbGridNew ParentGrid;

        private System.ComponentModel.IContainer components = null;

        public BrironexDropDown()
        {
            InitializeComponent();
            SetBaseProperties();
        }

        /// <summary>
        /// SetProperties runs before SetBaseProperties, so the 100-pixel minimum height is applied
        /// after the requested size, and a smaller height is raised to 100.
        /// </summary>
        public BrironexDropDown(int width, int height, string Name, bool IsVisible)
        {
            InitializeComponent();
            SetProperties(width, height, Name, IsVisible);
            SetBaseProperties();
        }

        private void SetBaseProperties()
        {
            this.MinimumSize = new Size(0, 100);
            this.VScrollBar.Style = C1.Win.C1TrueDBGrid.ScrollBarStyleEnum.Automatic;
            this.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.AllowSort = false;
        }

        public void SetProperties(int width, int height, string Name, bool IsVisible)
        {
            this.Name = Name;
            this.Size = new System.Drawing.Size(width, height);
            this.Visible = IsVisible;
            // Only this constructor path sets Prefix to "%%"; the parameterless one leaves it
            // empty.
            this.Prefix = "%%";
            this.EmptyRows = true;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        public bool LimitToList
        {
            get
            {
                return IsLimitToList;
            }
            set
            {
                IsLimitToList = value;
            }
        }

        public bool DroppedDown
        {
            get
            {
                return IsDroppedDown;
            }
        }

        /// <summary>
        /// These methods do nothing here; derived dropdowns override them.
        /// </summary>
        public virtual void OpenMasterForm()
        {
        }

        public virtual void SetDefaultSettings()
        {
        }

        public virtual void SetDropDown()
        {
        }

        public virtual void SetData()
        {
        }

        private void BrironexDropDown_DropDownClose(object sender, EventArgs e)
        {
            // The bookmark that is current when the list closes is kept in LastRow.
            LastRow = this.Bookmark;
            IsDroppedDown = false;
        }

        private void BrironexDropDown_DropDownOpen(object sender, EventArgs e)
        {
            if (BeforeDropDownOpen != null) BeforeDropDownOpen(sender, e);
            try
            {
                // Height is 55 pixels per row with a 100 minimum, then capped at 200 by
                // MaximumSize: 1 row gives 100, 3 rows give 165, and 5 rows would give 275 but end
                // at 200.
                this.Size = new Size(this.Size.Width, Math.Max(this.RowCount * 55, 100));
                this.MinimumSize = new Size(this.Size.Width, 100);
                this.MaximumSize = new Size(this.Size.Width, 200);
                this.ExtendRightColumn = true;
            }
            catch
            {
            }
            // Set even when the resize throws, since the catch above is empty.
            IsDroppedDown = true;
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrironexDropDown));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.Images.Add(((System.Drawing.Image)(resources.GetObject("$this.Images"))));
            this.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.ValueTranslate = true;
            this.DropDownOpen += new System.EventHandler(this.BrironexDropDown_DropDownOpen);
            this.DropDownClose += new System.EventHandler(this.BrironexDropDown_DropDownClose);
            this.PropBag = resources.GetString("$this.PropBag");
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
