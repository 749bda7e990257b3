/*
 * Edits the carrier and freight data of an inbound invoice in a modal form and hands the data back
 * through public fields. The caller sets frete, razao, endereco, uf, municipio, cnpjcpf and ie.
 * Load fills the freight and state lists, then copies those fields into the controls. Salvar
 * copies the controls back, sets salvar and closes the form. Picking a state reloads the
 * municipality list from the database, so the state must be set before the municipality. One
 * VolumesTrasnp dialog per form holds the volume rows; the Volumes button opens it and Limpar
 * empties it. The ufs class offers the same state list as a dictionary or as a combo source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    public class transportador : Form
    {
        private ComboBox cmbFrete;
        private Label label72;
        private ComboBox cmbMunicipio;
        private ComboBox cmbUF;
        private Label label70;
        private Label label71;
        private TextBox txtEndereco;
        private Label label69;
        private TextBox txtIE;
        private Label label68;
        private TextBox txtCNPJ;
        private Label label67;
        private TextBox txtRazao;
        private Label label65;
        private Button btnLimpar;
        private GroupBox groupBox1;
        private Button btnSalvar;
        private Button btnVolumes;
        private IContainer components = null;

        /// <summary>
        /// Input and output of the dialog, kept as strings. frete must parse as an int because
        /// PreencheCampos runs int.Parse on it, and the default "9" matches the first freight
        /// option.
        /// </summary>
        public string frete = "9";
        public string razao = "";
        public string endereco = "";
        public string uf = "";
        public string municipio = "";
        public string cnpjcpf = "";
        public string ie = "";
        /// <summary>
        /// Set to true only by Salvar before closing, so closing the form any other way leaves it
        /// false and the caller can tell a save from a cancel.
        /// </summary>
        public bool salvar = false;

        /// <summary>
        /// Created once in the constructor, so volumes entered in its grid stay there each time the
        /// Volumes button reopens it, until Limpar clears them.
        /// </summary>
        public VolumesTrasnp Volumes { get; }

        public transportador()
        {
            Volumes = new VolumesTrasnp();

            InitializeComponent();
        }

        /// <summary>
        /// The order is needed because both lists must have their data sources before
        /// PreencheCampos selects values in them.
        /// </summary>
        private void transportador_Load(object sender, EventArgs e)
        {
            PreencheFrete();
            PreencheUF();
            PreencheCampos();
        }

        private void btnVolumes_Click(object sender, EventArgs e) => Volumes.ShowDialog(this);

        /// <summary>
        /// Index 0 is a blank entry with value -1, which btnSalvar treats as no state chosen.
        /// </summary>
        private void PreencheUF()
        {
            var uf = new List<SourceComboBox>();
            uf.Add(new SourceComboBox(-1, ""));
            uf.Add(new SourceComboBox(12, "AC"));
            uf.Add(new SourceComboBox(27, "AL"));
            uf.Add(new SourceComboBox(13, "AM"));
            uf.Add(new SourceComboBox(16, "AP"));
            uf.Add(new SourceComboBox(29, "BA"));
            uf.Add(new SourceComboBox(23, "CE"));
            uf.Add(new SourceComboBox(53, "DF"));
            uf.Add(new SourceComboBox(32, "ES"));
            uf.Add(new SourceComboBox(52, "GO"));
            uf.Add(new SourceComboBox(21, "MA"));
            uf.Add(new SourceComboBox(31, "MG"));
            uf.Add(new SourceComboBox(50, "MS"));
            uf.Add(new SourceComboBox(51, "MT"));
            uf.Add(new SourceComboBox(15, "PA"));
            uf.Add(new SourceComboBox(25, "PB"));
            uf.Add(new SourceComboBox(26, "PE"));
            uf.Add(new SourceComboBox(22, "PI"));
            uf.Add(new SourceComboBox(41, "PR"));
            uf.Add(new SourceComboBox(33, "RJ"));
            uf.Add(new SourceComboBox(24, "RN"));
            uf.Add(new SourceComboBox(11, "RO"));
            uf.Add(new SourceComboBox(14, "RR"));
            uf.Add(new SourceComboBox(43, "RS"));
            uf.Add(new SourceComboBox(42, "SC"));
            uf.Add(new SourceComboBox(28, "SE"));
            uf.Add(new SourceComboBox(35, "SP"));
            uf.Add(new SourceComboBox(17, "TO"));
            cmbUF.DataSource = uf;
            cmbUF.DisplayMember = "Display";
            cmbUF.ValueMember = "Value";
            cmbUF.SelectedIndex = 0;
        }

        /// <summary>
        /// The values are the codes kept in the frete field; 9 comes first, so SelectedIndex 0 and
        /// the field's default agree.
        /// </summary>
        private void PreencheFrete()
        {
            var frete = new List<SourceComboBox>();
            frete.Add(new SourceComboBox(9, "Sem Ocorrência de Transporte"));
            frete.Add(new SourceComboBox(0, "Contratação do Frete por conta do Remetente (CIF)"));
            frete.Add(new SourceComboBox(1, "Contratação do Frete por conta do Destinatário (FOB)"));
            frete.Add(new SourceComboBox(2, "Contratação do Frete por conta de Terceiros"));
            frete.Add(new SourceComboBox(3, "Transporte Próprio por conta do Remetente"));
            frete.Add(new SourceComboBox(4, "Transporte Próprio por conta do Destinatário"));
            cmbFrete.DataSource = frete;
            cmbFrete.DisplayMember = "Display";
            cmbFrete.ValueMember = "Value";
            cmbFrete.SelectedIndex = 0;
        }

        private void PreencheCampos()
        {
            // Selects the entry whose Value equals the parsed number, so a non-numeric frete
            // throws here during Load.
            cmbFrete.SelectedValue = int.Parse(frete);
            txtRazao.Text = razao;
            txtEndereco.Text = endereco;
            // Setting the state text selects the matching item and fires SelectedValueChanged,
            // which replaces the municipality list. The municipality is therefore set afterwards,
            // or the reload would reset it to the blank row.
            cmbUF.Text = uf;
            cmbMunicipio.Text = municipio;
            txtCNPJ.Text = cnpjcpf;
            txtIE.Text = ie;
        }

        /// <summary>
        /// Reads the controls back into the public fields. A freight index of -1, as left by
        /// Limpar, resets every field to its default instead, for example frete back to "9".
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (cmbFrete.SelectedIndex > -1)
            {
                frete = cmbFrete.SelectedValue.ToString();
                razao = txtRazao.Text;
                endereco = txtEndereco.Text;
                // In both lists index 0 is the blank placeholder and -1 means no selection, so
                // only a real item is stored; anything else is saved as an empty string.
                if (cmbUF.SelectedIndex > 0)
                    uf = cmbUF.Text;
                else
                    uf = "";
                if (cmbMunicipio.SelectedIndex > 0)
                    municipio = cmbMunicipio.Text;
                else
                    municipio = "";
                cnpjcpf = txtCNPJ.Text;
                ie = txtIE.Text;
            }
            else
            {
                frete = "9";
                razao = "";
                endereco = "";
                uf = "";
                municipio = "";
                cnpjcpf = "";
                ie = "";
            }
            salvar = true;
            Close();
        }

        /// <summary>
        /// Also empties the grid of the Volumes dialog, so volumes are cleared together with the
        /// carrier data.
        /// </summary>
        private void btnLimpar_Click(object sender, EventArgs e)
        {
            cmbFrete.SelectedIndex = -1;
            txtRazao.Text = "";
            txtCNPJ.Text = "";
            txtIE.Text = "";
            txtEndereco.Text = "";
            cmbUF.SelectedIndex = -1;
            cmbMunicipio.SelectedIndex = -1;
            Volumes.dgvVolumes.Rows.Clear();
        }

        /// <summary>
        /// Rebuilds the municipality list for the chosen state. The table and the name column
        /// depend on Configs.banco, and both variants return codigo as Value. The state text is
        /// bound to the ? placeholder. A constant row (-1, '') is unioned in as the first entry, so
        /// index 0 means no municipality, which matches the check in btnSalvar.
        /// </summary>
        private void cmbTransUF_SelectedValueChanged(object sender, EventArgs e)
        {
            string sql;
            if (Configs.banco == "elmevex")
            {
                sql = "municipio AS 'Display' FROM municipio";
            }
            else
            {
                sql = "cidade AS 'Display' FROM municipios";
            }

            using (var cm = new DataAccess())
            {
                cm.AdicionarParametro(MySqlDbType.String, cmbUF.Text);
                cmbMunicipio.DataSource = cm.Consultar("(SELECT -1 AS 'Value', '' AS 'Display') UNION " +
                                                              "(SELECT codigo AS 'Value', " + sql + " WHERE uf = ? ORDER BY Display)");
                // These names must match the Value and Display aliases in the query above.
                cmbMunicipio.DisplayMember = "Display";
                cmbMunicipio.ValueMember = "Value";
                cmbMunicipio.SelectedIndex = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires Load, the three buttons and the state combo's
        /// SelectedValueChanged to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            cmbFrete = new ComboBox();
            label72 = new Label();
            cmbMunicipio = new ComboBox();
            cmbUF = new ComboBox();
            label70 = new Label();
            label71 = new Label();
            txtEndereco = new TextBox();
            label69 = new Label();
            txtIE = new TextBox();
            label68 = new Label();
            txtCNPJ = new TextBox();
            label67 = new Label();
            txtRazao = new TextBox();
            label65 = new Label();
            btnLimpar = new Button();
            groupBox1 = new GroupBox();
            btnSalvar = new Button();
            btnVolumes = new Button();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // cmbFrete
            // 
            cmbFrete.AutoCompleteMode = AutoCompleteMode.Suggest;
            cmbFrete.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbFrete.FormattingEnabled = true;
            cmbFrete.Location = new Point(17, 35);
            cmbFrete.Name = "cmbFrete";
            cmbFrete.Size = new Size(388, 21);
            cmbFrete.TabIndex = 107;
            cmbFrete.TabStop = false;
            // 
            // label72
            // 
            label72.AutoSize = true;
            label72.Location = new Point(14, 19);
            label72.Name = "label72";
            label72.Size = new Size(28, 13);
            label72.TabIndex = 106;
            label72.Text = "Tipo";
            // 
            // cmbMunicipio
            // 
            cmbMunicipio.AutoCompleteMode = AutoCompleteMode.Suggest;
            cmbMunicipio.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbMunicipio.FormattingEnabled = true;
            cmbMunicipio.Location = new Point(71, 153);
            cmbMunicipio.Name = "cmbMunicipio";
            cmbMunicipio.Size = new Size(334, 21);
            cmbMunicipio.TabIndex = 105;
            cmbMunicipio.TabStop = false;
            // 
            // cmbUF
            // 
            cmbUF.AutoCompleteMode = AutoCompleteMode.Suggest;
            cmbUF.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbUF.FormattingEnabled = true;
            cmbUF.Location = new Point(17, 153);
            cmbUF.Name = "cmbUF";
            cmbUF.Size = new Size(48, 21);
            cmbUF.TabIndex = 104;
            cmbUF.TabStop = false;
            cmbUF.SelectedValueChanged += new EventHandler(cmbTransUF_SelectedValueChanged);
            // 
            // label70
            // 
            label70.AutoSize = true;
            label70.Location = new Point(14, 137);
            label70.Name = "label70";
            label70.Size = new Size(21, 13);
            label70.TabIndex = 103;
            label70.Text = "UF";
            // 
            // label71
            // 
            label71.AutoSize = true;
            label71.Location = new Point(68, 137);
            label71.Name = "label71";
            label71.Size = new Size(57, 13);
            label71.TabIndex = 102;
            label71.Text = "Município ";
            // 
            // txtEndereco
            // 
            txtEndereco.Location = new Point(17, 114);
            txtEndereco.Name = "txtEndereco";
            txtEndereco.Size = new Size(388, 20);
            txtEndereco.TabIndex = 100;
            // 
            // label69
            // 
            label69.AutoSize = true;
            label69.Location = new Point(14, 98);
            label69.Name = "label69";
            label69.Size = new Size(53, 13);
            label69.TabIndex = 101;
            label69.Text = "Endereço";
            // 
            // txtIE
            // 
            txtIE.Location = new Point(213, 193);
            txtIE.Name = "txtIE";
            txtIE.Size = new Size(192, 20);
            txtIE.TabIndex = 98;
            // 
            // label68
            // 
            label68.AutoSize = true;
            label68.Location = new Point(213, 177);
            label68.Name = "label68";
            label68.Size = new Size(17, 13);
            label68.TabIndex = 99;
            label68.Text = "IE";
            // 
            // txtCNPJ
            // 
            txtCNPJ.Location = new Point(17, 193);
            txtCNPJ.Name = "txtCNPJ";
            txtCNPJ.Size = new Size(190, 20);
            txtCNPJ.TabIndex = 96;
            // 
            // label67
            // 
            label67.AutoSize = true;
            label67.Location = new Point(14, 177);
            label67.Name = "label67";
            label67.Size = new Size(59, 13);
            label67.TabIndex = 97;
            label67.Text = "CNPJ/CPF";
            // 
            // txtRazao
            // 
            txtRazao.Location = new Point(17, 75);
            txtRazao.Name = "txtRazao";
            txtRazao.Size = new Size(388, 20);
            txtRazao.TabIndex = 94;
            // 
            // label65
            // 
            label65.AutoSize = true;
            label65.Location = new Point(14, 59);
            label65.Name = "label65";
            label65.Size = new Size(70, 13);
            label65.TabIndex = 95;
            label65.Text = "Razão Social";
            // 
            // btnLimpar
            // 
            btnLimpar.Image = EntradaNF.Properties.Resources.limpar;
            btnLimpar.Location = new Point(442, 90);
            btnLimpar.Name = "btnLimpar";
            btnLimpar.Size = new Size(89, 31);
            btnLimpar.TabIndex = 3;
            btnLimpar.TabStop = false;
            btnLimpar.Text = "Limpar";
            btnLimpar.TextAlign = ContentAlignment.MiddleRight;
            btnLimpar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnLimpar.UseVisualStyleBackColor = true;
            btnLimpar.Click += new EventHandler(btnLimpar_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label72);
            groupBox1.Controls.Add(label65);
            groupBox1.Controls.Add(cmbFrete);
            groupBox1.Controls.Add(txtRazao);
            groupBox1.Controls.Add(label67);
            groupBox1.Controls.Add(cmbMunicipio);
            groupBox1.Controls.Add(txtCNPJ);
            groupBox1.Controls.Add(cmbUF);
            groupBox1.Controls.Add(label68);
            groupBox1.Controls.Add(label70);
            groupBox1.Controls.Add(txtIE);
            groupBox1.Controls.Add(label71);
            groupBox1.Controls.Add(label69);
            groupBox1.Controls.Add(txtEndereco);
            groupBox1.Location = new Point(12, 11);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(424, 227);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // btnSalvar
            // 
            btnSalvar.Image = EntradaNF.Properties.Resources.novo;
            btnSalvar.Location = new Point(442, 16);
            btnSalvar.Name = "btnSalvar";
            btnSalvar.Size = new Size(89, 31);
            btnSalvar.TabIndex = 1;
            btnSalvar.TabStop = false;
            btnSalvar.Text = "Salvar";
            btnSalvar.TextAlign = ContentAlignment.MiddleRight;
            btnSalvar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSalvar.UseVisualStyleBackColor = true;
            btnSalvar.Click += new EventHandler(btnSalvar_Click);
            // 
            // btnVolumes
            // 
            btnVolumes.Location = new Point(442, 53);
            btnVolumes.Name = "btnVolumes";
            btnVolumes.Size = new Size(89, 31);
            btnVolumes.TabIndex = 2;
            btnVolumes.Text = "Volumes";
            btnVolumes.UseVisualStyleBackColor = true;
            btnVolumes.Click += new EventHandler(btnVolumes_Click);
            // 
            // transportador
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(543, 248);
            Controls.Add(btnVolumes);
            Controls.Add(btnSalvar);
            Controls.Add(groupBox1);
            Controls.Add(btnLimpar);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "transportador";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Transportador";
            Load += new EventHandler(transportador_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Holds the same state table as PreencheUF, once as a dictionary and once as a combo source,
    /// and each call builds a new instance.
    /// </summary>
    class ufs
    {
        public Dictionary<int, string> RetornaUfs()
        {
            Dictionary<int, string> uf = new Dictionary<int, string>();
            uf.Add(12, "AC");
            uf.Add(27, "AL");
            uf.Add(13, "AM");
            uf.Add(16, "AP");
            uf.Add(29, "BA");
            uf.Add(23, "CE");
            uf.Add(53, "DF");
            uf.Add(32, "ES");
            uf.Add(52, "GO");
            uf.Add(21, "MA");
            uf.Add(31, "MG");
            uf.Add(50, "MS");
            uf.Add(51, "MT");
            uf.Add(15, "PA");
            uf.Add(25, "PB");
            uf.Add(26, "PE");
            uf.Add(22, "PI");
            uf.Add(41, "PR");
            uf.Add(33, "RJ");
            uf.Add(24, "RN");
            uf.Add(11, "RO");
            uf.Add(14, "RR");
            uf.Add(43, "RS");
            uf.Add(42, "SC");
            uf.Add(28, "SE");
            uf.Add(35, "SP");
            uf.Add(17, "TO");
            return uf;
        }

        /// <summary>
        /// Searches the table linearly and returns the key whose abbreviation equals uf; for
        /// example, "SP" gives 35. Only the stored value is upper-cased, so uf must already be in
        /// upper case: "sp" gives 0, as does unknown or null input.
        /// </summary>
        public int codigoUf(string uf)
        {
            Dictionary<int, string> ufs = RetornaUfs();
            foreach (KeyValuePair<int, string> u in ufs)
            {
                if (u.Value.ToString().ToUpper().Equals(uf))
                {
                    return u.Key;
                    
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the same list as PreencheUF, with the -1 blank entry first, ready to bind with
        /// Display and Value members.
        /// </summary>
        public List<SourceComboBox> retornaCombo()
        {
            var uf = new List<SourceComboBox>();
            uf.Add(new SourceComboBox(-1, ""));
            uf.Add(new SourceComboBox(12, "AC"));
            uf.Add(new SourceComboBox(27, "AL"));
            uf.Add(new SourceComboBox(13, "AM"));
            uf.Add(new SourceComboBox(16, "AP"));
            uf.Add(new SourceComboBox(29, "BA"));
            uf.Add(new SourceComboBox(23, "CE"));
            uf.Add(new SourceComboBox(53, "DF"));
            uf.Add(new SourceComboBox(32, "ES"));
            uf.Add(new SourceComboBox(52, "GO"));
            uf.Add(new SourceComboBox(21, "MA"));
            uf.Add(new SourceComboBox(31, "MG"));
            uf.Add(new SourceComboBox(50, "MS"));
            uf.Add(new SourceComboBox(51, "MT"));
            uf.Add(new SourceComboBox(15, "PA"));
            uf.Add(new SourceComboBox(25, "PB"));
            uf.Add(new SourceComboBox(26, "PE"));
            uf.Add(new SourceComboBox(22, "PI"));
            uf.Add(new SourceComboBox(41, "PR"));
            uf.Add(new SourceComboBox(33, "RJ"));
            uf.Add(new SourceComboBox(24, "RN"));
            uf.Add(new SourceComboBox(11, "RO"));
            uf.Add(new SourceComboBox(14, "RR"));
            uf.Add(new SourceComboBox(43, "RS"));
            uf.Add(new SourceComboBox(42, "SC"));
            uf.Add(new SourceComboBox(28, "SE"));
            uf.Add(new SourceComboBox(35, "SP"));
            uf.Add(new SourceComboBox(17, "TO"));
            return uf;
        }

    }
}
