using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using System.Net.Http.Headers;
using jalraren;
using jalraren.Models;
using Rg.Plugins.Popup.Extensions;
using Plugin.TextToSpeech;
using Plugin.Connectivity;
using jalraren.Views;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;
using jalraren.Services;
using Plugin.DeviceInfo;

namespace jalraren.Views
{
    /// <summary>
    /// LiveEventDetailPage sınıfı canlı olay detayı sayfası içindir.
    /// </summary>
	public partial class LiveEventDetailPage : ContentPage
	{
        /// <summary>
        /// Varsayılan yapıcı metottur..
        /// </summary>
		public LiveEventDetailPage ()
		{
			// Loads the layout from LiveEventDetailPage.xaml, which declares no child elements, so
			// the page stays empty. Code using XAML-named elements must run after this call.
			InitializeComponent ();
        }
	}
}
