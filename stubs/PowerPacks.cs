// Stand-in for Microsoft.VisualBasic.PowerPacks (ShapeContainer, Shape, LineShape), which no package
// registry serves: only the members that Form_Overview uses. The container is a control that draws
// its line shapes on its own surface; the controls in front of it paint over it.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public abstract class Shape
    {
        public string Name { get; set; }

        public abstract void Draw(Graphics graphics);
    }

    public class LineShape : Shape
    {
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Color SelectionColor { get; set; }
        public int X1 { get; set; }
        public int X2 { get; set; }
        public int Y1 { get; set; }
        public int Y2 { get; set; }

        public override void Draw(Graphics graphics)
        {
            using (Pen pen = new Pen(BorderColor, BorderWidth))
            {
                graphics.DrawLine(pen, X1, Y1, X2, Y2);
            }
        }
    }

    public class ShapeContainer : Control
    {
        public List<Shape> Shapes { get; } = new List<Shape>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape shape in Shapes)
            {
                shape.Draw(e.Graphics);
            }
        }
    }
}
