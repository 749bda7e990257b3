/*
 * A Label that, at run time with IsHitTestVisible false, answers WM_NCHITTEST with HTTRANSPARENT
 * so Windows passes mouse input to the window beneath it; otherwise messages get the normal Label
 * handling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldeRa
{
    public class HTTransparentLabel : Label
    {
        private const int WM_NCHITTEST = 0x84;
        private const int HTTRANSPARENT = -1;

        [DefaultValue(false)]
        [Category("Behavior")]
        public bool IsHitTestVisible
        {
            get; set;
        }


        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCHITTEST && !this.DesignMode && !IsHitTestVisible)
            {
                m.Result = (IntPtr)HTTRANSPARENT;
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
