/*
 * Owner-drawn flat button. It fills the path from Helper.GetFigurePath with a color picked by
 * state (disabled, pressed, hovered or normal), optionally strokes a border, and centers the image
 * and text over it. The mouse overrides keep the hover and press flags current and invalidate, so
 * the next paint picks new colors. Background, border and radius setters also invalidate; the
 * other color and image properties apply on the next repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RaldeRa
{
    public class RoundedButton : Button
    {
        private Color backgroundColor = Color.MediumSlateBlue;
        private Color borderColor = Color.PaleVioletRed;
        private int borderRadius = 20;
        private int borderSize;
        private bool mouseOver, mouseDown;

        public RoundedButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Also sets BackColor so it matches the drawn fill.
        /// </summary>
        public Color BackgroundColor { get => backgroundColor; set { backgroundColor = value; BackColor = value; Invalidate(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }
        public int BorderRadius { get => borderRadius; set { borderRadius = value; Invalidate(); } }
        public int BorderSize { get => borderSize; set { borderSize = value; Invalidate(); } }
        public Color DisabledBackColor { get; set; } = Color.LightGray;
        public Color DisabledBorderColor { get; set; } = Color.LightGray;
        public Image DisabledImage { get; set; }
        /// <summary>
        /// Left unset, the hover and press colors are Color.Empty, whose alpha is 0, so the shape
        /// is not filled in those states.
        /// </summary>
        public Color MouseDownBackColor { get; set; }
        public Color MouseDownBorderColor { get; set; }
        public Color MouseOverBackColor { get; set; }
        public Color MouseOverBorderColor { get; set; }
        public Color TextColor { get => ForeColor; set => ForeColor = value; }

        protected override void OnMouseEnter(EventArgs e) { mouseOver = true; base.OnMouseEnter(e); Invalidate(); }
        protected override void OnMouseLeave(EventArgs e) { mouseOver = false; base.OnMouseLeave(e); Invalidate(); }
        protected override void OnMouseDown(MouseEventArgs e) { mouseDown = true; base.OnMouseDown(e); Invalidate(); }
        protected override void OnMouseUp(MouseEventArgs e) { mouseDown = false; base.OnMouseUp(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Disabled wins over pressed, and pressed over hovered, so a disabled button under a
            // held mouse still uses DisabledBackColor.
            Color fundo = !Enabled ? DisabledBackColor : mouseDown ? MouseDownBackColor : mouseOver ? MouseOverBackColor : backgroundColor;
            Color borda = !Enabled ? DisabledBorderColor : mouseDown ? MouseDownBorderColor : mouseOver ? MouseOverBorderColor : borderColor;
            Image imagem = !Enabled && DisabledImage != null ? DisabledImage : Image;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Clearing to the parent's color makes the area outside the path blend with the
            // parent.
            e.Graphics.Clear(Parent?.BackColor ?? SystemColors.Control);
            // One pixel less keeps the right and bottom border edges inside the control.
            RectangleF rect = new RectangleF(0, 0, Width - 1, Height - 1);
            // The radius is clamped to between 1 and the smaller side minus one: on 100×30, a
            // radius of 20 stays 20, 50 becomes 29 and 0 becomes 1.
            using (GraphicsPath path = Helper.GetFigurePath(rect, Math.Max(1, Math.Min(borderRadius, Math.Min(Width, Height) - 1))))
            using (SolidBrush brush = new SolidBrush(fundo))
            {
                e.Graphics.FillPath(brush, path);
                if (borderSize > 0)
                {
                    using (Pen pen = new Pen(borda, borderSize))
                    {
                        e.Graphics.DrawPath(pen, path);
                    }
                }
            }

            Size tamanhoTexto = TextRenderer.MeasureText(Text, Font);
            // The image and a 4 px gap count toward the width being centered: a width of 120 with
            // text 60 and image 16 gives 80, so the image starts at 20 and the text at 40.
            int largura = tamanhoTexto.Width + (imagem != null ? imagem.Width + 4 : 0);
            int x = (Width - largura) / 2;
            if (imagem != null)
            {
                e.Graphics.DrawImage(imagem, x, (Height - imagem.Height) / 2, imagem.Width, imagem.Height);
                x += imagem.Width + 4;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(x, (Height - tamanhoTexto.Height) / 2), ForeColor);
        }
    }
}
