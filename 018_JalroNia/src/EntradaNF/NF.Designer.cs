using System.Drawing;
using System.Windows.Forms;

namespace EntradaNF
{
    partial class NF
    {
        private System.ComponentModel.IContainer components = null;

        private Button btnNovo, btnOK, btnAlterarNF, btnExcluirNota, btnLocalizarNota, btnFornecedor, btnCFOP_NF, btnPainel;
        private Button btnProduto, btnLimpar, btnIncluirProduto, btnAlterarProdutoNF, btnAlterarProduto, btnExcluirProduto;
        private Button btnInserirLanc, btnExcluirLanc, btnOKLanc;
        private CheckBox cbEnergia, cbFrete, cbPagoLanc, cbBonificacao, cbConsignados, cbValor;
        private ComboBox cmbFornecedor, cmbEstAmx, cmbCentroCustoLanc, cmbGrupoCustoLanc, cmbMunicipio, cmbProdutos, cmbUF;
        private ComboBox txtCFOPNota, txtCFOPProduto, txtCSTProduto;
        private DataGridView dgv, dgvLanc;
        private DateTimePicker dtVencLanc, txtDataEmissao, txtDataSaida, txtHora;
        private ErrorProvider error;
        private GroupBox gbCofFob, gbNF, gbNotaFiscal, gbProduto, gbProdutosInseridos;
        private Label lbSubserie, lblAliquota, label58, label12;
        private MaskedTextBox txtCEP, txtCNPJFornecedor;
        private Panel panelLanc;
        private ProgressBar barraprogresso;
        private RadioButton rbCIF, rbFOB;
        private TabControl tabControl1;
        private TabPage tab1, tab3;
        private TextBox lblTotalProd, lblTotalProduto, txtAliquota, txtBairro, txtBaseCalcICMS_STNota, txtBaseCalculoICMSNota, txtDesconto;
        private TextBox txtDescontoNF, txtEndereco, txtFreteProd, txtIDNF, txtIE, txtIsento, txtModelo, txtNCM, txtNaturezaOpNota;
        private TextBox txtNaturezaOpProduto, txtNumeroNota, txtOutrasDespNota, txtOutros, txtPIS, txtProdIsento, txtProdOutros;
        private TextBox txtQuantidadeProduto, txtSerie, txtSubserie, txtUnidadeProduto, txtValFreteNota, txtValICMS_STNota;
        private TextBox txtValIpiProduto, txtValProduto, txtValSeguroNota, txtValTotalIPINota, txtValTotalNota, txtValorICMSNota;
        private TextBox txtValorLanc, txtValorTotalProdutos, txtchave, txtAliqICMSProduto, txtBaseFCP, txtPorFCP, txtQuantidadeProdUn;
        private TextBox txtRetFCP, txtValBaseCalcICMSProduto, txtValBc_STProduto, txtValFCP, txtValICMSST, txtValorFCP;

        /// <summary>Põe o controle em pai, com o rótulo em cima (quando há).</summary>
        private T Campo<T>(Control pai, T controle, string nome, string rotulo, int x, int y, int largura) where T : Control
        {
            if (rotulo != null)
            {
                pai.Controls.Add(new Label { Text = rotulo, Location = new Point(x, y), AutoSize = true });
            }
            controle.Name = nome;
            controle.Location = new Point(x, y + 15);
            controle.Width = largura;
            pai.Controls.Add(controle);
            return controle;
        }

        private Button Botao(Control pai, string nome, string texto, Image imagem, int x, int y, int largura)
        {
            return Campo(pai, new Button { Text = texto, Image = imagem, Height = 32, TextImageRelation = TextImageRelation.ImageBeforeText }, nome, null, x, y - 15, largura);
        }

