/*
 * Edits the supplier table in a grid. A MySqlDataAdapter fills a DataTable, and Update writes
 * inserts, edits and deletes back through commands generated for it. OK saves and returns the
 * current row's key in idfornec. Excluir deletes that row, saves, and returns "-1" instead.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    /// <summary>
    /// Cadastro de fornecedores aberto pela nota de entrada: a grade edita a tabela (linha nova no fim).
    /// OK grava e devolve em idfornec o fornecedor da linha atual; Excluir apaga a linha e devolve "-1".
    /// </summary>
    public class fornecedorVALRALIN : Form
    {
        public string idfornec = "";
        private DataGridView dgv;
        private Button btnOK;
        private Button btnExcluir;
        private readonly DataTable tabela = new DataTable();
        private readonly MySqlDataAdapter adapter;

        public fornecedorVALRALIN()
        {
            InitializeComponent();
            // In both layouts the key (Codigo or id) is column 0, which is the column that
            // btnOK_Click returns.
            adapter = new MySqlDataAdapter(Configs.banco == "elmevex"
                ? "SELECT Codigo, Nome, CGC, IE, Endereco, Bairro, CEP, Estado, cMun FROM fornec ORDER BY Nome"
                : "SELECT id, nome, documento, ie, endereco, bairro, cep, estado, cMun FROM fornecedores ORDER BY nome", Configs.bancodedados);
            // The builder registers itself on the adapter and supplies the INSERT, UPDATE and
            // DELETE commands that Update needs, so it need not be kept.
            new MySqlCommandBuilder(adapter);
            adapter.Fill(tabela);
            dgv.DataSource = tabela;
            dgv.Columns[0].ReadOnly = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // These two calls move the cell being edited and the pending grid row into the
            // DataTable. Without them, Update would miss the last thing typed.
            dgv.EndEdit();
            BindingContext[tabela].EndCurrentEdit();
            // If there is no current row, idfornec keeps its prior value, "" by default.
            DataRowView linha = dgv.CurrentRow?.DataBoundItem as DataRowView;
            adapter.Update(tabela);
            if (linha != null)
            {
                idfornec = linha[0].ToString();
            }
            Close();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow?.DataBoundItem is DataRowView linha
                && MessageBox.Show("Deseja realmente excluir este fornecedor?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                linha.Delete();
                adapter.Update(tabela);
                // "-1" tells the caller the supplier was deleted rather than chosen.
                idfornec = "-1";
                Close();
            }
        }

        private void InitializeComponent()
        {
            dgv = new DataGridView { Name = "dgv", Location = new Point(10, 10), Size = new Size(760, 340), SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            btnOK = new Button { Name = "btnOK", Text = "OK", Image = Properties.Resources.salvar, TextImageRelation = TextImageRelation.ImageBeforeText, Location = new Point(670, 360), Size = new Size(100, 32) };
            btnExcluir = new Button { Name = "btnExcluir", Text = "Excluir", Image = Properties.Resources.excluir, TextImageRelation = TextImageRelation.ImageBeforeText, Location = new Point(10, 360), Size = new Size(100, 32) };
            btnOK.Click += btnOK_Click;
            btnExcluir.Click += btnExcluir_Click;
            dgv.CellDoubleClick += (s, e) => btnOK.PerformClick();
            Controls.AddRange(new Control[] { dgv, btnOK, btnExcluir });
            ClientSize = new Size(780, 400);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Fornecedores";
        }
    }
}
