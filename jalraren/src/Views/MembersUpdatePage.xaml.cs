/*
 * Code-behind for a Xamarin.Forms page whose content is declared entirely in the matching XAML.
 */
using Rg.Plugins.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MembersUpdatePage : ContentPage
    {
        public MembersUpdatePage()
        {
            // Creates the page's controls from the build-compiled XAML before the page can be
            // displayed.
            InitializeComponent();
        }
    }
}
