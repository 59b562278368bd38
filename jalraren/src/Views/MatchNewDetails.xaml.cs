/*
 * Code-behind for a compiled XAML tabbed page with no logic beyond loading its markup.
 */
using jalraren.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatchNewDetails : TabbedPage
	{
		public MatchNewDetails()
		{
			// Builds the tabs declared in the XAML.
			InitializeComponent();
		}
    }
}
