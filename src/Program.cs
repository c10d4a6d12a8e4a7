using System;
using System.Windows.Forms;

namespace Steam_Notifier
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
#if NETCOREAPP
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A non-positive width means no size has been saved yet, so this default applies
            // before the form binds its Size.
            if (Steam_Notifier.Properties.Settings.Default.WindowSize.Width <= 0)
            {
                Steam_Notifier.Properties.Settings.Default.WindowSize = new System.Drawing.Size(700, 600);
            }

            Application.Run(new frmMain());
        }
    }
}
