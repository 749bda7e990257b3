/*
 * Declares TextPosition, five placements numbered explicitly from zero to four.
 */
using System.Windows.Forms;
using System.Resources;

namespace RaldeRa
{
    public enum TextPosition
    {
        Left = 0,
        Right = 1,
        Center = 2,
        Sliding = 3,
        None = 4
    }
}
