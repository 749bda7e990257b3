/*
 * Contract for a settings window: credentials and two flags as properties, with click and checkbox
 * events a caller subscribes to.
 */
using System;
using System.Windows.Forms;

namespace IFOODIntegration.Views
{
    public interface IConfiguracoesView : IWin32Window
    {
        event LinkLabelLinkClickedEventHandler GoToLinkClick;

        event EventHandler PlayClick;

        event EventHandler AutomaticoCheckedChanged;

        event EventHandler SalvarClick;

        /// <summary>
        /// Unlike the events, which only the implementing view can raise, these delegates are
        /// assigned from outside.
        /// </summary>
        Action ResetConfigs { get; set; }

        Action<bool> ToggleTimerToken { get; set; }

        string Usuario { get; set; }
        string Senha { get; set; }
        bool Automatico { get; set; }
        bool Notificacoes { get; set; }
    }
}
