/*
 * Loads the signed-in user's record with the stored token each time the page appears and keeps it
 * in a field that the sub-page buttons read. Every button except deletion does nothing until that
 * record and its Value have loaded, so an early tap is ignored. The toolbar item pops the modal
 * stack.
 */
using jalraren.Helper;
using jalraren.Models;
using jalraren.Resources;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    /// <summary>
    /// My account, opened from the home header: the user's information (Users/MyInformation) and
    /// the account pages: change password, e-mail, balance history and account deletion.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountPage : ContentPage
    {
        /// <summary>
        /// Replaced on each appearance, so a reload that yields null turns the guarded buttons off
        /// again.
        /// </summary>
        RootMyInformation information;

        public AccountPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
        }

        /// <summary>
        /// Reloads the information on every appearance, so a change made on a sub-page shows on
        /// return. Without a stored token the page stays empty.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The key check comes first because the Properties indexer throws on a missing key.
            if (Application.Current.Properties.ContainsKey("UserToken") && Application.Current.Properties["UserToken"] != null)
            {
                information = await UserHelper.getMyInformationAsync(Application.Current.Properties["UserToken"].ToString());
                // On a null result the labels keep the text they already had.
                if (information != null && information.Value != null)
                {
                    lblUserName.Text = information.Value.UserName;
                    lblFullName.Text = information.Value.UserFullName;
                    lblEmail.Text = information.Value.UserEmail;
                    lblPhone.Text = information.Value.UserPhone;
                }
            }
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        private async void btnPassword_Clicked(object sender, EventArgs e)
        {
            if (information != null && information.Value != null)
            {
                // The password page gets the whole record, the e-mail popup gets its Value, and
                // the activity page gets only the Id.
                await Navigation.PushAsync(new NewPasswordPage(information));
            }
        }

        private async void btnEmail_Clicked(object sender, EventArgs e)
        {
            if (information != null && information.Value != null)
            {
                await PopupNavigation.Instance.PushAsync(new VerifyEmailPopup(information.Value), true);
            }
        }

        private async void btnActivity_Clicked(object sender, EventArgs e)
        {
            if (information != null && information.Value != null)
            {
                await Navigation.PushAsync(new AccountActivityPage(information.Value.Id));
            }
        }

        private async void btnDelete_Clicked(object sender, EventArgs e)
        {
            // Unlike the other buttons, this one does not wait for the record to load.
            await Navigation.PushAsync(new AccountDeletionPage());
        }
    }
}
