using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obledor.Backup.Model;
using Obledor.Backup.Presentation.Controls;

namespace Obledor.Backup.Presentation.Forms
{
    /// <summary>
    /// Picks a snapshot of a backup set, the files of it to restore and where they go. Error tells
    /// why the dialog closed on its own ("" when all is well).
    /// </summary>
    public class RestoreDialog : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker getSnapshotsBackgroundWorker;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox snapshotDropDown;
        private System.Windows.Forms.GroupBox groupBox2;
        private Obledor.Backup.Presentation.Controls.SelectRestoreFilesControl selectRestoreFilesControl;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton originalLocationRadioButton;
        private System.Windows.Forms.RadioButton customLocationRadioButton;
        private System.Windows.Forms.TextBox customLocationTextBox;
        private System.Windows.Forms.Button selectFolderButton;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;

        private BackupSet myBackupSet;
        private List<Snapshot> mySnapshots;
        private RestoreOptions myRestoreOptions;
        private ProgressPopup myProgressPopup;
        private string myError = "";

        public RestoreDialog()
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

        public string Error
        {
            get { return myError; }
        }

        public RestoreOptions RestoreOptions
        {
            get { return myRestoreOptions; }
        }

        private void RestoreDialog_Shown(object sender, EventArgs e)
        {
            myProgressPopup = new ProgressPopup("Loading backups...", this);
            myProgressPopup.Show();
            getSnapshotsBackgroundWorker.RunWorkerAsync();
        }

