/*
 * Binds the event-list reply: a success flag, a count and a list of events. Each event has an id,
 * a date, a type string and a nested payload with table, card, waiter, document, split_with and
 * options. Newtonsoft maps each JSON key to the property named in its attribute.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelreLix.Modelos
{
    internal class Eventos
    {
        /* {
    "success":true,
    "data":[
    {
    "id":"5515966",
    "date":"2025-02-25T20:08:16-03:00",
    "type":"ORDER_CREATED",
    "data":{
    "table":"",
    "card":"153",
    "waiter":"",
    "document":"",
    "split_with":"",
    "options":[

    ]
    }
    }
    ],
    "count":1
    }*/
        [JsonProperty("success")]
        public bool success { get; set; }
        [JsonProperty("data")]
        public List<Data> data { get; set; }
        [JsonProperty("count")]
        public int count { get; set; }

        /// <summary>
        /// One event in the list. Its own "data" key holds the payload object, not another list.
        /// </summary>
        internal class Data
        {
            [JsonProperty("id")]
            public string id { get; set; }
            [JsonProperty("date")]
            public string date { get; set; }
            [JsonProperty("type")]
            public string type { get; set; }
            [JsonProperty("data")]
            public Data_ data { get; set; }

            /// <summary>
            /// Payload of one event. Every field is a string, and in the sample the empty values
            /// arrive as "".
            /// </summary>
            internal class Data_
            {
                [JsonProperty("table")]
                public string table { get; set; }
                [JsonProperty("card")]
                public string card { get; set; }
                [JsonProperty("waiter")]
                public string waiter { get; set; }
                [JsonProperty("document")]
                public string document { get; set; }
                [JsonProperty("split_with")]
                public string split_with { get; set; }
                [JsonProperty("options")]
                public string[] options { get; set; }
            }
        }
    }
}
