/*
 * Builds a tabbed page of match views that opens on a tab the caller chooses, with Android tabs
 * shown at the bottom and swipe paging between them.
 */
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabbedMatchesPage : Xamarin.Forms.TabbedPage
    {
        public TabbedMatchesPage(int index)
        {
            // This must run first, because it creates the child pages from the XAML that the
            // lookup at the end of the constructor reads.
            InitializeComponent();
            // This sets the localized text of the back button on pages pushed on top of this one.
            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            // These Android-only settings have no effect on other platforms.
            On<Android>().SetToolbarPlacement(ToolbarPlacement.Bottom);
            On<Android>().SetIsSwipePagingEnabled(true);
            IEnumerator<Page> enumerator = Children.GetEnumerator();
            if (index == 1)
            {
                enumerator.MoveNext();
                enumerator.MoveNext();
            }
            else if (index == 2)
            {
                enumerator.MoveNext();
                enumerator.MoveNext();
                enumerator.MoveNext();
            }
            else if (index == 3)
            {
                enumerator.MoveNext();
                enumerator.MoveNext();
                enumerator.MoveNext();
                enumerator.MoveNext();
            }

            // The index is zero-based over the XAML-declared tabs, so passing 2 opens the third
            // tab; a value outside the child count throws.
            CurrentPage = Children[index];
        }
    }
}
