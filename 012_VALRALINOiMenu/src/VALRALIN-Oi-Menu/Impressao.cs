/*
 * Holds a static object-typed ProductVersion that only this class can set.
 */
namespace MelreLix.Modulos
{
    internal class Impressao
    {
        public static object ProductVersion { get; private set; }
    }
}
