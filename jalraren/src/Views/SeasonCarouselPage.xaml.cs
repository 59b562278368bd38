/*
 * Code-behind whose constructor only builds the page's XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class SeasonCarouselPage : ContentPage
    {
        public SeasonCarouselPage()
        {
            InitializeComponent();
        }
    }
}
