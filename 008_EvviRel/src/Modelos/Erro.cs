/*
 * Error reply: a success flag plus a message nested under data.
 */
namespace EvviRel.Modelos
{
    class Erro
    {
        public bool success { get; set; }
        public Data data { get; set; }

        internal class Data
        {
            public string message { get; set; }
        }
    }
}
