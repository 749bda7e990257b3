/*
 * Backs the outgoing-invoice form's settings and helper actions. It changes or resets the
 * per-series note sequence, reads and saves the aliquot and the ACBr IP and port, opens the
 * reference dialogs and sets up the note-number field for each document model. The settings sit in
 * a key-value table whose name depends on Configs.banco: " config " when it equals "elmevex",
 * otherwise " configuracoes ". Each query pastes that space-padded name between keywords, so the
 * padding is what keeps the SQL words apart. Saving the IP or port reconnects through conectar()
 * and brings the XML tab forward.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Xml.XPath;
using System.Diagnostics;
using Ionic.Zip;

namespace EntradaNF
{
    public partial class NFsaida : Form
    {
        ///ATUALIZAR SEQUENCIA
        private void btnAlterarSequencia_Click(object sender, EventArgs e)
        {
            // A blank series box does nothing. The password dialog must return OK before the
            // sequence dialog opens. Only an OK from that second dialog copies its novaSequencia
            // into the sequence box.
            if(!string.IsNullOrWhiteSpace(txtSerieInut.Text))
            {
                senhaAcesso f = new senhaAcesso();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    alterarSequenciaNota p = new alterarSequenciaNota{ serie = txtSerieInut.Text};
                    if (p.ShowDialog() == DialogResult.OK)
                    {
                        txtsequencianota.Text = p.novaSequencia;
                    }
                }
            }
        }
        private void btnAtualizaSequencia_Click(object sender, EventArgs e)
        {
            // Runs the sequence update for the typed series and then writes the aliquot box back
            // with update set to true. The success message appears once both calls return.
            atualizarsequencia(txtSerieInut.Text);
            atualizaraliq(true);
            MessageBox.Show("Atualizado com Sucesso!");
        }
        private void btnZerar_Click(object sender, EventArgs e)
        {
            using (senhaAcesso senha = new senhaAcesso())
            {
                if(senha.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        using (DataAccess dados = new DataAccess())
                        {
                            // TRUNCATE empties sequencianota for every series, not just the one
                            // shown. If the call throws, the empty catch leaves the sequence box
                            // unchanged; otherwise the box is set to "1".
                            dados.Insere("TRUNCATE TABLE sequencianota");
                        }

                        txtsequencianota.Text = "1";
                    }
                    catch(Exception)
                    { }
                }
            }
        }
        /// <summary>
        /// With update true, the aliquot box is written into the aliquotaNFe row. With update
        /// false, that row is read into the box, and the box is cleared when no value comes back.
        /// </summary>
        private void atualizaraliq(bool update)
        {
            using (DataAccess dados = new DataAccess())
            {
                string tabela = "";
                
                if (Configs.banco == "elmevex") tabela = " config ";
                else tabela = " configuracoes ";
                if (update) // atualizar o campo aliquota
                {
                    dados.AdicionarParametro(MySqlDbType.VarChar, txtAliq.Text);
                    // The variable that held the padded table name is reused for the full
                    // statement. For example, " config " gives "UPDATE config SET valor = ? ...",
                    // and the ? is bound to the parameter added just above.
                    tabela = "UPDATE" + tabela + "SET valor = ? WHERE variavel = 'aliquotaNFe'";
                    dados.Insere(tabela);
                }
                else
                {//pesquisar dados na tabela
                    tabela = "SELECT valor FROM" + tabela + "WHERE variavel = 'aliquotaNFe'";
                    object resp = dados.ConsultarValor(tabela);
                    if (resp != null)
                    {
                        txtAliq.Text = resp.ToString();
                    }
                    else
                    {
                        txtAliq.Text = string.Empty;
                    }
                }
            }
        }
        private void linkComercios_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.normaslegais.com.br/legislacao/simples-nacional-anexoI.html");
        }
        private void linkIndustrias_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.normaslegais.com.br/legislacao/simples-nacional-anexoII.html");
        }

        private void configACBr()
        {
            string comando;
            string tabela;
            if (Configs.banco == "elmevex") tabela = " config ";
            else tabela = " configuracoes ";
            // The two scalar subqueries are cross-joined, so the query yields exactly one row with
            // ip and porta columns. A missing variable becomes NULL in its column rather than
            // removing the row, which is why Rows[0] can be read directly.
            comando = "SELECT * FROM ((SELECT IFNULL((SELECT valor FROM" + tabela + "WHERE variavel = 'IPACBr'),NULL) AS 'ip') tempIp CROSS JOIN (SELECT IFNULL((SELECT valor FROM" + tabela + "WHERE variavel = 'PortaACBr'), NULL) AS 'porta')tempPorta)";
            using (DataAccess dados = new DataAccess())
            {
                using (DataTable config = dados.Consultar(comando))
                {
                    if (config != null)
                    {
                        // Each missing key is inserted with an empty value, so the save buttons'
                        // UPDATEs later find a row to change. Keys that already exist have their
                        // values shown.
                        if (config.Rows[0]["ip"] == DBNull.Value && config.Rows[0]["porta"] == DBNull.Value)
                        {
                            comando = "INSERT INTO " + tabela + " (variavel,valor) VALUES ('IPACBr', ''), ('PortaACBr', '')";
                            txtipacbr.Text = "";
                            txtportaacbr.Text = "";
                        }
                        else if (config.Rows[0]["ip"] == DBNull.Value)
                        {
                            comando = "INSERT INTO " + tabela + " (variavel,valor) VALUES ('IPACBr', '')";
                            txtipacbr.Text = "";
                            txtportaacbr.Text = config.Rows[0]["porta"].ToString();
                        }
                        else if (config.Rows[0]["porta"] == DBNull.Value)
                        {
                            comando = "INSERT INTO " + tabela + " (variavel,valor) VALUES ('PortaACBr', '')";
                            txtipacbr.Text = config.Rows[0]["ip"].ToString();
                            txtportaacbr.Text = "";
                        }
                        else
                        {
                            txtipacbr.Text = config.Rows[0]["ip"].ToString();
                            txtportaacbr.Text = config.Rows[0]["porta"].ToString();
                        }
                        // When both keys exist, comando still holds the SELECT text, so this check
                        // runs the insert only if one of the branches above replaced it.
                        if (comando.StartsWith("INSERT")) dados.Insere(comando);
                    }
                }
            }
        }
        private void btnportaacbr_Click(object sender, EventArgs e)
        {
            string tabela;

            if (Configs.banco == "elmevex") tabela = " config ";
            else tabela = " configuracoes ";
            // An empty port shows a warning and saves nothing. The follow-up steps run only when
            // Insere returns true: clearing the return box, reconnecting, confirming and switching
            // to the XML tab.
            if (txtportaacbr.Text != "")
            {
                using (DataAccess dados = new DataAccess())
                {
                    dados.AdicionarParametro(MySqlDbType.VarChar, txtportaacbr.Text);
                    tabela = "UPDATE" + tabela + "SET valor = ? WHERE variavel = 'PortaACBr'";
                    if (dados.Insere(tabela))
                    {
                        txtRetorno.Text = "";
                        conectar();
                        MessageBox.Show("Porta salva com sucesso!", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                        tabControl1.SelectedTab = tabXML;
                    }
                }
            }
            else
                MessageBox.Show("Informe o número da Porta!", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
        }
        private void btnipacbr_Click(object sender, EventArgs e)
        {
            string tabela;

            if (Configs.banco == "elmevex") tabela = " config ";
            else tabela = " configuracoes ";
            // Mirrors the port handler for the IPACBr row: empty input warns, and a successful
            // update clears the return box, reconnects and moves to the XML tab.
            if (txtipacbr.Text != "")
            {
                using (DataAccess dados = new DataAccess())
                {
                    dados.AdicionarParametro(MySqlDbType.VarChar, txtipacbr.Text);
                    tabela = "UPDATE" + tabela + "SET valor = ? WHERE variavel='IPACBr'";
                    if (dados.Insere(tabela))
                    {
                        txtRetorno.Text = "";
                        conectar();
                        MessageBox.Show("IP salvo com sucesso!", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                        tabControl1.SelectedTab = tabXML;
                    }
                } 
            }
            else
                MessageBox.Show("Informe o número de IP!", "Atenção",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
        }
        
        private void btnLimparRetorno_Click(object sender, EventArgs e)
        {
            txtRetorno.Text = "";
        }

        /*PDF DANFE*/
        private void btnPDF2_Click(object sender, EventArgs e)
        {
            // Both buttons reuse the main PDF and print handlers, passing the same sender and
            // event arguments.
            btnPDF_Click(sender, e);
        }

        private void btnImprimir2_Click(object sender, EventArgs e)
        {
            btnImprimir_Click(sender, e);
        }

        private void btnRef_Click(object sender, EventArgs e)
        {
            // The current note number goes to the reference dialog, which opens modally.
            NFref2 f = new NFref2();
            f.numNota = txtNumeroNota.Text;
            f.ShowDialog();
        }

        private void txtModelo_DoubleClick(object sender, EventArgs e)
        {
            // A double-click unlocks the model box, and leaving it locks it again below.
            if (txtModelo.ReadOnly)
                txtModelo.ReadOnly = false;
        }

        private void txtModelo_Leave(object sender, EventArgs e)
        {
            txtModelo.ReadOnly = true;

            // Any model other than "55" takes a manually typed number, clears the old one and
            // shows the cancellation checkbox. Model "02" also shows an emptied subseries field.
            if (txtModelo.Text != "55" )
            {
                if (txtModelo.Text == "02")
                {
                    txtSubserie.Text = "";
                    lbSubserie.Visible = true;
                    txtSubserie.Visible = true;
                }
                else
                {
                    lbSubserie.Visible = false;
                    txtSubserie.Visible = false;
                }
                txtNumeroNota.ReadOnly = false;
                txtNumeroNota.Text = "";
                cbCancelamento.Visible = true;
                
            }
            else
            {
                lbSubserie.Visible = false;
                txtSubserie.Visible = false;
                txtSubserie.Text = "";
                txtNumeroNota.ReadOnly = true;

                int serie;
                try
                {
                    // A series that is not numeric, or that is 0, falls back to 1. For example,
                    // both "" and "0" query series 1.
                    serie = Convert.ToInt32(txtSerie.Text);
                    if (serie == 0)
                    {
                        serie = 1;
                    }
                }
                catch
                {
                    serie = 1;
                }

                using (DataAccess dados = new DataAccess())
                {
                    dados.AdicionarParametro(MySqlDbType.Int32, serie);
                    // The next number is the highest nota stored for the series plus one. If the
                    // highest is 41, the box gets 42; with no row it gets "1".
                    string tabela = @"SELECT nota FROM sequencianota WHERE serie = ? ORDER BY nota DESC LIMIT 1 ";
                    object r = dados.ConsultarValor(tabela);

                    if (r != null)
                    {
                        int num = Convert.ToInt32(r);
                        txtNumeroNota.Text = (num + 1).ToString();
                    }
                    else txtNumeroNota.Text = "1";
                }
                // For model 55, the cancellation checkbox is hidden and unchecked, so it cannot
                // stay set from another model.
                cbCancelamento.Visible = false;
                cbCancelamento.Checked = false;
            }
        }

        private void btn_NfeRef_Click(object sender, EventArgs e)
        {
            NFeRefDev f = new NFeRefDev();
            // The current note number goes to the devolution reference dialog, the same way as the
            // other reference button.
            f.numNota = txtNumeroNota.Text;
            f.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer component container is released only on an explicit dispose, not during
            // finalization, before the base form cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
