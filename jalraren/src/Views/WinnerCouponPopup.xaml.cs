/*
 * Shows a user's winning coupons in a popup and lets the viewer drill into the matches of one
 * coupon. The constructor starts one of two fetches: all-time winners, or winners within a date
 * range. Both filter by a successful-match count and fill GameList. Tapping a game row hides
 * GameList, shows MatchList and loads that game's matches, and Button_Clicked_2 switches back. The
 * fetch methods are async void and are not awaited, so the lists fill in after the popup is
 * already shown. Any exception is caught and ignored.
 */
using jalraren.Models.GameModel;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Net.Http.Headers;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WinnerCouponPopup
    {
        /// <summary>
        /// Replaced by each fetch that returns at least one game, then bound to GameList.
        /// </summary>
        ObservableCollection<GamesResponse> games = new ObservableCollection<GamesResponse>();
        /// <summary>
        /// Replaced on every row tap and bound to MatchList.
        /// </summary>
        List<GameResponseMatches> matches = new List<GameResponseMatches>();
        public WinnerCouponPopup(int userid, string UserName, DateTime EndDate, DateTime StartDAte, bool AllTime, int SuccesCount)
        {
            
            InitializeComponent();
            UserNamelbl.Text = UserName;
            // When AllTime is true, StartDAte and EndDate are not used.
            if (AllTime)
            {
                GetAllTimeWinners(userid, SuccesCount);
            }
            else
            {
                GetWinners(userid, StartDAte, EndDate, SuccesCount);
            }
        }
        private void Button_Clicked(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PopAsync();
        }

        /// <summary>
        /// Reading Application.Current.Properties["UserToken"] throws when the key is absent, and
        /// the catch below swallows that, so GameList stays empty.
        /// </summary>
        async void GetAllTimeWinners(int userid, int successCount)
        {
            try
            {
                HttpClient client = new HttpClient
                {
                    DefaultRequestHeaders =
                {
                    Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString())
                }
                };
                var json = await client.GetStringAsync(String.Format("https://api.tipster-service.example/api/Game/GetBestGamesByUserId?UserId={0}&SuccessfulMatchCount={1}",userid, successCount));
                RootGames root = JsonConvert.DeserializeObject<RootGames>(json);
                // ItemsSource is set only when the response has at least one game, so an empty
                // result leaves the list as it was.
                if (root != null && root.Value != null && root.Value.Count > 0)
                {
                    games = new ObservableCollection<GamesResponse>(root.Value);

                    GameList.ItemsSource = games;
                }

            }
            catch (Exception)
            {

            }
        }

        async void GetWinners(int userid, DateTime StartDate, DateTime EndDate, int SuccessCount)
        {
            try
            {
                // The format keeps only year, month and day, so any time of day in the arguments
                // is dropped before it is sent.
                string StartDateString = StartDate.ToString("yyyy-MM-dd");
                string EndDateString = EndDate.ToString("yyyy-MM-dd");

                HttpClient client = new HttpClient
                {
                    DefaultRequestHeaders =
                {
                    Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString())
                }
                };
                var json = await client.GetStringAsync(String.Format("https://api.tipster-service.example/api/Game/GetBestGamesByDateAndUserId?UserId={0}&SuccessfulMatchCount={1}&StartDate={2}&EndDate={3}", userid, SuccessCount, StartDateString,EndDateString));
                RootGames root = JsonConvert.DeserializeObject<RootGames>(json);
                if (root != null && root.Value != null && root.Value.Count > 0)
                {
                    games = new ObservableCollection<GamesResponse>(root.Value);

                    GameList.ItemsSource = games;
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Unlike the game fetches, this sets ItemsSource even for an empty result, which clears
        /// the previous coupon's matches.
        /// </summary>
        async void GetMatches(int GameId)
        {
            try
            {
                HttpClient client = new HttpClient
                {
                    DefaultRequestHeaders =
                {
                    Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString())
                }
                };
                var json = await client.GetStringAsync(String.Format("https://api.tipster-service.example/api/Game/GetUserGameMatchesPublic?GameId={0}", GameId));
                RootMatches root = JsonConvert.DeserializeObject<RootMatches>(json);
                // A null root throws here, and the catch leaves MatchList showing whatever it held
                // before.
                if (root.Value != null)
                {
                    matches = new List<GameResponseMatches>(root.Value);
                }
                else
                {
                    matches = new List<GameResponseMatches>();
                }
                // Assigned even when Value is null, so a coupon with no matches shows an empty list.
                MatchList.ItemsSource = matches;

            }
            catch (Exception)
            {

            }
        }
        private void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {

            // Assumes each row's BindingContext is a GamesResponse. Any other context makes
            // game null, and reading UserGameId then throws.
            GamesResponse game = ((BindableObject)sender).BindingContext as GamesResponse;
            // These four visibility flags are the exact inverse of those set in Button_Clicked_2
            // and must be kept in step with them.
            geribtn.IsVisible = true;
            MatchList.IsVisible = true;
            HeaderLyt.IsVisible = true;
            GameList.IsVisible = false;
            // The views switch before this fetch completes, so the previous coupon's matches stay
            // visible until the new ones arrive.
            GetMatches(game.UserGameId);
        }

        /// <summary>
        /// Only toggles visibility, so the loaded matches stay bound to MatchList until the next
        /// tap.
        /// </summary>
        private void Button_Clicked_2(object sender, EventArgs e)
        {
            geribtn.IsVisible = false;
            MatchList.IsVisible = false;
            GameList.IsVisible = true;
            HeaderLyt.IsVisible = false;
        }
    }
}
