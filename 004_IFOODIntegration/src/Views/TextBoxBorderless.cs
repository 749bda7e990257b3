/*
 * A TextBox with an extra BorderColor property that callers can set.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IFOODIntegration.Views
{
    public class TextBoxBorderless : TextBox
    {
        public Color BorderColor { get; set; }
    }
}
