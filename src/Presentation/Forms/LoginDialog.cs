using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Obledor.Backup.Model;

namespace Obledor.Backup.Presentation.Forms
{
    /// <summary>
    /// Asks for the account and the proxy settings, and logs in before it closes with OK. An ended
    /// trial closes it with Cancel.
    /// </summary>
    public class LoginDialog : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox idTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.CheckBox rememberPasswordCheckBox;
        private System.Windows.Forms.CheckBox loginAutomaticallyCheckBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox useProxyCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox proxyHostTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown proxyPortUpDown;
        private System.Windows.Forms.CheckBox proxyRequiresAuthCheckBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox proxyUsernameTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox proxyPasswordTextBox;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label label4;

        private User myUser;

        public LoginDialog(User aUser)
        {
            InitializeComponent();

            headerPanel.Paint += new PaintEventHandler(PaintHeaderPanel);
            this.Text = Global.ProductName;

            myUser = aUser ?? new User();
            idTextBox.Text = myUser.ID;
            passwordTextBox.Text = myUser.Password;
            rememberPasswordCheckBox.Checked = myUser.RememberPassword;
            loginAutomaticallyCheckBox.Checked = myUser.LoginAutomatically;
            useProxyCheckBox.Checked = myUser.ProxySettings != null;
            if (myUser.ProxySettings != null)
            {
                proxyHostTextBox.Text = myUser.ProxySettings.Host;
                proxyPortUpDown.Value = myUser.ProxySettings.Port;
                proxyRequiresAuthCheckBox.Checked = myUser.ProxySettings.RequiresAuth;
                proxyUsernameTextBox.Text = myUser.ProxySettings.Username;
                proxyPasswordTextBox.Text = myUser.ProxySettings.Password;
            }
            EnableDisableControls();
        }

        public User User
        {
            get { return myUser; }
        }

        private void checkBoxes_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (!VerifyValid())
            {
                ShowMessage("You did not enter one or more of the required items." + "\n\n" + "Please make the corrections to continue.", MessageBoxIcon.Information);
                return;
            }

            myUser.ID = idTextBox.Text;
            myUser.Password = passwordTextBox.Text;
            myUser.RememberPassword = rememberPasswordCheckBox.Checked;
            myUser.LoginAutomatically = loginAutomaticallyCheckBox.Checked;
            myUser.ProxySettings = null;
            if (useProxyCheckBox.Checked)
            {
                myUser.ProxySettings = new ProxySettings();
                myUser.ProxySettings.Host = proxyHostTextBox.Text;
                myUser.ProxySettings.Port = (int)proxyPortUpDown.Value;
                myUser.ProxySettings.RequiresAuth = proxyRequiresAuthCheckBox.Checked;
                myUser.ProxySettings.Username = proxyUsernameTextBox.Text;
                myUser.ProxySettings.Password = proxyPasswordTextBox.Text;
            }

