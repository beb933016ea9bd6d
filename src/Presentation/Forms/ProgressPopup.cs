using System.Drawing;
using System.Windows.Forms;

namespace Obledor.Backup.Presentation.Forms
{
    /// <summary>
    /// A small modeless window over its owner that shows what the program is busy with until it is
    /// closed.
    /// </summary>
    public class ProgressPopup : Form
    {
        private Label textLabel;

        public ProgressPopup(string aText, Form anOwner)
        {
            textLabel = new Label();
            textLabel.Dock = DockStyle.Fill;
            textLabel.TextAlign = ContentAlignment.MiddleCenter;
            textLabel.Text = aText;

            this.Controls.Add(textLabel);
            this.ClientSize = new Size(220, 60);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.Text = Global.ProductName;
            this.Owner = anOwner;

            if (anOwner != null && anOwner.Visible && anOwner.WindowState != FormWindowState.Minimized)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(anOwner.Left + (anOwner.Width - this.Width) / 2, anOwner.Top + (anOwner.Height - this.Height) / 2);
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }
        }
    }
}
