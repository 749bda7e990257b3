/*
 * Converts text or database values to decimal or double under a chosen culture, reading null and
 * DBNull as 0.
 */
using System;
using System.Globalization;

namespace EntradaNF
{
    public static class Extensoes
    {
        public static decimal ToDecimal(this object valor) => ToDecimal(valor, CultureInfo.CurrentCulture);

        /// <summary>O número do texto ou do valor do banco; 0 quando vazio ou inválido.</summary>
        public static decimal ToDecimal(this object valor, IFormatProvider formato)
        {
            if (valor == null || valor == DBNull.Value)
            {
                return 0;
            }
            if (valor is string texto)
            {
                // NumberStyles.Number accepts a sign and thousands and decimal separators but no
                // currency symbol. Under pt-BR, "1.234,56" gives 1234.56 and "R$ 5,00" gives 0.
                return decimal.TryParse(texto, NumberStyles.Number, formato, out decimal numero) ? numero : 0;
            }
            return Convert.ToDecimal(valor, formato);
        }

        public static double ToDouble(this object valor, IFormatProvider formato) => (double)ToDecimal(valor, formato);

        public static double ToDouble(this decimal valor) => (double)valor;
    }
}
