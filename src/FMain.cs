/*
 * Main window of a remote desktop client. On load it fills a system information panel and builds
 * the known server catalogue in `_servers` from a fixed list plus entries fetched from a web
 * service. It then restores the user's chosen servers and settings from the current user's
 * registry and starts background ping workers that write gateway and remote latency into labels.
 * `_userServers` only ever receives entries taken from `_servers`, so getDefaultServers must run
 * before getUserServers, or every saved host is dropped. setupLoginSystem lays out the logon panel
 * from the number of user servers, and toggleLogonButtons switches it between logged-in and
 * logged-out states.
 */
namespace DorlaDex {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using DorlaDex.Code.OS;
    using DorlaDex.Code.RDC;
    using DorlaDex.Code.Threads;
    using DorlaDex.Models;
    using Microsoft.Win32;

    public partial class FMain : Form {
        /// <summary>
        /// Declared with a wide-string lParam so a .NET string can be marshalled directly as the
        /// cue banner text for an edit control.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);
        /// <summary>
        /// Returns milliseconds since system start as a 64-bit count, so it does not wrap after
        /// about 49.7 days as the 32-bit GetTickCount does.
        /// </summary>
        [DllImport("kernel32")]
        private static extern ulong GetTickCount64();

        /// <summary>
        /// Edit control messages that set and read the grey placeholder text; SetCueText sends the
        /// set message.
        /// </summary>
        private const int EM_SETCUEBANNER = 0x1501;
        private const int EM_GETCUEBANNER = 0x1502;
        /// <summary>
        /// Captured when the form object is constructed, so it marks when this window instance came
        /// into being rather than when it was first shown.
        /// </summary>
        private readonly DateTime _clientStarted = DateTime.Now;
        public string _currentRdServer = string.Empty;
        private readonly Dictionary<string, string> _currentWorkspaces = new Dictionary<string, string>();
        private string _domain = string.Empty;
        /// <summary>
        /// Written by OSInfo.getNic inside refreshOSInfo; stays null when no gateway is found, and
        /// startPing then starts only the remote ping worker.
        /// </summary>
        private IPAddress _gateway;
        private Thread _gatewayPingThread;
        private bool _hidden;
        /// <summary>
        /// True only while setupLoginSystem repopulates cboServer, which covers the programmatic
        /// SelectedIndex changes made there.
        /// </summary>
        private bool _inSetupSequence;
        private DateTime _LogOSInfoTime = DateTime.Now;
        private int _logoutCounter;
        /// <summary>
        /// Minutes derived from numHours in getUserSettings; for example, 8 hours gives 480.
        /// </summary>
        private int _logoutTarget;
        private PingWorker _pingGateWay;
        private PingWorker _pingRemote;
        private int _pingWarmUp = 0;
        private string _pwd = string.Empty;
        private RDCFeed _rdc;
        private Thread _remotePingThread;
        private int _resetPolls;
        /// <summary>
        /// Full catalogue of known servers; `_userServers` holds the subset the user picked, in the
        /// order saved in the registry.
        /// </summary>
        private readonly List<RDServer> _servers = new List<RDServer>();
        public RDServer _server;
        private bool _startupSequence = true;
        private int _startOverCounter;
        /// <summary>
        /// Bit flags with distinct powers of two, so they can be combined with OR and tested with
        /// AND.
        /// </summary>
        private const int WKS_FLAG_CLEAR_CREDS_ON_LAST_RESOURCE = 1;
        private const int WKS_FLAG_PASSWORD_ENCRYPTED = 2;
        private const int WKS_FLAG_CREDS_AUTHENTICATED = 4;
        private List<int> _sysMessages = new List<int>();
        private string _tempPwd = string.Empty;
        private string _tmpPin = string.Empty;
        public string _user = string.Empty;
        private readonly List<RDServer> _userServers = new List<RDServer>();
        /// <summary>
        /// Image indexes for the online and offline status icons.
        /// </summary>
        private const int IDX_ONLINE = 0;
        private const int IDX_OFFLINE = 1;
        private const string STATUS_URL = "https://service.vendor.example/";
        private string BACKGROUND_URL = "https://client.vendor.example/rds/rds.html";
        private const string CMD_CANCEL_CAPTION = "Cancel Reset";
        private const string CMD_RESTART_CAPTION = "Start Over ";
        /// <summary>
        /// Registry path under HKEY_CURRENT_USER that holds both the saved server list and the user
        /// settings.
        /// </summary>
        private const string USER_SETTINGS = "Software\\Doorway\\RdS";
        private const int STARTOVER_LIMIT = 60;
        /// <summary>
        /// Passed to both PingWorker instances as their second constructor argument.
        /// </summary>
        private const int PING_WARMUP_TIME = 3;
        /// <summary>
        /// Vertical spacing in pixels between the stacked logon controls positioned in
        /// setupLoginSystem.
        /// </summary>
        private const int Y_DELTA = 36;
        private const int Y_BUTTON_DELTA = 45;
        private const int LOG_OSINFO_INTERVAL = 60;
        private string _providerRdpContent = "";

