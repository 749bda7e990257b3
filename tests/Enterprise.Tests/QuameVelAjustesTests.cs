/*
 * Drives the QuameVel settings screen, the store-linking dialog, the pause screen, the about box
 * and the sales import through their forms, using the helpers inherited from QuameVelJanela, and
 * checks the outcome in the database, in ifoodsettings.json and in the state of the test server.
 * Each test body runs inside Rodar and starts with Abrir; controls are read and changed through
 * Invoke, BeginInvoke or Ler, because they belong to the form's thread and not to the test thread.
 * Server-side steps, such as authorizing a user code, happen directly on Servidor between UI
 * steps.
 */
using System;
using System.Drawing;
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
            // The label belongs to the dialog's thread, so it is read through Invoke; this helper
            // gives the user code shown at the moment of the call.
            string codigo() => (string)dialogo.Invoke(new System.Func<string>(() => Campo<Label>(dialogo, "lblCode").Text));
            string inicial = codigo();

            // BeginInvoke keeps the test thread free while the click handler runs, so Esperar can
            // poll until the label shows a different code.
            dialogo.BeginInvoke(new MethodInvoker(() => Acionar(Campo<Label>(dialogo, "lblCode"), "OnClick")));
            Esperar(() => codigo() != inicial);
            var salvo = JObject.Parse(File.ReadAllText(Path.Combine(Sistema, @"QuameVel\ifoodsettings.json")));
            Assert.Equal(codigo(), (string)salvo["userCode"]);

            Clicar(dialogo, "btnVincular");
            // The link button is clicked with the authorization code field still empty; the
            // message is expected and no lojaifood row may exist afterwards.
            Responder("preencha o código de autorização");
            Assert.Null(Consultar<string>("SELECT Nome FROM lojaifood WHERE Terminal = @Terminal", new { Terminal }));

            // This plays the store owner authorizing the code on the portal. The server gives null
            // for a user code it never issued, so the code must be read after the refresh above.
            AuthCode = Servidor.Autorizar(codigo(), Loja);
            dialogo.Invoke(new MethodInvoker(() =>
            {
                Campo<ColoredTextBox>(dialogo, "txtLoja").Text = AuthCode;
                Campo<ColoredTextBox>(dialogo, "txtMerchant").Text = Loja;
                Campo<ColoredTextBox>(dialogo, "txtNome").Text = "PIZZARIA 011";
            }));
            // Validating is counted after the fields are filled. Focus moves from the inner
            // control of txtLoja to that of txtMerchant, which should validate the store field
            // exactly once.
            int validacoes = 0, aoSair = 0;   // leaving the store field validates it once
            dialogo.Invoke(new MethodInvoker(() => { Campo<ColoredTextBox>(dialogo, "txtLoja").Validating += (s, e) => validacoes++; Campo<ColoredTextBox>(dialogo, "txtLoja").Controls[0].Focus(); }));
            dialogo.Invoke(new MethodInvoker(() => Campo<ColoredTextBox>(dialogo, "txtMerchant").Controls[0].Focus()));
            // Esperar polls until at least one validation has run, and aoSair keeps that count so
            // the assert below can require exactly one.
            Esperar(() => (aoSair = (int)dialogo.Invoke(new System.Func<int>(() => validacoes))) > 0);
            Clicar(dialogo, "btnVincular");

            Esperar(() => Ler(() => Campo<DataGridView>(ajustes, "agvRemover").Rows.Count) == 1);
            Assert.Equal(1, aoSair);
            Assert.Equal("PIZZARIA 011", Ler(() => Campo<DataGridView>(ajustes, "agvRemover").Rows[0].Cells[0].Value));
            // The verifier stored for the linked store must be the one saved in ifoodsettings.json
            // together with the user code.
            Assert.Equal((string)salvo["authorizationCodeVerifier"],
                Consultar<string>("SELECT Verifier FROM lojaifood WHERE Terminal = @Terminal AND AuthCode = @AuthCode AND MerchantId = @Loja", new { Terminal, AuthCode, Loja }));

            Clicar(Janela, "btnHome");
            Tela<HomeForm>();
            // A token row is looked up by the authorization code with its hyphens removed; it only
            // appears after the home screen is shown.
            Esperar(() => Consultar<string>("SELECT accessToken FROM ifoodtokens WHERE loja = @l", new { l = AuthCode.Replace("-", "") }) != null);
        });

        [Fact]
        public void AjustesGravamOsModosTestamOBancoEExcluemALoja() => Rodar(() =>
        {
            Abrir();
            Tela<HomeForm>();
            Clicar(Janela, "btnConfigs");
            var ajustes = Tela<ConfiguracoesForm>();
            var grade = Campo<DataGridView>(ajustes, "agvRemover");
            Esperar(() => Ler(() => grade.Rows.Count == 1 && (string)grade.Rows[0].Cells[0].Value == "PIZZARIA 011"));

            Clicar(ajustes, "btnTesteBanco");
            Responder("funcionando perfeitamente!");
            Clicar(ajustes, "btnPlay");
            Ler(() => Campo<CheckBox>(ajustes, "sbtnAutomatico").Checked = true);
            Clicar(ajustes, "btnSalvar");
            Responder("Todas as configurações foram gravadas com sucesso!");
            Tela<HomeForm>();
            // GROUP_CONCAT ordered by Variavel gives "1|1" only when exactly two settings rows
            // exist for 'Todas' on this terminal and both hold 1, after the play button and the
            // automatic switch were saved.
            Assert.Equal("1|1", Consultar<string>("SELECT GROUP_CONCAT(Valor ORDER BY Variavel SEPARATOR '|') FROM configlojas WHERE Loja = 'Todas' AND Terminal = @Terminal", new { Terminal }));
            Assert.True(Configs.FlagAutomatica);

            Clicar(Janela, "btnConfigs");
            ajustes = Tela<ConfiguracoesForm>();
            grade = Campo<DataGridView>(ajustes, "agvRemover");
            Esperar(() => Ler(() => grade.Rows.Count) == 1);
            // Cell (column 1, row 0) is the delete cell. BeginInvoke keeps the test free to answer
            // the confirmation while the click handler waits on it.
            ajustes.BeginInvoke(new MethodInvoker(() => Acionar(grade, "OnCellClick", new DataGridViewCellEventArgs(1, 0))));
            Responder("Tem certeza que deseja excluir a loja PIZZARIA 011");
            Esperar(() => Ler(() => grade.Rows.Count) == 0);
            Assert.Null(Consultar<string>("SELECT Nome FROM lojaifood WHERE Terminal = @Terminal", new { Terminal }));
            Assert.Empty(Configs.Credentials);
        });

        [Fact]
        public void PausaALojaPorMinutosEARetoma() => Rodar(() =>
        {
            // With a store zone 3 h behind UTC, a pause whose start or end is sent in the wrong
            // zone would not be active now, and the status would not turn PAUSED.
            Environment.SetEnvironmentVariable("TZ", "America/Sao_Paulo");   // a store 3 h behind UTC: the pause is sent at the real time
            TimeZoneInfo.ClearCachedData();
            Abrir();
            ReceberPedidos();
            Clicar(Janela, "btnPausar");
            var pausar = Tela<PausarForm>();
            Esperar(() => Ler(() => Campo<Panel>(pausar, "pLojas").Controls.Count) == 1);
            var linha = Ler(() => Campo<Panel>(pausar, "pLojas").Controls.OfType<PausarRow>().Single());
            Assert.Equal("PIZZARIA 011", Ler(() => linha.Loja));
            Assert.NotEqual(Color.White, Ler(() => Campo<Label>(pausar, "lblMinutos").ForeColor));   // readable on the white form

            Ler(() => Campo<TextBox>(pausar, "txtMinutos").Text = "90");
            // A value of 90 minutes is brought down to 60 as soon as it is typed.
            Assert.Equal("60", Ler(() => Campo<TextBox>(pausar, "txtMinutos").Text));
            Ler(() => Campo<TextBox>(pausar, "txtMinutos").Text = "5");
            Clicar(pausar, "btnPausar");

            Esperar(() => Servidor.Interrupcoes.Count == 1);
            var pausa = Servidor.Interrupcoes.Values.Single();
            // The interruption sent to the server spans exactly the 5 minutes typed, whatever time
            // zone its start and end carry.
            Assert.Equal(5, ((DateTime)pausa["end"] - (DateTime)pausa["start"]).TotalMinutes);
            Esperar(() => Consultar<string>("SELECT InterruptionId FROM lojaifood WHERE Terminal = @Terminal", new { Terminal }) == (string)pausa["id"]);
            Esperar(() => Ler(() => Campo<Label>(linha, "lblContagem").Text) == "05 min");
            // Firing the status timer makes the app query the store status; with an interruption
            // active now, it should mark the store PAUSED.
            Disparar(Janela, "tStatus");
            Esperar(() => Configs.Credentials.Single().StatusLoja == StatusLoja.PAUSED);

            // A second click on the same button resumes the store: the interruption is deleted on
            // the server and InterruptionId becomes an empty string, not NULL.
            Clicar(pausar, "btnPausar");
            Responder("As suas lojas selecionadas abrirão em alguns segundos");
            Assert.Empty(Servidor.Interrupcoes);
            Esperar(() => Consultar<string>("SELECT InterruptionId FROM lojaifood WHERE Terminal = @Terminal", new { Terminal }) == "");
            Esperar(() => Ler(() => Campo<Label>(linha, "lblContagem").Text) == "");
        });

        [Fact]
        public void SobreAbrePeloMenuComAVersao() => Rodar(() =>
        {
            Abrir();
            Tela<HomeForm>();

            Clicar(Janela, "btnSobre");

            var sobre = Tela<SobreForm>();
            Assert.Equal("Versão: " + Application.ProductVersion, Ler(() => Campo<Label>(sobre, "lblVersao").Text));
            Assert.NotEqual(Color.White, Ler(() => Campo<Label>(sobre, "lblVersao").ForeColor));
        });

        [Fact]
        public void ImportaAsVendasDoFinanceiroDoIFood() => Rodar(() =>
        {
            Abrir();
            string id = (string)NovoPedido()["id"];
            var home = ReceberPedidos();

            // The sales timer imports the store's financial sales into ifoodvendas.
            Disparar(home, "tVendas");

            // The row holds the order's status, which is still PLACED because the order was only
            // received and never confirmed, then its payment method, its order amount, subtotal
            // and delivery fee, and the benefit sponsored by iFood.
            Esperar(() => Consultar<string>("SELECT CONCAT(status, '|', metodoPagamento, '|', gmv, '|', totalBag, '|', deliveryFee, '|', benefitIfood) FROM ifoodvendas WHERE id = @id", new { id })
                == "PLACED|CREDIT|70.00|67.00|8.00|5.00");
        });
    }
}
