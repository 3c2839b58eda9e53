/*
 * Ribbon host that pairs a label with a BrironexComboBox inside a ComboBoxRibbon. Every
 * constructor hooks the control's Layout event, so each layout pass re-sizes the whole item and
 * places the combo just after the label. SetProperties makes sure a combo child exists before it
 * applies the label, widths, visibility and drop-down limits. Nearly every other member forwards
 * to the combo reached through Controls[1]. DisplayMember instead goes through the ribbon's
 * ComboBox property, and Label, LabelWidth and TabIndex act on the ribbon and its label.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZenroLor;
using System.Data.SqlClient;

namespace ZenroLor
{
    /// <summary>
    /// Ribbon host around a ComboBoxRibbon. Every member casts Controls[1] of that control to
    /// BrironexComboBox, so the combo must be its second child. Otherwise the cast throws, or the
    /// index is out of range when there is only one child.
    /// </summary>
    public class BrironexComboBoxHost : BrironexRibbonControlHost
    {
        /// <summary>
        /// Both constructors hook the layout handler through InitializeComponent; only the second
        /// also creates the combo and applies settings through SetProperties.
        /// </summary>
        public BrironexComboBoxHost()
            : base(new ComboBoxRibbon())
        {
            InitializeComponent();
        }

        public BrironexComboBoxHost(string Name, string Label, int LabelWidth, int ComboBoxWidth, bool Visible)
            : base(new ComboBoxRibbon())
        {
            InitializeComponent();
            SetProperties(Name, Label, LabelWidth, ComboBoxWidth, Visible);
        }

        /// <summary>
        /// DropDownWidth defaults to 0, and only a positive value is applied, so the default keeps
        /// the combo's current drop-down width.
        /// </summary>
        public void SetProperties(string Name, string Label, int LabelWidth, int ComboBoxWidth, bool Visible, int DropDownWidth = 0)
        {

            // CreateComboControl is called only when the control has exactly one child; the
            // Controls[1] casts below need a second child to reach.
            if (((ComboBoxRibbon)this.Control).Controls.Count == 1)
            {
                ((ComboBoxRibbon)this.Control).CreateComboControl();
            }

            base.Name = Name;
            // Label, LabelWidth and ComboBoxWidth go through this class's properties, which write
            // the label and the inner combo; the layout handler then derives the overall size from
            // those widths.
            this.Label = Label;
            this.LabelWidth = LabelWidth;
            this.ComboBoxWidth = ComboBoxWidth;
            this.Visible = Visible;
            this.BackColor = Color.Transparent;
            ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).MaxDropDownItems = 25;
            if (DropDownWidth > 0)
            {
                ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).DropDownWidth = DropDownWidth;
            }
        }


        private void InitializeComponent()
        {
            //setting  layouteventhandel
            this.Control.Layout += new LayoutEventHandler(BrironexComboBoxHost_Layout);
        }
        /// <summary>
        /// The overall width is label width + combo width + 5, and the height is fixed at 21; the
        /// combo sits 4 pixels right of the label's width, at the top. For example, a 60-wide label
        /// and a 150-wide combo give a 215 x 21 control with the combo at x = 64. The label font is
        /// reset to 8 pt Microsoft Sans Serif on each pass, so a font set elsewhere does not last
        /// past the next layout.
        /// </summary>
        void BrironexComboBoxHost_Layout(object sender, LayoutEventArgs e)
        {
            if (this.Control != null)
            {
                //setting combobox and labl size and location
                this.Control.Size = new System.Drawing.Size(((ComboBoxRibbon)this.Control).lblComboLabel.Width + ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).Width + 5, 21);
                ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).Location = new System.Drawing.Point(((ComboBoxRibbon)this.Control).lblComboLabel.Width + 4, 0);
                //setting combo label font
                ((ComboBoxRibbon)this.Control).lblComboLabel.Font = new System.Drawing.Font("Microsoft Sans Serif",
                   8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            }
        }
        public void SetDropDown()
        {
            ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).SetDropDown();

        }
        public void SetDropDown(string Prefix, int RecordCount)
        {
            ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).SetDropDown(Prefix, RecordCount);
        }
        public void SetDropDown(string Prefix)
        {
            ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).SetDropDown(Prefix);
        }
        /// <summary>
        /// Virtual, unlike the other forwarders, so a derived host can replace how a row is
        /// selected by its key.
        /// </summary>
        public virtual void SetDropDownByID(long PKID)
        {
            ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).SetDropDownByID(PKID);
        }
        public void SetData(DataTable dtData, string ValueMember, string DisplayMember)
        {
            ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).SetData(dtData, ValueMember, DisplayMember);
        }
        /// <summary>
        /// Unlike the other hosts in this namespace, Text is stored as given, without
        /// GetLangCaptions; Label is not passed through it either.
        /// </summary>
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
        private bool varIsSave = true;
        public bool IsSave
        {
            get { return varIsSave; }
            set { varIsSave = value; }
        }
        //For label
        public string Label
        {
            get
            {
                return ((ComboBoxRibbon)this.Control).lblComboLabel.Text;
            }
            set
            {
                ((ComboBoxRibbon)this.Control).lblComboLabel.Text = value;
            }
        }
        //For label width
        public int LabelWidth
        {
            get
            {
                return ((ComboBoxRibbon)this.Control).lblComboLabel.Width;
            }
            set
            {
                ((ComboBoxRibbon)this.Control).lblComboLabel.Width = value;
            }
        }
        //For combo width
        public int ComboBoxWidth
        {
            get
            {
                return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).Width;
            }
            set
            {
                ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).Width = value;
            }
        }
        //For tab index
        public int TabIndex
        {
            get
            {
                return ((ComboBoxRibbon)this.Control).TabIndex;
            }
            set
            {
                ((ComboBoxRibbon)this.Control).TabIndex = value;
            }
        }
        //Selected value
        public  object SelectedValue
        {
            get
            {
                return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).SelectedValue;
            }
            set
            {
              
                // Any exception raised while assigning the value is caught and dropped, so the
                // caller gets no error when the assignment fails.
                try
                {
                    ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).SelectedValue = value;
                }
                catch { }
            }
        }
        
        /// <summary>
        /// Works on the combo's displayed Text, not on an item object or its value.
        /// </summary>
        public string SelectedItem
        {
            get
            {
                return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).Text;
            }
            set
            {
                ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).Text = value;
            }
        }

        public int SelectedIndex
        {
            get {
                return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).SelectedIndex; 
            }
            set
            {
                ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).SelectedIndex = value;
            }
        }
        //Calling Columns property of combobox
        public C1.Win.C1List.C1DataColumnCollection Columns
        {
            get { return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).Columns; }
        }
        //Calling LimitToList property of combobox
        public bool LimitToList
        {
            get { return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).LimitToList; }
            set { ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).LimitToList = value; }
        }
        //For Checking textbox input (Custom function made)
        public bool CheckTextValidation
        {
            get { return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).CheckTextValidation; }
            set { ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).CheckTextValidation = value; }
        }
        //For datasource of combobox
        public Object Datasource
        {
            get
            {
                return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).DataSource;
            }
            set
            {
                ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).DataSource = value;
            }
        }
        //For display member
        public string DisplayMember
        {
            // Goes through ComboBoxRibbon.ComboBox rather than Controls[1], so it reaches the same
            // combo only while that property points at the second child.
            get
            {
                return ((ComboBoxRibbon)this.Control).ComboBox.DisplayMember;
            }
            set
            {
                ((ComboBoxRibbon)this.Control).ComboBox.DisplayMember = value;
            }
        }
        //For value member
        public string ValueMember
        {
            get
            {
                return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).ValueMember;
            }
            set
            {
                ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).ValueMember = value;
            }
        }
        //For Splits collection and column header
        public C1.Win.C1List.SplitCollection Splits
        {
            get { return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).Splits; }
        }
        public bool ColumnHeaders
        {
            get{ return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).ColumnHeaders; }
            set { ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).ColumnHeaders = value; }
        }
        /// <summary>
        /// ClearItems and AddItem fill the inner combo item by item, separately from the SetData
        /// and Datasource paths.
        /// </summary>
        public void ClearItems()
        {
            ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).ClearItems();
       }
        public void AddItem(string Item)
        {
            ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).AddItem(Item);
        }
        public bool ExtendRightColumn
        {
            get { return ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).ExtendRightColumn; }
            set { ((BrironexComboBox)((ComboBoxRibbon)this.Control).Controls[1]).ExtendRightColumn = value; }
        }
    }
}
