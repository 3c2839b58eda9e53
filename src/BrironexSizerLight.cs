using System.ComponentModel;

namespace ZenroLor
{
    /// <summary>
    /// Resizes a form's controls with the form (BrironexC1Form's slBase).
    /// </summary>
    public class BrironexSizerLight : C1.Win.C1Sizer.C1SizerLight
    {
        public BrironexSizerLight(IContainer container)
        {
            container.Add(this);
        }
    }
}
