/*
 * Lays out the outbound invoice form: four tabs, hidden cancellation and due-date overlay panels,
 * and all event-handler wiring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EntradaNF
{
    public partial class NFsaida : Form
    {
        /// <summary>
        /// Layout is suspended first and resumed last, so property changes apply in one pass. Data
        /// group boxes start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NFsaida));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtIDNF = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab1 = new System.Windows.Forms.TabPage();
            this.gbNotaFiscal = new System.Windows.Forms.GroupBox();
            this.txtOBSNota = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.txtDescontoNF = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.txtIsento = new System.Windows.Forms.TextBox();
            this.txtOutros = new System.Windows.Forms.TextBox();
            this.lblAliquota = new System.Windows.Forms.Label();
            this.txtAliquota = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtValSeguroNota = new System.Windows.Forms.TextBox();
            this.txtBaseCalculoICMSNota = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtValorICMSNota = new System.Windows.Forms.TextBox();
            this.txtOutrasDespNota = new System.Windows.Forms.TextBox();
            this.txtPIS = new System.Windows.Forms.TextBox();
            this.txtValFreteNota = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtBaseCalcICMS_STNota = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtValTotalIPINota = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtValorTotalProdutos = new System.Windows.Forms.TextBox();
            this.txtValICMS_STNota = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtValTotalNota = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.gbNF = new System.Windows.Forms.GroupBox();
            this.ckbTerceiros = new System.Windows.Forms.CheckBox();
            this.btnTransportador = new System.Windows.Forms.Button();
            this.txtchave = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.btnImprimir2 = new System.Windows.Forms.Button();
            this.btn_NfeRef = new System.Windows.Forms.Button();
            this.btnPDF2 = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.txtSubserie = new System.Windows.Forms.TextBox();
            this.cbCancelamento = new System.Windows.Forms.CheckBox();
            this.lbstatus = new System.Windows.Forms.TextBox();
            this.btnRef = new System.Windows.Forms.Button();
            this.txtIE = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDocCliente = new System.Windows.Forms.TextBox();
            this.cbEnergia = new System.Windows.Forms.CheckBox();
            this.gbCofFob = new System.Windows.Forms.GroupBox();
            this.rbFOB = new System.Windows.Forms.RadioButton();
            this.rbCIF = new System.Windows.Forms.RadioButton();
            this.lbSubserie = new System.Windows.Forms.Label();
            this.cbFrete = new System.Windows.Forms.CheckBox();
            this.btnPainel = new System.Windows.Forms.Button();
            this.btnFornecedor = new System.Windows.Forms.Button();
            this.cmbMunicipio = new System.Windows.Forms.ComboBox();
            this.cmbUF = new System.Windows.Forms.ComboBox();
            this.txtHora = new System.Windows.Forms.DateTimePicker();
            this.btnCFOP_NF = new System.Windows.Forms.Button();
            this.cmbCliente = new System.Windows.Forms.ComboBox();
            this.txtCEP = new System.Windows.Forms.MaskedTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtBairro = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtEndereco = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDataSaida = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDataEmissao = new System.Windows.Forms.DateTimePicker();
            this.txtCFOPNota = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNaturezaOpNota = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtModelo = new System.Windows.Forms.TextBox();
            this.txtNumeroNota = new System.Windows.Forms.TextBox();
            this.txtSerie = new System.Windows.Forms.TextBox();
            this.tab3 = new System.Windows.Forms.TabPage();
            this.btnAlterarProdutoNF = new System.Windows.Forms.Button();
            this.gbProduto = new System.Windows.Forms.GroupBox();
            this.label71 = new System.Windows.Forms.Label();
            this.txtCSTProdutoIpi = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.cmbOrigem = new System.Windows.Forms.ComboBox();
            this.label69 = new System.Windows.Forms.Label();
            this.txtCEST = new System.Windows.Forms.TextBox();
            this.label68 = new System.Windows.Forms.Label();
            this.txtPRedBC = new System.Windows.Forms.TextBox();
            this.lblTotalProd = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.txtFreteProd = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtAliqICMSSTProd = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblTotalProduto = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.lblTotalItem = new System.Windows.Forms.TextBox();
            this.txtProdIsento = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.txtProdOutros = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtNCM = new System.Windows.Forms.TextBox();
            this.txtDesconto = new System.Windows.Forms.TextBox();
            this.btnCFOP_Produto = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbProdutos = new System.Windows.Forms.ComboBox();
            this.btnProduto = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.txtUnidadeProduto = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtNaturezaOpProduto = new System.Windows.Forms.TextBox();
            this.txtValIpiProduto = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.txtCFOPProduto = new System.Windows.Forms.ComboBox();
            this.txtAliqICMSProd = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.txtCSTProduto = new System.Windows.Forms.ComboBox();
            this.txtBCICMSSTProd = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.txtQuantidadeProduto = new System.Windows.Forms.TextBox();
            this.txtBCICMSProd = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.txtValProduto = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.gbProdutosInseridos = new System.Windows.Forms.GroupBox();
            this.btnExcluirProduto = new System.Windows.Forms.Button();
            this.btnIncluirProduto = new System.Windows.Forms.Button();
            this.btnAlterarProduto = new System.Windows.Forms.Button();
            this.btnLimpar = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.tabXML = new System.Windows.Forms.TabPage();
            this.lblNfTransmitir = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnConsultarNF = new System.Windows.Forms.Button();
            this.btnServico = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.txtRetornoNovo = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.ckbApCred = new System.Windows.Forms.CheckBox();
            this.btnTransmitirNF = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.btnLimparRetorno = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnPDFCCE = new System.Windows.Forms.Button();
            this.btnCCE = new System.Windows.Forms.Button();
            this.btnImprimiCCE = new System.Windows.Forms.Button();
            this.btnValidarNF = new System.Windows.Forms.Button();
            this.btnxml = new System.Windows.Forms.Button();
            this.btnCancelarNF = new System.Windows.Forms.Button();
            this.lRetorno = new System.Windows.Forms.Label();
            this.txtRetorno = new System.Windows.Forms.TextBox();
            this.tabConfigNota = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtipacbr = new System.Windows.Forms.TextBox();
            this.btnportaacbr = new System.Windows.Forms.Button();
            this.label61 = new System.Windows.Forms.Label();
            this.txtportaacbr = new System.Windows.Forms.TextBox();
            this.btnipacbr = new System.Windows.Forms.Button();
            this.label60 = new System.Windows.Forms.Label();
            this.gbAliquota = new System.Windows.Forms.GroupBox();
            this.txtAliq = new System.Windows.Forms.TextBox();
            this.linkIndustrias = new System.Windows.Forms.LinkLabel();
            this.btnAtualizaSequencia = new System.Windows.Forms.Button();
            this.label56 = new System.Windows.Forms.Label();
            this.linkComercios = new System.Windows.Forms.LinkLabel();
            this.gbInutilizar = new System.Windows.Forms.GroupBox();
            this.label67 = new System.Windows.Forms.Label();
            this.txtSerieInut = new System.Windows.Forms.TextBox();
            this.btnAlterarSequencia = new System.Windows.Forms.Button();
            this.btnImprimirInutilizacao = new System.Windows.Forms.Button();
            this.btnZerar = new System.Windows.Forms.Button();
            this.label62 = new System.Windows.Forms.Label();
            this.txtmotivoinutilizacao = new System.Windows.Forms.TextBox();
            this.dgvInutilizadas = new System.Windows.Forms.DataGridView();
            this.label57 = new System.Windows.Forms.Label();
            this.btninultilizar = new System.Windows.Forms.Button();
            this.txtsequencianota = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.txtInutilizarFim = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.txtInutilizarInicio = new System.Windows.Forms.TextBox();
            this.panelLanc = new System.Windows.Forms.Panel();
            this.txtValorLanc = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.btnOKLanc = new System.Windows.Forms.Button();
            this.btnInserirLanc = new System.Windows.Forms.Button();
            this.btnExcluirLanc = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.cbPagoLanc = new System.Windows.Forms.CheckBox();
            this.dtVencLanc = new System.Windows.Forms.DateTimePicker();
            this.label44 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.cmbCentroCustoLanc = new System.Windows.Forms.ComboBox();
            this.cmbGrupoCustoLanc = new System.Windows.Forms.ComboBox();
            this.dgvLanc = new System.Windows.Forms.DataGridView();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.label45 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.lbprogresso = new System.Windows.Forms.Label();
            this.barraprogresso = new System.Windows.Forms.ProgressBar();
            this.pncancelar = new System.Windows.Forms.Panel();
            this.label46 = new System.Windows.Forms.Label();
            this.btnfechar = new System.Windows.Forms.Button();
            this.btnconfirmacancel = new System.Windows.Forms.Button();
            this.txtcancelmotivo = new System.Windows.Forms.TextBox();
            this.btnNovo = new System.Windows.Forms.Button();
            this.btnAlterarNF = new System.Windows.Forms.Button();
            this.btnExcluirNota = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnLocalizarNota = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tab1.SuspendLayout();
            this.gbNotaFiscal.SuspendLayout();
            this.gbNF.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gbCofFob.SuspendLayout();
            this.tab3.SuspendLayout();
            this.gbProduto.SuspendLayout();
            this.gbProdutosInseridos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.tabXML.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabConfigNota.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbAliquota.SuspendLayout();
            this.gbInutilizar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInutilizadas)).BeginInit();
            this.panelLanc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLanc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.panel9.SuspendLayout();
            this.pncancelar.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtIDNF
            // 
            this.txtIDNF.Location = new System.Drawing.Point(426, 26);
            this.txtIDNF.Name = "txtIDNF";
            this.txtIDNF.Size = new System.Drawing.Size(71, 20);
            this.txtIDNF.TabIndex = 20;
            this.txtIDNF.TabStop = false;
            this.txtIDNF.Visible = false;
            this.txtIDNF.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtModelo_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(413, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 13);
            this.label8.TabIndex = 21;
            this.label8.Text = "ID da NF-e (chave)";
            this.label8.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tab1);
            this.tabControl1.Controls.Add(this.tab3);
            this.tabControl1.Controls.Add(this.tabXML);
            this.tabControl1.Controls.Add(this.tabConfigNota);
            this.tabControl1.Location = new System.Drawing.Point(12, 72);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(878, 577);
            this.tabControl1.TabIndex = 17;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.gbNotaFiscal);
            this.tab1.Controls.Add(this.gbNF);
            this.tab1.Location = new System.Drawing.Point(4, 22);
            this.tab1.Name = "tab1";
            this.tab1.Padding = new System.Windows.Forms.Padding(3);
            this.tab1.Size = new System.Drawing.Size(870, 551);
            this.tab1.TabIndex = 1;
            this.tab1.Text = "Nota Fiscal";
            this.tab1.UseVisualStyleBackColor = true;
            // 
            // gbNotaFiscal
            // 
            this.gbNotaFiscal.Controls.Add(this.txtOBSNota);
            this.gbNotaFiscal.Controls.Add(this.label54);
            this.gbNotaFiscal.Controls.Add(this.txtDescontoNF);
            this.gbNotaFiscal.Controls.Add(this.label50);
            this.gbNotaFiscal.Controls.Add(this.label49);
            this.gbNotaFiscal.Controls.Add(this.txtIsento);
            this.gbNotaFiscal.Controls.Add(this.txtOutros);
            this.gbNotaFiscal.Controls.Add(this.lblAliquota);
            this.gbNotaFiscal.Controls.Add(this.txtAliquota);
            this.gbNotaFiscal.Controls.Add(this.label20);
            this.gbNotaFiscal.Controls.Add(this.txtValSeguroNota);
            this.gbNotaFiscal.Controls.Add(this.txtBaseCalculoICMSNota);
            this.gbNotaFiscal.Controls.Add(this.label26);
            this.gbNotaFiscal.Controls.Add(this.label31);
            this.gbNotaFiscal.Controls.Add(this.label25);
            this.gbNotaFiscal.Controls.Add(this.txtValorICMSNota);
            this.gbNotaFiscal.Controls.Add(this.txtOutrasDespNota);
            this.gbNotaFiscal.Controls.Add(this.txtPIS);
            this.gbNotaFiscal.Controls.Add(this.txtValFreteNota);
            this.gbNotaFiscal.Controls.Add(this.label21);
            this.gbNotaFiscal.Controls.Add(this.label27);
            this.gbNotaFiscal.Controls.Add(this.txtBaseCalcICMS_STNota);
            this.gbNotaFiscal.Controls.Add(this.label24);
            this.gbNotaFiscal.Controls.Add(this.label22);
            this.gbNotaFiscal.Controls.Add(this.txtValTotalIPINota);
            this.gbNotaFiscal.Controls.Add(this.label29);
            this.gbNotaFiscal.Controls.Add(this.txtValorTotalProdutos);
            this.gbNotaFiscal.Controls.Add(this.txtValICMS_STNota);
            this.gbNotaFiscal.Controls.Add(this.label28);
            this.gbNotaFiscal.Controls.Add(this.txtValTotalNota);
            this.gbNotaFiscal.Controls.Add(this.label23);
            this.gbNotaFiscal.Controls.Add(this.label63);
            this.gbNotaFiscal.Enabled = false;
            this.gbNotaFiscal.Location = new System.Drawing.Point(6, 314);
            this.gbNotaFiscal.Name = "gbNotaFiscal";
            this.gbNotaFiscal.Size = new System.Drawing.Size(858, 231);
            this.gbNotaFiscal.TabIndex = 65;
            this.gbNotaFiscal.TabStop = false;
            this.gbNotaFiscal.Text = "Dados da nota";
            // 
            // txtOBSNota
            // 
            this.txtOBSNota.Location = new System.Drawing.Point(84, 158);
            this.txtOBSNota.Multiline = true;
            this.txtOBSNota.Name = "txtOBSNota";
            this.txtOBSNota.Size = new System.Drawing.Size(563, 58);
            this.txtOBSNota.TabIndex = 73;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(166, 116);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(53, 13);
            this.label54.TabIndex = 72;
            this.label54.Text = "Desconto";
            // 
            // txtDescontoNF
            // 
            this.txtDescontoNF.Location = new System.Drawing.Point(169, 132);
            this.txtDescontoNF.Name = "txtDescontoNF";
            this.txtDescontoNF.Size = new System.Drawing.Size(109, 20);
            this.txtDescontoNF.TabIndex = 11;
            this.txtDescontoNF.Text = "0,00";
            this.txtDescontoNF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(413, 116);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(63, 13);
            this.label50.TabIndex = 70;
            this.label50.Text = "Valor Isento";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(289, 116);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(38, 13);
            this.label49.TabIndex = 69;
            this.label49.Text = "Outros";
            // 
            // txtIsento
            // 
            this.txtIsento.Location = new System.Drawing.Point(416, 132);
            this.txtIsento.Name = "txtIsento";
            this.txtIsento.Size = new System.Drawing.Size(109, 20);
            this.txtIsento.TabIndex = 13;
            this.txtIsento.Text = "0,00";
            this.txtIsento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIsento.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // txtOutros
            // 
            this.txtOutros.Location = new System.Drawing.Point(292, 132);
            this.txtOutros.Name = "txtOutros";
            this.txtOutros.Size = new System.Drawing.Size(109, 20);
            this.txtOutros.TabIndex = 12;
            this.txtOutros.Text = "0,00";
            this.txtOutros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOutros.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // lblAliquota
            // 
            this.lblAliquota.AutoSize = true;
            this.lblAliquota.Location = new System.Drawing.Point(540, 116);
            this.lblAliquota.Name = "lblAliquota";
            this.lblAliquota.Size = new System.Drawing.Size(74, 13);
            this.lblAliquota.TabIndex = 66;
            this.lblAliquota.Text = "Aliquota ICMS";
            this.lblAliquota.Visible = false;
            // 
            // txtAliquota
            // 
            this.txtAliquota.Location = new System.Drawing.Point(538, 132);
            this.txtAliquota.Name = "txtAliquota";
            this.txtAliquota.Size = new System.Drawing.Size(109, 20);
            this.txtAliquota.TabIndex = 14;
            this.txtAliquota.Text = "0,00";
            this.txtAliquota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAliquota.Visible = false;
            this.txtAliquota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtAliquota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(43, 22);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(115, 13);
            this.label20.TabIndex = 42;
            this.label20.Text = "Base de cálculo  ICMS";
            // 
            // txtValSeguroNota
            // 
            this.txtValSeguroNota.Location = new System.Drawing.Point(169, 85);
            this.txtValSeguroNota.Name = "txtValSeguroNota";
            this.txtValSeguroNota.Size = new System.Drawing.Size(109, 20);
            this.txtValSeguroNota.TabIndex = 6;
            this.txtValSeguroNota.Text = "0,00";
            this.txtValSeguroNota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValSeguroNota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtValSeguroNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // txtBaseCalculoICMSNota
            // 
            this.txtBaseCalculoICMSNota.Location = new System.Drawing.Point(46, 38);
            this.txtBaseCalculoICMSNota.Name = "txtBaseCalculoICMSNota";
            this.txtBaseCalculoICMSNota.Size = new System.Drawing.Size(109, 20);
            this.txtBaseCalculoICMSNota.TabIndex = 0;
            this.txtBaseCalculoICMSNota.Text = "0,00";
            this.txtBaseCalculoICMSNota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBaseCalculoICMSNota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtBaseCalculoICMSNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(166, 69);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(81, 13);
            this.label26.TabIndex = 54;
            this.label26.Text = "Valor do seguro";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(46, 110);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(51, 13);
            this.label31.TabIndex = 64;
            this.label31.Text = "Valor PIS";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(46, 69);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(70, 13);
            this.label25.TabIndex = 52;
            this.label25.Text = "Valor do frete";
            // 
            // txtValorICMSNota
            // 
            this.txtValorICMSNota.Location = new System.Drawing.Point(169, 38);
            this.txtValorICMSNota.Name = "txtValorICMSNota";
            this.txtValorICMSNota.Size = new System.Drawing.Size(109, 20);
            this.txtValorICMSNota.TabIndex = 1;
            this.txtValorICMSNota.Text = "0,00";
            this.txtValorICMSNota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorICMSNota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtValorICMSNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // txtOutrasDespNota
            // 
            this.txtOutrasDespNota.Location = new System.Drawing.Point(292, 85);
            this.txtOutrasDespNota.Name = "txtOutrasDespNota";
            this.txtOutrasDespNota.Size = new System.Drawing.Size(109, 20);
            this.txtOutrasDespNota.TabIndex = 7;
            this.txtOutrasDespNota.Text = "0,00";
            this.txtOutrasDespNota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtOutrasDespNota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtOutrasDespNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // txtPIS
            // 
            this.txtPIS.Location = new System.Drawing.Point(46, 132);
            this.txtPIS.Name = "txtPIS";
            this.txtPIS.Size = new System.Drawing.Size(109, 20);
            this.txtPIS.TabIndex = 10;
            this.txtPIS.Text = "0,00";
            this.txtPIS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPIS.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtPIS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // txtValFreteNota
            // 
            this.txtValFreteNota.Location = new System.Drawing.Point(46, 85);
            this.txtValFreteNota.Name = "txtValFreteNota";
            this.txtValFreteNota.Size = new System.Drawing.Size(109, 20);
            this.txtValFreteNota.TabIndex = 5;
            this.txtValFreteNota.Text = "0,00";
            this.txtValFreteNota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValFreteNota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtValFreteNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(166, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(75, 13);
            this.label21.TabIndex = 44;
            this.label21.Text = "Valor do ICMS";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(289, 69);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(96, 13);
            this.label27.TabIndex = 56;
            this.label27.Text = "Outras desp. aces.";
            // 
            // txtBaseCalcICMS_STNota
            // 
            this.txtBaseCalcICMS_STNota.Location = new System.Drawing.Point(292, 38);
            this.txtBaseCalcICMS_STNota.Name = "txtBaseCalcICMS_STNota";
            this.txtBaseCalcICMS_STNota.Size = new System.Drawing.Size(109, 20);
            this.txtBaseCalcICMS_STNota.TabIndex = 2;
            this.txtBaseCalcICMS_STNota.Text = "0,00";
            this.txtBaseCalcICMS_STNota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBaseCalcICMS_STNota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtBaseCalcICMS_STNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(535, 22);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(118, 13);
            this.label24.TabIndex = 50;
            this.label24.Text = "Valor total dos produtos";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(278, 22);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(129, 13);
            this.label22.TabIndex = 46;
            this.label22.Text = "Base de cálculo ICMS-ST";
            // 
            // txtValTotalIPINota
            // 
            this.txtValTotalIPINota.Location = new System.Drawing.Point(416, 85);
            this.txtValTotalIPINota.Name = "txtValTotalIPINota";
            this.txtValTotalIPINota.Size = new System.Drawing.Size(109, 20);
            this.txtValTotalIPINota.TabIndex = 8;
            this.txtValTotalIPINota.Text = "0,00";
            this.txtValTotalIPINota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValTotalIPINota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtValTotalIPINota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(535, 69);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(120, 13);
            this.label29.TabIndex = 60;
            this.label29.Text = "Valor total da nota fiscal";
            // 
            // txtValorTotalProdutos
            // 
            this.txtValorTotalProdutos.Location = new System.Drawing.Point(538, 38);
            this.txtValorTotalProdutos.Name = "txtValorTotalProdutos";
            this.txtValorTotalProdutos.Size = new System.Drawing.Size(109, 20);
            this.txtValorTotalProdutos.TabIndex = 4;
            this.txtValorTotalProdutos.Text = "0,00";
            this.txtValorTotalProdutos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorTotalProdutos.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtValorTotalProdutos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // txtValICMS_STNota
            // 
            this.txtValICMS_STNota.Location = new System.Drawing.Point(415, 38);
            this.txtValICMS_STNota.Name = "txtValICMS_STNota";
            this.txtValICMS_STNota.Size = new System.Drawing.Size(109, 20);
            this.txtValICMS_STNota.TabIndex = 3;
            this.txtValICMS_STNota.Text = "0,00";
            this.txtValICMS_STNota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValICMS_STNota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtValICMS_STNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(413, 69);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(85, 13);
            this.label28.TabIndex = 58;
            this.label28.Text = "Valor total do IPI";
            // 
            // txtValTotalNota
            // 
            this.txtValTotalNota.Location = new System.Drawing.Point(538, 85);
            this.txtValTotalNota.Name = "txtValTotalNota";
            this.txtValTotalNota.Size = new System.Drawing.Size(109, 20);
            this.txtValTotalNota.TabIndex = 9;
            this.txtValTotalNota.Text = "0,00";
            this.txtValTotalNota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValTotalNota.TextChanged += new System.EventHandler(this.txtBaseCalculoICMSNota_TextChanged);
            this.txtValTotalNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(412, 22);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(92, 13);
            this.label23.TabIndex = 48;
            this.label23.Text = "Valor do ICMS-ST";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(46, 161);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(32, 13);
            this.label63.TabIndex = 74;
            this.label63.Text = "OBS:";
            // 
            // gbNF
            // 
            this.gbNF.Controls.Add(this.ckbTerceiros);
            this.gbNF.Controls.Add(this.btnTransportador);
            this.gbNF.Controls.Add(this.txtchave);
            this.gbNF.Controls.Add(this.label64);
            this.gbNF.Controls.Add(this.btnImprimir2);
            this.gbNF.Controls.Add(this.btn_NfeRef);
            this.gbNF.Controls.Add(this.btnPDF2);
            this.gbNF.Controls.Add(this.flowLayoutPanel1);
            this.gbNF.Controls.Add(this.btnRef);
            this.gbNF.Controls.Add(this.txtIE);
            this.gbNF.Controls.Add(this.label19);
            this.gbNF.Controls.Add(this.txtDocCliente);
            this.gbNF.Controls.Add(this.cbEnergia);
            this.gbNF.Controls.Add(this.gbCofFob);
            this.gbNF.Controls.Add(this.lbSubserie);
            this.gbNF.Controls.Add(this.cbFrete);
            this.gbNF.Controls.Add(this.btnPainel);
            this.gbNF.Controls.Add(this.btnFornecedor);
            this.gbNF.Controls.Add(this.cmbMunicipio);
            this.gbNF.Controls.Add(this.cmbUF);
            this.gbNF.Controls.Add(this.txtHora);
            this.gbNF.Controls.Add(this.btnCFOP_NF);
            this.gbNF.Controls.Add(this.cmbCliente);
            this.gbNF.Controls.Add(this.txtCEP);
            this.gbNF.Controls.Add(this.label17);
            this.gbNF.Controls.Add(this.label16);
            this.gbNF.Controls.Add(this.label15);
            this.gbNF.Controls.Add(this.label14);
            this.gbNF.Controls.Add(this.txtBairro);
            this.gbNF.Controls.Add(this.label13);
            this.gbNF.Controls.Add(this.txtEndereco);
            this.gbNF.Controls.Add(this.label11);
            this.gbNF.Controls.Add(this.label10);
            this.gbNF.Controls.Add(this.label9);
            this.gbNF.Controls.Add(this.txtDataSaida);
            this.gbNF.Controls.Add(this.label7);
            this.gbNF.Controls.Add(this.label6);
            this.gbNF.Controls.Add(this.txtDataEmissao);
            this.gbNF.Controls.Add(this.txtCFOPNota);
            this.gbNF.Controls.Add(this.label5);
            this.gbNF.Controls.Add(this.txtNaturezaOpNota);
            this.gbNF.Controls.Add(this.label4);
            this.gbNF.Controls.Add(this.label1);
            this.gbNF.Controls.Add(this.label2);
            this.gbNF.Controls.Add(this.label3);
            this.gbNF.Controls.Add(this.txtModelo);
            this.gbNF.Controls.Add(this.txtNumeroNota);
            this.gbNF.Controls.Add(this.txtSerie);
            this.gbNF.Enabled = false;
            this.gbNF.Location = new System.Drawing.Point(6, 3);
            this.gbNF.Name = "gbNF";
            this.gbNF.Size = new System.Drawing.Size(861, 305);
            this.gbNF.TabIndex = 0;
            this.gbNF.TabStop = false;
            this.gbNF.Text = " Cabeçalho da nota";
            // 
            // ckbTerceiros
            // 
            this.ckbTerceiros.AutoSize = true;
            this.ckbTerceiros.Location = new System.Drawing.Point(137, 77);
            this.ckbTerceiros.Name = "ckbTerceiros";
            this.ckbTerceiros.Size = new System.Drawing.Size(102, 17);
            this.ckbTerceiros.TabIndex = 150;
            this.ckbTerceiros.Text = "NF de Terceiros";
            this.ckbTerceiros.UseVisualStyleBackColor = true;
            // 
            // btnTransportador
            // 
            this.btnTransportador.Location = new System.Drawing.Point(765, 167);
            this.btnTransportador.Name = "btnTransportador";
            this.btnTransportador.Size = new System.Drawing.Size(90, 31);
            this.btnTransportador.TabIndex = 149;
            this.btnTransportador.TabStop = false;
            this.btnTransportador.Text = "Transportador";
            this.btnTransportador.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTransportador.UseVisualStyleBackColor = true;
            this.btnTransportador.Click += new System.EventHandler(this.btnTransportador_Click);
            // 
            // txtchave
            // 
            this.txtchave.Location = new System.Drawing.Point(31, 36);
            this.txtchave.Name = "txtchave";
            this.txtchave.ReadOnly = true;
            this.txtchave.Size = new System.Drawing.Size(441, 20);
            this.txtchave.TabIndex = 147;
            this.txtchave.TabStop = false;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(31, 20);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(38, 13);
            this.label64.TabIndex = 148;
            this.label64.Text = "Chave";
            // 
            // btnImprimir2
            // 
            this.btnImprimir2.Enabled = false;
            this.btnImprimir2.Location = new System.Drawing.Point(765, 19);
            this.btnImprimir2.Name = "btnImprimir2";
            this.btnImprimir2.Size = new System.Drawing.Size(90, 31);
            this.btnImprimir2.TabIndex = 142;
            this.btnImprimir2.TabStop = false;
            this.btnImprimir2.Text = "Imprimir";
            this.btnImprimir2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImprimir2.UseVisualStyleBackColor = true;
            this.btnImprimir2.Click += new System.EventHandler(this.btnImprimir2_Click);
            // 
            // btn_NfeRef
            // 
            this.btn_NfeRef.Location = new System.Drawing.Point(765, 130);
            this.btn_NfeRef.Name = "btn_NfeRef";
            this.btn_NfeRef.Size = new System.Drawing.Size(90, 31);
            this.btn_NfeRef.TabIndex = 146;
            this.btn_NfeRef.TabStop = false;
            this.btn_NfeRef.Text = "NFe Ref";
            this.btn_NfeRef.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_NfeRef.UseVisualStyleBackColor = true;
            this.btn_NfeRef.Click += new System.EventHandler(this.btn_NfeRef_Click);
            // 
            // btnPDF2
            // 
            this.btnPDF2.Enabled = false;
            this.btnPDF2.Location = new System.Drawing.Point(765, 56);
            this.btnPDF2.Name = "btnPDF2";
            this.btnPDF2.Size = new System.Drawing.Size(90, 31);
            this.btnPDF2.TabIndex = 141;
            this.btnPDF2.TabStop = false;
            this.btnPDF2.Text = "PDF";
            this.btnPDF2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPDF2.UseVisualStyleBackColor = true;
            this.btnPDF2.Click += new System.EventHandler(this.btnPDF2_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.txtSubserie);
            this.flowLayoutPanel1.Controls.Add(this.cbCancelamento);
            this.flowLayoutPanel1.Controls.Add(this.lbstatus);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(165, 111);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(419, 28);
            this.flowLayoutPanel1.TabIndex = 145;
            // 
            // txtSubserie
            // 
            this.txtSubserie.Location = new System.Drawing.Point(3, 3);
            this.txtSubserie.MaxLength = 2;
            this.txtSubserie.Name = "txtSubserie";
            this.txtSubserie.Size = new System.Drawing.Size(61, 20);
            this.txtSubserie.TabIndex = 3;
            this.txtSubserie.Visible = false;
            // 
            // cbCancelamento
            // 
            this.cbCancelamento.AutoSize = true;
            this.cbCancelamento.Location = new System.Drawing.Point(70, 3);
            this.cbCancelamento.Name = "cbCancelamento";
            this.cbCancelamento.Size = new System.Drawing.Size(111, 17);
            this.cbCancelamento.TabIndex = 144;
            this.cbCancelamento.Text = "NF Cancelamento";
            this.cbCancelamento.UseVisualStyleBackColor = true;
            this.cbCancelamento.Visible = false;
            // 
            // lbstatus
            // 
            this.lbstatus.ForeColor = System.Drawing.Color.White;
            this.lbstatus.Location = new System.Drawing.Point(187, 3);
            this.lbstatus.Name = "lbstatus";
            this.lbstatus.Size = new System.Drawing.Size(100, 20);
            this.lbstatus.TabIndex = 138;
            this.lbstatus.Visible = false;
            // 
            // btnRef
            // 
            this.btnRef.Location = new System.Drawing.Point(765, 93);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(90, 31);
            this.btnRef.TabIndex = 143;
            this.btnRef.TabStop = false;
            this.btnRef.Text = "Ref ECF";
            this.btnRef.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRef.UseVisualStyleBackColor = true;
            this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
            // 
            // txtIE
            // 
            this.txtIE.Location = new System.Drawing.Point(337, 273);
            this.txtIE.MaxLength = 50;
            this.txtIE.Name = "txtIE";
            this.txtIE.ReadOnly = true;
            this.txtIE.Size = new System.Drawing.Size(144, 20);
            this.txtIE.TabIndex = 136;
            this.txtIE.TabStop = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(337, 257);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 13);
            this.label19.TabIndex = 137;
            this.label19.Text = "IE/RG:";
            // 
            // txtDocCliente
            // 
            this.txtDocCliente.Location = new System.Drawing.Point(443, 196);
            this.txtDocCliente.MaxLength = 50;
            this.txtDocCliente.Name = "txtDocCliente";
            this.txtDocCliente.ReadOnly = true;
            this.txtDocCliente.Size = new System.Drawing.Size(122, 20);
            this.txtDocCliente.TabIndex = 135;
            this.txtDocCliente.TabStop = false;
            // 
            // cbEnergia
            // 
            this.cbEnergia.AutoSize = true;
            this.cbEnergia.Location = new System.Drawing.Point(318, 78);
            this.cbEnergia.Name = "cbEnergia";
            this.cbEnergia.Size = new System.Drawing.Size(132, 17);
            this.cbEnergia.TabIndex = 134;
            this.cbEnergia.Text = "NF Energia / Telefone";
            this.cbEnergia.UseVisualStyleBackColor = true;
            this.cbEnergia.Visible = false;
            this.cbEnergia.CheckedChanged += new System.EventHandler(this.cbEnergia_CheckedChanged);
            // 
            // gbCofFob
            // 
            this.gbCofFob.Controls.Add(this.rbFOB);
            this.gbCofFob.Controls.Add(this.rbCIF);
            this.gbCofFob.Location = new System.Drawing.Point(629, 97);
            this.gbCofFob.Name = "gbCofFob";
            this.gbCofFob.Size = new System.Drawing.Size(104, 38);
            this.gbCofFob.TabIndex = 133;
            this.gbCofFob.TabStop = false;
            this.gbCofFob.Visible = false;
            // 
            // rbFOB
            // 
            this.rbFOB.AutoSize = true;
            this.rbFOB.Location = new System.Drawing.Point(51, 14);
            this.rbFOB.Name = "rbFOB";
            this.rbFOB.Size = new System.Drawing.Size(46, 17);
            this.rbFOB.TabIndex = 1;
            this.rbFOB.Text = "FOB";
            this.rbFOB.UseVisualStyleBackColor = true;
            // 
            // rbCIF
            // 
            this.rbCIF.AutoSize = true;
            this.rbCIF.Checked = true;
            this.rbCIF.Location = new System.Drawing.Point(4, 15);
            this.rbCIF.Name = "rbCIF";
            this.rbCIF.Size = new System.Drawing.Size(41, 17);
            this.rbCIF.TabIndex = 0;
            this.rbCIF.TabStop = true;
            this.rbCIF.Text = "CIF";
            this.rbCIF.UseVisualStyleBackColor = true;
            // 
            // lbSubserie
            // 
            this.lbSubserie.AutoSize = true;
            this.lbSubserie.Location = new System.Drawing.Point(166, 99);
            this.lbSubserie.Name = "lbSubserie";
            this.lbSubserie.Size = new System.Drawing.Size(48, 13);
            this.lbSubserie.TabIndex = 132;
            this.lbSubserie.Text = "Subsérie";
            this.lbSubserie.Visible = false;
            // 
            // cbFrete
            // 
            this.cbFrete.AutoSize = true;
            this.cbFrete.Location = new System.Drawing.Point(245, 78);
            this.cbFrete.Name = "cbFrete";
            this.cbFrete.Size = new System.Drawing.Size(67, 17);
            this.cbFrete.TabIndex = 130;
            this.cbFrete.Text = "NF Frete";
            this.cbFrete.UseVisualStyleBackColor = true;
            this.cbFrete.Visible = false;
            this.cbFrete.CheckedChanged += new System.EventHandler(this.cbFrete_CheckedChanged);
            // 
            // btnPainel
            // 
            this.btnPainel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnPainel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPainel.Image = global::EntradaNF.Properties.Resources.calendario;
            this.btnPainel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPainel.Location = new System.Drawing.Point(615, 59);
            this.btnPainel.Name = "btnPainel";
            this.btnPainel.Size = new System.Drawing.Size(118, 36);
            this.btnPainel.TabIndex = 129;
            this.btnPainel.TabStop = false;
            this.btnPainel.Text = "Lançar vencimentos";
            this.btnPainel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPainel.UseVisualStyleBackColor = true;
            this.btnPainel.Visible = false;
            this.btnPainel.Click += new System.EventHandler(this.btnPainel_Click);
            // 
            // btnFornecedor
            // 
            this.btnFornecedor.Location = new System.Drawing.Point(358, 195);
            this.btnFornecedor.Name = "btnFornecedor";
            this.btnFornecedor.Size = new System.Drawing.Size(79, 23);
            this.btnFornecedor.TabIndex = 0;
            this.btnFornecedor.TabStop = false;
            this.btnFornecedor.Text = "Novo Cliente";
            this.btnFornecedor.UseVisualStyleBackColor = true;
            this.btnFornecedor.Click += new System.EventHandler(this.btnFornecedor_Click);
            // 
            // cmbMunicipio
            // 
            this.cmbMunicipio.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbMunicipio.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbMunicipio.Enabled = false;
            this.cmbMunicipio.FormattingEnabled = true;
            this.cmbMunicipio.Location = new System.Drawing.Point(85, 273);
            this.cmbMunicipio.Name = "cmbMunicipio";
            this.cmbMunicipio.Size = new System.Drawing.Size(246, 21);
            this.cmbMunicipio.TabIndex = 87;
            this.cmbMunicipio.TabStop = false;
            // 
            // cmbUF
            // 
            this.cmbUF.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbUF.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbUF.Enabled = false;
            this.cmbUF.FormattingEnabled = true;
            this.cmbUF.Location = new System.Drawing.Point(31, 273);
            this.cmbUF.Name = "cmbUF";
            this.cmbUF.Size = new System.Drawing.Size(48, 21);
            this.cmbUF.TabIndex = 86;
            this.cmbUF.TabStop = false;
            this.cmbUF.SelectedValueChanged += new System.EventHandler(this.cmbUF_SelectedValueChanged);
            // 
            // txtHora
            // 
            this.txtHora.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.txtHora.Location = new System.Drawing.Point(571, 235);
            this.txtHora.Name = "txtHora";
            this.txtHora.ShowUpDown = true;
            this.txtHora.Size = new System.Drawing.Size(95, 20);
            this.txtHora.TabIndex = 7;
            // 
            // btnCFOP_NF
            // 
            this.btnCFOP_NF.Image = global::EntradaNF.Properties.Resources.lupa;
            this.btnCFOP_NF.Location = new System.Drawing.Point(93, 153);
            this.btnCFOP_NF.Name = "btnCFOP_NF";
            this.btnCFOP_NF.Size = new System.Drawing.Size(24, 23);
            this.btnCFOP_NF.TabIndex = 85;
            this.btnCFOP_NF.TabStop = false;
            this.btnCFOP_NF.UseVisualStyleBackColor = true;
            this.btnCFOP_NF.Click += new System.EventHandler(this.btnCFOP_NF_Click);
            // 
            // cmbCliente
            // 
            this.cmbCliente.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbCliente.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCliente.FormattingEnabled = true;
            this.cmbCliente.Location = new System.Drawing.Point(31, 196);
            this.cmbCliente.Name = "cmbCliente";
            this.cmbCliente.Size = new System.Drawing.Size(321, 21);
            this.cmbCliente.TabIndex = 8;
            this.cmbCliente.SelectedValueChanged += new System.EventHandler(this.cmbFornecedor_SelectedValueChanged);
            // 
            // txtCEP
            // 
            this.txtCEP.Location = new System.Drawing.Point(487, 235);
            this.txtCEP.Mask = "99999-999";
            this.txtCEP.Name = "txtCEP";
            this.txtCEP.ReadOnly = true;
            this.txtCEP.Size = new System.Drawing.Size(77, 20);
            this.txtCEP.TabIndex = 12;
            this.txtCEP.TabStop = false;
            this.txtCEP.TextChanged += new System.EventHandler(this.txtCnpjEmitente_TextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(31, 257);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(21, 13);
            this.label17.TabIndex = 82;
            this.label17.Text = "UF";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(85, 257);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(57, 13);
            this.label16.TabIndex = 81;
            this.label16.Text = "Município ";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(567, 219);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(75, 13);
            this.label15.TabIndex = 80;
            this.label15.Text = "Hora da saída";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(487, 219);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(28, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "CEP";
            // 
            // txtBairro
            // 
            this.txtBairro.Location = new System.Drawing.Point(337, 235);
            this.txtBairro.MaxLength = 50;
            this.txtBairro.Name = "txtBairro";
            this.txtBairro.ReadOnly = true;
            this.txtBairro.Size = new System.Drawing.Size(144, 20);
            this.txtBairro.TabIndex = 11;
            this.txtBairro.TabStop = false;
            this.txtBairro.TextChanged += new System.EventHandler(this.txtModelo_TextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(337, 219);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(83, 13);
            this.label13.TabIndex = 78;
            this.label13.Text = "Bairro do cliente";
            // 
            // txtEndereco
            // 
            this.txtEndereco.Location = new System.Drawing.Point(31, 235);
            this.txtEndereco.Name = "txtEndereco";
            this.txtEndereco.ReadOnly = true;
            this.txtEndereco.Size = new System.Drawing.Size(300, 20);
            this.txtEndereco.TabIndex = 10;
            this.txtEndereco.TabStop = false;
            this.txtEndereco.TextChanged += new System.EventHandler(this.txtModelo_TextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(31, 219);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(102, 13);
            this.label11.TabIndex = 76;
            this.label11.Text = "Endereço do cliente";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(440, 180);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(111, 13);
            this.label10.TabIndex = 75;
            this.label10.Text = "Documento do cliente";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(31, 180);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 13);
            this.label9.TabIndex = 74;
            this.label9.Text = "Nome do cliente";
            // 
            // txtDataSaida
            // 
            this.txtDataSaida.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDataSaida.Location = new System.Drawing.Point(570, 196);
            this.txtDataSaida.Name = "txtDataSaida";
            this.txtDataSaida.Size = new System.Drawing.Size(95, 20);
            this.txtDataSaida.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(567, 180);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 13);
            this.label7.TabIndex = 72;
            this.label7.Text = "Data saída";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(567, 138);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 71;
            this.label6.Text = "Data emissão";
            // 
            // txtDataEmissao
            // 
            this.txtDataEmissao.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDataEmissao.Location = new System.Drawing.Point(570, 154);
            this.txtDataEmissao.Name = "txtDataEmissao";
            this.txtDataEmissao.Size = new System.Drawing.Size(95, 20);
            this.txtDataEmissao.TabIndex = 5;
            // 
            // txtCFOPNota
            // 
            this.txtCFOPNota.FormattingEnabled = true;
            this.txtCFOPNota.Location = new System.Drawing.Point(31, 154);
            this.txtCFOPNota.Name = "txtCFOPNota";
            this.txtCFOPNota.Size = new System.Drawing.Size(56, 21);
            this.txtCFOPNota.TabIndex = 3;
            this.txtCFOPNota.SelectedIndexChanged += new System.EventHandler(this.txtCFOPNota_SelectedIndexChanged);
            this.txtCFOPNota.TextChanged += new System.EventHandler(this.txtCFOPNota_TextChanged);
            this.txtCFOPNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtModelo_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 138);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 65;
            this.label5.Text = "CFOP";
            // 
            // txtNaturezaOpNota
            // 
            this.txtNaturezaOpNota.Location = new System.Drawing.Point(123, 154);
            this.txtNaturezaOpNota.Name = "txtNaturezaOpNota";
            this.txtNaturezaOpNota.ReadOnly = true;
            this.txtNaturezaOpNota.Size = new System.Drawing.Size(441, 20);
            this.txtNaturezaOpNota.TabIndex = 56;
            this.txtNaturezaOpNota.TabStop = false;
            this.txtNaturezaOpNota.TextChanged += new System.EventHandler(this.txtNaturezaOpNota_TextChanged);
            this.txtNaturezaOpNota.DoubleClick += new System.EventHandler(this.txtNaturezaOpNota_DoubleClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(123, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 13);
            this.label4.TabIndex = 62;
            this.label4.Text = "Natureza da operação";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Modelo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(95, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Número";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Série";
            // 
            // txtModelo
            // 
            this.txtModelo.Location = new System.Drawing.Point(31, 75);
            this.txtModelo.Name = "txtModelo";
            this.txtModelo.ReadOnly = true;
            this.txtModelo.Size = new System.Drawing.Size(100, 20);
            this.txtModelo.TabIndex = 0;
            this.txtModelo.Text = "55";
            this.txtModelo.TextChanged += new System.EventHandler(this.txtModelo_TextChanged);
            this.txtModelo.DoubleClick += new System.EventHandler(this.txtModelo_DoubleClick);
            this.txtModelo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtModelo_KeyPress);
            this.txtModelo.Leave += new System.EventHandler(this.txtModelo_Leave);
            // 
            // txtNumeroNota
            // 
            this.txtNumeroNota.Location = new System.Drawing.Point(98, 115);
            this.txtNumeroNota.Name = "txtNumeroNota";
            this.txtNumeroNota.ReadOnly = true;
            this.txtNumeroNota.Size = new System.Drawing.Size(61, 20);
            this.txtNumeroNota.TabIndex = 2;
            this.txtNumeroNota.TextChanged += new System.EventHandler(this.txtModelo_TextChanged);
            this.txtNumeroNota.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtModelo_KeyPress);
            // 
            // txtSerie
            // 
            this.txtSerie.Location = new System.Drawing.Point(31, 115);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(61, 20);
            this.txtSerie.TabIndex = 1;
            this.txtSerie.TextChanged += new System.EventHandler(this.txtSerie_TextChanged);
            // 
            // tab3
            // 
            this.tab3.Controls.Add(this.btnAlterarProdutoNF);
            this.tab3.Controls.Add(this.gbProduto);
            this.tab3.Controls.Add(this.gbProdutosInseridos);
            this.tab3.Controls.Add(this.dgv);
            this.tab3.Location = new System.Drawing.Point(4, 22);
            this.tab3.Name = "tab3";
            this.tab3.Size = new System.Drawing.Size(870, 551);
            this.tab3.TabIndex = 3;
            this.tab3.Text = "Produtos";
            this.tab3.UseVisualStyleBackColor = true;
            // 
            // btnAlterarProdutoNF
            // 
            this.btnAlterarProdutoNF.Enabled = false;
            this.btnAlterarProdutoNF.Image = ((System.Drawing.Image)(resources.GetObject("btnAlterarProdutoNF.Image")));
            this.btnAlterarProdutoNF.Location = new System.Drawing.Point(732, 16);
            this.btnAlterarProdutoNF.Name = "btnAlterarProdutoNF";
            this.btnAlterarProdutoNF.Size = new System.Drawing.Size(123, 31);
            this.btnAlterarProdutoNF.TabIndex = 54;
            this.btnAlterarProdutoNF.TabStop = false;
            this.btnAlterarProdutoNF.Text = "Alterar produtos";
            this.btnAlterarProdutoNF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAlterarProdutoNF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAlterarProdutoNF.UseVisualStyleBackColor = true;
            this.btnAlterarProdutoNF.Click += new System.EventHandler(this.btnAlterarProdutoNF_Click);
            // 
            // gbProduto
            // 
            this.gbProduto.Controls.Add(this.label71);
            this.gbProduto.Controls.Add(this.txtCSTProdutoIpi);
            this.gbProduto.Controls.Add(this.label70);
            this.gbProduto.Controls.Add(this.cmbOrigem);
            this.gbProduto.Controls.Add(this.label69);
            this.gbProduto.Controls.Add(this.txtCEST);
            this.gbProduto.Controls.Add(this.label68);
            this.gbProduto.Controls.Add(this.txtPRedBC);
            this.gbProduto.Controls.Add(this.lblTotalProd);
            this.gbProduto.Controls.Add(this.label65);
            this.gbProduto.Controls.Add(this.txtFreteProd);
            this.gbProduto.Controls.Add(this.label51);
            this.gbProduto.Controls.Add(this.txtAliqICMSSTProd);
            this.gbProduto.Controls.Add(this.label66);
            this.gbProduto.Controls.Add(this.label30);
            this.gbProduto.Controls.Add(this.lblTotalProduto);
            this.gbProduto.Controls.Add(this.label55);
            this.gbProduto.Controls.Add(this.lblTotalItem);
            this.gbProduto.Controls.Add(this.txtProdIsento);
            this.gbProduto.Controls.Add(this.label53);
            this.gbProduto.Controls.Add(this.txtProdOutros);
            this.gbProduto.Controls.Add(this.label52);
            this.gbProduto.Controls.Add(this.txtNCM);
            this.gbProduto.Controls.Add(this.txtDesconto);
            this.gbProduto.Controls.Add(this.btnCFOP_Produto);
            this.gbProduto.Controls.Add(this.label12);
            this.gbProduto.Controls.Add(this.cmbProdutos);
            this.gbProduto.Controls.Add(this.btnProduto);
            this.gbProduto.Controls.Add(this.label33);
            this.gbProduto.Controls.Add(this.label34);
            this.gbProduto.Controls.Add(this.txtUnidadeProduto);
            this.gbProduto.Controls.Add(this.label36);
            this.gbProduto.Controls.Add(this.txtNaturezaOpProduto);
            this.gbProduto.Controls.Add(this.txtValIpiProduto);
            this.gbProduto.Controls.Add(this.label35);
            this.gbProduto.Controls.Add(this.label43);
            this.gbProduto.Controls.Add(this.txtCFOPProduto);
            this.gbProduto.Controls.Add(this.txtAliqICMSProd);
            this.gbProduto.Controls.Add(this.label37);
            this.gbProduto.Controls.Add(this.label42);
            this.gbProduto.Controls.Add(this.txtCSTProduto);
            this.gbProduto.Controls.Add(this.txtBCICMSSTProd);
            this.gbProduto.Controls.Add(this.label38);
            this.gbProduto.Controls.Add(this.label41);
            this.gbProduto.Controls.Add(this.txtQuantidadeProduto);
            this.gbProduto.Controls.Add(this.txtBCICMSProd);
            this.gbProduto.Controls.Add(this.label39);
            this.gbProduto.Controls.Add(this.label40);
            this.gbProduto.Controls.Add(this.txtValProduto);
            this.gbProduto.Controls.Add(this.label18);
            this.gbProduto.Enabled = false;
            this.gbProduto.Location = new System.Drawing.Point(3, 4);
            this.gbProduto.Name = "gbProduto";
            this.gbProduto.Size = new System.Drawing.Size(710, 235);
            this.gbProduto.TabIndex = 92;
            this.gbProduto.TabStop = false;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(598, 140);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(44, 13);
            this.label71.TabIndex = 156;
            this.label71.Text = "CST IPI";
            // 
            // txtCSTProdutoIpi
            // 
            this.txtCSTProdutoIpi.FormattingEnabled = true;
            this.txtCSTProdutoIpi.Items.AddRange(new object[] {
            "000",
            "010",
            "020",
            "030",
            "040",
            "041",
            "050",
            "051",
            "060",
            "070",
            "090",
            "101",
            "102",
            "103",
            "201",
            "202",
            "203",
            "300",
            "400",
            "500",
            "900"});
            this.txtCSTProdutoIpi.Location = new System.Drawing.Point(598, 156);
            this.txtCSTProdutoIpi.Name = "txtCSTProdutoIpi";
            this.txtCSTProdutoIpi.Size = new System.Drawing.Size(83, 21);
            this.txtCSTProdutoIpi.TabIndex = 155;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(550, 54);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(40, 13);
            this.label70.TabIndex = 154;
            this.label70.Text = "Origem";
            // 
            // cmbOrigem
            // 
            this.cmbOrigem.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbOrigem.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbOrigem.FormattingEnabled = true;
            this.cmbOrigem.Items.AddRange(new object[] {
            "0 - Nacional",
            "7 - Estrangeira"});
            this.cmbOrigem.Location = new System.Drawing.Point(548, 70);
            this.cmbOrigem.Name = "cmbOrigem";
            this.cmbOrigem.Size = new System.Drawing.Size(143, 21);
            this.cmbOrigem.TabIndex = 153;
            this.cmbOrigem.TabStop = false;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(455, 54);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(35, 13);
            this.label69.TabIndex = 117;
            this.label69.Text = "CEST";
            // 
            // txtCEST
            // 
            this.txtCEST.Location = new System.Drawing.Point(458, 70);
            this.txtCEST.MaxLength = 8;
            this.txtCEST.Name = "txtCEST";
            this.txtCEST.Size = new System.Drawing.Size(83, 20);
            this.txtCEST.TabIndex = 116;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(122, 141);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(79, 13);
            this.label68.TabIndex = 115;
            this.label68.Text = "% Redução BC";
            // 
            // txtPRedBC
            // 
            this.txtPRedBC.Location = new System.Drawing.Point(122, 157);
            this.txtPRedBC.MaxLength = 20;
            this.txtPRedBC.Name = "txtPRedBC";
            this.txtPRedBC.Size = new System.Drawing.Size(83, 20);
            this.txtPRedBC.TabIndex = 114;
            this.txtPRedBC.Text = "0,00";
            this.txtPRedBC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalProd
            // 
            this.lblTotalProd.Enabled = false;
            this.lblTotalProd.Location = new System.Drawing.Point(412, 115);
            this.lblTotalProd.Name = "lblTotalProd";
            this.lblTotalProd.Size = new System.Drawing.Size(83, 20);
            this.lblTotalProd.TabIndex = 113;
            this.lblTotalProd.Text = "R$ 0,00";
            this.lblTotalProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(316, 183);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(69, 13);
            this.label65.TabIndex = 112;
            this.label65.Text = "Total do Item";
            // 
            // txtFreteProd
            // 
            this.txtFreteProd.Location = new System.Drawing.Point(25, 200);
            this.txtFreteProd.MaxLength = 20;
            this.txtFreteProd.Name = "txtFreteProd";
            this.txtFreteProd.Size = new System.Drawing.Size(83, 20);
            this.txtFreteProd.TabIndex = 110;
            this.txtFreteProd.Text = "0,00";
            this.txtFreteProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(25, 183);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(31, 13);
            this.label51.TabIndex = 111;
            this.label51.Text = "Frete";
            // 
            // txtAliqICMSSTProd
            // 
            this.txtAliqICMSSTProd.Location = new System.Drawing.Point(412, 157);
            this.txtAliqICMSSTProd.Name = "txtAliqICMSSTProd";
            this.txtAliqICMSSTProd.Size = new System.Drawing.Size(83, 20);
            this.txtAliqICMSSTProd.TabIndex = 12;
            this.txtAliqICMSSTProd.Text = "0,00";
            this.txtAliqICMSSTProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(412, 141);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(91, 13);
            this.label66.TabIndex = 109;
            this.label66.Text = "Aliquota ICMS ST";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(429, 201);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(114, 16);
            this.label30.TabIndex = 105;
            this.label30.Text = "Total Produtos:";
            // 
            // lblTotalProduto
            // 
            this.lblTotalProduto.Enabled = false;
            this.lblTotalProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalProduto.Location = new System.Drawing.Point(549, 198);
            this.lblTotalProduto.Name = "lblTotalProduto";
            this.lblTotalProduto.Size = new System.Drawing.Size(155, 22);
            this.lblTotalProduto.TabIndex = 16;
            this.lblTotalProduto.Text = "R$ 0,00";
            this.lblTotalProduto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(412, 99);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(86, 13);
            this.label55.TabIndex = 103;
            this.label55.Text = "Total do Produto";
            // 
            // lblTotalItem
            // 
            this.lblTotalItem.Enabled = false;
            this.lblTotalItem.Location = new System.Drawing.Point(316, 200);
            this.lblTotalItem.Name = "lblTotalItem";
            this.lblTotalItem.Size = new System.Drawing.Size(83, 20);
            this.lblTotalItem.TabIndex = 7;
            this.lblTotalItem.Text = "R$ 0,00";
            this.lblTotalItem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtProdIsento
            // 
            this.txtProdIsento.Location = new System.Drawing.Point(219, 200);
            this.txtProdIsento.Name = "txtProdIsento";
            this.txtProdIsento.Size = new System.Drawing.Size(83, 20);
            this.txtProdIsento.TabIndex = 15;
            this.txtProdIsento.Text = "0,00";
            this.txtProdIsento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(219, 183);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(36, 13);
            this.label53.TabIndex = 101;
            this.label53.Text = "Isento";
            // 
            // txtProdOutros
            // 
            this.txtProdOutros.Location = new System.Drawing.Point(122, 200);
            this.txtProdOutros.Name = "txtProdOutros";
            this.txtProdOutros.Size = new System.Drawing.Size(83, 20);
            this.txtProdOutros.TabIndex = 14;
            this.txtProdOutros.Text = "0,00";
            this.txtProdOutros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtProdOutros.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProdOutros_KeyPress);
            this.txtProdOutros.Leave += new System.EventHandler(this.txtQuantidadeProduto_Leave);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(122, 183);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(38, 13);
            this.label52.TabIndex = 99;
            this.label52.Text = "Outros";
            // 
            // txtNCM
            // 
            this.txtNCM.Location = new System.Drawing.Point(122, 115);
            this.txtNCM.MaxLength = 8;
            this.txtNCM.Name = "txtNCM";
            this.txtNCM.Size = new System.Drawing.Size(83, 20);
            this.txtNCM.TabIndex = 4;
            this.txtNCM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtModelo_KeyPress);
            // 
            // txtDesconto
            // 
            this.txtDesconto.Location = new System.Drawing.Point(509, 115);
            this.txtDesconto.Name = "txtDesconto";
            this.txtDesconto.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtDesconto.Size = new System.Drawing.Size(83, 20);
            this.txtDesconto.TabIndex = 8;
            this.txtDesconto.Text = "0,00";
            this.txtDesconto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDesconto_KeyPress);
            this.txtDesconto.Leave += new System.EventHandler(this.txtQuantidadeProduto_Leave);
            // 
            // btnCFOP_Produto
            // 
            this.btnCFOP_Produto.Image = global::EntradaNF.Properties.Resources.lupa;
            this.btnCFOP_Produto.Location = new System.Drawing.Point(114, 69);
            this.btnCFOP_Produto.Name = "btnCFOP_Produto";
            this.btnCFOP_Produto.Size = new System.Drawing.Size(24, 23);
            this.btnCFOP_Produto.TabIndex = 55;
            this.btnCFOP_Produto.TabStop = false;
            this.btnCFOP_Produto.UseVisualStyleBackColor = true;
            this.btnCFOP_Produto.Click += new System.EventHandler(this.btnCFOP_Produto_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(509, 99);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(76, 13);
            this.label12.TabIndex = 91;
            this.label12.Text = "Desconto total";
            // 
            // cmbProdutos
            // 
            this.cmbProdutos.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProdutos.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbProdutos.FormattingEnabled = true;
            this.cmbProdutos.Location = new System.Drawing.Point(25, 28);
            this.cmbProdutos.Name = "cmbProdutos";
            this.cmbProdutos.Size = new System.Drawing.Size(427, 21);
            this.cmbProdutos.TabIndex = 0;
            this.cmbProdutos.SelectedValueChanged += new System.EventHandler(this.cmbProdutos_SelectedValueChanged);
            this.cmbProdutos.TextChanged += new System.EventHandler(this.cmbProdutos_TextChanged);
            this.cmbProdutos.Enter += new System.EventHandler(this.cmbProdutos_Enter);
            this.cmbProdutos.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbProdutos_KeyPress);
            this.cmbProdutos.Leave += new System.EventHandler(this.cmbProdutos_Leave);
            // 
            // btnProduto
            // 
            this.btnProduto.Image = global::EntradaNF.Properties.Resources.produto;
            this.btnProduto.Location = new System.Drawing.Point(527, 27);
            this.btnProduto.Name = "btnProduto";
            this.btnProduto.Size = new System.Drawing.Size(47, 23);
            this.btnProduto.TabIndex = 89;
            this.btnProduto.TabStop = false;
            this.btnProduto.UseVisualStyleBackColor = true;
            this.btnProduto.Visible = false;
            this.btnProduto.Click += new System.EventHandler(this.btnProduto_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(25, 12);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(44, 13);
            this.label33.TabIndex = 2;
            this.label33.Text = "Produto";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(455, 12);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(47, 13);
            this.label34.TabIndex = 3;
            this.label34.Text = "Unidade";
            // 
            // txtUnidadeProduto
            // 
            this.txtUnidadeProduto.Location = new System.Drawing.Point(458, 28);
            this.txtUnidadeProduto.Name = "txtUnidadeProduto";
            this.txtUnidadeProduto.Size = new System.Drawing.Size(63, 20);
            this.txtUnidadeProduto.TabIndex = 1;
            this.txtUnidadeProduto.TextChanged += new System.EventHandler(this.txtUnidadeProduto_TextChanged);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(144, 54);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(113, 13);
            this.label36.TabIndex = 12;
            this.label36.Text = "Natureza da operação";
            // 
            // txtNaturezaOpProduto
            // 
            this.txtNaturezaOpProduto.Location = new System.Drawing.Point(144, 70);
            this.txtNaturezaOpProduto.Name = "txtNaturezaOpProduto";
            this.txtNaturezaOpProduto.ReadOnly = true;
            this.txtNaturezaOpProduto.Size = new System.Drawing.Size(308, 20);
            this.txtNaturezaOpProduto.TabIndex = 2;
            this.txtNaturezaOpProduto.TabStop = false;
            this.txtNaturezaOpProduto.TextChanged += new System.EventHandler(this.txtNaturezaOpProduto_TextChanged);
            // 
            // txtValIpiProduto
            // 
            this.txtValIpiProduto.Location = new System.Drawing.Point(509, 157);
            this.txtValIpiProduto.Name = "txtValIpiProduto";
            this.txtValIpiProduto.Size = new System.Drawing.Size(83, 20);
            this.txtValIpiProduto.TabIndex = 13;
            this.txtValIpiProduto.Text = "0,00";
            this.txtValIpiProduto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValIpiProduto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(25, 54);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(35, 13);
            this.label35.TabIndex = 14;
            this.label35.Text = "CFOP";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(509, 141);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(20, 13);
            this.label43.TabIndex = 28;
            this.label43.Text = "IPI";
            // 
            // txtCFOPProduto
            // 
            this.txtCFOPProduto.FormattingEnabled = true;
            this.txtCFOPProduto.Location = new System.Drawing.Point(25, 70);
            this.txtCFOPProduto.Name = "txtCFOPProduto";
            this.txtCFOPProduto.Size = new System.Drawing.Size(83, 21);
            this.txtCFOPProduto.TabIndex = 1;
            this.txtCFOPProduto.SelectedIndexChanged += new System.EventHandler(this.txtCFOPProduto_SelectedIndexChanged);
            this.txtCFOPProduto.TextChanged += new System.EventHandler(this.CFOPProduto_TextChanged);
            this.txtCFOPProduto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtModelo_KeyPress);
            // 
            // txtAliqICMSProd
            // 
            this.txtAliqICMSProd.Location = new System.Drawing.Point(219, 157);
            this.txtAliqICMSProd.Name = "txtAliqICMSProd";
            this.txtAliqICMSProd.Size = new System.Drawing.Size(83, 20);
            this.txtAliqICMSProd.TabIndex = 10;
            this.txtAliqICMSProd.Text = "0,00";
            this.txtAliqICMSProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAliqICMSProd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(25, 99);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(28, 13);
            this.label37.TabIndex = 16;
            this.label37.Text = "CST";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(219, 141);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(74, 13);
            this.label42.TabIndex = 26;
            this.label42.Text = "Aliquota ICMS";
            // 
            // txtCSTProduto
            // 
            this.txtCSTProduto.FormattingEnabled = true;
            this.txtCSTProduto.Items.AddRange(new object[] {
            "000",
            "010",
            "020",
            "030",
            "040",
            "041",
            "050",
            "051",
            "060",
            "070",
            "090",
            "101",
            "102",
            "103",
            "201",
            "202",
            "203",
            "300",
            "400",
            "500",
            "900"});
            this.txtCSTProduto.Location = new System.Drawing.Point(25, 115);
            this.txtCSTProduto.Name = "txtCSTProduto";
            this.txtCSTProduto.Size = new System.Drawing.Size(83, 21);
            this.txtCSTProduto.TabIndex = 3;
            this.txtCSTProduto.SelectedIndexChanged += new System.EventHandler(this.txtCSTProduto_SelectedIndexChanged);
            this.txtCSTProduto.TextChanged += new System.EventHandler(this.txtCSTProduto_TextChanged);
            this.txtCSTProduto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtModelo_KeyPress);
            // 
            // txtBCICMSSTProd
            // 
            this.txtBCICMSSTProd.Location = new System.Drawing.Point(316, 157);
            this.txtBCICMSSTProd.Name = "txtBCICMSSTProd";
            this.txtBCICMSSTProd.Size = new System.Drawing.Size(83, 20);
            this.txtBCICMSSTProd.TabIndex = 11;
            this.txtBCICMSSTProd.Text = "0,00";
            this.txtBCICMSSTProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBCICMSSTProd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(219, 99);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(62, 13);
            this.label38.TabIndex = 18;
            this.label38.Text = "Quantidade";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(316, 141);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(67, 13);
            this.label41.TabIndex = 24;
            this.label41.Text = "BC ICMS ST";
            // 
            // txtQuantidadeProduto
            // 
            this.txtQuantidadeProduto.Location = new System.Drawing.Point(219, 115);
            this.txtQuantidadeProduto.Name = "txtQuantidadeProduto";
            this.txtQuantidadeProduto.Size = new System.Drawing.Size(83, 20);
            this.txtQuantidadeProduto.TabIndex = 5;
            this.txtQuantidadeProduto.Text = "0,00";
            this.txtQuantidadeProduto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQuantidadeProduto.TextChanged += new System.EventHandler(this.txtQuantidadeProduto_TextChanged);
            this.txtQuantidadeProduto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            this.txtQuantidadeProduto.Leave += new System.EventHandler(this.txtQuantidadeProduto_Leave);
            // 
            // txtBCICMSProd
            // 
            this.txtBCICMSProd.Location = new System.Drawing.Point(25, 157);
            this.txtBCICMSProd.MaxLength = 20;
            this.txtBCICMSProd.Name = "txtBCICMSProd";
            this.txtBCICMSProd.Size = new System.Drawing.Size(83, 20);
            this.txtBCICMSProd.TabIndex = 9;
            this.txtBCICMSProd.Text = "0,00";
            this.txtBCICMSProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBCICMSProd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValBaseCalcICMSProduto_KeyPress);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(316, 99);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(85, 13);
            this.label39.TabIndex = 20;
            this.label39.Text = "Valor do produto";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(25, 141);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(50, 13);
            this.label40.TabIndex = 22;
            this.label40.Text = "BC ICMS";
            // 
            // txtValProduto
            // 
            this.txtValProduto.Location = new System.Drawing.Point(316, 115);
            this.txtValProduto.Name = "txtValProduto";
            this.txtValProduto.Size = new System.Drawing.Size(83, 20);
            this.txtValProduto.TabIndex = 6;
            this.txtValProduto.Text = "0,00";
            this.txtValProduto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValProduto.TextChanged += new System.EventHandler(this.txtQuantidadeProduto_TextChanged);
            this.txtValProduto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBaseCalculoICMSNota_KeyPress);
            this.txtValProduto.Leave += new System.EventHandler(this.txtQuantidadeProduto_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(122, 99);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(31, 13);
            this.label18.TabIndex = 93;
            this.label18.Text = "NCM";
            // 
            // gbProdutosInseridos
            // 
            this.gbProdutosInseridos.Controls.Add(this.btnExcluirProduto);
            this.gbProdutosInseridos.Controls.Add(this.btnIncluirProduto);
            this.gbProdutosInseridos.Controls.Add(this.btnAlterarProduto);
            this.gbProdutosInseridos.Controls.Add(this.btnLimpar);
            this.gbProdutosInseridos.Enabled = false;
            this.gbProdutosInseridos.Location = new System.Drawing.Point(719, 53);
            this.gbProdutosInseridos.Name = "gbProdutosInseridos";
            this.gbProdutosInseridos.Size = new System.Drawing.Size(148, 186);
            this.gbProdutosInseridos.TabIndex = 2;
            this.gbProdutosInseridos.TabStop = false;
            this.gbProdutosInseridos.Text = "Edição Produtos";
            // 
            // btnExcluirProduto
            // 
            this.btnExcluirProduto.Enabled = false;
            this.btnExcluirProduto.Image = global::EntradaNF.Properties.Resources.excluir;
            this.btnExcluirProduto.Location = new System.Drawing.Point(13, 96);
            this.btnExcluirProduto.Name = "btnExcluirProduto";
            this.btnExcluirProduto.Size = new System.Drawing.Size(123, 32);
            this.btnExcluirProduto.TabIndex = 1;
            this.btnExcluirProduto.Text = "Excluir";
            this.btnExcluirProduto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExcluirProduto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExcluirProduto.UseVisualStyleBackColor = true;
            this.btnExcluirProduto.Click += new System.EventHandler(this.btnExcluirProduto_Click);
            // 
            // btnIncluirProduto
            // 
            this.btnIncluirProduto.Enabled = false;
            this.btnIncluirProduto.Image = global::EntradaNF.Properties.Resources.novo;
            this.btnIncluirProduto.Location = new System.Drawing.Point(13, 21);
            this.btnIncluirProduto.Name = "btnIncluirProduto";
            this.btnIncluirProduto.Size = new System.Drawing.Size(123, 31);
            this.btnIncluirProduto.TabIndex = 32;
            this.btnIncluirProduto.TabStop = false;
            this.btnIncluirProduto.Text = "Incluir produto";
            this.btnIncluirProduto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIncluirProduto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnIncluirProduto.UseVisualStyleBackColor = true;
            this.btnIncluirProduto.Click += new System.EventHandler(this.btnIncluirProduto_Click);
            // 
            // btnAlterarProduto
            // 
            this.btnAlterarProduto.Enabled = false;
            this.btnAlterarProduto.Image = ((System.Drawing.Image)(resources.GetObject("btnAlterarProduto.Image")));
            this.btnAlterarProduto.Location = new System.Drawing.Point(13, 58);
            this.btnAlterarProduto.Name = "btnAlterarProduto";
            this.btnAlterarProduto.Size = new System.Drawing.Size(123, 32);
            this.btnAlterarProduto.TabIndex = 0;
            this.btnAlterarProduto.Text = "Alterar";
            this.btnAlterarProduto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAlterarProduto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAlterarProduto.UseVisualStyleBackColor = true;
            this.btnAlterarProduto.Click += new System.EventHandler(this.btnAlterarProduto_Click);
            // 
            // btnLimpar
            // 
            this.btnLimpar.Image = global::EntradaNF.Properties.Resources.limpar;
            this.btnLimpar.Location = new System.Drawing.Point(13, 134);
            this.btnLimpar.Name = "btnLimpar";
            this.btnLimpar.Size = new System.Drawing.Size(123, 32);
            this.btnLimpar.TabIndex = 56;
            this.btnLimpar.TabStop = false;
            this.btnLimpar.Text = "Limpar";
            this.btnLimpar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLimpar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLimpar.UseVisualStyleBackColor = true;
            this.btnLimpar.Click += new System.EventHandler(this.btnLimpar_Click);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgv.Location = new System.Drawing.Point(0, 266);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgv.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(870, 285);
            this.dgv.TabIndex = 0;
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            this.dgv.SelectionChanged += new System.EventHandler(this.dgv_SelectionChanged);
            // 
            // tabXML
            // 
            this.tabXML.Controls.Add(this.lblNfTransmitir);
            this.tabXML.Controls.Add(this.groupBox3);
            this.tabXML.Controls.Add(this.txtRetornoNovo);
            this.tabXML.Controls.Add(this.label72);
            this.tabXML.Controls.Add(this.ckbApCred);
            this.tabXML.Controls.Add(this.btnTransmitirNF);
            this.tabXML.Controls.Add(this.checkBox1);
            this.tabXML.Controls.Add(this.btnLimparRetorno);
            this.tabXML.Controls.Add(this.groupBox2);
            this.tabXML.Controls.Add(this.btnValidarNF);
            this.tabXML.Controls.Add(this.btnxml);
            this.tabXML.Controls.Add(this.btnCancelarNF);
            this.tabXML.Controls.Add(this.lRetorno);
            this.tabXML.Controls.Add(this.txtRetorno);
            this.tabXML.Location = new System.Drawing.Point(4, 22);
            this.tabXML.Name = "tabXML";
            this.tabXML.Padding = new System.Windows.Forms.Padding(3);
            this.tabXML.Size = new System.Drawing.Size(870, 551);
            this.tabXML.TabIndex = 4;
            this.tabXML.Text = "Transmitir NF-e";
            this.tabXML.UseVisualStyleBackColor = true;
            // 
            // lblNfTransmitir
            // 
            this.lblNfTransmitir.AutoSize = true;
            this.lblNfTransmitir.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNfTransmitir.ForeColor = System.Drawing.Color.Black;
            this.lblNfTransmitir.Location = new System.Drawing.Point(16, 30);
            this.lblNfTransmitir.Name = "lblNfTransmitir";
            this.lblNfTransmitir.Size = new System.Drawing.Size(103, 24);
            this.lblNfTransmitir.TabIndex = 156;
            this.lblNfTransmitir.Text = "NF-e: 0001";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnImprimir);
            this.groupBox3.Controls.Add(this.btnPDF);
            this.groupBox3.Controls.Add(this.btnConsultarNF);
            this.groupBox3.Controls.Add(this.btnServico);
            this.groupBox3.Controls.Add(this.btnEmail);
            this.groupBox3.Location = new System.Drawing.Point(739, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(125, 210);
            this.groupBox3.TabIndex = 155;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Opções";
            // 
            // btnImprimir
            // 
            this.btnImprimir.Enabled = false;
            this.btnImprimir.Location = new System.Drawing.Point(15, 58);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(90, 31);
            this.btnImprimir.TabIndex = 140;
            this.btnImprimir.TabStop = false;
            this.btnImprimir.Text = "Imprimir Nf-e";
            this.btnImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Enabled = false;
            this.btnPDF.Location = new System.Drawing.Point(15, 95);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(90, 31);
            this.btnPDF.TabIndex = 139;
            this.btnPDF.TabStop = false;
            this.btnPDF.Text = "PDF da Nf-e";
            this.btnPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnConsultarNF
            // 
            this.btnConsultarNF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnConsultarNF.Enabled = false;
            this.btnConsultarNF.Location = new System.Drawing.Point(15, 21);
            this.btnConsultarNF.Name = "btnConsultarNF";
            this.btnConsultarNF.Size = new System.Drawing.Size(90, 31);
            this.btnConsultarNF.TabIndex = 118;
            this.btnConsultarNF.TabStop = false;
            this.btnConsultarNF.Text = "Consultar NF-e";
            this.btnConsultarNF.UseVisualStyleBackColor = false;
            this.btnConsultarNF.Click += new System.EventHandler(this.btnConsultarNF_Click);
            // 
            // btnServico
            // 
            this.btnServico.Location = new System.Drawing.Point(15, 168);
            this.btnServico.Name = "btnServico";
            this.btnServico.Size = new System.Drawing.Size(90, 31);
            this.btnServico.TabIndex = 121;
            this.btnServico.TabStop = false;
            this.btnServico.Text = "Verificar Sefaz";
            this.btnServico.UseVisualStyleBackColor = true;
            this.btnServico.Click += new System.EventHandler(this.btnServico_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Location = new System.Drawing.Point(15, 131);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(90, 31);
            this.btnEmail.TabIndex = 126;
            this.btnEmail.TabStop = false;
            this.btnEmail.Text = "Nf-e por Email";
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // txtRetornoNovo
            // 
            this.txtRetornoNovo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRetornoNovo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.txtRetornoNovo.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRetornoNovo.ForeColor = System.Drawing.Color.Black;
            this.txtRetornoNovo.Location = new System.Drawing.Point(10, 80);
            this.txtRetornoNovo.Name = "txtRetornoNovo";
            this.txtRetornoNovo.Size = new System.Drawing.Size(716, 153);
            this.txtRetornoNovo.TabIndex = 154;
            this.txtRetornoNovo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label72.ForeColor = System.Drawing.Color.Black;
            this.label72.Location = new System.Drawing.Point(6, 255);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(125, 24);
            this.label72.TabIndex = 153;
            this.label72.Text = "Logs da NF-e";
            // 
            // ckbApCred
            // 
            this.ckbApCred.Checked = true;
            this.ckbApCred.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbApCred.Location = new System.Drawing.Point(739, 225);
            this.ckbApCred.Name = "ckbApCred";
            this.ckbApCred.Size = new System.Drawing.Size(123, 34);
            this.ckbApCred.TabIndex = 152;
            this.ckbApCred.Text = "Aproveitamento de Crédito ICMS";
            this.ckbApCred.UseVisualStyleBackColor = true;
            // 
            // btnTransmitirNF
            // 
            this.btnTransmitirNF.BackColor = System.Drawing.Color.Lime;
            this.btnTransmitirNF.Enabled = false;
            this.btnTransmitirNF.Location = new System.Drawing.Point(517, 322);
            this.btnTransmitirNF.Name = "btnTransmitirNF";
            this.btnTransmitirNF.Size = new System.Drawing.Size(90, 31);
            this.btnTransmitirNF.TabIndex = 117;
            this.btnTransmitirNF.TabStop = false;
            this.btnTransmitirNF.Text = "Transmitir Nf-e";
            this.btnTransmitirNF.UseVisualStyleBackColor = false;
            this.btnTransmitirNF.Visible = false;
            this.btnTransmitirNF.Click += new System.EventHandler(this.btnTransmitirNF_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(613, 302);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 141;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // btnLimparRetorno
            // 
            this.btnLimparRetorno.Location = new System.Drawing.Point(150, 258);
            this.btnLimparRetorno.Name = "btnLimparRetorno";
            this.btnLimparRetorno.Size = new System.Drawing.Size(131, 23);
            this.btnLimparRetorno.TabIndex = 125;
            this.btnLimparRetorno.TabStop = false;
            this.btnLimparRetorno.Text = "Limpar Logs";
            this.btnLimparRetorno.UseVisualStyleBackColor = true;
            this.btnLimparRetorno.Click += new System.EventHandler(this.btnLimparRetorno_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnPDFCCE);
            this.groupBox2.Controls.Add(this.btnCCE);
            this.groupBox2.Controls.Add(this.btnImprimiCCE);
            this.groupBox2.Location = new System.Drawing.Point(739, 265);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(125, 146);
            this.groupBox2.TabIndex = 124;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Carta de Correção";
            // 
            // btnPDFCCE
            // 
            this.btnPDFCCE.Enabled = false;
            this.btnPDFCCE.Location = new System.Drawing.Point(17, 100);
            this.btnPDFCCE.Name = "btnPDFCCE";
            this.btnPDFCCE.Size = new System.Drawing.Size(90, 31);
            this.btnPDFCCE.TabIndex = 124;
            this.btnPDFCCE.TabStop = false;
            this.btnPDFCCE.Text = "PDF CCE";
            this.btnPDFCCE.UseVisualStyleBackColor = true;
            this.btnPDFCCE.Click += new System.EventHandler(this.btnPDFCCE_Click);
            // 
            // btnCCE
            // 
            this.btnCCE.Enabled = false;
            this.btnCCE.Location = new System.Drawing.Point(17, 26);
            this.btnCCE.Name = "btnCCE";
            this.btnCCE.Size = new System.Drawing.Size(90, 31);
            this.btnCCE.TabIndex = 123;
            this.btnCCE.TabStop = false;
            this.btnCCE.Text = "CCE";
            this.btnCCE.UseVisualStyleBackColor = true;
            this.btnCCE.Click += new System.EventHandler(this.btnCCE_Click);
            // 
            // btnImprimiCCE
            // 
            this.btnImprimiCCE.Enabled = false;
            this.btnImprimiCCE.Location = new System.Drawing.Point(17, 63);
            this.btnImprimiCCE.Name = "btnImprimiCCE";
            this.btnImprimiCCE.Size = new System.Drawing.Size(90, 31);
            this.btnImprimiCCE.TabIndex = 122;
            this.btnImprimiCCE.TabStop = false;
            this.btnImprimiCCE.Text = "Imprimir CCE";
            this.btnImprimiCCE.UseVisualStyleBackColor = true;
            this.btnImprimiCCE.Click += new System.EventHandler(this.btnImprimiCCE_Click);
            // 
            // btnValidarNF
            // 
            this.btnValidarNF.Enabled = false;
            this.btnValidarNF.Location = new System.Drawing.Point(613, 322);
            this.btnValidarNF.Name = "btnValidarNF";
            this.btnValidarNF.Size = new System.Drawing.Size(90, 31);
            this.btnValidarNF.TabIndex = 120;
            this.btnValidarNF.TabStop = false;
            this.btnValidarNF.Text = "Validar";
            this.btnValidarNF.UseVisualStyleBackColor = true;
            this.btnValidarNF.Visible = true;
            this.btnValidarNF.Click += new System.EventHandler(this.btnValidarNF_Click);
            // 
            // btnxml
            // 
            this.btnxml.BackColor = System.Drawing.Color.Lime;
            this.btnxml.Enabled = false;
            this.btnxml.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnxml.Location = new System.Drawing.Point(242, 21);
            this.btnxml.Name = "btnxml";
            this.btnxml.Size = new System.Drawing.Size(239, 44);
            this.btnxml.TabIndex = 110;
            this.btnxml.TabStop = false;
            this.btnxml.Text = "Transmitir NF-e para Sefaz";
            this.btnxml.UseVisualStyleBackColor = false;
            this.btnxml.Click += new System.EventHandler(this.btnxml_Click);
            // 
            // btnCancelarNF
            // 
            this.btnCancelarNF.BackColor = System.Drawing.Color.Red;
            this.btnCancelarNF.Enabled = false;
            this.btnCancelarNF.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancelarNF.Location = new System.Drawing.Point(487, 21);
            this.btnCancelarNF.Name = "btnCancelarNF";
            this.btnCancelarNF.Size = new System.Drawing.Size(239, 44);
            this.btnCancelarNF.TabIndex = 119;
            this.btnCancelarNF.TabStop = false;
            this.btnCancelarNF.Text = "Cancelar Nf-e";
            this.btnCancelarNF.UseVisualStyleBackColor = false;
            this.btnCancelarNF.Click += new System.EventHandler(this.btnCancelarNF_Click);
            // 
            // lRetorno
            // 
            this.lRetorno.AutoSize = true;
            this.lRetorno.Location = new System.Drawing.Point(7, 522);
            this.lRetorno.Name = "lRetorno";
            this.lRetorno.Size = new System.Drawing.Size(41, 13);
            this.lRetorno.TabIndex = 116;
            this.lRetorno.Text = "label46";
            this.lRetorno.Visible = false;
            // 
            // txtRetorno
            // 
            this.txtRetorno.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtRetorno.Location = new System.Drawing.Point(10, 287);
            this.txtRetorno.Multiline = true;
            this.txtRetorno.Name = "txtRetorno";
            this.txtRetorno.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRetorno.Size = new System.Drawing.Size(723, 258);
            this.txtRetorno.TabIndex = 115;
            this.txtRetorno.TextChanged += new System.EventHandler(this.txtRetorno_TextChanged);
            // 
            // tabConfigNota
            // 
            this.tabConfigNota.Controls.Add(this.groupBox1);
            this.tabConfigNota.Controls.Add(this.gbAliquota);
            this.tabConfigNota.Controls.Add(this.gbInutilizar);
            this.tabConfigNota.Location = new System.Drawing.Point(4, 22);
            this.tabConfigNota.Name = "tabConfigNota";
            this.tabConfigNota.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfigNota.Size = new System.Drawing.Size(870, 551);
            this.tabConfigNota.TabIndex = 5;
            this.tabConfigNota.Text = "Configuração Nf-e";
            this.tabConfigNota.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtipacbr);
            this.groupBox1.Controls.Add(this.btnportaacbr);
            this.groupBox1.Controls.Add(this.label61);
            this.groupBox1.Controls.Add(this.txtportaacbr);
            this.groupBox1.Controls.Add(this.btnipacbr);
            this.groupBox1.Controls.Add(this.label60);
            this.groupBox1.Location = new System.Drawing.Point(385, 101);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(265, 130);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Config. Integração";
            // 
            // txtipacbr
            // 
            this.txtipacbr.Location = new System.Drawing.Point(25, 49);
            this.txtipacbr.Name = "txtipacbr";
            this.txtipacbr.Size = new System.Drawing.Size(116, 20);
            this.txtipacbr.TabIndex = 12;
            // 
            // btnportaacbr
            // 
            this.btnportaacbr.Location = new System.Drawing.Point(147, 91);
            this.btnportaacbr.Name = "btnportaacbr";
            this.btnportaacbr.Size = new System.Drawing.Size(60, 23);
            this.btnportaacbr.TabIndex = 16;
            this.btnportaacbr.Text = "Salvar";
            this.btnportaacbr.UseVisualStyleBackColor = true;
            this.btnportaacbr.Click += new System.EventHandler(this.btnportaacbr_Click);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(22, 33);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(144, 13);
            this.label61.TabIndex = 11;
            this.label61.Text = "IP de conexão ACBr Monitor:";
            // 
            // txtportaacbr
            // 
            this.txtportaacbr.Location = new System.Drawing.Point(25, 93);
            this.txtportaacbr.Name = "txtportaacbr";
            this.txtportaacbr.Size = new System.Drawing.Size(116, 20);
            this.txtportaacbr.TabIndex = 15;
            // 
            // btnipacbr
            // 
            this.btnipacbr.Location = new System.Drawing.Point(147, 47);
            this.btnipacbr.Name = "btnipacbr";
            this.btnipacbr.Size = new System.Drawing.Size(60, 23);
            this.btnipacbr.TabIndex = 13;
            this.btnipacbr.Text = "Salvar";
            this.btnipacbr.UseVisualStyleBackColor = true;
            this.btnipacbr.Click += new System.EventHandler(this.btnipacbr_Click);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(22, 77);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(159, 13);
            this.label60.TabIndex = 14;
            this.label60.Text = "Porta de conexão ACBr Monitor:";
            // 
            // gbAliquota
            // 
            this.gbAliquota.Controls.Add(this.txtAliq);
            this.gbAliquota.Controls.Add(this.linkIndustrias);
            this.gbAliquota.Controls.Add(this.btnAtualizaSequencia);
            this.gbAliquota.Controls.Add(this.label56);
            this.gbAliquota.Controls.Add(this.linkComercios);
            this.gbAliquota.Location = new System.Drawing.Point(385, 6);
            this.gbAliquota.Name = "gbAliquota";
            this.gbAliquota.Size = new System.Drawing.Size(265, 89);
            this.gbAliquota.TabIndex = 10;
            this.gbAliquota.TabStop = false;
            this.gbAliquota.Text = "Impostos / Aliquotas";
            // 
            // txtAliq
            // 
            this.txtAliq.Location = new System.Drawing.Point(69, 27);
            this.txtAliq.Name = "txtAliq";
            this.txtAliq.Size = new System.Drawing.Size(97, 20);
            this.txtAliq.TabIndex = 5;
            // 
            // linkIndustrias
            // 
            this.linkIndustrias.AutoSize = true;
            this.linkIndustrias.Location = new System.Drawing.Point(137, 59);
            this.linkIndustrias.Name = "linkIndustrias";
            this.linkIndustrias.Size = new System.Drawing.Size(100, 13);
            this.linkIndustrias.TabIndex = 7;
            this.linkIndustrias.TabStop = true;
            this.linkIndustrias.Text = "Anexo 2 - Industrias";
            this.linkIndustrias.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkIndustrias_LinkClicked);
            // 
            // btnAtualizaSequencia
            // 
            this.btnAtualizaSequencia.Location = new System.Drawing.Point(172, 24);
            this.btnAtualizaSequencia.Name = "btnAtualizaSequencia";
            this.btnAtualizaSequencia.Size = new System.Drawing.Size(75, 24);
            this.btnAtualizaSequencia.TabIndex = 2;
            this.btnAtualizaSequencia.Text = "Atualizar";
            this.btnAtualizaSequencia.UseVisualStyleBackColor = true;
            this.btnAtualizaSequencia.Click += new System.EventHandler(this.btnAtualizaSequencia_Click);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(13, 30);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(50, 13);
            this.label56.TabIndex = 4;
            this.label56.Text = "Alíquota:";
            // 
            // linkComercios
            // 
            this.linkComercios.AutoSize = true;
            this.linkComercios.Location = new System.Drawing.Point(27, 59);
            this.linkComercios.Name = "linkComercios";
            this.linkComercios.Size = new System.Drawing.Size(104, 13);
            this.linkComercios.TabIndex = 6;
            this.linkComercios.TabStop = true;
            this.linkComercios.Text = "Anexo 1 - Comércios";
            this.linkComercios.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkComercios_LinkClicked);
            // 
            // gbInutilizar
            // 
            this.gbInutilizar.Controls.Add(this.label67);
            this.gbInutilizar.Controls.Add(this.txtSerieInut);
            this.gbInutilizar.Controls.Add(this.btnAlterarSequencia);
            this.gbInutilizar.Controls.Add(this.btnImprimirInutilizacao);
            this.gbInutilizar.Controls.Add(this.btnZerar);
            this.gbInutilizar.Controls.Add(this.label62);
            this.gbInutilizar.Controls.Add(this.txtmotivoinutilizacao);
            this.gbInutilizar.Controls.Add(this.dgvInutilizadas);
            this.gbInutilizar.Controls.Add(this.label57);
            this.gbInutilizar.Controls.Add(this.btninultilizar);
            this.gbInutilizar.Controls.Add(this.txtsequencianota);
            this.gbInutilizar.Controls.Add(this.label58);
            this.gbInutilizar.Controls.Add(this.txtInutilizarFim);
            this.gbInutilizar.Controls.Add(this.label59);
            this.gbInutilizar.Controls.Add(this.txtInutilizarInicio);
            this.gbInutilizar.Location = new System.Drawing.Point(6, 6);
            this.gbInutilizar.Name = "gbInutilizar";
            this.gbInutilizar.Size = new System.Drawing.Size(373, 518);
            this.gbInutilizar.TabIndex = 9;
            this.gbInutilizar.TabStop = false;
            this.gbInutilizar.Text = "Inultilizar Sequência";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(92, 19);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(75, 13);
            this.label67.TabIndex = 124;
            this.label67.Text = "Série da Nota:";
            // 
            // txtSerieInut
            // 
            this.txtSerieInut.Location = new System.Drawing.Point(92, 35);
            this.txtSerieInut.Name = "txtSerieInut";
            this.txtSerieInut.Size = new System.Drawing.Size(80, 20);
            this.txtSerieInut.TabIndex = 123;
            // 
            // btnAlterarSequencia
            // 
            this.btnAlterarSequencia.Location = new System.Drawing.Point(178, 33);
            this.btnAlterarSequencia.Name = "btnAlterarSequencia";
            this.btnAlterarSequencia.Size = new System.Drawing.Size(108, 24);
            this.btnAlterarSequencia.TabIndex = 122;
            this.btnAlterarSequencia.Text = "Alterar Sequência";
            this.btnAlterarSequencia.UseVisualStyleBackColor = true;
            this.btnAlterarSequencia.Click += new System.EventHandler(this.btnAlterarSequencia_Click);
            // 
            // btnImprimirInutilizacao
            // 
            this.btnImprimirInutilizacao.Enabled = false;
            this.btnImprimirInutilizacao.Location = new System.Drawing.Point(292, 76);
            this.btnImprimirInutilizacao.Name = "btnImprimirInutilizacao";
            this.btnImprimirInutilizacao.Size = new System.Drawing.Size(75, 24);
            this.btnImprimirInutilizacao.TabIndex = 121;
            this.btnImprimirInutilizacao.Text = "Imprimir";
            this.btnImprimirInutilizacao.UseVisualStyleBackColor = true;
            // 
            // btnZerar
            // 
            this.btnZerar.Location = new System.Drawing.Point(292, 33);
            this.btnZerar.Name = "btnZerar";
            this.btnZerar.Size = new System.Drawing.Size(75, 24);
            this.btnZerar.TabIndex = 120;
            this.btnZerar.Text = "Zerar Sequencia";
            this.btnZerar.UseVisualStyleBackColor = true;
            this.btnZerar.Click += new System.EventHandler(this.btnZerar_Click);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(3, 110);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(42, 13);
            this.label62.TabIndex = 119;
            this.label62.Text = "Motivo:";
            // 
            // txtmotivoinutilizacao
            // 
            this.txtmotivoinutilizacao.Location = new System.Drawing.Point(6, 124);
            this.txtmotivoinutilizacao.Multiline = true;
            this.txtmotivoinutilizacao.Name = "txtmotivoinutilizacao";
            this.txtmotivoinutilizacao.Size = new System.Drawing.Size(361, 42);
            this.txtmotivoinutilizacao.TabIndex = 118;
            // 
            // dgvInutilizadas
            // 
            this.dgvInutilizadas.AllowUserToAddRows = false;
            this.dgvInutilizadas.AllowUserToDeleteRows = false;
            this.dgvInutilizadas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInutilizadas.Location = new System.Drawing.Point(6, 179);
            this.dgvInutilizadas.MultiSelect = false;
            this.dgvInutilizadas.Name = "dgvInutilizadas";
            this.dgvInutilizadas.ReadOnly = true;
            this.dgvInutilizadas.RowHeadersVisible = false;
            this.dgvInutilizadas.Size = new System.Drawing.Size(361, 333);
            this.dgvInutilizadas.TabIndex = 112;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(6, 19);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(73, 13);
            this.label57.TabIndex = 0;
            this.label57.Text = "Seq. da Nota:";
            // 
            // btninultilizar
            // 
            this.btninultilizar.Location = new System.Drawing.Point(178, 77);
            this.btninultilizar.Name = "btninultilizar";
            this.btninultilizar.Size = new System.Drawing.Size(108, 24);
            this.btninultilizar.TabIndex = 4;
            this.btninultilizar.Text = "Inultilizar";
            this.btninultilizar.UseVisualStyleBackColor = true;
            this.btninultilizar.Click += new System.EventHandler(this.btninultilizar_Click);
            // 
            // txtsequencianota
            // 
            this.txtsequencianota.Enabled = false;
            this.txtsequencianota.Location = new System.Drawing.Point(6, 35);
            this.txtsequencianota.Name = "txtsequencianota";
            this.txtsequencianota.Size = new System.Drawing.Size(80, 20);
            this.txtsequencianota.TabIndex = 1;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(92, 64);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(32, 13);
            this.label58.TabIndex = 6;
            this.label58.Text = "Final:";
            // 
            // txtInutilizarFim
            // 
            this.txtInutilizarFim.Location = new System.Drawing.Point(92, 80);
            this.txtInutilizarFim.Name = "txtInutilizarFim";
            this.txtInutilizarFim.Size = new System.Drawing.Size(80, 20);
            this.txtInutilizarFim.TabIndex = 5;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(3, 64);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(37, 13);
            this.label59.TabIndex = 4;
            this.label59.Text = "Inicial:";
            // 
            // txtInutilizarInicio
            // 
            this.txtInutilizarInicio.Location = new System.Drawing.Point(6, 80);
            this.txtInutilizarInicio.Name = "txtInutilizarInicio";
            this.txtInutilizarInicio.Size = new System.Drawing.Size(80, 20);
            this.txtInutilizarInicio.TabIndex = 4;
            // 
            // panelLanc
            // 
            this.panelLanc.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelLanc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLanc.Controls.Add(this.txtValorLanc);
            this.panelLanc.Controls.Add(this.label48);
            this.panelLanc.Controls.Add(this.btnOKLanc);
            this.panelLanc.Controls.Add(this.btnInserirLanc);
            this.panelLanc.Controls.Add(this.btnExcluirLanc);
            this.panelLanc.Controls.Add(this.label32);
            this.panelLanc.Controls.Add(this.cbPagoLanc);
            this.panelLanc.Controls.Add(this.dtVencLanc);
            this.panelLanc.Controls.Add(this.label44);
            this.panelLanc.Controls.Add(this.label47);
            this.panelLanc.Controls.Add(this.cmbCentroCustoLanc);
            this.panelLanc.Controls.Add(this.cmbGrupoCustoLanc);
            this.panelLanc.Controls.Add(this.dgvLanc);
            this.panelLanc.Location = new System.Drawing.Point(233, 269);
            this.panelLanc.Name = "panelLanc";
            this.panelLanc.Size = new System.Drawing.Size(437, 267);
            this.panelLanc.TabIndex = 0;
            this.panelLanc.Visible = false;
            // 
            // txtValorLanc
            // 
            this.txtValorLanc.Location = new System.Drawing.Point(86, 64);
            this.txtValorLanc.Name = "txtValorLanc";
            this.txtValorLanc.Size = new System.Drawing.Size(66, 20);
            this.txtValorLanc.TabIndex = 3;
            this.txtValorLanc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValorLanc_KeyPress);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(50, 68);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(31, 13);
            this.label48.TabIndex = 136;
            this.label48.Text = "Valor";
            // 
            // btnOKLanc
            // 
            this.btnOKLanc.Location = new System.Drawing.Point(262, 235);
            this.btnOKLanc.Name = "btnOKLanc";
            this.btnOKLanc.Size = new System.Drawing.Size(75, 23);
            this.btnOKLanc.TabIndex = 8;
            this.btnOKLanc.Text = "Fechar";
            this.btnOKLanc.UseVisualStyleBackColor = true;
            this.btnOKLanc.Click += new System.EventHandler(this.btnOKLanc_Click);
            // 
            // btnInserirLanc
            // 
            this.btnInserirLanc.Location = new System.Drawing.Point(100, 235);
            this.btnInserirLanc.Name = "btnInserirLanc";
            this.btnInserirLanc.Size = new System.Drawing.Size(75, 23);
            this.btnInserirLanc.TabIndex = 6;
            this.btnInserirLanc.Text = "Lançar";
            this.btnInserirLanc.UseVisualStyleBackColor = true;
            this.btnInserirLanc.Click += new System.EventHandler(this.btnInserirLanc_Click);
            // 
            // btnExcluirLanc
            // 
            this.btnExcluirLanc.Enabled = false;
            this.btnExcluirLanc.Location = new System.Drawing.Point(181, 235);
            this.btnExcluirLanc.Name = "btnExcluirLanc";
            this.btnExcluirLanc.Size = new System.Drawing.Size(75, 23);
            this.btnExcluirLanc.TabIndex = 7;
            this.btnExcluirLanc.Text = "Excluir";
            this.btnExcluirLanc.UseVisualStyleBackColor = true;
            this.btnExcluirLanc.Click += new System.EventHandler(this.btnExcluirLanc_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(158, 68);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(63, 13);
            this.label32.TabIndex = 135;
            this.label32.Text = "Vencimento";
            // 
            // cbPagoLanc
            // 
            this.cbPagoLanc.AutoSize = true;
            this.cbPagoLanc.Location = new System.Drawing.Point(328, 66);
            this.cbPagoLanc.Name = "cbPagoLanc";
            this.cbPagoLanc.Size = new System.Drawing.Size(51, 17);
            this.cbPagoLanc.TabIndex = 5;
            this.cbPagoLanc.Text = "Pago";
            this.cbPagoLanc.UseVisualStyleBackColor = true;
            // 
            // dtVencLanc
            // 
            this.dtVencLanc.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtVencLanc.Location = new System.Drawing.Point(227, 64);
            this.dtVencLanc.Name = "dtVencLanc";
            this.dtVencLanc.Size = new System.Drawing.Size(95, 20);
            this.dtVencLanc.TabIndex = 4;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(13, 40);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(68, 13);
            this.label44.TabIndex = 132;
            this.label44.Text = "Centro Custo";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(14, 15);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(66, 13);
            this.label47.TabIndex = 131;
            this.label47.Text = "Grupo Custo";
            // 
            // cmbCentroCustoLanc
            // 
            this.cmbCentroCustoLanc.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbCentroCustoLanc.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCentroCustoLanc.FormattingEnabled = true;
            this.cmbCentroCustoLanc.Location = new System.Drawing.Point(86, 37);
            this.cmbCentroCustoLanc.Name = "cmbCentroCustoLanc";
            this.cmbCentroCustoLanc.Size = new System.Drawing.Size(291, 21);
            this.cmbCentroCustoLanc.TabIndex = 2;
            this.cmbCentroCustoLanc.TextChanged += new System.EventHandler(this.cmbCentroCustoLanc_TextChanged);
            // 
            // cmbGrupoCustoLanc
            // 
            this.cmbGrupoCustoLanc.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbGrupoCustoLanc.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbGrupoCustoLanc.FormattingEnabled = true;
            this.cmbGrupoCustoLanc.Location = new System.Drawing.Point(86, 10);
            this.cmbGrupoCustoLanc.Name = "cmbGrupoCustoLanc";
            this.cmbGrupoCustoLanc.Size = new System.Drawing.Size(291, 21);
            this.cmbGrupoCustoLanc.TabIndex = 0;
            this.cmbGrupoCustoLanc.SelectedValueChanged += new System.EventHandler(this.cmbGrupoCustoLanc_SelectedValueChanged);
            this.cmbGrupoCustoLanc.TextChanged += new System.EventHandler(this.cmbGrupoCustoLanc_TextChanged);
            // 
            // dgvLanc
            // 
            this.dgvLanc.AllowUserToAddRows = false;
            this.dgvLanc.AllowUserToDeleteRows = false;
            this.dgvLanc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLanc.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dgvLanc.Location = new System.Drawing.Point(11, 90);
            this.dgvLanc.MultiSelect = false;
            this.dgvLanc.Name = "dgvLanc";
            this.dgvLanc.ReadOnly = true;
            this.dgvLanc.RowHeadersVisible = false;
            this.dgvLanc.Size = new System.Drawing.Size(415, 139);
            this.dgvLanc.TabIndex = 1;
            // 
            // error
            // 
            this.error.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.error.ContainerControl = this;
            this.error.RightToLeft = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.ForeColor = System.Drawing.Color.White;
            this.label45.Location = new System.Drawing.Point(12, 13);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(271, 24);
            this.label45.TabIndex = 45;
            this.label45.Text = "Nota Fiscal Eletrônica de Saida";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Maroon;
            this.panel9.Controls.Add(this.lbprogresso);
            this.panel9.Controls.Add(this.txtIDNF);
            this.panel9.Controls.Add(this.barraprogresso);
            this.panel9.Controls.Add(this.label45);
            this.panel9.Controls.Add(this.label8);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(902, 50);
            this.panel9.TabIndex = 109;
            // 
            // lbprogresso
            // 
            this.lbprogresso.AutoSize = true;
            this.lbprogresso.ForeColor = System.Drawing.Color.White;
            this.lbprogresso.Location = new System.Drawing.Point(766, 29);
            this.lbprogresso.Name = "lbprogresso";
            this.lbprogresso.Size = new System.Drawing.Size(116, 13);
            this.lbprogresso.TabIndex = 136;
            this.lbprogresso.Text = "Aguarde, carregando...";
            this.lbprogresso.Visible = false;
            // 
            // barraprogresso
            // 
            this.barraprogresso.Location = new System.Drawing.Point(753, 12);
            this.barraprogresso.Name = "barraprogresso";
            this.barraprogresso.Size = new System.Drawing.Size(137, 14);
            this.barraprogresso.TabIndex = 135;
            this.barraprogresso.Visible = false;
            // 
            // pncancelar
            // 
            this.pncancelar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pncancelar.Controls.Add(this.label46);
            this.pncancelar.Controls.Add(this.btnfechar);
            this.pncancelar.Controls.Add(this.btnconfirmacancel);
            this.pncancelar.Controls.Add(this.txtcancelmotivo);
            this.pncancelar.Location = new System.Drawing.Point(145, 313);
            this.pncancelar.Name = "pncancelar";
            this.pncancelar.Size = new System.Drawing.Size(612, 192);
            this.pncancelar.TabIndex = 121;
            this.pncancelar.Visible = false;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(14, 10);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(229, 13);
            this.label46.TabIndex = 3;
            this.label46.Text = "Digite uma justificativa (mínimo 20 caracteres) :";
            // 
            // btnfechar
            // 
            this.btnfechar.Location = new System.Drawing.Point(354, 153);
            this.btnfechar.Name = "btnfechar";
            this.btnfechar.Size = new System.Drawing.Size(86, 28);
            this.btnfechar.TabIndex = 2;
            this.btnfechar.Text = "Fechar";
            this.btnfechar.UseVisualStyleBackColor = true;
            this.btnfechar.Click += new System.EventHandler(this.btnfechar_Click);
            // 
            // btnconfirmacancel
            // 
            this.btnconfirmacancel.Location = new System.Drawing.Point(446, 153);
            this.btnconfirmacancel.Name = "btnconfirmacancel";
            this.btnconfirmacancel.Size = new System.Drawing.Size(145, 28);
            this.btnconfirmacancel.TabIndex = 1;
            this.btnconfirmacancel.Text = "Confirmar Cancelamento";
            this.btnconfirmacancel.UseVisualStyleBackColor = true;
            this.btnconfirmacancel.Click += new System.EventHandler(this.btnconfirmacancel_Click);
            // 
            // txtcancelmotivo
            // 
            this.txtcancelmotivo.Location = new System.Drawing.Point(17, 26);
            this.txtcancelmotivo.Multiline = true;
            this.txtcancelmotivo.Name = "txtcancelmotivo";
            this.txtcancelmotivo.Size = new System.Drawing.Size(574, 118);
            this.txtcancelmotivo.TabIndex = 0;
            this.txtcancelmotivo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcancelmotivo_KeyPress);
            // 
            // btnNovo
            // 
            this.btnNovo.Image = global::EntradaNF.Properties.Resources.novanota1;
            this.btnNovo.Location = new System.Drawing.Point(455, 56);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(90, 31);
            this.btnNovo.TabIndex = 54;
            this.btnNovo.TabStop = false;
            this.btnNovo.Text = "Nova";
            this.btnNovo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNovo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNovo.UseVisualStyleBackColor = true;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnAlterarNF
            // 
            this.btnAlterarNF.Enabled = false;
            this.btnAlterarNF.Image = global::EntradaNF.Properties.Resources.alterarnota;
            this.btnAlterarNF.Location = new System.Drawing.Point(658, 56);
            this.btnAlterarNF.Name = "btnAlterarNF";
            this.btnAlterarNF.Size = new System.Drawing.Size(90, 31);
            this.btnAlterarNF.TabIndex = 53;
            this.btnAlterarNF.TabStop = false;
            this.btnAlterarNF.Text = "Alterar";
            this.btnAlterarNF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAlterarNF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAlterarNF.UseVisualStyleBackColor = true;
            this.btnAlterarNF.Click += new System.EventHandler(this.btnAlterarNF_Click);
            // 
            // btnExcluirNota
            // 
            this.btnExcluirNota.Enabled = false;
            this.btnExcluirNota.Image = global::EntradaNF.Properties.Resources.delete;
            this.btnExcluirNota.Location = new System.Drawing.Point(762, 56);
            this.btnExcluirNota.Name = "btnExcluirNota";
            this.btnExcluirNota.Size = new System.Drawing.Size(90, 31);
            this.btnExcluirNota.TabIndex = 52;
            this.btnExcluirNota.TabStop = false;
            this.btnExcluirNota.Text = "Excluir";
            this.btnExcluirNota.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExcluirNota.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExcluirNota.UseVisualStyleBackColor = true;
            this.btnExcluirNota.Visible = true;
            this.btnExcluirNota.Click += new System.EventHandler(this.btnExcluirNota_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Image = global::EntradaNF.Properties.Resources.salvar;
            this.btnOK.Location = new System.Drawing.Point(556, 56);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 31);
            this.btnOK.TabIndex = 50;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "Gravar";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnLocalizarNota
            // 
            this.btnLocalizarNota.Image = global::EntradaNF.Properties.Resources.lupa;
            this.btnLocalizarNota.Location = new System.Drawing.Point(355, 56);
            this.btnLocalizarNota.Name = "btnLocalizarNota";
            this.btnLocalizarNota.Size = new System.Drawing.Size(90, 31);
            this.btnLocalizarNota.TabIndex = 51;
            this.btnLocalizarNota.TabStop = false;
            this.btnLocalizarNota.Text = "Localizar";
            this.btnLocalizarNota.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLocalizarNota.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLocalizarNota.UseVisualStyleBackColor = true;
            this.btnLocalizarNota.Click += new System.EventHandler(this.btnLocalizarNota_Click);
            // 
            // NFsaida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(902, 655);
            this.Controls.Add(this.pncancelar);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.btnNovo);
            this.Controls.Add(this.btnAlterarNF);
            this.Controls.Add(this.panelLanc);
            this.Controls.Add(this.btnExcluirNota);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnLocalizarNota);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 1000);
            this.MinimizeBox = false;
            this.Name = "NFsaida";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NFsaida_FormClosing);
            this.Load += new System.EventHandler(this.NF_Load);
            this.tabControl1.ResumeLayout(false);
            this.tab1.ResumeLayout(false);
            this.gbNotaFiscal.ResumeLayout(false);
            this.gbNotaFiscal.PerformLayout();
            this.gbNF.ResumeLayout(false);
            this.gbNF.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.gbCofFob.ResumeLayout(false);
            this.gbCofFob.PerformLayout();
            this.tab3.ResumeLayout(false);
            this.gbProduto.ResumeLayout(false);
            this.gbProduto.PerformLayout();
            this.gbProdutosInseridos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.tabXML.ResumeLayout(false);
            this.tabXML.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabConfigNota.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbAliquota.ResumeLayout(false);
            this.gbAliquota.PerformLayout();
            this.gbInutilizar.ResumeLayout(false);
            this.gbInutilizar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInutilizadas)).EndInit();
            this.panelLanc.ResumeLayout(false);
            this.panelLanc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLanc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.pncancelar.ResumeLayout(false);
            this.pncancelar.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
