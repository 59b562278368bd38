/*
 * Bridges the older grouped match feed to the newer one and defines the rows a grouped list binds
 * to. RootGrouped mirrors the basketball and simulation JSON, and toNewGrouped copies it field by
 * field into NewRootGrouped, so one list-building path serves both feeds. MatchmodeldetailGroupedX
 * is a list row, a match or an ad, with change notices for its colour and favourite state, and
 * MyArrayGroupedX is an observable league section of such rows.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using jalraren.ViewModels;
using static jalraren.Models.NewGroupedMatchModel;

namespace jalraren.Models.GroupedMatchesModel
{
    /// <summary>
    /// A match of the basketball and simulation feeds (the older grouped shape).
    /// </summary>
    public class MatchmodeldetailGrouped
    {
        /// <summary>
        /// Fields keep the feed's lower-case names, which Json.NET matches without regard to case,
        /// and every value, scores and status included, is read as a string.
        /// </summary>
        public string eventId { get; set; }
        public string leagueId { get; set; }
        public string homeId { get; set; }
        public string awayId { get; set; }
        public string homeName { get; set; }
        public string awayName { get; set; }
        public string scoreHome { get; set; }
        public string scoreAway { get; set; }
        public string status { get; set; }
        public string time { get; set; }
        public string isIddaaLive { get; set; }
        public string isIddaa { get; set; }
        public string IddaaId { get; set; }
        public string statistic { get; set; }
    }

    public class MyArrayGrouped
    {
        public string leagueId { get; set; }
        public string leagueName { get; set; }
        public string srLeagueId { get; set; }
        public List<MatchmodeldetailGrouped> matchmodeldetails { get; set; }
    }

    public class ValueGrouped
    {
        public List<MyArrayGrouped> myArray { get; set; }
    }

    public class RootGrouped
    {
        public ValueGrouped Value { get; set; }
        public object ErrorCode { get; set; }
        public object ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }

        /// <summary>
        /// The same leagues and matches in the newer grouped shape, so both feeds go through
        /// NewRootGrouped's list building.
        /// </summary>
        public NewRootGrouped toNewGrouped()
        {
            // A null Value stays null, and a null myArray or matchmodeldetails becomes an empty
            // list, so a league without matches yields an empty section. Each match takes its
            // LeagueId from its league rather than from its own leagueId, and isIddaa has no
            // target field, so it is not copied. ToList and the ObservableCollection constructor
            // enumerate at once, so the copy does not follow later changes to the old lists.
            return new NewRootGrouped
            {
                ErrorCode = ErrorCode,
                ErrorMessage = ErrorMessage,
                ProcessResult = ProcessResult,
                Value = Value == null ? null : new NewValueGrouped
                {
                    LiveMatches = (Value.myArray ?? new List<MyArrayGrouped>()).Select(league => new NewMyArrayGrouped
                    {
                        LeagueId = league.leagueId,
                        LeagueName = league.leagueName,
                        SrLeagueId = league.srLeagueId,
                        LiveMatches = new ObservableCollection<NewMatchmodeldetailGrouped>((league.matchmodeldetails ?? new List<MatchmodeldetailGrouped>()).Select(match => new NewMatchmodeldetailGrouped
                        {
                            LeagueId = league.leagueId,
                            EventId = match.eventId,
                            HomeName = match.homeName,
                            AwayName = match.awayName,
                            HomeId = match.homeId,
                            AwayId = match.awayId,
                            HomeFTScore = match.scoreHome,
                            AwayFTScore = match.scoreAway,
                            EventStatus = match.status,
                            Time = match.time,
                            IsIddaaLive = match.isIddaaLive,
                            IddaaCode = match.IddaaId,
                            Statistics = match.statistic
                        }))
                    }).ToList()
                }
            };
        }
    }

    /// <summary>
    /// A row of a grouped match list: a match, or an ad slot when AdVisible is set.
    /// </summary>
    public class MatchmodeldetailGroupedX : BaseViewModel
    {
        /// <summary>
        /// Only itembgcolorhex, FavImage and IsFav below go through SetProperty; these fields and
        /// AdVisible are plain auto-properties, so a change after binding does not reach the view.
        /// </summary>
        public string eventId { get; set; }
        public string seasonId { get; set; }
        public string homeId { get; set; }
        public string awayId { get; set; }
        public string homeName { get; set; }
        public string awayName { get; set; }
        public string scoreHome { get; set; }
        public string scoreAway { get; set; }
        public string status { get; set; }
        public string time { get; set; }
        public string isIddaaLive { get; set; }
        public string isIddaa { get; set; }
        public string IddaaId { get; set; }
        public string statistic { get; set; }
        public string homeFontAttr { get; set; }
        public string awayFontAttr { get; set; }
        public string adplace { get; set; }
        public bool FavImageVisible { get; set; }
        public bool AdVisible { get; set; }
        /// <summary>
        /// MatchVisible is worked out from AdVisible on each read, so a row shows either its match
        /// part or its ad part, never both.
        /// </summary>
        public bool MatchVisible => !AdVisible;

        string _itembgcolorhex;
        public string itembgcolorhex
        {
            get { return _itembgcolorhex; }
            set { SetProperty(ref _itembgcolorhex, value); }
        }

        string _favImage;
        public string FavImage
        {
            get { return _favImage; }
            set { SetProperty(ref _favImage, value); }
        }

        /// <summary>
        /// IsFav and FavImage are independent, and setting one leaves the other unchanged, so both
        /// must be set to stay consistent.
        /// </summary>
        bool _isFav;
        public bool IsFav
        {
            get { return _isFav; }
            set { SetProperty(ref _isFav, value); }
        }
    }

    /// <summary>
    /// The league section is the collection itself, so adding or removing rows updates a bound
    /// grouped list, while its three fields raise no change notice.
    /// </summary>
    public class MyArrayGroupedX : ObservableCollection<MatchmodeldetailGroupedX>
    {
        public string leagueId { get; set; }
        public string leagueName { get; set; }
        public string SrLeagueId { get; set; }
    }
}
