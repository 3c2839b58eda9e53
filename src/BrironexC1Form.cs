/*
 * Serves as a base ribbon form that other forms derive from. The designer wires the Tutorial,
 * Information, Remarks and Close ribbon buttons to the virtual BaseYouTube, BaseInformation,
 * BaseRemark and BaseExit methods, so a derived form changes what a button does by overriding the
 * method. Every command key first goes to the virtual SetKeyDown, and the Up arrow in KeyUp moves
 * focus to the previous tab stop unless the focused control needs that key itself. Load sets up
 * the sizer and ribbon options. Text is passed through GetLangCaptions, and the key overrides show
 * a wait cursor while their handlers run.
 */
using System;
using System.Windows.Forms;

using C1.Win.C1Ribbon;

namespace ZenroLor
{
    public partial class BrironexC1Form : C1RibbonForm
    {

       #region Declaration   
        
        
        /// <summary>
        /// Becomes true only inside Dispose, when disposing is true and components is not null. It
        /// stays false for a finalizer-driven Dispose(false).
        /// </summary>
        public bool IsDisposing = false;
        public bool RateInclusiveTax = false;
        /// <summary>
        /// Built in the constructor and configured in the Load handler, so it is null for any code
        /// that runs inside InitializeComponent.
        /// </summary>
        public BrironexSizerLight slBase;
        public  long SearchID = 0;

        #endregion


        #region Constructor

        public BrironexC1Form()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because that call is what creates the
            // components container passed in here.
            slBase = new BrironexSizerLight(this.components);
            // When the product name equals "ES", the form icon is hidden and the application menu
            // images that the designer loaded from resources are cleared.
            if (SystemClass.General.gblstrRGProductName == "ES")
            {
                this.ShowIcon = false;                
                this.rbnApplicationMenu.LargeImage = null;
                this.rbnApplicationMenu.SmallImage = null;

            }
        }

        #endregion
                       
        #region Events

        /// <summary>
        /// OnPaint\Overrride
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
           
