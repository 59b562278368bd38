using jalraren.ViewModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace jalraren.Views {
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views\\NewCouruselViewTest.xaml")]
    public partial class NewCouruselViewTest : ContentPage {
    }
}
