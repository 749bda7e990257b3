/*
 * Store list: each entry under data has an id, name, status, city name and uf.
 */
using System.Collections.Generic;

namespace EvviRel.Modelos
{
    class Loja
    {
        public List<Data> data { get; set; }

        internal class Data
        {
            public int id { get; set; }
            public string name { get; set; }
            public string status { get; set; }
            public string city_name { get; set; }
            public string uf { get; set; }
        }
    }
}
