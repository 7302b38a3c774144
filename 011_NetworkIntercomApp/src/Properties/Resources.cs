using System.Drawing;
using System.Resources;

namespace NetworkIntercomApp.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            // Created on first use and then reused.
            get { return resourceMan ?? (resourceMan = new ResourceManager("NetworkIntercomApp.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static Bitmap intercom
        {
            // An unknown resource name gives null.
            get { return (Bitmap)ResourceManager.GetObject("intercom"); }
        }
    }
}
