/*
 * Base form for the application's windows. With KeyPreview on, its KeyUp and KeyDown handlers see
 * keys before the focused control. Up moves focus to the previous control in tab order unless the
 * focused control is one of a listed set or a combo box with its list open, and Escape closes the
 * form when a BrironexButton has focus. Derived forms override the empty virtual hooks for grid,
 * import, export and barcode actions. The cursor is reset when the form is first shown and set to
 * a wait cursor around each key press.
 */
using System;
using System.Windows.Forms;
using SystemClass;


namespace ZenroLor
{
    public class BrironexForm : Form
    {

        #region Constructors
        public  bool RateInclusiveTax;
        private System.ComponentModel.IContainer components = null;
        public BrironexForm()
		{
            InitializeComponent();
            this.KeyPreview = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
           
            if (General.gblstrRGProd == "ES") { ShowIcon = false; }
		}
        #endregion

        #region Events

        /// <summary>
        /// Matching is on full type names, so a subclass of a listed control is not caught, except
        /// for ucDetail and ucDetails, whose direct base type is also checked. SelectNextControl
        /// runs backwards from ActControl, entering nested containers and wrapping past the first
        /// control; for a radio button it starts from the button's parent, so focus moves to the
        /// control before that container.
        /// </summary>
        private void BrironexForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                bool Move = true;
                Control ActControl = this.ActiveControl;
                if (ActControl != null)
                {
                    if (ActControl.GetType().ToString() == "Trekker07.User_Controls.ucDetail" || ActControl.GetType().BaseType.ToString() == "Trekker07.User_Controls.ucDetail" || ActControl.GetType().ToString() == "Trekker07.User_Controls.ucDetails" || ActControl.GetType().BaseType.ToString() == "Trekker07.User_Controls.ucDetails")
                    {
                        Move = false;
                    }
                    else if (ActControl.GetType().ToString() == "C1.Win.C1List.EditorCtrl")
                    {
                        // The editor's parent must be a BrironexComboBox or the cast throws. Focus
                        // moves only while the list is closed, and starts from the combo box
                        // itself.
                        BrironexComboBox C1CmbControl = (BrironexComboBox)ActControl.Parent;
                        Move = !C1CmbControl.DroppedDown;
                        ActControl = ActControl.Parent;
                    }
                    else if (ActControl is BrironexComboBox) { Move = !((BrironexComboBox)ActControl).DroppedDown; }
                    else if (ActControl.GetType().ToString() == "C1.Win.C1TrueDBGrid.GridEditor") { Move = false; }
                    else if (ActControl.GetType().ToString() == "ZenroLor.BrironexTreeView") { Move = false; }
                    else if (ActControl.GetType().ToString() == "ZenroLor.BrironexRadioButton") { ActControl = ActControl.Parent; }
                    else if (ActControl.GetType().ToString() == "ZenroLor.BrironexTrueDbGrid") { Move = false; }
                    else if (ActControl.GetType().ToString() == "ZenroLor.BrironexTrueDbGridNew") { Move = false; }                    
                    else if (ActControl.GetType().ToString() == "ZenroLor.BrironexFlexGrid") { Move = false; }                    
                    else if (ActControl.GetType().ToString() == "ZenroLor.BrironexTextBox") 
                    {
                        Move = false; 
                    }
                    else if (ActControl.GetType().ToString() == "ZenroLor.BrironexDesktopButton") { Move = false; }
                    else if (ActControl.GetType().ToString() == "ZenroLor.BrironexLinkLabel") { Move = false; }
                }
                
                if (Move) this.SelectNextControl(ActControl, false, false, true, true);
            }
        }
        private void BrironexForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Exact type match, so Escape on a subclass of BrironexButton does not close the
                // form.
                if (this.ActiveControl != null && this.ActiveControl.GetType() == typeof(BrironexButton))
                {
                        this.Close();
                }
            }
        }

        /// <summary>
        /// Empty hooks: a derived form overrides the ones it supports, and calling one it does not
        /// override does nothing.
        /// </summary>
        public virtual void UpdateBarcode(BrironexTrueDbGridNew dg)
        {

        }
        public virtual void ExportToExcel(BrironexTrueDbGridNew dg)
        {

        }
        public virtual void ExportToText(BrironexTrueDbGridNew dg)
        {

        }
        public virtual void ImportFromExcel()
        {

        }
        public virtual void ExportToClipboard()
        {

        }        
        public virtual void ImportFromClipboard()
        {

        }
        public virtual void DeductTaxFromRate(BrironexTrueDbGridNew dg, bool DeductTaxFromRateAllItem)
        {

        }

        
        public virtual void PrintBarcode()
        {

        }

        public virtual void SetGridLayout(BrironexTrueDbGridNew dg)
        {

        }

        public virtual void SaveLayout(Control.ControlCollection conCollection)
        {

        }
        public virtual void ImportGridLayout(BrironexTrueDbGridNew dg)
        {

        }

        public virtual void FormView()
        {

        }
        public virtual void FindData(BrironexTrueDbGridNew dg)
        {

        }
        #endregion

        private void BrironexForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shown fires once, on first display, so the cursor is reset only then.
        /// </summary>
        private void BrironexForm_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Forces a full garbage collection each time a form of this type closes.
        /// </summary>
        private void BrironexForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }
        /// <summary>
        /// The wait cursor covers the base KeyPress processing, which raises the KeyPress event to
        /// its handlers before the cursor is restored.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            base.OnKeyPress(e);
            this.Cursor = Cursors.Default;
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
        /// Designer setup; attaches the Load, Shown, KeyDown, KeyUp and FormClosed handlers and
        /// loads the icon from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrironexForm));
            this.SuspendLayout();
            // 
            // BrironexForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "BrironexForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BrironexForm_FormClosed);
            this.Load += new System.EventHandler(this.BrironexForm_Load);
            this.Shown += new System.EventHandler(this.BrironexForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BrironexForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BrironexForm_KeyUp);
            this.ResumeLayout(false);

        }
   

    

    }
}