        private TextBox Valor(Control pai, string nome, string rotulo, int x, int y, int largura)
        {
            TextBox caixa = Campo(pai, new TextBox { TextAlign = HorizontalAlignment.Right }, nome, rotulo, x, y, largura);
            caixa.KeyPress += txtDesconto_KeyPress;
            return caixa;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            error = new ErrorProvider(components) { ContainerControl = this };
            panelLanc = new Panel { Name = "panelLanc", Location = new Point(240, 150), Size = new Size(520, 330), BorderStyle = BorderStyle.FixedSingle, Visible = false };
            tabControl1 = new TabControl { Name = "tabControl1", Location = new Point(10, 50), Size = new Size(980, 560) };
            tab1 = new TabPage { Name = "tab1", Text = "Nota Fiscal" };
            tab3 = new TabPage { Name = "tab3", Text = "Produtos" };
            tabControl1.TabPages.AddRange(new[] { tab1, tab3 });
            gbNF = new GroupBox { Name = "gbNF", Text = "Dados da nota", Location = new Point(10, 5), Size = new Size(950, 225), Enabled = false };
            gbNotaFiscal = new GroupBox { Name = "gbNotaFiscal", Text = "Valores da nota", Location = new Point(10, 235), Size = new Size(950, 110), Enabled = false };
            gbProduto = new GroupBox { Name = "gbProduto", Text = "Produto", Location = new Point(10, 5), Size = new Size(950, 215), Enabled = false };
            gbProdutosInseridos = new GroupBox { Name = "gbProdutosInseridos", Text = "Produtos inseridos", Location = new Point(330, 220), Size = new Size(630, 48), Enabled = false };
            tab1.Controls.AddRange(new Control[] { gbNF, gbNotaFiscal });
            tab3.Controls.AddRange(new Control[] { gbProduto, gbProdutosInseridos });
            Controls.AddRange(new Control[] { panelLanc, tabControl1 });

            // barra de cima
            btnNovo = Botao(this, "btnNovo", "Nova", Properties.Resources.novanota1, 10, 10, 95);
            btnOK = Botao(this, "btnOK", "Gravar", Properties.Resources.salvar, 110, 10, 95);
            btnAlterarNF = Botao(this, "btnAlterarNF", "Alterar", Properties.Resources.alterarnota, 210, 10, 95);
            btnExcluirNota = Botao(this, "btnExcluirNota", "Excluir", Properties.Resources.delete, 310, 10, 95);
            btnLocalizarNota = Botao(this, "btnLocalizarNota", "Localizar", Properties.Resources.lupa, 410, 10, 95);
            btnOK.Enabled = btnAlterarNF.Enabled = btnExcluirNota.Enabled = false;
            txtIDNF = Campo(this, new TextBox(), "txtIDNF", "Chave de acesso da NF-e", 520, 0, 300);
            barraprogresso = Campo(this, new ProgressBar { Visible = false }, "barraprogresso", null, 830, 0, 160);

            // dados da nota e do fornecedor
            txtModelo = Campo(gbNF, new TextBox(), "txtModelo", "Modelo", 10, 18, 45);
            txtSerie = Campo(gbNF, new TextBox(), "txtSerie", "Série", 65, 18, 40);
            txtNumeroNota = Campo(gbNF, new TextBox(), "txtNumeroNota", "Número", 115, 18, 80);
            txtCFOPNota = Campo(gbNF, new ComboBox(), "txtCFOPNota", "CFOP", 205, 18, 60);
            btnCFOP_NF = Campo(gbNF, new Button { Image = Properties.Resources.lupa, Height = 23 }, "btnCFOP_NF", null, 268, 18, 25);
            txtNaturezaOpNota = Campo(gbNF, new TextBox(), "txtNaturezaOpNota", "Natureza da operação", 300, 18, 300);
            txtchave = Campo(gbNF, new TextBox { ReadOnly = true }, "txtchave", "Chave gravada", 610, 18, 330);
            // a nota aberta escreve a data do banco (com a hora) no texto das datas: o formato o lê
            txtDataEmissao = Campo(gbNF, new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm:ss" }, "txtDataEmissao", "Emissão", 10, 58, 150);
            txtDataSaida = Campo(gbNF, new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm:ss" }, "txtDataSaida", "Entrada", 170, 58, 150);
            txtHora = Campo(gbNF, new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true }, "txtHora", "Hora", 330, 58, 80);
            cbFrete = Campo(gbNF, new CheckBox { Text = "Frete" }, "cbFrete", null, 420, 58, 60);
            gbCofFob = Campo(gbNF, new GroupBox { Height = 38, Visible = false }, "gbCofFob", null, 480, 48, 120);
            rbCIF = Campo(gbCofFob, new RadioButton { Text = "CIF", Checked = true }, "rbCIF", null, 10, -2, 50);
            rbFOB = Campo(gbCofFob, new RadioButton { Text = "FOB" }, "rbFOB", null, 65, -2, 50);
            lbSubserie = Campo(gbNF, new Label { Text = "Subsérie", Visible = false, AutoSize = true }, "lbSubserie", null, 605, 43, 60);
            txtSubserie = Campo(gbNF, new TextBox { Visible = false }, "txtSubserie", null, 605, 58, 50);
            cbEnergia = Campo(gbNF, new CheckBox { Text = "Energia" }, "cbEnergia", null, 665, 58, 75);
            lblAliquota = Campo(gbNF, new Label { Text = "Alíquota", Visible = false, AutoSize = true }, "lblAliquota", null, 745, 43, 60);
            txtAliquota = Valor(gbNF, "txtAliquota", null, 745, 58, 60);
            txtAliquota.Visible = false;
            cmbFornecedor = Campo(gbNF, new ComboBox { AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.ListItems }, "cmbFornecedor", "Fornecedor", 10, 98, 350);
            btnFornecedor = Campo(gbNF, new Button { Image = Properties.Resources.lupa, Height = 23 }, "btnFornecedor", null, 363, 98, 25);
            txtCNPJFornecedor = Campo(gbNF, new MaskedTextBox { Mask = @"00\.000\.000/0000-00" }, "txtCNPJFornecedor", "CNPJ", 400, 98, 130);
            txtIE = Campo(gbNF, new TextBox(), "txtIE", "IE", 540, 98, 110);
            cbBonificacao = Campo(gbNF, new CheckBox { Text = "Bonificação" }, "cbBonificacao", null, 660, 98, 100);
            cbConsignados = Campo(gbNF, new CheckBox { Text = "Consignados" }, "cbConsignados", null, 770, 98, 110);
            txtEndereco = Campo(gbNF, new TextBox(), "txtEndereco", "Endereço", 10, 138, 300);
            txtBairro = Campo(gbNF, new TextBox(), "txtBairro", "Bairro", 320, 138, 150);
            txtCEP = Campo(gbNF, new MaskedTextBox { Mask = "00000-000" }, "txtCEP", "CEP", 480, 138, 80);
            cmbUF = Campo(gbNF, new ComboBox(), "cmbUF", "UF", 570, 138, 50);
            cmbMunicipio = Campo(gbNF, new ComboBox { AutoCompleteMode = AutoCompleteMode.Suggest, AutoCompleteSource = AutoCompleteSource.ListItems }, "cmbMunicipio", "Município", 630, 138, 220);
            btnPainel = Botao(gbNF, "btnPainel", "Lançar vencimentos", Properties.Resources.calendario, 10, 185, 180);

            // valores da nota
            txtBaseCalculoICMSNota = Valor(gbNotaFiscal, "txtBaseCalculoICMSNota", "Base ICMS", 10, 18, 105);
            txtValorICMSNota = Valor(gbNotaFiscal, "txtValorICMSNota", "Valor ICMS", 127, 18, 105);
            txtBaseCalcICMS_STNota = Valor(gbNotaFiscal, "txtBaseCalcICMS_STNota", "Base ICMS ST", 244, 18, 105);
            txtValICMS_STNota = Valor(gbNotaFiscal, "txtValICMS_STNota", "Valor ICMS ST", 361, 18, 105);
            txtValorTotalProdutos = Valor(gbNotaFiscal, "txtValorTotalProdutos", "Total produtos", 478, 18, 105);
            txtValFreteNota = Valor(gbNotaFiscal, "txtValFreteNota", "Frete", 595, 18, 105);
            txtValSeguroNota = Valor(gbNotaFiscal, "txtValSeguroNota", "Seguro", 712, 18, 105);
            txtDescontoNF = Valor(gbNotaFiscal, "txtDescontoNF", "Desconto", 829, 18, 105);
            txtOutrasDespNota = Valor(gbNotaFiscal, "txtOutrasDespNota", "Outras despesas", 10, 58, 105);
            txtValTotalIPINota = Valor(gbNotaFiscal, "txtValTotalIPINota", "IPI", 127, 58, 105);
            txtPIS = Valor(gbNotaFiscal, "txtPIS", "PIS", 244, 58, 105);
            txtOutros = Valor(gbNotaFiscal, "txtOutros", "Outros", 361, 58, 105);
            txtIsento = Valor(gbNotaFiscal, "txtIsento", "Isento", 478, 58, 105);
            label58 = Campo(gbNotaFiscal, new Label { Text = "FCP ST", AutoSize = true }, "label58", null, 595, 43, 105);
            txtValorFCP = Valor(gbNotaFiscal, "txtValorFCP", null, 595, 58, 105);
            txtRetFCP = Valor(gbNotaFiscal, "txtRetFCP", "FCP ST retido", 712, 58, 105);
            txtValTotalNota = Valor(gbNotaFiscal, "txtValTotalNota", "Total da nota", 829, 58, 105);

            // produto
            label12 = Campo(gbProduto, new Label { Text = "Produto", AutoSize = true }, "label12", null, 10, 3, 100);
            cmbProdutos = Campo(gbProduto, new ComboBox { AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.ListItems }, "cmbProdutos", null, 10, 18, 380);
            btnProduto = Campo(gbProduto, new Button { Image = Properties.Resources.produto, Height = 23 }, "btnProduto", null, 393, 18, 25);
            txtUnidadeProduto = Campo(gbProduto, new TextBox(), "txtUnidadeProduto", "Unidade", 430, 18, 50);
            txtNCM = Campo(gbProduto, new TextBox(), "txtNCM", "NCM", 490, 18, 80);
            txtCFOPProduto = Campo(gbProduto, new ComboBox(), "txtCFOPProduto", "CFOP", 580, 18, 60);
            txtNaturezaOpProduto = Campo(gbProduto, new TextBox { ReadOnly = true }, "txtNaturezaOpProduto", "Natureza da operação", 650, 18, 290);
            txtCSTProduto = Campo(gbProduto, new ComboBox(), "txtCSTProduto", "CST/CSOSN", 10, 58, 60);
            txtCSTProduto.Items.AddRange(new object[] { "000", "010", "020", "030", "040", "041", "050", "051", "060", "070", "090",
                "101", "102", "103", "201", "202", "203", "300", "400", "500", "900" });
            cmbEstAmx = Campo(gbProduto, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "cmbEstAmx", "Entra em", 80, 58, 110);
            cmbEstAmx.Items.AddRange(new object[] { "Estoque", "Almoxarifado" });
            txtQuantidadeProduto = Valor(gbProduto, "txtQuantidadeProduto", "Quantidade", 200, 58, 80);
            txtQuantidadeProdUn = Valor(gbProduto, "txtQuantidadeProdUn", "Unid. por caixa", 290, 58, 80);
            txtValProduto = Valor(gbProduto, "txtValProduto", "Valor unitário", 380, 58, 80);
            txtDesconto = Campo(gbProduto, new TextBox { TextAlign = HorizontalAlignment.Right }, "txtDesconto", "Desconto", 470, 58, 80);
            txtFreteProd = Valor(gbProduto, "txtFreteProd", "Frete", 560, 58, 80);
            lblTotalProd = Campo(gbProduto, new TextBox { ReadOnly = true, TextAlign = HorizontalAlignment.Right }, "lblTotalProd", "Total", 650, 58, 110);
            txtValBaseCalcICMSProduto = Campo(gbProduto, new TextBox { TextAlign = HorizontalAlignment.Right }, "txtValBaseCalcICMSProduto", "Base ICMS", 10, 98, 90);
            txtAliqICMSProduto = Valor(gbProduto, "txtAliqICMSProduto", "Alíquota ICMS", 110, 98, 80);
            txtValBc_STProduto = Valor(gbProduto, "txtValBc_STProduto", "Base ICMS ST", 200, 98, 90);
            txtValICMSST = Valor(gbProduto, "txtValICMSST", "Valor ICMS ST", 300, 98, 80);
            txtValIpiProduto = Valor(gbProduto, "txtValIpiProduto", "IPI", 390, 98, 80);
            txtProdOutros = Valor(gbProduto, "txtProdOutros", "Outros", 480, 98, 80);
            txtProdIsento = Valor(gbProduto, "txtProdIsento", "Isento", 570, 98, 80);
            txtBaseFCP = Valor(gbProduto, "txtBaseFCP", "Base FCP ST", 10, 138, 90);
            txtPorFCP = Valor(gbProduto, "txtPorFCP", "% FCP ST", 110, 138, 80);
            txtValFCP = Valor(gbProduto, "txtValFCP", "Valor FCP ST", 200, 138, 80);
            cbValor = Campo(gbProduto, new CheckBox { Text = "Manter CFOP e CST" }, "cbValor", null, 300, 138, 160);
            btnLimpar = Botao(gbProduto, "btnLimpar", "Limpar", Properties.Resources.limpar, 480, 165, 95);
            btnIncluirProduto = Botao(tab3, "btnIncluirProduto", "Incluir produto", Properties.Resources.novo, 10, 230, 150);
            btnAlterarProdutoNF = Botao(tab3, "btnAlterarProdutoNF", "Alterar produtos", Properties.Resources.alterarnota, 170, 230, 150);
            btnIncluirProduto.Enabled = btnAlterarProdutoNF.Enabled = false;
            btnAlterarProduto = Botao(gbProdutosInseridos, "btnAlterarProduto", "Alterar produto", Properties.Resources.alterarnota, 10, 13, 140);
            btnExcluirProduto = Botao(gbProdutosInseridos, "btnExcluirProduto", "Excluir produto", Properties.Resources.excluir, 160, 13, 140);
            btnAlterarProduto.Enabled = btnExcluirProduto.Enabled = false;
            gbProdutosInseridos.Controls.Add(new Label { Text = "Total dos produtos", Location = new Point(330, 20), AutoSize = true });
            lblTotalProduto = Campo(gbProdutosInseridos, new TextBox { ReadOnly = true, TextAlign = HorizontalAlignment.Right }, "lblTotalProduto", null, 450, 1, 150);
            dgv = Campo(tab3, new DataGridView { Height = 255, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false }, "dgv", null, 10, 255, 950);
            foreach (string coluna in new[] { "id", "xProd", "Unidade", "CFOP", "CST", "Quantidade", "Valor", "total", "Desconto", "Frete", "Icms", "ST",
                "ICMSCST", "Aliqicms", "Ipi", "idproduto", "NCM", "Outros", "Isento", "qtdCaixa", "vBCFCPST", "pFCPST", "vFCPST" })
            {
                dgv.Columns.Add(coluna, coluna);
            }

            // lançamento dos vencimentos (contas a pagar)
            cmbGrupoCustoLanc = Campo(panelLanc, new ComboBox(), "cmbGrupoCustoLanc", "Grupo", 10, 5, 240);
            cmbCentroCustoLanc = Campo(panelLanc, new ComboBox(), "cmbCentroCustoLanc", "Centro de custo", 260, 5, 245);
            txtValorLanc = Campo(panelLanc, new TextBox { TextAlign = HorizontalAlignment.Right }, "txtValorLanc", "Valor", 10, 45, 100);
            dtVencLanc = Campo(panelLanc, new DateTimePicker { Format = DateTimePickerFormat.Short }, "dtVencLanc", "Vencimento", 120, 45, 110);
            cbPagoLanc = Campo(panelLanc, new CheckBox { Text = "Pago" }, "cbPagoLanc", null, 240, 45, 60);
            btnInserirLanc = Botao(panelLanc, "btnInserirLanc", "Inserir", Properties.Resources.novo, 310, 55, 95);
            btnExcluirLanc = Botao(panelLanc, "btnExcluirLanc", "Excluir", Properties.Resources.excluir, 410, 55, 95);
            btnExcluirLanc.Enabled = false;
            dgvLanc = Campo(panelLanc, new DataGridView { Height = 180, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false }, "dgvLanc", null, 10, 85, 495);
            foreach (string coluna in new[] { "grupo", "idgrupo", "centro", "idcentro", "valor", "vencimento", "pago" })
            {
                dgvLanc.Columns.Add(coluna, coluna);
            }
            btnOKLanc = Botao(panelLanc, "btnOKLanc", "OK", Properties.Resources.salvar, 410, 292, 95);

            Load += NF_Load;
            btnNovo.Click += btnNovo_Click;
            btnOK.Click += btnOK_Click;
            btnAlterarNF.Click += btnAlterarNF_Click;
            btnExcluirNota.Click += btnExcluirNota_Click;
            btnLocalizarNota.Click += btnLocalizarNota_Click;
            gbNF.Enter += gbNF_Enter;
            foreach (TextBox caixa in new[] { txtModelo, txtSerie, txtNumeroNota, txtEndereco, txtBairro })
            {
                caixa.TextChanged += txtModelo_TextChanged;
            }
            txtModelo.KeyPress += txtDesconto_KeyPress;
            txtNumeroNota.KeyPress += txtDesconto_KeyPress;
            txtCFOPNota.KeyPress += txtDesconto_KeyPress;
            txtCFOPNota.SelectedIndexChanged += txtCFOPNota_SelectedIndexChanged;
            txtCFOPNota.TextChanged += txtCFOPNota_TextChanged;
            txtNaturezaOpNota.TextChanged += txtNaturezaOpNota_TextChanged;
            btnCFOP_NF.Click += btnCFOP_NF_Click;
            txtDataSaida.ValueChanged += txtDataSaida_ValueChanged;
            txtHora.TextChanged += txtHora_TextChanged;
            cbFrete.CheckedChanged += cbFrete_CheckedChanged;
            cbEnergia.CheckedChanged += cbEnergia_CheckedChanged;
            cbBonificacao.CheckedChanged += cbBonificacao_CheckedChanged;
            cmbFornecedor.SelectedValueChanged += cmbFornecedor_SelectedValueChanged;
            btnFornecedor.Click += btnFornecedor_Click;
            txtCNPJFornecedor.TextChanged += txtCnpjEmitente_TextChanged;
            txtCEP.TextChanged += txtCnpjEmitente_TextChanged;
            cmbUF.SelectedValueChanged += cmbUF_SelectedValueChanged;
            btnPainel.Click += btnPainel_Click;
            foreach (TextBox caixa in new[] { txtBaseCalculoICMSNota, txtValorICMSNota, txtBaseCalcICMS_STNota, txtValICMS_STNota, txtValorTotalProdutos,
                txtValFreteNota, txtValSeguroNota, txtOutrasDespNota, txtValTotalIPINota, txtPIS, txtValTotalNota, txtAliquota })
            {
                caixa.TextChanged += txtBaseCalculoICMSNota_TextChanged;
            }
            label58.Click += label58_Click;
            label12.Click += label12_Click;
            cmbProdutos.SelectedValueChanged += cmbProdutos_SelectedValueChanged;
            cmbProdutos.Enter += cmbProdutos_Enter;
            cmbProdutos.Leave += cmbProdutos_Leave;
            cmbProdutos.KeyPress += cmbProdutos_KeyPress;
            btnProduto.Click += btnProduto_Click;
            txtUnidadeProduto.TextChanged += txtUnidadeProduto_TextChanged;
            txtNCM.KeyPress += txtDesconto_KeyPress;
            txtCFOPProduto.SelectedIndexChanged += txtCFOPProduto_SelectedIndexChanged;
            txtCSTProduto.SelectedIndexChanged += txtCSTProduto_SelectedIndexChanged;
            txtCSTProduto.TextChanged += txtCSTProduto_TextChanged;
            txtQuantidadeProduto.TextChanged += txtQuantidadeProduto_TextChanged;
            txtValProduto.TextChanged += txtQuantidadeProduto_TextChanged;
            foreach (TextBox caixa in new[] { txtQuantidadeProduto, txtValProduto, txtDesconto, txtProdOutros })
            {
                caixa.Leave += txtQuantidadeProduto_Leave;
            }
            txtDesconto.KeyPress += txtDesconto_KeyPress;
            txtValBaseCalcICMSProduto.KeyPress += txtValBaseCalcICMSProduto_KeyPress;
            btnLimpar.Click += btnLimpar_Click;
            btnIncluirProduto.Click += btnIncluirProduto_Click;
            btnAlterarProdutoNF.Click += btnAlterarProdutoNF_Click;
            btnAlterarProduto.Click += btnAlterarProduto_Click;
            btnExcluirProduto.Click += btnExcluirProduto_Click;
            dgv.SelectionChanged += dgv_SelectionChanged;
            dgv.CellDoubleClick += dgv_CellDoubleClick;
            tabControl1.Selecting += tabControl1_Selecting;
            cmbGrupoCustoLanc.SelectedValueChanged += cmbGrupoCustoLanc_SelectedValueChanged;
            cmbGrupoCustoLanc.TextChanged += cmbGrupoCustoLanc_TextChanged;
            cmbCentroCustoLanc.TextChanged += cmbCentroCustoLanc_TextChanged;
            txtValorLanc.KeyPress += txtValorLanc_KeyPress;
            btnInserirLanc.Click += btnInserirLanc_Click;
            btnExcluirLanc.Click += btnExcluirLanc_Click;
            btnOKLanc.Click += btnOKLanc_Click;

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1000, 620);
            Name = "NF";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Nota fiscal de entrada";
        }
    }
}
