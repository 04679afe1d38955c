using System;
using System.Windows.Forms;

namespace Doc.Client
{
    static class Program
    {
        /// <summary>
        /// Ana uygulamanın giriş noktası.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Mono: service calls made under the WinForms synchronization context hang now and then until their timeout
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // Must run before any window is created or it throws. FrmBase is the main form, and
            // the process ends when it closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmBase());


        }
    }
}
