using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorlaDex.Tests
{
    /// <summary>
    /// Drives FMain as the program does: Show runs its Load, controls are used through their own
    /// handlers, and the stand-in's log shows what reached the services.
    /// </summary>
    internal static class App
    {
        public const string SETTINGS = @"Software\Doorway\RdS";
        private const string STANDIN_LOG = "/tmp/dorladex/standin.log";
        private static Exception _uiError;

        static App()
        {
            // An exception in a window message would otherwise end the whole test run.
            Application.ThreadException += (s, e) => _uiError = e.Exception;
            // As Program.Main does: Mono's WCF client configuration is read once before two threads can.
            new RDClientService.RDClientServiceSoapClient().Close();
        }

        /// <summary>
        /// A first start with the given saved servers; the one-time sleep notice counts as shown
        /// unless firstStart is set.
        /// </summary>
        public static FMain Open(string servers = null, bool firstStart = false)
        {
            if (!firstStart) Settings().SetValue("AskedAboutPowerSettings", 1);
            if (servers != null) Settings().SetValue("RDServers", servers);
            var form = new FMain();
            _uiError = null;
            form.Show();
            Pump(() => false, 200);
            if (_uiError != null) throw new Exception("FMain failed to open", _uiError);
            return form;
        }

        public static void Reset()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Doorway", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\CredentialStore", false);
        }

        public static RegistryKey Settings() => Registry.CurrentUser.CreateSubKey(SETTINGS);

        /// <summary>
        /// Ends the program as the tray's Exit does, then frees the window.
        /// </summary>
        public static void Close(FMain form)
        {
            Call(form, "FMain_FormClosing", form, new FormClosingEventArgs(CloseReason.ApplicationExitCall, false));
            form.Dispose();
        }

        public static T Get<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        public static void Set(object target, string name, object value) =>
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Runs the button's Click as a user's click does, also on a tab page not in front.
        /// </summary>
        public static void Click(FMain form, string button) =>
            Call(Get<Button>(form, button), "OnClick", EventArgs.Empty);

        public static string Text(FMain form, string control) => Get<Control>(form, control).Text;

        public static void Type(FMain form, string control, string text) => Get<Control>(form, control).Text = text;

        /// <summary>
        /// Runs the form's messages until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> until, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until()) return true;
                Thread.Sleep(20);
            }
            return until();
        }

        public static void Login(FMain form, string server, string user, string password)
        {
            var combo = Get<ComboBox>(form, "cboServer");
            combo.SelectedIndex = combo.FindStringExact(server);
            Type(form, "txtUser", user);
            Type(form, "txtPassword", password);
            Click(form, "cmdLogin");
        }

        public static List<string> Workspaces(FMain form) =>
            Get<ListView>(form, "lvwWorkspace").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();

        /// <summary>
        /// The stand-in's log entries written since mark, one JSON object each.
        /// </summary>
        public static List<JObject> Logged(long mark) =>
            File.ReadAllLines(STANDIN_LOG).Select(JObject.Parse).Where(j => (double)j["time"] >= mark).ToList();

        /// <summary>
        /// The PIN the stand-in "sent by SMS" to the user since mark.
        /// </summary>
        public static string Pin(long mark, string user, string kind) =>
            (string)Logged(mark).Last(j => (string)j["user"] == user && (string)j["kind"] == kind)["pin"];

        /// <summary>
        /// Visible, and drawn: Mono leaves a window made before its parent's outside the parent.
        /// </summary>
        public static bool Showing(FMain form, string control)
        {
            const BindingFlags ANY = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var c = Get<Control>(form, control);
            Type hwnd = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
            object parent = hwnd.GetProperty("Parent", ANY).GetValue(hwnd.GetMethod("ObjectFromHandle", ANY).Invoke(null, new object[] { c.Handle }));
            return c.Visible && parent != null && (IntPtr)hwnd.GetProperty("Handle", ANY).GetValue(parent) == c.Parent.Handle;
        }

        public static long Now() => (long)Math.Floor((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds);
    }
}
