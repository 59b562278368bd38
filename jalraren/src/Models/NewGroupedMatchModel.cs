/*
 * Turns a grouped live-score response into bindable, league-grouped match rows. NewRootGrouped
 * carries the decoded envelope, whose NewValueGrouped holds league groups (NewMyArrayGrouped) of
 * plain match records (NewMatchmodeldetailGrouped). Its toNewMyArrayGroupedXList rebuilds them as
 * NewMyArrayGroupedX collections of NewMatchmodeldetailGroupedX rows. Along the way it adds
 * display text, alternating row colours, favourite stars, winner fonts, an optional leading
 * favourites group and one ad row. The row class raises property-change notifications through
 * BaseViewModel, so a bound list can follow edits made after it is built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using jalraren.Resources;
using jalraren.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace jalraren.Models
{
    public class NewGroupedMatchModel
    {
        /// <summary>
        /// Plain match record as received. Every field, scores and red cards included, is a string,
        /// and the builder below only reads it.
        /// </summary>
        public class NewMatchmodeldetailGrouped
        {
            public string HomeId { get; set; }

            public string LeagueId { get; set; }

            public string AwayId { get; set; }

            public string EventId { get; set; }

            public string HomeName { get; set; }

            public string AwayName { get; set; }

            public string HomeHalfTimeScore { get; set; }

            public string AwayHalfTimeScore { get; set; }

            public string HomeFTScore { get; set; }

            public string AwayFTScore { get; set; }

            public string HomeRedCardImage { get; set; }

            public string AwayRedCardImage { get; set; }


            public string HomeRedCard { get; set; }

            public string AwayRedCard { get; set; }

            public string EventStatus { get; set; }

            public string Minute { get; set; }

            public string Statistics { get; set; }

            public string IddaaCode { get; set; }

            public string IsIddaaLive { get; set; }

            public string Time { get; set; }

            public string Itembgcolor { get; set; }
        }

        /// <summary>
        /// League group in the received data. Its LiveMatches is the league's own matches, unlike
        /// NewValueGrouped.LiveMatches, which lists the leagues.
        /// </summary>
        public class NewMyArrayGrouped
        {
            public string LeagueName { get; set; }
            public string LeagueId { get; set; }
            public string SrLeagueId { get; set; }
            public ObservableCollection<NewMatchmodeldetailGrouped> LiveMatches { get; set; }
        }

        public class NewValueGrouped
        {
            public List<NewMyArrayGrouped> LiveMatches { get; set; }
        }

        /// <summary>
        /// Response envelope. ErrorCode and ErrorMessage are typed object and accept any JSON
        /// shape, and the conversion method reads neither them nor ProcessResult.
        /// </summary>
        public class NewRootGrouped
        {
            public NewValueGrouped Value { get; set; }
            public object ErrorCode { get; set; }
            public object ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }

            /// <summary>
            /// Builds the display list in one pass over Value.LiveMatches. A favourite match
            /// appears twice: once in its league group and once in the favourites group at index 0.
            /// Any exception makes the method return an empty list instead of a partial one. Such
            /// exceptions include a null Value or match list, a null EventId, or a final score that
            /// is not an integer.
            /// </summary>
            public List<NewMyArrayGroupedX> toNewMyArrayGroupedXList(FavoritesRoot favorites = null)
            {
                try
                {
                    // A null favorites argument, or one with no Value or MyFavorites, counts as an
                    // empty favourites list, so later lookups need no null checks.
                    var favoritesItems = favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null ? favorites.Value.MyFavorites : new List<NotificationModel>();

                    var resultArray = new List<NewMyArrayGroupedX>();

                    // Counts matches across every league, not per league; it decides where the one
                    // ad row goes.
                    var lastPosition = 0;
                    // Set once the in-loop ad row is added, so the loop inserts at most one.
                    var isAd = false;
                    // Flips between 1 and 2 for each match to drive the two-colour stripe. It is
                    // not reset per league, so the pattern runs on across league boundaries.
                    var rowType = 1;
                    var currentColor = "#d1d8e0";
                    // Counts rows already placed in the favourites group, which gives that group
                    // its own stripe starting at grey.
                    var favoritesMatchedItemIndex = 0;

                    // Favoriler varsa bütün kodlarda en başa eklenir.
                    if (favoritesItems.Count > 0)
                    {
                        // The favourites header stores an image file name in LeagueId, where
                        // league groups store an id. isFav can only be true when favoritesItems is
                        // non-empty, so index 0 is this group whenever a row is added to it.
                        var favGroupedItem = new NewMyArrayGroupedX()
                        {
                            LeagueId = "favicon.png",
                            LeagueName = AppResources.FAVORILERIM
                        };
                        resultArray.Insert(0, favGroupedItem);
                    }

                    // Each league becomes one output group, in input order, after the favourites
                    // group.
                    foreach (var item in Value.LiveMatches)
                    {
                        var newGroupItem = new NewMyArrayGroupedX()
                        {
                            LeagueId = item.LeagueId,
                            LeagueName = item.LeagueName,
                            SrLeagueId = item.SrLeagueId
                        };
                        foreach (var subItem in item.LiveMatches)
                        {
                            // These defaults apply when EventStatus matches none of the checks
                            // below. An unknown status therefore shows like a postponed match: the
                            // postponed text, no scores and status "v".
                            var scoreTime = AppResources.ERT_ERTELENDİ;
                            var homeFTScore = "";
                            var awayFTScore = "";
                            var eventStatus = "v";

                            // The checks are separate ifs, but each compares against a different
                            // literal, so at most one applies.
                            if (subItem.EventStatus == "postponed")
                            {
                                scoreTime = AppResources.ERT_ERTELENDİ;
                                homeFTScore = "";
                                awayFTScore = "";
                                eventStatus = "v";
                            }

                            // For a match not yet started, the input's time is shown in place of a
                            // score.
                            if (subItem.EventStatus == "not_started")
                            {
                                scoreTime = subItem.Time;
                                homeFTScore = "";
                                awayFTScore = "";
                                eventStatus = "v";
                            }

                            // Only live matches get status "live"; together with the red
                            // EventColor set below, this is what marks a running match.
                            if (subItem.EventStatus == "live")
                            {
                                scoreTime = subItem.Time;
                                homeFTScore = subItem.HomeFTScore;
                                awayFTScore = subItem.AwayFTScore;
                                eventStatus = "live";
                            }

                            // closed and ended are handled identically: result text, final scores
                            // and status "-", which leaves StatusVisible false.
                            if (subItem.EventStatus == "closed")
                            {
                                scoreTime = AppResources.MS_MAC_SONUCU;
                                homeFTScore = subItem.HomeFTScore;
                                awayFTScore = subItem.AwayFTScore;
                                eventStatus = "-";
                            }

                            if (subItem.EventStatus == "ended")
                            {
                                scoreTime = AppResources.MS_MAC_SONUCU;
                                homeFTScore = subItem.HomeFTScore;
                                awayFTScore = subItem.AwayFTScore;
                                eventStatus = "-";
                            }

                            // A canceled match shows the cancellation text with blank scores.
                            if (subItem.EventStatus == "canceled")
                            {
                                scoreTime = AppResources.IPT_IPTAL_EDILDI;
                                homeFTScore = "";
                                awayFTScore = "";
                                eventStatus = "v";
                            }

                            // Example: three matches in a row get #d1d8e0, #FFFFFF, #d1d8e0, and a
                            // fourth match in the next league gets #FFFFFF.
                            switch (rowType)
                            {
                                case 1:
                                    {
                                        currentColor = "#d1d8e0";
                                        rowType = 2;
                                    }
                                    break;
                                case 2:
                                    {
                                        currentColor = "#FFFFFF";
                                        rowType = 1;
                                    }
                                    break;
                            }

                            // The prefix is stripped before comparing with favourite ids. A match
                            // id sr:sport_event:123 matches a favourite whose EventId is 123.
                            var isFav = favoritesItems.Any(x => x.EventId == subItem.EventId.Replace("sr:sport_event:", ""));

                            // Row for the league group; its star is visible only for matches not
                            // yet started.
                            var groupedItem = new NewMatchmodeldetailGroupedX
                            {
                                HomeName = subItem.HomeName,
                                AwayName = subItem.AwayName,
                                HomeFTScore = homeFTScore,
                                AwayFTScore = awayFTScore,
                                EventId = subItem.EventId,
                                IddaaCode = subItem.IddaaCode,
                                IsIddaaLive = subItem.IsIddaaLive,
                                Time = scoreTime,
                                HomeId = subItem.HomeId,
                                AwayId = subItem.AwayId,
                                Itembgcolor = currentColor,
                                EventStatus = eventStatus,
                                HomeFontAttr = "FontMontserratMedium",
                                AwayFontAttr =  "FontMontserratMedium",
                                EventColor = subItem.EventStatus == "live" ? "#ff0000" : "#000000",
                                HomeRedCard = subItem.HomeRedCard,
                                AwayRedCard = subItem.AwayRedCard,
                                FavImage = isFav ? "starfilled.png" : "star.png",
                                IsFav = isFav,
                                FavImageVisible = subItem.EventStatus == "not_started",
                                AdVisible = false
                            };

                            // Separate row object for the favourites group, so its colour and star
                            // visibility can differ from the league row. Its stripe follows
                            // favoritesMatchedItemIndex, so favourites 0, 1 and 2 get grey, white
                            // and grey. Its star is always visible.
                            var favGroupedItem = new NewMatchmodeldetailGroupedX
                            {
                                HomeName = subItem.HomeName,
                                AwayName = subItem.AwayName,
                                HomeFTScore = homeFTScore,
                                AwayFTScore = awayFTScore,
                                EventId = subItem.EventId,
                                IddaaCode = subItem.IddaaCode,
                                IsIddaaLive = subItem.IsIddaaLive,
                                Time = scoreTime,
                                HomeId = subItem.HomeId,
                                AwayId = subItem.AwayId,
                                EventColor = subItem.EventStatus == "live" ? "#ff0000" : "#000000",
                                Itembgcolor = favoritesMatchedItemIndex % 2 == 0 ? "#d1d8e0" : "#FFFFFF",
                                EventStatus = eventStatus,
                                HomeFontAttr = "FontMontserratMedium",
                                AwayFontAttr = "FontMontserratMedium",
                                HomeRedCard = subItem.HomeRedCard,
                                AwayRedCard = subItem.AwayRedCard,
                                FavImage = isFav ? "starfilled.png" : "star.png",
                                IsFav = isFav,
                                FavImageVisible = true,
                                AdVisible = false
                            };

                            // Bold marks the winner only for finished matches with both scores
                            // present. Convert.ToInt32 throws on non-numeric text, which turns the
                            // whole result into an empty list.
                            if (subItem.EventStatus == "ended" || subItem.EventStatus == "closed")
                            {
                                if (!string.IsNullOrWhiteSpace(groupedItem.HomeFTScore) && !string.IsNullOrWhiteSpace(groupedItem.AwayFTScore))
                                {
                                    var homeScore = Convert.ToInt32(groupedItem.HomeFTScore);
                                    var awayScore = Convert.ToInt32(groupedItem.AwayFTScore);

                                    // On a draw both names stay medium, as both initializers
                                    // already set them.
                                    if (homeScore == awayScore)
                                    {
                                        groupedItem.HomeFontAttr = groupedItem.AwayFontAttr = "FontMontserratMedium";
                                    }
                                    else
                                    {
                                        // Example: a 2-1 result makes the home name bold and the
                                        // away name medium on both the league row and the
                                        // favourites row.
                                        groupedItem.HomeFontAttr = homeScore > awayScore ? "FontMontserratBold" : "FontMontserratMedium";
                                        groupedItem.AwayFontAttr = awayScore > homeScore ? "FontMontserratBold" : "FontMontserratMedium";
                                        favGroupedItem.HomeFontAttr = homeScore > awayScore ? "FontMontserratBold" : "FontMontserratMedium";
                                        favGroupedItem.AwayFontAttr = awayScore > homeScore ? "FontMontserratBold" : "FontMontserratMedium";
                                    }
                                }
                            }

                            // A favourite match goes into the favourites group here, in addition
                            // to its league group below.
                            if (isFav == true)
                            {
                                resultArray[0].Add(favGroupedItem);
                                favoritesMatchedItemIndex += 1;
                            }
                            
                            lastPosition += 1;

                            newGroupItem.Add(groupedItem);
                            // Once the fourth match overall has been added, one ad row follows it
                            // in whatever league group is current. Example: league A with 2
                            // matches and league B with 3 puts the ad after B's second match.
                            if (lastPosition > 3 && isAd == false)
                            {
                                // Ad rows set only AdVisible, AdPlace and empty names.
                                // MatchVisible is false for them, and EventStatus stays null, so
                                // StatusVisible is false too.
                                var adItem = new NewMatchmodeldetailGroupedX()
                                {
                                    AdVisible = true,
                                    AdPlace = "SoccerMatchListCenter",
                                    HomeName = "",
                                    AwayName = ""
                                };
                                newGroupItem.Add(adItem);
                                isAd = true;
                            }
                        }

                        resultArray.Add(newGroupItem);
                    }

                    // Drops the first group when it has no rows. With favourites, that is the
                    // favourites group when none of them appears in the data; without favourites,
                    // it is a first league that has no matches.
                    if(resultArray[0].Count == 0)
                    {
                        resultArray.RemoveAt(0);
                    }

                    // With three or fewer matches in total the loop added no ad, so one goes at
                    // the end of the last group. Together with the loop, this leaves exactly one
                    // ad row in every non-empty result.
                    if (lastPosition <= 3 && resultArray.Count > 0)
                    {
                        var endAdItem = new NewMatchmodeldetailGroupedX()
                        {
                            AdVisible = true,
                            AdPlace = "SoccerMatchListCenter",
                            HomeName = "",
                            AwayName = ""
                        };
                        resultArray[resultArray.Count - 1].Add(endAdItem);
                        isAd = true;
                    }

                    return resultArray;
                }
                catch (Exception)
                {
                    return new List<NewMyArrayGroupedX>();
                }
            }
        }

        /// <summary>
        /// Bindable match or ad row. Most setters store the value and then raise two notifications,
        /// one under the lower-case field name and one under the property name, without comparing
        /// old and new values.
        /// </summary>
        public class NewMatchmodeldetailGroupedX : BaseViewModel
        {
            private string _favImage;
            private bool _isFav;

            private string homeId;
            public string HomeId
            {
                set
                {
                    homeId = value;

                    OnPropertyChanged("homeId");
                    OnPropertyChanged("HomeId");
                }

                get { return homeId; }
            }

            /// <summary>
            /// Set only on ad rows by the builder.
            /// </summary>
            private string adPlace;
            public string AdPlace
            {
                set
                {
                    adPlace = value;

                    OnPropertyChanged("adPlace");
                    OnPropertyChanged("AdPlace");
                }

                get { return adPlace; }
            }

            private string leagueId;
            public string LeagueId
            {
                set
                {
                    leagueId = value;

                    OnPropertyChanged("leagueId");
                    OnPropertyChanged("LeagueId");
                }

                get { return leagueId; }
            }

            private string awayId;
            public string AwayId
            {
                set
                {
                    awayId = value;

                    OnPropertyChanged("awayId");
                    OnPropertyChanged("AwayId");
                }

                get { return awayId; }
            }

            private string eventId;
            public string EventId
            {
                set
                {
                    eventId = value;

                    OnPropertyChanged("eventId");
                    OnPropertyChanged("EventId");
                }

                get { return eventId; }
            }

            private string homeName;
            public string HomeName
            {
                set
                {
                    homeName = value;

                    OnPropertyChanged("homeName");
                    OnPropertyChanged("HomeName");
                }

                get { return homeName; }
            }

            private string awayName;
            public string AwayName
            {
                set
                {
                    awayName = value;

                    OnPropertyChanged("awayName");
                    OnPropertyChanged("AwayName");
                }

                get { return awayName; }
            }

            private string homeHalfTimeScore;
            public string HomeHalfTimeScore
            {
                set
                {
                    homeHalfTimeScore = value;

                    OnPropertyChanged("homeHalfTimeScore");
                    OnPropertyChanged("HomeHalfTimeScore");
                }

                get { return homeHalfTimeScore; }
            }

            private string awayHalfTimeScore;
            public string AwayHalfTimeScore
            {
                set
                {
                    awayHalfTimeScore = value;

                    OnPropertyChanged("awayHalfTimeScore");
                    OnPropertyChanged("AwayHalfTimeScore");
                }

                get { return awayHalfTimeScore; }
            }

            /// <summary>
            /// Final scores stay strings. The builder leaves them empty for matches not started,
            /// postponed or canceled.
            /// </summary>
            private string homeFTScore;
            public string HomeFTScore
            {
                set
                {
                    homeFTScore = value;

                    OnPropertyChanged("homeFTScore");
                    OnPropertyChanged("HomeFTScore");
                }

                get { return homeFTScore; }
            }

            private string awayFTScore;
            public string AwayFTScore
            {
                set
                {
                    awayFTScore = value;

                    OnPropertyChanged("awayFTScore");
                    OnPropertyChanged("AwayFTScore");
                }

                get { return awayFTScore; }
            }

            private string homeRedCardImage;
            public string HomeRedCardImage
            {
                set
                {
                    homeRedCardImage = value;

                    OnPropertyChanged("homeRedCardImage");
                    OnPropertyChanged("HomeRedCardImage");
                }

                get { return homeRedCardImage; }
            }
            private string awayRedCardImage;
            public string AwayRedCardImage
            {
                set
                {
                    awayRedCardImage = value;

                    OnPropertyChanged("awayRedCardImage");
                    OnPropertyChanged("AwayRedCardImage");
                }

                get { return awayRedCardImage; }
            }

            /// <summary>
            /// Any non-blank text here also turns HomeRedCardBg red.
            /// </summary>
            private string homeRedCard;
            public string HomeRedCard
            {
                set
                {
                    homeRedCard = value;

                    OnPropertyChanged("homeRedCard");
                    OnPropertyChanged("HomeRedCard");
                }

                get { return homeRedCard; }
            }

            private string awayRedCard;
            public string AwayRedCard
            {
                set
                {
                    awayRedCard = value;

                    OnPropertyChanged("awayRedCard");
                    OnPropertyChanged("AwayRedCard");
                }

                get { return awayRedCard; }
            }

            /// <summary>
            /// Holds the builder's display code rather than the API status: "v", "live" or "-".
            /// StatusVisible reads it.
            /// </summary>
            private string eventStatus;
            public string EventStatus
            {
                set
                {
                    eventStatus = value;

                    OnPropertyChanged("eventStatus");
                    OnPropertyChanged("EventStatus");
                }

                get { return eventStatus; }
            }

            private string minute;
            public string Minute
            {
                set
                {
                    minute = value;

                    OnPropertyChanged("minute");
                    OnPropertyChanged("Minute");
                }

                get { return minute; }
            }

            private string statistics;
            public string Statistics
            {
                set
                {
                    statistics = value;

                    OnPropertyChanged("statistics");
                    OnPropertyChanged("Statistics");
                }

                get { return statistics; }
            }

            private string iddaaCode;
            public string IddaaCode
            {
                set
                {
                    iddaaCode = value;

                    OnPropertyChanged("iddaaCode");
                    OnPropertyChanged("IddaaCode");
                }

                get { return iddaaCode; }
            }

            private string isIddaaLive;
            public string IsIddaaLive
            {
                set
                {
                    isIddaaLive = value;

                    OnPropertyChanged("isIddaaLive");
                    OnPropertyChanged("IsIddaaLive");
                }

                get { return isIddaaLive; }
            }

            /// <summary>
            /// Holds either the input's time or a localized status text, depending on the match
            /// status.
            /// </summary>
            private string time;
            public string Time
            {
                set
                {
                    time = value;

                    OnPropertyChanged("time");
                    OnPropertyChanged("Time");
                }

                get { return time; }
            }

            /// <summary>
            /// One of the two stripe colours, #d1d8e0 or #FFFFFF, as a hex string.
            /// </summary>
            private string itembgcolor;
            public string Itembgcolor
            {
                set
                {
                    itembgcolor = value;

                    OnPropertyChanged("itembgcolor");
                    OnPropertyChanged("Itembgcolor");
                }

                get { return itembgcolor; }
            }

            /// <summary>
            /// Font resource name: FontMontserratBold for the winner of a finished match,
            /// FontMontserratMedium otherwise.
            /// </summary>
            private string homeFontAttr;
            public string HomeFontAttr
            {
                set
                {
                    homeFontAttr = value;

                    OnPropertyChanged("homeFontAttr");
                    OnPropertyChanged("HomeFontAttr");
                }

                get { return homeFontAttr; }
            }

            private string awayFontAttr;
            public string AwayFontAttr
            {
                set
                {
                    awayFontAttr = value;

                    OnPropertyChanged("awayFontAttr");
                    OnPropertyChanged("AwayFontAttr");
                }

                get { return awayFontAttr; }
            }

            /// <summary>
            /// Computed on each read: any non-blank HomeRedCard gives Red, otherwise Transparent.
            /// No setter here raises a change under this name.
            /// </summary>
            public string HomeRedCardBg
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(HomeRedCard))
                    {
                        return "Red";
                    }

                    return "Transparent";
                }
            }

            /// <summary>
            /// Same rule as HomeRedCardBg, applied to AwayRedCard.
            /// </summary>
            public string AwayRedCardBg
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(AwayRedCard))
                    {
                        return "Red";
                    }

                    return "Transparent";
                }
            }

            /// <summary>
            /// Gives the image name miniddaa.png when IddaaCode has non-blank text, otherwise an
            /// empty string.
            /// </summary>
            public string IsIddaa
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(IddaaCode))
                    {
                        return "miniddaa.png";
                    }

                    return "";
                }
            }

            /// <summary>
            /// The builder sets #ff0000 for live matches and #000000 for every other status.
            /// </summary>
            private string eventColor;
            public string EventColor
            {
                set
                {
                    eventColor = value;

                    OnPropertyChanged("eventColor");
                    OnPropertyChanged("EventColor");
                }

                get { return eventColor; }
            }

            /// <summary>
            /// FavImage and IsFav go through BaseViewModel.SetProperty rather than the two-name
            /// pattern above. The builder sets starfilled.png and true together for favourites.
            /// </summary>
            public string FavImage
            {
                get => _favImage;
                set => SetProperty(ref _favImage, value);
            }

            public bool IsFav
            {
                get => _isFav;
                set => SetProperty(ref _isFav, value);
            }

            /// <summary>
            /// The auto-properties from here on raise no change notifications.
            /// </summary>
            public bool FavImageVisible { get; set; }

            public string GameType { get; set; }

            public bool AdVisible { get; set; }
            /// <summary>
            /// Derived from AdVisible, which is what tells match rows from ad rows.
            /// </summary>
            public bool MatchVisible { get { return !AdVisible; } }

            /// <summary>
            /// True for status "v", which the builder gives to matches that are not started,
            /// postponed, canceled or of unrecognised status.
            /// </summary>
            public bool StatusVisible { get { return EventStatus == "v"; } }

        }

        /// <summary>
        /// One displayed group: an observable list of rows plus header fields, so it can act as a
        /// group in a grouped list. In the favourites group, LeagueId holds an image file name.
        /// </summary>
        public class NewMyArrayGroupedX : ObservableCollection<NewMatchmodeldetailGroupedX>
        {
            public string LeagueName { get; set; }
            public string LeagueId { get; set; }
            public string SrLeagueId { get; set; }
        }
    }
}
