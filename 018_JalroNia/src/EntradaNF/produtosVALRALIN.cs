/*
 * Edits matprima in a grid; the table is the same whichever Configs.banco is set. Before saving,
 * OK records in acao how the current row changed and, for an edit, which of cst, ncm and Unidade
 * moved. After saving, it returns the row's Codigo, cst, ncm and Unidade. Excluir returns the
 * Codigo of the deleted row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    /// <summary>
    /// Cadastro dos produtos (matprima) aberto pela nota: a grade edita a tabela (linha nova no fim). OK grava e diz em acao
    /// o que houve com a linha atual ("novo", "salvar" com os campos mudados, ou "" quando nada mudou); Excluir dá "excluir".
    /// </summary>
    public class produtosVALRALIN : Form
    {
        public string tiponota = "";
        public string acao = "";
        public string idproduto = "";
        public string cst = "";
        public string ncm = "";
        public string unidade = "";
        public bool atualizaCST;
        public bool atualizaNCM;
        public bool atualizaUnidade;
        private DataGridView dgv;
        private Button btnOK;
        private Button btnExcluir;
        private readonly DataTable tabela = new DataTable();
        private readonly MySqlDataAdapter adapter;

        public produtosVALRALIN()
        {
            InitializeComponent();
            adapter = new MySqlDataAdapter("SELECT Codigo, Descricao, Unidade, ncm, cst FROM matprima ORDER BY Descricao", Configs.bancodedados);
            new MySqlCommandBuilder(adapter);
            adapter.Fill(tabela);
            dgv.DataSource = tabela;
            dgv.Columns[0].ReadOnly = true;
        }

        /// <summary>
        /// Compares the Original version with the current one; Equals also covers DBNull. For
        /// example, cst edited from "060" to "000" gives true. An Added row has no Original
        /// version, so this is called only for "salvar".
        /// </summary>
        bool Mudou(DataRow linha, string coluna)
        {
            return !Equals(linha[coluna, DataRowVersion.Original], linha[coluna]);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dgv.EndEdit();
            BindingContext[tabela].EndCurrentEdit();
            DataRow linha = (dgv.CurrentRow?.DataBoundItem as DataRowView)?.Row;
            if (linha != null)
            {
                // RowState is read before adapter.Update, because Update accepts the changes. That
                // sets rows to Unchanged, which would turn every result into "" and drop the
                // Original values.
                acao = linha.RowState == DataRowState.Added ? "novo" : linha.RowState == DataRowState.Modified ? "salvar" : "";
                if (acao == "salvar")
                {
                    atualizaCST = Mudou(linha, "cst");
                    atualizaNCM = Mudou(linha, "ncm");
                    atualizaUnidade = Mudou(linha, "Unidade");
                }
            }
            adapter.Update(tabela);
            if (linha != null)
            {
                // These are read after Update. A new row's values are the ones just written.
                idproduto = linha["Codigo"].ToString();
                cst = linha["cst"].ToString();
                ncm = linha["ncm"].ToString();
                unidade = linha["Unidade"].ToString();
            }
            Close();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow?.DataBoundItem is DataRowView linha
                && MessageBox.Show("Deseja realmente excluir este produto?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Codigo is read before Delete, because the current values of a deleted row can no
                // longer be read.
                idproduto = linha["Codigo"].ToString();
                linha.Delete();
                adapter.Update(tabela);
                acao = "excluir";
                Close();
            }
        }

        /// <summary>
        /// The title is set on Load, so the caller must set tiponota after construction and before
        /// showing the form; "SAÍDA" gives "saída".
        /// </summary>
        private void InitializeComponent()
        {
            dgv = new DataGridView { Name = "dgv", Location = new Point(10, 10), Size = new Size(660, 340), SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            btnOK = new Button { Name = "btnOK", Text = "OK", Image = Properties.Resources.salvar, TextImageRelation = TextImageRelation.ImageBeforeText, Location = new Point(570, 360), Size = new Size(100, 32) };
            btnExcluir = new Button { Name = "btnExcluir", Text = "Excluir", Image = Properties.Resources.excluir, TextImageRelation = TextImageRelation.ImageBeforeText, Location = new Point(10, 360), Size = new Size(100, 32) };
            btnOK.Click += btnOK_Click;
            btnExcluir.Click += btnExcluir_Click;
            Load += (s, e) => Text = "Produtos - nota de " + tiponota.ToLower();
            Controls.AddRange(new Control[] { dgv, btnOK, btnExcluir });
            ClientSize = new Size(680, 400);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
