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
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmBase());


        }
    }
}
