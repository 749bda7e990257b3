/*
 * Builds a fixed-width text file of inventory records from the database and saves it where the
 * user chooses. Clicking the Gerar button reads the company row and each matprima row with a
 * positive ajuste. It formats each value to a fixed width with the helper methods and appends
 * records prefixed 10, 11, 74, 75 and 90 to a string field. Line counters kept in fields are reset
 * on each click and written into the closing record. The two date pickers set the period, and
 * their dates are stamped into the records.
 */
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EntradaNF
{
    public class inventario : Form
    {
        string sqlEntrada;
        /// <summary>
        /// Holds the whole file text, built up across the click handler and written out only at the
        /// end.
        /// </summary>
        string Sintegra;
        string Registro74 = "";
        string Registro75 = "";
        /// <summary>
        /// Counts every line of the file, including the closing record, for the total after 99 in
        /// the trailer.
        /// </summary>
        int Count = 0;
        int count74 = 0;
        int count75 = 0;
        string data1, data2;


        public inventario()
        {
            InitializeComponent();
        }

        private IContainer components = null;

        private Label label4;
        private Label label5;
        private DateTimePicker dt1sintegra;
        private DateTimePicker dt2sintegra;
        private Button btnGerar;
        private SaveFileDialog savSintegra;
        private Panel panel9;
        private Label label8;

        /// <summary>
        /// Strips every non-digit character, so "12.345-6" yields "123456"; decimal separators and
        /// minus signs are removed too.
        /// </summary>
        public string SomenteNumeros(string str)
        {
            string numbers_only = string.Empty;
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"[^\d]");
            numbers_only = re.Replace(str, "");
            return numbers_only;
        }

        /// <summary>
        /// Formats a number with ndecimal decimals, drops the separator to get an implied-decimal
        /// integer, and left-pads it with zeros to tam. For example, the value 12.5 with 3 and 13
        /// gives "12.500", then "12500", then "0000000012500". Results longer than tam are not cut,
        /// and empty input yields tam zeros. Parsing uses the current culture.
        /// </summary>
        public string DoubleConverter(object conteudo, int ndecimal, int tam)
        {
            string _double = !string.IsNullOrEmpty(conteudo.ToString()) ? SomenteNumeros(Convert.ToDouble(conteudo).ToString("F" + ndecimal.ToString())).PadLeft(tam, '0') : "0".PadLeft(tam, '0');

            return _double;
        }

        /// <summary>
        /// Replaces each character of the first string with the character at the same index in the
        /// second, so both strings must keep the same length (48 each) and matching order.
        /// </summary>
        public static string removerAcentos(string texto)
        {
            string comAcentos = "ÄÅÁÂÀÃäáâàãÉÊËÈéêëèÍÎÏÌíîïìÖÓÔÒÕöóôòõÜÚÛüúûùÇçªº";
            string semAcentos = "AAAAAAaaaaaEEEEeeeeIIIIiiiiOOOOOoooooUUUuuuuCcao";
            for (int i = 0; i < comAcentos.Length; i++)
            {
                texto = texto.Replace(comAcentos[i].ToString(), semAcentos[i].ToString());
            }

            return texto;
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            // These fields persist between clicks; without this reset, a second export would
            // repeat the previous records and inflate the counts.
            Sintegra = "";
            Registro74 = "";
            Registro75 = "";
            Count = 0;
            count74 = 0;
            count75 = 0;

            if (Configs.banco == "elmevex")
            {
                sqlEntrada = "SELECT *, CGC AS documento FROM nfeentrada INNER JOIN fornec ON nfeentrada.emit = fornec.Codigo WHERE DATE(dhEmi) BETWEEN '" + dt1sintegra.Value.ToString("yyyy-MM-dd") + " 00:00:00' AND '" + dt2sintegra.Value.ToString("yyyy-MM-dd") + " 23:59:59' ORDER BY nfeentrada.id ASC";
            }

            using (DataTable dtEmpresa = Banco.consulta2("SELECT * FROM empresa"))
            {
                // Expects at least one row in empresa, since Rows[0] throws otherwise. Each
                // PadRight followed by Substring forces an exact width by padding short values and
                // cutting long ones.
                string CNPJ = SomenteNumeros(dtEmpresa.Rows[0]["cnpj"].ToString()).PadLeft(14, '0');
                string IE = SomenteNumeros(dtEmpresa.Rows[0]["ie"].ToString()).PadRight(14, ' ');
                string Razao = dtEmpresa.Rows[0]["razao"].ToString().PadRight(35, ' ').Substring(0, 35);
                string Cidade = dtEmpresa.Rows[0]["cidade"].ToString().PadRight(30, ' ').Substring(0, 30);
                string UF = dtEmpresa.Rows[0]["estado"].ToString();
                string Fax = "0".PadLeft(10, '0');
                string DataInicial = dt1sintegra.Value.ToString("yyyyMMdd");
                string DataFinal = dt2sintegra.Value.ToString("yyyyMMdd");
                // Lays out record 10 as CNPJ (14), IE (14), name (35), city (30), state, fax (10),
                // then the start and end dates as yyyyMMdd and a fixed trailing code.
                Sintegra += "10" + CNPJ + IE + Razao + Cidade + UF + Fax + DataInicial + DataFinal + "331" + Environment.NewLine;
                Count += 1;

                //Registro 11
                string endereco = dtEmpresa.Rows[0]["endereco"].ToString().PadRight(34, ' ');
                if (endereco.Length > 34)
                {
                    endereco = endereco.Substring(0, 34);
                }
                // PadLeft only pads, so a number longer than 5 characters keeps its full length
                // and shifts the rest of the line.
                string numero = dtEmpresa.Rows[0]["numero"].ToString().PadLeft(5, '0');
                string complemento = dtEmpresa.Rows[0]["complemento"].ToString().PadRight(22, ' ').Substring(0, 22);
                string bairro = dtEmpresa.Rows[0]["bairro"].ToString().PadRight(15, ' ');
                if (bairro.Length > 15)
                {
                    bairro = bairro.Substring(0, 15);
                }
                string cep = SomenteNumeros(dtEmpresa.Rows[0]["cep"].ToString()).PadRight(8, ' ');
                string contato = dtEmpresa.Rows[0]["razao"].ToString().PadRight(28, ' ').Substring(0, 28);
                string phone = dtEmpresa.Rows[0]["telefone"].ToString().PadLeft(12, '0');
                Sintegra += "11" + endereco + numero + complemento + bairro + cep + contato + phone + Environment.NewLine;
                Count += 1;

                // Exports only items with a positive ajuste, which serves as the counted quantity.
                string sqlEstoqueMatPrima = "SELECT * FROM matprima WHERE ajuste > 0 ORDER BY descricao";
                DataInicial = dt1sintegra.Value.ToString("yyyyMMdd");
                DataFinal = dt2sintegra.Value.ToString("yyyyMMdd");

                DataTable dtEstoqueMatPrima = Banco.consulta2(sqlEstoqueMatPrima);
                foreach (DataRow row in dtEstoqueMatPrima.Rows)
                {
                    //Valor total do item: quantidade multiplicada pelo preço
                    var total = Convert.ToDouble(row["ajuste"]) * Convert.ToDouble(row["preco"]);
                 
                    string CodigoProduto = row["Codigo"].ToString().PadRight(14, ' ');
                    // Writes quantity with 3 implied decimals and value with 2, both 13 wide. For
                    // example, ajuste 2 and preco 3.5 give total 7, written as "0000000002000" and
                    // "0000000000700".
                    string Quantidade = DoubleConverter(row["ajuste"].ToString(), 3, 13);
                    string ValorTotal = DoubleConverter(total.ToString(), 2, 13);
                    string TipoPosse = "1";
                    string CNPJPosseMerc = "00000000000000";
                    string IEPosseMerc = "              ";
                    string UFPosseMerc = "  ";
                    string ObservacoesInventario = "                                             ";
                    string NCM = row["ncm"].ToString().PadRight(8, ' ');
                    string DescricaoMercadoria = removerAcentos(row["Descricao"].ToString()).PadRight(53, ' ').Substring(0, 53);
                    string Unidade = row["Unidade"].ToString().PadRight(6, ' ');
                    string AliquotaIPI = "00000";
                    string AliquotaICMS = "0000";
                    string ReducaoBaseICMS = "00000";
                    string BaseST = "0000000000000";

                    // Keeps 74 and 75 lines in separate buffers, one of each per item, so that all
                    // 74 records come before all 75 records in the file.
                    Registro74 += "74" + DataFinal + CodigoProduto + Quantidade + ValorTotal + TipoPosse +
                       CNPJPosseMerc + IEPosseMerc + UFPosseMerc + ObservacoesInventario + Environment.NewLine;
                    count74 += 1;
                    Count += 1;

                    Registro75 += "75" + DataInicial + DataFinal + CodigoProduto + NCM + DescricaoMercadoria +
                        Unidade + AliquotaIPI + AliquotaICMS + ReducaoBaseICMS + BaseST + Environment.NewLine;
                    Count += 1;
                    count75 += 1;
                }

                Sintegra += Registro74 + Registro75;
                // Counts the closing record before it is appended; three items give 1 + 1 + 6 + 1
                // = 9 lines.
                Count += 1;

                //Registro 90
                Sintegra += "90" + CNPJ + IE + "74" + count74.ToString().PadLeft(8, '0') + "75"
                    + count75.ToString().PadLeft(8, '0') + "99" + Count.ToString().PadLeft(8, '0').PadRight(73, ' ') + "1";

                //Executa o método saveFileDialog
                savSintegra.FileName = "Inventario";
                // On cancel nothing is written, and the built text stays in the field until the
                // next click resets it.
                if (savSintegra.ShowDialog() == DialogResult.OK)
                {
                    // Disposing the writer closes the stream returned by OpenFile.
                    using (StreamWriter writer = new StreamWriter(savSintegra.OpenFile()))
                    {
                        writer.Write(Sintegra);
                        MessageBox.Show("Arquivo Gerado com Sucesso!");
                    }
                }
                else
                    MessageBox.Show("Exportação Cancelada Pelo Usuário!");
            }
        }

        /// <summary>
        /// Disposes designer components only when called from Dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and connects the Gerar button's Click event to
        /// btnGerar_Click. The save dialog's DefaultExt adds .txt when the chosen name has no
        /// extension.
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dt1sintegra = new System.Windows.Forms.DateTimePicker();
            this.dt2sintegra = new System.Windows.Forms.DateTimePicker();
            this.btnGerar = new System.Windows.Forms.Button();
            this.savSintegra = new System.Windows.Forms.SaveFileDialog();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 117;
            this.label4.Text = "Inicial";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(137, 59);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 118;
            this.label5.Text = "Final";
            // 
            // dt1sintegra
            // 
            this.dt1sintegra.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt1sintegra.Location = new System.Drawing.Point(24, 75);
            this.dt1sintegra.Name = "dt1sintegra";
            this.dt1sintegra.Size = new System.Drawing.Size(93, 20);
            this.dt1sintegra.TabIndex = 115;
            // 
            // dt2sintegra
            // 
            this.dt2sintegra.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dt2sintegra.Location = new System.Drawing.Point(137, 75);
            this.dt2sintegra.Name = "dt2sintegra";
            this.dt2sintegra.Size = new System.Drawing.Size(93, 20);
            this.dt2sintegra.TabIndex = 116;
            // 
            // btnGerar
            // 
            this.btnGerar.Location = new System.Drawing.Point(71, 114);
            this.btnGerar.Name = "btnGerar";
            this.btnGerar.Size = new System.Drawing.Size(112, 48);
            this.btnGerar.TabIndex = 119;
            this.btnGerar.Text = "Gerar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            // 
            // savSintegra
            // 
            this.savSintegra.DefaultExt = "txt";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Maroon;
            this.panel9.Controls.Add(this.label8);
            this.panel9.Location = new System.Drawing.Point(-5, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(265, 53);
            this.panel9.TabIndex = 120;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(60, 11);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(144, 31);
            this.label8.TabIndex = 16;
            this.label8.Text = "Inventário";
            // 
            // inventario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 174);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.btnGerar);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dt1sintegra);
            this.Controls.Add(this.dt2sintegra);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "inventario";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "inventario";
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
