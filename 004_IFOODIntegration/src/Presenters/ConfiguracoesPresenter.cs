/*
 * Binds the settings view to the settings held statically on MainPresenter. The constructor copies
 * the saved user, password and the automatic and notification flags into the view, then hooks
 * three view events. Saving writes the values to pos_ifood for the current terminal. Only when
 * that write succeeds does it update MainPresenter, request a new token with the new credentials,
 * restart the token timer and reset the view. The play action is supplied by whoever creates the
 * presenter and is only invoked here.
 */
using IFOODIntegration.Views;
using IFOODIntegrator;
using static IFOODIntegrator.Integration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace IFOODIntegration.Presenters
{
    public class ConfiguracoesPresenter : Presenter<IConfiguracoesView>
    {
        /// <summary>
        /// Callback supplied by the creator and run on the view's PlayClick; the presenter holds no
        /// other behaviour for it.
        /// </summary>
        private readonly Action play;

        public ConfiguracoesPresenter(IConfiguracoesView view, Action play) : base(view)
        {
            this.play = play;

            // The view starts from the in-memory values on MainPresenter, not from the database,
            // so it shows whatever was last loaded or saved into them.
            View.Usuario = MainPresenter.Credentials;
            View.Senha = MainPresenter.Senha;
            View.Automatico = MainPresenter.FlagAutomatica;
            View.Notificacoes = MainPresenter.FlagNot;

            View.GoToLinkClick += GoToLinkClick;
            View.PlayClick += PlayClick;
            View.SalvarClick += SalvarClick;
        }

        private void GoToLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link target comes from the sender's Tag, so every LinkLabel wired to this
            // handler must carry its address text in Tag.
            Process.Start((sender as LinkLabel).Tag.ToString());
        }

        private void PlayClick(object sender, EventArgs e)
        {
            play();
        }

        private async void SalvarClick(object sender, EventArgs e)
        {
            // The parameter list follows the column order of the statement, one entry per
            // placeholder, with the terminal taken from MainPresenter rather than the view.
            if (Integration.ExecutarComando("REPLACE INTO pos_ifood (terminal, pos_ifood, pos_senha, automatico, notificacoes) VALUES (?, ?, ?, ?, ?)", new List<ParameterSQL>()
            {
                new ParameterSQL("terminal", MainPresenter.Terminal, DbType.String),
                new ParameterSQL("pos_ifood", View.Usuario, DbType.String),
                new ParameterSQL("pos_senha", View.Senha, DbType.String),
                new ParameterSQL("automatico", View.Automatico, DbType.Boolean),
                new ParameterSQL("notificacoes", View.Notificacoes, DbType.Boolean)
            }))
            {
                // Shared state changes only after the database write returned true, so a failed
                // save leaves MainPresenter with its previous values.
                MainPresenter.Credentials = View.Usuario;
                MainPresenter.Senha = View.Senha;
                MainPresenter.FlagAutomatica = View.Automatico;
                MainPresenter.FlagNot = View.Notificacoes;
                LogToFile.SalvarLog("Configurações salvas!");

                // The token request is awaited, so the timer is switched back on and the view
                // reset only after it finishes.
                await MainPresenter.Integrador.GetToken(View.Usuario, View.Senha);
                View.ToggleTimerToken(true);
                View.ResetConfigs();
            }
            else new Messages("Erro ao salvar as configurações no ElmeVex!").ShowDialog(View);
        }
    }
}
