
/*
 * Row model for an order list whose setters all go through SetProperty from BaseNotifyProperty.
 * Status and TipoEntrega translate incoming codes into display labels before storing them.
 * Equality and hashing rest on IdPedido alone, so two rows with the same id count as the same
 * order whatever their other fields hold.
 */
namespace PelriRa.Models
{
    public class PedidoGridModel : BaseNotifyProperty
    {
        private string idPedido;
        private bool integrado;
        private string loja;
        private string nome;
        private string nomeLoja;
        private int numero;
        private bool outroApp;
        private string status;
        private string tipoEntrega;

        public string IdPedido
        {
            get => idPedido;
            set => SetProperty(ref idPedido, value);
        }

        public bool Integrado
        {
            get => integrado;
            set => SetProperty(ref integrado, value);
        }

        public string Loja
        {
            get => loja;
            set => SetProperty(ref loja, value);
        }

        public string Nome
        {
            get => nome;
            set => SetProperty(ref nome, value);
        }

        public string NomeLoja
        {
            get => nomeLoja;
            set => SetProperty(ref nomeLoja, value);
        }

        public int Numero
        {
            get => numero;
            set => SetProperty(ref numero, value);
        }

        public bool OutroApp
        {
            get => outroApp;
            set => SetProperty(ref outroApp, value);
        }

        public string Status
        {
            get => status;
            set
            {
                // READY_TO_PICKUP and CONCLUDED both become "CONCLUÍDO", and PLACED and INTEGRATED
                // both become "PENDENTE". Labels and unknown values pass through unchanged, so
                // assigning an already translated value again keeps it as it is.
                switch (value)
                {
                    case "CANCELLED": value = "CANCELADO"; break;
                    case "CONFIRMED": value = "CONFIRMADO"; break;
                    case "INTEGRATED":
                    case "PLACED": value = "PENDENTE"; break;
                    case "DISPATCHED": value = "ENTREGANDO"; break;
                    case "DELIVERED": value = "ENTREGUE"; break;
                    case "CONCLUDED":
                    case "READY_TO_PICKUP": value = "CONCLUÍDO"; break;
                }

                SetProperty(ref status, value);
            }
        }

        public string TipoEntrega
        {
            get => tipoEntrega;
            set
            {
                // DELIVERY, INDOOR and TAKEOUT become labels; any other value, including null, is
                // stored as given.
                switch (value)
                {
                    case "DELIVERY": value = "ENTREGA"; break;
                    case "INDOOR": value = "NA MESA"; break;
                    case "TAKEOUT": value = "RETIRADA"; break;
                }

                SetProperty(ref tipoEntrega, value);
            }
        }

        public bool Equals(PedidoGridModel obj)
        {
            return IdPedido == obj.IdPedido;
        }

        public override bool Equals(object obj)
        {
            // Requires the exact runtime type PedidoGridModel, so instances of derived types never
            // compare equal; two rows whose IdPedido is null compare equal.
            return obj.GetType() == typeof(PedidoGridModel) && Equals(obj as PedidoGridModel);
        }

        public override int GetHashCode()
        {
            // A null IdPedido hashes to 0, which matches Equals treating two null ids as equal.
            return IdPedido?.GetHashCode() ?? 0;
        }
    }
}
