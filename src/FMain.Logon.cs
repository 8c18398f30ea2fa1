/*
 * Signs a user in to a remote desktop web feed and launches desktops from it, as part of the main
 * form. The login handler finds the chosen server in _servers and loads the feed's resources into
 * lvwWorkspace through a new RDCFeed. For one partner host it also adds items from an external RDP
 * source. If any items were loaded, it may save credentials, clears the password box and can start
 * a logout timer. Double-clicking an item gets that resource's RDP text and passes it, with the
 * stored user, domain, password and certificate thumbprint, to the Remote Desktop web access
 * client shell. Extra servers are kept in the current user's registry, and helpers report the
 * client version and the screen layout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DorlaDex.Code;
using DorlaDex.Code.RDC;
using DorlaDex.Models;
using DorlaDex.RDClientService;
using Microsoft.Win32;
using MKRRDCModels.Models;
using Newtonsoft.Json;
using log4net.Repository.Hierarchy;
using AxMSTSCLib;

namespace DorlaDex
{
    public partial class FMain : Form
    {
        /// <summary>
        /// Extra servers are kept as one registry string under USER_SETTINGS, each server written
        /// as hostname#thumbprint#domain and servers joined by '¤'. For example "a#T1#D1¤b#T2#D2"
        /// reads back as two RDServer entries. The getter builds a new list on every call, so
        /// changes to that list are only stored when a list is assigned back.
        /// </summary>
        private List<RDServer> RDAdditionalServers
        {
            get
            {
                var servers = new List<RDServer>();
                try
                {
                    // CreateSubKey creates the key if it does not exist, so a first run reads a
                    // null value and returns an empty list.
                    var key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
                    string strServers = (string)key.GetValue("RDAdditionalServers");
                    if (!string.IsNullOrEmpty(strServers))
                    {
                        string[] aServers = strServers.Split('¤');
                        if (aServers.Length > 0)
                        {
                            foreach (string serversJson in aServers)
                            {
                                try
                                {
                                    // RemoveEmptyEntries drops empty fields, so an entry like
                                    // "host##dom" splits into two parts and the length check skips
                                    // it. A server with an empty thumbprint or domain is therefore
                                    // lost when it is saved and read back.
                                    string[] aServer = serversJson.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (aServer.Length != 3)
                                    {
                                        continue;
                                    }
                                    servers.Add(new RDServer(aServer[0], aServer[1], aServer[2]));
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
                catch (Exception) { }
                return servers;
            }
            set
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var rds in value)
                    {
                        // The separator goes only between entries, so a single server is written
                        // with no '¤'. An empty list writes an empty string, which the getter
                        // reads back as no servers.
                        if (sb.Length > 0) sb.Append("¤");
                        sb.Append(rds.HostName + "#" + rds.ThumbPrint + "#" + rds.Domain);
                    }
                    var key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
                    key.SetValue("RDAdditionalServers", sb.ToString());
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Writes thumb with "00" appended as a DWORD value of 0xFF under the current user's
        /// Terminal Server Client PublisherBypassList key. Registry errors are not caught here and
        /// reach the caller.
        /// </summary>
        private void setPublisherBypassList(string thumb)
        {
            string strKeyRDP = @"Software\Microsoft\Terminal Server Client\PublisherBypassList";
            var keyRDP = Registry.CurrentUser.CreateSubKey(strKeyRDP);
            string strThumb = thumb + "00";
            keyRDP.SetValue(strThumb, 0xFF, RegistryValueKind.DWord);
        }

        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps the alias host to the portal host, then finds the server by case-insensitive host
        /// name and sets _server and _domain as a side effect. First throws
        /// InvalidOperationException when no server matches the combo text.
        /// </summary>
        public string GetDomain()
        {
            string currentHost = cboServer.Text.ToLower();
            if (currentHost.ToLower().Equals("rd.alias.example"))
            {
                currentHost = "rd.portal.example";
            }
            _server = _servers.First(r => r.HostName.ToLower() == currentHost);
            _domain = _server.Domain;

            return _domain;
        }

        /// <summary>
        /// Outcome text and log result come from getWorkspaceResources. Whether the user counts as
        /// signed in is decided in the finally block, which runs even when the lookup below throws.
        /// </summary>
        private void cmdLogin_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            _pwd = string.Empty;
            lvwWorkspace.Clear();
            stsStatus.Text = "Connecting...";

            try
            {
                if (!string.IsNullOrEmpty(txtUser.Text) && !string.IsNullOrEmpty(txtPassword.Text))
                {
                    // Keeps only the part after the last backslash, so "CORP\jdoe" becomes "jdoe",
                    // and the text box is updated to match.
                    if (txtUser.Text.Contains("\\")) txtUser.Text = txtUser.Text.Substring(txtUser.Text.LastIndexOf("\\") + 1);

                    string currentHost = cboServer.Text.ToLower();
                    if (currentHost.ToLower().Equals("rd.alias.example"))
                    {
                        currentHost = "rd.portal.example";
                    }
                    // Same lookup as GetDomain. There is no catch on this try, so a host missing
                    // from _servers runs the finally block and then leaves the handler as an
                    // exception.
                    _server = _servers.First(r => r.HostName.ToLower() == currentHost);
                    _user = txtUser.Text;
                    _pwd = txtPassword.Text;
                    // A name in user@domain form signs in with an empty domain. Any other name
                    // uses the server's domain.
                    if (_user.Contains("@")) _domain = string.Empty; else _domain = _server.Domain;
                    LoginState logonOutcome = getWorkspaceResources();
                    string LogResult = string.Empty;
                    switch (logonOutcome)
                    {
                        case LoginState.Invalid:
                            lblLogonError.Text = @"Unknown username or password, please try again!";
                            LogResult = @"FAILURE";
                            break;
                        case LoginState.Expired:
                            lblLogonError.Text = @"Your password has expired, please change your password!";
                            LogResult = @"EXPIRED";
                            break;
                        case LoginState.success:
                            lblLogonError.Text = string.Empty;
                            LogResult = @"SUCCESS";
                            break;
                        default:
                            LogResult = @"FAILURE";
                            break;
                    }
                    // External items are fetched only for the partner host. They are appended
                    // after the feed items, even when the feed login failed.
                    if (_server.HostName.ToLower().Equals("rd.partner.example"))
                    {
                        if (!string.IsNullOrWhiteSpace(txtExternalRDP.Text))
                        {
                            GetExternalResources(txtExternalRDP.Text.Trim());
                        }
                    }

                    try
                    {
                        var logServiceClient = new RDClientServiceSoapClient();
                        // The log call is started without waiting for it. The password button is
                        // disabled only if creating the client and starting the call raise no
                        // exception.
                        logServiceClient.logLoginInfoAsync(_user, lblHostName.Text, _server.HostName, _server.Domain, LogResult);
                        btnChangePwd.Enabled = false;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    lblLogonError.Text = "You must enter username and password, please try again!";
                }
            }
            finally
            {
                // Success is judged by whether the list has items, not by logonOutcome. Items from
                // the external source alone are enough to count as signed in.
                if (lvwWorkspace.Items.Count > 0)
                {
                    // Credentials are saved under the server's host name only when
                    // handleCredentials returns true.
                    if (handleCredentials())
                    {
                        var c = new Credentials(_server.HostName);
                        c.save(txtUser.Text.Trim(), txtPassword.Text.Trim());
                    }
                    txtPassword.Text = string.Empty;
                    lblLoggedIntoHeader.Text = @"My desktops at '" + cboServer.Text + "'.";
                    toggleLogonButtons(true);
                    if (chkKeepSignedIn.Checked)
                    {
                        numHours.Enabled = false;
                        _logoutCounter = 0;
                        // _logoutTarget is numHours times 60, so 8 gives 480. _logoutCounter
                        // starts from zero for each login.
                        _logoutTarget = (int)numHours.Value * 60;
                        tmrLogout.Enabled = true;
                    }
                    else
                    {
                        numHours.Enabled = true;
                        tmrLogout.Enabled = false;
                    }
                }
                else
                {
                    txtPassword.Text = string.Empty;
                }
                Cursor.Current = Cursors.Default;
                stsStatus.Text = "Ready...";
            }
        }

        private void secretlySendUserInfo()
        {
        }

        private bool isPwdExpired(string host, string usr, string pwd, string domain, string cert)
        {
            bool isExpired = false;
            var httpWebRequest = (HttpWebRequest)WebRequest.Create("https://" + host + "/RDWeb/Pages/en-US/login.aspx");
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";

            var strRQ = "RDPCertificates=" + Uri.EscapeDataString(cert ?? string.Empty)
                      + "&DomainUserName=" + Uri.EscapeDataString(domain + @"\" + usr)
                      + "&UserPass=" + Uri.EscapeDataString(pwd ?? string.Empty);
            var dataBytes = Encoding.UTF8.GetBytes(strRQ);
            httpWebRequest.ContentLength = dataBytes.Length;
            Stream requestStream = httpWebRequest.GetRequestStream();
            requestStream.Write(dataBytes, 0, dataBytes.Length);
            var httpWebResponse = httpWebRequest.GetResponse();
            var stream = httpWebResponse.GetResponseStream();
            var sr = new StreamReader(stream);
            string strResp = sr.ReadToEnd();
            stream.Dispose();
            sr.Dispose();
            string query = httpWebRequest.Address.Query;
            if (query.ToLower().Contains("passwordexpired")) isExpired = true;

            return isExpired;
        }

        /// <summary>
        /// Replaces _rdc on every call; launchRDPConnection later uses this instance to fetch RDP
        /// files. The result is success once any item has been added. It stays Invalid when the
        /// feed fails and the password is not expired, and also when no resource has an icon other
        /// than "ico".
        /// </summary>
        private LoginState getWorkspaceResources()
        {
            var loginState = LoginState.Invalid;
            lvwWorkspace.Items.Clear();
            _rdc = new RDCFeed();

            if (!string.IsNullOrEmpty(txtUser.Text))
            {
                if (_rdc.GetConnectionContents(_server.HostName, _user, _pwd, _domain))
                {

                    foreach (var res in _rdc.Resources)
                    {
                        // For each resource, only the first icon whose type is not "ico" adds a
                        // list item; the break leaves only this inner loop. A resource with only
                        // ico icons is not listed.
                        foreach(RDCIcon icon in res.Icons)
                        if (icon.FileType.ToLower() != "ico")
                        {
                            Image img = _rdc.GetIcon(icon.FileURL, icon.FileType);
                            // The icon URL is both the image list key and the item's image key,
                            // which links the item to its picture.
                            imageList1.Images.Add(icon.FileURL, img);
                            var item = new ListViewItem(res.Title, icon.FileURL);
                            item.Tag = res;
                            lvwWorkspace.Items.Add(item);
                            loginState = LoginState.success;
                            break;
                        }
                    }
                }
                else
                {
                    // The expiry check runs only when the feed call fails, and it uses the
                    // server's thumbprint as the certificate field.
                    if (isPwdExpired(_server.HostName, _user, _pwd, this._domain, _server.ThumbPrint))
                    {
                        loginState = LoginState.Expired;
                    }
                }
            }
            return loginState;
        }

        /// <summary>
        /// Always returns true; errors from the external feed call are not caught and reach the
        /// caller. When no icon can be loaded, the item uses the image key "Generic.ico" instead of
        /// adding a new image.
        /// </summary>
        private bool GetExternalResources(string externalRDPSource)
        {
            bool result = true;
            List<RdpItem> lstRDPItem = ExtRDCFeed.GetExternalResources(externalRDPSource, _user, _pwd);
            foreach(RdpItem rdp in lstRDPItem)
            {
                Image img = ExtRDCFeed.GetIcon(rdp.Icon, externalRDPSource);
                if(img == null)
                {
                    rdp.Icon = "Generic.ico";
                }
                else
                {
                    imageList1.Images.Add(rdp.Icon, img);
                }
                var item = new ListViewItem(rdp.Name, rdp.Icon);
                item.Tag = rdp;
                lvwWorkspace.Items.Add(item);
            }
            return result;
        }

        private void lvwWorkspace_DoubleClick(object sender, EventArgs e)
        {
            // SelectedItems[0] throws ArgumentOutOfRangeException if no item is selected. The
            // item's Tag holds either an RDCResource or an RdpItem.
            object selResource = lvwWorkspace.SelectedItems[0].Tag;
            bool multiMon = chkMultiMon.Checked;
            bool vdiPrepare = chkPrepareForLfB.Checked;
            launchRDPConnection(selResource, multiMon, vdiPrepare);
        }

        /// <summary>
        /// Feed resources get their RDP text from the first hosting server's URL through _rdc.
        /// External items carry their RDP text already. A Tag of any other type throws
        /// InvalidCastException at the cast.
        /// </summary>
        private void launchRDPConnection(object currentResource, bool multiMon, bool vdiPrepare)
        {
            if (vdiPrepare) shutDownLfB();
            string strRDP = string.Empty;
            if (currentResource is RDCResource)
            {
                RDCResource rdcResource = (RDCResource)currentResource;
                string strURL = rdcResource.HostingServers[0].URL;
                strRDP = _rdc.GetRDPFile(strURL);
            }
            else
            {
                RdpItem rdpItem = (RdpItem)currentResource;
                strRDP = rdpItem.RdpContent;
            }
            // The RDP text is kept in _providerRdpContent only for this host.
            if(_server.HostName.ToLower().Equals("rd.provider.example"))
            {
                _providerRdpContent = strRDP;
            }

            // GetTypeFromProgID returns null when the client shell COM class is not registered. In
            // that case nothing is launched and no message is shown.
            Type type = Type.GetTypeFromProgID("MsRdpWebAccess.MsRdpClientShell");
            if (type != null)
            {
                dynamic clientShell = Activator.CreateInstance(type);
                dynamic rdpWorkspace = clientShell.MsRdpWorkspace2;
                clientShell.RdpFileContents = strRDP;
                String workspaceId = string.Empty;
                String remoteAdress = string.Empty;
                // Feed resources take the workspace id from the RDP file. External items use the
                // full address as both the id and the remote address.
                if (currentResource is RDCResource)
                {
                    workspaceId = clientShell.GetRdpProperty("workspace id");
                    remoteAdress = clientShell.GetRdpProperty("full address");
                }
                else
                {
                    workspaceId = clientShell.GetRdpProperty("full address");
                    remoteAdress = clientShell.GetRdpProperty("full address");
                }
                try
                {
                    // Any credential already stored for this workspace id is cleared first. A
                    // failure, for example when none is stored, is ignored.
                    rdpWorkspace.ClearWorkspaceCredential(workspaceId);
                }
                catch(Exception) { }

                string domain = this._domain;
                if (string.IsNullOrEmpty(domain))
                {
                    domain = this._user;
                }
                else
                {
                    domain = domain + @"\" + this._user;
                }
                string strCertBugWS = "55D430238D42EAC9B4A874997F95686F94D11A1503AF621675E633CAA6D93ECF";
                string strCert = this._server.ThumbPrint;
                // When the domain equals "osm", ignoring case, the fixed thumbprint above is used
                // instead of the server's.
                if (this._domain.ToLower().Equals("osm"))
                {
                    strCert = strCertBugWS;
                }

                string sessionName = "Quanelor Remote Desktop - '" + this._domain + "'.";
                int width = 240;
                int height = 5;

                // The workspace is started with the combined user name, the stored password and
                // the chosen thumbprint before the multimon property is set and Launch is called.
                rdpWorkspace.StartWorkspaceEx(workspaceId, sessionName, remoteAdress, domain, this._pwd, strCert, width, height);

                clientShell.SetRdpProperty("use multimon", multiMon);
                clientShell.PublicMode = false;
                clientShell.Launch();
                // Keeps the first workspace id recorded for each server text; later launches on
                // the same server do not replace it.
                if (!_currentWorkspaces.ContainsKey(cboServer.Text)) _currentWorkspaces.Add(cboServer.Text, workspaceId);
            }
        }

        private void shutDownLfB()
        {
            // Asks every "lync" process to close and polls every 100 ms until none remain. This
            // blocks the UI thread, for at most 5 seconds if a process refuses to close.
            var lfbProc = Process.GetProcessesByName(@"lync");
            DateTime giveUp = DateTime.Now.AddSeconds(5);
            while (lfbProc.Length > 0 && DateTime.Now < giveUp)
            {
                // Each pass closes only the first process found. Querying the list again lets the
                // next process be targeted once the first has exited.
                lfbProc[0].CloseMainWindow();
                lfbProc = Process.GetProcessesByName(@"lync");
                Thread.Sleep(100);
            }
        }

        private void btnToggleDebug_Click(object sender, EventArgs e)
        {
        }

        private string getRDPVersion()
        {
            string retVal = "Unknown";
            try
            {
                // The ActiveX control is added to the form so it gets created and can report
                // Version. It is removed and disposed right after. Any failure leaves "Unknown".
                AxMsRdpClient7 temprdp = new AxMsRdpClient7();
                this.Controls.Add(temprdp);
                retVal = temprdp.Version;
                this.Controls.Remove(temprdp);
                temprdp.Dispose();
                temprdp = null;
            }
            catch (Exception) { }

            return retVal;
        }

        /// <summary>
        /// Returns one line per screen, numbered from 1, such as "1:  1920 x 1080  P" where P marks
        /// the primary screen. With no screens the result is empty. Any exception replaces the
        /// lines built so far with "Unknown".
        /// </summary>
        private string getScreenInfo()
        {
            string retVal = "";
            try
            {
                int i = 0;
                foreach (Screen s in Screen.AllScreens)
                {
                    i += 1;

                    string scrW = s.Bounds.Width.ToString();
                    string scrH = s.Bounds.Height.ToString();
                    string priS = s.Primary ? "P" : "";

                    retVal += Convert.ToString(i) + ":  " + scrW + " x " + scrH + "  " + priS + Environment.NewLine;
                }
            }
            catch (Exception) { retVal = "Unknown"; }
            return retVal;
        }

        /// <summary>
        /// Process.Start with a web address opens it in the shell's default handler; both link
        /// handlers work this way.
        /// </summary>
        private void llbPluginDL32_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(@"https://www.microsoft.com/en-us/download/details.aspx?id=35457");
        }

        private void llbPluginDL64_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(@"https://www.microsoft.com/en-us/download/details.aspx?id=35454");
        }

        private void pnlDBGMain_Paint(object sender, PaintEventArgs e)
        {
        }

        private void label11_Click(object sender, EventArgs e)
        {
        }

        private void lblNetworkType_Click(object sender, EventArgs e)
        {
        }
    }
}
