using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Essentials;
using jalraren.Resources;
namespace jalraren.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public  AboutViewModel()
        {
            Title = AppResources.HAKKIMIZDA;
            // Opens the contact page ("bize ulaşın") in the platform browser; the command is created
            // once, so the same address is always used.
            OpenWebCommand = new Command(async () => await Browser.OpenAsync("https://www.sports-news.example/bize-ulasin/"));
        }

        public ICommand OpenWebCommand { get; }
    }
}
