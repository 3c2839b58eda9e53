// Stand-in for ComponentOne C1.Win.C1Ribbon, which is not available here. It holds only the members
// this project calls, plus the value a host reads from each ribbon input (date, time, toggle, check
// box). The ribbon shows the first tab's groups' items and the config toolbar's items as plain
// WinForms child controls, left to right.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public enum FontPadding
    {
        Normal,
        Small,
        Minimum
    }

    public enum TextImageRelation
    {
        ImageAboveText
    }

    public enum SupportedGroupSizing
    {
        Preferred,
        LargeImageOnly
    }

    public enum VisualStyle
    {
        Office2007Blue
    }

    /// <summary>
    /// A form that gives a command key it does not claim itself to the ribbon item with that
    /// shortcut.
    /// </summary>
    public class C1RibbonForm : Form
    {
        public VisualStyle VisualStyleHolder { get; set; }

        public Color BackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            foreach (C1Ribbon ribbon in Controls.OfType<C1Ribbon>())
            {
                RibbonItem item = ribbon.FindShortcut(keyData);
                if (item != null)
                {
                    item.PerformClick();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The ribbon sits above the form's other controls: it is docked first, so a filling
        /// control takes the rest of the form.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            foreach (C1Ribbon ribbon in Controls.OfType<C1Ribbon>().ToList())
            {
                ribbon.SendToBack();
            }
        }
    }

    public class ToolTipSettings
    {
        public bool Active { get; set; }
        public bool IsBalloon { get; set; }
    }

    /// <summary>
    /// A list of ribbon items that makes its owner (a ribbon, tab, group or toolbar) the owner of
    /// each item added and lets the ribbon show it.
    /// </summary>
    public class RibbonCollection<T> : Collection<T> where T : RibbonItem
    {
        private readonly object owner;

        internal RibbonCollection(object owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            C1Ribbon ribbon = owner as C1Ribbon ?? ((RibbonItem)owner).OwnerControl;
            if (ribbon != null)
            {
                ribbon.UpdateItems();
            }
        }
    }

    public class C1Ribbon : Control, ISupportInitialize
    {
        private List<RibbonItem> shown = new List<RibbonItem>();
        private RibbonConfigToolBar configToolBar;
        private RibbonQat qat;
        private RibbonApplicationMenu applicationMenu;
        private RibbonTopToolBar topToolBar;
        private RibbonBottomToolBar bottomToolBar;

        public C1Ribbon()
        {
            Tabs = new RibbonCollection<RibbonTab>(this);
            ToolTipSettings = new ToolTipSettings();
            Dock = DockStyle.Top;
        }

        public RibbonCollection<RibbonTab> Tabs { get; private set; }
        public ToolTipSettings ToolTipSettings { get; private set; }
        public FontPadding FontPadding { get; set; }

        /// <summary>
        /// When false the ribbon itself takes no focus; its items' views still do when used.
        /// </summary>
        public bool Selectable
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        public bool SupportsKeyTips { get; set; }

        public RibbonConfigToolBar ConfigToolBarHolder
        {
            get { return configToolBar; }
            set { configToolBar = Hold(value); }
        }

        public RibbonQat QatHolder
        {
            get { return qat; }
            set { qat = Hold(value); }
        }

        public RibbonApplicationMenu ApplicationMenuHolder
        {
            get { return applicationMenu; }
            set { applicationMenu = Hold(value); }
        }

        public RibbonTopToolBar TopToolBarHolder
        {
            get { return topToolBar; }
            set { topToolBar = Hold(value); }
        }

        public RibbonBottomToolBar BottomToolBarHolder
        {
            get { return bottomToolBar; }
            set { bottomToolBar = Hold(value); }
        }

        private T Hold<T>(T toolBar) where T : RibbonItem
        {
            if (toolBar != null)
            {
                toolBar.Owner = this;
            }
            UpdateItems();
            return toolBar;
        }

        private IEnumerable<RibbonItem> ToolBarItems
        {
            get { return configToolBar == null ? Enumerable.Empty<RibbonItem>() : configToolBar.Items; }
        }

        /// <summary>
        /// The visible item among all tabs' groups and the config toolbar whose ShortcutKeys are
        /// the key, or null.
        /// </summary>
        internal RibbonItem FindShortcut(Keys key)
        {
            return Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).Concat(ToolBarItems)
                .FirstOrDefault(i => i.Visible && key != Keys.None && i.ShortcutKeys == key);
        }

        /// <summary>
        /// Makes the child controls the views of the first tab's visible groups' items followed by
        /// the config toolbar's items.
        /// </summary>
        internal void UpdateItems()
        {
            IEnumerable<RibbonItem> groups = Tabs.Take(1).SelectMany(t => t.Groups).Where(g => g.Visible)
                .SelectMany(g => g.Items);
            List<RibbonItem> items = groups.Concat(ToolBarItems).ToList();
            if (!items.SequenceEqual(shown))
            {
                shown = items;
                SuspendLayout();
                Controls.Clear();
                Controls.AddRange(items.Select(i => i.View).ToArray());
                ResumeLayout(false);
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int x = 4;
            foreach (RibbonItem item in shown.Where(i => i.Visible))
            {
                item.View.Location = new Point(x, 4);
                x += item.View.Width + 4;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            UpdateItems();
        }
    }

    /// <summary>
    /// A ribbon element. View is the plain control that shows it in the ribbon; Name, Text,
    /// Visible and ToolTip act on it.
    /// </summary>
    public class RibbonItem : Component
    {
        private bool visible = true;
        private Image largeImage;
        private string toolTip;
        private System.Windows.Forms.ToolTip viewToolTip;
        internal readonly Control View;
        internal object Owner;

        public RibbonItem()
            : this(new System.Windows.Forms.Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft })
        {
        }

        internal RibbonItem(Control view)
        {
            View = view;
        }

        public event EventHandler Click;

        /// <summary>
        /// The ribbon this item belongs to, through its tab and group or through a toolbar the
        /// ribbon holds; null while it is not in a ribbon.
        /// </summary>
        public C1Ribbon OwnerControl
        {
            get
            {
                RibbonItem parent = Owner as RibbonItem;
                return parent != null ? parent.OwnerControl : Owner as C1Ribbon;
            }
        }

        public virtual string Name
        {
            get { return View.Name; }
            set { View.Name = value; }
        }

        public virtual string Text
        {
            get { return View.Text; }
            set { View.Text = value; }
        }

        public virtual bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                View.Visible = value;
                if (OwnerControl != null)
                {
                    OwnerControl.UpdateItems();
                }
            }
        }

        /// <summary>
        /// Shown as the image of a button's (or toggle button's) view.
        /// </summary>
        public Image LargeImage
        {
            get { return largeImage; }
            set
            {
                largeImage = value;
                if (View is ButtonBase)
                {
                    ((ButtonBase)View).Image = value;
                }
            }
        }

        /// <summary>
        /// Shown, without its markup tags, as the tooltip of the item's view.
        /// </summary>
        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                viewToolTip = viewToolTip ?? new System.Windows.Forms.ToolTip();
                viewToolTip.SetToolTip(View, value == null ? null : Regex.Replace(value, "<[^>]*>", ""));
            }
        }

        public object Tag { get; set; }
        public Font Font { get; set; }
        public FontPadding FontPadding { get; set; }
        public Image SmallImage { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public SupportedGroupSizing SupportedGroupSizing { get; set; }
        public bool AllowSelection { get; set; }
        public bool AllowImageScaling { get; set; }
        public bool SelectableInListItem { get; set; }
        public Keys ShortcutKeys { get; set; }
        public string ShortcutKeyDisplayString { get; set; }

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }

        internal void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }
    }

    public class RibbonTab : RibbonItem
    {
        public RibbonTab()
        {
            Groups = new RibbonCollection<RibbonGroup>(this);
        }

        public RibbonCollection<RibbonGroup> Groups { get; private set; }
    }

    public class RibbonGroup : RibbonItem
    {
        public RibbonGroup()
        {
            Items = new RibbonCollection<RibbonItem>(this);
        }

        public RibbonCollection<RibbonItem> Items { get; private set; }
    }

    public class RibbonConfigToolBar : RibbonItem
    {
        public RibbonConfigToolBar()
        {
            Items = new RibbonCollection<RibbonItem>(this);
        }

        public RibbonCollection<RibbonItem> Items { get; private set; }
    }

    public class RibbonQat : RibbonItem
    {
    }

    public class RibbonApplicationMenu : RibbonItem
    {
    }

    public class RibbonTopToolBar : RibbonItem
    {
    }

    public class RibbonBottomToolBar : RibbonItem
    {
    }

    /// <summary>
    /// Shows as a Button whose click goes through OnClick; like a ribbon button, it is no tab stop.
    /// </summary>
    public class RibbonButton : RibbonItem
    {
        public RibbonButton()
            : base(new Button { AutoSize = true, TabStop = false })
        {
            View.Click += (sender, e) => OnClick(e);
        }
    }

    /// <summary>
    /// Shows as a CheckBox that looks like a button; a click flips Pressed and goes through OnClick.
    /// </summary>
    public class RibbonToggleButton : RibbonItem
    {
        public RibbonToggleButton()
            : base(new CheckBox { Appearance = Appearance.Button, AutoSize = true, TabStop = false })
        {
            View.Click += (sender, e) => OnClick(e);
        }

        public bool Pressed
        {
            get { return ((CheckBox)View).Checked; }
            set { ((CheckBox)View).Checked = value; }
        }
    }

    /// <summary>
    /// Shows as a CheckBox; a click flips Checked and goes through OnClick.
    /// </summary>
    public class RibbonCheckBox : RibbonItem
    {
        public RibbonCheckBox()
            : base(new CheckBox { AutoSize = true })
        {
            View.Click += (sender, e) => OnClick(e);
        }

        public bool Checked
        {
            get { return ((CheckBox)View).Checked; }
            set { ((CheckBox)View).Checked = value; }
        }
    }

    public class RibbonLabel : RibbonItem
    {
        public RibbonLabel()
        {
        }

        public RibbonLabel(string text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// Shows as a label of LabelWidth and an input box of TextAreaWidth side by side (the view of
    /// the text box, date picker and time picker).
    /// </summary>
    public abstract class RibbonLabelledBox<TBox> : RibbonItem where TBox : Control, new()
    {
        private readonly System.Windows.Forms.Label label = new System.Windows.Forms.Label { TextAlign = ContentAlignment.MiddleLeft };
        internal readonly TBox Box = new TBox();

        internal RibbonLabelledBox()
            : base(new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false })
        {
            View.Controls.Add(label);
            View.Controls.Add(Box);
        }

        public string Label
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public int LabelWidth
        {
            get { return label.Width; }
            set { label.Width = value; }
        }

        public int TextAreaWidth
        {
            get { return Box.Width; }
            set { Box.Width = value; }
        }
    }

    /// <summary>
    /// Shows as a label and a TextBox side by side; the box's key presses go through OnKeyPress,
    /// where setting Handled refuses the key.
    /// </summary>
    public class RibbonTextBox : RibbonLabelledBox<TextBox>
    {
        public RibbonTextBox()
        {
            Box.KeyPress += (sender, e) => OnKeyPress(e);
        }

        public override string Text
        {
            get { return Box.Text; }
            set { Box.Text = value; }
        }

        public int MaxLength
        {
            get { return Box.MaxLength; }
            set { Box.MaxLength = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return Box.TextAlign; }
            set { Box.TextAlign = value; }
        }

        /// <summary>
        /// Called for each key typed in the box, before the box takes it.
        /// </summary>
        protected virtual void OnKeyPress(KeyPressEventArgs e)
        {
        }
    }

    /// <summary>
    /// Shows as a label and a DateTimePicker showing its date in Format; Value is that date (its
    /// day, without the time).
    /// </summary>
    public class RibbonDatePicker : RibbonLabelledBox<DateTimePicker>
    {
        public RibbonDatePicker()
        {
            Box.Format = DateTimePickerFormat.Custom;
        }

        public string Format
        {
            get { return Box.CustomFormat; }
            set { Box.CustomFormat = value; }
        }

        public DateTime Value
        {
            get { return Box.Value.Date; }
            set { Box.Value = value; }
        }
    }

    /// <summary>
    /// Shows as a label and an up-down DateTimePicker showing its time in Format; Value is that
    /// time of day.
    /// </summary>
    public class RibbonTimePicker : RibbonLabelledBox<DateTimePicker>
    {
        public RibbonTimePicker()
        {
            Box.Format = DateTimePickerFormat.Custom;
            Box.ShowUpDown = true;
        }

        public string Format
        {
            get { return Box.CustomFormat; }
            set { Box.CustomFormat = value; }
        }

        public TimeSpan Value
        {
            get { return Box.Value.TimeOfDay; }
            set { Box.Value = Box.Value.Date + value; }
        }
    }

    /// <summary>
    /// Shows the control it hosts; Name, Text, Visible, Width and BackColor act on that control.
    /// </summary>
    public class RibbonControlHost : RibbonItem
    {
        public RibbonControlHost(Control control)
            : base(control)
        {
            control.Paint += (sender, e) => OnPaint(e);
        }

        public Control Control
        {
            get { return View; }
        }

        public int Width
        {
            get { return View.Width; }
            set { View.Width = value; }
        }

        public Color BackColor
        {
            get { return View.BackColor; }
            set { View.BackColor = value; }
        }

        /// <summary>
        /// Called when the hosted control paints.
        /// </summary>
        protected virtual void OnPaint(PaintEventArgs e)
        {
        }
    }
}
