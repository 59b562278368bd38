/*
 * Shows an author's coupons for today or yesterday and opens a combo page when a coupon is tapped.
 * The constructor that takes an AuthorsCouponsModel binds it, fills the author header, starts
 * today's load and subscribes to the interstitial-opened event. The today and yesterday buttons
 * clear the bound collection and reload it for the chosen day. The "AdsClicked" application
 * property holds a JSON list of "dd-MM-yy" day strings: the interstitial-opened handler adds the
 * current day, and the tap handler reads it, so after an interstitial has opened on a day, later
 * taps that day skip the ad.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using jalraren.Models.AuthorMainItem;
using jalraren.Models.AuthorsItems;
using jalraren.Resources;
using jalraren.ViewModels;
using MarcTron.Plugin;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class AuthorsCouponsPage : ContentPage
    {
        /// <summary>
        /// Set by either constructor and read by OnAppearing and the day buttons.
        /// </summary>
        AuthorsCouponsModel viewModel;

        /// <summary>
        /// A model built from a null item is bound first, then replaced by one built from a
        /// RootAuthorsing that has only FullName set.
        /// </summary>
        public AuthorsCouponsPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            BindingContext = viewModel = new AuthorsCouponsModel(null);
            Title = AppResources.EDITORLER;
            var author = new RootAuthorsing()
            {
                FullName = "absss22s2x",
            };
            

            viewModel = new AuthorsCouponsModel(author);
            BindingContext = viewModel;
        }
        
        /// <summary>
        /// If PopModalAsync throws, the page is popped from the navigation stack instead.
        /// </summary>
        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Navigation.PopModalAsync();
            }
            catch (Exception err)
            {
                _ = err;
                await Navigation.PopAsync();
            }
        }
        /// <summary>
        /// Reading a missing UserToken key from the properties dictionary throws, and the catch
        /// then pops the page.
        /// </summary>
        void LookUserInf()
        {
            try
            {
                var token = Xamarin.Forms.Application.Current.Properties["UserToken"];
            }
            catch (Exception)
            {
                Navigation.PopAsync();
            }
        }
        public AuthorsCouponsPage(AuthorsCouponsModel viewModel)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            // The returned task is not awaited, so the header and images below are set while
            // today's coupons load.
            viewModel.ExecuteLoadAuthorCouponsCommand(DateTime.Now);

            try
            {
                // Ad plugin exceptions are swallowed so the page still builds when ads are
                // unavailable.
                CrossMTAdmob.Current.OnInterstitialOpened += Current_OnInterstitialOpened;
                if (!CrossMTAdmob.Current.IsInterstitialLoaded())
                {
                    CrossMTAdmob.Current.LoadInterstitial(AdsIdList.InterstitialId);
                }
            }
            catch (Exception)
            {
            }
           
            // Highlights the today label to match the initial load for DateTime.Now.
            lbltdy.TextColor = Color.FromHex("#D9C1A1");
            lblystrdy.TextColor = Color.FromHex("#A1A1A1");
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            BindingContext = this.viewModel = viewModel;
            imgAuthorProfile.Source = viewModel.Item.ProfilePhoto;

            lblAuthorName.Text = viewModel.Item.AuthorBio;
            lblAuthorFullName.Text = viewModel.Item.FullName;
            lblAuthorName.IsVisible = viewModel.Item.BioVisible;
            // An exact culture-name match picks the image. For example, "en-US" matches none of
            // these and falls to the last branch, which gets the same English image as "en-GB".
            if (CultureInfo.CurrentUICulture.Name == "ru-RU")
            {
                img.Source = "kuponinforu.png";
                img2.Source = "kuponinforu.png";
            }
            else if (CultureInfo.CurrentUICulture.Name == "en-GB")
            {
                img.Source = "kuponinfoen.png";
                img2.Source = "kuponinfoen.png";
            }
            else if (CultureInfo.CurrentUICulture.Name == "es-ES")
            {
                img.Source = "kuponinfoes.png";
                img2.Source = "kuponinfoes.png";
            }
            else if (CultureInfo.CurrentUICulture.Name == "tr-TR")
            {
                img.Source = "kuponinfo.png";
                img2.Source = "kuponinfo.png";

            }
            else
            {
                img.Source = "kuponinfoen.png";
                img2.Source = "kuponinfoen.png";
            }
        }
        private void Current_OnInterstitialOpened(object sender, EventArgs e)
        {
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey("AdsClicked"))
            {
                // The day string is added only when it is missing, so repeated opens on one day
                // leave a single entry.
                var dataList = JsonConvert.DeserializeObject<List<string>>((string)Application.Current.Properties["AdsClicked"]);
                if (!dataList.Contains(DateTime.Now.ToString("dd-MM-yy")))
                {
                    dataList.Add(DateTime.Now.ToString("dd-MM-yy"));
                    var jsonString = JsonConvert.SerializeObject(dataList);
                    Xamarin.Forms.Application.Current.Properties["AdsClicked"] = jsonString;
                    Xamarin.Forms.Application.Current.SavePropertiesAsync();
                }
            }
            else
            {
                // The first recorded opening creates the list with just the current day.
                List<string> dates = new List<string>()
                {
                   DateTime.Now.ToString("dd-MM-yy")
                };
                var jsonString = JsonConvert.SerializeObject(dates);
                Xamarin.Forms.Application.Current.Properties["AdsClicked"] = jsonString;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // An empty list marks the model busy. Nothing here clears the flag.
            if (viewModel.AuthorCouponItems.Count == 0)
            {
                viewModel.IsBusy = true;
            }
        }

        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

        }

        async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            try
            {
                // If UserToken is absent, the indexer throws and the outer catch shows the error
                // alert. If it is present but null, the coupon warning appears instead.
                if (Xamarin.Forms.Application.Current.Properties["UserToken"] != null)
                {
                    // The tapped element's BindingContext is taken to be the coupon row it
                    // displays.
                    var item = (RootCombosing)((BindableObject)sender).BindingContext;
                    // Ad failures are swallowed so navigation to the combo page still happens.
                    try
                    {
                        if (Xamarin.Forms.Application.Current.Properties.ContainsKey("AdsClicked"))
                        {
                            var dataList = JsonConvert.DeserializeObject<List<string>>((string)Application.Current.Properties["AdsClicked"]);
                            if (dataList.Contains(DateTime.Now.ToString("dd-MM-yy")))
                            {
                            }
                            else
                            {
                                CrossMTAdmob.Current.ShowInterstitial();
                            }
                        }
                        else
                        {
                            CrossMTAdmob.Current.ShowInterstitial();
                        }
                    }
                    catch (Exception)
                    {
                    }
                  
                    await Navigation.PushAsync(new ComboPage(new CouponViewModel(item)));
                }
                else
                {
                    // Each alert is raised through the main thread because DisplayAlert touches
                    // the UI.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await DisplayAlert(AppResources.UYARI, AppResources.KUPON_UYARI, AppResources.TAMAM);
                    });
                }
           
            }
            catch (Exception)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert(AppResources.UYARI, AppResources.HATA_MESAJ, AppResources.TAMAM);
                });
            }
        }

        async void btntoday_Clicked(object sender, EventArgs e)
        {
            // Clearing first keeps the previous day's coupons from showing while the new day
            // loads.
            viewModel.AuthorCouponItems.Clear();
            yesterdaylayout.IsVisible = false;
            todaylayout.IsVisible = true;
           // The label colours change only after the load finishes. If the load throws, the async
           // void handler propagates the exception and the colours stay as they were.
           await viewModel.ExecuteLoadAuthorCouponsCommand(DateTime.Now);
            lbltdy.TextColor = Color.FromHex("#D9C1A1");
            lblystrdy.TextColor = Color.FromHex("#A1A1A1");
        }

        async void btnyesterday_Clicked(object sender, EventArgs e)
        {
            viewModel.AuthorCouponItems.Clear();
            todaylayout.IsVisible = false;
            yesterdaylayout.IsVisible = true;
           // AddDays(-1) on the current local time selects yesterday's coupons.
           await viewModel.ExecuteLoadAuthorCouponsCommand(DateTime.Now.AddDays(-1));
            lbltdy.TextColor = Color.FromHex("#A1A1A1");
            lblystrdy.TextColor = Color.FromHex("#D9C1A1");
        }
    }
}
