using System.Windows.Forms;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Xml.Serialization;

namespace DorlaDex.Code
{
    /// <summary>
    /// A static class containing common methods.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Process.Start opens the file with its associated program, resolved against the current
        /// working directory.
        /// </summary>
        public static void showChangeLog() {
            Process.Start("ChangeLog.txt");
        }
    }
}
