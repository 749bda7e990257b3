/*
 * Static settings read from the app config with defaults, plus per-account dictionaries keyed by
 * aiqconfig id that TrazerConfigurações fills with each account's user and password.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data;

namespace EvviRel.Configuracoes
{
    class Configuracoes
    {
        /// <summary>
        /// AppSettings gives null for missing keys, so ?? supplies the defaults; clienteIdSecret
        /// has no default and can stay null.
        /// </summary>
        public static string link = ConfigurationManager.AppSettings["link"] ?? "https://alfredo.aiqfome.com/api/v1";
        public static string clienteIdSecret = ConfigurationManager.AppSettings["clienteIdSecret"];
        public static string automatico = ConfigurationManager.AppSettings["automatico"] ?? "0";
        public static string notificacao = ConfigurationManager.AppSettings["notificacao"] ?? "1";
        public static string tempoParaNovoToken = "";
        public static bool novosPedidosParaIntegrar = false;

        // por conta AiqFome (id da aiqconfig)
        public static Dictionary<int, string> token = new Dictionary<int, string>();
        public static Dictionary<int, string> refreshToken = new Dictionary<int, string>();
        public static Dictionary<int, string> usuario = new Dictionary<int, string>();
        public static Dictionary<int, string> senha = new Dictionary<int, string>();

        public static DataTable TrazerConfigurações()
        {
            DataTable dt = Banco.ConsultaSegura(new List<Banco.ParameterSQL>(), "SELECT id, usuario, senha FROM aiqconfig ORDER BY id");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // int.Parse throws if an id is not numeric.
                    int id = int.Parse(dr["id"].ToString());
                    // Indexer assignment overwrites, so reloading refreshes entries without a
                    // duplicate-key exception; ids no longer in the table keep their old entries.
                    usuario[id] = dr["usuario"].ToString();
                    senha[id] = dr["senha"].ToString();
                }
            }
            return dt;
        }
    }
}
