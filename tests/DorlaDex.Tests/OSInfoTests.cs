/*
 * Checks the OS-information panel, the OS-info log sent at start and again after an interval, the
 * gateway and remote ping workers, the RingBuffer and the server status pictures. Each test opens
 * a fresh form after App.Reset and reads labels by name. Private workers, fields and timer
 * handlers are reached through App.Get, App.Set and App.Call, so timed work runs at once. Registry
 * keys a test creates are removed in its finally block, so later tests see the machine as before.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DorlaDex.Code.Threads;
using Microsoft.Win32;
using Xunit;

namespace DorlaDex.Tests
{
    public class OSInfoTests
    {
        [Fact]
        public void OSInfo_ShowsSystemAndNetworkFigures()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            try
            {
                App.Click(form, "btnOSInfo");
                Assert.True(App.Showing(form, "pnlOSInfo"));
                // The expected bitness comes from Environment.Is64BitOperatingSystem, so the check
                // holds on either kind of machine.
                Assert.Contains(Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit", App.Text(form, "lblOSName"));
                Assert.Equal("Unknown", App.Text(form, "lblRDCVersion"));
                Assert.Contains(" x ", App.Text(form, "lblScreenRes"));
                Assert.Equal(Environment.MachineName, App.Text(form, "lblHostName"));
                Assert.Equal("Ethernet", App.Text(form, "lblNetworkType"));
                // The stand-in answers icanhazip.com with the caller's address; it is also the gateway.
                Assert.Equal(App.Text(form, "lblExternalIp").Trim(), App.Text(form, "lblLocalIp"));
                Assert.Equal(Dns.GetHostAddresses("icanhazip.com")[0].ToString(), App.Text(form, "lblGateway"));
                // Uptimes show as days.hh:mm:ss, for example "3.04:05:06"; the client has run for
                // under a minute, so its label starts "0.00:00:".
                Assert.Matches(@"^\d+\.\d\d:\d\d:\d\d$", App.Text(form, "lblSystemUpTime"));
                Assert.Matches(@"^0\.00:00:\d\d$", App.Text(form, "lblClientUpTime"));
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void RefreshOSInfo_OfficeAndPluginMessages()
        {
            App.Reset();
            const string outlook = @"SOFTWARE\Microsoft\Office\16.0\Outlook";
            const string plugin = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\LyncVdiTest";
            var form = App.Open("rd.vendor.example");
            try
            {
                // A 32-bit Office is reported first: its advice fills lblMessage although the
                // plugin is also absent on this click.
                Registry.LocalMachine.CreateSubKey(outlook).SetValue("Bitness", "x86");
                App.Click(form, "btnOSInfo");
                Assert.Equal("Office 16.0 32-bit", App.Text(form, "lblOfficeVersion"));
                Assert.Equal("Please uninstall Office and optional install Office 64-bit.", App.Text(form, "lblMessage"));

                // With 64-bit Office the plugin check decides the message, and only the 64-bit
                // plugin download link is shown.
                Registry.LocalMachine.CreateSubKey(outlook).SetValue("Bitness", "x64");
                App.Click(form, "btnOSInfo");
                Assert.Equal("Not present", App.Text(form, "lblLyncVdiPlugin"));
                Assert.StartsWith("The Vdi Plugin is not installed!", App.Text(form, "lblMessage"));
                Assert.True(App.Showing(form, "llbPluginDL64"));
                Assert.False(App.Showing(form, "llbPluginDL32"));

                // An uninstall entry with this DisplayName is enough for the plugin to count as
                // installed, after which the settings offer chkPrepareForLfB.
                Registry.LocalMachine.CreateSubKey(plugin).SetValue("DisplayName", "Microsoft Lync VDI 2013 plugin");
                App.Click(form, "btnOSInfo");
                Assert.Equal("Installed", App.Text(form, "lblLyncVdiPlugin"));
                Assert.Equal("Your system is ready for Skype for Business in Remote Desktop!", App.Text(form, "lblMessage"));
                App.Click(form, "btnSettings");
                Assert.True(App.Showing(form, "chkPrepareForLfB"));
            }
            finally
            {
                // CreateSubKey made the whole 16.0 key, so that key is removed and not just
                // Outlook; a key that is missing does not throw.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Office\16.0", false);
                Registry.LocalMachine.DeleteSubKeyTree(plugin, false);
                App.Close(form);
            }
        }

        [Fact]
        public void OSInfo_LoggedAtStartAndAgainAfterTheInterval()
        {
            App.Reset();
            // The start-up entry is sent as the form opens, so the mark must come before App.Open.
            long mark = App.Now();
            var form = App.Open("rd.vendor.example");
            try
            {
                Assert.True(App.Pump(() => App.Logged(mark).Any(j => (string)j["op"] == "logOSInfo")));
                var logged = App.Logged(mark).Single(j => (string)j["op"] == "logOSInfo");
                Assert.Equal(App.Text(form, "lblOSName"), (string)logged["os"]);
                // Line breaks in the screen list are logged as "¤": "1920 x 1080" and "1280 x
                // 1024" on two lines become "1920 x 1080¤1280 x 1024".
                Assert.Equal(App.Text(form, "lblScreenRes").Replace(Environment.NewLine, "¤"), (string)logged["screenInfo"]);
                Assert.Equal(App.Text(form, "lblGateway"), (string)logged["gatewayIP"]);
                Assert.True((long)logged["systemUpTime"] > 0);

                // A tick right after start must not log again; the one-second wait gives a late
                // entry time to show before Single checks.
                App.Call(form, "tmrLogOSInfo_Tick", form, EventArgs.Empty);
                App.Pump(() => false, 1000);
                Assert.Single(App.Logged(mark), j => (string)j["op"] == "logOSInfo");
                // Moving _LogOSInfoTime an hour back makes the next tick find the interval passed,
                // so a second entry follows.
                App.Set(form, "_LogOSInfoTime", DateTime.Now.AddMinutes(-60));
                App.Call(form, "tmrLogOSInfo_Tick", form, EventArgs.Empty);
                Assert.True(App.Pump(() => App.Logged(mark).Count(j => (string)j["op"] == "logOSInfo") == 2));
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void Ping_GatewayFiguresShownAndLogged()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            try
            {
                Assert.True(App.Pump(() => App.Text(form, "lblGwLoss") != "-" && App.Text(form, "lblRemoteLoss") != "-"));
                Assert.Equal("0.0", App.Text(form, "lblGwLoss"));
                // The minimum shows "<1.0" below one millisecond and otherwise whole milliseconds
                // with ".0"; the maximum keeps one decimal.
                Assert.Matches(@"^(<1\.0|\d+\.0)$", App.Text(form, "lblGwMin"));
                Assert.Matches(@"^\d+\.\d$", App.Text(form, "lblGwMax"));

                // The workers report every 5 minutes; the report itself is run here at once.
                long mark = App.Now();
                object worker = App.Get<object>(form, "_pingGateWay");
                App.Call(worker, "sendLog");
                Assert.True(App.Pump(() => App.Logged(mark).Any(j => (string)j["op"] == "logPingStats")));
                var logged = App.Logged(mark).Single(j => (string)j["op"] == "logPingStats");
                // The gateway worker reports with remoteType "1" and the gateway address as host,
                // and it logs loss as a number, not as text.
                Assert.Equal("1", (string)logged["remoteType"]);
                Assert.Equal(App.Text(form, "lblGateway"), (string)logged["remoteHost"]);
                Assert.Equal(0m, (decimal)logged["loss"]);
                Assert.Equal("vendor", (string)logged["Domain"]);
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void Ping_AFailedPingNeitherStopsTheWorkerNorCountsInTheAverage()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            try
            {
                Label min = new Label(), avg = new Label(), max = new Label(), loss = new Label();
                // PingWorker is found by name in the application's assembly and built through its
                // public constructor, so the test owns a worker that writes to its own labels.
                Type type = typeof(FMain).Assembly.GetType("DorlaDex.Code.Threads.PingWorker");
                // Nothing answers this documentation address: the ping times out after 10 s.
                object worker = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public, null,
                    new object[] { IPAddress.Parse("192.0.2.1"), 0, form, min, avg, max, loss, new Label(), "3" }, null);
                // The first ping goes to an address that never answers: the worker keeps running,
                // and 1 lost of 1 sent gives loss "100.0".
                App.Call(worker, "sendPing");
                Assert.False(App.Get<bool>(worker, "_shouldStop"));
                Assert.Equal("100.0", loss.Text);

                // Pointing the same worker at the gateway, which answers, makes 1 lost of 2 sent,
                // so loss reads "50.0".
                App.Set(worker, "_hostIP", IPAddress.Parse(App.Text(form, "lblGateway")));
                App.Call(worker, "sendPing");
                Assert.Equal("50.0", loss.Text);
                // The average equals the one answered ping, so the failed ping adds no time to it;
                // a minimum shown as "<1.0" goes with an average of "0.0".
                Assert.Equal(min.Text == "<1.0" ? "0.0" : min.Text, avg.Text);
                long mark = App.Now();
                App.Call(worker, "sendLog");
                // remoteType "3", given to the constructor, picks this worker's report out of the
                // reports from the form's own workers.
                Assert.True(App.Pump(() => App.Logged(mark).Any(j => (string)j["remoteType"] == "3")));
                var logged = App.Logged(mark).Single(j => (string)j["remoteType"] == "3");
                Assert.Equal((decimal)logged["min"], (decimal)logged["avg"]);
                Assert.Equal(50m, (decimal)logged["loss"]);
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void RingBuffer_KeepsOnlyTheNewestOnceFull()
        {
            // With room for 3, adding 1 to 5 drops 1 and 2: index 0 is the oldest value kept, 3,
            // IndexOf(5) is 2 and IndexOf(1) is -1.
            var buffer = new RingBuffer<int>(3);
            foreach (int i in Enumerable.Range(1, 5)) buffer.Add(i);
            Assert.Equal(3, buffer.Count);
            Assert.Equal(new[] { 3, 4, 5 }, buffer.ToArray());
            Assert.Equal(3, buffer[0]);
            Assert.Equal(2, buffer.IndexOf(5));
            Assert.Equal(-1, buffer.IndexOf(1));
        }

        [Fact]
        public void ServerStatus_OnlineWhereRDWebAnswersOfflineElsewhere()
        {
            Color online = Color.LimeGreen, offline = Color.Red;
            // Reads pixel (8, 8) of a status picture as ARGB, so the drawn colour tells the state.
            Func<FMain, string, int> shown = (f, pic) => ((Bitmap)App.Get<PictureBox>(f, pic).Image).GetPixel(8, 8).ToArgb();
            App.Reset();
            var form = App.Open("rd.customer1.example");
            try
            {
                // Waits for bgwServerStatus to finish, then 300 ms more before the pictures are
                // read.
                Assert.True(App.Pump(() => !App.Get<System.ComponentModel.BackgroundWorker>(form, "bgwServerStatus").IsBusy));
                App.Pump(() => false, 300);
                Assert.Equal(online.ToArgb(), shown(form, "picWebService"));
                // For rd.customer1.example the web service shows online and RD Web shows offline.
                Assert.Equal(offline.ToArgb(), shown(form, "picRDWeb"));
            }
            finally { App.Close(form); }

            App.Reset();
            form = App.Open("rd.vendor.example");
            try
            {
                Assert.True(App.Pump(() => !App.Get<System.ComponentModel.BackgroundWorker>(form, "bgwServerStatus").IsBusy));
                App.Pump(() => false, 300);
                Assert.Equal(online.ToArgb(), shown(form, "picRDWeb"));
            }
            finally { App.Close(form); }
        }
    }
}
