namespace ZenroLor
{
    /// <summary>
    /// The timer of the library's controls, such as the busy gauge of BrironexProgressBarForm.
    /// </summary>
    public class BrironexTimer : System.Windows.Forms.Timer
    {
    }
}
