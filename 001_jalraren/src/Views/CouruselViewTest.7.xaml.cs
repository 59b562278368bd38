using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouruselViewTest : ContentPage
    {
       
        /// <summary>
        /// Without an InitializeComponent call, this page's XAML content is never loaded.
        /// </summary>
        public CouruselViewTest()
        {
            
        }
    }
}
