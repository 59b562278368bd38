using jalraren.ViewModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace jalraren.Views {
    
    
    public partial class NewCouruselViewTest : ContentPage {
    }
}
