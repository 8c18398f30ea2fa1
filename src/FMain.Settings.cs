/*
 * Runs the main form's status, settings and self-service tabs. It reports system and client uptime
 * and the default printer. It polls the web service and the RD Web Access login page to set the
 * status icons. Per-user choices are kept as DWORD values under USER_SETTINGS in HKCU: remembered
 * credentials, disabled sleep, and whether the power prompt was shown. Sleep control goes through
 * powercfg: saveOriginalPowerSettings records the timeouts, and handleSleepSettings either zeroes
 * them or restores them. The password reset and unlock handlers send the user's input to the
 * password SOAP service, turn its status string into a message, and report the outcome back
 * through setStatusAndResult.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DorlaDex.Code;
using DorlaDex.Code.OS;
using DorlaDex.Models;
using DorlaDex.RDClientService;
using Microsoft.Win32;

namespace DorlaDex
{
    public partial class FMain : Form
    {
        /// <summary>
        /// The vendor's service host: pinged as the remote end and used to pick the network route.
        /// </summary>
        private const string _REMOTE = "service.vendor.example";

        //OSINFO
        private string getUpTime()
        {
            // GetTickCount64 gives milliseconds since boot, formatted as d.hh:mm:ss, e.g.
            // 93,784,000 ms gives 93,784 s, which shows as "1.02:03:04".
            return TimeSpan.FromMilliseconds(GetTickCount64()).ToString(@"d\.hh\:mm\:ss");
        }

        private string getClientUptime()
        {
            // Uses the same d.hh:mm:ss format as getUpTime, measured from _clientStarted instead
            // of boot.
            return DateTime.Now.Subtract(_clientStarted).ToString(@"d\.hh\:mm\:ss");
        }

        private string getCurrentPrinter()
        {
            // A new PrinterSettings starts on the default printer; any failure reading it yields
            // "Unknown".
            try { return new PrinterSettings().PrinterName; }
            catch (Exception) { return "Unknown"; }
        }

        private void tmrLogOSInfo_Tick(object sender, EventArgs e)
        {
            // Logs only once LOG_OSINFO_INTERVAL minutes have passed since _LogOSInfoTime; the
            // IsBusy check matters because RunWorkerAsync throws on a worker that is still
            // running.
            if (DateTime.Now.Subtract(_LogOSInfoTime).TotalMinutes >= LOG_OSINFO_INTERVAL && !bgwOSInfoLog.IsBusy)
            {
                // Called before RunWorkerAsync, so it runs on the timer's thread before the worker
                // starts.
                refreshOSInfo();
                bgwOSInfoLog.RunWorkerAsync();
            }
        }

        //SERVICE STATUS
        private void setWSStatus(bool online)
        {
            // Called from bgwServerStatus_DoWork on a worker thread, so the image is set through
            // SetControlPropertyThreadSafe rather than on the control directly.
            SetControlPropertyThreadSafe(picWebService, "Image", imlStatus.Images[online ? IDX_ONLINE : IDX_OFFLINE]);
        }

        private void setRDWebtatus(bool online)
        {
            SetControlPropertyThreadSafe(picRDWeb, "Image", imlStatus.Images[online ? IDX_ONLINE : IDX_OFFLINE]);
        }

        private void bgwServerStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Any exception from HelloSvc, such as an unreachable host or a timeout, marks the
                // service offline.
                new RDClientServiceSoapClient().HelloSvc();
                setWSStatus(true);
            }
            catch (Exception) { setWSStatus(false); }

            //The selected server, else the first saved one: online when its RD Web Access login page answers
            RDServer server = _server ?? (_userServers.Count > 0 ? _userServers[0] : null);
            bool rdWebOnline = false;
            if (server != null)
            {
                try
                {
                    // GetResponse throws for connection failures and HTTP error statuses, so only
                    // a successful answer reaches the next line; closing the response releases the
                    // connection.
                    WebRequest.Create("https://" + server.HostName + "/RDWeb/Pages/en-US/login.aspx").GetResponse().Close();
                    rdWebOnline = true;
                }
                catch (Exception) { }
            }
            setRDWebtatus(rdWebOnline);
        }

        //SETTINGS
        private void txtExternalRDP_TextChanged(object sender, EventArgs e)
        {
            putUserSettings();
        }

        private bool handleCredentials()
        {
            // CreateSubKey opens the key or creates it; a missing value reads as 0, so remembering
            // stays off until chosen, and assigning Checked raises chkRememberCreds_CheckedChanged
            // only when the value actually changes.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            bool remember = (int)key.GetValue("RememberCredentials", 0) == 1;
            chkRememberCreds.Checked = remember;
            return remember;
        }

        private void chkRememberCreds_CheckedChanged(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            key.SetValue("RememberCredentials", chkRememberCreds.Checked ? 1 : 0, RegistryValueKind.DWord);
            if (!chkRememberCreds.Checked)
            {
                // Unchecking deletes the stored credentials of every saved server, keyed by its
                // host name.
                foreach (RDServer server in _userServers) new Credentials(server.HostName).remove(server.HostName);
            }
        }

        //SLEEP MODE
        private bool askUserAboutPowerSettings()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            // Stays true while the flag is missing or 0, so the prompt keeps appearing until
            // setUserAskedAboutPowerSettings stores 1.
            return (int)key.GetValue("AskedAboutPowerSettings", 0) == 0;
        }

        private void setUserAskedAboutPowerSettings()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            key.SetValue("AskedAboutPowerSettings", 1, RegistryValueKind.DWord);
        }

        /// <summary>
        /// Keeps the current standby timeouts, in seconds as powercfg reports them.
        /// </summary>
        private void saveOriginalPowerSettings()
        {
            // powercfg prints the indices as hex seconds, e.g. 0x00000708 becomes 1800 once parsed
            // below.
            string query = runPowerCfg("/query SCHEME_CURRENT SUB_SLEEP STANDBYIDLE");
            Match ac = Regex.Match(query, @"Current AC Power Setting Index: 0x([0-9a-fA-F]+)");
            Match dc = Regex.Match(query, @"Current DC Power Setting Index: 0x([0-9a-fA-F]+)");
            // If runPowerCfg failed (empty output) or either line is absent, nothing is stored,
            // and restoreSleep later leaves the power settings alone.
            if (!ac.Success || !dc.Success) return;
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            key.SetValue("StandbyTimeoutAC", Convert.ToInt32(ac.Groups[1].Value, 16), RegistryValueKind.DWord);
            key.SetValue("StandbyTimeoutDC", Convert.ToInt32(dc.Groups[1].Value, 16), RegistryValueKind.DWord);
        }

        private void handleSleepSettings()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            // Assigning chkSleepSettings.Checked can raise chkSleepSettings_CheckedChanged, which
            // returns early because the registry already holds this value.
            bool disableSleep = (int)key.GetValue("DisableSleep", 0) == 1;
            chkSleepSettings.Checked = disableSleep;
            if (disableSleep)
            {
                // A timeout of 0 means the machine never sleeps, on mains power and on battery
                // alike.
                runPowerCfg("/change standby-timeout-ac 0");
                runPowerCfg("/change standby-timeout-dc 0");
            }
            else restoreSleep();
        }

        private void restoreSleep()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            object ac = key.GetValue("StandbyTimeoutAC");
            object dc = key.GetValue("StandbyTimeoutDC");
            // Until saveOriginalPowerSettings has stored both values, there is nothing to restore
            // and powercfg is not run.
            if (ac == null || dc == null) return;
            //powercfg /change takes minutes
            runPowerCfg("/change standby-timeout-ac " + (int)ac / 60);
            // Integer division rounds down: 1800 s becomes 30 and 90 s becomes 1.
            runPowerCfg("/change standby-timeout-dc " + (int)dc / 60);
        }

        private void chkSleepSettings_CheckedChanged(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            int disableSleep = chkSleepSettings.Checked ? 1 : 0;
            //Unchanged when handleSleepSettings shows the saved choice; it applies that itself
            if ((int)key.GetValue("DisableSleep", 0) == disableSleep) return;
            // Written before handleSleepSettings because that method reads the choice back from
            // the registry.
            key.SetValue("DisableSleep", disableSleep, RegistryValueKind.DWord);
            handleSleepSettings();
        }

        private string runPowerCfg(string arguments)
        {
            // Any failure to start or read powercfg returns an empty string, which the callers
            // treat as no data.
            try
            {
                // Shell execution is off so that standard output can be redirected, and no console
                // window appears.
                var psi = new ProcessStartInfo("powercfg", arguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
                using (Process p = Process.Start(psi))
                {
                    // All output is read before WaitForExit, so powercfg cannot stall on a full
                    // output pipe.
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return output;
                }
            }
            catch (Exception) { return string.Empty; }
        }

        //RESETPWD
        private void cmdChangePwd2_Click(object sender, EventArgs e)
        {
            // DoEvents lets the wait cursor paint before the blocking service call on the UI
            // thread.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            cmdChangePwd2.Enabled = false;

            PwdService.PwdServiceSoapClient pwdClient = new PwdService.PwdServiceSoapClient();
            string user = txtResetUser.Text;
            // Synchronous SOAP call that passes _tempPwd as the old password; exceptions are not
            // caught here.
            string pwdResult = pwdClient.setPassword(user, _tempPwd, txtNewPwd2.Text, txtConfirmPwd2.Text, _domain);
            string complexity = "The password does not meet the password policy requirements.\n\nCheck the minimum password length, password complexity and password history requirements.";
            string message;
            switch (pwdResult)
            {
                case "UNKNOWN": message = "Could not find user." + Environment.NewLine + "Make sure you have spelled it correctly."; break;
                case "NOMATCH": message = "Change password failed!\n\nThe new password did not match the verification."; break;
                case "COMPLEXITY": message = complexity; break;
                // For one particular _domain value, ERROR is shown as the policy message; for any
                // other domain it is shown as an unknown error.
                case "ERROR": message = _domain.Equals("dorveza") ? complexity : "Change password failed!\n\nAn unknown error occured."; break;
                case "SETCREATED": message = "Successfully changed your password!."; break;
                // Status strings with no case of their own are shown to the user verbatim.
                default: message = pwdResult; break;
            }
            // The outcome is reported whatever it is, with _tmpPin as the request id; only
            // SETCREATED counts as Success.
            pwdClient.setStatusAndResult(user, _tmpPin, pwdResult, pwdResult == "SETCREATED" ? PasswordResult.Success : PasswordResult.Failure);

            // On success the start-over timer stops and the wizard returns to the user name step;
            // on failure the step stays and both password boxes are cleared for another try.
            if (pwdResult == "SETCREATED")
            {
                tmrStartOver.Enabled = false;
                toggleResetControls(PwdWizardStep.UserName);
            }
            else
            {
                txtNewPwd2.Text = string.Empty;
                txtConfirmPwd2.Text = string.Empty;
            }
            lblResetResult.Text = message;

            this.Cursor = Cursors.Default;
            Application.DoEvents();
            cmdChangePwd2.Enabled = true;
        }

        private void cmdCancelReset_Click(object sender, EventArgs e)
        {
            tmrResetPwd.Enabled = false;
            tmrStartOver.Enabled = false;
            // Zeroing _resetPolls makes the next reset start its polling count afresh.
            _resetPolls = 0;
            //Before the temporary password exists the reset is still pending
            if (cmdCancelReset.Text == CMD_CANCEL_CAPTION && !string.IsNullOrEmpty(_tmpPin))
            {
                PwdService.PwdServiceSoapClient pwdClient = new PwdService.PwdServiceSoapClient();
                pwdClient.setStatusAndResult(txtResetUser.Text, _tmpPin, PasswordResult.Pending, PasswordResult.Canceled);
            }
            toggleResetControls(PwdWizardStep.UserName);
            this.Cursor = Cursors.Default;
            cmdResetComfirm.Enabled = true;
        }

        private void tmrStartOver_Tick(object sender, EventArgs e)
        {
            // Pre-increment means the reset fires on tick number STARTOVER_LIMIT, e.g. the third
            // tick when the limit is 3; the counter is zeroed so the next run starts clean.
            if (++_startOverCounter >= STARTOVER_LIMIT)
            {
                tmrStartOver.Enabled = false;
                _startOverCounter = 0;
                lblPwdResult.Text = string.Empty;
                toggleResetControls(PwdWizardStep.UserName);
            }
        }

        //UNLOCK
        private void cmdConfirmUnlock_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            cmdConfirmUnlock.Enabled = false;

            PwdService.PwdServiceSoapClient pwdClient = new PwdService.PwdServiceSoapClient();

            // A blank or whitespace-only PIN skips the service call, but the cursor and button are
            // still restored below.
            if (!string.IsNullOrEmpty(txtUnlockPin.Text.Trim()))
            {
                string user = txtUnlockUser.Text;
                // Only CONFIRMED and INVALIDPIN get specific handling; any other reply shows the
                // generic error and is not reported back.
                string unlockRequest = pwdClient.confirmUnlockPinCode(user, txtUnlockPin.Text);
                switch (unlockRequest)
                {
                    case "CONFIRMED":
                        toggleUnlockControls(UnlockWizardStep.UserName);
                        lblUnlockResult.Text = "Your account is now unlocked." + Environment.NewLine + "You can log in again.";
                        // Reports success with _tmpPin, the same field the reset flow uses as its
                        // request id.
                        pwdClient.setStatusAndResult(user, _tmpPin, unlockRequest, PasswordResult.Success);
                        break;
                    case "INVALIDPIN":
                        lblUnlockResult.Text = "The pin you entered does NOT match the one we sent you in the SMS." + Environment.NewLine + "Please try again.";
                        // A wrong PIN clears the box for a retry, and no status is sent to the
                        // service.
                        txtUnlockPin.Text = string.Empty;
                        break;
                    default:
                        lblUnlockResult.Text = "Something went wrong!" + Environment.NewLine + "Please contact Northwind Support.";
                        break;
                }
            }
            this.Cursor = Cursors.Default;
            Application.DoEvents();
            cmdConfirmUnlock.Enabled = true;
        }
    }
}
