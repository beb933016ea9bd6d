using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace Obledor.Backup.Presentation.Forms {
    partial class ViewUsageDialog {
        private IContainer components;
        private Button okButton;
        private ZedGraphControl chart;
        private GroupBox groupBox1;
        private BackgroundWorker getUsageBackgroundWorker;
        private Panel blankPanel;
        private Panel headerPanel;
        private PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ViewUsageDialog));
            okButton = new Button();
            chart = new ZedGraphControl();
            groupBox1 = new GroupBox();
            blankPanel = new Panel();
            getUsageBackgroundWorker = new BackgroundWorker();
            headerPanel = new Panel();
            pictureBox1 = new PictureBox();
            label4 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            headerPanel.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // imageList16
            // 
            imageList16.ImageStream = (ImageListStreamer)resources.GetObject("imageList16.ImageStream");
            imageList16.Images.SetKeyName(0, "new_48.png");
            // 
            // imageList32
            // 
            imageList32.ImageStream = (ImageListStreamer)resources.GetObject("imageList32.ImageStream");
            imageList32.Images.SetKeyName(0, "backupset_32.png");
            // 
            // okButton
            // 
            okButton.DialogResult = DialogResult.Cancel;
            okButton.Location = new Point(471, 221);
            okButton.Name = "okButton";
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 2;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            // 
            // chart
            // 
            chart.IsAutoScrollRange = false;
            chart.IsEnableHPan = false;
            chart.IsEnableHZoom = false;
            chart.IsEnableVPan = false;
            chart.IsEnableVZoom = false;
            chart.IsPrintFillPage = true;
            chart.IsPrintKeepAspectRatio = true;
            chart.IsScrollY2 = false;
            chart.IsShowContextMenu = false;
            chart.IsShowCopyMessage = true;
            chart.IsShowCursorValues = false;
            chart.IsShowHScrollBar = false;
            chart.IsShowPointValues = false;
            chart.IsShowVScrollBar = false;
            chart.IsZoomOnMouseCenter = false;
            chart.Location = new Point(2, 8);
            chart.Margin = new Padding(0);
            chart.Name = "chart";
            chart.PanButtons = MouseButtons.Left;
            chart.PanButtons2 = MouseButtons.Middle;
            chart.PanModifierKeys2 = Keys.None;
            chart.PointDateFormat = "g";
            chart.PointValueFormat = "G";
            chart.ScrollMaxX = 0;
            chart.ScrollMaxY = 0;
            chart.ScrollMaxY2 = 0;
            chart.ScrollMinX = 0;
            chart.ScrollMinY = 0;
            chart.ScrollMinY2 = 0;
            chart.Size = new Size(535, 150);
            chart.TabIndex = 1;
            chart.ZoomButtons = MouseButtons.Left;
            chart.ZoomButtons2 = MouseButtons.None;
            chart.ZoomModifierKeys = Keys.None;
            chart.ZoomModifierKeys2 = Keys.None;
            chart.ZoomStepFraction = 0.1;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(blankPanel);
            groupBox1.Controls.Add(chart);
            groupBox1.Location = new Point(7, 58);
            groupBox1.Margin = new Padding(0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(539, 160);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            // 
            // blankPanel
            // 
            blankPanel.Location = new Point(2, 8);
            blankPanel.Name = "blankPanel";
            blankPanel.Size = new Size(535, 150);
            blankPanel.TabIndex = 0;
            // 
            // getUsageBackgroundWorker
            // 
            getUsageBackgroundWorker.DoWork += new DoWorkEventHandler(getUsageBackgroundWorker_DoWork);
            getUsageBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(getUsageBackgroundWorker_RunWorkerCompleted);
            // 
            // headerPanel
            // 
            headerPanel.BackColor = Color.FromArgb(87, 114, 137);
            headerPanel.Controls.Add(pictureBox1);
            headerPanel.Controls.Add(label4);
            headerPanel.ForeColor = Color.White;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Name = "headerPanel";
            headerPanel.Size = new Size(553, 59);
            headerPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Image = Obledor.Backup.Properties.Resources.usage_48;
            pictureBox1.InitialImage = null;
            pictureBox1.Location = new Point(7, 5);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(54, 51);
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new Point(58, 14);
            label4.Name = "label4";
            label4.Size = new Size(83, 29);
            label4.TabIndex = 0;
            label4.Text = "Usage";
            // 
            // ViewUsageDialog
            // 
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = okButton;
            ClientSize = new Size(553, 250);
            Controls.Add(headerPanel);
            Controls.Add(groupBox1);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ViewUsageDialog";
            Text = "UsageDialog";
            Shown += new EventHandler(ViewUsageDialog_Shown);
            groupBox1.ResumeLayout(false);
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
