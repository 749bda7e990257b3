/*
 * Pulls the digits out of a string as one integer; empty or digit-free text gives 0.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace EvvoVik.Configuracoes
{
    class Auxiliares
    {
        public static int PegarApenasNumerosDeString(string frase)
        {
            if (frase == "")
            {
                return 0;
            }
            else
            {
                string numeros = Regex.Replace(frase, "[^0-9]", "");
                // E.g. "a1b2c3" gives 123; too many digits overflow Int32 and throw.
                return numeros == "" ? 0 : Convert.ToInt32(numeros);
            }


        }

    }
}
