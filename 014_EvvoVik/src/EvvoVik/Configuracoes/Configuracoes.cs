namespace EvvoVik.Configuracoes
{
    // Configurações do integrador: lidas da tabela uairangoconfig e da loja em uairangolojas (Program.cs)
    class Configuracoes
    {
        public static string token = "";
        public static string link = "https://www.uairango.com/api2";
        public static string tokensys = "";
        public static string automatico = "0";
        public static string notificacao = "1";
        public static string statusPuxaPedidos = "";
        public static string tempoPuxaPedidos = "24";
        public static string id_estabelecimento = "";
        public static bool novosPedidosParaIntegrar = false;
    }
}
