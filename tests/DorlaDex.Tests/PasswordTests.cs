/*
 * Tests the three tabs of the password panel: change, reset by PIN and unlock by PIN, each on a
 * fresh form opened by OpenTab. App.Pin reads the code sent to a user for a purpose after a mark
 * from App.Now, so the mark is always taken before the request that sends it. Where a change or
 * unlock succeeds, the test goes back to logon and logs in to prove the account works. App.Type
 * replaces a box's text, so boxes can be refilled on the same form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorlaDex.Tests
{
    public class PasswordTests
    {
        /// <summary>
        /// Resets shared state, opens a form, clicks btnChangePwd and selects the named tab; the
        /// caller owns the form and closes it.
        /// </summary>
        private static FMain OpenTab(string tab)
        {
            App.Reset();
            var form = App.Open("rd.vendor.example");
            App.Click(form, "btnChangePwd");
            var tabs = App.Get<TabControl>(form, "tabPassword");
            tabs.SelectedTab = App.Get<TabPage>(form, tab);
            return form;
        }

        /// <summary>
        /// Fills all four boxes before each click, so one form can run several attempts in a row.
        /// </summary>
        private static void ChangePassword(FMain form, string user, string oldPwd, string newPwd, string confirm)
        {
            App.Type(form, "txtDomUser", user);
            App.Type(form, "txtOldPwd", oldPwd);
            App.Type(form, "txtNewPwd", newPwd);
            App.Type(form, "txtConfirmPwd", confirm);
            App.Click(form, "cmdChangePwd");
        }

        [Fact]
        public void ChangePassword_EachReplyShowsItsMessage()
        {
            var form = OpenTab("tabChangePwd");
            try
            {
                // An unknown user gives "Could not find user." whatever the passwords are.
                ChangePassword(form, "nobody", "x", "Abcdefg1", "Abcdefg1");
                Assert.StartsWith("Could not find user.", App.Text(form, "lblPwdResult"));
                // New and confirm differ, 2025 against 2026, so the verification message shows
                // even with the right old password.
                ChangePassword(form, "frank", "Frank#2024", "Frank#2025", "Frank#2026");
                Assert.EndsWith("did not match the verification.", App.Text(form, "lblPwdResult"));
                // A wrong old password gives the generic unknown-error text, not a message of its
                // own.
                ChangePassword(form, "frank", "wrong", "Frank#2025", "Frank#2025");
                Assert.EndsWith("An unknown error occured.", App.Text(form, "lblPwdResult"));
                // "short" fails the policy while the old password is right.
                ChangePassword(form, "frank", "Frank#2024", "short", "short");
                Assert.StartsWith("The password does not meet the password policy", App.Text(form, "lblPwdResult"));
                ChangePassword(form, "frank", "Frank#2024", "Frank#2025", "Frank#2025");
                Assert.Equal("Successfully changed your password!.", App.Text(form, "lblPwdResult"));
                // A successful change starts tmrStartOver.
                Assert.True(App.Get<Timer>(form, "tmrStartOver").Enabled);

                // btnLogon leads back to logon, where the new password is accepted.
                App.Click(form, "btnLogon");
                App.Login(form, "rd.vendor.example", "frank", "Frank#2025");
                Assert.Equal(2, App.Workspaces(form).Count);
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void ResetPassword_PinTemporaryPasswordThenNewPassword()
        {
            var form = OpenTab("tabResetPwd");
            try
            {
                long mark = App.Now();
                App.Type(form, "txtResetUser", "erin");
                App.Click(form, "cmdResetPwd");
                Assert.StartsWith("We have now sent a confirmation code", App.Text(form, "lblResetResult"));
                // While a PIN is awaited the cancel button reads "Cancel Reset"; once the
                // temporary password exists it reads "Start Over ", with a trailing space.
                Assert.Equal("Cancel Reset", App.Text(form, "cmdCancelReset"));
                App.Type(form, "txtResetPin", App.Pin(mark, "erin", "reset"));
                App.Click(form, "cmdResetComfirm");
                // The temporary password arrives after polling, so the test waits for the
                // new-password box to show.
                Assert.True(App.Pump(() => App.Showing(form, "txtNewPwd2")));
                Assert.Equal("Your temporary password is now created. Please create a new password.", App.Text(form, "lblResetResult"));
                Assert.Equal("Start Over ", App.Text(form, "cmdCancelReset"));

                App.Type(form, "txtNewPwd2", "Erin#2025x");
                App.Type(form, "txtConfirmPwd2", "Erin#2025y");
                App.Click(form, "cmdChangePwd2");
                // A mismatch keeps the new-password step open, so the corrected pair is entered on
                // the same form.
                Assert.EndsWith("did not match the verification.", App.Text(form, "lblResetResult"));
                App.Type(form, "txtNewPwd2", "Erin#2025x");
                App.Type(form, "txtConfirmPwd2", "Erin#2025x");
                App.Click(form, "cmdChangePwd2");
                Assert.Equal("Successfully changed your password!.", App.Text(form, "lblResetResult"));
                Assert.True(App.Showing(form, "txtResetUser"));
                // Unlike a change, a finished reset returns to the user box at once and leaves
                // tmrStartOver off.
                Assert.False(App.Get<Timer>(form, "tmrStartOver").Enabled);
                Assert.Contains(App.Logged(mark), j => (string)j["op"] == "setStatusAndResult" && (string)j["result"] == "SUCCESS");

                App.Click(form, "btnLogon");
                App.Login(form, "rd.vendor.example", "erin", "Erin#2025x");
                Assert.Equal(2, App.Workspaces(form).Count);
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void ResetPassword_RefusalsCancelAndStartOver()
        {
            var form = OpenTab("tabResetPwd");
            try
            {
                App.Click(form, "cmdResetPwd");
                // With an empty user box the request does nothing and the result stays empty.
                Assert.Equal("", App.Text(form, "lblResetResult"));
                App.Type(form, "txtResetUser", "nobody");
                App.Click(form, "cmdResetPwd");
                Assert.StartsWith("Could not find user.", App.Text(form, "lblResetResult"));
                App.Type(form, "txtResetUser", "carol");
                App.Click(form, "cmdResetPwd");
                Assert.StartsWith("We do not have a mobilephone registered", App.Text(form, "lblResetResult"));

                long mark = App.Now();
                App.Type(form, "txtResetUser", "alice");
                App.Click(form, "cmdResetPwd");
                App.Click(form, "cmdResetComfirm");
                // Confirming with no PIN typed leaves the button enabled and the cursor at
                // default.
                Assert.True(App.Get<Button>(form, "cmdResetComfirm").Enabled);
                Assert.Equal(Cursors.Default, form.Cursor);
                string pin = App.Pin(mark, "alice", "reset");
                // The wrong PIN is chosen to differ from the real one: "111111" if the real one is
                // "000000", else "000000".
                App.Type(form, "txtResetPin", pin == "000000" ? "111111" : "000000");
                App.Click(form, "cmdResetComfirm");
                Assert.StartsWith("The pin you entered does NOT match", App.Text(form, "lblResetResult"));
                App.Click(form, "cmdCancelReset");
                Assert.True(App.Showing(form, "txtResetUser"));
                Assert.False(App.Showing(form, "txtResetPin"));
                // Cancelling returns to the user box and logs the request as CANCELED.
                Assert.Contains(App.Logged(mark), j => (string)j["op"] == "setStatusAndResult" && (string)j["result"] == "CANCELED");

                // The client gives up polling for the temporary password after 500 polls.
                App.Type(form, "txtResetUser", "alice");
                App.Click(form, "cmdResetPwd");
                // With polls set to 499, one tick makes the 500th poll, which gives up with the
                // two-minute message and returns to the user box.
                App.Set(form, "_resetPolls", 499);
                App.Call(form, "tmrResetPwd_Tick", form, EventArgs.Empty);
                Assert.StartsWith("We have waited more than 2 minutes", App.Text(form, "lblResetResult"));
                Assert.True(App.Showing(form, "txtResetUser"));

                // A minute after a result, the panel starts over.
                App.Type(form, "txtResetUser", "alice");
                App.Click(form, "cmdResetPwd");
                // The success text is put straight into lblPwdResult; 60 ticks of tmrStartOver,
                // one a second, clear it, return to the user box and stop the timer.
                App.Get<Label>(form, "lblPwdResult").Text = "Successfully changed your password!.";
                for (int second = 0; second < 60; second++) App.Call(form, "tmrStartOver_Tick", form, EventArgs.Empty);
                Assert.Equal("", App.Text(form, "lblPwdResult"));
                Assert.True(App.Showing(form, "txtResetUser"));
                Assert.False(App.Get<Timer>(form, "tmrStartOver").Enabled);
            }
            finally { App.Close(form); }
        }

        [Fact]
        public void UnlockAccount_PinUnlocksAndRefusalsShowMessages()
        {
            var form = OpenTab("tabUnlock");
            try
            {
                App.Type(form, "txtUnlockUser", "nobody");
                App.Click(form, "cmdUnlock");
                // Unlock refuses unknown users and users without a mobile phone with the same
                // messages as reset.
                Assert.StartsWith("Could not find user.", App.Text(form, "lblUnlockResult"));
                App.Type(form, "txtUnlockUser", "carol");
                App.Click(form, "cmdUnlock");
                Assert.StartsWith("We do not have a mobilephone registered", App.Text(form, "lblUnlockResult"));

                long mark = App.Now();
                App.Type(form, "txtUnlockUser", "dave");
                App.Click(form, "cmdUnlock");
                Assert.True(App.Showing(form, "txtUnlockPin"));
                string pin = App.Pin(mark, "dave", "unlock");
                App.Type(form, "txtUnlockPin", pin == "000000" ? "111111" : "000000");
                // A wrong PIN is refused first; the right one, typed into the same box, then
                // unlocks.
                App.Click(form, "cmdConfirmUnlock");
                Assert.StartsWith("The pin you entered does NOT match", App.Text(form, "lblUnlockResult"));
                App.Type(form, "txtUnlockPin", pin);
                App.Click(form, "cmdConfirmUnlock");
                Assert.StartsWith("Your account is now unlocked.", App.Text(form, "lblUnlockResult"));
                // After unlocking, the tab is back at the user box.
                Assert.True(App.Showing(form, "txtUnlockUser"));

                App.Click(form, "btnLogon");
                App.Login(form, "rd.vendor.example", "dave", "Dave#2024x");
                Assert.Equal(2, App.Workspaces(form).Count);
            }
            finally { App.Close(form); }
        }
    }
}
