/*
 * Holds an offer's id, name, images and price.
 */
namespace jalraren.Models
{
    public class OfferModel
    {
        public string OfferName { get; set; }
        public string OfferPhoto { get; set; }

        public string OfferId { get; set; }

        public decimal OfferPrice { get; set; }

        public decimal OfferBgc { get; set; }

        public string OfferPriceText
        {
            get
            {
                // decimal.ToString uses the current culture before the lira sign is appended, so
                // 12.5 gives 12,5₺ under a Turkish culture and 12.5₺ under an English one.
                return this.OfferPrice.ToString() + "₺";
            }
        }

        public string OfferMainBanner { get; set; }

        public string OfferSubBanner { get; set; }
    }
}
