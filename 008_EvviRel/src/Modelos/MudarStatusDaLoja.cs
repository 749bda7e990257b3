/*
 * Holds a store id and a status under data, both as strings.
 */
namespace EvviRel.Modelos
{
    class MudarStatusDaLoja
    {
        public Data data { get; set; }

        internal class Data
        {
            public string store_id { get; set; }
            public string status { get; set; }
        }
    }
}
