using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    /// <summary>
    /// Plays a match's simulation video. While it is shown the screen may turn to landscape:
    /// MainActivity listens for these two messages with this page as the sender type.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewSimulationAnimationPage : ContentPage
    {
        /// <summary>
        /// videoName is the numeric part of the match's event id, the name of its video file.
        /// </summary>
        public NewSimulationAnimationPage(string videoName)
        {
            InitializeComponent();
            videoView.Source = "https://simulation.matchcenter.example/" + videoName + ".mp4";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Send(this, "allowLandScapePortrait");
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Send(this, "preventLandScape");
        }
    }
}
