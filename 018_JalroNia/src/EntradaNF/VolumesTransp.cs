/*
 * Edits a list of transport volumes. The fields in the group box describe one volume and its
 * seals; Incluir either appends a row to dgvVolumes or overwrites the row being edited, then
 * clears the fields. Double-clicking a volume row loads it back into the fields and sets editRow.
 * The seals of a volume are kept in the hidden seventh column as one '~'-joined string and are
 * split again on load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace EntradaNF
{
    public partial class VolumesTrasnp : Form
    {
        private GroupBox gb;
        private DataGridViewTextBoxColumn txtDgvColMarca;
        private DataGridViewTextBoxColumn txtDgvColEspecie;
        private DataGridViewTextBoxColumn txtDgvColQtd;
        private DataGridViewTextBoxColumn txtDgvColPesoL;
        private DataGridViewTextBoxColumn txtDgvColPesoB;
        private Label lblPesoB;
        private NumericUpDown nudPesoB;
        private NumericUpDown nudPesoL;
        private Label lblPesoL;
        private NumericUpDown nudQtd;
        private Label lblQtd;
        private Label lblEspecie;
        private TextBox txtEspecie;
        private Label lblLacre;
        private TextBox txtLacre;
        private TextBox txtNum;
        private Label lblNum;
        private Label lblMarca;
        private TextBox txtMarca;
        private Button btnLacres;
        private Button btnSalvar;
        private Button btnLimpar;
        private Button btnRemoverLacre;
        private Button btnExcluirVolume;
        private DataGridView dgvLacres;
        private DataGridViewTextBoxColumn txtDgvColLacre;
        public DataGridView dgvVolumes;
        private DataGridViewTextBoxColumn txtDgvColNum;
        private DataGridViewTextBoxColumn txtDgvColLacres;
        private Panel pGrid;
        /// <summary>
        /// Index of the dgvVolumes row loaded for editing, or -1 when Incluir should append a new
        /// row.
        /// </summary>
        private int editRow;

        public VolumesTrasnp()
        {
            editRow = -1;
            InitializeComponent();
            // The Tags link each removal button to the grid it deletes from, and each grid to the
            // button that Dgv_SelectionChanged enables. They are set after InitializeComponent
            // because the controls exist only from then on.
            btnExcluirVolume.Tag = dgvVolumes;
            btnRemoverLacre.Tag = dgvLacres;
            dgvLacres.Tag = btnRemoverLacre;
            dgvVolumes.Tag = btnExcluirVolume;

        }

        private void BtnLacres_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only seals are ignored. The same seal can be added more than
            // once.
            if (!String.IsNullOrWhiteSpace(txtLacre.Text))
            {
                dgvLacres.Rows.Add(new object[] { txtLacre.Text });
            }
        }

        private void BtnLimpar_Click(object sender, EventArgs e)
        {
            nudPesoB.Value = 0;
            nudPesoL.Value = 0;
            nudQtd.Value = 0;
            txtEspecie.Text = "";
            txtMarca.Text = "";
            txtNum.Text = "";
            txtLacre.Text = "";
            dgvLacres.Rows.Clear();
            // With editRow at -1, the next Incluir appends instead of overwriting.
            editRow = -1;
        }

        private void BtnRemoverItemGrid_Click(object sender, EventArgs e)
        {
            DataGridView dgv = (sender as Button).Tag as DataGridView;
            if (dgv != null && dgv.SelectedRows.Count > 0)
            {
                // The index is read before Remove, because once the row is removed it is no longer
                // selected.
                int removedIndex = dgv.SelectedRows[0].Index;
                dgv.Rows.Remove(dgv.SelectedRows[0]);
                // Keeps editRow on the same volume. Removing the edited row cancels editing, and
                // removing a row above it shifts it up. Example: while editing row 3, deleting row
                // 1 makes editRow 2.
                if (dgv == dgvVolumes && editRow != -1)
                {
                    if (removedIndex == editRow)
                        editRow = -1;
                    else if (removedIndex < editRow)
                        editRow--;
                }
                dgv.Refresh();
            }
        }

        private void BtnSalvar_Click(object sender, EventArgs e)
        {
            string sLacres = "";
            if (dgvLacres.Rows.Count > 0)
            {
                // Seals "A1" and "B2" become "A1~B2". An empty seal grid leaves "".
                sLacres = string.Join("~", dgvLacres.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value.ToString()));
            }
            if (editRow != -1)
            {
                dgvVolumes.Rows[editRow].Cells[0].Value = txtNum.Text;
                dgvVolumes.Rows[editRow].Cells[1].Value = txtMarca.Text;
                dgvVolumes.Rows[editRow].Cells[2].Value = txtEspecie.Text;
                // The NumericUpDown values are stored as decimal, which DgvVolumes_CellDoubleClick
                // casts back with (decimal).
                dgvVolumes.Rows[editRow].Cells[3].Value = nudQtd.Value;
                dgvVolumes.Rows[editRow].Cells[4].Value = nudPesoL.Value;
                dgvVolumes.Rows[editRow].Cells[5].Value = nudPesoB.Value;
                dgvVolumes.Rows[editRow].Cells[6].Value = sLacres;
                dgvVolumes.Refresh();
            }
            else
                dgvVolumes.Rows.Add(new object[] { txtNum.Text, txtMarca.Text, txtEspecie.Text, nudQtd.Value, nudPesoL.Value, nudPesoB.Value, sLacres });

            // Reuses the clear handler, which also resets editRow, so each save ends editing.
            BtnLimpar_Click(sender, e);
        }

        private void Dgv_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv != null)
                (dgv.Tag as Button).Enabled = dgv.SelectedRows.Count > 0;
        }

        private void DgvVolumes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a column header gives RowIndex -1.
            if (e.RowIndex < 0)
                return;
            editRow = e.RowIndex;
            txtNum.Text = dgvVolumes.Rows[editRow].Cells[0].Value.ToString();
            txtMarca.Text = dgvVolumes.Rows[editRow].Cells[1].Value.ToString();
            txtEspecie.Text = dgvVolumes.Rows[editRow].Cells[2].Value.ToString();
            nudQtd.Value = (decimal)dgvVolumes.Rows[editRow].Cells[3].Value;
            nudPesoL.Value = (decimal)dgvVolumes.Rows[editRow].Cells[4].Value;
            nudPesoB.Value = (decimal)dgvVolumes.Rows[editRow].Cells[5].Value;
            dgvLacres.Rows.Clear();
            // RemoveEmptyEntries makes a volume saved with no seals ("") load an empty seal grid.
            foreach (string sLacre in dgvVolumes.Rows[editRow].Cells[6].Value.ToString().Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries))
                dgvLacres.Rows.Add(new object[] { sLacre });
        }
    }
}
