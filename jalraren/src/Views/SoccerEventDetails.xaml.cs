/*
 * Code-behind for a Xamarin.Forms page; InitializeComponent loads its XAML-defined layout.
 */
using Xamarin.Forms;

namespace jalraren.Views
{

    public partial class SoccerEventDetails : ContentPage
    {
        public SoccerEventDetails()
        {
            InitializeComponent();
        }
    }
}
