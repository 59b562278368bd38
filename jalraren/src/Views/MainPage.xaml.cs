/*
 * Builds the main page, initializes its page model once, then refreshes the GetBildirimSayisiAsync
 * count on activation.
 */
using jalraren.Models;
using jalraren.PageModels;
using jalraren.Services;
using jalraren.ViewModels;
using System;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class MainPage : RootView
    {
        public MainPage() : base()
        {
            InitializeComponent();
            ((MainPageModel)BindingContext).Init();
            PrimaryColor = PrimaryColor;
            // Runs on every activation, not only the first, so the count is reloaded each time.
            Activated += async (object sender, System.EventArgs e) => {
                await ((MainPageModel)BindingContext).GetBildirimSayisiAsync();
            };
        }
    }
}
