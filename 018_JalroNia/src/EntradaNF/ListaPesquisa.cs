/*
 * Builds its grid and OK button in code, runs the query once in the constructor and binds the rows
 * to the grid. Subclasses receive the chosen row in their Escolher override before DialogResult
 * becomes OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    /// <summary>
    /// Janela de pesquisa das telas fiscais: lista as linhas de uma consulta e devolve a escolhida
    /// (duplo clique, Enter ou OK) a Escolher, que guarda o valor que quem abriu a janela lê.
    /// </summary>
    public class ListaPesquisa : Form
    {
        protected DataGridView dgvLista;
        protected Button btnOK;

        public ListaPesquisa(string titulo, string sql, params object[] parametros)
        {
            dgvLista = new DataGridView();
            btnOK = new Button();
            dgvLista.Dock = DockStyle.Fill;
            dgvLista.Name = "dgvLista";
            dgvLista.ReadOnly = true;
            dgvLista.AllowUserToAddRows = false;
            dgvLista.AllowUserToDeleteRows = false;
            dgvLista.MultiSelect = false;
            dgvLista.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLista.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Row index -1 is the header, so double-clicking a column title does not choose
            // anything.
            dgvLista.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnOK.PerformClick(); };
            btnOK.Dock = DockStyle.Bottom;
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(600, 400);
            // The grid is added before the button, so docking gives the bottom strip to the button
            // first and the grid fills what is left.
            Controls.Add(dgvLista);
            Controls.Add(btnOK);
            StartPosition = FormStartPosition.CenterParent;
            Text = titulo;
            using (DataAccess db = new DataAccess())
            {
                // Each argument becomes a VarChar parameter, in order, filling the "?" marks of
                // sql by position, as CFOP does with its tipo.
                foreach (object parametro in parametros)
                {
                    db.AdicionarParametro(MySqlDbType.VarChar, parametro);
                }
                // A query with no rows returns null, which leaves an empty grid on which OK does
                // nothing.
                dgvLista.DataSource = db.Consultar(sql);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (dgvLista.CurrentRow != null)
            {
                // With a DataTable as source each bound row is a DataRowView, whose Row goes to
                // Escolher.
                Escolher(((DataRowView)dgvLista.CurrentRow.DataBoundItem).Row);
                DialogResult = DialogResult.OK;
            }
        }

        protected virtual void Escolher(DataRow linha)
        {
        }
    }
}
