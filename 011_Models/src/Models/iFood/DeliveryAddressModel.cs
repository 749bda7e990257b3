/*
 * Extends the JSON address with complement, reference and coordinates, and keeps a derived display
 * reference that joins the complement and the reference. Each of the two setters stores its value
 * and then rebuilds the derived text from both backing fields. Because of this the result is the
 * same whichever JSON property is read first.
 */
using Newtonsoft.Json;

namespace PelriRa.Models.iFood
{
    public class DeliveryAddressModel : AddressModel
    {
        /// <summary>
        /// Backing fields shared by both setters; formattedReference stays null until Complement or
        /// Reference is assigned for the first time.
        /// </summary>
        private string complement;
        private string formattedReference;
        private string reference;

        [JsonProperty("complement")]
        public string Complement
        {
            get => complement;
            set
            {
                complement = value;

                // Whitespace-only text counts as absent. With both present the result is
                // "complement - reference", so "Apt 2" and "by the gate" give "Apt 2 - by the
                // gate". With one present the result is that one alone, and with neither it is an
                // empty string.
                if (!string.IsNullOrWhiteSpace(complement) && !string.IsNullOrWhiteSpace(reference))
                    formattedReference = complement + " - " + reference;

                else if (string.IsNullOrWhiteSpace(complement) && !string.IsNullOrWhiteSpace(reference))
                    formattedReference = reference;

                else if (!string.IsNullOrWhiteSpace(complement) && string.IsNullOrWhiteSpace(reference))
                    formattedReference = complement;

                else
                    formattedReference = "";
            }
        }

        [JsonProperty("coordinates")]
        public CoordinatesModel Coordinates { get; set; }

        [JsonProperty("reference")]
        public string Reference
        {
            get => reference;
            set
            {
                reference = value;

                // Same four cases as in Complement, so either order of assignment ends in the same
                // text.
                if (!string.IsNullOrWhiteSpace(complement) && !string.IsNullOrWhiteSpace(reference))
                    formattedReference = complement + " - " + reference;

                else if (string.IsNullOrWhiteSpace(complement) && !string.IsNullOrWhiteSpace(reference))
                    formattedReference = reference;

                else if (!string.IsNullOrWhiteSpace(complement) && string.IsNullOrWhiteSpace(reference))
                    formattedReference = complement;

                else
                    formattedReference = "";
            }
        }

        [JsonIgnore]
        public string FormattedReference => formattedReference;

        /// <summary>
        /// Copy assigns Complement and Reference through their setters, which rebuilds
        /// FormattedReference in the new instance.
        /// </summary>
        public DeliveryAddressModel Copy() => new DeliveryAddressModel()
        {
            City = City,
            Complement = Complement,
            Coordinates = Coordinates.Copy(),
            Country = Country,
            FormattedAddress = FormattedAddress,
            Neighborhood = Neighborhood,
            PostalCode = PostalCode,
            Reference = Reference,
            State = State,
            StreetName = StreetName,
            StreetNumber = StreetNumber,
        };
    }
}
