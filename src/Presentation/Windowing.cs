using System;
using System.Windows.Forms;
using Obledor.Backup.Presentation.Forms;

namespace Obledor.Backup.Presentation
{
    /// <summary>
    /// Moves the main window, and the window in front of it, to the notify icon and back.
    /// </summary>
    public class Windowing
    {
        private MainForm myMainForm;
        private Form myCurrentForm;

        public MainForm MainForm
        {
            get { return myMainForm; }
            set { myMainForm = value; }
        }

        /// <summary>
        /// The window the user works in: the main window, or a backup or restore dialog over it.
        /// </summary>
        public Form CurrentForm
        {
            get { return myCurrentForm; }
            set { myCurrentForm = value; }
        }

        public void MinimizeToNotifyIcon()
        {
            MinimizeToNotifyIcon(true);
        }

        public void MinimizeToNotifyIcon(bool aShowBalloonTip)
        {
            myMainForm.ShowInTaskbar = false;
            if (myMainForm.IsHandleCreated)
            {
                myMainForm.Hide();
            }
            else
            {
                // Not shown yet: it comes up minimized, runs its Shown work (the login), then hides.
                myMainForm.WindowState = FormWindowState.Minimized;
                myMainForm.Shown += new EventHandler(MainForm_Shown);
            }

            // A dialog shown with ShowDialog ends when hidden, so it is minimized instead.
            if (myCurrentForm != null && myCurrentForm != myMainForm)
            {
                myCurrentForm.ShowInTaskbar = false;
                myCurrentForm.WindowState = FormWindowState.Minimized;
            }

            if (aShowBalloonTip) myMainForm.ShowBalloonTip();
        }

        public void RestoreFromNotifyIcon()
        {
            myMainForm.ShowInTaskbar = true;
            myMainForm.Show();
            myMainForm.WindowState = FormWindowState.Normal;

            if (myCurrentForm != null && myCurrentForm != myMainForm)
            {
                myCurrentForm.ShowInTaskbar = true;
                myCurrentForm.WindowState = FormWindowState.Normal;
            }

            Activate();
        }

        public void Activate()
        {
            if (myCurrentForm != null && myCurrentForm.Visible) myCurrentForm.Activate();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            myMainForm.Shown -= new EventHandler(MainForm_Shown);
            myMainForm.Hide();
        }
    }
}
