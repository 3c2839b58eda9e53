using System.Windows.Forms;

namespace ZenroLor
{
    /// <summary>
    /// Base of the ribbon hosts: shows the given control in the ribbon.
    /// </summary>
    public class BrironexRibbonControlHost : C1.Win.C1Ribbon.RibbonControlHost
    {
        public BrironexRibbonControlHost(Control control)
            : base(control)
        {
        }
    }
}
