/*
 * Backs the settings screen. The constructor subscribes the handlers to view events. The handlers
 * read and write the shared static Configs values (Terminal, the two flags, Credentials) and the
 * lojaifood and configlojas tables through DataAccess. Load fills the flag fields and the store
 * grid for the current terminal. Add and remove keep the grid in step with the table, Salvar
 * persists both flags, and the test button checks that the database answers. The handlers are
 * async void, so each awaits its query on the UI event path.
 */
using Equin.ApplicationFramework;
using PelriRa.Models.iFood;
using PelriRa.Views;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace PelriRa.Presenters
{
    public class ConfiguracoesFormPresenter : Presenter<IConfiguracoesFormView>
    {
        
        public ConfiguracoesFormPresenter(IConfiguracoesFormView configuracoesFormView) : base(configuracoesFormView)
        {
            View.AddIFoodClick += AddIFoodClick;
            View.Load += Load;
            View.PlayClick += PlayClick;
            View.RemoveClick += RemoveClick;
            View.SalvarClick += SalvarClick;
            View.TesteBancoClick += TesteBancoClick;
            View.IpBanco += Configs.IPServidor;
        }

        

        private async void AddIFoodClick(object sender, EventArgs e)
        {
            AddIFoodDialog addIFood = new AddIFoodDialog();
            if (addIFood.ShowDialog(View) == DialogResult.OK)
            {
                // The grid is reloaded only when the dialog returns OK. Filtering by Terminal
                // means each terminal lists only its own stores.
                View.GridSource = new BindingListView<AuthCodesModel>((await DataAccess.QueryAsync<AuthCodesModel>("SELECT AuthCode, Nome, Verifier FROM lojaifood WHERE Terminal = @Terminal", new { Configs.Terminal }))?.ToList());
            }
        }

        private void GoToLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel link = sender as LinkLabel;
            using (Process process = new Process())
            {
                process.StartInfo.FileName = link.Tag.ToString();
                process.Start();
            }
        }

        private async void Load(object sender, EventArgs e)
        {
            // The flags come from the in-memory Configs, not the database, so the checkboxes are
            // set before the grid query is awaited.
            View.Automatico = Configs.FlagAutomatica;
            View.Notificacoes = Configs.FlagNotification;
            View.GridSource = new BindingListView<AuthCodesModel>((await DataAccess.QueryAsync<AuthCodesModel>("SELECT AuthCode, Nome, Verifier FROM lojaifood WHERE Terminal = @Terminal", new { Configs.Terminal }))?.ToList());
        }

        private void PlayClick(object sender, EventArgs e)
        {
            Configs.Notificar.PlaySound();
        }

        private async void RemoveClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header have RowIndex -1 and clicks on the row header have
            // ColumnIndex -1, so both are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                var grid = (sender as DataGridView);
                // The grid is bound to a BindingListView, so each row's DataBoundItem is an
                // ObjectView wrapper, and .Object gives the underlying model.
                AuthCodesModel loja = (grid.Rows[e.RowIndex].DataBoundItem as ObjectView<AuthCodesModel>).Object;
                // The && short-circuits, so a click on any column other than the remove column
                // shows no confirmation.
                if (e.ColumnIndex == View.IndexRemove && new MessagesDialog($"Tem certeza que deseja excluir a loja {loja.Nome} ({loja.AuthCode})?", true, true, true).ShowDialog(View) == DialogResult.Yes)
                {
                    // The grid row and the Credentials entry are removed only after the DELETE
                    // reports success. This keeps the screen and the in-memory credentials
                    // matching the table.
                    if (await DataAccess.ExecuteAsync("DELETE FROM lojaifood WHERE AuthCode = @AuthCode AND Terminal = @Terminal", new { AuthCode = loja.AuthCode, Terminal = Configs.Terminal }))
                    {
                        grid.Rows.RemoveAt(e.RowIndex);
                        Configs.Credentials.RemoveAt(Configs.Credentials.FindIndex(c => c.AuthCode == loja.AuthCode));
                    }
                    else
                    {
                        new MessagesDialog("Que pena 😢! Ocorreu um erro ao excluir a sua loja.\n\nInforme ao suporte técnico o codigo do Erro: 501", false, false, false).ShowDialog(View);
                    }
                }
            }
        }

        private async void SalvarClick(object sender, EventArgs e)
        {
            // One statement writes both settings as rows for Loja 'Todas'. ON DUPLICATE KEY UPDATE
            // overwrites an existing row's value, so saving again updates the rows instead of
            // failing.
            if (await DataAccess.ExecuteAsync("INSERT INTO configlojas (Loja, Terminal, Variavel, Valor) VALUES ('Todas', @Terminal, 'notificacoes', @Notificacoes), ('Todas', @Terminal, 'automatico', @Automatico) ON DUPLICATE KEY UPDATE valor = values(valor)", new { Terminal = Configs.Terminal, Notificacoes = View.Notificacoes, Automatico = View.Automatico }))
            {
                // Configs is changed only after the write succeeds, so a failed save leaves the
                // running flags unchanged.
                Configs.FlagAutomatica = View.Automatico;
                Configs.FlagNotification = View.Notificacoes;
                new MessagesDialog("Tudo certo 😁! Todas as configurações foram gravadas com sucesso!", false, false, false).ShowDialog(View);
                (View.Parent.FindForm() as MainForm).GoHome();
            } else
            {
                new MessagesDialog("Que pena 😢! Ocorreu um erro ao gravar as suas configurações.\n\nInforme ao suporte técnico o codigo do Erro: 500", false, false, false).ShowDialog(View);
            }
        }

        private async void TesteBancoClick(object sender, EventArgs e)
        {
            try
            {
                // This is a single round trip. Reading the result as int? lets a null result reach
                // the else branch instead of failing the conversion.
                var result = await DataAccess.QueryFirstAsync<int?>("SELECT 1");
                if (result == 1)
                {
                    new MessagesDialog("Tudo certo 😁! A integração do QuameVel com o seu banco de dados está funcionando perfeitamente!", false, false, false).ShowDialog(View);
                }
                else
                {
                    // Throwing here sends a wrong result into the same catch as a connection
                    // error, so both are logged and shown with one failure message.
                    throw new Exception("Consulta ao Banco não retornou o Valor esperado!");
                }
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog("Falha ao Testar Conexão com o Banco: " + ex.Message);
                new MessagesDialog("Que pena 😢! Existe uma falha de conexão do QuameVel com o seu banco de dados!", false, false, false).ShowDialog(View);
            }
        }
    }
}