            base.OnPaint(pe);
        }
          
        /// <summary>
        /// ProcessCmdKey
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // A wait cursor shows while SetKeyDown runs. Both branches put back the default cursor
            // before returning.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // Returning true marks the key as handled, so base.ProcessCmdKey and the focused
            // control never see it. The base SetKeyDown returns false, so without an override
            // every key goes on to the base class.
            if (SetKeyDown(keyData) == true)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                return true;
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                return base.ProcessCmdKey(ref msg, keyData);

            }
        }
    
        /// <summary>
        /// BrironexC1Form_KeyUp 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrironexC1Form_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only the Up arrow is handled. flagEnter starts as true, meaning focus will move
            // back. Each branch that finds a control that uses Up itself clears flagEnter, and
            // ActiveCon is narrowed to the focused inner control so that SelectNextControl steps
            // from it. For example, with a single-line BrironexTextBox focused straight on the
            // form, no branch clears the flag, and focus moves to the previous tab stop.
            if (e.KeyCode == System.Windows.Forms.Keys.Up)
            {
                bool flagEnter = true;
                Control ActiveCon = this.ActiveControl;
                // With nothing focused, the handler returns and leaves e.Handled false.
                if (ActiveCon == null)
                {
                    return;
                }
                // These types are matched by full-name string, including one check on the base
                // type, so renaming or moving them silently stops the match.
                if (ActiveCon.GetType().ToString() == "Trekker07.User_Controls.ucDetail")
                {
                    flagEnter = false;
                }
                else if (ActiveCon.GetType().BaseType.ToString() == "Trekker07.User_Controls.ucDetail")
                {
                    flagEnter = false;
                }
                else if (ActiveCon.GetType().ToString() == "Trekker07.User_Controls.ucReceiptDetail")
                {
                    flagEnter = false;
                }
                else if (ActiveCon.GetType() == typeof(BrironexDateTimePicker))
                {
                    flagEnter = false;
                }
                else if (ActiveCon.GetType().IsSubclassOf(typeof(UserControl)))
                {                   
                    // Direct children are scanned in collection order. The first focused child
                    // decides the outcome, but a BrironexTableLayoutPanel met earlier stops the
                    // scan and blocks the move, whether or not it holds focus.
                    foreach (Control C in ActiveCon.Controls)
                    {                        
                        if (C.Focused == true)
                        {                            
                            if (C.GetType() == typeof(BrironexLinkLabel))
                            {
                                flagEnter = false;
                                ActiveCon = C;
                            }
                            else if (C.GetType() == typeof(BrironexTextBox))
                            {
                                BrironexTextBox txtMultiLineChk = (BrironexTextBox)C;
                                if (txtMultiLineChk.Multiline == true)
                                {
                                    flagEnter = false;
                                }
                                ActiveCon = C;
                            }
                            else if (C.GetType() == typeof(BrironexRadioButton))
                            {
                                // The break leaves ActiveCon as the UserControl itself, and
                                // flagEnter false keeps focus where it is.
                                flagEnter = false;
                                break;
                            }
                            else
                            {
                                ActiveCon = C;
                            }                            
                            break;
                        }
                        else if (C.GetType().ToString() == "ZenroLor.BrironexTableLayoutPanel")
                        {
                            flagEnter = false;
                            ActiveCon = C;
                            break;
                        }
                        else if (C.GetType() == typeof(BrironexGroupBox))
                        {
                            // A group box is only searched when focus is somewhere inside it.
                            // Otherwise the outer scan goes on to the next child.
                            if (C.ContainsFocus)
                            {
                                foreach (Control P in C.Controls)
                                {
                                    if (P.Focused == true)
                                    {                                       
                                        if (ActiveCon.GetType() == typeof(BrironexRadioButton))
                                        {
                                            flagEnter = false;
                                            break;
                                        }
                                        else if (P.GetType() == typeof(BrironexComboBox))
                                        {
                                            // An open drop-down keeps Up so the key moves within
                                            // the list. A closed combo lets focus move, and
                                            // stepping then starts from the combo.
                                            BrironexComboBox cmbFocus = (BrironexComboBox)P;
                                            if (cmbFocus.DroppedDown == true)
                                                flagEnter = false;
                                            else
                                                flagEnter = true;
                                            ActiveCon = P;
                                            break;
                                        }
                                        else
                                        {
                                            if (ActiveCon.GetType() == typeof(BrironexTextBox))
                                            {
                                                BrironexTextBox txtMultiLineChk = (BrironexTextBox)ActiveCon;
                                                if (txtMultiLineChk.Multiline == true)
                                                {
                                                    flagEnter = false;
                                                }
                                            }
                                            else if (ActiveCon.GetType().ToString() == "ZenroLor.BrironexRichTextBox")
                                            {
                                                flagEnter = false;
                                                ActiveCon = P;
                                                break;
                                            }

                                            ActiveCon = P;
                                        }
                                        // This break only leaves the group box loop. The outer
                                        // scan of the UserControl's children continues.
                                        break;
                                    }
                                }
                            }
                        }
                        else if (C.GetType().IsSubclassOf(typeof(UserControl)))
                        {

                            // A UserControl nested inside the active one gets the same rules one
                            // level deeper.
                            foreach (Control P in C.Controls)
                            {
                                if (P.Focused == true)
                                {
                                
                                    if (P.GetType() == typeof(BrironexLinkLabel))
                                    {
                                        flagEnter = false;
                                        ActiveCon = P;
                                    }
                                    else if (P.GetType() == typeof(BrironexTextBox))
                                    {
                                        BrironexTextBox txtMultiLineChk = (BrironexTextBox)P;
                                        if (txtMultiLineChk.Multiline == true)
                                        {
                                            flagEnter = false;
                                        }
                                        ActiveCon = P;

                                    }
                                    else if (P.GetType() == typeof(BrironexRadioButton))
                                    {
                                        flagEnter = false;
                                        break;
                                    }
                                    else
                                    {
                                        ActiveCon = P;
                                    }
                                    break;
                                }
                                else if (P.GetType().ToString() == "ZenroLor.BrironexTableLayoutPanel")
                                {
                                    flagEnter = false;
                                    // Here ActiveCon becomes the nested UserControl C, not the
                                    // panel P.
                                    ActiveCon = C;
                                    break;
                                }
                                else if (P.GetType() == typeof(BrironexGroupBox))
                                {

                                    if (P.ContainsFocus)
                                    {

                                        foreach (Control K in P.Controls)
                                        {
                                            if (K.Focused == true)
                                            {
                                                if (K.GetType() == typeof(BrironexRadioButton))
                                                {
                                                    flagEnter = false;
                                                    break;
                                                }
                                                else if (K.GetType() == typeof(BrironexComboBox))
                                                {
                                                    BrironexComboBox cmbFocus = (BrironexComboBox)K;
                                                    if (cmbFocus.DroppedDown == true)
                                                        flagEnter = false;
                                                    else
                                                        flagEnter = true;
                                                    ActiveCon = K;
                                                    break;
                                                }
                                                else
                                                {
                                                    ActiveCon = K;
                                                    break;
                                                }
                                            }
                                            else if (K.ContainsFocus)
                                            {
                                                // A grandchild that only contains focus, with the
                                                // focus deeper still, blocks the move.
                                                flagEnter = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The editor inside a C1List combo holds focus, so the combo is found through
                // Parent. The cast throws if that parent is not a BrironexComboBox.
                if (ActiveCon.GetType().ToString() == "C1.Win.C1List.EditorCtrl")
                {
                    BrironexComboBox cmbFocus = (BrironexComboBox)ActiveCon.Parent;
                    if (cmbFocus.DroppedDown == true)
                        flagEnter = false;
                    else
                        flagEnter = true;
                    // SelectNextControl then steps from the combo in its tab order, not from its
                    // inner editor.
                    ActiveCon = ActiveCon.Parent;
                }
                else
                {

                    // A combo that holds focus itself (not through an editor child) keeps Up while
                    // its list is dropped down.
                    if (ActiveCon is ZenroLor.BrironexComboBox)
                    {
                        BrironexComboBox cmbFocus = (BrironexComboBox)ActiveCon;
                        if (cmbFocus.DroppedDown == true)
                            flagEnter = false;
                        else
                            flagEnter = true;
                    }
                    else if (ActiveCon.GetType().ToString() == "C1.Win.C1TrueDBGrid.GridEditor")
                    {
                        // Grids, tree views, rich text boxes, radio buttons, the OLAP page and
                        // date pickers all use Up themselves, so focus is not moved for them.
                        flagEnter = false;
                    }
                   
                    else if (ActiveCon.GetType().ToString() == "ZenroLor.BrironexTreeView")
                    {
                        flagEnter = false;
                    }
                    else if (ActiveCon.GetType().ToString() == "ZenroLor.BrironexRadioButton")
                    {
                        flagEnter = false;
                    }
                    else if (ActiveCon.GetType().ToString() == "ZenroLor.BrironexTrueDbGrid")
                    {
                        flagEnter = false;
                    }
                    else if (ActiveCon.GetType().ToString() == "ZenroLor.BrironexTrueDbGridNew")
                    {
                        flagEnter = false;
                    }
                    else if (ActiveCon.GetType().ToString() == "ZenroLor.BrironexFlexGrid")
                    {
                        flagEnter = false;
                    }
                    else if (ActiveCon.GetType().ToString() == "ZenroLor.BrironexTextBox")
                    {
                        // Only multiline text boxes keep Up. A single-line BrironexTextBox leaves
                        // flagEnter true.
                        BrironexTextBox txtMultiLineChk = (BrironexTextBox)ActiveCon;
                        if (txtMultiLineChk.Multiline == true)
                        {
                            flagEnter = false;
                        }
                    }
                    else if (ActiveCon.GetType().ToString() == "ZenroLor.BrironexRichTextBox")
                    {
                        flagEnter = false;
                    }
                    else if (ActiveCon.GetType().ToString() == "ZenroLor.BrironexOLAPPage")
                    {
                        flagEnter = false;
                    }
                    else if (ActiveCon.GetType() == typeof(BrironexDateTimePicker))
                    {
                        flagEnter = false;
                    }
                }

                // e.Handled is set to true before SelectNextControl runs. That call searches
                // backward (forward false) over tab-stop controls only, includes nested children,
                // and wraps, so Up on the first tab stop goes to the last.
                if (flagEnter == true)
                {
                    e.Handled = true;
                    SelectNextControl(ActiveCon,false,true,true,true);
                   
                }

            }
        }

        /// <summary>
        /// UpdateBarcode
        /// </summary>
        public virtual void UpdateBarcode()
        {

        }

        /// <summary>
        /// ExportToExcel
        /// </summary>
        public virtual void ExportToExcel()
        {

        }

        /// <summary>
        /// ExportToText
        /// </summary>
        public virtual void ExportToText()
        {

        }

        /// <summary>
        /// ImportFromExcel
        /// </summary>
        public virtual void ImportFromExcel()
        {

        }


        /// <summary>
        /// ExportToClipboard
        /// </summary>
        public virtual void ExportToClipboard()
        {
           

        }

        /// <summary>
        /// ImportFromClipboard
        /// </summary>
        public virtual void ImportFromClipboard()
        {
            
        }

        /// <summary>
        /// DeductTaxFromRate
        /// </summary>
        /// <param name="DeductTaxFromRateAllItem"></param>
        public virtual void DeductTaxFromRate(bool DeductTaxFromRateAllItem)
        {
            
        }

        /// <summary>
        /// PrintBarcode
        /// </summary>
        public virtual void PrintBarcode()
        {

        }


        /// <summary>
        /// SetGridLayout
        /// </summary>
        /// <param name="dg"></param>
        public virtual void SetGridLayout(BrironexTrueDbGridNew dg)
        {
            
        }

       
        /// <summary>
        /// SaveLayout
        /// </summary>
        /// <param name="conCollection"></param>
        public virtual void SaveLayout(Control.ControlCollection conCollection)
        {
          
        }

        /// <summary>
        /// ImportGridLayout
        /// </summary>
        /// <param name="dg"></param>
        public virtual void ImportGridLayout(BrironexTrueDbGridNew dg)
        {
    
        }
      
        
        /// <summary>
        /// This member, like the other empty virtual methods in this region, has no effect here,
        /// and nothing in this class calls it. It runs only when a derived form or outside code
        /// calls it.
        /// </summary>
        public virtual void SetSearchCondition()
        {

        }
       
        /// <summary>
        /// ChangeRate
        /// </summary>
        public virtual void ChangeRate()
        {
           
        }
                      
        /// <summary>
        /// FormView
        /// </summary>
        public virtual void FormView()
        {
         
        }

        /// <summary>
        /// FindData
        /// </summary>
        /// <param name="dg"></param>
        public virtual void FindData(BrironexTrueDbGridNew dg)
        {
          
        }

        /// <summary>
        /// SetKeyDown
        /// </summary>
        /// <param name="KeyData"></param>
        /// <returns></returns>
        public virtual bool SetKeyDown(Keys KeyData)
        {
            // Overrides return true to consume a key. See ProcessCmdKey for how the result is
            // used.
            return (false);
        }
        #endregion

        #region Ribbon Events

        /// <summary>
        /// rbtnClose_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnClose_Click(object sender, EventArgs e)
        {
            // The Close button, including its Alt+X shortcut, goes through BaseExit, so overriding
            // BaseExit changes what Close does.
            BaseExit();
        }

        /// <summary>
        /// rbtnRemarks_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnRemarks_Click(object sender, EventArgs e)
        {
            // BaseRemark is empty here, so the Remarks button has no effect unless a derived form
            // overrides it.
            BaseRemark();
        }

        /// <summary>
        /// rbtnInfo_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnInfo_Click(object sender, EventArgs e)
        {
            // BaseInformation is empty here, so the Information button has no effect unless a
            // derived form overrides it.
            BaseInformation();
        }

        private void rbtnYouTube_Click(object sender, EventArgs e)
        {
            // Same pattern for the Tutorial button and its Alt+T shortcut, through BaseYouTube.
            BaseYouTube();
        }

        /// <summary>
        /// BaseExit
        /// </summary>
        public virtual void BaseExit()
        {
            // Close raises the form's normal closing events, so a FormClosing handler can still
            // cancel it.
            this.Close();
        }

        /// <summary>
        /// BaseRemark
        /// </summary>
        public virtual void BaseRemark()
        {

        }

        /// <summary>
        /// BaseInformation
        /// </summary>
        public virtual void BaseInformation()
        {
          
        }

        /// <summary>
        /// Empty here. A derived form gives the Tutorial button its behaviour by overriding this.
        /// </summary>
        public virtual void BaseYouTube()
        {

        }
        #endregion

        #region Events Of Form

              
        /// <summary>
        /// Load Event of Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrironexC1Form_Load(object sender, EventArgs e)
        {
            // Font resizing is switched off before SetAutoResize is called for the form.
            slBase.ResizeFonts = false;

            slBase.SetAutoResize(this, true);

            // Docking replaces the designer's fixed group box bounds, located at (0, 155) with a
            // size of 1016 x 435, so the group box follows the form's size.
            this.gbBase.Dock = System.Windows.Forms.DockStyle.Fill;
            // The ribbon cannot take focus, and its key tips are turned off.
            rbnBase.Selectable = false;
            rbnBase.SupportsKeyTips = false;
            // Balloon tooltips display the designer's formatted tooltip text, such as the shortcut
            // hints.
            rbnBase.ToolTipSettings.IsBalloon = true;

        }

        /// <summary>
        /// Shown Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrironexC1Form_Shown(object sender, EventArgs e)
        {
            // Once the form first appears, the cursor is reset to the default.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }


        #endregion

        #region Overrride For WaitCursor

        /// <summary>
        /// The wait cursor is shown only while base.OnKeyPress raises the KeyPress handlers, and it
        /// is restored right after.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            base.OnKeyPress(e);
            this.Cursor = System.Windows.Forms.Cursors.Default;            

        }

        /// <summary>
        /// Same wait-cursor wrapping around the KeyDown handlers.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            base.OnKeyDown(e);
            this.Cursor = System.Windows.Forms.Cursors.Default; 
        }

        /// <summary>
        /// BrironexC1Form_KeyUp runs inside base.OnKeyUp, so the wait cursor stays up during its
        /// focus search.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            base.OnKeyUp(e);
            this.Cursor = System.Windows.Forms.Cursors.Default; 

        }

        /// <summary>
        /// Overrides the form caption so every assignment goes through GetLangCaptions.
        /// </summary>
        public override string Text
        {

            get
            {
                return base.Text;
            }
            set
            {
                // The caption stores the result of GetLangCaptions, so the getter returns that
                // result, not the value that was assigned.
                base.Text = SystemClass.General.GetLangCaptions(value);
            }
        }

        /// <summary>
        /// Any exception thrown during disposal is caught and dropped, so Dispose always returns
        /// normally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {

                if (disposing && (components != null))
                {

                    // IsDisposing is set before components.Dispose runs, so anything that checks
                    // it during that call already sees true.
                    IsDisposing= disposing;
                    components.Dispose();
                }
                // base.Dispose runs for both true and false, and also when components is null.
                base.Dispose(disposing);
            }
            catch
            {
            }
        }
        #endregion
    }
}
