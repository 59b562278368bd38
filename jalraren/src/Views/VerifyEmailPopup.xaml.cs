/*
 * Popup bound to a MyInformationModel whose tap handlers switch mainlyt between mainfrm and an
 * email-change frame from resources, or close it.
 */
using Rg.Plugins.Popup.Pages;
using jalraren.Models;
using System;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;


namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerifyEmailPopup : PopupPage
    {
        public VerifyEmailPopup(MyInformationModel informations)
        {
            BindingContext = informations;
            InitializeComponent();
        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            // The as cast yields null when the resource isn't a Frame, which would leave mainlyt
            // empty.
            mainlyt.Content = Resources["EmailChangeLyt"] as Frame;
        }

        void TapGestureRecognizer_Tapped_1(System.Object sender, System.EventArgs e)
        {
        }

        async void TapGestureRecognizer_Tapped_2(System.Object sender, System.EventArgs e)
        {
            // Closes the topmost popup on the popup stack.
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
        }

        async void TapGestureRecognizer_Tapped_3(System.Object sender, System.EventArgs e)
        {
            // Puts mainfrm back in place of the email-change frame.
            mainlyt.Content = mainfrm;
        }
    }
}
