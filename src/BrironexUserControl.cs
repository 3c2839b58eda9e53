using System.Windows.Forms;

namespace ZenroLor
{
    /// <summary>
    /// Base of the composite controls. A derived control builds its child controls in
    /// CreateControls.
    /// </summary>
    public class BrironexUserControl : UserControl
    {
        public virtual void CreateControls()
        {
        }
    }
}
