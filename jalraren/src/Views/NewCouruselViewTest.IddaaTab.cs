/*
 * Sets up and manages the iddaa tab. LoadIddaaPage adds a hidden grid with a WebView that loads
 * the normal or live page, depending on IsIddaaLive. FollowIddaaButton polls once a second while
 * iddaaSelected is set and scrolls the button bar forward. RemoveTabButton removes a tab frame,
 * then resizes btnlayout to fit the frames that remain.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Timers;
using jalraren.Models;
using static jalraren.Models.SeasonTables;
using jalraren.Resources;
using jalraren.Services;
using jalraren.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xam.Plugin.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Channel = jalraren.Models.SoccerEventLineupModel.Channel;

namespace jalraren.Views
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class NewCouruselViewTest : ContentPage
	{
		private async void LoadIddaaPage()
		{
			try
			{
				// Keeps only the part before the hyphen and upper-cases it, so "tr-TR" gives "TR".
				string lang = CultureInfo.CurrentUICulture.Name.Split('-')[0].ToUpper();
				// A null or empty flag (the bulletin's for a match without live odds) is treated the same as "NO" and loads the normal page.
				bool notLive = IsIddaaLive == "NO" || string.IsNullOrEmpty(IsIddaaLive);
				WebView webView = new WebView
				{
					Source = notLive
						? "https://sportsfeed.example/Iddaa/IddaaPage.aspx?MatchCode=" + IddaaCodes + "&Type=" + IddaaType + "&lang=" + lang
						: "https://sportsfeed.example/Iddaa/liveiddaa?MatchCode=" + IddaaCodes + "&Type=" + IddaaType + "&Live=True&lang=" + lang
				};
				iddaabtn.Text = notLive ? AppResources.IDDAA : AppResources.CANLI_IDDAA;
				view = new Grid();
				view.Children.Add(webView, 0, 0);
				view.IsVisible = false;
				grid.Children.Add(view);
			}
			catch (Exception)
			{
			}
		}

		private async void FollowIddaaButton()
		{
			try
			{
				Device.StartTimer(TimeSpan.FromSeconds(1), () =>
				{
					if (iddaaSelected)
					{
						if (iddaafrm.IsVisible)
						{
							double pageWidth = Application.Current.MainPage.Width;
							// The target is 375 past the current scroll, then clamped to stay
							// within btnlayout. For example, ScrollX 100, page width 400 and
							// WidthRequest 700 give 475, which is clamped to 300.
							double x = scrollbar.ScrollX + 375;
							if (x + pageWidth > btnlayout.WidthRequest)
							{
								x = btnlayout.WidthRequest - pageWidth;
							}
							if (x < 0)
							{
								x = 0;
							}
							scrollbar.ScrollToAsync(x, 0, true);
						}
						// Once the scroll position differs from scrollX, the flag clears, and
						// returning false stops the timer.
						if (scrollbar.ScrollX != scrollX)
						{
							iddaaSelected = false;
						}
					}
					return iddaaSelected;
				});
			}
			catch (Exception)
			{
			}
		}

		private async void RemoveTabButton(Frame tabFrame)
		{
			try
			{
				btnlayout.Children.Remove(tabFrame);
				int totalWidth = 0;
				foreach (View child in btnlayout.Children)
				{
					// Each child's WidthRequest is truncated to int before it is summed.
					totalWidth += (int)child.WidthRequest;
				}
				btnlayout.WidthRequest = totalWidth;
				// If the removed frame held the last selected button, the view switches to
				// detaybtn.
				if (lastbtn == tabFrame.Content)
				{
					Button_Clicked(detaybtn, new EventArgs());
				}
			}
			catch (Exception)
			{
			}
		}

		public class ForumMessage
		{
			public string ForumMessageBg { get; set; }
			public string Username { get; set; }
			public string UserMessage { get; set; }
			public string MessageDate { get; set; }
		}
	}
}
