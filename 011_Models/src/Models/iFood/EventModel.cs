/*
 * Maps a JSON event whose backed setters all go through SetProperty from BaseNotifyProperty.
 * FullCode drives Status: its setter hands SetStatus to SetProperty. SetStatus turns the code into
 * a display label and announces the change itself, because Status is a plain auto-property.
 * Integrado, Loja, Token and Status are marked JsonIgnore, so they are local-only values that are
 * never read from or written to JSON.
 */
using Newtonsoft.Json;
using System;

namespace PelriRa.Models.iFood
{
    public class EventModel : BaseNotifyProperty
    {
        private string code;
        private DateTime createdAt;
        private string fullCode;
        private string id;
        private bool integrado;
        private string loja;
        private object metaData;
        private string orderId;
        private string token;

        [JsonProperty("code")]
        public string Code
        {
            get => code;
            set => SetProperty(ref code, value);
        }

        [JsonProperty("createdAt")]
        public DateTime CreatedAt
        {
            get => createdAt;
            set => SetProperty(ref createdAt, value);
        }

        [JsonProperty("fullCode")]
        public string FullCode
        {
            get => fullCode;
            set => SetProperty(ref fullCode, value, SetStatus);
        }

        [JsonProperty("id")]
        public string Id
        {
            get => id;
            set => SetProperty(ref id, value);
        }

        [JsonIgnore]
        public bool Integrado
        {
            get => integrado;
            set => SetProperty(ref integrado, value);
        }

        [JsonIgnore]
        public string Loja
        {
            get => loja;
            set => SetProperty(ref loja, value);
        }

        /// <summary>
        /// Declared dynamic over an object field, so whatever value the deserializer produces is
        /// stored as is.
        /// </summary>
        [JsonProperty("metaData")]
        public dynamic MetaData
        {
            get => metaData;
            set => SetProperty(ref metaData, value);
        }

        [JsonProperty("orderId")]
        public string OrderId
        {
            get => orderId;
            set => SetProperty(ref orderId, value);
        }

        /// <summary>
        /// Assigning Status directly raises no notification; only SetStatus announces it.
        /// </summary>
        [JsonIgnore]
        public string Status { get; set; }

        [JsonIgnore]
        public string Token
        {
            get => token;
            set => SetProperty(ref token, value);
        }

        /// <summary>
        /// The later Status assignment gives the copy the source's Status, whatever setting
        /// FullCode derived before it. MetaData is assigned by reference, so both events share that
        /// object.
        /// </summary>
        public EventModel Copy() => new EventModel()
        {
            Code = Code,
            CreatedAt = CreatedAt,
            Id = Id,
            FullCode = FullCode,
            Integrado = Integrado,
            Loja = Loja,
            MetaData = MetaData,
            OrderId = OrderId,
            Status = Status,
            Token = Token
        };

        private void SetStatus()
        {
            // PLACED and INTEGRATED both become "PENDENTE" and CONCLUDED becomes "CONCLUÍDO". Any
            // other code, including null, is copied through unchanged.
            switch (fullCode)
            {
                case "CANCELLED": Status = "CANCELADO"; break;
                case "CONFIRMED": Status = "CONFIRMADO"; break;
                case "INTEGRATED":
                case "PLACED": Status = "PENDENTE"; break;
                case "DISPATCHED": Status = "ENTREGANDO"; break;
                case "DELIVERED": Status = "ENTREGUE"; break;
                case "CONCLUDED": Status = "CONCLUÍDO"; break;
                default: Status = fullCode; break;
            }

            OnPropertyChanged("Status");
        }
    }
}
