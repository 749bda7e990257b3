using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;

namespace EntradaNF
{
    /// <summary>
    /// Acesso ao banco MySQL. Os parâmetros são posicionais: cada "?" do comando recebe, em ordem, os parâmetros
    /// adicionados (o nome serve só para leitura). Os parâmetros ficam até serem removidos; os que sobram são ignorados.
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

        private static MySqlParameter Parametro(string nome, MySqlDbType tipo, object valor)
        {
            return new MySqlParameter { ParameterName = nome, MySqlDbType = tipo, Value = valor ?? DBNull.Value };
        }

        public void AdicionarParametro(MySqlDbType tipo, object valor) => parametros.Add(Parametro(null, tipo, valor));

        public void AdicionarParametro(string nome, MySqlDbType tipo, object valor) => parametros.Add(Parametro(nome, tipo, valor));

        public void InserirParametro(int posicao, MySqlDbType tipo, object valor) => parametros.Insert(posicao, Parametro(null, tipo, valor));

        public void InserirParametro(int posicao, string nome, MySqlDbType tipo, object valor) => parametros.Insert(posicao, Parametro(nome, tipo, valor));

        public void RemoverParametro(int posicao) => parametros.RemoveAt(posicao);

        public void RemoverParametro(int posicao, int quantidade) => parametros.RemoveRange(posicao, quantidade);

        public void RemoverUltimoParametro() => parametros.RemoveAt(parametros.Count - 1);

        public void LimparParametros() => parametros.Clear();

        // Troca cada "?" fora de aspas por @p0, @p1, ... e liga a ele o parâmetro da mesma posição.
        private MySqlCommand Comando(string sql)
        {
            MySqlCommand cmd = conexao.CreateCommand();
            System.Text.StringBuilder texto = new System.Text.StringBuilder();
            char aspas = '\0';
            int i = 0;
            foreach (char c in sql)
            {
                if (aspas != '\0')
                {
                    if (c == aspas) aspas = '\0';
                }
                else if (c == '\'' || c == '"' || c == '`')
                {
                    aspas = c;
                }
                else if (c == '?')
                {
                    MySqlParameter p = parametros[i];
                    cmd.Parameters.Add(new MySqlParameter("@p" + i, p.MySqlDbType) { Value = p.Value });
                    texto.Append("@p" + i++);
                    continue;
                }
                texto.Append(c);
            }
            cmd.CommandText = texto.ToString();
            return cmd;
        }

        /// <summary>As linhas da consulta, ou null quando ela não traz nenhuma.</summary>
        public DataTable Consultar(string sql)
        {
            using (MySqlCommand cmd = Comando(sql))
            using (MySqlDataReader dr = cmd.ExecuteReader())
            {
                if (!dr.HasRows)
                {
                    return null;
                }
                DataTable dt = new DataTable();
                dt.Load(dr);
                return dt;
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
