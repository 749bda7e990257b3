/*
 * Static, process-wide state holding the current report name, a flag and string filter pairs;
 * values persist until callers overwrite or clear them.
 */
using System.Collections.Generic;

namespace PritaNor
{
    internal class filtros
    {
        private static string relatorio;
        private static bool key;
        public static Dictionary<string, string> Filtro { get; } = new Dictionary<string, string>();
        public static string Relatorio { get => relatorio; set => relatorio = value; }
        public static bool Key { get => key; set => key = value; }
    }
}
