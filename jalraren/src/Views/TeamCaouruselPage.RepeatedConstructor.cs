/*
 * A XAML-compiled content page whose constructor only builds its markup's controls.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamCaouruselPage : ContentPage
    {
        int index = 0;
        public TeamCaouruselPage()
        {
            // Must run before any named XAML element is used.
            InitializeComponent();
        }
    }
}