        private IContainer components = null;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private ImageList imageList1;
        private ToolStripStatusLabel stsStatus;
        private Panel pnlMain;
        private Label lblSysInfoHeader;
        private Label label5;
        private Label lblOSName;
        private Label lblRDCVersion;
        private Label label7;
        private Label lblScreenRes;
        private Label label8;
        private Label lblOfficeVersion;
        private Label label9;
        private Label lblLyncVdiPlugin;
        private Label label10;
        private Label lblMessage;
        private LinkLabel llbPluginDL32;
        private LinkLabel llbPluginDL64;
        private Label label11;
        private Label lblGateway;
        private Label label14;
        private Label lblLocalIp;
        private Label label12;
        private Label lblNetworkType;
        private System.Windows.Forms.Timer tmrLogOSInfo;
        public Label lblGwMax;
        public Label lblGwAvg;
        public Label lblGwMin;
        private Label label17;
        private Label label16;
        private Label label15;
        private Label label6;
        public Label lblRemoteMax;
        public Label lblRemoteAvg;
        public Label lblRemoteMin;
        private Label label24;
        public Label lblRemoteLoss;
        public Label lblGwLoss;
        private Label label20;
        private ContextMenuStrip ctxTrayMenu;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuAbout;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuExit;
        private NotifyIcon SysTrayIcon;
        private Panel pnlSidebar;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnLogon;
        private Button btnSettings;
        private Button btnOSInfo;
        private Button btnChangePwd;
        private Panel pnlOSInfo;
        private Panel pnlSettings;
        private Panel pnlLogon;
        private ComboBox cboServer;
        private Button cmdLogin;
        private TextBox txtPassword;
        private TextBox txtUser;
        private Label lblLoginHeader;
        private WebBrowser webBrowser;
        private System.Windows.Forms.Timer tmrResetPwd;
        private Button btnServiceStatus;
        private PictureBox picSpinner;
        private ListView lvwWorkspace;
        private Label lblLoggedIntoHeader;
        private Button cmdLogOut;
        private Panel pnlLine1;
        private Button cmdRemove;
        private Button cmdAddServer;
        private TextBox txtAddServer;
        private ListBox lbServers;
        private Label label3;
        private Label lblSettingsHeader;
        private Panel pnlChangePassword;
        private Label lblLogonError;
        private System.Windows.Forms.Timer tmrLogout;
        private Label label1;
        private Label lblHostName;
        private Label lblInstruction;
        private Label lblHours;
        private NumericUpDown numHours;
        private CheckBox chkKeepSignedIn;
        private CheckBox chkPrepareForLfB;
        private CheckBox chkMultiMon;
        private BackgroundWorker bgwOSInfoLog;
        private Label label2;
        private Label lblExternalIp;
        private Label label4;
        private Label lblSystemUpTime;
        private Label label19;
        private Label lblDefaultPrinter;
        private Label label22;
        private Label lblClientUpTime;
        private Panel panel1;
        private PictureBox picRDWeb;
        private PictureBox picWebService;
        private ImageList imlStatus;
        private Label label21;
        private Label label18;
        private BackgroundWorker bgwServerStatus;
        private System.Windows.Forms.Timer tmrStartOver;
        private TabControl tabPassword;
        private TabPage tabChangePwd;
        private Label lblChangePwdHeader;
        private Label lblPwdResult;
        private Button cmdChangePwd;
        private TextBox txtConfirmPwd;
        private TextBox txtNewPwd;
        private TextBox txtDomUser;
        private TextBox txtOldPwd;
        private TabPage tabResetPwd;
        private Button cmdCancelReset;
        private TextBox txtConfirmPwd2;
        private TextBox txtNewPwd2;
        private Button cmdChangePwd2;
        private Button cmdResetComfirm;
        private TextBox txtResetPin;
        private Label lblReserPwdHeader;
        private Button cmdResetPwd;
        private TextBox txtResetUser;
        private Label lblResetResult;
        private Label lblMFAWarning;
        private TabPage tabUnlock;
        private Label lblUnlockResult;
        private Button cmdConfirmUnlock;
        private TextBox txtUnlockPin;
        private Label label13;
        private Button cmdUnlock;
        private TextBox txtUnlockUser;
        private Label label23;
        private CheckBox chkSleepSettings;
        private Label label25;
        private CheckBox chkRememberCreds;
        private PictureBox picServers;
        private ToolTip ttpServers;
        private PictureBox picRememberMe;
        private PictureBox picSleepTimeOut;
        private PictureBox picSkype;
        private PictureBox picMultiMon;
        private PictureBox picCloseDesktop;
        private ToolTip ttpCloseDesktop;
        private ToolTip ttpMultiMon;
        private ToolTip ttpSkype;
        private ToolTip ttpSleepTimeOut;
        private ToolTip ttpRememberMe;
        private PictureBox picExternalRDP;
        private Label label26;
        private TextBox txtExternalRDP;
        private ToolTip ttpExternalRDP;
        private Panel pnlLogo;

