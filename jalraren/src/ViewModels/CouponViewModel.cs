/*
 * Loads the matches of one coupon from a web API into an observable list for binding. The
 * constructor stores the coupon and wires LoadTopList to ExecuteLoadAuthorsCommand with that
 * coupon's Id. The method clears the list, requests the coupon in the UI language, and maps each
 * match into a display item with a status icon, tip colour and localized GIF link. IsBusy stays
 * true for the whole load.
 */
using System;
using Xamarin.Forms;
using jalraren.Models;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using System.Threading.Tasks;
using jalraren.Helpers;
using jalraren.Models.AuthorsItems;
using static jalraren.Models.CouponItem;

namespace jalraren.ViewModels
{
    public class CouponViewModel : BaseViewModel
    {
        public ObservableCollection<MatchCouponLast> AuthorCoupon { get; set; }
        public Command LoadTopList { get; set; }
        public RootCombosing Item { get; set; }
        public CouponViewModel(RootCombosing item = null)
        {
            // Whatever this sets, the next assignment leaves the title as "KUPON" for every item.
            Title = item?.Id.ToString();
            Item = item;
            Title = "KUPON";
            AuthorCoupon = new ObservableCollection<MatchCouponLast>();

           // The Id is read once, here. With no item, CouponId is null, and string concatenation
           // then sends an empty CouponId value.
           LoadTopList = new Command(async () => await ExecuteLoadAuthorsCommand(item?.Id.ToString()));
            
        }

        public async Task ExecuteLoadAuthorsCommand(string CouponId)
        {
            IsBusy = true;

            try
            {
                // The list is cleared before the request, so the view shows no matches while
                // loading or after a failed load.
                AuthorCoupon.Clear();



                var client = new HttpClient();
                // Only the language part of the UI culture is kept, so "tr-TR" becomes "tr". The
                // same value picks the GIF URL below.
                var LanguageName = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var response = await client.GetStringAsync($"https://api.matchdesk.example/api/Combo/CombobyId?CouponId=" + CouponId + "&LanguageId="+LanguageName);
                var content = JsonConvert.DeserializeObject<RootCoupon>(response);

                // Only Value is checked here. A body whose Value is null adds no matches.
                if (content.Value != null)
                {


                    foreach (var result in content.Value.Matches)
                    {

                        // Statuses other than "1", "2" and "3", and blank ones, keep an empty icon
                        // and the default dark colour.
                        string StatusIcon = "";
                        string TipColor = "#292b2c";
                        if (!string.IsNullOrWhiteSpace(result.Status))
                        {
                            if (result.Status == "1")
                            {
                                StatusIcon = "stopwatch.png";
                                TipColor = "#292b2c";
                            }
                            if (result.Status == "2")
                            {
                                StatusIcon = "wint.png";
                                TipColor = "#5cb85c";
                            }
                            if (result.Status == "3")
                            {
                                StatusIcon = "worst.png";
                                TipColor = "#d9534f";
                            }
                        }


                        // In the MatchTime format, "/" is the current culture's date separator and
                        // HH is the 24-hour clock. A MatchId of 123 becomes "sr:sport_event:123".
                        AuthorCoupon.Add(new MatchCouponLast
                        {
                            Id = result.Id,
                            LeagueId = result.LeagueId,
                            LeagueName = result.LeagueName,
                            SeasonId = result.SeasonId,
                            IddaaId = result.IddaaId,
                            MatchTime = result.MatchTime.ToString("dd/MM/yyyy HH:mm"),
                            HomeTeam = result.HomeTeam,
                            AwayTeam = result.AwayTeam,
                            MatchId = "sr:sport_event:" + result.MatchId,
                            TipOdd = result.TipOdd,
                            TipText=result.TipText,
                            MatchType=result.MatchType,
                            Status= StatusIcon,
                            TipColor= TipColor,
                            GifUrl= "https://images.matchdesk.example/images/Gifs/detay-"+LanguageName+".gif"

                        }) ;
                    }
                    
                }

                



            }
            catch (Exception ex)
            {
            }
            finally
            {
                // This runs after success and after a caught failure alike, so the busy indicator
                // always clears.
                IsBusy = false;
            }
        }
    }
}
