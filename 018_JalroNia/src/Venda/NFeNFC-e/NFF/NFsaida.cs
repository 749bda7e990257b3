/*
 * Windows form for building an outgoing invoice: a customer with address, a CFOP, product lines
 * with running totals, transport data and a grid of cost entries. The new-invoice button starts
 * the workflow by taking the next number for series 1 from the sequencianota table and resetting
 * every grid, total and transport field. Picker dialogs for customers, products and CFOP codes
 * then fill the form's fields, and the product editors recompute totals when the quantity field
 * loses focus. A side panel collects cost entries, and the XML button hands the current invoice id
 * to GeraStringNota.
 */
using CadastrosBasicos.Transportadora;
using EntradaNF;
using Launcher;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Mail;
using System.Timers;
using System.Windows.Forms;
using Ionic.Zip;
using System.Net.Http;

namespace EntradaNF
{
    public partial class NFsaida : Form
    {
        private string idproduto;
        /// <summary>
        /// Id of the invoice that btnxml_Click passes to GeraStringNota.
        /// </summary>
        private string idnf;
        private string ordemAtual;
        private TabControl tabControl1;
        private DataGridView dgv;
        Button btnIncluirProduto;
        Button btnOK;
        private GroupBox gbProdutosInseridos;
        private Panel panelLanc;
        private Button btnExcluirLanc;
        private CheckBox cbPagoLanc;
        private DateTimePicker dtVencLanc;
        private DataGridView dgvLanc;
        private TextBox txtValorLanc;
        private ComboBox cmbCentroCustoLanc;
        private ComboBox cmbGrupoCustoLanc;
        private GroupBox gbNotaFiscal;
        private Label lblAliquota;
        private TextBox txtAliquota;
        private GroupBox gbProduto;
        private TextBox lblTotalProduto;
        private TextBox lblTotalItem;
        private TextBox txtProdOutros;
        private TextBox txtNCM;
        private TextBox txtDesconto;
        private ComboBox cmbProdutos;
        private TextBox txtUnidadeProduto;
        private ComboBox txtCSTProduto;
        private TextBox txtQuantidadeProduto;
        private TextBox txtValProduto;
        private GroupBox gbNF;
        private CheckBox cbEnergia;
        private GroupBox gbCofFob;
        private Label lbSubserie;
        private TextBox txtSubserie;
        private CheckBox cbFrete;
        private ComboBox cmbMunicipio;
        private ComboBox cmbUF;
        private ComboBox cmbCliente;
        private MaskedTextBox txtCEP;
        private TextBox txtBairro;
        private TextBox txtEndereco;
        private ComboBox txtCFOPNota;
        private TextBox txtModelo;
        private TextBox txtNumeroNota;
        private TextBox txtSerie;
        private TextBox txtDocCliente;
        private Button btnxml;
        public TextBox txtRetorno;
        private Button btnCancelarNF;
        private Button btnConsultarNF;
        private Button btnTransmitirNF;
        private Button btnValidarNF;
        private TextBox lbstatus;
        /// <summary>
        /// Running invoice total; btnNovo_Click sets it back to zero.
        /// </summary>
        private decimal total;
        /// <summary>
        /// Line counter for inserted products; btnNovo_Click resets it to zero along with
        /// ordemAtual.
        /// </summary>
        private int ordem;

        /// <summary>
        /// Transport data kept as public fields. btnNovo_Click puts "9" in transFrete and empties
        /// the other six.
        /// </summary>
        public string transFrete;
        public string transRazao;
        public string transEndereco;
        public string transUF;
        public string transMunicipio;
        public string transCNPJ;
        public string transIE;
        TextBox lblTotalProd;

        /// <summary>
        /// Shared key filter used by the KeyPress handlers of the numeric text boxes.
        /// </summary>
        Numeros n = new Numeros();
        /// <summary>
        /// Transport dialog; its Volumes grid is emptied whenever a new invoice is started.
        /// </summary>
        transportador transp = new transportador ();


