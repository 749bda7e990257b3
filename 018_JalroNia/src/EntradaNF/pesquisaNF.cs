/*
 * Lists entry invoices newest first, with the supplier name joined from the table of the
 * configured database. A chosen row returns its id in idnf and sets alterar.
 */
using System.Data;

namespace EntradaNF
{
    /// <summary>Lista as notas de entrada; a escolhida volta em idnf, com alterar = true.</summary>
    public class pesquisaNF : ListaPesquisa
    {
        public bool alterar = false;
        public string idnf = "";

        public pesquisaNF() : base("Localizar nota fiscal de entrada", "SELECT n.id, n.`mod`, n.serie, n.nNF, f.Nome AS fornecedor, n.dhEmi, n.vNF FROM nfeentrada n "
            + (Configs.banco == "elmevex" ? "LEFT JOIN fornec f ON f.Codigo = n.emit" : "LEFT JOIN fornecedores f ON f.id = n.emit") + " ORDER BY n.id DESC")
        {
        }

        protected override void Escolher(DataRow linha)
        {
            idnf = linha["id"].ToString();
            alterar = true;
        }
    }
}
