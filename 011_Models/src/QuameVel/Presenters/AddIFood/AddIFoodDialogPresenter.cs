/*
 * Drives the iFood store-linking dialog over IAddIFoodDialogView. On load it shows a link code
 * already held or a prompt; a click on the code asks IntgrIFood for a new one and saves it to the
 * Configs.IFoodSettings file; Vincular stores the typed authorization code, merchant id and name
 * with the code's verifier. The view's UserCode is the shared state: it gates new requests, feeds
 * the links and supplies the verifier.
 */
using PelriRa.Models;
using PelriRa.Models.iFood;
using PelriRa.Views;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace PelriRa.Presenters
{
    public class AddIFoodDialogPresenter : Presenter<IAddIFoodDialogView>
    {
        public AddIFoodDialogPresenter(IAddIFoodDialogView addIFoodDialogView) : base(addIFoodDialogView)
        {
            View.CodeClick += CodeClick;
            View.Load += Load;
            View.LinkClick += LinkClick;
            View.VincularClick += VincularClick;
        }

        private void Load(object sender, EventArgs e)
        {
            // A code is shown only with a non-zero ExpiresIn and non-blank text; otherwise the
            // prompt stays and the links are hidden.
            if (View.UserCode != null && View.UserCode.ExpiresIn != 0 && !string.IsNullOrWhiteSpace(View.UserCode.UserCode))
            {
                MostrarCodigo();
            }
            else
            {
                View.Code = "Clique aqui para gerar o código de vínculo";
                View.ShowLinks = false;
            }
        }

        private async void CodeClick(object sender, EventArgs e)
        {
            // Any held code with a non-zero ExpiresIn blocks a new request, so clicks after a code
            // is generated do nothing.
            if (View.UserCode != null && View.UserCode.ExpiresIn != 0)
            {
                return;
            }
            UserCodeModel userCode = await IntgrIFood.GetUserCodeAsync();
            if (userCode == null || string.IsNullOrWhiteSpace(userCode.UserCode))
            {
                new MessagesDialog("Que pena 😢! Não foi possível gerar o código de vínculo com o iFood.").ShowDialog(View);
                return;
            }
            View.UserCode = userCode;
            // The file keeps the generated code until linking succeeds, when it is emptied.
            File.WriteAllText(Configs.IFoodSettings, userCode.ToString());
            MostrarCodigo();
        }

        private void LinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (Process process = new Process())
            {
                // The label's text is the URL itself, since MostrarCodigo puts the verification
                // URLs into LinkPage and LinkCode.
                process.StartInfo.FileName = (sender as LinkLabel).Text;
                process.Start();
            }
        }

        private void MostrarCodigo()
        {
            View.Code = View.UserCode.UserCode;
            View.LinkPage = View.UserCode.VerificationUrl;
            View.LinkCode = View.UserCode.VerificationUrlComplete;
            View.ShowLinks = true;
        }

        private async void VincularClick(object sender, EventArgs e)
        {
            // Linking needs the verifier of a generated code as well as the three typed fields.
            if (string.IsNullOrWhiteSpace(View.AuthCode) || string.IsNullOrWhiteSpace(View.MerchantId) || string.IsNullOrWhiteSpace(View.Nome)
                || string.IsNullOrWhiteSpace(View.UserCode?.AuthorizationCodeVerifier))
            {
                new MessagesDialog("Gere o código de vínculo e preencha o código de autorização, o ID e o nome da loja!").ShowDialog(View);
                return;
            }
            if (await DataAccess.ExecuteAsync("INSERT INTO lojaifood (AuthCode, Verifier, MerchantId, Nome, Terminal) VALUES (@AuthCode, @Verifier, @MerchantId, @Nome, @Terminal)",
                new { AuthCode = View.AuthCode.Trim(), Verifier = View.UserCode.AuthorizationCodeVerifier, MerchantId = View.MerchantId.Trim(), Nome = View.Nome.Trim(), Configs.Terminal }))
            {
                // Added only after the insert succeeds, with the same trimmed values, so the
                // in-memory list matches the stored row.
                Configs.Credentials.Add(new CredentialsModel
                {
                    AuthCode = View.AuthCode.Trim(),
                    AuthCodeVerifier = View.UserCode.AuthorizationCodeVerifier,
                    MerchantId = View.MerchantId.Trim(),
                    Nome = View.Nome.Trim()
                });
                File.WriteAllText(Configs.IFoodSettings, "");
                View.DialogResult = DialogResult.OK;
                View.Close();
            }
            else
            {
                new MessagesDialog("Que pena 😢! Ocorreu um erro ao vincular a sua loja.").ShowDialog(View);
            }
        }
    }
}
