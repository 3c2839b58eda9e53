/*
 * Builds a compact labelled field: a bold caption label on the left and, only after
 * CreateComboControl is called, an auto-completing combo box beside it. The constructor must run
 * InitializeComponent before CreateControls, because the label is created with the components
 * container that InitializeComponent allocates. The ribbon is 250 by 21 and grows and shrinks with
 * its content.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ZenroLor
{
    public class ComboBoxRibbon : BrironexUserControl
    {
        private System.ComponentModel.IContainer components = null;
        public ComboBoxRibbon()
        {
            InitializeComponent();
            this.CreateControls();
        }
        public void CreateComboControl()
        {
            // Called separately from construction. Until it runs, ComboBox is null and the ribbon
            // shows only the label.
            this.ComboBox = new BrironexComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox)).BeginInit();
            // Layout stays suspended until every combo setting is applied and the combo is added,
            // then resumes once.
            this.SuspendLayout();
            // Items added as one string are split on semicolons.
            this.ComboBox.AddItemSeparator = ';';
            this.ComboBox.AutoCompletion = true;
            this.ComboBox.AutoDropDown = true;
            this.ComboBox.Caption = "";
            this.ComboBox.CaptionHeight = 17;
            this.ComboBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ComboBox.CheckTextValidation = true;
            this.ComboBox.ColumnCaptionHeight = 17;
            this.ComboBox.ColumnFooterHeight = 17;
            this.ComboBox.ComboStyle = C1.Win.C1List.ComboStyleEnum.DropdownCombo;
            this.ComboBox.ContentHeight = 15;
            this.ComboBox.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.ComboBox.DropDownStyle = C1.Win.C1List.ComboStyleEnum.DropdownCombo;
            this.ComboBox.EditorBackColor = System.Drawing.SystemColors.Window;
            this.ComboBox.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComboBox.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.ComboBox.EditorHeight = 15;
            this.ComboBox.FormattingEnabled = true;
            this.ComboBox.IsAlias = false;
            this.ComboBox.ItemHeight = 15;
            // LimitToList restricts the accepted entry to items in the list, while typing is still
            // allowed because of the DropdownCombo style.
            this.ComboBox.LimitToList = true;
            // The label spans x 0 to 70, so the combo starts 4 pixels after it and ends at 74 +
            // 175 = 249, inside the 250-wide ribbon.
            this.ComboBox.Location = new System.Drawing.Point(74, 0);
            this.ComboBox.MatchEntryTimeout = ((long)(2000));
            // The drop-down shows at most five rows at a time.
            this.ComboBox.MaxDropDownItems = ((short)(5));
            this.ComboBox.MaxLength = 32767;
            this.ComboBox.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.ComboBox.Name = "ComboBox";
            this.ComboBox.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.ComboBox.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.ComboBox.SelectedItem = "";
            this.ComboBox.Size = new System.Drawing.Size(175, 21);
            this.ComboBox.SuperBack = true;
            this.ComboBox.TabIndex = 0;
            this.Controls.Add(this.ComboBox);
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public BrironexLabel lblComboLabel;
        public BrironexComboBox ComboBox;
        /// <summary>
        /// Overrides the base hook to add only the label. The combo comes from CreateComboControl.
        /// </summary>
        public override void CreateControls()
        {
            // The label is 70 by 20 at the origin, is created with components, and shows
            // placeholder text until the caller replaces it.
            this.lblComboLabel = new BrironexLabel(components, 0, 0, 70, 20, "Label", "lblComboLabel");
            this.lblComboLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblComboLabel.TextAlign =ContentAlignment.MiddleLeft;
            this.Controls.Add(lblComboLabel);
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboBoxRibbon));
            this.SuspendLayout();
            // 
            // ComboBoxRibbon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "ComboBoxRibbon";
            this.Size = new System.Drawing.Size(250, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
