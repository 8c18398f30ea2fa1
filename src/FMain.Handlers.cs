/*
 * Handles the main window's events. Choosing a server sets _server and _domain, may fill stored
 * credentials and log in, and loads that server's background page. Side buttons switch which of
 * four panels is visible. The password change, reset and unlock flows call a SOAP password
 * service: reset and unlock move through wizard steps, and reset polls on a timer for a temporary
 * password. A close by the user only hides the window to the tray, while other closes stop the
 * ping workers. Settings are saved on each change, and a background worker sends machine and
 * client details to a service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Principal;
using System.Management;
using System.Security.Cryptography;
using DorlaDex.Code;
using DorlaDex.Models;
using Microsoft.Win32;
using DorlaDex.RDClientService;
using System.ServiceModel;
using log4net;
using CredentialManagement;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Transactions;
using Microsoft.CSharp.RuntimeBinder;


namespace DorlaDex
{
    public partial class FMain : Form
    {
        /// <summary>
        /// Has two paths. Outside the setup sequence, a selection also handles stored credentials.
        /// During setup, only a real selection (index not -1) updates the server and background.
        /// </summary>
        private void cboServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_inSetupSequence)
	        {

                //set the selected server object
                
                string rdServer = cboServer.Text.ToLower();
                // One hard-coded host name is rewritten to another before the lookup, so both
                // names resolve to the same entry in _servers.
                if (rdServer.Equals("rd.legacy-portal.example"))
                {
                    rdServer = "rd.portal.example";
                }

                // First throws when nothing matches, so every name in cboServer must equal,
                // lower-cased, a HostName in _servers.
                _server = _servers.First(r => r.HostName.ToLower() == rdServer);

                _domain = _server.Domain;

                // When handleCredentials returns true, credentials stored under the server's host
                // name are read. A non-blank user name fills both boxes and starts a login at
                // once. Otherwise both boxes are emptied.
                if (handleCredentials())
                {
                    Credentials myLocalCreds = new Credentials(_server.HostName);
                    if (!string.IsNullOrEmpty(myLocalCreds.UserName.Trim()))
                    {
                        txtUser.Text = myLocalCreds.UserName;
                        txtPassword.Text = myLocalCreds.Password;

                        cmdLogin_Click(null, null); //WILL EVENTUALLY LOGIN!
                    }
                }
                else
                {
                    txtUser.Text = string.Empty;
                    txtPassword.Text = string.Empty;
                }

                RDClientServiceSoapClient rdcClient = new RDClientServiceSoapClient();
                string _url = string.Empty;
                // An unreachable endpoint falls back to a blank page. A non-empty URL from the
                // service replaces BACKGROUND_URL, while an empty reply keeps the previous value.
                try { _url = rdcClient.getDomainProfileImage(_server.HostName); }
                catch (EndpointNotFoundException)
                {
                    BACKGROUND_URL = "about:blank";
                }
                if (!string.IsNullOrEmpty(_url)) BACKGROUND_URL = _url;

                webBrowser.Navigate(BACKGROUND_URL);
	        }

            if (_inSetupSequence && cboServer.SelectedIndex != -1)
            {
                // The setup path repeats the lookup and background load but never touches the
                // credential boxes.
                string rdServer = cboServer.Text.ToLower();
                if (rdServer.Equals("rd.legacy-portal.example"))
                {
                    rdServer = "rd.portal.example";
                }

                _server = _servers.First(r => r.HostName.ToLower() == rdServer);
                _domain = _server.Domain;


                RDClientServiceSoapClient rdcClient = new RDClientServiceSoapClient();
                string _url = string.Empty;
                try { _url = rdcClient.getDomainProfileImage(_server.HostName); }
                catch (EndpointNotFoundException)
                {
                    BACKGROUND_URL = "about:blank";
                }
                if (!string.IsNullOrEmpty(_url)) BACKGROUND_URL = _url;


                webBrowser.Navigate(BACKGROUND_URL);

            }
        }

        //Threadsafing setControlProperty
        public void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {            
            // Called from another thread, the method calls itself again on the control's UI thread
            // through Invoke, which blocks until it is done. There InvokeRequired is false and the
            // property is set by reflection. propertyName must name a public settable property of
            // the control's runtime type, e.g. "Text".
            if (control.InvokeRequired)
            {
                control.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                control.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        //FORM FUNCTIONALITY
        private void FMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user is cancelled: the window is minimized to the tray
            // and _hidden is set so mnuOpen can restore it. Other reasons, such as
            // Application.Exit from mnuExit or a system shutdown, go on to the real shutdown
            // below.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                //Make it a non-problem, keep process running, and leave the window in sys tray
                this.WindowState = FormWindowState.Minimized;
                _hidden = true;
                e.Cancel = true;
                this.SysTrayIcon.BalloonTipText = "Northwind RDC is still running...";
                this.SysTrayIcon.ShowBalloonTip(3000);
            }
            else
            {
                // Each ping worker is asked to stop, then waited on for at most one second so a
                // stuck thread cannot hold up the exit. restoreSleep runs last.
                _pingGateWay.RequestStop();
                _gatewayPingThread.Join(1000);

                _pingRemote.RequestStop();
                _remotePingThread.Join(1000);

                restoreSleep();
            }
        }

        private void FMain_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void SysTrayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click shows the tray menu. Any other button brings the window back,
            // maximized if it was minimized.
            if (e.Button == MouseButtons.Right)
            {
                ctxTrayMenu.Show();
            }
            else
            {
                this.Show();
                if (FormWindowState.Minimized == this.WindowState) this.WindowState = FormWindowState.Maximized;

                // Setting TopMost on and then off raises the window above the others without
                // leaving it pinned on top.
                this.TopMost = true;
                this.TopMost = false;
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            Code.FAbout aboutDialog = new Code.FAbout();
            aboutDialog.ShowDialog();
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            // Acts only when the window was hidden by closing or minimizing, and clears _hidden
            // once the window is restored.
            if (_hidden)
            {
                this.WindowState = FormWindowState.Normal;
                this.Show();
                this.TopMost = true;
                this.TopMost = false;
                _hidden = false;
            }
        }

        private void FMain_StyleChanged(object sender, EventArgs e)
        {
        }

        private void FMain_Resize(object sender, EventArgs e)
        {
            // Minimizing counts as hiding, so mnuOpen will restore the window later.
            if (FormWindowState.Minimized == this.WindowState)
            {
                _hidden = true;
                this.SysTrayIcon.BalloonTipText = "Northwind RDC is still running...";
                this.SysTrayIcon.ShowBalloonTip(3000);
            }
        }


        //LOGON 
        private void cmdLogOut_Click(object sender, EventArgs e)
        {
            //Do what needs to be done to log out, but can NOT logout the Client while other sessions are active (and don't want users to disconnect them)!!!

            lvwWorkspace.Clear();

            // Remote workspaces in _currentWorkspaces are disconnected only if the user agrees. If
            // the user says no, the dictionary is kept as it is.
            if (_currentWorkspaces.Count > 0)
            {
                string _workspaces = "Do you want to disconnect the following connections: \n";
                // The message lists the value of each entry in _currentWorkspaces, one per line.
                foreach (string _serverId in _currentWorkspaces.Keys) _workspaces += _currentWorkspaces[_serverId] + "\n";
                DialogResult _sayGoodByeTo = MessageBox.Show(_workspaces, "Disconnect?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (_sayGoodByeTo == DialogResult.Yes)
                {

                    // The RDP client shell is created by ProgID through late binding. If that
                    // ProgID is not registered, the type is null and nothing is disconnected.
                    Type _rdManagerType = Type.GetTypeFromProgID("MsRdpWebAccess.MsRdpClientShell");
                    if (_rdManagerType != null)
                    {
                        dynamic _rdManager = Activator.CreateInstance(_rdManagerType);
                        dynamic _workspace = _rdManager.MsRdpWorkspace2;
                        try
                        {
                            // Any failure while disconnecting is ignored, and the finally block
                            // empties _currentWorkspaces whether or not every disconnect
                            // succeeded.
                            foreach (string _serverId in _currentWorkspaces.Keys) _workspace.DisconnectWorkspace(_currentWorkspaces[_serverId]);
                        }
                        catch (Exception) { /*Workspace no longer exists, so disconnecting the old ones is not needed!*/}
                        finally { _currentWorkspaces.Clear(); }
                    }
                }
            }

            // Whatever was disconnected, the UI returns to the logged-out state and shows the
            // logon panel.
            lblLoggedIntoHeader.Text = "Not logged in";
            toggleLogonButtons(false);
            btnLogon_Click(sender, e); //just lazy, should be done better
        }

        //CHANGEPASSWORD
        private void cmdChangePwd_Click(object sender, EventArgs e)
        {
            // DoEvents lets the wait cursor and the disabled button paint before the service call
            // blocks the UI thread.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            cmdChangePwd.Enabled = false;
            lblPwdResult.ForeColor = Color.Black;
            lblPwdResult.Text = String.Empty;

            //We need to know which TerminalServer the user have selected, to set the correct domain
            if (string.IsNullOrEmpty(_domain)) _domain = GetDomain();
            
            PwdService.PwdServiceSoapClient pwdClient = new PwdService.PwdServiceSoapClient();
            // The service receives both new-password entries and returns a status code. The switch
            // maps each known code to a message and decides which boxes to clear.
            String pwdResult = pwdClient.setPassword(txtDomUser.Text, txtOldPwd.Text, txtNewPwd.Text, txtConfirmPwd.Text, _domain);
            
            switch (pwdResult)
            {
                // Unknown user: all four boxes are cleared and focus returns to the user name.
                case "UNKNOWN":
                    lblPwdResult.ForeColor = Color.Red;
                    lblPwdResult.Text = "Could not find user." + Environment.NewLine + "Make sure you have spelled it correctly.";
                    txtDomUser.Text = string.Empty;
                    txtOldPwd.Text = string.Empty;
                    txtNewPwd.Text = string.Empty;
                    txtConfirmPwd.Text = string.Empty;
                    txtDomUser.Focus();
                    break;

                // Mismatch and policy failures clear only the new-password boxes, so the user
                // keeps the name and old password.
                case "NOMATCH":
                    lblPwdResult.ForeColor = Color.Red;
                    lblPwdResult.Text = "Change password failed!\n\nThe new password did not match the verification.";
                    txtNewPwd.Text = string.Empty;
                    txtConfirmPwd.Text = string.Empty;
                    break;

                case "COMPLEXITY":
                    lblPwdResult.ForeColor = Color.Red;
                    lblPwdResult.Text = "The password does not meet the password policy requirements.\n\nCheck the minimum password length, password complexity and password history requirements.";
                    txtNewPwd.Text = string.Empty;
                    txtConfirmPwd.Text = string.Empty;
                    break;

                case "ERROR":
                    // For one specific domain an ERROR reply is shown as a policy failure. Any
                    // other domain gets the generic error with all boxes cleared.
                    if (_domain.Equals("dorveza"))
                    {
                        lblPwdResult.ForeColor = Color.Red;
                        lblPwdResult.Text = "The password does not meet the password policy requirements.\n\nCheck the minimum password length, password complexity and password history requirements.";
                        txtNewPwd.Text = string.Empty;
                        txtConfirmPwd.Text = string.Empty;
                        break;
                    }
                    else
                    {
                        lblPwdResult.ForeColor = Color.Red;
                        lblPwdResult.Text = "Change password failed!\n\nAn unknown error occured.";
                        txtDomUser.Text = string.Empty;
                        txtOldPwd.Text = string.Empty;
                        txtNewPwd.Text = string.Empty;
                        txtConfirmPwd.Text = string.Empty;
                        break;
                    }
                case "SETCREATED":
                    lblPwdResult.ForeColor = Color.Black;
                    lblPwdResult.Text = "Successfully changed your password!.";
                    txtDomUser.Text = string.Empty;
                    txtOldPwd.Text = string.Empty;
                    txtNewPwd.Text = string.Empty;
                    txtConfirmPwd.Text = string.Empty;
                    break;

                // Any unrecognised reply is shown word for word in red.
                default:
                    lblPwdResult.ForeColor = Color.Red;
                    txtDomUser.Text = string.Empty;
                    txtOldPwd.Text = string.Empty;
                    txtNewPwd.Text = string.Empty;
                    txtConfirmPwd.Text = string.Empty;
                    lblPwdResult.Text = pwdResult;
                    break;
            }

            // tmrStartOver is started after every outcome, success or failure.
            tmrStartOver.Enabled = true;

            this.Cursor = Cursors.Default;
            Application.DoEvents();
            cmdChangePwd.Enabled = true;
        }

        //LOGON
        private void btnLogon_Click(object sender, EventArgs e)
        {
            // The four panels are exclusive: each side button shows exactly one of them and hides
            // the others.
            pnlLogon.Visible = true;
            pnlSettings.Visible = false;
            pnlOSInfo.Visible = false;
            pnlChangePassword.Visible = false;

            SetCueText(txtUser, "Enter Login Name...");
            SetCueText(txtPassword, "Enter Password...");

            btnChangePwd.Enabled = true;
        }

        //OSINFO
        private void btnOSInfo_Click(object sender, EventArgs e)
        {
            // OS details are refreshed before the panel is shown, so it does not open with old
            // values.
            refreshOSInfo();

            pnlLogon.Visible = false;
            pnlSettings.Visible = false;
            pnlOSInfo.Visible = true;
            pnlChangePassword.Visible = false;

        }

        //CHANGE PASSWORD
        private void btnChangePwd_Click(object sender, EventArgs e)
        {
            pnlLogon.Visible = false;
            pnlSettings.Visible = false;
            pnlOSInfo.Visible = false;
            pnlChangePassword.Visible = true;

            SetCueText(txtDomUser, "Enter username...");
            SetCueText(txtOldPwd, "Old password...");
            SetCueText(txtNewPwd, "New password...");
            SetCueText(txtConfirmPwd, "Repeat new password...");

            SetCueText(txtResetUser, "Enter username...");
            SetCueText(txtResetPin, "Enter PIN from SMS...");
            SetCueText(txtNewPwd2, "New password...");
            SetCueText(txtConfirmPwd2, "Repeat new password...");

            SetCueText(txtUnlockUser, "Enter username...");
            SetCueText(txtUnlockPin, "Enter PIN from SMS...");

            // When a server is chosen, the logon user name is copied into the change-password user
            // box.
            if (!String.IsNullOrEmpty(cboServer.Text)) txtDomUser.Text = txtUser.Text;

        }

        //SETTINGS
        private void btnSettings_Click(object sender, EventArgs e)
        {
            pnlLogon.Visible = false;
            pnlSettings.Visible = true;
            pnlOSInfo.Visible = false;
            pnlChangePassword.Visible = false;

            SetCueText(txtAddServer, "Enter server URL (ie. 'rd.domain.no')");

            //Set tooltips
            this.ttpServers.SetToolTip(this.picServers, "Enter the hostname you used to log into on the web, and click the add button.");
            this.ttpCloseDesktop.SetToolTip(this.picCloseDesktop, "This will log you out locally in the RDC-Client, to hide your icons.\nNote that this does *not* close you sessions, or log you out of any active terminal servers!");
            this.ttpMultiMon.SetToolTip(this.picMultiMon, "Selecting this will make your next Terminal Server session to use all your screens.");
            this.ttpSkype.SetToolTip(this.picSkype, "Selecting this, wil close *all* your open Skype conversations forcefully, \nand transfer Audio and video to Skype on the Terminal Server.");
            this.ttpSleepTimeOut.SetToolTip(this.picSleepTimeOut, "When a laptop is set up to sleep after a certain amount of time, \nany open Terminal Server session will be terminated, and not restored on resume.\n\nSelect this option if you want us to turn off sleep mode while RDC is running.");
            this.ttpRememberMe.SetToolTip(this.picRememberMe, "Selecting this, will store your credentials in Windows Credential Store, \nso you are automatically logged in every time you start RDC.\nClearing this option will delete any previously stored credentials in the credentialstore.");
            this.ttpExternalRDP.SetToolTip(this.picExternalRDP, "Enter a valid URL to an external RDP Source provider.\nClearing this Textbox will stop looking up external RDP providers.");

            SetCueText(txtExternalRDP, "Enter URL of external RDP source");
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits the login. SuppressKeyPress stops the key from reaching the text box,
            // so no beep or character follows.
            if (e.KeyCode == Keys.Return)
            {
                cmdLogin.PerformClick();
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Hides the page's scrollbars and margins so it fills the browser control, then hides
            // the spinner that btnServiceStatus_Click shows.
            webBrowser.Document.Body.Style = "overflow:hidden; margin:0; padding:0;";
            this.picSpinner.Visible = false;
        }


        //RESETPWD
        private void cmdResetPwd_Click(object sender, EventArgs e)
        {
            // This is step one of the reset wizard: it asks the service to send a pin for the
            // entered user in the selected server's domain.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            cmdResetPwd.Enabled = false;

            // The pin box and _tmpPin are cleared first, so a pin from an earlier attempt is never
            // reused.
            txtResetPin.Text = string.Empty;
            _tmpPin = string.Empty;
            
            PwdService.PwdServiceSoapClient pwdClient = new PwdService.PwdServiceSoapClient();

            // A blank user name skips the call and only restores the cursor and the button.
            if (!string.IsNullOrEmpty(txtResetUser.Text.Trim()))
            {
                //We need to know which TerminalServer the user have selected
                _domain = _server.Domain;
                // The reply is read as a list: the first entry is the status, the second the value
                // kept in _tmpPin. An empty status leaves the screen unchanged.
                List<string> ResetResult = pwdClient.resetPassWord(txtResetUser.Text, _domain).ToList();


                if (!string.IsNullOrEmpty(ResetResult[0]))
                {
                    _tmpPin = ResetResult[1];
                    switch (ResetResult[0])
                    {
                        // SENT moves the wizard to the pin step.
                        case "SENT":
                            //toggle controls
                            toggleResetControls(PwdWizardStep.PinCode);
                            string statusSMS = "We have now sent a confirmation code to your mobile phone." + Environment.NewLine + "Enter it in the textbox above, and click 'Confirm'" + Environment.NewLine + Environment.NewLine + "Remember that by confirming the pincode, your old password will be irrecoverably lost, and you Must create a new one!";
                            lblResetResult.Text = statusSMS;
                            cmdResetComfirm.Focus();
                            break;
                        case "UNKNOWN":
                            lblResetResult.Text = "Could not find user." + Environment.NewLine + "Make sure you have spelled it correctly.";
                            txtResetUser.Focus();
                            // UNKNOWN and NOPHONE are reported back to the service as failures
                            // with the user and _tmpPin. ERROR and other codes only show a
                            // message.
                            pwdClient.setStatusAndResult(txtResetUser.Text, _tmpPin, "UNKNOWN", "FAILURE");
                            break;
                        case "NOPHONE":
                            toggleResetControls(PwdWizardStep.UserName);
                            lblResetResult.Text = "We do not have a mobilephone registered on this user." + Environment.NewLine + "Please contact Northwind Support.";
                            txtResetUser.Focus(); 
                            pwdClient.setStatusAndResult(txtResetUser.Text, _tmpPin, "NOPHONE", "FAILURE");
                            break;
                        case "ERROR":
                            lblResetResult.Text = "Something went wrong!" + Environment.NewLine + "Please contact Northwind Support.";
                            txtResetUser.Focus();
                            break;
                        default:
                            lblResetResult.Text = "Something went wrong!" + Environment.NewLine + "Please contact Northwind Support.";
                            txtResetUser.Focus();
                            break;
                    }
                }

                this.Cursor = Cursors.Default;
                Application.DoEvents();
                cmdResetPwd.Enabled = true;
            }
            this.Cursor = Cursors.Default;
            Application.DoEvents();
            cmdResetPwd.Enabled = true;
        }
        /// <summary>
        /// Places every step's controls on the spot of the user-name controls, then hides and
        /// disables them all. It then shows only the requested step's controls, so each step
        /// appears in the same place. The confirm box sits 30 pixels below the new-password box.
        /// </summary>
        private void toggleResetControls(PwdWizardStep step)
        {
            txtResetPin.Top = txtResetUser.Top;
            txtResetPin.Left = txtResetUser.Left;
            cmdResetComfirm.Top = cmdResetPwd.Top;
            cmdResetComfirm.Left = cmdResetPwd.Left;
            txtNewPwd2.Top = txtResetUser.Top;
            txtNewPwd2.Left = txtResetUser.Left;
            txtConfirmPwd2.Top = txtNewPwd2.Top + 30;
            txtConfirmPwd2.Left = txtNewPwd2.Left;
            cmdChangePwd2.Top = cmdResetPwd.Top;
            cmdChangePwd2.Left = cmdResetPwd.Left;

            txtResetUser.Visible = false;
            cmdResetPwd.Visible = false;
            
            txtResetPin.Visible = false;
            cmdResetComfirm.Visible = false;

            txtNewPwd2.Visible = false;
            txtConfirmPwd2.Visible = false;
            cmdChangePwd2.Visible = false;
            // The cancel caption is reset here; only the NewPwd step changes it to the restart
            // caption.
            cmdCancelReset.Text = CMD_CANCEL_CAPTION;
            cmdCancelReset.Visible = false;


            cmdResetPwd.Enabled = false;
            cmdResetComfirm.Enabled = false;
            cmdCancelReset.Enabled = false;
            cmdChangePwd2.Enabled = false;
            cmdCancelReset.Enabled = false;


            lblResetResult.Text = string.Empty;

            switch (step)
            {
                case PwdWizardStep.UserName:
                    txtResetUser.Text = string.Empty;
                    txtResetUser.Visible = true;
                    cmdResetPwd.Visible = true;
                    cmdResetPwd.Enabled = true;
                    break;

                case PwdWizardStep.PinCode:
                    txtResetPin.Text = string.Empty;
                    txtResetPin.Visible = true;
                    cmdResetComfirm.Enabled = true;
                    cmdCancelReset.Enabled = true;
                    cmdResetComfirm.Visible = true;
                    cmdCancelReset.Visible = true;
                    break;

                case PwdWizardStep.NewPwd:
                    txtNewPwd2.Text = string.Empty;
                    txtConfirmPwd2.Text = string.Empty;
                    txtNewPwd2.Visible = true;
                    txtConfirmPwd2.Visible = true;
                    cmdChangePwd2.Enabled = true;
                    cmdChangePwd2.Visible = true;
                    cmdCancelReset.Text = CMD_RESTART_CAPTION;
                    cmdCancelReset.Enabled = true;
                    cmdCancelReset.Visible = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Follows the reset request's pattern for unlocking an account. UNLOCK-SENT moves to the
        /// pin step, and UNKNOWN and NOPHONE are reported back as failures.
        /// </summary>
        private void cmdUnlock_Click(object sender, EventArgs e)
        {
            
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            cmdUnlock.Enabled = false;

            txtUnlockPin.Text = string.Empty;
            _tmpPin = string.Empty;
            
            PwdService.PwdServiceSoapClient pwdClient = new PwdService.PwdServiceSoapClient();

            if (!string.IsNullOrEmpty(txtUnlockUser.Text.Trim()))
            {
                //We need to know which TerminalServer the user have selected
                _domain = _server.Domain;
                List<string> UnlockResult = pwdClient.unlockAccount(txtUnlockUser.Text, _domain).ToList();


                if (!string.IsNullOrEmpty(UnlockResult[0]))
                {
                    _tmpPin = UnlockResult[1];
                    switch (UnlockResult[0])
                    {
                        case "UNLOCK-SENT":
                            //toggle controls
                            toggleUnlockControls(UnlockWizardStep.PinCode);
                            string statusSMS = "We have now sent a confirmation code to your mobile phone." + Environment.NewLine + "Enter it in the textbox above, and click 'Confirm Pin'.";
                            lblUnlockResult.Text = statusSMS;
                            cmdConfirmUnlock.Focus();
                            break;
                        case "UNKNOWN":
                            lblUnlockResult.Text = "Could not find user." + Environment.NewLine + "Make sure you have spelled it correctly.";
                            txtUnlockUser.Focus();
                            pwdClient.setStatusAndResult(txtUnlockUser.Text, _tmpPin, "UNKNOWN", "FAILURE");
                            break;
                        case "NOPHONE":
                            toggleUnlockControls(UnlockWizardStep.UserName);
                            lblUnlockResult.Text = "We do not have a mobilephone registered on this user." + Environment.NewLine + "Please contact Northwind Support.";
                            txtUnlockUser.Focus(); 
                            pwdClient.setStatusAndResult(txtUnlockUser.Text, _tmpPin, "NOPHONE", "FAILURE");
                            break;
                        case "ERROR":
                            lblUnlockResult.Text = "Something went wrong!" + Environment.NewLine + "Please contact Northwind Support.";
                            txtUnlockUser.Focus();
                            break;
                        default:
                            lblUnlockResult.Text = "Something went wrong!" + Environment.NewLine + "Please contact Northwind Support.";
                            txtUnlockUser.Focus();
                            break;
                    }
                }

                this.Cursor = Cursors.Default;
                Application.DoEvents();
                cmdUnlock.Enabled = true;
            }
            this.Cursor = Cursors.Default;
            Application.DoEvents();
            cmdUnlock.Enabled = true;
        }
        /// <summary>
        /// Two-step form of toggleResetControls: the pin box and confirm button take the place of
        /// the user box and unlock button.
        /// </summary>
        private void toggleUnlockControls(UnlockWizardStep step)
        {
            txtUnlockPin.Top = txtUnlockUser.Top;
            txtUnlockPin.Left = txtUnlockUser.Left;
            cmdConfirmUnlock.Top = cmdUnlock.Top;
            cmdConfirmUnlock.Left = cmdUnlock.Left;

            cmdUnlock.Enabled = false;
            cmdConfirmUnlock.Enabled = false;

            txtUnlockUser.Visible = false;
            cmdUnlock.Visible = false;
            
            txtUnlockPin.Visible = false;
            cmdConfirmUnlock.Visible = false;

            lblUnlockResult.Text = string.Empty;

            switch (step)
            {
                case UnlockWizardStep.UserName:
                    txtUnlockUser.Text = string.Empty;
                    txtUnlockUser.Visible = true;
                    cmdUnlock.Enabled = true; 
                    cmdUnlock.Visible = true;
                    break;

                case UnlockWizardStep.PinCode:
                    txtUnlockPin.Text = string.Empty;
                    txtUnlockPin.Visible = true;
                    cmdConfirmUnlock.Enabled = true;
                    cmdConfirmUnlock.Visible = true;
                    break;
            }
        }

        private void cmdResetComfirm_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            cmdResetComfirm.Enabled = false;

            PwdService.PwdServiceSoapClient pwdClient = new PwdService.PwdServiceSoapClient();

            if (!string.IsNullOrEmpty(txtResetPin.Text.Trim()))
            {
                // The service checks the pin for the user. An empty reply just re-enables the
                // button without a message.
                string resetRequest = pwdClient.confirmPinCode(txtResetUser.Text, txtResetPin.Text);

                if (string.IsNullOrEmpty(resetRequest))
                {
                    this.Cursor = Cursors.Default;
                    cmdResetComfirm.Enabled = true;
                    return;
                }

                // INVALIDPIN clears the pin box and lets the user try again.
                if (resetRequest.Equals("INVALIDPIN"))
                {
                    lblResetResult.Text = "The pin you entered does NOT match the one we sent you in the SMS." + Environment.NewLine + "Please try again.";
                    txtResetPin.Text = string.Empty;
                    this.Cursor = Cursors.Default;
                    Application.DoEvents();
                    cmdResetComfirm.Enabled = true;
                }
                else
                    if (resetRequest.Equals("CONFIRMED"))
                    {
                        //All OK! Start poll for pwd on server!
                        lblResetResult.Text = "Thank you!" + Environment.NewLine + "We will now generate a temporary password." + Environment.NewLine + "You can create a new password shortly...";
                        // On CONFIRMED, the wait cursor and the disabled confirm button stay as
                        // they are. tmrResetPwd_Tick restores them when polling ends.
                        tmrResetPwd.Enabled = true; //Let poller work for now
                    }
                    else
                    {
                        lblResetResult.Text = "Something went wrong!" + Environment.NewLine + "Please contact Northwind Support.";
                        this.Cursor = Cursors.Default;
                        Application.DoEvents();
                        cmdResetComfirm.Enabled = true; //to give a last chance to correct pin!
                    }
            }
            else
            {
                this.Cursor = Cursors.Default;
                cmdResetComfirm.Enabled = true;
            }
        }

        private void tmrResetPwd_Tick(object sender, EventArgs e)
        {
            // The timer is stopped during each service call so ticks cannot overlap. It is
            // restarted only when the reply is empty.
            tmrResetPwd.Enabled = false; //Leave it for the procedure to start again

            // _resetPolls counts ticks since confirmation. Calls are made for counts 1 to 499, and
            // the 500th tick gives up. Every ending branch sets the count back to 0.
            _resetPolls++;
            if (_resetPolls < 500)
            {
                PwdService.PwdServiceSoapClient pwdClient = new PwdService.PwdServiceSoapClient();
                string status = pwdClient.getPassword(txtResetUser.Text,txtResetPin.Text);

                switch (status)
                {
                    // TIMEOUT sends the wizard back to the user-name step.
                    case "TIMEOUT": //Must start reset process again!
                        toggleResetControls(PwdWizardStep.UserName);
                        lblResetResult.Text = "It took more that 2 minutes from you requested a passwordreset, until we received your pin." + Environment.NewLine + "Please try again.";
                        _resetPolls = 0;
                        this.Cursor = Cursors.Default;
                        Application.DoEvents();
                        cmdResetComfirm.Enabled = true;
                        break;
                    case "": //no action yet, keep on polling
                        tmrResetPwd.Enabled = true;
                        break;
                    // Any other non-empty reply is the temporary password. It is kept in _tempPwd,
                    // the wizard moves to the new-password step, and tmrStartOver restarts from
                    // zero.
                    default: //If we have a value in temppwd we have a reset password
                        //Go to step 3, 
                        toggleResetControls(PwdWizardStep.NewPwd);
                        _tempPwd = status;
                        txtNewPwd2.Focus();
                        lblResetResult.Text = "Your temporary password is now created. Please create a new password.";
                        _resetPolls = 0;
                        this.Cursor = Cursors.Default;
                        Application.DoEvents();
                        cmdResetComfirm.Enabled = true;
                        _startOverCounter = 0;
                        tmrStartOver.Enabled = true;
                        break;
                }
            }
            else
            {
                // Reaching the poll limit also sends the wizard back to the user-name step.
                toggleResetControls(PwdWizardStep.UserName);
                lblResetResult.Text = "We have waited more than 2 minutesfor a new password without response..." + Environment.NewLine + "Please contact Lakeside Support.";
                _resetPolls = 0;
                this.Cursor = Cursors.Default;
                Application.DoEvents();
                cmdResetComfirm.Enabled = true;
            }
        }


        //SERVICE STATUS
        private void btnServiceStatus_Click(object sender, EventArgs e)
        {
            this.picSpinner.Visible = true;
            // Switches between the two pages: if the browser already shows STATUS_URL (compared
            // case-insensitively), it goes back to BACKGROUND_URL.
            if (webBrowser.Url.OriginalString.ToLower().Equals(STATUS_URL.ToLower()))
                webBrowser.Navigate(BACKGROUND_URL);
            else webBrowser.Navigate(STATUS_URL);
        }

        //SETTINGS
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (lbServers.SelectedIndex >= 0)
            {
                // After the removal, putUserServers saves the list box contents and getUserServers
                // reloads them.
                lbServers.Items.RemoveAt(lbServers.SelectedIndex);
                putUserServers();
                getUserServers();
            }
        }
        private void cmdAddServer_Click(object sender, EventArgs e)
        {
            //Validate the url
            if (getNewServer(txtAddServer.Text.Trim()))
            {
                // Only a server accepted by getNewServer is added and saved. The text box is
                // cleared only then, so a rejected entry stays for editing.
                lbServers.Items.Add(txtAddServer.Text.Trim());
                putUserServers();
                getUserServers();
                txtAddServer.Text = string.Empty;
            }
        }
        private void txtAddServer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cmdAddServer.PerformClick();
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }
        private void chkKeepSignedIn_CheckedChanged(object sender, EventArgs e)
        {
            if (chkKeepSignedIn.Checked)
            {
                // The auto-logout countdown starts only when workspaces are listed, and the hours
                // box is locked while it runs. The target is the hours times 60 ticks, e.g. 2
                // hours gives 120.
                if (lvwWorkspace.Items.Count > 0)
                {
                    numHours.Enabled = false;
                    _logoutCounter = 0;
                    _logoutTarget = (int)numHours.Value * 60;
                    tmrLogout.Enabled = true;
                }
            }
            else
            {
                // Unchecking cancels the countdown and unlocks the hours box.
                numHours.Enabled = true;          
                tmrLogout.Enabled = false;
            }
            // The setting is saved in both cases.
            putUserSettings();
        }

        private void tmrLogout_Tick(object sender, EventArgs e)
        {
            // When the counter reaches _logoutTarget, the timer stops and the same local logout as
            // in cmdLogOut_Click runs, without disconnecting remote workspaces.
            if (++_logoutCounter >= _logoutTarget)
            {
                tmrLogout.Enabled = false;
                lvwWorkspace.Clear();
                lblLoggedIntoHeader.Text = "Not logged in";
                toggleLogonButtons(false);
                btnLogon_Click(sender, e); //just lazy, should be done better
            }

        }

        private void label12_Click(object sender, EventArgs e)
        {

        }

        private void numHours_ValueChanged(object sender, EventArgs e)
        {
            // Each of these settings is saved as soon as it changes.
            putUserSettings();
        }

        private void chkMultiMon_CheckedChanged(object sender, EventArgs e)
        {
            putUserSettings();
        }

        private void chkPrepareForLfB_CheckedChanged(object sender, EventArgs e)
        {
            putUserSettings();
        }

        private void pnlLogon_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the background worker thread. It reads the OS panel labels and sends them, with
        /// version and uptime figures, to the client service.
        /// </summary>
        private void bgwOSInfoLog_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //Client log
                RDClientServiceSoapClient rdClient = new RDClientServiceSoapClient();
                
                string rdcVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // Line breaks in the screen-resolution text are replaced by '¤', so the details of
                // several screens fit in one field.
                string screenRes = lblScreenRes.Text.Replace(Environment.NewLine, "¤");
                // Both uptimes are sent as TimeSpan ticks of 100 ns, from GetTickCount64's
                // milliseconds since boot and from _clientStarted to now. One hour becomes
                // 36,000,000,000.
                TimeSpan pcUpTimeTicks = TimeSpan.FromMilliseconds(GetTickCount64());
                TimeSpan rdcUpTimeTicks = DateTime.Now.Subtract(_clientStarted);

                rdClient.logOSInfo(lblOSName.Text, lblRDCVersion.Text, screenRes, lblOfficeVersion.Text, lblLyncVdiPlugin.Text, lblNetworkType.Text, lblLocalIp.Text, lblGateway.Text, lblHostName.Text, lblExternalIp.Text, rdcVersion, pcUpTimeTicks.Ticks, rdcUpTimeTicks.Ticks, getCurrentPrinter());

                // _LogOSInfoTime is updated only when the call returns without throwing; any
                // exception is swallowed.
                _LogOSInfoTime = DateTime.Now;


            }
            catch (Exception) {/* NA - this may never get logged, but if it fails, there is no reason to scare the user! */ }
        }

    }
}
