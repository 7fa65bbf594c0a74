// Stand-in for MRG.Controls.UI.LoadingCircle, outside code that no package registry serves: only the
// members that ComControl.update_fw uses. It draws a ring of spokes in Color; while Active one bright
// spoke runs round the ring.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MRG.Controls.UI
{
    public class LoadingCircle : Control
    {
        private const int SpokeCount = 12;
        private readonly Timer timer = new Timer();
        private int position;
        private Color color = Color.DarkGray;

        public LoadingCircle()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        public bool Active
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; Invalidate(); }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            position = (position + 1) % SpokeCount;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float radius = Math.Min(Width, Height) / 2f;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            for (int i = 0; i < SpokeCount; i++)
            {
                double angle = 2 * Math.PI * i / SpokeCount;
                int alpha = Active ? 255 - ((position - i + SpokeCount) % SpokeCount) * 200 / SpokeCount : 120;
                using (Pen pen = new Pen(Color.FromArgb(alpha, color), Math.Max(2f, radius / 5f)))
                {
                    e.Graphics.DrawLine(pen,
                        centre.X + (float)(Math.Cos(angle) * radius * 0.45), centre.Y + (float)(Math.Sin(angle) * radius * 0.45),
                        centre.X + (float)(Math.Cos(angle) * radius * 0.9), centre.Y + (float)(Math.Sin(angle) * radius * 0.9));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
