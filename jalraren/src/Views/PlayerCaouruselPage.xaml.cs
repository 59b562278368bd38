/*
 * Shows one player's profile. The constructor keeps the third colon-separated part of the given id
 * and starts a load without awaiting it. The load downloads the profile as JSON in the UI language
 * and fills the position, birth date and photo. It then binds career roles, newest first, to a
 * list with alternating row colours. Any failure during the load is swallowed and leaves the page
 * partly filled.
 */
using jalraren.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerCaouruselPage : ContentPage
    {
        /// <summary>
        /// Third colon-separated part of the id, e.g. "a:b:123" gives "123". It is sent as the
        /// Player query value and used in the photo file name.
        /// </summary>
        public string PlayerSubId;
        public string PlayerFullId;
        public string PlayerFullName;

        /// <summary>
        /// Created only by the two-argument constructor; the parameterless one leaves it null.
        /// </summary>
        public ObservableCollection<Models.SoccerPlayerProfileModel.latestPlayerMainProfileModel> PlayerLastProfile { get; set; }
       
        public PlayerCaouruselPage()
        {
            InitializeComponent();
        }
        public PlayerCaouruselPage(string PlayerId,string PlayerName)
        {
            InitializeComponent();
            PlayerLastProfile = new ObservableCollection<Models.SoccerPlayerProfileModel.latestPlayerMainProfileModel>();
            // The id needs at least three colon-separated parts, or the index on the next lines
            // throws here, outside any try.
            string[] idParts = PlayerId.Split(':');
            PlayerFullId = PlayerId;
            PlayerSubId = idParts[2];
            lblPlayerName.Text = PlayerName;
            // Not awaited, so the constructor returns before any data arrives and the labels and
            // list fill in later.
            GetAllInformations();
        }
        /// <summary>
        /// Being async void, an escaping exception could not be observed; the awaited method
        /// catches everything itself.
        /// </summary>
        private async void GetAllInformations() {
            await ExecuteDailySummariesCommand(PlayerSubId);
        }
        public async Task ExecuteDailySummariesCommand(string LeagueId)
        {
            // The finally block clears this even when the download or parsing fails.
            IsBusy = true;
            try
            {
                String position = "";
                HttpClient httpClient = new HttpClient();
                // Only the language part of the culture name is used, e.g. "tr-TR" gives "tr".
                string culture = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
                var json = await httpClient.GetStringAsync("https://api.sportsdata.example/api/PlayerV2/PlayerProfile/" + culture + "?Player=" + PlayerSubId + "");
                Models.SoccerPlayerProfileModel.RootPProf profile = Newtonsoft.Json.JsonConvert.DeserializeObject<Models.SoccerPlayerProfileModel.RootPProf>(json);
                if (profile != null)
                {
                    // Throws if competitors is null or empty; the catch below then stops the load
                    // with later fields unset.
                    var competitorIdParts = profile.Value.competitors[0].id.Split(':');
                    imgPlayerCountryLogo.Source = "https://images.sportsdata.example/images/Soccer/Players/image_" + PlayerSubId + ".png";
                    // Any type other than these four leaves the position label empty.
                    switch (profile.Value.player.type)
                    {
                        case "midfielder":
                            position = jalraren.Resources.AppResources.ORTA_SAHA;
                            break;
                        case "defender":
                            position = jalraren.Resources.AppResources.DEFANS;
                            break;
                        case "forward":
                            position = jalraren.Resources.AppResources.FORVET;
                            break;
                        case "goalkeeper":
                            position = jalraren.Resources.AppResources.KALECI;
                            break;
                    }
                    lblPlayerPosition.Text = position;
                    // The birth date string is parsed with the current culture before being
                    // reformatted as day/month/year.
                    lblPlayerDT.Text = Convert.ToDateTime(profile.Value.player.date_of_birth).ToString("dd/MM/yyyy");
                    // The ad view appears only when roles is null; an empty list binds an empty
                    // list instead.
                    if (profile.Value.roles == null) {
                        mainAdversite.IsVisible = true;
                    }
                    if (profile.Value.roles != null) {
                        String oddcolor = "#d1d8e0";
                        int colortype = 1;
                        foreach (var role in profile.Value.roles.OrderByDescending(x => x.start_date).ToList())
                        {
                            // Toggles grey and white per role. This runs before the start-date
                            // check, so a skipped role still uses up a colour.
                            switch (colortype)
                            {
                                case 1:
                                    oddcolor = "#d1d8e0";
                                    colortype = 2;
                                    break;
                                case 2:
                                    oddcolor = "#FFFFFF";
                                    colortype = 1;
                                    break;
                            }
                            // The team image name is the third colon-separated part of the
                            // competitor id.
                            var teamIdParts = role.competitor.id.Split(':');
                            string enddate = "";
                            // Roles without a start date are left out. A missing end date gives an
                            // empty EndDate, e.g. the current club.
                            if (role.start_date != null) {
                                if (role.end_date != null) {
                                    enddate = Convert.ToDateTime(role.end_date).ToString("yyyy");
                                }
                                PlayerLastProfile.Add(new Models.SoccerPlayerProfileModel.latestPlayerMainProfileModel
                                {
                                    TeamImage = "https://images.sportsdata.example/images/Soccer/teams/" + teamIdParts[2] + ".png",
                                    TeamName = role.competitor.name,
                                    StartDate = Convert.ToDateTime(role.start_date).ToString("yyyy"),
                                    EndDate = enddate,
                                    JerseyN = role.jersey_number.ToString(),
                                    itembgcolor = oddcolor
                                });
                               
                            }
                        }
                       
                        // Bound once after every role is added, not before the loop.
                        lstPlayerMainProfile.ItemsSource = PlayerLastProfile;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Opens a fixed external page in the device browser when the tapped element is touched.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.sportsnews.example/socialmedia.html"));
        }
    }
}
