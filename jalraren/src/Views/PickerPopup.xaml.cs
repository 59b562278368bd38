/*
 * Popup that lists options under a header; tapping a row stores that option's Id, raises
 * DateSelected with it and closes the popup.
 */
using jalraren.Models.LeagueGroups;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickerPopup : Rg.Plugins.Popup.Pages.PopupPage
    {
        public int SelectedId;
        public List<CboViewModel> Options;
        public PickerPopup(List<CboViewModel> elements, string header)
        {
            InitializeComponent();
            Options = elements;
            Header.Text = header;
            list.ItemsSource = elements;
        }

        async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Each row's BindingContext is taken to be one of the listed CboViewModel items; any
            // other context throws an InvalidCastException here.
            var cbo = (CboViewModel)((View)sender).BindingContext;
            SelectedId = cbo.Id;
            // Subscribers run before the popup is closed; with none subscribed the call is
            // skipped.
            DateSelected?.Invoke(this, SelectedId);
            PopupNavigation.Instance.PopAsync();
        }
        public event EventHandler<int> DateSelected;

    }
}
