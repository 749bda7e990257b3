/*
 * Holds an item's product id, IdMeia (empty by default) and notes. Copy returns a new instance
 * with the same three values.
 */
namespace PelriRa.Models
{
    public class ItemValidoModel
    {
        public string IdMeia { get; set; } = "";
        public int IdProduto { get; set; }
        public string OBS { get; set; }

        public ItemValidoModel Copy()
        {
            return new ItemValidoModel
            {
                IdMeia = IdMeia,
                IdProduto = IdProduto,
                OBS = OBS
            };
        }
    }
}