        private void getSnapshotsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Snapshot> snapshots = Global.Engine.GetSnapshots(myBackupSet, true);
            // newest first
            snapshots.Sort();
            e.Result = snapshots;
        }

        private void getSnapshotsBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null) throw e.Error;

            myProgressPopup.Close();
            mySnapshots = (List<Snapshot>)e.Result;

            if (mySnapshots.Count == 0)
            {
                myError = string.Format("There are no backups of [{0}] to restore.", myBackupSet.Name);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            snapshotDropDown.Items.AddRange(mySnapshots.ToArray());
            snapshotDropDown.SelectedIndex = 0;
        }

        private void snapshotDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectRestoreFilesControl.FileList = mySnapshots[snapshotDropDown.SelectedIndex].FileList;
        }

        private void radioButtons_CheckedChanged(object sender, EventArgs e)
        {
            customLocationTextBox.Enabled = customLocationRadioButton.Checked;
            selectFolderButton.Enabled = customLocationRadioButton.Checked;
        }

        private void selectFolderButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                customLocationTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<BackupFile> fileList = selectRestoreFilesControl.GetSelectedFileList();
            errorProvider.Clear();
            bool valid = true;
            if (fileList.Count == 0)
            {
                errorProvider.SetError(selectRestoreFilesControl, "Please tick the files or folders to restore");
                valid = false;
            }
            if (customLocationRadioButton.Checked && customLocationTextBox.Text.Length == 0)
            {
                errorProvider.SetError(selectFolderButton, "Please select the folder to restore to");
                valid = false;
            }
            if (!valid)
            {
                MessageBox.Show("You did not select one or more of the required items." + "\n\n" + "Please make the corrections to continue.", Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            myRestoreOptions = new RestoreOptions();
            myRestoreOptions.BackupSet = myBackupSet;
            myRestoreOptions.FileList = fileList;
            myRestoreOptions.OriginalLocation = originalLocationRadioButton.Checked;
            myRestoreOptions.CustomLocationPath = customLocationTextBox.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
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
            this.getSnapshotsBackgroundWorker = new global::System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog = new global::System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.snapshotDropDown = new global::System.Windows.Forms.ComboBox();
            this.groupBox2 = new global::System.Windows.Forms.GroupBox();
            this.selectRestoreFilesControl = new global::Obledor.Backup.Presentation.Controls.SelectRestoreFilesControl();
            this.groupBox3 = new global::System.Windows.Forms.GroupBox();
            this.originalLocationRadioButton = new global::System.Windows.Forms.RadioButton();
            this.customLocationRadioButton = new global::System.Windows.Forms.RadioButton();
            this.customLocationTextBox = new global::System.Windows.Forms.TextBox();
            this.selectFolderButton = new global::System.Windows.Forms.Button();
            this.errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
            this.cancelButton = new global::System.Windows.Forms.Button();
            this.okButton = new global::System.Windows.Forms.Button();
            this.headerPanel = new global::System.Windows.Forms.Panel();
            this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
            this.label4 = new global::System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // getSnapshotsBackgroundWorker
            // 
            this.getSnapshotsBackgroundWorker.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.getSnapshotsBackgroundWorker_DoWork);
            this.getSnapshotsBackgroundWorker.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.getSnapshotsBackgroundWorker_RunWorkerCompleted);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Select the folder to restore the files to";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.snapshotDropDown);
            this.groupBox1.Location = new global::System.Drawing.Point(10, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(485, 52);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Step 1: Select the backup to restore from";
            // 
            // snapshotDropDown
            // 
            this.snapshotDropDown.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.snapshotDropDown.Location = new global::System.Drawing.Point(20, 19);
            this.snapshotDropDown.Name = "snapshotDropDown";
            this.snapshotDropDown.Size = new global::System.Drawing.Size(363, 21);
            this.snapshotDropDown.TabIndex = 0;
            this.snapshotDropDown.SelectedIndexChanged += new global::System.EventHandler(this.snapshotDropDown_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.selectRestoreFilesControl);
            this.groupBox2.Location = new global::System.Drawing.Point(10, 128);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new global::System.Windows.Forms.Padding(20, 6, 20, 10);
            this.groupBox2.Size = new global::System.Drawing.Size(485, 220);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Step 2: Tick the files and folders to restore";
            // 
            // selectRestoreFilesControl
            // 
            this.selectRestoreFilesControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.selectRestoreFilesControl.Name = "selectRestoreFilesControl";
            this.selectRestoreFilesControl.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.originalLocationRadioButton);
            this.groupBox3.Controls.Add(this.customLocationRadioButton);
            this.groupBox3.Controls.Add(this.customLocationTextBox);
            this.groupBox3.Controls.Add(this.selectFolderButton);
            this.groupBox3.Location = new global::System.Drawing.Point(10, 354);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new global::System.Drawing.Size(485, 72);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Step 3: Select where to restore the files";
            // 
            // originalLocationRadioButton
            // 
            this.originalLocationRadioButton.AutoSize = true;
            this.originalLocationRadioButton.Checked = true;
            this.originalLocationRadioButton.Location = new global::System.Drawing.Point(20, 19);
            this.originalLocationRadioButton.Name = "originalLocationRadioButton";
            this.originalLocationRadioButton.TabIndex = 0;
            this.originalLocationRadioButton.TabStop = true;
            this.originalLocationRadioButton.Text = "The original location";
            this.originalLocationRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // customLocationRadioButton
            // 
            this.customLocationRadioButton.AutoSize = true;
            this.customLocationRadioButton.Location = new global::System.Drawing.Point(20, 43);
            this.customLocationRadioButton.Name = "customLocationRadioButton";
            this.customLocationRadioButton.TabIndex = 1;
            this.customLocationRadioButton.Text = "Another folder";
            this.customLocationRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckedChanged);
            // 
            // customLocationTextBox
            // 
            this.customLocationTextBox.Enabled = false;
            this.customLocationTextBox.Location = new global::System.Drawing.Point(120, 42);
            this.customLocationTextBox.Name = "customLocationTextBox";
            this.customLocationTextBox.ReadOnly = true;
            this.customLocationTextBox.Size = new global::System.Drawing.Size(263, 20);
            this.customLocationTextBox.TabIndex = 2;
            // 
            // selectFolderButton
            // 
            this.selectFolderButton.Enabled = false;
            this.selectFolderButton.Location = new global::System.Drawing.Point(389, 40);
            this.selectFolderButton.Name = "selectFolderButton";
            this.selectFolderButton.Size = new global::System.Drawing.Size(75, 23);
            this.selectFolderButton.TabIndex = 3;
            this.selectFolderButton.Text = "Select...";
            this.selectFolderButton.UseVisualStyleBackColor = true;
            this.selectFolderButton.Click += new global::System.EventHandler(this.selectFolderButton_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = global::System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new global::System.Drawing.Point(420, 434);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new global::System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new global::System.Drawing.Point(339, 434);
            this.okButton.Name = "okButton";
            this.okButton.Size = new global::System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "Restore";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new global::System.EventHandler(this.okButton_Click);
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = global::System.Drawing.Color.FromArgb(87, 114, 137);
            this.headerPanel.Controls.Add(this.pictureBox1);
            this.headerPanel.Controls.Add(this.label4);
            this.headerPanel.ForeColor = global::System.Drawing.Color.White;
            this.headerPanel.Location = new global::System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new global::System.Drawing.Size(505, 59);
            this.headerPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = global::System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Obledor.Backup.Properties.Resources.restore_48;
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
            this.label4.Text = "Restore";
            // 
            // RestoreDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new global::System.Drawing.Size(505, 466);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreDialog";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new global::System.EventHandler(this.RestoreDialog_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
