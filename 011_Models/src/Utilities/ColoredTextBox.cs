/*
 * Builds a closed GraphicsPath of four 90-degree arcs, clockwise from the top-left corner, each
 * fitted in a radius-sized square; consecutive arcs are joined by straight segments, and
 * CloseFigure links the last arc back to the first.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RaldeRa
{
    internal static class Helper
    {
        internal static GraphicsPath GetFigurePath(RectangleF rect, float radius)
        {
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
            path.AddArc(rect.Width - radius, rect.Y, radius, radius, 270, 90);
            path.AddArc(rect.Width - radius, rect.Height - radius, radius, radius, 0, 90);
            path.AddArc(rect.X, rect.Height - radius, radius, radius, 90, 90);
            path.CloseFigure();
            return path;
        }
    }

}
