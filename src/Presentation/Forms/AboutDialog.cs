using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obledor.Backup.Presentation.Forms
{
    /// <summary>
    /// Shows the product name and version.
    /// </summary>
    public class AboutDialog : BaseForm
    {
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Button okButton;

        public AboutDialog()
        {
            InitializeComponent();

            this.Text = "About " + Global.ProductName;
            productLabel.Text = Global.ProductName;
            versionLabel.Text = string.Format(versionLabel.Text, Global.ProductVersion);
        }

        private void InitializeComponent()
        {
            this.productLabel = new global::System.Windows.Forms.Label();
            this.versionLabel = new global::System.Windows.Forms.Label();
            this.okButton = new global::System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.AutoSize = true;
            this.productLabel.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.productLabel.Location = new global::System.Drawing.Point(12, 12);
            this.productLabel.Name = "productLabel";
            this.productLabel.TabIndex = 0;
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new global::System.Drawing.Point(14, 52);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "Version {0}";
            // 
            // okButton
            // 
            this.okButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new global::System.Drawing.Point(197, 80);
            this.okButton.Name = "okButton";
            this.okButton.Size = new global::System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new global::System.Drawing.Size(284, 115);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
