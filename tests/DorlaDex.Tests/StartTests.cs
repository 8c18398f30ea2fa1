using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorlaDex.Code;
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
                Assert.True(App.Get<Panel>(form, "pnlSettings").Visible);
                Assert.False(App.Get<Panel>(form, "pnlLogon").Visible);
                // The service's extra servers are known and kept in the registry.
                Assert.Contains(App.Get<System.Collections.Generic.List<Models.RDServer>>(form, "_servers"), s => s.HostName == "rd.partner.example");
                Assert.Contains("rd.partner.example#", (string)App.Settings().GetValue("RDAdditionalServers"));
                Assert.True(App.Get<NotifyIcon>(form, "SysTrayIcon").Visible);
            }
            finally { App.Close(form); }

            form = App.Open("rd.vendor.example");
            try
            {
                Assert.True(App.Get<Panel>(form, "pnlLogon").Visible);
                Assert.False(App.Get<Panel>(form, "pnlSettings").Visible);
                Assert.False(App.Get<ComboBox>(form, "cboServer").Visible);
                Assert.Equal("rd.vendor.example", App.Text(form, "cboServer"));
            }
            finally { App.Close(form); }
        }
    }
}
