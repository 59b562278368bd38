/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its paired XAML, compiled at build
 * time.
 */
using Rg.Plugins.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MembersAccount: ContentPage
    {
        public MembersAccount()
        {
            // Builds the XAML-declared controls, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