        private void btnNovo_Click(object sender, EventArgs e)
        {
            // New invoices always start in series 1, and both the number query and
            // atualizarsequencia below are fixed to that series.
            txtSerie.Text = "1";
            //Select para a última nota de saída para a série selecionada
            string SQLCMD = "SELECT nota FROM sequencianota WHERE serie = 1 ORDER BY nota DESC LIMIT 1 "; 
            
            object NumeroNota;
            using (var acessoBanco = new DataAccess())
            {
                NumeroNota = acessoBanco.ConsultarValor(SQLCMD);
            }
           

            // The query returns the highest number used so far, or null when the series has no
            // rows. For example, a last number of 120 proposes 121, and an empty table proposes 1.
            if (NumeroNota != null)
            {
                int numero = Convert.ToInt32(NumeroNota);
                txtNumeroNota.Text = (numero + 1).ToString();
            }
            else
                txtNumeroNota.Text = "1";

            txtModelo.Text = "55";

            transFrete = "9";
            transRazao = "";
            transEndereco = "";
            transUF = "";
            transMunicipio = "";
            transCNPJ = "";
            transIE = "";

            transp.Volumes.dgvVolumes.Rows.Clear();
            // The header groups are enabled, but product entry and the inserted-products grid stay
            // disabled at this point.
            gbNF.Enabled = true;
            gbNotaFiscal.Enabled = true;
            gbProduto.Enabled = false;
            gbProdutosInseridos.Enabled = false;
            tabControl1.Enabled = true;
            btnIncluirProduto.Enabled = true;
            limpaNF();
            limpaNFDados();
            dgv.Rows.Clear();
            ordem = 0;
            ordemAtual = "";
            total = 0;
            lblTotalProduto.Text = "R$ 0,00";
            btnOK.Enabled = true;
            limpaProduto();
            // Disables every transmission button and clears the previous return text, so results
            // from the last invoice do not carry over.
            limpaIntegração();
            dgvLanc.Rows.Clear();
            btnExcluirLanc.Enabled = false;

            atualizarsequencia("1");
            atualizarinutilizadas();
        }
        
        private void cmbUF_SelectedValueChanged(object sender, EventArgs e)
        {
            PreencheMunicipio();
        }
        
        private void btnFornecedor_Click(object sender, EventArgs e)
        {
            clientes func = new clientes();

            if (Configs.banco == "elmevex")
            {
                func.ShowDialog();
                // The dialog reports "-1" or a customer id in idfornec; an empty string means
                // nothing was chosen and the form is left as it was. With "-1" the customer list
                // is reloaded and the document and address fields are cleared. With an id the list
                // is reloaded first, so the new customer exists in it before it is selected.
                if (func.idfornec == "-1")
                {
                    PreencheCliente();
                    txtDocCliente.Text = "";
                    txtEndereco.Text = "";
                    txtBairro.Text = "";
                    txtCEP.Text = "";
                    cmbUF.Text = "";
                    cmbMunicipio.Text = "";
                }
                else if (func.idfornec != "")
                {
                    PreencheCliente();
                    cmbCliente.SelectedValue = Convert.ToInt32(func.idfornec);
                }
            }
            else
            {
                func.ShowDialog();
                if (func.idfornec == "-1")
                {
                    PreencheCliente();
                    txtDocCliente.Text = "";
                    txtEndereco.Text = "";
                    txtBairro.Text = "";
                    txtCEP.Text = "";
                    cmbUF.Text = "";
                    cmbMunicipio.Text = "";
                }
                else if (func.idfornec != "")
                {
                    PreencheCliente();
                    cmbCliente.SelectedValue = Convert.ToInt32(func.idfornec);
                }
            }
            
        }

        private void btnProduto_Click(object sender, EventArgs e)
        {
            if (Configs.banco == "elmevex")
            {
                string cst = Convert.ToString(txtCSTProduto.SelectedItem);
                string UnidadeProduto = txtUnidadeProduto.Text;
                string NCMProduto = txtNCM.Text;

                // In this branch the product dialog only receives the note type, and nothing is
                // read back from it when it closes.
                Launcher.Cadastros.produtosVALRALIN prod = new Launcher.Cadastros.produtosVALRALIN();
                prod.tiponota = "SAÍDA";
                prod.ShowDialog();
            }
            else
            {
                Form1 prod = new Form1();
                prod.ShowDialog();
                // Same convention as the customer dialog: "-1" reloads the list, and a non-empty
                // id reloads it and then selects that product.
                if (prod.idproduto == "-1")
                {
                    PreencheProduto();
                }
                else if (prod.idproduto != "")
                {
                    PreencheProduto();
                    cmbProdutos.SelectedValue = prod.idproduto;
                }
            }
        }

