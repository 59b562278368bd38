/*
 * Xamarin.Forms content page whose constructor only loads its XAML layout.
 */
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class MyTestTabbedContent : ContentPage
    {
        public MyTestTabbedContent()
        {
            // XAML-named elements exist only after this call.
            InitializeComponent();
        }
    }
}
