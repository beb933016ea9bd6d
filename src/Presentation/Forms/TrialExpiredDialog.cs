using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obledor.Backup.Presentation.Forms
{
    /// <summary>
    /// Tells that the trial period has ended.
    /// </summary>
    public class TrialExpiredDialog : BaseForm
    {
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button okButton;

        public TrialExpiredDialog()
        {
            InitializeComponent();

            this.Text = Global.ProductName;
            messageLabel.Text = string.Format(messageLabel.Text, Global.ProductName);
        }

        private void InitializeComponent()
        {
            this.messageLabel = new global::System.Windows.Forms.Label();
            this.okButton = new global::System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new global::System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new global::System.Drawing.Size(340, 70);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Your {0} trial period has ended.\n\nTo keep using {0}, please login to your account on the {0} website and make a payment.";
            // 
            // okButton
            // 
            this.okButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new global::System.Drawing.Point(277, 90);
            this.okButton.Name = "okButton";
            this.okButton.Size = new global::System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // TrialExpiredDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new global::System.Drawing.Size(364, 125);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrialExpiredDialog";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
