/*
 * Builds the home page: it sets up an image slider, styles buttons from application resources,
 * picks a language flag, and sends taps and MessagingCenter messages to other pages. All
 * navigation goes through the static PutOnTopPage, which pushes onto whichever navigation stack
 * the current MainPage exposes. The viewModel field supplies the slider items and the Banners list
 * that banner taps are matched against. Login state is read only as the presence of the "islogin"
 * key in Application.Current.Properties, so ProfilePage is chosen whenever that key exists,
 * whatever its value.
 */
using SignalRChat.Xamarin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using jalraren.Models;
using jalraren.ViewModels;
using jalraren.Views;
using Xamarin.Forms;
using jalraren.Controls;
using System.Linq;
using jalraren.Helpers;
using System.Resources;

namespace jalraren.Views
{
	// Learn more about making custom code visible in the Xamarin.Forms previewer
	// by visiting https://aka.ms/xamarinforms-previewer
	[DesignTimeVisible(false)]
	public partial class ItemsPage : ContentPage
	{
		/// <summary>
		/// Source of the Sliders and Banners used by this code; the BindingContext set in the
		/// constructor is a different ItemsViewModel instance.
		/// </summary>
		ItemsViewModel viewModel;
		Grid DynamicGrid;
		int columns = 0;
		string category = string.Empty;
		int indexColumn;

		string primaryColor;
		

		public ItemsPage()
		{
			InitializeComponent();

			imageslider.ItemTemplate = CreateSliderTemplate();

			viewModel = new ItemsViewModel();


			this.BindingContext = new ItemsViewModel();

			// The background is parsed from a hex string stored under EventButtonColor and read
			// only once. SetDynamicResource makes the text color follow any later change to the
			// PrimaryColor resource.
			btn1.BackgroundColor = Color.FromHex((string)Application.Current.Resources["EventButtonColor"]);
			btn1.SetDynamicResource(Label.TextColorProperty, "PrimaryColor");
			btn2.BackgroundColor = Color.FromHex((string)Application.Current.Resources["EventButtonColor"]);
			btn2.SetDynamicResource(Label.TextColorProperty, "PrimaryColor");
			btn3.BackgroundColor = Color.FromHex((string)Application.Current.Resources["EventButtonColor"]);
			btn3.SetDynamicResource(Label.TextColorProperty, "PrimaryColor");

			lblMyProfile.SetDynamicResource(Label.TextColorProperty, "SecondaryColor");

			// With no saved language the Turkish flag is shown; any saved value other than "tr"
			// shows the English flag.
			if (App.Current.Properties.ContainsKey("language"))
			{
				if (App.Current.Properties["language"].ToString() == "tr")
				{
					LanguangeFlag.Source = "tr_flag.png";
				}
				else
				{
					LanguangeFlag.Source = "eng_flag.png";
				}
			}
			else
			{
				LanguangeFlag.Source = "tr_flag.png";
			}

			// ItemsSource is assigned only when Sliders has at least one element, so an empty list
			// leaves the slider without a source.
			foreach (SliderClass slider in viewModel.Sliders)
			{
				imageslider.ItemsSource = viewModel.Sliders;
			}
			// Other pages can send these messages. The string sender is the payload, and here only
			// its arrival matters.
			MessagingCenter.Subscribe<string>(this, "TapGestureRecognizer_Tapped_4", async (sender) =>
			{
				

				if (Application.Current.Properties.ContainsKey("islogin"))
				{
					var pagenew = new ProfilePage();
					ItemsPage.PutOnTopPage(pagenew);
				}
				else
				{
					var pagenew = new LoginPage();
					ItemsPage.PutOnTopPage(pagenew);
				}

			});

			// The payload is parsed as the page id, so "42" opens CouponPage(42). A non-numeric
			// string throws FormatException, and null gives 0.
			MessagingCenter.Subscribe<string>(this, "TapGestureRecognizer_Tapped_10", async (sender) =>
			{
				ItemsPage.PutOnTopPage(new CouponPage(Convert.ToInt32(sender)));

			});

			MessagingCenter.Subscribe<string>(this, "TapGestureRecognizer_Tapped_20", (sender) =>
			{
				ItemsPage.PutOnTopPage(new VideoPage(Convert.ToInt32(sender)));

			});

		}

		/// <summary>
		/// Each slider item is a 200-unit-high filled Image bound to the item's ImageUrl, with a
		/// single-tap handler that runs the banner lookup in TapGestureRecognizer_Tapped_1.
		/// </summary>
		DataTemplate CreateSliderTemplate()
		{
			return new DataTemplate(() =>
			{
				var image = new Image
				{
					Aspect = Aspect.Fill,
					HeightRequest = 200,
					HorizontalOptions = LayoutOptions.Fill
				};
				image.SetBinding(Image.SourceProperty, "ImageUrl");

				var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
				tapGesture.Tapped += TapGestureRecognizer_Tapped_1;
				image.GestureRecognizers.Add(tapGesture);

				return image;
			});
		}

