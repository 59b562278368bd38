namespace jalraren.Models.AuthorsItems
{
    /// <summary>
    /// An editor's coupon. CouponType (1 football, 2 basketball) and Status (1 pending, 2 won,
    /// 3 lost) come with an editor's list and give TypeIcon and StatusImage.
    /// </summary>
    public class RootCombosing
    {
        public int Id { get; set; }
        public int CouponType { get; set; }
        public int Status { get; set; }
        public string CouponTitle { get; set; }
        public string CouponText { get; set; }
        public string TotalOdds { get; set; }
        public string AuthorPhoto { get; set; }
        public string TypeIcon { get; set; }
        public string StatusImage { get; set; }
    }
}
