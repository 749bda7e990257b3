/*
 * Exposes the application's product version as a static Impressao property.
 */
namespace EvviRel.Modulos
{
    partial class Impressao
    {
        /// <summary>
        /// Captured once at type initialization; only Impressao code can reassign it.
        /// </summary>
        public static object ProductVersion { get; private set; } = System.Windows.Forms.Application.ProductVersion;
    }
}
