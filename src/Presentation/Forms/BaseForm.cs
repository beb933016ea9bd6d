using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Obledor.Backup.Presentation.Forms
{
    /// <summary>
    /// The base of the program's windows: the two image lists that the designers fill, and the
    /// painting of the dialogs' coloured header panel.
    /// </summary>
    public class BaseForm : Form
    {
        private IContainer myComponents = new Container();
        protected ImageList imageList16;
        protected ImageList imageList32;

        public BaseForm()
        {
            imageList16 = new ImageList(myComponents);
            imageList16.ColorDepth = ColorDepth.Depth32Bit;
            imageList16.ImageSize = new Size(16, 16);

            imageList32 = new ImageList(myComponents);
            imageList32.ColorDepth = ColorDepth.Depth32Bit;
            imageList32.ImageSize = new Size(32, 32);
        }

        /// <summary>
        /// Paints the header panel with a gradient from its colour to a darker shade, over a dark
        /// bottom line.
        /// </summary>
        protected void PaintHeaderPanel(object sender, PaintEventArgs e)
        {
            Control panel = (Control)sender;
            Rectangle bounds = panel.ClientRectangle;
            if (bounds.Width == 0 || bounds.Height == 0) return;

            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, panel.BackColor, ControlPaint.Dark(panel.BackColor, 0.1f), LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
            using (Pen pen = new Pen(ControlPaint.Dark(panel.BackColor, 0.5f)))
            {
                e.Graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myComponents.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