            int result;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Global.Engine.ApplyProxySettings(myUser.ProxySettings);
                Global.Engine.PingService();
                result = Global.UserService.ValidateUser(myUser.ID, myUser.Password);
            }
            catch (WebException ex)
            {
                Global.ShowServiceUnavailableMessageBox(ex.Message);
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (result >= 1 && result <= 5)
            {
                ShowMessage(GetRefusalMessage(result), MessageBoxIcon.Warning);
                return;
            }

            if (result != 0)
            {
                // trial version
                int daysLeft = result - 9900;
                if (daysLeft == 0)
                {
                    ShowTrialExpired();
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
                ShowMessage("There are " + daysLeft + " days remaining in your trial period.", MessageBoxIcon.Information);
                myUser.TrialDaysLeft = daysLeft;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected virtual void ShowMessage(string aMessage, MessageBoxIcon anIcon)
        {
            MessageBox.Show(aMessage, Global.ProductName, MessageBoxButtons.OK, anIcon);
        }

        protected virtual void ShowTrialExpired()
        {
            using (TrialExpiredDialog trialExpiredDialog = new TrialExpiredDialog())
            {
                trialExpiredDialog.ShowDialog();
            }
        }

        /// <summary>
        /// The messages of the main window's automatic login for the answers 1 to 5.
        /// </summary>
        private static string GetRefusalMessage(int aResult)
        {
            switch (aResult)
            {
                case 1:
                    return "Could not login. The username does not exist.";
                case 2:
                    return "Could not login. The password supplied was invalid.";
                case 3:
                    return "Could not login. The account has not been activated. Please check your email for an activation link.";
                case 4:
                    return "Could not login. The account has been cancelled.";
                default:
                    return "Could not login. The account is unpaid. Please login to your account on the IxroDor website to make the outstanding payment(s).";
            }
        }

        private void EnableDisableControls()
        {
            proxyHostTextBox.Enabled = useProxyCheckBox.Checked;
            proxyPortUpDown.Enabled = useProxyCheckBox.Checked;
            proxyRequiresAuthCheckBox.Enabled = useProxyCheckBox.Checked;
            proxyUsernameTextBox.Enabled = useProxyCheckBox.Checked && proxyRequiresAuthCheckBox.Checked;
            proxyPasswordTextBox.Enabled = useProxyCheckBox.Checked && proxyRequiresAuthCheckBox.Checked;
        }

        private bool VerifyValid()
        {
            bool valid = true;
            errorProvider.Clear();

            if (idTextBox.Text.Length == 0)
            {
                errorProvider.SetError(idTextBox, "Please enter your user ID");
                valid = false;
            }

            if (passwordTextBox.Text.Length == 0)
            {
                errorProvider.SetError(passwordTextBox, "Please enter your password");
                valid = false;
            }

            if (useProxyCheckBox.Checked && proxyHostTextBox.Text.Length == 0)
            {
                errorProvider.SetError(proxyHostTextBox, "Please enter the proxy server's host");
                valid = false;
            }

            return valid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.label1 = new global::System.Windows.Forms.Label();
            this.idTextBox = new global::System.Windows.Forms.TextBox();
            this.label2 = new global::System.Windows.Forms.Label();
            this.passwordTextBox = new global::System.Windows.Forms.TextBox();
            this.rememberPasswordCheckBox = new global::System.Windows.Forms.CheckBox();
            this.loginAutomaticallyCheckBox = new global::System.Windows.Forms.CheckBox();
            this.groupBox2 = new global::System.Windows.Forms.GroupBox();
            this.useProxyCheckBox = new global::System.Windows.Forms.CheckBox();
            this.label3 = new global::System.Windows.Forms.Label();
            this.proxyHostTextBox = new global::System.Windows.Forms.TextBox();
            this.label5 = new global::System.Windows.Forms.Label();
            this.proxyPortUpDown = new global::System.Windows.Forms.NumericUpDown();
            this.proxyRequiresAuthCheckBox = new global::System.Windows.Forms.CheckBox();
            this.label6 = new global::System.Windows.Forms.Label();
            this.proxyUsernameTextBox = new global::System.Windows.Forms.TextBox();
            this.label7 = new global::System.Windows.Forms.Label();
            this.proxyPasswordTextBox = new global::System.Windows.Forms.TextBox();
            this.errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
            this.cancelButton = new global::System.Windows.Forms.Button();
            this.okButton = new global::System.Windows.Forms.Button();
            this.headerPanel = new global::System.Windows.Forms.Panel();
            this.label4 = new global::System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.proxyPortUpDown)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.idTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.passwordTextBox);
            this.groupBox1.Controls.Add(this.rememberPasswordCheckBox);
            this.groupBox1.Controls.Add(this.loginAutomaticallyCheckBox);
            this.groupBox1.Location = new global::System.Drawing.Point(10, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(385, 125);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Account";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new global::System.Drawing.Point(20, 22);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "User ID";
            // 
            // idTextBox
            // 
            this.idTextBox.Location = new global::System.Drawing.Point(100, 19);
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.Size = new global::System.Drawing.Size(250, 20);
            this.idTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new global::System.Drawing.Point(20, 48);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Password";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new global::System.Drawing.Point(100, 45);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new global::System.Drawing.Size(250, 20);
            this.passwordTextBox.TabIndex = 3;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // rememberPasswordCheckBox
            // 
            this.rememberPasswordCheckBox.AutoSize = true;
            this.rememberPasswordCheckBox.Location = new global::System.Drawing.Point(100, 73);
            this.rememberPasswordCheckBox.Name = "rememberPasswordCheckBox";
            this.rememberPasswordCheckBox.TabIndex = 4;
            this.rememberPasswordCheckBox.Text = "Remember my password";
            // 
            // loginAutomaticallyCheckBox
            // 
            this.loginAutomaticallyCheckBox.AutoSize = true;
            this.loginAutomaticallyCheckBox.Location = new global::System.Drawing.Point(100, 96);
            this.loginAutomaticallyCheckBox.Name = "loginAutomaticallyCheckBox";
            this.loginAutomaticallyCheckBox.TabIndex = 5;
            this.loginAutomaticallyCheckBox.Text = "Log in automatically";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.useProxyCheckBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.proxyHostTextBox);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.proxyPortUpDown);
            this.groupBox2.Controls.Add(this.proxyRequiresAuthCheckBox);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.proxyUsernameTextBox);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.proxyPasswordTextBox);
            this.groupBox2.Location = new global::System.Drawing.Point(10, 201);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new global::System.Drawing.Size(385, 150);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Proxy server";
            // 
            // useProxyCheckBox
            // 
            this.useProxyCheckBox.AutoSize = true;
            this.useProxyCheckBox.Location = new global::System.Drawing.Point(20, 19);
            this.useProxyCheckBox.Name = "useProxyCheckBox";
            this.useProxyCheckBox.TabIndex = 0;
            this.useProxyCheckBox.Text = "Connect through a proxy server";
            this.useProxyCheckBox.CheckedChanged += new global::System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new global::System.Drawing.Point(20, 45);
            this.label3.Name = "label3";
            this.label3.TabIndex = 1;
            this.label3.Text = "Host";
            // 
            // proxyHostTextBox
            // 
            this.proxyHostTextBox.Location = new global::System.Drawing.Point(100, 42);
            this.proxyHostTextBox.Name = "proxyHostTextBox";
            this.proxyHostTextBox.Size = new global::System.Drawing.Size(160, 20);
            this.proxyHostTextBox.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new global::System.Drawing.Point(268, 45);
            this.label5.Name = "label5";
            this.label5.TabIndex = 3;
            this.label5.Text = "Port";
            // 
            // proxyPortUpDown
            // 
            this.proxyPortUpDown.Location = new global::System.Drawing.Point(298, 42);
            this.proxyPortUpDown.Maximum = new decimal(65535);
            this.proxyPortUpDown.Minimum = new decimal(1);
            this.proxyPortUpDown.Name = "proxyPortUpDown";
            this.proxyPortUpDown.Size = new global::System.Drawing.Size(62, 20);
            this.proxyPortUpDown.TabIndex = 4;
            this.proxyPortUpDown.Value = new decimal(80);
            // 
            // proxyRequiresAuthCheckBox
            // 
            this.proxyRequiresAuthCheckBox.AutoSize = true;
            this.proxyRequiresAuthCheckBox.Location = new global::System.Drawing.Point(100, 68);
            this.proxyRequiresAuthCheckBox.Name = "proxyRequiresAuthCheckBox";
            this.proxyRequiresAuthCheckBox.TabIndex = 5;
            this.proxyRequiresAuthCheckBox.Text = "The proxy server requires authentication";
            this.proxyRequiresAuthCheckBox.CheckedChanged += new global::System.EventHandler(this.checkBoxes_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new global::System.Drawing.Point(20, 96);
            this.label6.Name = "label6";
            this.label6.TabIndex = 6;
            this.label6.Text = "User name";
            // 
            // proxyUsernameTextBox
            // 
            this.proxyUsernameTextBox.Location = new global::System.Drawing.Point(100, 93);
            this.proxyUsernameTextBox.Name = "proxyUsernameTextBox";
            this.proxyUsernameTextBox.Size = new global::System.Drawing.Size(160, 20);
            this.proxyUsernameTextBox.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new global::System.Drawing.Point(20, 122);
            this.label7.Name = "label7";
            this.label7.TabIndex = 8;
            this.label7.Text = "Password";
            // 
            // proxyPasswordTextBox
            // 
            this.proxyPasswordTextBox.Location = new global::System.Drawing.Point(100, 119);
            this.proxyPasswordTextBox.Name = "proxyPasswordTextBox";
            this.proxyPasswordTextBox.Size = new global::System.Drawing.Size(160, 20);
            this.proxyPasswordTextBox.TabIndex = 9;
            this.proxyPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = global::System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new global::System.Drawing.Point(320, 360);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new global::System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new global::System.Drawing.Point(239, 360);
            this.okButton.Name = "okButton";
            this.okButton.Size = new global::System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "Log In";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new global::System.EventHandler(this.okButton_Click);
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = global::System.Drawing.Color.FromArgb(87, 114, 137);
            this.headerPanel.Controls.Add(this.label4);
            this.headerPanel.ForeColor = global::System.Drawing.Color.White;
            this.headerPanel.Location = new global::System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new global::System.Drawing.Size(405, 59);
            this.headerPanel.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = global::System.Drawing.Color.Transparent;
            this.label4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.label4.Location = new global::System.Drawing.Point(12, 14);
            this.label4.Name = "label4";
            this.label4.Text = "Log In";
            // 
            // LoginDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new global::System.Drawing.Size(405, 392);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDialog";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.proxyPortUpDown)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
