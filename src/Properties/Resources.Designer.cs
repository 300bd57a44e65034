namespace servis.Properties
{
    using System.Drawing;
    using System.Resources;

    // Strongly typed access to Properties/Resources.resx (servis.Properties.Resources.resources).
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("servis.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap exit5 { get { return (Bitmap)ResourceManager.GetObject("exit5"); } }
        internal static Bitmap info { get { return (Bitmap)ResourceManager.GetObject("info"); } }
        internal static Bitmap plus { get { return (Bitmap)ResourceManager.GetObject("plus"); } }
        internal static Bitmap minus { get { return (Bitmap)ResourceManager.GetObject("minus"); } }
        internal static Bitmap plus_szary { get { return (Bitmap)ResourceManager.GetObject("plus_szary"); } }
        internal static Bitmap minus_szary { get { return (Bitmap)ResourceManager.GetObject("minus_szary"); } }
    }
}
