/*
 * Loads the monitoring-on and monitoring-off tray icons from the assembly's embedded resources.
 * Both properties go through one ResourceManager, which is built on first use and kept in a static
 * field.
 */
namespace Steam_Notifier.Properties
{
    /// <summary>
    /// Strongly-typed access to Resources.resx: the tray icons for monitoring on (green) and off (red).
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
                    resourceMan = new System.Resources.ResourceManager("Steam_Notifier.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon sn_green
        {
            // GetObject returns null when no resource has this name, and the cast passes that null
            // through.
            get { return (System.Drawing.Icon)ResourceManager.GetObject("sn_green"); }
        }

        internal static System.Drawing.Icon sn_red
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("sn_red"); }
        }
    }
}
