using System;
using System.Drawing;
using System.Windows.Forms;
using Obledor.Backup.Model;

namespace Obledor.Backup.Presentation.Forms
{
    /// <summary>
    /// Changes the schedule of a backup set, with the choices of the new backup set dialog.
    /// </summary>
    public class BackupScheduleDialog : BaseForm
    {
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton manualRadioButton;
        private System.Windows.Forms.RadioButton dailyRadioButton;
        private System.Windows.Forms.RadioButton weeklyRadioButton;
        private System.Windows.Forms.RadioButton monthlyRadioButton;
        private System.Windows.Forms.ComboBox weeklyDayOfWeekDropDown;
        private System.Windows.Forms.ComboBox monthlyWeekDropDown;
        private System.Windows.Forms.ComboBox monthlyDayOfWeekDropDown;
        private System.Windows.Forms.DateTimePicker timePicker;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label timeLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;

        private BackupSet myBackupSet;

        public BackupScheduleDialog(BackupSet aBackupSet)
        {
            InitializeComponent();

            headerPanel.Paint += new PaintEventHandler(PaintHeaderPanel);
            this.Text = Global.ProductName;

            myBackupSet = aBackupSet;
            groupBox3.Text = string.Format(groupBox3.Text, myBackupSet.Name);
            manualRadioButton.Checked = myBackupSet.Frequency == BackupFrequency.None;
            dailyRadioButton.Checked = myBackupSet.Frequency == BackupFrequency.Daily;
            weeklyRadioButton.Checked = myBackupSet.Frequency == BackupFrequency.Weekly;
            monthlyRadioButton.Checked = myBackupSet.Frequency == BackupFrequency.Monthly;
            if (myBackupSet.Frequency == BackupFrequency.Weekly)
            {
                weeklyDayOfWeekDropDown.SelectedIndex = (int)myBackupSet.DayOfWeek;
            }
            else if (myBackupSet.Frequency == BackupFrequency.Monthly)
            {
                monthlyWeekDropDown.SelectedIndex = (int)myBackupSet.WeekOfMonth;
                monthlyDayOfWeekDropDown.SelectedIndex = (int)myBackupSet.DayOfWeek;
            }
            if (myBackupSet.Frequency != BackupFrequency.None)
            {
                timePicker.Value = new DateTime(2000, 1, 1, myBackupSet.Time.Hour, myBackupSet.Time.Minute, 0);
            }
            EnableDisableControls();
        }

        public BackupSet BackupSet
        {
            get { return myBackupSet; }
        }

        private void radioButtons_CheckChanged(object sender, System.EventArgs e)
        {
            EnableDisableControls();
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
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
                myBackupSet.DayOfWeek = (DayOfWeek)this.weeklyDayOfWeekDropDown.SelectedIndex;
                myBackupSet.Time = timePicker.Value;
            }
            else if (monthlyRadioButton.Checked)
            {
                myBackupSet.Frequency = BackupFrequency.Monthly;
                myBackupSet.DayOfWeek = (DayOfWeek)this.monthlyDayOfWeekDropDown.SelectedIndex;
                myBackupSet.WeekOfMonth = (WeekOfMonth)this.monthlyWeekDropDown.SelectedIndex;
                myBackupSet.Time = timePicker.Value;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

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

        private void InitializeComponent()
        {
            string[] days = new string[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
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
            this.cancelButton = new global::System.Windows.Forms.Button();
            this.okButton = new global::System.Windows.Forms.Button();
            this.headerPanel = new global::System.Windows.Forms.Panel();
            this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
            this.label4 = new global::System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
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
            this.groupBox3.Location = new global::System.Drawing.Point(10, 70);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new global::System.Drawing.Size(485, 140);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Backup schedule for [{0}]";
            // 
            // monthlyDayOfWeekDropDown
            // 
            this.monthlyDayOfWeekDropDown.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyDayOfWeekDropDown.Items.AddRange(days);
            this.monthlyDayOfWeekDropDown.Location = new global::System.Drawing.Point(316, 89);
            this.monthlyDayOfWeekDropDown.Name = "monthlyDayOfWeekDropDown";
            this.monthlyDayOfWeekDropDown.Size = new global::System.Drawing.Size(99, 21);
            this.monthlyDayOfWeekDropDown.TabIndex = 7;
            // 
            // monthlyWeekDropDown
            // 
            this.monthlyWeekDropDown.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monthlyWeekDropDown.Items.AddRange(new object[] { "First", "Second", "Third", "Fourth", "Last" });
            this.monthlyWeekDropDown.Location = new global::System.Drawing.Point(211, 88);
            this.monthlyWeekDropDown.Name = "monthlyWeekDropDown";
            this.monthlyWeekDropDown.Size = new global::System.Drawing.Size(99, 21);
            this.monthlyWeekDropDown.TabIndex = 6;
            // 
            // weeklyDayOfWeekDropDown
            // 
            this.weeklyDayOfWeekDropDown.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weeklyDayOfWeekDropDown.Items.AddRange(days);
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
            this.timeLabel.TabIndex = 8;
            this.timeLabel.Text = "At";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new global::System.Drawing.Point(25, 21);
            this.label3.Name = "label3";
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
            this.manualRadioButton.Location = new global::System.Drawing.Point(88, 20);
            this.manualRadioButton.Name = "manualRadioButton";
            this.manualRadioButton.TabIndex = 1;
            this.manualRadioButton.Text = "No schedule - I will perform backups manually";
            this.manualRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckChanged);
            // 
            // dailyRadioButton
            // 
            this.dailyRadioButton.AutoSize = true;
            this.dailyRadioButton.Location = new global::System.Drawing.Point(88, 43);
            this.dailyRadioButton.Name = "dailyRadioButton";
            this.dailyRadioButton.TabIndex = 2;
            this.dailyRadioButton.Text = "Every day";
            this.dailyRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckChanged);
            // 
            // weeklyRadioButton
            // 
            this.weeklyRadioButton.AutoSize = true;
            this.weeklyRadioButton.Location = new global::System.Drawing.Point(88, 66);
            this.weeklyRadioButton.Name = "weeklyRadioButton";
            this.weeklyRadioButton.TabIndex = 3;
            this.weeklyRadioButton.Text = "Every week on";
            this.weeklyRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckChanged);
            // 
            // monthlyRadioButton
            // 
            this.monthlyRadioButton.AutoSize = true;
            this.monthlyRadioButton.Location = new global::System.Drawing.Point(88, 89);
            this.monthlyRadioButton.Name = "monthlyRadioButton";
            this.monthlyRadioButton.TabIndex = 5;
            this.monthlyRadioButton.Text = "Every month on the";
            this.monthlyRadioButton.CheckedChanged += new global::System.EventHandler(this.radioButtons_CheckChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new global::System.Drawing.Point(420, 218);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new global::System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new global::System.Drawing.Point(339, 218);
            this.okButton.Name = "okButton";
            this.okButton.Size = new global::System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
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
            this.pictureBox1.Image = global::Obledor.Backup.Properties.Resources.schedule_48;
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
            this.label4.Text = "Backup Schedule";
            // 
            // BackupScheduleDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new global::System.Drawing.Size(505, 250);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupScheduleDialog";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
