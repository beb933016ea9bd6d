/*
 * Shows a dialog that collects a folder, a name and a schedule for a new backup set, then fills
 * the dialog's BackupSet from those choices. The Load event and every radio-button change call
 * EnableDisableControls, which enables only the inputs that fit the chosen schedule and makes sure
 * each enabled drop-down has a selection. Clicking OK runs VerifyValid, copies the field values
 * into the set, pings the service, and closes with DialogResult.OK only if the ping succeeds.
 * Utility supplies binary serialization, XML element building and MD5 file checksums, and
 * ProgressInfo carries progress counters for analyzing, backing up and restoring.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Obledor.Backup;
using Obledor.Backup.Model;
using ZedGraph;
using System.Drawing.Drawing2D;

namespace Obledor.Backup.Presentation.Forms
{
	public class NewBackupSetDialog : BaseForm
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox folderTextBox;
        private System.Windows.Forms.Button selectFolderButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton weeklyRadioButton;
        private System.Windows.Forms.RadioButton dailyRadioButton;
        private System.Windows.Forms.RadioButton manualRadioButton;
        private System.Windows.Forms.DateTimePicker timePicker;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label timeLabel;
        private System.Windows.Forms.ComboBox weeklyDayOfWeekDropDown;
        private System.Windows.Forms.ComboBox monthlyWeekDropDown;
        private System.Windows.Forms.RadioButton monthlyRadioButton;
        private System.Windows.Forms.ComboBox monthlyDayOfWeekDropDown;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Created with the dialog, so each dialog instance has its own new GUID string and an
        /// empty name until OK copies values in. If the ping fails, the values stay assigned and
        /// the dialog remains open, and the next OK overwrites them.
        /// </summary>
        BackupSet myBackupSet = new BackupSet(Guid.NewGuid().ToString(), "");

		public NewBackupSetDialog()
		{
			InitializeComponent();

            headerPanel.Paint += new PaintEventHandler(PaintHeaderPanel);
            this.Text = Global.ProductName;            
		}       

        public BackupSet BackupSet
        {
            get { return myBackupSet; }
        }

        /// <summary>
        /// The designer checks manualRadioButton, so this first call disables the time picker and
        /// all three drop-downs.
        /// </summary>
        private void NewBackupSetDialog_Load(object sender, EventArgs e)
        {
            EnableDisableControls();
        }
        
		private void selectFolderButton_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog.ShowDialog();

            // An empty path means no folder has been selected, and then the text boxes are left as
            // they are.
            if (folderBrowserDialog.SelectedPath != string.Empty)
            {
                folderTextBox.Text = folderBrowserDialog.SelectedPath;
                // Uses the last path segment as the default name, so "C:\Data\Photos" becomes
                // "Photos". For a drive root such as "C:\" the name is empty, and VerifyValid will
                // then flag it.
                nameTextBox.Text = System.IO.Path.GetFileName(folderBrowserDialog.SelectedPath);
            }
		}

		/// <summary>
		/// Every radio button is wired here, so switching between two of them raises the event
		/// twice, once for the button being unchecked and once for the button being checked.
		/// </summary>
		private void radioButtons_CheckChanged(object sender, System.EventArgs e)
		{
            EnableDisableControls();
		}		

		private void okButton_Click(object sender, System.EventArgs e)
		{
            if (!VerifyValid())
            {
                MessageBox.Show("You did not select one or more of the required items." + "\n\n" + "Please make the corrections to continue.", Obledor.Backup.Global.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;                
            }
            
            myBackupSet.Name = nameTextBox.Text;
            myBackupSet.FolderPath = folderTextBox.Text;

            if (manualRadioButton.Checked)
            {
                myBackupSet.Frequency = BackupFrequency.None;
            }
            else if (dailyRadioButton.Checked)
            {
                myBackupSet.Frequency = BackupFrequency.Daily;
                myBackupSet.Time = timePicker.Value;
            }
            else if (weeklyRadioButton.Checked)
            {
                myBackupSet.Frequency = BackupFrequency.Weekly;
                // The index is cast straight to System.DayOfWeek, which works because the list
                // runs from Sunday to Saturday, matching Sunday = 0. For example, "Wednesday" is
                // index 3, which gives DayOfWeek.Wednesday.
                myBackupSet.DayOfWeek = (DayOfWeek)this.weeklyDayOfWeekDropDown.SelectedIndex;
                myBackupSet.Time = timePicker.Value;
            }
            else if (monthlyRadioButton.Checked)
            {
                myBackupSet.Frequency = BackupFrequency.Monthly;
                myBackupSet.DayOfWeek = (DayOfWeek)this.monthlyDayOfWeekDropDown.SelectedIndex;
                // The cast relies on the order of the items "First" to "Last" (indexes 0 to 4)
                // lining up with the WeekOfMonth values.
                myBackupSet.WeekOfMonth = (WeekOfMonth)this.monthlyWeekDropDown.SelectedIndex;
                myBackupSet.Time = timePicker.Value;
            }

            // Only a WebException is caught; it shows the service message and keeps the dialog
            // open. Any other exception propagates. The finally block restores the cursor in both
            // cases.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Global.Engine.PingService(); 
            }
            catch (System.Net.WebException netWebException)
            {
                Global.ShowServiceUnavailableMessageBox(netWebException.Message);
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // Setting DialogResult before Close lets the caller of ShowDialog see OK. Cancel
            // closes through cancelButton's own DialogResult, without running this handler.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Defaulting an unselected drop-down to index 0 means the casts in okButton_Click never
        /// receive -1 for an enabled schedule.
        /// </summary>
        private void EnableDisableControls()
        {
            timeLabel.Enabled = !manualRadioButton.Checked;
            timePicker.Enabled = !manualRadioButton.Checked;

            weeklyDayOfWeekDropDown.Enabled = weeklyRadioButton.Checked;

            monthlyWeekDropDown.Enabled = monthlyRadioButton.Checked;
            monthlyDayOfWeekDropDown.Enabled = monthlyRadioButton.Checked;

            if (weeklyRadioButton.Checked && weeklyDayOfWeekDropDown.SelectedIndex == -1)
            {
                weeklyDayOfWeekDropDown.SelectedIndex = 0;
            }

            if (monthlyRadioButton.Checked)
            {
                if (monthlyWeekDropDown.SelectedIndex == -1)
                {
                    monthlyWeekDropDown.SelectedIndex = 0;
                }

                if (monthlyDayOfWeekDropDown.SelectedIndex == -1)
                {
                    monthlyDayOfWeekDropDown.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Both checks always run without stopping early, so the folder and the name errors can
        /// appear together. The folder error is attached to the Select button because the folder
        /// text box is read-only.
        /// </summary>
        private bool VerifyValid()
        {
            bool valid = true;

            if (folderTextBox.Text.Length == 0)
            {
                errorProvider.SetError(selectFolderButton, "Please select a folder on your computer to backup");
                valid = false;
            }

            if (nameTextBox.Text.Length == 0)
            {
                errorProvider.SetError(nameTextBox, "Please give the backup set a name");
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns errorProvider, so disposing the container disposes the
            // provider as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in code. The time picker starts at 11:59 PM on a fixed date, and its
        /// "h:mm tt" format shows only the time. okButton is set as AcceptButton, so pressing Enter
        /// runs okButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Obledor.Backup.Presentation.Forms.NewBackupSetDialog));
            this.folderBrowserDialog = new global::System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.selectFolderButton = new global::System.Windows.Forms.Button();
            this.label1 = new global::System.Windows.Forms.Label();
            this.folderTextBox = new global::System.Windows.Forms.TextBox();
            this.groupBox2 = new global::System.Windows.Forms.GroupBox();
            this.label2 = new global::System.Windows.Forms.Label();
            this.nameTextBox = new global::System.Windows.Forms.TextBox();
            this.groupBox3 = new global::System.Windows.Forms.GroupBox();
            this.monthlyDayOfWeekDropDown = new global::System.Windows.Forms.ComboBox();
            this.monthlyWeekDropDown = new global::System.Windows.Forms.ComboBox();
            this.weeklyDayOfWeekDropDown = new global::System.Windows.Forms.ComboBox();
            this.timeLabel = new global::System.Windows.Forms.Label();
            this.label3 = new global::System.Windows.Forms.Label();
            this.timePicker = new global::System.Windows.Forms.DateTimePicker();
            this.manualRadioButton = new global::System.Windows.Forms.RadioButton();
            this.monthlyRadioButton = new global::System.Windows.Forms.RadioButton();
            this.weeklyRadioButton = new global::System.Windows.Forms.RadioButton();
            this.dailyRadioButton = new global::System.Windows.Forms.RadioButton();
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
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList16
            // 
            this.imageList16.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList16.ImageStream")));
            this.imageList16.Images.SetKeyName(0, "new_16.png");
            // 
            // imageList32
            // 
            this.imageList32.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList32.ImageStream")));
            this.imageList32.Images.SetKeyName(0, "backupset_32.png");
            this.folderBrowserDialog.Description = "Select a folder on your computer to backup";
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.selectFolderButton);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.folderTextBox);
            this.groupBox1.Location = new global::System.Drawing.Point(10, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(485, 48);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Step 1: Select a folder on your computer to backup";
            // 
            // selectFolderButton
            // 
            this.selectFolderButton.Location = new global::System.Drawing.Point(389, 17);
            this.selectFolderButton.Name = "selectFolderButton";
            this.selectFolderButton.Size = new global::System.Drawing.Size(75, 23);
            this.selectFolderButton.TabIndex = 2;
            this.selectFolderButton.Text = "Select...";
            this.selectFolderButton.UseVisualStyleBackColor = true;
            this.selectFolderButton.Click += new global::System.EventHandler(this.selectFolderButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new global::System.Drawing.Point(46, 22);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(36, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Folder";
            // 
            // folderTextBox
            // 
            this.folderTextBox.Location = new global::System.Drawing.Point(88, 19);
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.ReadOnly = true;
            this.folderTextBox.Size = new global::System.Drawing.Size(295, 20);
            this.folderTextBox.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.nameTextBox);
            this.groupBox2.Location = new global::System.Drawing.Point(10, 124);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new global::System.Drawing.Size(485, 48);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Step 2: Give your backup set a name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new global::System.Drawing.Point(47, 22);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(35, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new global::System.Drawing.Point(88, 19);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new global::System.Drawing.Size(295, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.monthlyDayOfWeekDropDown);
            this.groupBox3.Controls.Add(this.monthlyWeekDropDown);
            this.groupBox3.Controls.Add(this.weeklyDayOfWeekDropDown);
            this.groupBox3.Controls.Add(this.timeLabel);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.timePicker);
            this.groupBox3.Controls.Add(this.manualRadioButton);
            this.groupBox3.Controls.Add(this.monthlyRadioButton);
            this.groupBox3.Controls.Add(this.weeklyRadioButton);
            this.groupBox3.Controls.Add(this.dailyRadioButton);
            this.groupBox3.Location = new global::System.Drawing.Point(10, 178);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new global::System.Drawing.Size(485, 140);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Step 3: Set a backup schedule";
            // 
            // monthlyDayOfWeekDropDown
            // 
            this.monthlyDayOfWeekDropDown.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyDayOfWeekDropDown.FormattingEnabled = true;
            this.monthlyDayOfWeekDropDown.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.monthlyDayOfWeekDropDown.Location = new global::System.Drawing.Point(316, 89);
            this.monthlyDayOfWeekDropDown.Name = "monthlyDayOfWeekDropDown";
            this.monthlyDayOfWeekDropDown.Size = new global::System.Drawing.Size(99, 21);
            this.monthlyDayOfWeekDropDown.TabIndex = 7;
            // 
            // monthlyWeekDropDown
            // 
            this.monthlyWeekDropDown.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyWeekDropDown.FormattingEnabled = true;
            this.monthlyWeekDropDown.Items.AddRange(new object[] {
            "First",
            "Second",
            "Third",
            "Fourth",
            "Last"});
            this.monthlyWeekDropDown.Location = new global::System.Drawing.Point(211, 88);
            this.monthlyWeekDropDown.Name = "monthlyWeekDropDown";
            this.monthlyWeekDropDown.Size = new global::System.Drawing.Size(99, 21);
            this.monthlyWeekDropDown.TabIndex = 6;
            // 
            // weeklyDayOfWeekDropDown
            // 
            this.weeklyDayOfWeekDropDown.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weeklyDayOfWeekDropDown.FormattingEnabled = true;
            this.weeklyDayOfWeekDropDown.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.weeklyDayOfWeekDropDown.Location = new global::System.Drawing.Point(190, 65);
            this.weeklyDayOfWeekDropDown.Name = "weeklyDayOfWeekDropDown";
            this.weeklyDayOfWeekDropDown.Size = new global::System.Drawing.Size(99, 21);
            this.weeklyDayOfWeekDropDown.TabIndex = 4;
            // 
            // timeLabel
            // 
            this.timeLabel.AutoSize = true;
            this.timeLabel.Location = new global::System.Drawing.Point(65, 116);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new global::System.Drawing.Size(17, 13);
            this.timeLabel.TabIndex = 8;
            this.timeLabel.Text = "At";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new global::System.Drawing.Point(25, 21);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(56, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "How often";
            // 
            // timePicker
            // 
            this.timePicker.CustomFormat = "h:mm tt";
            this.timePicker.Format = global::System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePicker.Location = new global::System.Drawing.Point(88, 112);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new global::System.Drawing.Size(84, 20);
            this.timePicker.TabIndex = 9;
            this.timePicker.Value = new global::System.DateTime(2000, 1, 1, 23, 59, 0, 0);
            // 
            // manualRadioButton
            // 
            this.manualRadioButton.AutoSize = true;
            this.manualRadioButton.Checked = true;
            this.manualRadioButton.Location = new global::System.Drawing.Point(88, 20);
            this.manualRadioButton.Name = "manualRadioButton";
            this.manualRadioButton.Size = new global::System.Drawing.Size(240, 17);
            this.manualRadioButton.TabIndex = 1;
            this.manualRadioButton.TabStop = true;
            this.manualRadioButton.Text = "No schedule - I will perform backups manually";
            this.manualRadioButton.UseVisualStyleBackColor = true;
            this.manualRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckChanged);
            // 
            // monthlyRadioButton
            // 
            this.monthlyRadioButton.AutoSize = true;
            this.monthlyRadioButton.Location = new global::System.Drawing.Point(88, 89);
            this.monthlyRadioButton.Name = "monthlyRadioButton";
            this.monthlyRadioButton.Size = new global::System.Drawing.Size(117, 17);
            this.monthlyRadioButton.TabIndex = 5;
            this.monthlyRadioButton.TabStop = true;
            this.monthlyRadioButton.Text = "Every month on the";
            this.monthlyRadioButton.UseVisualStyleBackColor = true;
            this.monthlyRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckChanged);
            // 
            // weeklyRadioButton
            // 
            this.weeklyRadioButton.AutoSize = true;
            this.weeklyRadioButton.Location = new global::System.Drawing.Point(88, 66);
            this.weeklyRadioButton.Name = "weeklyRadioButton";
            this.weeklyRadioButton.Size = new global::System.Drawing.Size(96, 17);
            this.weeklyRadioButton.TabIndex = 3;
            this.weeklyRadioButton.TabStop = true;
            this.weeklyRadioButton.Text = "Every week on";
            this.weeklyRadioButton.UseVisualStyleBackColor = true;
            this.weeklyRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckChanged);
            // 
            // dailyRadioButton
            // 
            this.dailyRadioButton.AutoSize = true;
            this.dailyRadioButton.Location = new global::System.Drawing.Point(88, 43);
            this.dailyRadioButton.Name = "dailyRadioButton";
            this.dailyRadioButton.Size = new global::System.Drawing.Size(72, 17);
            this.dailyRadioButton.TabIndex = 2;
            this.dailyRadioButton.TabStop = true;
            this.dailyRadioButton.Text = "Every day";
            this.dailyRadioButton.UseVisualStyleBackColor = true;
            this.dailyRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = global::System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new global::System.Drawing.Point(420, 326);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new global::System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new global::System.Drawing.Point(339, 326);
            this.okButton.Name = "okButton";
            this.okButton.Size = new global::System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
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
            this.pictureBox1.Image = global::Obledor.Backup.Properties.Resources.new_48;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new global::System.Drawing.Point(7, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new global::System.Drawing.Size(54, 51);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = global::System.Drawing.Color.Transparent;
            this.label4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 18F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new global::System.Drawing.Point(58, 14);
            this.label4.Name = "label4";
            this.label4.Size = new global::System.Drawing.Size(191, 29);
            this.label4.TabIndex = 0;
            this.label4.Text = "New Backup Set";
            // 
            // NewBackupSetDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new global::System.Drawing.Size(505, 356);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewBackupSetDialog";
            this.Text = "NewBackupSetDialog";
            this.Load += new global::System.EventHandler(this.NewBackupSetDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

namespace Obledor.Backup
{
    /// <summary>
    /// Static helpers that do not depend on the dialog.
    /// </summary>
    public class Utility
    {
        public static void SerializeToFile(object anObject, string aFilePath)
        {
            // FileMode.Create replaces any existing file at the path.
            using (System.IO.FileStream aFileStream = new System.IO.FileStream(aFilePath, System.IO.FileMode.Create))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter aBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                aBinaryFormatter.Serialize(aFileStream, anObject);
            }
        }

        /// <summary>
        /// FileMode.Open throws if the file does not exist, and the caller must cast the returned
        /// object.
        /// </summary>
        public static object DeserializeFromFile(string aFilePath)
        {
            object anObject;

            using (System.IO.FileStream aFileStream = new System.IO.FileStream(aFilePath, System.IO.FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter aBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                anObject = aBinaryFormatter.Deserialize(aFileStream);
            }

            return anObject;
        }

        public static byte[] SerializeToByteArray(object anObject)
        {
            byte[] byteArray;

            using (System.IO.MemoryStream aMemoryStream = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter aBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                aBinaryFormatter.Serialize(aMemoryStream, anObject);
                aMemoryStream.Position = 0;
                byteArray = aMemoryStream.ToArray();
            }

            return byteArray;
        }

        public static object DeserializeFromByteArray(byte[] aByteArray)
        {
            object anObject;

            using (System.IO.MemoryStream aMemoryStream = new System.IO.MemoryStream(aByteArray))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter aBinaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                anObject = aBinaryFormatter.Deserialize(aMemoryStream);
            }

            return anObject;
        } 
             
		/// <summary>
		/// Each key becomes a child element holding its value as text, and the result is appended
		/// under the document's root, so aDoc must already have a DocumentElement. For example,
		/// "File" with {"Path": "a.txt"} gives
		/// &lt;File&gt;&lt;Path&gt;a.txt&lt;/Path&gt;&lt;/File&gt;.
		/// </summary>
		public static System.Xml.XmlElement CreateElement(System.Xml.XmlDocument aDoc, string aName, System.Collections.Generic.Dictionary<string, string> aSubElements)
		{
			System.Xml.XmlElement aRootElement = aDoc.CreateElement(aName);
			foreach (string aKey in aSubElements.Keys)
			{
				System.Xml.XmlElement aSubElement = aDoc.CreateElement(aKey);
				aSubElement.InnerText = aSubElements[aKey];
				aRootElement.AppendChild(aSubElement);
			}
			aDoc.DocumentElement.AppendChild(aRootElement);
			return aRootElement;
		}
              
        /// <summary>
        /// MD5 gives a 16-byte hash, and Base64 turns it into a 24-character string, so equal files
        /// give equal strings.
        /// </summary>
        public static string ComputeFileChecksum(string aFilePath)
        {
            using (System.IO.FileStream aFileStream = System.IO.File.OpenRead(aFilePath))
            {
                System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
                
                byte[] checksum = md5.ComputeHash(aFileStream);

                string checksumString = Convert.ToBase64String(checksum);

                return checksumString;
            }
        }      
    } 
    
    /// <summary>
    /// A plain holder of overall and per-item counters that callers fill in through the
    /// constructors.
    /// </summary>
    internal class ProgressInfo
    {
        public enum ProgressOperation { Analyzing = 0, BackingUp = 1, Restoring = 2 }

        /// <summary>
        /// Holds either a ProgressOperation value (0 to 2) or any integer passed to the int
        /// constructor.
        /// </summary>
        public int Phase;
        public long TotalOperations;
        public long TotalCompletedOperations;
        public string CurrentItemName;
        public long CurrentItemOperations;
        public long CurrentItemCompletedOperations;

        /// <summary>
        /// Private, so every instance must be created with all six values.
        /// </summary>
        private ProgressInfo() { }

        /// <summary>
        /// Forwards to the int constructor with the enum's number, so BackingUp becomes Phase 1.
        /// </summary>
        public ProgressInfo(ProgressOperation anOperation, long aTotalOperations, long aTotalCompletedOperations, string aCurrentItemName, long aCurrentItemOperations, long aCurrentItemCompletedOperations)
            : this((int)anOperation, aTotalOperations, aTotalCompletedOperations, aCurrentItemName, aCurrentItemOperations, aCurrentItemCompletedOperations)
        {
        }

        public ProgressInfo(int aPhase, long aTotalOperations, long aTotalCompletedOperations, string aCurrentItemName, long aCurrentItemOperations, long aCurrentItemCompletedOperations)
        {
            this.Phase = aPhase;
            this.TotalOperations = aTotalOperations;
            this.TotalCompletedOperations = aTotalCompletedOperations;
            this.CurrentItemName = aCurrentItemName;
            this.CurrentItemOperations = aCurrentItemOperations;
            this.CurrentItemCompletedOperations = aCurrentItemCompletedOperations;
        }
    }
}
