/*
 * A success flag plus data typed as object, so it accepts any value.
 */
namespace EvviRel.Modelos
{
    class Status
    {
        public bool success { get; set; }
        public object data { get; set; }
    }
}
