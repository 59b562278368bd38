/*
 * Shows, for a chosen date, each league's matches that have not started yet. The constructor and
 * the date picker both call ExecuteDailySummariesCommand. It downloads that day's grouped JSON,
 * filters it into BDailySummaries and binds that collection to dailyFList. A fetchVersion counter
 * lets only the newest request publish results and clear IsBusy. Typing in the search entry
 * rebinds the list to a league-name filter over BDailySummaries without fetching again, and
 * tapping a match pushes IddaaDetailPage with its eventId and IddaaId.
 */
using jalraren.Models.GroupedMatchesModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace jalraren.Views
{
	public partial class FootballIddaaPage : ContentPage
	{
		public ObservableCollection<MyArrayGroupedX> BDailySummaries { get; set; }

		public List<MatchmodeldetailGrouped> lastModel { get; set; }

		public List<MatchmodeldetailGrouped> lastModel1 { get; set; }

		/// <summary>
		/// Each fetch increments this counter; a fetch whose captured value no longer matches has
		/// been superseded, so it neither fills the list nor clears IsBusy.
		/// </summary>
		private int fetchVersion;

		public FootballIddaaPage()
		{
			this.InitializeComponent();
            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            base.Title = jalraren.Resources.AppResources.IDDAA_PROGRAM;
			DateTime now = DateTime.Now;
			// The picker allows dates up to three days ahead of today.
			this.dpDailyresult.MaximumDate = now.AddDays(3.0);
			this.BDailySummaries = new ObservableCollection<MyArrayGroupedX>();
			this.lastModel1 = new List<MatchmodeldetailGrouped>();
			this.lastModel = new List<MatchmodeldetailGrouped>();
			new ListView(ListViewCachingStrategy.RecycleElement);
			this.BDailySummaries.Clear();
			now = DateTime.Now;
			// This call is not awaited, so the constructor returns before the download finishes;
			// today's date is sent in yyyy-MM-dd form.
			this.ExecuteDailySummariesCommand(now.ToString("yyyy-MM-dd"));
		}

		public async Task ExecuteDailySummariesCommand(string date)
		{
			base.IsBusy = true;
			// If a fetch for date A takes version 1 and the user then picks date B (version 2),
			// A's response returns at the check below, and only B fills the list.
			int version = ++this.fetchVersion;
			try
			{
				this.BDailySummaries.Clear();
				HttpClient httpClient = new HttpClient();
				// Only the language part of the UI culture goes into the request path, for example
				// "tr-TR" becomes "tr".
				string lang = CultureInfo.CurrentUICulture.Name.Split(new char[] { '-' })[0];
				RootGrouped rootgrouped = Newtonsoft.Json.JsonConvert.DeserializeObject<RootGrouped>(await httpClient.GetStringAsync("https://api.matchdata.example/api/DailyV2/MDailySummaries/" + lang + "?date=" + date));
				if (version != this.fetchVersion)
				{
					return;
				}
				if (rootgrouped != null)
				{
					// The row color toggles for every match with a non-empty IddaaId and carries
					// across leagues, so it also advances for matches that are not added as rows.
					int alternatecolor = 1;
					string itembgcolor = "#d1d8e0";
					// A league is listed only if at least one of its matches is not_started;
					// lastIddaaId ends as the IddaaId of the last such match, and an empty IddaaId
					// there drops the league.
					IEnumerator<MyArrayGrouped> enumerator = rootgrouped.Value.myArray.GetEnumerator();
					while (enumerator.MoveNext())
					{
						MyArrayGrouped currentdata = enumerator.Current;
						string lastIddaaId = "";
						foreach (MatchmodeldetailGrouped match in currentdata.matchmodeldetails)
						{
							if (match.status == "not_started")
							{
								lastIddaaId = match.IddaaId;
							}
						}
						if (lastIddaaId != "")
						{
							MyArrayGroupedX MyLeagueMatches = new MyArrayGroupedX()
							{
								leagueId = currentdata.leagueId,
								leagueName = currentdata.leagueName
							};
							lastModel1 = new List<MatchmodeldetailGrouped>();
							string time = "";
							string homeScore = "";
							string awayScore = "";
							string state = "";
							foreach (MatchmodeldetailGrouped item in currentdata.matchmodeldetails)
							{
								// Each item starts from the postponed values, and a status that
								// matches none of the checks below keeps them.
								time = jalraren.Resources.AppResources.ERT_ERTELENDİ;
								homeScore = "";
								awayScore = "";
								state = "v";
								if (item.status == "postponed")
								{
									time = jalraren.Resources.AppResources.ERT_ERTELENDİ;
									homeScore = "";
									awayScore = "";
									state = "v";
								}
								if (item.status == "not_started")
								{
									time = item.time;
									homeScore = "";
									awayScore = "";
									state = "v";
								}
								if (item.status == "closed")
								{
									time = jalraren.Resources.AppResources.KAP_KAPATILDI;
									homeScore = "";
									awayScore = "";
									state = "-";
								}
								if (item.status == "ended")
								{
									time = jalraren.Resources.AppResources.MS_MAC_SONUCU;
									homeScore = item.scoreHome;
									awayScore = item.scoreAway;
									state = "-";
								}
								if (item.status == "canceled")
								{
									time = jalraren.Resources.AppResources.IPT_IPTAL_EDILDI;
									homeScore = "";
									awayScore = "";
									state = "v";
								}
								if (item.IddaaId != "")
								{
									switch (alternatecolor)
									{
										case 1:
											itembgcolor = "#d1d8e0";
											alternatecolor = 2;
											break;
										case 2:
											itembgcolor = "#FFFFFF";
											alternatecolor = 1;
											break;
									}
									
									// Only not_started matches become rows, so each row shows the
									// item's own time with empty scores and state "v".
									if (item.status == "not_started")
									{
										MyLeagueMatches.Add(new MatchmodeldetailGroupedX
										{
											homeName = item.homeName,
											awayName = item.awayName,
											scoreHome = homeScore,
											scoreAway = awayScore,
											eventId = item.eventId,
											isIddaaLive = item.isIddaaLive,
											IddaaId = item.IddaaId,
											time = time,
											isIddaa = item.isIddaa,
											itembgcolorhex = itembgcolor,
											status = state
										});
									}
								}
							}
							BDailySummaries.Add(MyLeagueMatches);
						}
					}
					// Rebinding here shows the full collection and replaces any search filter that
					// was applied before.
					dailyFList.ItemsSource = this.BDailySummaries;
					return;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Only the latest fetch clears the busy flag; an exception from the request or the
				// JSON parsing ends in the empty catch, leaving the list cleared.
				if (version == this.fetchVersion)
				{
					base.IsBusy = false;
				}
			}
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// On returning to the page with nothing loaded, the busy indicator shows again until a
			// fetch finishes.
			if (this.BDailySummaries.Count == 0)
			{
				base.IsBusy = true;
			}
		}

		private void Entry_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
		{
			bool isValidSearchText = true;
			string NewTextValue = e.NewTextValue;
			// Each character is tested on its own and overwrites the previous result, so the flag
			// reflects only the last character. That character must be printable ASCII,
			// whitespace, or one of the listed Turkish letters; "ab#" passes, "abé" fails.
			for (int i = 0; i < NewTextValue.Length; i++)
			{
				char c = NewTextValue[i];
				isValidSearchText = Regex.IsMatch(c.ToString(), "^[!-~ğüşıöçĞÜŞİÖÇ]*\\s*$");
			}
			// When the last character fails, writing the shortened Text back raises this handler
			// again with the shorter text.
			if (e.NewTextValue.Length > 0)
			{
				((Entry)sender).Text = (isValidSearchText ? e.NewTextValue : e.NewTextValue.Remove(e.NewTextValue.Length - 1));
			}
			if (isValidSearchText)
			{
				this.dailyFList.BeginRefresh();
				if (string.IsNullOrWhiteSpace(e.NewTextValue))
				{
					this.dailyFList.ItemsSource = this.BDailySummaries;
				}
				else
				{
					// This is a case-insensitive substring match on the league name; the query is
					// lazy and runs again whenever the list enumerates it.
					this.dailyFList.ItemsSource = from i in this.BDailySummaries
												  where i.leagueName.ToLower().Contains(e.NewTextValue.ToLower()) || i.leagueName.ToLower().Contains(e.NewTextValue.ToLower()) || i.leagueName.ToLower().Contains(e.NewTextValue.ToLower())
												  select i;
				}
				this.dailyFList.EndRefresh();
			}
		}

		private async void IddaaClose_Clicked(object sender, EventArgs e)
		{
			// Closes this page when it was pushed modally.
			await base.Navigation.PopModalAsync();
		}

		private async void dpDailyresult_DateSelected(object sender, DateChangedEventArgs e)
		{
			string text = this.dpDailyresult.Date.ToString("yyyy-MM-dd");
			this.BDailySummaries.Clear();
			await this.ExecuteDailySummariesCommand(text);
			// A successful fetch has already bound the list; rebinding here also covers a fetch
			// that failed or was superseded.
			this.dailyFList.ItemsSource = this.BDailySummaries;
		}

		private async void tappedDailyA_Tapped(object sender, EventArgs e)
		{
			// The tapped view's BindingContext is the row's MatchmodeldetailGroupedX item.
			MatchmodeldetailGroupedX match = (MatchmodeldetailGroupedX)((BindableObject)sender).BindingContext;
			await base.Navigation.PushAsync(new IddaaDetailPage(match.eventId, match.IddaaId));
		}

		private void dateiconX_Tapped(object sender, EventArgs e)
		{
			// Focusing the date picker opens its selection dialog, so the icon acts as a shortcut
			// for choosing a date.
			this.dpDailyresult.Focus();
		}
	}
}
