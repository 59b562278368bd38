/*
 * XAML-compiled page whose tab-tap handler shows a fixed alert.
 */
namespace jalraren.Views
{
    using Xamarin.CommunityToolkit.UI.Views;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTabbedPage : ContentPage
    {
        public NewTabbedPage()
        {
            // Builds the page from its compiled XAML.
            InitializeComponent();
        }

        /// <summary>
        /// Ignores sender and e, so every tap shows the same alert.
        /// </summary>
        void Oyun_Clicked(object sender, TabTappedEventArgs e)
        {
            DisplayAlert("FabTabGallery", "Tab Tapped.", "Ok");
        }
    }
}
