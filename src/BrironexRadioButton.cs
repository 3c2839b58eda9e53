using System.Windows.Forms;

namespace ZenroLor
{
    /// <summary>
    /// Radio button hosted in the ribbon by BrironexRadioButtonHost. The forms' Up navigation
    /// leaves it the arrow keys.
    /// </summary>
    public class BrironexRadioButton : RadioButton
    {
    }
}
