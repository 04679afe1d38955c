// Stands in for Atalasoft DotImage drawing: a pen and a canvas that draw lines on an AtalaImage with GDI+.
using System.Drawing;

namespace Atalasoft.Imaging.Drawing
{
    public class AtalaPen
    {
        private readonly Color _color;
        private readonly int _width;

        public AtalaPen(Color color, int width)
        {
            _color = color;
            _width = width;
        }

        internal Pen ToPen()
        {
            return new Pen(_color, _width) { StartCap = System.Drawing.Drawing2D.LineCap.Round, EndCap = System.Drawing.Drawing2D.LineCap.Round };
        }
    }

    public class Canvas
    {
        private readonly AtalaImage _image;

        public Canvas(AtalaImage image)
        {
            _image = image;
        }

        public void DrawLine(Point p1, Point p2, AtalaPen pen)
        {
            _image.Draw(g => { using (Pen p = pen.ToPen()) g.DrawLine(p, p1, p2); });
        }
    }
}
