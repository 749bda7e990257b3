/*
 * Checks inbound invoice totals against a second table from a one-button form. For each invoice
 * the first query returns, it sums the item values, IPI and ICMSCST from infeentrada and adds the
 * invoice's freight and other charges. It compares that total with valornota in tempnota for the
 * same number and shows a message box for each mismatch. Any exception stops the run and is
 * reported once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    public class verificarvalores : Form
    {
         /// <summary>
         /// Reused for every query text that button1_Click builds.
         /// </summary>
         String sql;
        private Button button1;
        private IContainer components = null;
 
        public verificarvalores()
        {
            InitializeComponent();
        }

        private void verificarvalores_Load(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                sql = "SELECT id, nnf, IFNULL(vOutro, 0) AS vOutro, IFNULL(vFrete, 0) AS vFrete FROM nfeentrada WHERE DATE(dhSaiEnt) BETWEEN '2017-02-01 00:00:00' AND '2017-02-28 23:59:59'";
                DataTable nfeentrada = Banco.consulta2(sql);
                if (nfeentrada != null)
                {
                    for (int i = 0; i < nfeentrada.Rows.Count; i++)
                    {
                        // Values taken from the first result are escaped with
                        // MySqlHelper.EscapeString before they go inside the quoted literals.
                        sql = "SELECT valornota FROM tempnota WHERE nnfe='" + MySqlHelper.EscapeString(nfeentrada.Rows[i]["nnf"].ToString()) + "'";
                        DataTable tempnota = Banco.consulta2(sql);
                        sql = "SELECT IFNULL(SUM(vProd), 0) AS soma, IFNULL(SUM(ICMSCST), 0) AS somaICMS, IFNULL(SUM(IPIvIPI), 0) AS somaIPI FROM infeentrada WHERE nfeid = '" + MySqlHelper.EscapeString(nfeentrada.Rows[i]["id"].ToString()) + "'";
                        DataTable infeentrada = Banco.consulta2(sql);
                        // Only the first tempnota row is compared. An empty result makes Rows[0]
                        // throw, which ends the whole check through the catch below.
                        if(infeentrada != null && tempnota != null)
                        {
                            decimal v1 = Convert.ToDecimal(infeentrada.Rows[0]["soma"].ToString()) + Convert.ToDecimal(infeentrada.Rows[0]["somaIPI"].ToString()) + Convert.ToDecimal(infeentrada.Rows[0]["somaICMS"].ToString()) + Convert.ToDecimal(nfeentrada.Rows[i]["vFrete"].ToString()) + Convert.ToDecimal(nfeentrada.Rows[i]["vOutro"].ToString());
                            decimal v2 = Convert.ToDecimal(tempnota.Rows[0]["valornota"].ToString());
                            // Compares both totals rounded to whole units. For example, 100.40 and
                            // 100.30 both format as "100" and pass, while 100.40 and 100.60 give
                            // "100" and "101" and are reported. With "##", zero formats as an
                            // empty string.
                            if(v1.ToString("##") != v2.ToString("##"))
                                MessageBox.Show("Nota: " + nfeentrada.Rows[i]["nnf"].ToString() + "   " + v1.ToString() + " - " + tempnota.Rows[0]["valornota"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao verificar! " + ex.Message);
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

        private void InitializeComponent()
        {
            button1 = new Button();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Location = new Point(77, 48);
            button1.Name = "button1";
            button1.Size = new Size(136, 50);
            button1.TabIndex = 0;
            button1.Text = "Verificar";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // verificarvalores
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(291, 147);
            Controls.Add(button1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "verificarvalores";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Verificar Valores";
            Load += new EventHandler(verificarvalores_Load);
            ResumeLayout(false);
        }
    }
}
