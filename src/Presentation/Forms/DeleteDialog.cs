using System;
using System.Drawing;
using System.Windows.Forms;
using Obledor.Backup.Model;

namespace Obledor.Backup.Presentation.Forms
{
    /// <summary>
    /// Asks to confirm deleting a backup set and its backed up data.
    /// </summary>
    public class DeleteDialog : BaseForm
    {
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;

        private BackupSet myBackupSet;

        public DeleteDialog()
        {
            InitializeComponent();

            headerPanel.Paint += new PaintEventHandler(PaintHeaderPanel);
            this.Text = Global.ProductName;
        }

        public BackupSet BackupSet
        {
            get { return myBackupSet; }
            set { myBackupSet = value; }
        }

        private void DeleteDialog_Load(object sender, EventArgs e)
        {
            messageLabel.Text = string.Format(messageLabel.Text, myBackupSet.Name);
        }

        private void InitializeComponent()
        {
            this.messageLabel = new global::System.Windows.Forms.Label();
            this.cancelButton = new global::System.Windows.Forms.Button();
            this.okButton = new global::System.Windows.Forms.Button();
            this.headerPanel = new global::System.Windows.Forms.Panel();
            this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
            this.label4 = new global::System.Windows.Forms.Label();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new global::System.Drawing.Point(12, 72);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new global::System.Drawing.Size(381, 60);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.Text = "Are you sure you want to delete the backup set [{0}]?\n\nAll of its backed up data will be deleted as well.";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new global::System.Drawing.Point(318, 140);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new global::System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new global::System.Drawing.Point(237, 140);
            this.okButton.Name = "okButton";
            this.okButton.Size = new global::System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Delete";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = global::System.Drawing.Color.FromArgb(87, 114, 137);
            this.headerPanel.Controls.Add(this.pictureBox1);
            this.headerPanel.Controls.Add(this.label4);
            this.headerPanel.ForeColor = global::System.Drawing.Color.White;
            this.headerPanel.Location = new global::System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new global::System.Drawing.Size(405, 59);
            this.headerPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = global::System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Obledor.Backup.Properties.Resources.delete_48;
            this.pictureBox1.Location = new global::System.Drawing.Point(7, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new global::System.Drawing.Size(54, 51);
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = global::System.Drawing.Color.Transparent;
            this.label4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.label4.Location = new global::System.Drawing.Point(58, 14);
            this.label4.Name = "label4";
            this.label4.Text = "Delete Backup Set";
            // 
            // DeleteDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new global::System.Drawing.Size(405, 175);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteDialog";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new global::System.EventHandler(this.DeleteDialog_Load);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
