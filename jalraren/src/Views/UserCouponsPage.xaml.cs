/*
 * Shows a user's saved and played coupons, fetched from a web API and filtered by a date-range
 * picker and a status picker. Each time the page appears, GetGames downloads the user's games with
 * a bearer token and keeps the full list, newest first, in allcoupons. It splits that list by
 * GameType into savecoupons (2) and playcoupons (1), then triggers the date picker handler. That
 * handler rebuilds both lists from allcoupons using a date cutoff, narrows them by the selected
 * status and binds them newest first to savekuponlist and playkuponlist. Two buttons choose which
 * of those lists is visible and restyle the tab buttons.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.Models.GameModel;
using jalraren.Resources;
using Newtonsoft.Json;


namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserCouponsPage : ContentPage
    {
        Button lastbtn { get; set; }
        public ObservableCollection<GamesResponse> playcoupons { get; set; }
        public ObservableCollection<GamesResponse> savecoupons { get; set; }
        public ObservableCollection<GamesResponse> allcoupons { get; set; }
        public List<string> statuslist { get; set; }
        public List<string> datelist { get; set; }

        /// <summary>
        /// Set by the constructor and sent as the UserId query parameter of the GetUserGames
        /// request.
        /// </summary>
        public int UserId { get; set; }

        public UserCouponsPage(int userid)
        {
            this.InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            UserId = userid;
            statuslist = new List<string>();
            datelist = new List<string>();

            // Order matters: picker index 0 applies no status filter, and index n from 1 to 4
            // keeps coupons whose Status equals n, as matched in pckdate_SelectedIndexChanged.
            statuslist.Add(AppResources.TUM_OYUNLAR);
            statuslist.Add(AppResources.BEKLEYEN);
            statuslist.Add(AppResources.KAZANAN);
            statuslist.Add(AppResources.KAYBEDEN);
            statuslist.Add(AppResources.IPTAL_OLAN);
            pckstatus.ItemsSource = statuslist;
            // Index order maps to the cutoffs in pckdate_SelectedIndexChanged: 7 days, 15 days,
            // then 1, 3 and 6 months, then 1 year.
            datelist.Add(AppResources.SON_7_GUN);
            datelist.Add(AppResources.SON_15_GUN);
            datelist.Add(AppResources.SON_1_AY);
            datelist.Add(AppResources.SON_3_AY);
            datelist.Add(AppResources.SON_6_AY);
            datelist.Add(AppResources.SON_1_YIL);
            pckdate.ItemsSource = datelist;
            // Created empty so the collections are non-null before the first fetch completes.
            playcoupons = new ObservableCollection<GamesResponse>();
            savecoupons = new ObservableCollection<GamesResponse>();
            allcoupons = new ObservableCollection<GamesResponse>();
        }
        /// <summary>
        /// Being async void, it can't be awaited, so OnAppearing returns before data arrives.
        /// Results reach the UI only through the picker handlers at the end.
        /// </summary>
        async void GetGames()
        {
            try
            {
                // A new client is created on every call.
                HttpClient client = new HttpClient();



                // Reads the token from the application's Properties dictionary. A missing key, a
                // network error or a JSON error throws and is caught below, which leaves the
                // current lists and list views as they were.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());

                var content = await client.GetStringAsync($"https://api-service.example/api/Game/GetUserGames?UserId={UserId}");

                RootGames _Result = JsonConvert.DeserializeObject<RootGames>(content);
                // A null Value also leaves everything unchanged.
                if (_Result.Value != null)
                {
                    // allcoupons holds the whole download, newest first. Every date filter starts
                    // again from it.
                    allcoupons = new ObservableCollection<GamesResponse>(_Result.Value.OrderByDescending(x => x.GameDate));
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 2).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 1).ToList());
                    // On the first load both pickers are unset. Assigning 0 changes SelectedIndex,
                    // which raises SelectedIndexChanged, so filtering and binding run through the
                    // event with the last 7 days and all statuses selected.
                    if (pckdate.SelectedIndex == -1 && pckstatus.SelectedIndex == -1)
                    {
                        pckdate.SelectedIndex = 0;
                        pckstatus.SelectedIndex = 0;
                    }
                    else
                    {
                        // On later loads the indexes stay the same and no event fires, so the
                        // handlers are called directly to apply the current selections to the
                        // fresh data.
                        pckdate_SelectedIndexChanged(pckdate, new EventArgs());
                        pckstatus_SelectedIndexChanged(pckstatus, new EventArgs());
                    }
                }

            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Runs on every appearance, so returning to the page fetches the games again.
        /// </summary>
        protected override void OnAppearing()
        {
            GetGames();
            base.OnAppearing();
        }

        /// <summary>
        /// Focusing the picker opens its selection list from a tap on the surrounding area.
        /// </summary>
        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            pckdate.Focus();
        }
        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            pckstatus.Focus();
        }

        /// <summary>
        /// Play tab: the active button gets Gradient1, zero margin and black text, while the
        /// inactive one gets DarkBG, a margin of -2 on all sides and white text.
        /// </summary>
        private void Button_Clicked(object sender, EventArgs e)
        {
            playbtn.Background = Resources["Gradient1"] as LinearGradientBrush;
            playbtn.Margin = new Thickness(0, 0, 0, 0);
            (playbtn.Content as Label).TextColor = Color.Black;
            savebtn.Background = Resources["DarkBG"] as LinearGradientBrush;
            savebtn.Margin = new Thickness(-2, -2, -2, -2);
            (savebtn.Content as Label).TextColor = Color.White;
            savekuponlist.IsVisible = false;
            playkuponlist.IsVisible = true;
        }

        /// <summary>
        /// Mirror of Button_Clicked for the saved tab.
        /// </summary>
        private void Button_Clicked_1(object sender, EventArgs e)
        {
            savebtn.Background = Resources["Gradient1"] as LinearGradientBrush;
            savebtn.Margin = new Thickness(0, 0, 0, 0);
            (savebtn.Content as Label).TextColor = Color.Black;
            playbtn.Background = Resources["DarkBG"] as LinearGradientBrush;
            playbtn.Margin = new Thickness(-2, -2, -2, -2);
            (playbtn.Content as Label).TextColor = Color.White;
            savekuponlist.IsVisible = true;
            playkuponlist.IsVisible = false;
        }

        private void pckdate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A value of -1 means nothing is selected, which gives the smaller regular font. Any
            // chosen range switches to the larger bold font.
            if (((Picker)sender).SelectedIndex != -1)
            {
                pckdate.FontSize = 14;
                pckdate.FontFamily = "FontMontserratExtraBold";
            }
            else
            {
                pckdate.FontSize = 11;
                pckdate.FontFamily = "FontMontserratRegular";
            }

            // Each case rebuilds both lists from allcoupons, keeping games on or after a cutoff
            // measured back from DateTime.Now. For example, index 2 keeps games no older than one
            // calendar month. At index -1 no case matches and both lists keep their current
            // contents, so the status filter below narrows those instead.
            switch ((sender as Picker).SelectedIndex)
            {
                case 0:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 2 && x.GameDate >= DateTime.Now.AddDays(-7)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 1 && x.GameDate >= DateTime.Now.AddDays(-7)).ToList());
                    break;
                case 1:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 2 && x.GameDate >= DateTime.Now.AddDays(-15)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 1 && x.GameDate >= DateTime.Now.AddDays(-15)).ToList());

                    break;
                case 2:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 2 && x.GameDate >= DateTime.Now.AddMonths(-1)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 1 && x.GameDate >= DateTime.Now.AddMonths(-1)).ToList());

                    break;
                case 3:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 2 && x.GameDate >= DateTime.Now.AddMonths(-3)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 1 && x.GameDate >= DateTime.Now.AddMonths(-3)).ToList());
                    break;
                case 4:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 2 && x.GameDate >= DateTime.Now.AddMonths(-6)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 1 && x.GameDate >= DateTime.Now.AddMonths(-6)).ToList());
                    break;
                case 5:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 2 && x.GameDate >= DateTime.Now.AddYears(-1)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 1 && x.GameDate >= DateTime.Now.AddYears(-1)).ToList());
                    break;
            }

            // Runs on the date filter's output, so the two filters combine. For example, date
            // index 0 with status index 2 keeps coupons from the last 7 days whose Status is 2.
            // Index 0 keeps every status.
            switch (pckstatus.SelectedIndex)
            {
                case 1:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.Status == 1).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.Status == 1).ToList());
                    break;
                case 2:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.Status == 2).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.Status == 2).ToList());
                    break;
                case 3:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.Status == 3).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.Status == 3).ToList());

                    break;
                case 4:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.Status == 4).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.Status == 4).ToList());
                    break;
                case 0:
                    break; 
            }

            // ItemsSource receives a sorted LINQ sequence instead of the ObservableCollection
            // itself, so the views show newest-first sequences built from the collections as they
            // stand after filtering.
            savekuponlist.ItemsSource = savecoupons.OrderByDescending(x => x.GameDate);
            playkuponlist.ItemsSource = playcoupons.OrderByDescending(x => x.GameDate);
        }
    }
}
