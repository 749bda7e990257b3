/*
 * Declares an empty internal Autenticacao class with no members.
 */
namespace MelreLix.Modulos
{
    internal class Autenticacao
    {
    }
}
