/*
 * Card lookup data bound from JSON with explicit key names, plus NetworkId, a code derived from
 * Type.
 */
using System;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class CreditCardModel
    {
        [JsonProperty("Id")]
        public string Id { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Bin")]
        public string Bin { get; set; }

        [JsonProperty("Type")]
        public string Type { get; set; }

        /// <summary>
        /// Get-only and recomputed on each read by an exact, case-sensitive match on Type: "VISA"
        /// gives "1", "MASTERCARD" "2", "AMEX_DOM" "3" and "TROY" "4". Any other value, including
        /// "visa" or null, gives an empty string. With no setter, deserialization never fills it.
        /// </summary>
        public string NetworkId
        {
            get
            {
                if (Type == "VISA") { return "1";  }
                else if    (Type == "MASTERCARD") { return "2"; }
                else if (Type == "AMEX_DOM") { return "3"; }
                else if (Type == "TROY") { return "4"; }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// The JSON key contains a space, so the attribute is needed to bind it to this property.
        /// </summary>
        [JsonProperty("Kart Tipi")]
        public string KartTipi { get; set; }

        public string Sınıf { get; set; }

        public string Domain { get; set; }
    }

}
