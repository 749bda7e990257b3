/*
 * Shared settings: a connection string built once by Banco.Setdb, the last database error, and a
 * default twelve-month date range computed at class initialization.
 */
using System;

namespace LanvaRel
{
    class configs
    {

        public Banco db = new Banco();

        public static string bancodedadoslocal = Banco.Setdb();
        public static string ErroBanco = "";
        public static DateTime DataInicialParametro = DateTime.Now.AddMonths(-12);
        public static DateTime DataFinalParametro = DateTime.Now;
    }
}
