using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PelriRa;
using PelriRa.Views;
using Xunit;
using ZXing;

namespace Enterprise.Tests
{
    /// <summary>011 QuameVel: start, tokens, orders screen (poll, show, confirm and integrate, slip, reject, ready/dispatch, store status).</summary>
    public class QuameVelPedidosTests : QuameVelJanela
    {
        [Fact]
        public void SemLojaVinculadaAbreOsAjustesComAviso() => Rodar(() =>
        {
            Abrir(vinculada: false);

            // Without a linked store, this warning has to be answered before the settings screen
            // is shown.
            Responder("Vincule uma loja para começar a usar!");

            Tela<ConfiguracoesForm>();
        });

        [Fact]
        public void ComLojaVinculadaAbreOsPedidosEConectaALoja() => Rodar(() =>
        {
            Abrir();

            Tela<HomeForm>();
            Esperar(() => Ler(() => Campo<Label>(Janela, "lblLogGeral").Text).StartsWith("Tudo certo até aqui!"));
            // The token row is keyed by AuthCode without its hyphens.
            Assert.Equal("bearer", Consultar<string>("SELECT typeToken FROM ifoodtokens WHERE loja = @l", new { l = AuthCode.Replace("-", "") }));
        });

        [Fact]
        public void RenovaOTokenVencidoPeloRefreshToken() => Rodar(() =>
        {
            // A token valid for 7 seconds expires during the 8 second sleep below. One tick of the
            // token timer then has to replace it by using the refresh token.
            Abrir(validadeToken: 7);
            var home = Tela<HomeForm>();
            string loja = AuthCode.Replace("-", ""), primeiro = null;
            Esperar(() => (primeiro = Consultar<string>("SELECT accessToken FROM ifoodtokens WHERE loja = @loja", new { loja })) != null);

            Thread.Sleep(8000);
            Disparar(home, "tToken");

            Esperar(() => Consultar<string>("SELECT accessToken FROM ifoodtokens WHERE loja = @loja", new { loja }) != primeiro);
            Assert.Contains(Servidor.Recebidos, r => r.Contains("grantType=refresh_token"));
        });

        [Fact]
        public void RecebePedidoPeloPollingGuardaConfirmaOEventoEMostraNaGrade() => Rodar(() =>
        {
            Abrir();
            string id = (string)NovoPedido()["id"];

            var home = ReceberPedidos();

            // The grid shows PENDENTE, while the table keeps iFood's own PLACED along with the
            // number and name taken from the order file.
            Esperar(() => Status(home, id) == "PENDENTE");
            Assert.Equal("PLACED|4321|MARIA QUAMEVEL", Consultar<string>("SELECT CONCAT(status, '|', numero, '|', nome) FROM ifoodpedidos WHERE idPedido = @id", new { id }));
            Esperar(() => Servidor.Recebidos.Any(r => r.StartsWith("POST /order/v1.0/events/acknowledgment")));
            // Only polling requests are counted, and the recorded list is read under its lock.
            Func<int> polls = () => { lock (Servidor.Recebidos) return Servidor.Recebidos.Count(r => r.StartsWith("GET /order/v1.0/events:polling")); };
            int antes = polls();
            Disparar(home, "tPedidos");   // the acknowledged event is not served again: still one row
            Esperar(() => polls() > antes);
            // A further second lets any duplicate row appear before the count is checked.
            Thread.Sleep(1000);
            Assert.Equal(1, Ler(() => Campo<DataGridView>(home, "dgvPedidos").Rows.Cast<DataGridViewRow>()
                .Count(r => (r.DataBoundItem as Equin.ApplicationFramework.ObjectView<PelriRa.Models.PedidoGridModel>)?.Object.IdPedido == id)));
            Assert.False(Ler(() => Campo<Button>(home, "btnRejeitar").Enabled));   // no order chosen yet
        });

