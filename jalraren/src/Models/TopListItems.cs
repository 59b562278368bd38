/*
 * Describes a top-list response. RootTopListL wraps ValueL, whose TopList holds TopListL rows,
 * each describing one match with league, team, score, odd and tip fields. The outer class only
 * scopes the nested names. Nearly every field is a string, so dates, odds, percentages and prices
 * arrive unparsed.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class TopListItems
    {

        public class TopListL
        {
            /// <summary>
            /// Id and Type are non-nullable ints, so missing keys read as 0.
            /// </summary>
            public int Id { get; set; }
            public int Type { get; set; }
            public string LeagueId { get; set; }
            public string SeasonId { get; set; }
            public string IddaaId { get; set; }
            public string LeagueName { get; set; }
            public string MatchId { get; set; }
            public string HomeName { get; set; }
            public string Score { get; set; }
            public string HomeCode { get; set; }
            public string AwayName { get; set; }
            public string AwayCode { get; set; }
            /// <summary>
            /// MatchDate stays text while CreateDate is a DateTime, so the two need different
            /// handling.
            /// </summary>
            public string MatchDate { get; set; }
            public string MatchOdd { get; set; }
            public string MatchTip { get; set; }
            public string Status { get; set; }
            public string WonPercent { get; set; }
            public string BetPrice { get; set; }
            public DateTime CreateDate { get; set; }
            /// <summary>
            /// IsActive reads as false when the key is absent.
            /// </summary>
            public bool IsActive { get; set; }
        }

        public class ValueL
        {
            public List<TopListL> TopList { get; set; }
        }

        public class RootTopListL
        {
            public ValueL Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }

    }
}
