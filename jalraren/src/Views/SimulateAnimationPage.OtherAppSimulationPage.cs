/*
 * Shows a match summary screen on a black background: team logos, names or scores, the competition
 * name, an optional block of match statistics and a playing Lottie animation. The constructor that
 * takes a bulletin model calls CreateUI, which fills the labels through BindUiProperties and then
 * starts the animation. The close button's handler calls CloseAllPopup and then pops this page
 * from navigation.
 */
using jalraren.Helpers;
using jalraren.Managers;
using jalraren.Models.BulletinModels;
using jalraren.Services;
using jalraren.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimulateAnimationPage : ContentPage
    {
        /// <summary>
        /// Only set by the two-argument constructor, so it stays null on the parameterless path.
        /// </summary>
        private IService _service;
        /// <summary>
        /// Sets up the shell and button text only; nothing is bound and the animation is not
        /// started.
        /// </summary>
        public SimulateAnimationPage()
        {
            InitializeComponent();
            this.BackgroundColor = Color.Black;
            simulationmaintap.Text = Resources.AppResources.KAPAT;
        }
        
        public SimulateAnimationPage(BulletinModel bulletinModel, IService service)
        {
            _service = service;
            // InitializeComponent has to run before CreateUI, because CreateUI reads named XAML
            // elements such as animationView and the team labels.
            InitializeComponent();
            this.BackgroundColor = Color.Black;
            simulationmaintap.Text = Resources.AppResources.KAPAT;
            CreateUI(bulletinModel);

        }

        protected void CreateUI(BulletinModel bulletinModel)
        {
            BindUiProperties(bulletinModel);
            StartAnim(animationView);
        }


        private void StartAnim(Lottie.Forms.AnimationView anim)
        {
            anim.Play();
            anim.Progress = 100;
            anim.IsAnimationEnabled = true;
        }


        private void BindUiProperties(BulletinModel bulletinModel)
        {
            // The lookup key is built from the platform name, so on Android it becomes
            // "tr_Android_team_logo".
            string devicecode = "tr_" + DeviceInfo.Platform.ToString();
            string phoneandtablet = "";
            ResourceModel.GetInstance.Resources.TryGetValue(devicecode + "_team_logo", out phoneandtablet);
            // If the logo URL differs from the resource value, the logo is loaded as a file. If it
            // matches, the string is assigned directly through Xamarin.Forms' implicit
            // string-to-ImageSource conversion.
            if (bulletinModel.HomeTeamLogoUrl != phoneandtablet)
            {
                homeTeamLogo.Source = ImageSource.FromFile(bulletinModel.HomeTeamLogo);
            }
            else
            {
                homeTeamLogo.Source = bulletinModel.HomeTeamLogo;
            }

            ResourceModel.GetInstance.Resources.TryGetValue(devicecode + "_team_logo", out phoneandtablet);

            if (bulletinModel.AwayTeamLogoUrl != phoneandtablet)
            {
                awayTeamLogo.Source = ImageSource.FromFile(bulletinModel.AwayTeamLogo);
            }
            else
            {
                awayTeamLogo.Source = bulletinModel.AwayTeamLogo;
            }

            // When a result exists, the name labels show the two scores instead of team names.
            // Otherwise the matchResult label is not touched.
            if(bulletinModel.MatchResult != null)
            {
                homeTeamName.Text = bulletinModel.HomeTeamResult.ToString();
                awayTeamName.Text = bulletinModel.AwayTeamResult.ToString();
                matchResult.Text = bulletinModel.MatchResult;
            }
            else
            {
                homeTeamName.Text = bulletinModel.HomeTeamName;
                awayTeamName.Text = bulletinModel.AwayTeamName;
            }

            // A null competition name falls back to the category name.
            if(bulletinModel.CompetitionName != null)
            {
                competitionName.Text = bulletinModel.CompetitionName;
            }
            else
            {
                competitionName.Text = bulletinModel.CategoryName;
            }

            // Without statistics data, none of the statistics labels are assigned, so they keep
            // whatever the XAML gives them.
            if (bulletinModel.BetStatisticsData != null)
            {
                oynHLabel.Text = bulletinModel.PosessonH;
                oynTextLabel.Text = Resources.AppResources.TOP_OYNAMA;
                oynALabel.Text = bulletinModel.PosessonA;
                shotHLabel.Text = bulletinModel.ShotH;
                shotTextLabel.Text = Resources.AppResources.SUT;
                shotALabel.Text = bulletinModel.ShotA;
                cornerHLabel.Text = bulletinModel.CornerH;
                cornerTextLabel.Text = Resources.AppResources.KORNER;
                cornerALabel.Text = bulletinModel.CornerA;
                offsideHLabel.Text = bulletinModel.OffsideH;
                offsideTextLabel.Text = Resources.AppResources.OFSAYT;
                offsideALabel.Text = bulletinModel.OffsideA;
                yellowHLabel.Text = bulletinModel.YellowCardH;
                yellowTextLabel.Text = Resources.AppResources.SARI_KARTLAR;
                yellowALabel.Text = bulletinModel.YellowCardA;
                redHLabel.Text = bulletinModel.RedCardH;
                redTextLabel.Text = Resources.AppResources.KIRMIZI_KARTLAR;
                redALabel.Text = bulletinModel.RedCardA;
            }
        }


        private void simulationmaintap_Clicked(object sender, EventArgs e)
        {
            CloseAllPopup();
            // Navigation happens only when the stored "configurationinformation" preference
            // differs from the default passed here. Otherwise the click only calls CloseAllPopup.
            if (Xamarin.Essentials.Preferences.Get("configurationinformation", "") != "")
            {
                // The pop runs on the main thread. A modal pop is tried first, and if it throws, a
                // regular stack pop is attempted instead.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await Helpers.Navigation.PopModalAsync(true);
                    }
                    catch (Exception)
                    {
                        await Helpers.Navigation.PopAsync();
                    }
                });
            }

        }
    }
}