		private void logintap(object sender, TappedEventArgs e)
		{
			
			if (Application.Current.Properties.ContainsKey("islogin"))
			{
				var page = new ProfilePage();
				ItemsPage.PutOnTopPage(page);
			}
			else
			{
				var page = new LoginPage();
				ItemsPage.PutOnTopPage(page);
			}
		}
		/// <summary>
		/// Same check as logintap, but a user without the "islogin" key goes to RegisterPage
		/// instead of LoginPage.
		/// </summary>
		private void btnregistertap(object sender, TappedEventArgs e)
		{
			if (Application.Current.Properties.ContainsKey("islogin"))
			{
				var page = new ProfilePage();
				ItemsPage.PutOnTopPage(page);
			}
			else
			{
				var page = new RegisterPage();
				ItemsPage.PutOnTopPage(page);
			}
		}

		/// <summary>
		/// Put the given page on top of the currently active page.
		/// </summary>
		/// <param name="pageToPutOnTop">The page to show on top.</param>
		/// <returns>Awaitable Task.</returns>
		public static Task PutOnTopPage(Page pageToPutOnTop)
		{
			// With a NavigationPage root, the page is pushed directly without animation.
			if (Application.Current.MainPage is NavigationPage)
			{
				NavigationPage currentNavigationPage = Application.Current.MainPage as NavigationPage;
				return currentNavigationPage.Navigation.PushAsync(pageToPutOnTop, false);
			}
			else if (Application.Current.MainPage is MainTabbedPage)
			{
				TabbedPage tabbedPage = Application.Current.MainPage as TabbedPage;

				// Get Active Page
				var activePage = tabbedPage.Children[tabbedPage.CurrentPage != null ? tabbedPage.Children.IndexOf(tabbedPage.CurrentPage) : 0];

				// Check Stack
				if ((activePage.Navigation.NavigationStack != null) && (activePage.Navigation.NavigationStack.Count > 0))
					return activePage.Navigation.PushAsync(pageToPutOnTop, true);

				// if the stack is zero then ...
				var newPage = new NavigationPage(pageToPutOnTop);

				// The wrapper's RootPage is pageToPutOnTop itself, so an empty stack pushes the
				// same page without animation, while a non-empty stack pushes it with animation.
				return activePage.Navigation.PushAsync(newPage.RootPage, false);
			}
			else
			{
				// Any other MainPage uses its own Navigation with the same empty and non-empty
				// stack rule as the tab case.
				var activePage = Application.Current.MainPage;

				// Check Stack
				if ((activePage.Navigation.NavigationStack != null) && (activePage.Navigation.NavigationStack.Count > 0))
					return activePage.Navigation.PushAsync(pageToPutOnTop, true);


				// if the stack is zero then ...
				var newPage = new NavigationPage(pageToPutOnTop);

				return activePage.Navigation.PushAsync(newPage.RootPage, false);
			}

		}




		private void Btnlivebet365_Clicked(object sender, EventArgs e)
		{
		}

		private void Btn3251_Clicked(object sender, EventArgs e)
		{
		}

		private void Btn3252_Clicked(object sender, EventArgs e)
		{
		}


		private void HyperLinkBilgi_Tapped(object sender, TappedEventArgs e)
		{
		}
		private void HowtobetMessages_Tapped(object sender, TappedEventArgs e)
		{
		}

		private void Btn373236_Clicked(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Reads three tags from the tapped DynamicImage and keeps the banners whose TypeId, Order
		/// and ClickableTypeId equal them as integers. For example, tags "2", "3", "7" match TypeId
		/// 2, Order 3 and ClickableTypeId 7. The cdn property is cleared first, so only the
		/// cnninternationalpage action leaves it at "1".
		/// </summary>
		private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
		{
			var itemid = ((DynamicImage)sender).Taggroupstr;
			var subid = ((DynamicImage)sender).Tag;
			var type = ((DynamicImage)sender).Tag2;
			Application.Current.Properties["cdn"] = "";
			var PageResult = from pages in viewModel.Banners
							 where pages.Order == Convert.ToInt32(subid) && pages.ClickableTypeId == Convert.ToInt32(type) && pages.TypeId == Convert.ToInt32(itemid)
							 select pages;


			// Only the first matching banner is acted on, because the loop returns after one pass.
			// An unknown UrlAppTheme or no match does nothing.
			foreach (Banner pageFind in PageResult)
			{
				var action = pageFind.UrlAppTheme;
				if (action == "webpage")
				{
					ItemsPage.PutOnTopPage(new WebPage(pageFind.ClickableTypeId));
				}
				else if (action == "videopage")
				{
					ItemsPage.PutOnTopPage(new VideoPage(pageFind.ClickableTypeId));
				}
				else if (action == "tournamentpage")
				{
					// Opens the external browser with the banner's ClickableTypeId appended as the
					// tournament id.
					Xamarin.Forms.Device.OpenUri(new Uri("https://www.newsportal.example/extra/tournamentdetail/" + Convert.ToInt32(pageFind.ClickableTypeId)));
				}

				else if (action == "offerpage")
				{
					ItemsPage.PutOnTopPage(new TicketDetailPage(Convert.ToInt32(pageFind.ClickableTypeId)));
				}
				else if (action == "cnninternationalpage")
				{
					Application.Current.Properties["cdn"] = "1";
					Xamarin.Forms.Device.OpenUri(new Uri("https://promo.example/offer"));
				}
				else if (action == "zonkyinvitepage")
				{
					Xamarin.Forms.Device.OpenUri(new Uri("https://promo.example/offer"));
				}

				return;
			}



		}

		private void AboutUs_Clicked(object sender, EventArgs e)
		{
		}
	}
}
