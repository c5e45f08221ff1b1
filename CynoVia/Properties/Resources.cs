using System.Drawing;

namespace CynoVia.Properties
{
    /// <summary>
    /// Images embedded in this assembly.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The program's icon image (Properties/Icon.bmp).
        /// </summary>
        internal static Bitmap Icon
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("CynoVia.Properties.Icon.bmp")); }
        }
    }
}
