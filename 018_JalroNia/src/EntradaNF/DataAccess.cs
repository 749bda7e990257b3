using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    /// <summary>
    /// Acesso ao banco MySQL. Os parâmetros são posicionais: cada "?" do comando recebe, em ordem, os parâmetros
    /// adicionados (o nome serve só para quem lê o código). Eles ficam até serem removidos; os que sobram são ignorados.
    /// </summary>
    public class DataAccess : IDisposable
    {
        private readonly MySqlConnection conexao;
        private readonly List<MySqlParameter> parametros = new List<MySqlParameter>();

        public DataAccess()
        {
            conexao = new MySqlConnection(Configs.bancodedados);
            conexao.Open();
        }

        public void AdicionarParametro(MySqlDbType tipo, object valor) => InserirParametro(parametros.Count, tipo, valor);

        public void AdicionarParametro(string nome, MySqlDbType tipo, object valor) => AdicionarParametro(tipo, valor);

        public void InserirParametro(int posicao, MySqlDbType tipo, object valor) =>
            parametros.Insert(posicao, new MySqlParameter { MySqlDbType = tipo, Value = valor ?? DBNull.Value });

        public void InserirParametro(int posicao, string nome, MySqlDbType tipo, object valor) => InserirParametro(posicao, tipo, valor);

        public void RemoverParametro(int posicao) => parametros.RemoveAt(posicao);

        public void RemoverParametro(int posicao, int quantidade) => parametros.RemoveRange(posicao, quantidade);

        public void RemoverUltimoParametro() => parametros.RemoveAt(parametros.Count - 1);

        public void LimparParametros() => parametros.Clear();

        private MySqlCommand Comando(string sql)
        {
            MySqlCommand cmd = new MySqlCommand(sql, conexao);
            foreach (MySqlParameter p in parametros)
            {
                cmd.Parameters.Add(p.Clone());
            }
            return cmd;
        }

        /// <summary>As linhas da consulta, ou null quando ela não traz nenhuma.</summary>
        public DataTable Consultar(string sql)
        {
            // o adaptador não cria chave primária (DataTable.Load a cria das colunas-chave e junta as linhas repetidas nela)
            using (MySqlCommand cmd = Comando(sql))
            {
                DataTable dt = new DataTable();
                new MySqlDataAdapter(cmd).Fill(dt);
                return dt.Rows.Count == 0 ? null : dt;
            }
        }

        /// <summary>A primeira coluna da primeira linha, ou null.</summary>
        public object ConsultarValor(string sql)
        {
            using (MySqlCommand cmd = Comando(sql))
            {
                object valor = cmd.ExecuteScalar();
                return valor == DBNull.Value ? null : valor;
            }
        }

        public void ExecutarComando(string sql)
        {
            using (MySqlCommand cmd = Comando(sql))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Executa o comando; false quando o banco o recusa.</summary>
        public bool Insere(string sql)
        {
            try
            {
                ExecutarComando(sql);
                return true;
            }
            catch (Exception ex)
            {
                LogToFile.SalvarLog("Erro no comando: " + sql + " - " + ex.Message);
                return false;
            }
        }

        /// <summary>Executa o INSERT e devolve o id gerado.</summary>
        public int InsereGetId(string sql)
        {
            using (MySqlCommand cmd = Comando(sql))
            {
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }

        public void Dispose()
        {
            conexao.Dispose();
        }
    }
}
