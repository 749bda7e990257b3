using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PelriRa;
using PelriRa.Views;
using RaldeRa;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>011 QuameVel: settings, link a store, pause/resume, about, sales import.</summary>
    public class QuameVelAjustesTests : QuameVelJanela
    {
        [Fact]
        public void VinculaUmaLojaPeloCodigoDoUsuarioERecusaCampoVazio() => Rodar(() =>
        {
            Abrir(vinculada: false);
            Responder("Vincule uma loja");
            var ajustes = Tela<ConfiguracoesForm>();
            Clicar(ajustes, "btnAddIFood");
            var dialogo = Dialogo<AddIFoodDialog>();
            string codigo() => (string)dialogo.Invoke(new System.Func<string>(() => Campo<Label>(dialogo, "lblCode").Text));
            string inicial = codigo();

            dialogo.BeginInvoke(new MethodInvoker(() => Acionar(Campo<Label>(dialogo, "lblCode"), "OnClick")));
            Esperar(() => codigo() != inicial);
            var salvo = JObject.Parse(File.ReadAllText(Path.Combine(Sistema, @"QuameVel\ifoodsettings.json")));
            Assert.Equal(codigo(), (string)salvo["userCode"]);

            Clicar(dialogo, "btnVincular");
            Responder("preencha o código de autorização");
            Assert.Null(Consultar<string>("SELECT Nome FROM lojaifood WHERE Terminal = @Terminal", new { Terminal }));

            AuthCode = Servidor.Autorizar(codigo(), Loja);
            dialogo.Invoke(new MethodInvoker(() =>
            {
                Campo<ColoredTextBox>(dialogo, "txtLoja").Text = AuthCode;
                Campo<ColoredTextBox>(dialogo, "txtMerchant").Text = Loja;
                Campo<ColoredTextBox>(dialogo, "txtNome").Text = "PIZZARIA 011";
            }));
            Clicar(dialogo, "btnVincular");

            Esperar(() => Ler(() => Campo<DataGridView>(ajustes, "agvRemover").Rows.Count) == 1);
            Assert.Equal("PIZZARIA 011", Ler(() => Campo<DataGridView>(ajustes, "agvRemover").Rows[0].Cells[0].Value));
            Assert.Equal((string)salvo["authorizationCodeVerifier"],
                Consultar<string>("SELECT Verifier FROM lojaifood WHERE Terminal = @Terminal AND AuthCode = @AuthCode AND MerchantId = @Loja", new { Terminal, AuthCode, Loja }));

            Clicar(Janela, "btnHome");
            Tela<HomeForm>();
            Esperar(() => Consultar<string>("SELECT accessToken FROM ifoodtokens WHERE loja = @l", new { l = AuthCode.Replace("-", "") }) != null);
        });
    }
}
