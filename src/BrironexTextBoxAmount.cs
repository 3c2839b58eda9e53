/*
 * Numeric text box for money amounts whose precision comes from objSystemDef.AmountRoundOfFactor.
 * The parameterless constructor sets DecimalPlace and IsNumeric directly, and the full constructor
 * hands layout, state and that factor to SetBaseProperties. GetText converts the current Text to a
 * decimal and rounds it to the same factor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZenroLor;
namespace ZenroLor
{
    public class BrironexTextBoxAmount : BrironexTextBox
    {
        public BrironexTextBoxAmount()
        {
            InitializeComponent();
            DecimalPlace = SystemClass.General.objSystemDef.AmountRoundOfFactor;
            IsNumeric = true;
        }

        public BrironexTextBoxAmount(int x, int y, int width, int height, string Name, int TabIndex, bool TabStop, bool Enabled, object Tag, bool ReadOnly)
        {
            InitializeComponent();
            SetBaseProperties(x, y, width, height, Name, TabIndex, true, SystemClass.General.objSystemDef.AmountRoundOfFactor, TabStop, Enabled, Tag, ReadOnly);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        public decimal GetText
        {
            get
            {
                // The factor is read at call time, not taken from DecimalPlace. With a factor of
                // 2, text converting to 12.345 gives 12.35 and -12.345 gives -12.35, since
                // midpoints round away from zero.
                return Math.Round( GeneralClass.BrironexConvert.ToDecimal(this.Text), SystemClass.General.objSystemDef.AmountRoundOfFactor, MidpointRounding.AwayFromZero);

            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
