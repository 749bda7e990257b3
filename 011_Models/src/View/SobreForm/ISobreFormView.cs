/*
 * Describes the about window: a settable version text and support-click event.
 */
using System.Windows.Forms;

namespace PelriRa.Views
{
    public interface ISobreFormView : IWin32Window
    {
        string Versao { get; set; }

        event System.EventHandler SupportClick;
    }
}
