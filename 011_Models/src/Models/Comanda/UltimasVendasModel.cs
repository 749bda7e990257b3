/*
 * Pairs a store identifier with an order date and time.
 */
using System;

namespace PelriRa.Models.Comanda
{
    public class UltimasVendasModel
    {
        public string Loja { get; set; }
        public DateTime OrderDateTime { get; set; }
    }
}
