// Stand-in for the AxMSTSCLib interop assembly that wraps Windows' RDP ActiveX control.
// No such control exists off Windows, so asking for its version fails as it would on a
// machine without the control, and the caller shows "Unknown".
using System;
using System.Windows.Forms;

namespace AxMSTSCLib
{
    public class AxMsRdpClient7 : Control
    {
        public string Version
        {
            get { throw new NotSupportedException("No RDP ActiveX control is installed on this machine."); }
        }
    }
}
