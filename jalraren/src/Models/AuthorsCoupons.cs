using System.Collections.Generic;
using jalraren.Models.AuthorsItems;

namespace jalraren.Models
{
    /// <summary>
    /// An editor's coupons of one day, as answered by Combo/CombosByAuthor.
    /// </summary>
    public class RootAuthorsCoupons
    {
        public List<RootCombosing> Value { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
