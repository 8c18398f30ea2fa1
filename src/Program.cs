using System;
using System.Windows.Forms;

namespace DorlaDex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono fills its WCF client configuration cache lazily and not thread-safely: read it once
            // here, before the form's workers and the UI thread construct service clients at the same time.
            new RDClientService.RDClientServiceSoapClient().Close();
            Application.Run(new FMain());
        }
    }
}