        [Fact]
        public void MostraOPedidoComItemSemVinculoEmVermelhoEOQRCodeDoLocalizador() => Rodar(() =>
        {
            Abrir();
            CadastrosDoElmeVex();
            // Item 2 gets code P110999, which matches no product created by CadastrosDoElmeVex
            // (110001 and 110002), so that item has no link.
            var pedido = NovoPedido("P110999");
            string id = (string)pedido["id"], localizador = (string)pedido["customer"]["phone"]["localizer"];
            var home = ReceberPedidos();

            ClicarNaLinha(home, id);

            // Choosing an order with an unlinked item first shows this notice, which has to be
            // answered.
            Responder("Itens em vermelho indicam que o produto não esta associado");
            Assert.Contains("MARIA QUAMEVEL", Ler(() => Campo<RichTextBox>(home, "rtxtPedido").Text));
            var itens = Ler(() => Campo<TreeView>(home, "tvItens").Nodes.Cast<TreeNode>().Select(n => n.Text + "|" + (n.ForeColor == Color.Red)).ToArray());
            // Only the unlinked item is red: "2x REFRIGERANTE" ends in True.
            Assert.Equal(new[] { "1x PIZZA GRANDE R$55,00|False", "2x REFRIGERANTE R$12,00|True" }, itens);
            // The image is copied on the UI thread so that it can be decoded on the test thread.
            var qr = Ler(() => new Bitmap(Campo<PictureBox>(home, "pbQRCode").Image));
            Assert.Equal(localizador, new BarcodeReader().Decode(qr).Text);
            // The QR code is also saved as a JPEG named after the localizer in the QRCode folder.
            Assert.True(File.Exists(Path.Combine(Sistema, @"QuameVel\QRCode\" + localizador + ".jpg")));
        });

        [Fact]
        public void ConfirmaOPedidoEIntegraNoDeliveryDoElmeVex() => Rodar(() =>
        {
            Abrir();
            CadastrosDoElmeVex();
            string id = (string)NovoPedido()["id"];
            var home = ReceberPedidos();
            AbrirPedido(home, id);
            // Confirmation is possible only once the order's details have loaded.
            Esperar(() => Ler(() => Campo<Button>(home, "btnConfirmar").Enabled));

            Clicar(home, "btnConfirmar");

            // Delivery.Integracao holds the iFood order id, so a row with it shows that the order
            // was integrated.
            Esperar(() => Consultar<int?>("SELECT idPedido FROM Delivery WHERE Integracao = @id", new { id }) != null);
            Assert.Equal("CONFIRMED", (string)Servidor.Pedidos[id]["status"]);
            Assert.Equal("4321|RUA DOS TESTES|70.00|ENTREGAR NO ENDERECO|IFOOD|1", Consultar<string>(
                "SELECT CONCAT(PedidoIfood, '|', Endereco, '|', TotalIfood, '|', TipoEntrega, '|', Origem, '|', Pago) FROM Delivery WHERE Integracao = @id", new { id }));
            // Items store the unit price: the tree's "2x REFRIGERANTE R$12,00" becomes 110002 2
            // 6.00, since 2 × 6.00 = 12.00. NULLIF turns an empty note into null, so CONCAT_WS
            // leaves it out.
            Assert.Equal("110001 1 55.00 SEM CEBOLA \\1 BORDA RECHEADA|110002 2 6.00", Consultar<string>(
                "SELECT GROUP_CONCAT(CONCAT_WS(' ', i.idProduto, i.qtde, i.valor, NULLIF(i.Obs, '')) ORDER BY i.idProduto SEPARATOR '|') FROM idelivery i JOIN Delivery d ON d.idPedido = i.idpedido WHERE d.Integracao = @id", new { id }));
            // The order has two payments, joined smallest first.
            Assert.Equal("5.00|70.00", Consultar<string>(
                "SELECT GROUP_CONCAT(p.Valor ORDER BY p.Valor SEPARATOR '|') FROM dpagamentos p JOIN Delivery d ON d.idPedido = p.Pedido WHERE d.Integracao = @id", new { id }));
        });

        [Fact]
        public void NoModoAutomaticoConfirmaEIntegraSozinho() => Rodar(() =>
        {
            // In automatic mode, one polling tick confirms and integrates the order with no click.
            Abrir(automatico: true);
            CadastrosDoElmeVex();
            string id = (string)NovoPedido()["id"];

            ReceberPedidos();

            Esperar(() => Consultar<int?>("SELECT idPedido FROM Delivery WHERE Integracao = @id", new { id }) != null);
            Assert.Equal("CONFIRMED", (string)Servidor.Pedidos[id]["status"]);
        });

        [Fact]
        public void ImprimePedidoNaoIntegradoQuandoUmProdutoNaoTemVinculo() => Rodar(() =>
        {
            Abrir(automatico: true);
            CadastrosDoElmeVex();
            string id = (string)NovoPedido("P110999")["id"];
            // Going one second back keeps a slip printed in the same second as the order. The wait
            // below allows 150 s for printing.
            var antes = DateTime.Now.AddSeconds(-1);

            ReceberPedidos();

            string texto = null;
            Esperar(() => (texto = Impressora.Impresso(antes, id)) != null, 150);
            Assert.Contains("PEDIDO NÃO INTEGRADO", texto);
            Assert.Contains("MOTIVO : PRODUTO SEM VÍNCULO COM O IFOOD!", texto);
            Assert.Contains("2x REFRIGERANTE = 12,00", texto);
            Assert.Equal("CONFIRMED", (string)Servidor.Pedidos[id]["status"]);
            // The unlinked order is still confirmed on iFood, but no Delivery row is written.
            Assert.Null(Consultar<int?>("SELECT idPedido FROM Delivery WHERE Integracao = @id", new { id }));
        });

        [Fact]
        public void SemImpressoraOPedidoAceitoComErrosTambemEConfirmado() => Rodar(() =>
        {
            // The slip printer setting is set to "Não Imprimir" for this test only. It is restored
            // afterwards to its previous value, or to "PDF" if there was none.
            using (var config = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\VB and VBA Program Settings\ElmeVex\Config"))
            {
                object impressora = config.GetValue("ImpCupom");
                config.SetValue("ImpCupom", "Não Imprimir");
                try
                {
                    Abrir(automatico: true);
                    CadastrosDoElmeVex();
                    string id = (string)NovoPedido("P110999")["id"];

                    ReceberPedidos();

                    // Even with printing turned off, the order with an unlinked item reaches
                    // CONFIRMED and still is not integrated.
                    Esperar(() => (string)Servidor.Pedidos[id]["status"] == "CONFIRMED", 150);
                    Assert.Null(Consultar<int?>("SELECT idPedido FROM Delivery WHERE Integracao = @id", new { id }));
                }
                finally { config.SetValue("ImpCupom", impressora ?? "PDF"); }
            }
        });

        [Fact]
        public void RejeitaOPedidoComOMotivoEscolhido() => Rodar(() =>
        {
            Abrir();
            CadastrosDoElmeVex();
            string id = (string)NovoPedido()["id"];
            var home = ReceberPedidos();
            AbrirPedido(home, id);
            Esperar(() => Ler(() => Campo<Button>(home, "btnRejeitar").Enabled));

            Clicar(home, "btnRejeitar");
            var dialogo = Dialogo<RejeitarDialog>();
            dialogo.Invoke(new MethodInvoker(() => Campo<ComboBox>(dialogo, "cmbMotivo").SelectedIndex = 3));
            Clicar(dialogo, "btnOK");

            Responder("Solicitação de cancelamento enviada com Sucesso");
            Assert.Equal("CANCELLED", (string)Servidor.Pedidos[id]["status"]);
            Assert.Equal("504", (string)Servidor.Pedidos[id]["cancellation"]["cancellationCode"]);
            // After the request the grid shows ATUALIZANDO, not the order's final status.
            Assert.Equal("ATUALIZANDO", Status(home, id));
        });

        [Fact]
        public void PedidoProntoViraDespachadoNoIFoodPeloIFoodStatus() => Rodar(() =>
        {
            Abrir(automatico: true);
            CadastrosDoElmeVex();
            string id = (string)NovoPedido()["id"];
            var home = ReceberPedidos();
            Esperar(() => (string)Servidor.Pedidos[id]["status"] == "CONFIRMED");
            Disparar(home, "tPedidos");
            Esperar(() => Status(home, id) == "CONFIRMADO");

            // Double-clicking the row asks whether to tell the courier the order is ready, and the
            // question quotes the order number 4321.
            ClicarNaLinha(home, id, "OnCellDoubleClick");
            Responder("Deseja notificar o entregador que o pedido (4321) está pronto?");
            Esperar(() => Consultar<int?>("SELECT status FROM ifoodstatus WHERE idifood = @id AND descricao = 'ENTREGANDO'", new { id }) == 0);
            Disparar(home, "tEntregue");

            Esperar(() => Consultar<int?>("SELECT status FROM ifoodstatus WHERE idifood = @id", new { id }) == 1);
            Assert.Equal("DISPATCHED", (string)Servidor.Pedidos[id]["status"]);
        });

        [Fact]
        public void MostraNoRodapeQueALojaEstaAberta() => Rodar(() =>
        {
            Abrir();
            ReceberPedidos();
            Esperar(() => Servidor.Recebidos.Any(r => r.StartsWith("GET /order/v1.0/events:polling")));

            Disparar(Janela, "tStatus");

            Esperar(() => Ler(() => Campo<Label>(Janela, "lblLogGeral").Text) == "PIZZARIA 011: Que legal! 😁 Sua loja esta funcionando muito bem!");
            // Besides the footer text, the program's stored status for the single store is OPENED.
            Assert.Equal(StatusLoja.OPENED, Configs.Credentials.Single().StatusLoja);
        });
    }
}
