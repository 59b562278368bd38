/*
 * Checks, without a device, the conversion the match lists rest on: a basketball feed is
 * deserialized into RootGrouped, reshaped by toNewGrouped, and grouped by
 * toNewMyArrayGroupedXList, which puts the favourites in a group of their own first.
 */
using System.Collections.Generic;
using System.Linq;
using jalraren.Models.GroupedMatchesModel;
using jalraren.ViewModels;
using Newtonsoft.Json;
using Xunit;

namespace jalraren.Tests
{
    /// <summary>
    /// The grouping every match list rests on: the basketball feed converted to the
    /// football shape, favourites copied into a first group, statuses turned into the time column.
    /// </summary>
    public class MatchListGroupingTests
    {
        /// <summary>
        /// One league with two events: an ended one with scores and a not-started one with no score
        /// fields.
        /// </summary>
        const string BasketballFeed = @"{""Value"":{""myArray"":[{""leagueId"":""l1"",""leagueName"":""NBA"",""srLeagueId"":""sr:1"",""matchmodeldetails"":[
            {""eventId"":""sr:sport_event:1"",""homeName"":""A"",""awayName"":""B"",""status"":""ended"",""scoreHome"":""90"",""scoreAway"":""80"",""time"":""20:00""},
            {""eventId"":""sr:sport_event:2"",""homeName"":""C"",""awayName"":""D"",""status"":""not_started"",""time"":""21:30""}]}]},""ProcessResult"":true}";

        [Fact]
        public void FavouritesComeFirstAndStatusesBecomeTheTimeColumn()
        {
            var feed = JsonConvert.DeserializeObject<RootGrouped>(BasketballFeed);
            // The favourite's EventId is "2", yet the asserts expect it to pick out the event
            // "sr:sport_event:2".
            var favourites = new FavoritesRoot { Value = new FavoritesValue { MyFavorites = new List<NotificationModel> { new NotificationModel { EventId = "2" } } } };

            var groups = feed.toNewGrouped().toNewMyArrayGroupedXList(favourites);

            Assert.Equal(new[] { "favicon.png", "l1" }, groups.Select(g => g.LeagueId));
            Assert.Equal("C", groups[0].Single().HomeName);
            // Rows with AdVisible set are dropped, so only the league's match rows are checked.
            var league = groups[1].Where(m => !m.AdVisible).ToList();
            // The not-started event, which has no score fields, gets an empty full-time score.
            Assert.Equal(new[] { "90", "" }, league.Select(m => m.HomeFTScore));
            Assert.Equal("21:30", league[1].Time);
            Assert.True(league[1].IsFav);
            Assert.Equal("FontMontserratBold", league[0].HomeFontAttr);
        }
    }
}
