/*
 * Restricts a Windows Forms text box to digits, at most one '+', and decimal points. Without a
 * '+', only one point is allowed; with a '+', each side may hold one point. Keys are filtered in
 * ProcessCmdKey before they reach the box: passing a key to the base handler lets it through,
 * while returning true consumes it. Decisions use the current Text, and for points also
 * SelectionStart, so they judge the text as it stands before the key is applied. OnPaint only
 * forwards to the base.
 */
using System;
using System.Linq;

namespace ZenroLor
{
    /// <summary>
    /// TextBoxの属性を独自にスキーム化した機能です。
    /// </summary>      
    public class BrironexSchemeEditor : System.Windows.Forms.TextBox
    {
        #region ローカル変数

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion        

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BrironexSchemeEditor()
        {            
            //デザイナサポートに必要です
            InitializeComponent();
        }        
        #endregion

        #region コントロールのイベント

        /// <summary>
        ///  コントロールが表示されるときに発生します。
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            //親クラスのOnPaint呼び出し
            base.OnPaint(pe); 
        }		

        /// <summary>
        /// キーを入力したとき
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {            
            //数値の場合
            if ((keyData >= System.Windows.Forms.Keys.D0 && keyData <= System.Windows.Forms.Keys.D9) || (keyData >= System.Windows.Forms.Keys.NumPad0 && keyData <= System.Windows.Forms.Keys.NumPad9)
                || keyData == System.Windows.Forms.Keys.Enter || keyData == System.Windows.Forms.Keys.Tab || keyData == System.Windows.Forms.Keys.Delete || keyData == (System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Tab) || keyData == System.Windows.Forms.Keys.Back || keyData == System.Windows.Forms.Keys.Home || keyData == System.Windows.Forms.Keys.End
                || keyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Home) || keyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.End) || keyData == System.Windows.Forms.Keys.Right || keyData == System.Windows.Forms.Keys.Left || keyData == System.Windows.Forms.Keys.Up || keyData == System.Windows.Forms.Keys.Down)
            {
                // Digits, editing keys and navigation keys go through unchanged. Because keyData
                // includes modifier flags, Shift+digit and Ctrl+letter combinations fail these
                // tests and are consumed by the final branch.
                return base.ProcessCmdKey(ref msg,keyData); 	
            }

                //.
            else if (keyData == System.Windows.Forms.Keys.Decimal || keyData == System.Windows.Forms.Keys.OemPeriod)
            {
                //「+」の場合
                if(this.Text.Contains('+'))
                {
                    //整数、少数部を配列に入れる
                    int intFrontCount = this.Text.Substring(0, this.Text.IndexOf('+')).Split('.').Length;
                    // Each count is the number of parts left after splitting one side of the '+'
                    // on dots, so a count above 1 means that side already has a point. Example:
                    // for "1.5+2", the front is "1.5" and gives 2, and the back is "2" and gives
                    // 1.
                    int intBackCount = this.Text.Substring(this.Text.IndexOf('+') + 1).Split('.').Length;
                    // When both sides already hold a point, any further point is consumed,
                    // wherever the caret is.
                    if(intFrontCount > 1 && intBackCount >1)
                    {
                        return true;
                    }
                    else
                    {
                        // When only one side has a dot, the caret position decides which part the
                        // new dot would join; a caret just before '+' joins the front. Continuing
                        // the example, a dot is rejected left of '+' and accepted right of it.
                        if(this.SelectionStart <= this.Text.IndexOf('+') && intFrontCount > 1)
                        {
                            // The caret is at or before the '+', and the front part already has a
                            // point.
                            return true;
                        }
                        else if(this.SelectionStart > this.Text.IndexOf('+') && intBackCount > 1)
                        {
                            // The caret is after the '+', and the back part already has a point.
                            return true;
                        }
                        else
                        {
                            // The side where the caret sits has no point yet, so this point is
                            // accepted.
                            return base.ProcessCmdKey(ref msg,keyData); 
                        }
                    }
                }
                else if (this.Text.IndexOf('.') < 0)
                {
                    // With no '+' in the text, the first point is let through.
                    return base.ProcessCmdKey(ref msg,keyData); 
                }
                else
                {
                    // With no '+', a second point is consumed.
                    return true;
                }
                
            }
                //+の場合
            else if (keyData == System.Windows.Forms.Keys.Add || keyData == (System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Oemplus))
            {
                // Both the numeric-keypad plus and Shift+Oemplus count as '+', and only the first
                // one is accepted.
                if (this.Text.IndexOf('+') < 0)
                {					
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                else
                {
                    // A second '+' is consumed.
                    return true;
                }
            }
                
                //数値以外の場合キャンセルする
            else
            {
                // Every other key, including letters and any modified key not listed above, is
                // consumed.
                return true;
            }

        }
        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// オブジェクトが使用しているリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base cleanup always runs, after the optional release of the container.
            base.Dispose( disposing );
        }       
        #endregion

        #region コンポーネント デザイナで生成されたコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
