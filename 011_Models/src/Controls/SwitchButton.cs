/*
 * CheckBox drawn as a switch: a track and a round knob colored by Checked, with the knob on the
 * left when unchecked and on the right when checked. Sizes come from MinimumSize, not the
 * control's size, so a larger control still draws at that size, and no text is drawn.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RaldeRa
{
    public class SwitchButton : CheckBox
    {
        public SwitchButton()
        {
            MinimumSize = new Size(45, 22);
        }

        public Color OffBackColor { get; set; } = Color.Gray;
        public Color OffSwitchColor { get; set; } = Color.Gainsboro;
        public Color OnBackColor { get; set; } = Color.MediumSlateBlue;
        public Color OnSwitchColor { get; set; } = Color.WhiteSmoke;

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Parent?.BackColor ?? SystemColors.Control);
            int altura = MinimumSize.Height - 1;
            int largura = MinimumSize.Width - 1;
            using (GraphicsPath path = Helper.GetFigurePath(new RectangleF(0, 0, largura, altura), altura))
            using (SolidBrush fundo = new SolidBrush(Checked ? OnBackColor : OffBackColor))
            using (SolidBrush chave = new SolidBrush(Checked ? OnSwitchColor : OffSwitchColor))
            {
                g.FillPath(fundo, path);
                // With the 45×22 default, altura is 21 and largura is 44, so the knob is 17 px
                // wide, at x 2 when off and x 25 when on.
                g.FillEllipse(chave, new Rectangle(Checked ? largura - altura + 2 : 2, 2, altura - 4, altura - 4));
            }
        }
    }
}
