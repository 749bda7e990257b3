/*
 * Maps a transfer block that holds only the expected transfer date.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class SalesTransferModel
    {
        [JsonProperty("expectedTransferDate")]
        public DateTime ExpectedTransferDate { get; set; }
    }
}
