/*
 * Data holders for a betting coupon. RootCoupon wraps a ValueCoupon with author details, text,
 * total odds and a list of MatchCoupon entries. Each entry names a match, its league and season,
 * and a tip with its odd. MatchCouponLast describes the same kind of match entry with extra
 * display fields (TipColor, GifUrl), and ValueCoupon does not reference it.
 */
using System;
using System.Collections.Generic;

namespace jalraren.Models
{
    public class CouponItem
    {
        public class MatchCouponLast
        {
            public int Id { get; set; }
            public int MatchType { get; set; }
            public string LeagueName { get; set; }
            public string LeagueId { get; set; }
            public string SeasonId { get; set; }
            public string IddaaId { get; set; }
            public string MatchId { get; set; }
            public string HomeTeam { get; set; }
            public string AwayTeam { get; set; }
            /// <summary>
            /// MatchTime is a string here but a DateTime in MatchCoupon. Moving data between the
            /// two types therefore needs formatting or parsing.
            /// </summary>
            public string MatchTime { get; set; }
            public string TipText { get; set; }
            public int TipType { get; set; }
            /// <summary>
            /// TipOdd is a string, as is TotalOdds on the coupon, so any arithmetic on odds
            /// requires parsing them first.
            /// </summary>
            public string TipOdd { get; set; }
            public string Status { get; set; }
            public string TipColor { get; set; }
            public string GifUrl { get; set; }
            public bool IsActive { get; set; }
        }

        public class MatchCoupon
        {
            public string SeasonId { get; set; }
            public string IddaaId { get; set; }
            public string Status { get; set; }
            public int Id { get; set; }
            public int MatchType { get; set; }
            public string LeagueName { get; set; }
            public string LeagueId { get; set; }
            public string MatchId { get; set; }
            public string HomeTeam { get; set; }
            public string AwayTeam { get; set; }
            public DateTime MatchTime { get; set; }
            public string TipText { get; set; }
            public int TipType { get; set; }
            public string TipOdd { get; set; }
            public bool IsActive { get; set; }
        }

        public class ValueCoupon
        {
            /// <summary>
            /// Id and CouponId are separate string fields. Status is an int on the coupon, while
            /// the match entries carry Status as a string.
            /// </summary>
            public string Id { get; set; }
            public string CouponType { get; set; }
            public string CouponTitle { get; set; }
            public string CouponId { get; set; }
            public string AuthorName { get; set; }
            public string AuthorId { get; set; }
            public string AuthorPhoto { get; set; }
            public string CouponText { get; set; }
            public List<CouponItem.MatchCoupon> Matches { get; set; }
            public DateTime CreateDate { get; set; }
            public string TotalOdds { get; set; }
            public int Status { get; set; }
        }

        public class RootCoupon
        {
            public ValueCoupon Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

    }
}
