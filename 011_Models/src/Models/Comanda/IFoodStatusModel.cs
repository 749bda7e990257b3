/*
 * Reads pending delivery status rows for a store from the ifoodstatus table through DataAccess.
 * ListIFoodStatusEntregaAsync returns rows whose status is 0. UpdateIFoodStatusEntrega sets status
 * to 1 for the given ids, so those rows drop out of later listings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PelriRa.Models.Comanda
{
    public class IFoodStatusModel
    {
        public string Descricao { get; set; }
        public int Id { get; set; }
        public string IdIFood { get; set; }

        public static async Task<IEnumerable<IFoodStatusModel>> ListIFoodStatusEntregaAsync(string loja)
        {
            // Only rows created in the last eight hours by the database clock, with a non-null
            // idifood, are returned.
            var query = @"SELECT id AS 'Id', descricao AS 'Descricao', idifood AS 'IdIFood'
                          FROM ifoodstatus
                          WHERE status = 0 AND loja = @Loja AND idifood IS NOT NULL
                          AND dataCadastro >= NOW() - INTERVAL 8 HOUR";

            return await DataAccess.QueryAsync<IFoodStatusModel>(query, new { Loja = loja });
        }

        public static async Task<bool> UpdateIFoodStatusEntrega(List<int> ids)
        {
            return await DataAccess.ExecuteAsync("UPDATE ifoodstatus SET status = 1 WHERE id IN @Ids", new { Ids = ids });
        }
    }
}