        private void txtValBaseCalcICMSProduto_KeyPress(object sender, KeyPressEventArgs e)
        {
            n.numero(e, sender);
        }

        private void txtDesconto_KeyPress(object sender, KeyPressEventArgs e)
        {
            n.numero(e, sender);
        }
               
        private void btnCFOP_NF_Click(object sender, EventArgs e)
        {
            CFOP.tipo = "S";
            // CFOP.tipo is static and is set before the dialog is created, so the dialog opens
            // already limited to "S". The field is only overwritten when a code was actually
            // picked.
            using (CFOP cfp = new CFOP())
            {
                cfp.ShowDialog();
                if (cfp.numeroCFOP != "")
                {
                    txtCFOPNota.Text = cfp.numeroCFOP;
                }
            }
        }

        private void cmbProdutos_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!e.KeyChar.Equals('z'))
            {
                string x = e.KeyChar.ToString().ToUpper();
                char[] chars = x.ToCharArray();
                e.KeyChar = chars[0];
            }
        }

        private void txtQuantidadeProduto_Leave(object sender, EventArgs e)
        {
            decimal quantidade, valprod, desconto, outros;

            // A blank editor is treated as zero and written back as "0,00" with pt-BR formatting.
            // The same happens for price, discount and others below.
            if (txtQuantidadeProduto.Text == "")
            {
                quantidade = 0;
                txtQuantidadeProduto.Text = quantidade.ToString("N2", Configs.ptBR);
            }
            else
            {
                quantidade = txtQuantidadeProduto.Text.ToDecimal(Configs.ptBR);
            }

            if (txtValProduto.Text == "")
            {
                valprod = 0;
                txtValProduto.Text = valprod.ToString("N2", Configs.ptBR);
            }
            else
            {
                valprod = txtValProduto.Text.ToDecimal(Configs.ptBR);
            }
            if (txtDesconto.Text == "")
            {
                desconto = 0;
                txtDesconto.Text = desconto.ToString("N2", Configs.ptBR);
            }
            else
            {
                desconto = txtDesconto.Text.ToDecimal(Configs.ptBR);
            }
            if (txtProdOutros.Text == "")
            {
                outros = 0;
                txtProdOutros.Text = outros.ToString("N2", Configs.ptBR);
            }
            else
            {
                outros = txtProdOutros.Text.ToDecimal(Configs.ptBR);
            }

            // Gross value is quantity times price, and the item total subtracts the discount and
            // adds the other charges. For example, 2 × 10,50 gives R$ 21,00; with a discount of
            // 1,00 and others of 0,50 the item total is R$ 20,50.
            lblTotalProd.Text = (quantidade * valprod).ToString("C2", Configs.ptBR);
            lblTotalItem.Text = ((quantidade * valprod) - desconto + outros).ToString("C2", Configs.ptBR);

        }

        private void cmbGrupoCustoLanc_SelectedValueChanged(object sender, EventArgs e)
        {
            using (var acessoBanco = new DataAccess())
            {
                // The group id is bound to the positional "?" in the query, so only the cost
                // centers of the selected group are listed.
                acessoBanco.AdicionarParametro(MySqlDbType.Int32, cmbGrupoCustoLanc.SelectedValue);

                cmbCentroCustoLanc.DataSource = acessoBanco.Consultar("SELECT codigo, descricao FROM despesas WHERE idGrupo = ? ORDER BY descricao");
                cmbCentroCustoLanc.DisplayMember = "descricao";
                cmbCentroCustoLanc.ValueMember = "codigo";
                // No cost center is preselected, so the user must pick one before
                // btnInserirLanc_Click accepts an entry.
                cmbCentroCustoLanc.SelectedIndex = -1;
            }
        }

        private void cmbGrupoCustoLanc_TextChanged(object sender, EventArgs e)
        {
            // Emptying the group text drops the selection and unbinds the cost-center list, so no
            // center from the old group can stay selected.
            if (cmbGrupoCustoLanc.Text == "")
            {
                cmbGrupoCustoLanc.SelectedIndex = -1;
                cmbCentroCustoLanc.DataSource = null;
                cmbGrupoCustoLanc.SelectedIndex = -1;
            }
        }

        private void cmbCentroCustoLanc_TextChanged(object sender, EventArgs e)
        {
            if (cmbCentroCustoLanc.Text == "")
            {
                cmbCentroCustoLanc.SelectedIndex = -1;
            }
        }

        private void txtValorLanc_KeyPress(object sender, KeyPressEventArgs e)
        {
            n.numero(e, sender);
        }
        
        private void btnInserirLanc_Click(object sender, EventArgs e)
        {
            // An entry is only added when a value, a group and a cost center are all present.
            if (txtValorLanc.Text == "" || cmbCentroCustoLanc.SelectedIndex.Equals(-1) || cmbGrupoCustoLanc.SelectedIndex.Equals(-1))
            {
                MessageBox.Show("Preencha os campos corretamente para lançar!");
            }
            else
            {
                // New entries go to the top of the grid. Columns are group name, group id, center
                // name, center id, value, due date and paid flag. The value is stored with a dot
                // as the decimal mark ("150,75" becomes "150.75"), the date is stored as
                // dd-MM-yyyy, and the paid flag is stored as "S" or "N".
                dgvLanc.Rows.Insert(0, cmbGrupoCustoLanc.Text, cmbGrupoCustoLanc.SelectedValue, cmbCentroCustoLanc.Text, cmbCentroCustoLanc.SelectedValue, txtValorLanc.Text.Replace(",", "."), dtVencLanc.Value.ToString("dd-MM-yyyy"), cbPagoLanc.Checked ? "S" : "N");
                dgvLanc.AutoResizeColumns();
                dgvLanc.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                btnExcluirLanc.Enabled = true;

                // Only the value is cleared, so group, center, due date and paid flag stay set for
                // the next entry.
                txtValorLanc.Text = "";
            }
        }

        private void btnExcluirLanc_Click(object sender, EventArgs e)
        {
            // Removes the selected row. The button is disabled once the grid is empty, so it can
            // only be pressed while rows remain.
            dgvLanc.Rows.Remove(dgvLanc.CurrentRow);
            if (dgvLanc.Rows.Count == 0)
            {
                btnExcluirLanc.Enabled = false;
            }
        }

        private void btnOKLanc_Click(object sender, EventArgs e)
        {
            // Hiding the panel keeps its grid rows; only btnNovo_Click clears them.
            panelLanc.Visible = false;
        }

        private void btnPainel_Click(object sender, EventArgs e)
        {
            panelLanc.Visible = true;
        }



        private void cbFrete_CheckedChanged(object sender, EventArgs e)
        {
            // Freight and energy are mutually exclusive. Checking freight shows its group and the
            // subserie field, and unchecks energy.
            if (cbFrete.Checked)
            {
                gbCofFob.Visible = true;
                txtSubserie.Visible = true;
                lbSubserie.Visible = true;

                cbEnergia.Checked = false;
            }
            else
            {
                gbCofFob.Visible = false;
                txtSubserie.Visible = false;
                lbSubserie.Visible = false;
            }
        }

        private void cbEnergia_CheckedChanged(object sender, EventArgs e)
        {
            // Checking energy unchecks freight and shows the rate field; unchecking it hides the
            // rate field again.
            if (cbEnergia.Checked)
            {
                cbFrete.Checked = false;
                lblAliquota.Visible = true;
                txtAliquota.Visible = true;
            }
            else
            {
                lblAliquota.Visible = false;
                txtAliquota.Visible = false;
            }
        }
        
        private void btnxml_Click(object sender, EventArgs e)
        {
            AppendTextBox("Consultando NF-e " + txtNumeroNota.Text + " no banco de dados.", Color.Empty);
            // Uses idnf as it currently stands, without reading any field from the form.
            GeraStringNota(idnf);
        }

        private void cmbTransUF_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void btnTransLimpar_Click(object sender, EventArgs e)
        {
        }

        private void limpaIntegração()
        {

            // Every transmission action starts disabled and the status box is hidden, until
            // something enables them again.
            btnxml.Enabled = false;
            btnConsultarNF.Enabled = false;
            btnCancelarNF.Enabled = false;
            btnValidarNF.Enabled = false;
            btnTransmitirNF.Enabled = false;
            txtRetorno.Text = "";
            lbstatus.Text = "";
            lbstatus.Visible = false;
        }
    }
}
