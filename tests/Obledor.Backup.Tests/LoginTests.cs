using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Obledor.Backup.Domain;
using Obledor.Backup.Model;
using Obledor.Backup.Presentation.Forms;
using Xunit;

namespace Obledor.Backup.Tests
{
    public class LoginTests : TestBase
    {
        /// <summary>
        /// The login dialog with its messages and the trial dialog recorded instead of shown.
        /// </summary>
        private class RecordingLoginDialog : LoginDialog
        {
            public readonly List<string> Messages = new List<string>();

            public RecordingLoginDialog(User aUser) : base(aUser) { }

            protected override void ShowMessage(string aMessage, MessageBoxIcon anIcon)
            {
                Messages.Add(aMessage);
            }

            protected override void ShowTrialExpired()
            {
                Messages.Add("trial expired");
            }
        }

        [Theory]
        [InlineData("tester", "pw", 0, DialogResult.OK, null)]
        [InlineData("nobody", "pw", 0, DialogResult.None, "Could not login. The username does not exist.")]
        [InlineData("tester", "wrong", 0, DialogResult.None, "Could not login. The password supplied was invalid.")]
        [InlineData("tester", "pw", 5, DialogResult.None, "Could not login. The account is unpaid. Please login to your account on the IxroDor website to make the outstanding payment(s).")]
        [InlineData("tester", "pw", 9905, DialogResult.OK, "There are 5 days remaining in your trial period.")]
        [InlineData("tester", "pw", 9900, DialogResult.Cancel, "trial expired")]
        [InlineData("tester", "", 0, DialogResult.None, "You did not enter one or more of the required items.\n\nPlease make the corrections to continue.")]
        [InlineData("tester", "pw", 0, DialogResult.None, "You did not enter one or more of the required items.\n\nPlease make the corrections to continue.", "")]
        public void LoginDialogActsOnTheAccountServiceAnswer(string anID, string aPassword, int anAnswer, DialogResult anExpectedResult, string anExpectedMessage, string aProxyHost = null)
        {
            UserService.KnownAccountAnswer = anAnswer;
            User user = new User();
            user.ID = anID;
            user.Password = aPassword;
            if (aProxyHost != null)
            {
                user.ProxySettings = new ProxySettings();
                user.ProxySettings.Host = aProxyHost;
            }

            using (RecordingLoginDialog dialog = new RecordingLoginDialog(user))
            {
                Call(dialog, "okButton_Click", dialog, EventArgs.Empty);

                Assert.Equal(anExpectedResult, dialog.DialogResult);
                Assert.Equal(anExpectedMessage == null ? new string[0] : new[] { anExpectedMessage }, dialog.Messages);
                Assert.Equal(anAnswer == 9905 ? 5 : 0, dialog.User.TrialDaysLeft);
            }
        }

        [Fact]
        public void ApplyProxySettingsSetsTheDefaultProxyWithAndWithoutADomain()
        {
            ProxySettings proxySettings = new ProxySettings();
            proxySettings.Host = "proxy.test";
            proxySettings.Port = 8080;
            proxySettings.RequiresAuth = true;
            proxySettings.Username = @"OFFICE\jane";
            proxySettings.Password = "secret";

            Global.Engine.ApplyProxySettings(proxySettings);
            NetworkCredential credential = (NetworkCredential)WebRequest.DefaultWebProxy.Credentials;
            Assert.Equal(new Uri("http://proxy.test:8080/"), ((WebProxy)WebRequest.DefaultWebProxy).Address);
            Assert.Equal("OFFICE", credential.Domain);
            Assert.Equal("jane", credential.UserName);
            Assert.Equal("secret", credential.Password);

            proxySettings.Username = "jane";
            Global.Engine.ApplyProxySettings(proxySettings);
            credential = (NetworkCredential)WebRequest.DefaultWebProxy.Credentials;
            Assert.Equal("", credential.Domain);
            Assert.Equal("jane", credential.UserName);

            Global.Engine.ApplyProxySettings(null);
            Assert.NotEqual(new Uri("http://proxy.test:8080/"), ((WebProxy)WebRequest.DefaultWebProxy).Address);
            Assert.Same(CredentialCache.DefaultCredentials, WebRequest.DefaultWebProxy.Credentials);
        }
    }
}
