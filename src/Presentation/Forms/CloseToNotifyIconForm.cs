using System;
using System.Windows.Forms;

namespace Obledor.Backup.Presentation.Forms
{
    public class CloseToNotifyIconForm : BaseForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// False during the 100 ms after the window returns to Normal, so a close request in that
        /// window is cancelled without hiding to the tray.
        /// </summary>
        private bool myAllowMinimizeToNotifyIcon = true;
        private Timer myAllowMinimizeToNotifyIconTimer = new Timer();
        
        public CloseToNotifyIconForm()
        {
            InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(CloseToNotifyIconForm_FormClosing);
            myAllowMinimizeToNotifyIconTimer.Tick += new EventHandler(myAllowMinimizeToNotifyIconTimer_Tick);
            this.SizeChanged += new EventHandler(CloseToNotifyIconForm_SizeChanged);
            this.Shown += new EventHandler(CloseToNotifyIconForm_Shown);
        }
        
        #region Properties & Events
        private bool myAllowClose;
        public bool AllowClose
        {
            get { return myAllowClose; }
            set { myAllowClose = value; }
        }

        private FormWindowState myStateAfterShown;
        public FormWindowState StateAfterShown
        {
            get { return myStateAfterShown; }
            set { myStateAfterShown = value; }
        }

        void CloseToNotifyIconForm_Shown(object sender, EventArgs e)
        {
            // The main window keeps its own state; only secondary windows take StateAfterShown and
            // copy the main window's taskbar visibility.
            if (!this.DesignMode && this != Global.Windowing.MainForm)
            {
                this.WindowState = myStateAfterShown;
                this.ShowInTaskbar = Global.Windowing.MainForm.ShowInTaskbar;
            }
        }
        #endregion

        #region Methods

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
            this.SuspendLayout();
            
            this.imageList16.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList16.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList16.ImageStream = null;
            
            this.imageList32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList32.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList32.ImageStream = null;
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "CloseToNotifyIconForm";
            this.Text = "CloseToNotifyIconForm";
            
            this.ResumeLayout(false);
        }

        void CloseToNotifyIconForm_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                myAllowMinimizeToNotifyIcon = false;
                // Every resize to Normal restarts the 100 ms interval, so the flag becomes true
                // again 100 ms after the last such resize.
                myAllowMinimizeToNotifyIconTimer.Interval = 100;
                myAllowMinimizeToNotifyIconTimer.Enabled = true;
            }
        }
        
        void myAllowMinimizeToNotifyIconTimer_Tick(object sender, EventArgs e)
        {
            // One-shot: disabling first stops further ticks until SizeChanged re-arms it.
            myAllowMinimizeToNotifyIconTimer.Enabled = false;
            myAllowMinimizeToNotifyIcon = true;
        }

        void CloseToNotifyIconForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Instead of closing the form, minimize it to the notify icon.
            if (e.CloseReason != CloseReason.WindowsShutDown && !AllowClose) //User clicked X
            {
                e.Cancel = true;
                if (myAllowMinimizeToNotifyIcon)
                {
                    Global.Windowing.MinimizeToNotifyIcon();
                }
            }
        }
        #endregion
    }
}