        /// <summary>
        /// TLS 1.2 is set process-wide on ServicePointManager, so it applies to every later
        /// WebRequest-based HTTPS call, including the SOAP client used in GetAdditionalServer.
        /// </summary>
        public FMain() {
            InitializeComponent();
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Reading control.Handle creates the window handle if it does not exist yet. wParam 0
        /// makes the banner disappear once the control has focus. The message only has an effect on
        /// edit controls such as a TextBox.
        /// </summary>
        public static void SetCueText(Control control, string text) {
            SendMessage(control.Handle, EM_SETCUEBANNER, 0, text);
        }

        /// <summary>
        /// Panels are all docked to Fill and stacked, so which one shows depends only on Visible;
        /// only the logon panel starts visible. Both wizards are reset to their user-name step, and
        /// both service status icons start as online until the status worker reports otherwise.
        /// </summary>
        private void initGUI() {
            pnlLogo.Dock = DockStyle.Top;
            pnlLogon.Dock = DockStyle.Fill;
            pnlSettings.Dock = DockStyle.Fill;
            pnlOSInfo.Dock = DockStyle.Fill;
            pnlChangePassword.Dock = DockStyle.Fill;
            pnlLogon.Visible = true;
            pnlSettings.Visible = false;
            pnlOSInfo.Visible = false;
            pnlChangePassword.Visible = false;
            toggleResetControls(PwdWizardStep.UserName);
            toggleUnlockControls(UnlockWizardStep.UserName);
            lblLogonError.Text = string.Empty;
            imlStatus.TransparentColor = Color.Transparent;
            picRDWeb.BackColor = Color.Transparent;
            picWebService.BackColor = Color.Transparent;
            setWSStatus(true);
            setRDWebtatus(true);
        }

        /// <summary>
        /// The order matters: the server catalogue must exist before saved user servers are matched
        /// against it, and settings are read after the login layout is built. Show() comes before
        /// setUpPowerSettings so its message box has a visible owner.
        /// </summary>
        private void FMain_Load(object sender, EventArgs e) {
            _currentWorkspaces.Clear();
            initGUI();
            ShowInTaskbar = true;
            Text = Text + " - " + Assembly.GetExecutingAssembly().GetName().Version;
            llbPluginDL64.Visible = false;
            llbPluginDL32.Visible = false;
            chkPrepareForLfB.Visible = false;
            chkPrepareForLfB.Checked = false;
            refreshOSInfo();
            // Logs OS information once in the background at startup; the timer enabled next
            // repeats it.
            bgwOSInfoLog.RunWorkerAsync();
            tmrLogOSInfo.Enabled = true;
            getDefaultServers();
            getUserServers();
            getUserSettings();
            // With no saved servers the settings panel opens so the user can add one; otherwise
            // the logon panel is shown.
            if (_userServers.Count == 0)
                btnSettings_Click(null, null);
            else
                btnLogon_Click(null, null);
            bgwServerStatus.RunWorkerAsync();
            startPing();
            Show();
            setUpPowerSettings();
            // The selection handler is invoked by hand only when handleCredentials returns true
            // and the combo holds at least one server.
            if (handleCredentials() && cboServer.Items.Count > 0)
                cboServer_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Saves the current power settings before anything can change them. If
        /// askUserAboutPowerSettings returns true, it shows a one-time notice, records that the
        /// user was asked, and opens the settings panel. handleSleepSettings runs in every case.
        /// </summary>
        private void setUpPowerSettings() {
            saveOriginalPowerSettings();
            if (askUserAboutPowerSettings()) {
                MessageBox.Show(this, "You can now make Northwind RDC disable your computers 'Sleep Mode' settings while connected to a remote desktop. Pleas see the new functionality under the 'Settings' folder", "Northwind Remote Desktop Client", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                setUserAskedAboutPowerSettings();
                btnSettings.PerformClick();
            }
            handleSleepSettings();
        }

        /// <summary>
        /// The gateway worker starts only when refreshOSInfo found a gateway; the remote worker
        /// always starts. Each worker gets its own set of result labels and the id "1" or "2". The
        /// empty loops spin until the new thread reports alive, so this returns only after both
        /// workers are running.
        /// </summary>
        private void startPing() {
            if (_gateway != null) {
                _pingGateWay = new PingWorker(_gateway, PING_WARMUP_TIME, this, lblGwMin, lblGwAvg, lblGwMax, lblGwLoss, lblExternalIp, "1");
                _gatewayPingThread = new Thread(_pingGateWay.DoWork);
                _gatewayPingThread.Start();
                while (!_gatewayPingThread.IsAlive) {
                }
            }
            _pingRemote = new PingWorker(_REMOTE, PING_WARMUP_TIME, this, lblRemoteMin, lblRemoteAvg, lblRemoteMax, lblRemoteLoss, lblExternalIp, "2");
            _remotePingThread = new Thread(_pingRemote.DoWork);
            _remotePingThread.Start();
            while (!_remotePingThread.IsAlive) {
            }
        }

        /// <summary>
        /// Fills every system information label. Bitness is inferred from whether the display text
        /// contains "64". For example, an OS string with "64-bit" and an office string without "64"
        /// give 64 and 32, which produces the uninstall message. Matching bitness with the plugin
        /// reported "Not present" shows the download link for that bitness. Any other combination
        /// ends in the ready message and reveals the preparation checkbox.
        /// </summary>
        private void refreshOSInfo() {
            lblOSName.Text = OSInfo.getOSInfo();
            lblRDCVersion.Text = getRDPVersion();
            lblScreenRes.Text = getScreenInfo();
            OfficeVersion office = new OfficeVersion();
            lblOfficeVersion.Text = office.GetOfficeVersion();
            if (office.IsApplictionInstalled("LyncVdi"))
                lblLyncVdiPlugin.Text = "Installed";
            else
                lblLyncVdiPlugin.Text = "Not present";
            int osBits = lblOSName.Text.Contains("64") ? 64 : 32;
            int officeBits = lblOfficeVersion.Text.Contains("64") ? 64 : 32;
            if (osBits == 64 && officeBits == 32) {
                lblMessage.Text = "Please uninstall Office and optional install Office 64-bit.";
            } else if (osBits == officeBits && lblLyncVdiPlugin.Text.Contains("Not")) {
                lblMessage.Text = "The Vdi Plugin is not installed!" + Environment.NewLine + "Please install via the link below...";
                if (osBits == 64) {
                    llbPluginDL64.Visible = true;
                    llbPluginDL32.Visible = false;
                } else {
                    llbPluginDL64.Visible = false;
                    llbPluginDL32.Visible = true;
                }
            } else {
                lblMessage.Text = "Your system is ready for Skype for Business in Remote Desktop!";
                chkPrepareForLfB.Visible = true;
            }
            lblHostName.Text = Environment.MachineName;
            NetworkInterface nic = null;
            IPAddress localIp = null;
            // Defaults shown when getNic returns nulls; each label is replaced only for a non-null
            // result.
            lblNetworkType.Text = "Unknown/Offline?";
            lblLocalIp.Text = "Unknown/Offline?";
            lblGateway.Text = "Unknown/Offline?";
            // getNic writes `_gateway` directly, which is the value startPing later checks.
            OSInfo.getNic(_REMOTE, out nic, out localIp, out _gateway);
            if (nic != null) lblNetworkType.Text = nic.NetworkInterfaceType.ToString();
            if (localIp != null) lblLocalIp.Text = localIp.ToString();
            if (_gateway != null) lblGateway.Text = _gateway.ToString();
            // getExternalIP makes a synchronous HTTP request, so this line waits for the network
            // or for the request to fail.
            lblExternalIp.Text = getExternalIP();
            lblSystemUpTime.Text = getUpTime();
            lblClientUpTime.Text = getClientUptime();
            lblDefaultPrinter.Text = getCurrentPrinter();
        }

        /// <summary>
        /// Asks a public echo service over plain HTTP for the caller's public address and returns
        /// the response body as received, which may include a trailing newline. Any exception, such
        /// as no network or a DNS failure, yields "Unknown/Offline?" instead of propagating.
        /// </summary>
        private string getExternalIP() {
            string ip = "";
            try {
                WebRequest request = WebRequest.Create("http://icanhazip.com");
                using (WebResponse response = request.GetResponse()) {
                    using (Stream stream = response.GetResponseStream()) {
                        using (StreamReader reader = new StreamReader(stream)) {
                            ip = reader.ReadToEnd();
                        }
                    }
                }
            } catch (Exception) {
                ip = "Unknown/Offline?";
            }
            return ip;
        }

        /// <summary>
        /// Rebuilds the server combo from `_userServers` and applies setPublisherBypassList to
        /// every catalogue thumbprint, not just the user's servers. The logged-in state is taken
        /// from whether lvwWorkspace has items. Layout example with cboServer.Top = 100 and more
        /// than one server: user 136, password 172, error label 208, login 244. With one or zero
        /// servers the combo is hidden and the user box takes its place at 100, so the other
        /// controls shift up by 36.
        /// </summary>
        private void setupLoginSystem() {
            _inSetupSequence = true;
            cboServer.Items.Clear();
            foreach (RDServer server in _userServers) {
                cboServer.Items.Add(server);
            }
            foreach (RDServer server in _servers) {
                setPublisherBypassList(server.ThumbPrint);
            }
            bool loggedIn = lvwWorkspace.Items.Count > 0;
            // Header is reset here and overwritten below only when no servers are defined.
            lblLoginHeader.Text = "(XXXYYY or first.last@domain.com)";
            if (_userServers.Count > 1) {
                cboServer.SelectedIndex = 0;
                cboServer.Visible = true;
                cmdLogin.Enabled = true;
                txtUser.Top = cboServer.Top + Y_DELTA;
                cmdResetPwd.Enabled = true;
            } else if (_userServers.Count == 1) {
                cboServer.SelectedIndex = 0;
                cboServer.Visible = false;
                cmdLogin.Enabled = true;
                txtUser.Top = cboServer.Top;
                cmdResetPwd.Enabled = true;
            } else {
                cboServer.Visible = false;
                cmdLogin.Enabled = false;
                lblLoginHeader.Text = "Log In... (no servers defined)";
                txtUser.Top = cboServer.Top;
                cmdResetPwd.Enabled = false;
            }
            txtPassword.Top = txtUser.Top + Y_DELTA;
            lblLogonError.Top = txtPassword.Top + Y_DELTA;
            cmdLogin.Top = txtPassword.Top + 2 * Y_DELTA;
            cmdLogOut.Top = cmdLogin.Top;
            toggleLogonButtons(loggedIn);
            _inSetupSequence = false;
        }

        private bool isOutsideRD() {
            bool outside = true;
            IPHostEntry entry = Dns.GetHostEntry(_server.HostName);
            foreach (IPAddress address in entry.AddressList) {
                if (address.ToString().StartsWith("10.")) {
                    outside = false;
                    break;
                }
            }
            return outside;
        }

        /// <summary>
        /// The DNS lookup in isOutsideRD runs only on the logged-in branch, which decides whether
        /// the multi-factor warning is shown.
        /// </summary>
        private void toggleLogonButtons(bool loggedIn) {
            if (loggedIn) {
                cmdLogin.Visible = false;
                cmdLogOut.Visible = true;
                lblInstruction.Visible = true;
                lblMFAWarning.Visible = isOutsideRD();
            } else {
                cmdLogin.Visible = true;
                cmdLogOut.Visible = false;
                lblInstruction.Visible = false;
                lblMFAWarning.Visible = false;
            }
        }

        /// <summary>
        /// Matches the trimmed input case-insensitively against the catalogue. Enumerable.First
        /// throws when nothing matches, so the catch turns an unknown host into false. A match is
        /// added to `_userServers` only, not to lbServers, and there is no check for an entry
        /// already present.
        /// </summary>
        private bool getNewServer(string server) {
            bool found = false;
            try {
                RDServer match = _servers.First(s => s.HostName.ToLower() == server.Trim().ToLower());
                if (match != null) {
                    _userServers.Add(match);
                    found = true;
                }
            } catch (Exception) {
                found = false;
            }
            return found;
        }

        /// <summary>
        /// Loads the semicolon-separated host list saved in the registry. For example, "hostA;
        /// HOSTB" is split and each part is trimmed and lowercased before matching. Hosts not in
        /// the catalogue throw inside First and are silently skipped, while matches keep their
        /// saved order. The login panel is rebuilt at the end.
        /// </summary>
        private void getUserServers() {
            lbServers.Items.Clear();
            _userServers.Clear();
            // CreateSubKey opens the key or creates it if absent, so the lookup below never runs
            // against a missing key.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            // GetValue returns null when the value is absent, which IsNullOrEmpty treats the same
            // as an empty list.
            string value = (string)key.GetValue("RDServers");
            if (!string.IsNullOrEmpty(value)) {
                string[] hosts = value.Split(';');
                foreach (string host in hosts) {
                    try {
                        RDServer match = _servers.First(s => s.HostName.ToLower() == host.Trim().ToLower());
                        if (match != null) {
                            _userServers.Add(match);
                            lbServers.Items.Add(match);
                        }
                    } catch (Exception) {
                    }
                }
            }
            setupLoginSystem();
        }

        /// <summary>
        /// Joins the list box items with their ToString text and drops the trailing separator. For
        /// example, three items produce "a;b;c;", which becomes "a;b;c", and an empty list stores
        /// an empty string. The result reloads in getUserServers only if each item's text matches a
        /// catalogue host name.
        /// </summary>
        private void putUserServers() {
            string servers = string.Empty;
            foreach (object item in lbServers.Items)
                servers = servers + item + ";";
            if (servers.Trim().EndsWith(";"))
                servers = servers.Substring(0, servers.Length - 1);
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            key.SetValue("RDServers", servers);
        }

        /// <summary>
        /// Missing values fall back to defaults: not signed in, 1 hour, single monitor, no remote
        /// preparation and an empty external RDP source. The int casts expect DWORD values as
        /// written by putUserSettings. Assigning numHours.Value throws if the stored hours lie
        /// outside the control's Minimum and Maximum.
        /// </summary>
        private void getUserSettings() {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            int keepSignedIn = (int)key.GetValue("KeepSignedIn", 0);
            int keepSignedInFor = (int)key.GetValue("KeepSignedInFor", 1);
            int useMultiMonitor = (int)key.GetValue("UseMultiMonitor", 0);
            int useSkypeRemote = (int)key.GetValue("UseSkypeRemote", 0);
            string externalRdpSource = (string)key.GetValue("ExternalRDPSource", string.Empty);
            chkKeepSignedIn.Checked = keepSignedIn == 1;
            numHours.Value = keepSignedInFor;
            chkMultiMon.Checked = useMultiMonitor == 1;
            chkPrepareForLfB.Checked = useSkypeRemote == 1;
            txtExternalRDP.Text = externalRdpSource;
            _logoutTarget = (int)numHours.Value * 60;
        }

        /// <summary>
        /// Flags are stored as DWORD 0 or 1 so the int casts in getUserSettings succeed; the
        /// external RDP source is trimmed before saving.
        /// </summary>
        private void putUserSettings() {
            int keepSignedIn = chkKeepSignedIn.Checked ? 1 : 0;
            int keepSignedInFor = (int)numHours.Value;
            int useMultiMonitor = chkMultiMon.Checked ? 1 : 0;
            int useSkypeRemote = chkPrepareForLfB.Checked ? 1 : 0;
            RegistryKey key = Registry.CurrentUser.CreateSubKey(USER_SETTINGS);
            key.SetValue("KeepSignedIn", keepSignedIn, RegistryValueKind.DWord);
            key.SetValue("KeepSignedInFor", keepSignedInFor, RegistryValueKind.DWord);
            key.SetValue("UseMultiMonitor", useMultiMonitor, RegistryValueKind.DWord);
            key.SetValue("UseSkypeRemote", useSkypeRemote, RegistryValueKind.DWord);
            key.SetValue("ExternalRDPSource", txtExternalRDP.Text.Trim());
        }

        /// <summary>
        /// Fixed catalogue entries of host name, certificate thumbprint and domain label.
        /// Web-service entries are appended afterwards, and since lookups use First, a fixed entry
        /// wins over a fetched entry with the same host. Host comparison elsewhere lowercases both
        /// sides, so mixed-case names here still match. Any failure fetching extras leaves just the
        /// fixed entries.
        /// </summary>
        private void getDefaultServers() {
            _servers.Add(new RDServer("rd.vendor.example", "2614738382A40AD72C0A2340FAA29A18CCE2F9ECC13CA17649C1A70DE6DF6FDC", "vendor"));
            _servers.Add(new RDServer("rddmz.vendor.example", "B4663354D9B92A77180194F3FFD5B82FB5CF6A32", "dmz3"));
            _servers.Add(new RDServer("rd.customer1.example", "0CD2503B9454C67EB20AB0A260C97B4B9CFADB6E", "customer1"));
            _servers.Add(new RDServer("rd.customer2.example", "47C72119F45E4BC9E24F8B1B3EBB5C9588DBDC9B", "customer2"));
            _servers.Add(new RDServer("rd.customer3.example", "55D430238D42EAC9B4A874997F95686F94D11A1503AF621675E633CAA6D93ECF", "customer3"));
            _servers.Add(new RDServer("rd.customer4.example", "BC63183D8DC5EF1AC53D6362A0107F4D109D582F", "vendor"));
            _servers.Add(new RDServer("rd.customer5.example", "86FBB5A1671770E6599D859FCFEE0DE1600BE3C3", "customer5"));
            _servers.Add(new RDServer("rd.customer6.example", "89D48B2CE8A438E67AB432A1C8E4DDB64AF7734F", "customer6"));
            _servers.Add(new RDServer("rd.customer7.example", "C640C76FD1FC51463073ECD59E1B5ECC57C4CA54", "customer7"));
            _servers.Add(new RDServer("rd.customer8.example", "6E3CF2348EDF3D5189C1B8DD025AAB6A09725CB7", "customer8"));
            _servers.Add(new RDServer("rdtest.vendor.example", "B4663354D9B92A77180194F3FFD5B82FB5CF6A32", "vendor"));
            _servers.Add(new RDServer("TESTHOST01", "B4663354D9B92A77180194F3FFD5B82FB5CF6A32", "vendor"));
            _servers.Add(new RDServer("rd.customer9.example", "9DA944594CD3B81721DE682189D7C0D89CC51809", "customer2"));
            _servers.Add(new RDServer("rddesktop.vendor.example", "03E3DCF788E9F2B0984E2FBA69BFA870047EFBDC", "vendor"));
            _servers.Add(new RDServer("rdcloud.vendor.example", "8b0e93a98635abd57d0130a6632d11a362262174", "vendor"));
            _servers.Add(new RDServer("RDCloud.Customer9.example", "9da944594cd3b81721de682189d7c0d89cc51809", "customer2"));
            _servers.Add(new RDServer("login.customer10.example", "5d541aeff0c11c5805c3332d085cd010fb197240", "customer10"));
            try {
                _servers.AddRange(GetAdditionalServer());
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Starts from the stored RDAdditionalServers list and merges the web service response into
        /// it. Entries are separated by '¤' and fields by '#', and each entry must yield exactly
        /// three non-empty fields: host, thumbprint and domain. For example, "h1#AB12#dom¤h2#CD34"
        /// adds h1 and skips h2. A host already present is replaced in place when its thumbprint or
        /// domain differs, and that comparison is case-sensitive.
        /// </summary>
        public List<RDServer> GetAdditionalServer() {
            List<RDServer> servers = new List<RDServer>();
            try {
                bool changed = false;
                servers = RDAdditionalServers;
                RDClientService.RDClientServiceSoapClient client = new RDClientService.RDClientServiceSoapClient();
                string response = client.getAdditionalDomains("<service-key>");
                List<string> entries = response.Split(new char[] { '¤' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                foreach (string entry in entries) {
                    try {
                        List<string> parts = entry.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        // RemoveEmptyEntries drops blank fields, so an entry like "h##d" yields
                        // two parts and is skipped here.
                        if (parts.Count != 3) {
                            continue;
                        }
                        RDServer fromWS = new RDServer(parts[0], parts[1], parts[2]);
                        RDServer existing = servers.FirstOrDefault(s => s.HostName.ToLower() == fromWS.HostName.ToLower());
                        if (existing == null) {
                            servers.Add(fromWS);
                            changed = true;
                        } else if (existing.ThumbPrint != fromWS.ThumbPrint || existing.Domain != fromWS.Domain) {
                            servers[servers.IndexOf(existing)] = fromWS;
                            changed = true;
                        }
                    } catch (Exception) {
                    }
                }
                // The stored list is written back only when an entry was added or replaced.
                if (changed) RDAdditionalServers = servers;
            } catch (Exception) {
            }
            // On an exception the list is returned as it stood at that point, so callers get
            // either the stored list or a partly merged one.
            return servers;
        }
    }
}
