using System.Collections.Generic;

namespace jalraren.Models
{
    /// <summary>
    /// A coin (token) package on sale: the offer's id, name, photo and price, and the number of
    /// coins it adds to the balance.
    /// </summary>
    public class ValueGamePack : OfferModel
    {
        public int Coin { get; set; }
    }

    public class RootGamePack
    {
        public List<ValueGamePack> Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
