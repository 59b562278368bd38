/*
 * Code-behind for a Xamarin.Forms page with no logic of its own; the XAML supplies everything
 * shown.
 */
using Rg.Plugins.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MembersProfile : ContentPage
    {
        public MembersProfile()
        {
            // Loads the compiled XAML tree; adding code that touches named elements must come
            // after this.
            InitializeComponent();
        }
    }
}
