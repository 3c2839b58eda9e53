namespace ZenroLor.Properties
{
    /// <summary>
    /// The images of the library's buttons, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("ZenroLor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Youtube
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Youtube"); }
        }

        internal static System.Drawing.Bitmap help1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("help1"); }
        }

        internal static System.Drawing.Bitmap Remarks
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Remarks"); }
        }

        internal static System.Drawing.Bitmap Exit1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Exit1"); }
        }
    }
}
