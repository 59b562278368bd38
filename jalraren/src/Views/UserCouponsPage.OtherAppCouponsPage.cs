/*
 * Shows a user's coupons in two lists, one of coupons being played and one of saved coupons, and
 * lets the user narrow both lists by date or by status. Each time the page appears, the view model
 * reloads both lists, and an app-open call is sent through a dependency service. The two picker
 * handlers do not replace the lists' ItemsSource. They walk the items already bound and set each
 * item's Orginf flag. Tapping a coupon row pushes a detail page for that coupon's KuponID, using
 * the view model's Navigation.
 */
using jalraren.Helper;
using jalraren.Models;
using jalraren.Resources;
using jalraren.ViewModels;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserCouponsPage : ContentPage
    {
        /// <summary>
        /// Pages pushed from this one get an empty back-button title, and this page's title comes
        /// from the localized resources.
        /// </summary>
        public UserCouponsPage()
        {
            InitializeComponent();
			NavigationPage.SetBackButtonTitle(this, "");
            Title = LangResource.UserMyCoupons;
        }

        protected override void OnAppearing()
        {
            // Both lists are reloaded on every appearance, so they are refreshed again after
            // returning from a pushed detail page.
            base.OnAppearing();
            (BindingContext as UserCouponsViewModel).ExecuteLoadPlayingCommand();
            (BindingContext as UserCouponsViewModel).ExecuteLoadSavedCommand();

            // The awaited RegisterAppOpen call runs inside a main-thread lambda, so OnAppearing
            // returns without waiting for it to finish.
            Device.BeginInvokeOnMainThread(async () =>
            {
				await DependencyService.Get<IExternalAPICall>().RegisterAppOpen();
			});

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Both pickers are hidden when the page goes away, so neither is still showing when
            // the page appears again.
            pckdate.IsVisible = false;
            pckstatus.IsVisible = false;
        }
        /// <summary>
        /// Applies the date picker to both lists. Only items whose runtime type name matches
        /// exactly are handled, so a subclass of PlayingKuponClass or SavedKuponClass would be
        /// skipped in the index 0 and 1 branches.
        /// </summary>
        private void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (var item in playkuponlist.ItemsSource)
            {
                // Index 0 keeps today's items. For example, an item whose LocalTime falls on the
                // current local date gets Orginf true, and an item from yesterday gets false.
                if (pckdate.SelectedIndex == 0)
                {
                    if (item.GetType().Name == "PlayingKuponClass")
                    {
                        var temp = (PlayingKuponClass)item;
                        if (temp.LocalTime.Date != DateTime.Now.Date)
                            temp.Orginf = false;
                        else
                            temp.Orginf = true;
                    }
                    
                }
                else if (pckdate.SelectedIndex == 1)
                {
                    // Index 1 is the inverse of index 0: items from any day other than today get
                    // true, and today's items get false.
                    if (item.GetType().Name == "PlayingKuponClass") { 
                    var temp = (PlayingKuponClass)item;
                    if (temp.LocalTime.Date != DateTime.Now.Date)
                        temp.Orginf = true;
                    else
                        temp.Orginf = false;
                    }
                }
                else
                {
                    // Any other index, including -1 when nothing is selected, sets Orginf to true
                    // on every item. In this list, an item that is not a PlayingKuponClass is cast
                    // to SavedKuponClass.
                    if (item.GetType().Name == "PlayingKuponClass")
                    {
                        var temp = (PlayingKuponClass)item;
                        temp.Orginf = true;
                    }
                    else
                    {
                        var temp = (SavedKuponClass)item;
                        temp.Orginf = true;
                    }
                }

            }
            // The saved list follows the same three date rules but only touches SavedKuponClass
            // items.
            foreach (var item in savekuponlist.ItemsSource)
            {
                if (pckdate.SelectedIndex == 0)
                {
                    if (item.GetType().Name == "SavedKuponClass")
                    {
                        var temp = (SavedKuponClass)item;
                        if (temp.LocalTime.Date != DateTime.Now.Date)
                            temp.Orginf = false;
                        else
                            temp.Orginf = true;
                    }
                }
                else if (pckdate.SelectedIndex == 1)
                {
                    if (item.GetType().Name == "SavedKuponClass")
                    {
                        var temp = (SavedKuponClass)item;
                        if (temp.LocalTime.Date != DateTime.Now.Date)
                            temp.Orginf = true;
                        else
                            temp.Orginf = false;
                    }
                }
                else
                {
                    if (item.GetType().Name == "SavedKuponClass")
                    {
                        var temp = (SavedKuponClass)item;
                        temp.Orginf = true;
                    }
                }

            }
        }

        /// <summary>
        /// Applies the status picker, where picker index 0, 1 or 2 matches a coupon Status of the
        /// same value. This handler rewrites Orginf on every matching item, so the last picker
        /// changed decides the flags, and the date and status filters do not combine.
        /// </summary>
        private void Picker2_SelectedIndexChanged(object sender, EventArgs e)
        {

            foreach (var item in playkuponlist.ItemsSource)
            {
                if (item.GetType().Name == "PlayingKuponClass")
                {
                    var temp = (PlayingKuponClass)item;
                    // For example, with index 1 selected, an item with Status 1 gets true, and
                    // items with Status 0 or 2 get false.
                    if (pckstatus.SelectedIndex == 0)
                    {
                        if (temp.Status == 0)
                            temp.Orginf = true;
                        else
                            temp.Orginf = false;
                    }
                    else if (pckstatus.SelectedIndex == 1)
                    {
                        if (temp.Status == 1)
                            temp.Orginf = true;
                        else
                            temp.Orginf = false;
                    }
                    else if (pckstatus.SelectedIndex == 2)
                    {
                        if (temp.Status == 2)
                            temp.Orginf = true;
                        else
                            temp.Orginf = false;
                    }
                    else
                    {
                        temp.Orginf = true;
                    }
                }
                
            }
            // The saved list uses the same status rules, applied to SavedKuponClass items.
            foreach (var item in savekuponlist.ItemsSource)
            {
                if (item.GetType().Name == "SavedKuponClass")
                {
                    var temp = (SavedKuponClass)item;
                    if (pckstatus.SelectedIndex == 0)
                    {
                        if (temp.Status == 0)
                            temp.Orginf = true;
                        else
                            temp.Orginf = false;
                    }
                    else if (pckstatus.SelectedIndex == 1)
                    {
                        if (temp.Status == 1)
                            temp.Orginf = true;
                        else
                            temp.Orginf = false;
                    }
                    else if (pckstatus.SelectedIndex == 2)
                    {
                        if (temp.Status == 2)
                            temp.Orginf = true;
                        else
                            temp.Orginf = false;
                    }
                    else
                    {
                        temp.Orginf = true;
                    }

                }

            }
        }
        private void tbd_Clicked(object sender, EventArgs e)
        {
            // Focusing the picker opens its selection on the platform, so this button brings up
            // the date choice.
            pckdate.Focus();
        }
        private void Tbs_Clicked(object sender, EventArgs e)
        {
            // Focusing the status picker opens its selection in the same way.
            pckstatus.Focus();
        }
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tap parameter is the row's bound item, because the template binds
            // CommandParameter to "." The cast to KuponSummaryClass requires the items to be of
            // that type.
            var _id = ((KuponSummaryClass)((TappedEventArgs)e).Parameter).KuponID;
            (BindingContext as UserCouponsViewModel).Navigation.PushAsync(new UserCouponDetailPage(_id));
        }

        /// <summary>
        /// Builds the row template for a coupon summary in code. The template reads GameName,
        /// EndedTotal and StatusBG from each bound item.
        /// </summary>
        private DataTemplate CreateCouponSummaryTemplate()
        {
            return new DataTemplate(() =>
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += TapGestureRecognizer_Tapped;
                // Binding to "." passes the whole item as the parameter that
                // TapGestureRecognizer_Tapped reads.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

                var nameLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    FontFamily = "FontRobotoB",
                    Padding = new Thickness(20, 5, 5, 5),
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.NoWrap
                };
                // The name sits in row 0, column 0, the left part of the grid.
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 0);
                nameLabel.SetBinding(Label.TextProperty, "GameName");
                // The dynamic style is set first, so the size, bold weight and white color set
                // after it apply in place of the style's values for those properties.
                nameLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                nameLabel.FontSize = 16;
                nameLabel.FontAttributes = FontAttributes.Bold;
                nameLabel.TextColor = Color.White;

                var totalLabel = new Label
                {
                    FontFamily = "FontRobotoB",
                    VerticalTextAlignment = TextAlignment.Center,
                    Padding = new Thickness(10, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.NoWrap
                };
                Grid.SetColumn(totalLabel, 1);
                totalLabel.SetBinding(Label.TextProperty, "EndedTotal");
                totalLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemDetailTextStyle");
                totalLabel.FontSize = 18;
                totalLabel.FontAttributes = FontAttributes.Bold;
                totalLabel.TextColor = Color.White;

                // The total sits inside a rounded frame, so the frame's background, taken from
                // StatusBG, colors the status cell.
                var statusFrame = new Frame
                {
                    CornerRadius = 10,
                    Margin = new Thickness(-1),
                    Padding = new Thickness(1),
                    HasShadow = false,
                    Content = totalLabel
                };
                Grid.SetColumn(statusFrame, 1);
                statusFrame.SetBinding(VisualElement.BackgroundColorProperty, "StatusBG");

                var grid = new Grid();
                // The columns split the row 3:1, giving the name three quarters of the width and
                // the total one quarter.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.Children.Add(nameLabel);
                grid.Children.Add(statusFrame);

                // The outer frame gives each row a fixed height of 50, a dark background and
                // spacing between rows.
                var frame = new Frame
                {
                    Padding = new Thickness(1),
                    CornerRadius = 10,
                    HeightRequest = 50,
                    BackgroundColor = Color.FromHex("#2E2E2E"),
                    Margin = new Thickness(10, 2),
                    HasShadow = false,
                    Content = grid
                };
                // The tap is attached to the outer frame, so a tap anywhere on the row opens the
                // coupon.
                frame.GestureRecognizers.Add(tap);

                // A new ViewCell, with its own views and tap recognizer, is created for each row
                // the template produces.
                return new ViewCell { View = frame };
            });
        }
    }
}
