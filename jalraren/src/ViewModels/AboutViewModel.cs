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
            // Opens the contact address the page names (ILETISIM) through the platform browser; the
            // command is created once, so the same address is always used.
            OpenWebCommand = new Command(async () => await Browser.OpenAsync("mailto:support@sportsnews.example"));
        }

        public ICommand OpenWebCommand { get; }
    }
}
