/*
 * Drives the main form end to end through the App helper. Each test resets shared state, opens a
 * form for one server, acts on its controls by name and closes the form in a finally block.
 * Private handlers and fields are reached by name through App.Call, App.Get and App.Set, so
 * renaming them on the form breaks these tests. Log checks take a mark from App.Now before acting
 * and read only the entries logged after it. Where an entry can arrive after the action returns,
 * the test waits for it with App.Pump.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorlaDex.Code.RDC;
using Xunit;

namespace DorlaDex.Tests
{
    public class LogonTests
    {
        [Fact]
        public void Login_ListsDesktopsWithIconsAndLogsSuccess()
        {
            App.Reset();
            // The mark is taken before the form opens, so every entry from this login counts below
            // and none from an earlier test does.
            long mark = App.Now();
            var form = App.Open("rd.vendor.example");
            try
            {
                App.Login(form, "rd.vendor.example", "alice", "Alice#2024");
                Assert.Equal(new[] { "Vendor Desktop", "Office Apps" }, App.Workspaces(form));
                var list = App.Get<ListView>(form, "lvwWorkspace");
                // Every desktop's ImageKey must be present in the large image list, so no item is
                // drawn without its icon.
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.True(list.LargeImageList.Images.ContainsKey(i.ImageKey)));
                Assert.Equal("My desktops at 'rd.vendor.example'.", App.Text(form, "lblLoggedIntoHeader"));
                Assert.True(App.Showing(form, "cmdLogOut"));
                // A successful login empties the password box.
                Assert.Equal("", App.Text(form, "txtPassword"));
                Assert.True(App.Pump(() => App.Logged(mark).Any(j => (string)j["op"] == "logLoginInfo")));
                var logged = App.Logged(mark).Last(j => (string)j["op"] == "logLoginInfo");
                Assert.Equal("SUCCESS", (string)logged["status"]);
                Assert.Equal("alice", (string)logged["user"]);
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void Login_FailuresShowTheirMessages()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            try
            {
                // Three failures run in a row on one form, and each replaces the text of
                // lblLogonError, so only the newest message is checked.
                App.Login(form, "rd.vendor.example", "alice", "wrong");
                Assert.Equal("Unknown username or password, please try again!", App.Text(form, "lblLogonError"));
                App.Login(form, "rd.vendor.example", "bob", "Bob#2024x");
                Assert.Equal("Your password has expired, please change your password!", App.Text(form, "lblLogonError"));
                // A user name with an empty password still gives the message for a missing user
                // name or password.
                App.Login(form, "rd.vendor.example", "alice", "");
                Assert.Equal("You must enter username and password, please try again!", App.Text(form, "lblLogonError"));
                Assert.Empty(App.Workspaces(form));
                Assert.True(App.Showing(form, "cmdLogin"));
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void Login_DomainForms()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            try
            {
                App.Login(form, "rd.vendor.example", @"VENDOR\alice", "Alice#2024");
                Assert.Equal("alice", App.Text(form, "txtUser"));
                Assert.Equal(2, App.Workspaces(form).Count);
                App.Click(form, "cmdLogOut");
                // The user@domain form logs in as well and leaves the private _domain field empty.
                App.Login(form, "rd.vendor.example", "alice@vendor.example", "Alice#2024");
                Assert.Equal("", App.Get<string>(form, "_domain"));
                Assert.Equal(2, App.Workspaces(form).Count);
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void Login_PartnerServerAddsExternalSourceItems()
        {
            App.Reset();
            // The external source is written to the settings before the form opens for the partner
            // server.
            App.Settings().SetValue("ExternalRDPSource", "https://rdp.partner.example/");
            var form = App.Open("rd.partner.example");
            try
            {
                App.Login(form, "rd.partner.example", "paula", "Paula#2024");
                Assert.Equal(new[] { "Partner Desktop", "Partner Lab" }, App.Workspaces(form));
                // The second item comes from the external source: its Tag is an RdpItem whose text
                // holds the lab's address.
                var external = App.Get<ListView>(form, "lvwWorkspace").Items[1];
                Assert.Equal("lab.ico", external.ImageKey);
                Assert.Contains("full address:s:lab.partner.example", ((MKRRDCModels.Models.RdpItem)external.Tag).RdpContent);
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void Launch_FetchesTheDesktopsRdpFile()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            try
            {
                App.Login(form, "rd.vendor.example", "alice", "Alice#2024");
                var list = App.Get<ListView>(form, "lvwWorkspace");
                list.Items[0].Selected = true;
                // Skype preparation first closes "lync": one that ignores it is waited for only a while.
                App.Get<CheckBox>(form, "chkPrepareForLfB").Checked = true;
                // Copying sleep under the name lync gives a process that GetProcessesByName finds
                // as "lync".
                string lync = Path.Combine(Path.GetTempPath(), "lync");
                File.Copy("/bin/sleep", lync, true);
                // Not started by Mono itself, which would know that process by the name it started.
                Process.Start("/bin/bash", "-c \"trap '' TERM; " + lync + " 30; true\"");
                // The shell ignores SIGTERM through trap, and an ignored signal stays ignored
                // across exec, so the lync child survives a polite close; the test waits up to
                // 5000 ms for it to appear.
                Assert.True(App.Pump(() => Process.GetProcessesByName("lync").Length > 0, 5000));
                var started = DateTime.Now;
                // The RD client shell is COM: under Mono its ProgID lookup throws after the fetch.
                Assert.ThrowsAny<Exception>(() => App.Call(form, "lvwWorkspace_DoubleClick", list, EventArgs.Empty));
                // The handler must return within 15 seconds even though lync never exits, so its
                // wait for that process is bounded.
                Assert.InRange((DateTime.Now - started).TotalSeconds, 0, 15);
                // Kill ends the copies despite the trap, so none outlives the test.
                foreach (var messenger in Process.GetProcessesByName("lync")) messenger.Kill();
                var resource = (RDCResource)list.Items[0].Tag;
                // The .rdp file is fetched again through the form's private _rdc feed, from the
                // first hosting server of the selected resource.
                string rdp = App.Get<RDCFeed>(form, "_rdc").GetRDPFile(resource.HostingServers[0].URL);
                Assert.Contains("full address:s:vendor-desktop.rd.vendor.example", rdp);
                Assert.Contains("workspace id:s:rd.vendor.example", rdp);
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void Logout_ByUserAndAfterKeptSignedInHours()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            try
            {
                App.Login(form, "rd.vendor.example", "alice", "Alice#2024");
                App.Click(form, "cmdLogOut");
                Assert.Empty(App.Workspaces(form));
                Assert.Equal("Not logged in", App.Text(form, "lblLoggedIntoHeader"));
                Assert.True(App.Showing(form, "cmdLogin"));

                // Keeping the session for 2 hours starts tmrLogout at login.
                App.Get<CheckBox>(form, "chkKeepSignedIn").Checked = true;
                App.Get<NumericUpDown>(form, "numHours").Value = 2;
                App.Login(form, "rd.vendor.example", "alice", "Alice#2024");
                Assert.True(App.Get<Timer>(form, "tmrLogout").Enabled);
                // tmrLogout ticks once a minute: 2 hours are 120 ticks.
                for (int minute = 1; minute < 120; minute++) App.Call(form, "tmrLogout_Tick", form, EventArgs.Empty);
                // Minutes 1 to 119 make 119 ticks and leave both desktops listed; the next call is
                // the 120th and logs out.
                Assert.Equal(2, App.Workspaces(form).Count);
                App.Call(form, "tmrLogout_Tick", form, EventArgs.Empty);
                Assert.Empty(App.Workspaces(form));
                // The automatic logout also stops the timer and resets the header, as a manual
                // logout does.
                Assert.False(App.Get<Timer>(form, "tmrLogout").Enabled);
                Assert.Equal("Not logged in", App.Text(form, "lblLoggedIntoHeader"));
            }
            finally { App.Close(form); }
        }
    }
}
