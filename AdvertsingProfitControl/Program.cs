using System;
using System.Windows.Forms;

namespace AdvertsingProfitControl
{
    static class Program
    {
        /// <summary>
        /// Asks for the database first; the main window opens only after a connection succeeded.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var loginForm = new FrmLoginForm();
            Application.Run(loginForm);

            if (!loginForm.ConnectionSuccessful)
                return;
#if DEBUG
            Application.Run(new FrmMain(true));
#else
            Application.Run(new FrmMain(false));
#endif
        }
    }
}
