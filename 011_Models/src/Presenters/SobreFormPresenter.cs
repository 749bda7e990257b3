/*
 * Presents the about view. A support click starts a process with a chat page address, and the
 * product version is added to the view's Versao.
 */
using PelriRa.Views;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace PelriRa.Presenters
{
    public class SobreFormPresenter : Presenter<ISobreFormView>
    {
        public SobreFormPresenter(ISobreFormView sobreFormView):base(sobreFormView)
        {
            View.SupportClick += SupportClick;
            View.Versao += Application.ProductVersion;
        }

        private void SupportClick(object sender, EventArgs e)
        {
            using var process = new Process();
            process.StartInfo.FileName = "https://jivo.chat/JIVO_WIDGET_ID";
            process.Start();
        }
    }
}
