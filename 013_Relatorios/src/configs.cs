/*
 * Shared static connection string, built once by Banco.Setdb, plus the last database error.
 */
namespace PritaNor
{
    internal class configs
    {
        public Banco db = new Banco();
        public static string bancodedadoslocal = Banco.Setdb();
        public static string ErroBanco = "";
    }
}
