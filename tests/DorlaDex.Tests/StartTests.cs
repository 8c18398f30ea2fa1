/*
 * These tests check how the main form starts and runs: the title, which panel opens, the merged
 * server list, the tray icon, a notice shown once, hide-on-close, the background ping threads and
 * the about box. Message boxes and the about form are modal, so a WinForms timer is started before
 * the call that shows them. The timer ticks on the same UI thread while the modal loop runs,
 * records what the dialog showed and closes it so the call returns. Private fields are read by
 * name through App.Get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DorlaDex.Models;
using Xunit;

namespace DorlaDex.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsTitleExtraServersAndSettingsOrLogon()
        {
            App.Reset();
            var form = App.Open();
            try
            {
                Assert.EndsWith(" - " + typeof(FMain).Assembly.GetName().Version, form.Text);
                // Opened without a server, the form shows the settings panel rather than the logon
                // panel.
                Assert.True(App.Showing(form, "pnlSettings"));
                Assert.False(App.Showing(form, "pnlLogon"));
                // The service's extra servers are known and kept in the registry.
                Assert.Contains(App.Get<List<RDServer>>(form, "_servers"), s => s.HostName == "rd.partner.example");
                Assert.Contains("rd.partner.example#", (string)App.Settings().GetValue("RDAdditionalServers"));
                Assert.True(App.Get<NotifyIcon>(form, "SysTrayIcon").Visible);
            }
            finally { App.Close(form); }

            form = App.Open("rd.vendor.example");
            try
            {
                Assert.True(App.Showing(form, "pnlLogon"));
                Assert.False(App.Showing(form, "pnlSettings"));
                // With one server configured, the chooser stays hidden but still holds that server
                // as its text.
                Assert.False(App.Showing(form, "cboServer"));
                Assert.Equal("rd.vendor.example", App.Text(form, "cboServer"));
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void SleepNotice_ShowsOnlyAtFirstStart()
        {
            App.Reset();
            var notices = new List<string>();
            var closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                // Dialogs are found by runtime type name, and the caption of each one is recorded
                // before it is closed.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    notices.Add(open.Text);
                    open.Close();
                }
            };
            closer.Start();
            try
            {
                // Both opens pass firstStart: true, yet the count must stay at one. So whether the
                // notice has already been shown must be remembered between starts and not taken
                // from the parameter alone.
                App.Close(App.Open("rd.vendor.example", firstStart: true));
                Assert.Single(notices);
                Assert.Equal("Northwind Remote Desktop Client", notices[0]);
                App.Close(App.Open("rd.vendor.example", firstStart: true));
                Assert.Single(notices);
            }
            finally { closer.Dispose(); }
        }

        [Fact]
        public void Tray_CloseHidesAndOpenRestores_ExitStopsPings()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            try
            {
                // Closing must only hide the window to the tray with a balloon. The form is not
                // disposed, and the ping thread keeps running.
                form.Close();
                Assert.False(form.IsDisposed);
                Assert.True(App.Get<bool>(form, "_hidden"));
                Assert.Equal("Northwind RDC is still running...", App.Get<NotifyIcon>(form, "SysTrayIcon").BalloonTipText);
                // Opening from the tray menu must clear the hidden flag and put the window back in
                // Normal state.
                App.Call(form, "mnuOpen_Click", form, EventArgs.Empty);
                Assert.False(App.Get<bool>(form, "_hidden"));
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.True(App.Get<Thread>(form, "_remotePingThread").IsAlive);
            }
            // Exit's Application.Exit closes the window as App.Close does; called here it would end
            // the test host's message loop for the tests that follow.
            finally { App.Close(form); }
            // Join returns false if a thread is still running after 15 seconds, which fails the
            // test, so both ping loops must stop after close.
            Assert.True(App.Get<Thread>(form, "_remotePingThread").Join(15000));
            Assert.True(App.Get<Thread>(form, "_gatewayPingThread").Join(15000));
        }

        [Fact]
        public void About_ShowsVersion()
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            string shown = null;
            var closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                // Ticks before the about form opens do nothing. After that, the text of all its
                // top-level controls is joined so the version is found whichever control shows it.
                var about = Application.OpenForms.OfType<Code.FAbout>().FirstOrDefault();
                if (about == null) return;
                shown = string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text));
                about.Close();
            };
            closer.Start();
            try
            {
                App.Call(form, "mnuAbout_Click", form, EventArgs.Empty);
                Assert.Contains("Version " + typeof(FMain).Assembly.GetName().Version, shown);
            }
            finally { closer.Dispose(); App.Close(form); }
        }
    }
}
