/*
 * These tests drive the main form's settings end to end through the App helper. Each test calls
 * App.Reset, opens a form, works its controls by name and closes it in a finally, so a failing
 * assertion still releases the window. Results are checked both on the controls and in stored
 * values read through App.Settings or the current-user registry. Several tests open the form a
 * second time to prove that values survive a restart, so the order of steps inside each test
 * matters.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DorlaDex.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Items are turned into strings so they can be compared with a plain array whatever their
        /// item type is.
        /// </summary>
        private static string[] Listed(FMain form) =>
            App.Get<ListBox>(form, "lbServers").Items.Cast<object>().Select(o => o.ToString()).ToArray();

        [Fact]
        public void Servers_AddKnownIgnoreUnknownAndRemove()
        {
            App.Reset();
            var form = App.Open();
            try
            {
                // The upper case and trailing space check that the entry is normalised:
                // "RD.vendor.example " is expected back as "rd.vendor.example". The first server
                // goes in through the Return key in the KeyDown handler and the second through the
                // button, so both paths are covered.
                App.Type(form, "txtAddServer", "RD.vendor.example ");
                App.Call(form, "txtAddServer_KeyDown", form, new KeyEventArgs(Keys.Return));
                App.Type(form, "txtAddServer", "rd.partner.example");
                App.Click(form, "cmdAddServer");
                // An unknown host and an empty string must both be dropped, leaving only the two
                // known servers.
                foreach (string ignored in new[] { "rd.nowhere.example", "" })
                {
                    App.Type(form, "txtAddServer", ignored);
                    App.Click(form, "cmdAddServer");
                }
                Assert.Equal(new[] { "rd.vendor.example", "rd.partner.example" }, Listed(form));
                // The list is stored as one semicolon-separated value in the order the servers
                // were added.
                Assert.Equal("rd.vendor.example;rd.partner.example", App.Settings().GetValue("RDServers"));
                Assert.Equal(2, App.Get<ComboBox>(form, "cboServer").Items.Count);
                // With two servers the chooser must be visible on the logon panel; once one is
                // removed below it must be hidden.
                App.Click(form, "btnLogon");
                Assert.True(App.Showing(form, "cboServer"));

                App.Click(form, "btnSettings");
                // Index 0 is the first server added, so removing it leaves only the second.
                App.Get<ListBox>(form, "lbServers").SelectedIndex = 0;
                App.Click(form, "cmdRemove");
                Assert.Equal(new[] { "rd.partner.example" }, Listed(form));
                Assert.Equal("rd.partner.example", App.Settings().GetValue("RDServers"));
                App.Click(form, "btnLogon");
                Assert.False(App.Showing(form, "cboServer"));
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void Options_ComeBackAtNextStart()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            try
            {
                App.Get<CheckBox>(form, "chkKeepSignedIn").Checked = true;
                App.Get<NumericUpDown>(form, "numHours").Value = 3;
                App.Get<CheckBox>(form, "chkMultiMon").Checked = true;
                App.Get<CheckBox>(form, "chkPrepareForLfB").Checked = true;
                App.Get<CheckBox>(form, "chkSleepSettings").Checked = true;
                App.Get<CheckBox>(form, "chkRememberCreds").Checked = true;
                App.Type(form, "txtExternalRDP", "https://rdp.partner.example/");
            }
            finally { App.Close(form); }

            // This Open passes no server, so every value checked here can only come from what the
            // first run stored.
            form = App.Open();
            try
            {
                Assert.True(App.Get<CheckBox>(form, "chkKeepSignedIn").Checked);
                Assert.Equal(3, App.Get<NumericUpDown>(form, "numHours").Value);
                // 180 is the restored 3 hours in minutes (3 × 60), which shows the logout target
                // is rebuilt from the stored hours at start.
                Assert.Equal(180, App.Get<int>(form, "_logoutTarget"));
                Assert.True(App.Get<CheckBox>(form, "chkMultiMon").Checked);
                Assert.True(App.Get<CheckBox>(form, "chkPrepareForLfB").Checked);
                Assert.True(App.Get<CheckBox>(form, "chkSleepSettings").Checked);
                Assert.True(App.Get<CheckBox>(form, "chkRememberCreds").Checked);
                Assert.Equal("https://rdp.partner.example/", App.Text(form, "txtExternalRDP"));
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void RememberCredentials_StoredEncryptedLogInAtNextStartClearedWithOption()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            // Credentials are kept under a per-server key, so the server name ends the path.
            const string key = @"Software\CredentialStore\Generic\Doorway:RDC:rd.vendor.example";
            try
            {
                App.Get<CheckBox>(form, "chkRememberCreds").Checked = true;
                App.Login(form, "rd.vendor.example", "alice", "Alice#2024");
                using (RegistryKey stored = Registry.CurrentUser.OpenSubKey(key))
                {
                    Assert.Equal("alice", stored.GetValue("Username"));
                    // The stored password must differ from the typed one and must not contain its
                    // first part either, so a wrapped or prefixed plain copy also fails.
                    Assert.NotEqual("Alice#2024", stored.GetValue("Password"));
                    Assert.DoesNotContain("Alice", (string)stored.GetValue("Password"));
                }
            }
            finally { App.Close(form); }

            form = App.Open("rd.vendor.example");
            try
            {
                // Reopening with remembered credentials must log in without typing: the workspaces
                // are listed and the user box holds the stored name.
                Assert.Equal(new[] { "Vendor Desktop", "Office Apps" }, App.Workspaces(form));
                Assert.Equal("alice", App.Text(form, "txtUser"));
                App.Get<CheckBox>(form, "chkRememberCreds").Checked = false;
                // Clearing the option must delete the key at once, not only at exit.
                Assert.Null(Registry.CurrentUser.OpenSubKey(key));
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void SleepMode_StandbyOffWhileRunningRestoredOnExit()
        {
            App.Reset();
            // Standby timeouts are read from this state file under HOME. The values 1800 and 600
            // must come back whenever the option is off or the form closes, and both must be 0
            // while the option is on.
            string state = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "powercfg.state");
            File.WriteAllText(state, "{\"ac\": 1800, \"dc\": 600}");
            // Setting DisableSleep before the form opens makes the option start checked, so the
            // timeouts must change at start and not only on a click.
            App.Settings().SetValue("DisableSleep", 1);
            var form = App.Open("rd.vendor.example");
            try
            {
                Assert.True(App.Get<CheckBox>(form, "chkSleepSettings").Checked);
                Assert.Equal("{\"ac\": 0, \"dc\": 0}", File.ReadAllText(state));
                App.Get<CheckBox>(form, "chkSleepSettings").Checked = false;
                Assert.Equal("{\"ac\": 1800, \"dc\": 600}", File.ReadAllText(state));
                App.Get<CheckBox>(form, "chkSleepSettings").Checked = true;
                Assert.Equal("{\"ac\": 0, \"dc\": 0}", File.ReadAllText(state));
            }
            finally { App.Close(form); }
            // Closing must restore the saved timeouts even though the option was still checked.
            Assert.Equal("{\"ac\": 1800, \"dc\": 600}", File.ReadAllText(state));
        }
    }
}
