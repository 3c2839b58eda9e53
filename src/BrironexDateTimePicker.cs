/*
 * Adds convenience constructors to C1BrironexDateTimePicker that pass position, size, name and tab
 * settings to the inherited SetProperties; one of them also stores a Tag.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;


namespace ZenroLor
{
    public class BrironexDateTimePicker : C1BrironexDateTimePicker
    {
        public BrironexDateTimePicker()
        {
        }

        public BrironexDateTimePicker(int x, int y, int width, int height, string Name, int TabIndex, bool TabStop)
        {
            SetProperties(x, y, width, height, Name, TabIndex, TabStop);
        }

        public BrironexDateTimePicker(int x, int y, int width, int height, string Name, int TabIndex, bool TabStop, object Tag)
        {
            SetProperties(x, y, width, height, Name, TabIndex, TabStop);
            this.Tag = Tag;
        }
    }
}
