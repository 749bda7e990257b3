/*
 * Keeps only the digits of a string, joined in order, and parses them as an Int32, so "a1b2" gives
 * 12. An empty input or one with no digits gives 0.
 */
using System;
using System.Text.RegularExpressions;

namespace MelreLix.Configuracoes
{
    internal class Auxiliares
    {
        public static int PegarApenasNumerosDeString(string frase)
        {
            if (frase == "")
            {
                return 0;
            }

            var onlyNumbers = Regex.Replace(frase, @"[^0-9]", "");
            if (onlyNumbers == "")
            {
                return 0;
            }
            return Convert.ToInt32(onlyNumbers);
        }
    }
}
