/*
 * Drives a soccer and basketball match list page: on appearing and then every 15 seconds it
 * reloads favorites, the day's matches for each sport and the live matches, one after another on
 * the main thread. Each sport has a date and a date state that decide which day is fetched; a
 * timer tick moves a sport back to today when the calendar day changes or a picked day arrives.
 * The basketball loader either rebuilds its grouped collection or patches existing rows by event
 * id. It then copies each row flagged as favorite into the group held at index 0 of
 * FavoriteMatches. A TimerState flag, set on appearing and cleared on disappearing, lets the timer
 * end itself on its next tick.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using jalraren.Models;
using jalraren.Resources;
using jalraren.Services;
using jalraren.ViewModels;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewMatchListPage : ContentPage
    {
        #region Observable Collection
        /// <summary>
        /// Each collection holds league groups, and each group is enumerated as its match rows.
        /// AllBasketMatches is replaced by a new instance on a full reload, so code holding the old
        /// instance will not see later rows.
        /// </summary>
        ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX> AllSoccerMatches { get; set; }
        ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX> AllBasketMatches { get; set; }
        /// <summary>
        /// FavoriteMatches is seeded with one header group whose LeagueId carries an icon file
        /// name. The basketball loader reads and writes FavoriteMatches[0], so that group must stay
        /// first.
        /// </summary>
        ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX> FavoriteMatches { get; set; }
        ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX> SDailySummaries { get; set; }
        ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX> BDailySummaries { get; set; }

        ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX> LiveSoccerMatches { get; set; }
        ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX> LiveBasketMatches { get; set; }
        #endregion

        #region Instence Func 
        #region States
        /// <summary>
        /// Becomes true once a tick has run with the timer on, and false when a tick finds it off.
        /// OnAppearing checks it before starting another timer.
        /// </summary>
        private bool TimerIsRun { get; set; }
        FavoritesRoot favorites { get; set; }
        private LiveState liveState { set; get; }
        private TabState State { set; get; }

        /// <summary>
        /// DateState.Now marks a sport that follows today's date. Any other value means a picked
        /// day, which the timer leaves alone until that day arrives.
        /// </summary>
        private DateState dateSoccerState { set; get; }
        private DateState dateBasketState { set; get; }

        private DateTime dateSoccerGlobal { set; get; }
        private DateTime dateBasketGlobal { set; get; }

        /// <summary>
        /// Read on every tick; when it is Off, the next tick returns false, which ends the Device
        /// timer.
        /// </summary>
        private TimerState StateTimer { set; get; }
        #endregion
        #endregion

        public HubConnection SoccerSocket { get; private set; }
        public HubConnection BasketSocket { get; private set; }

        #region Binding Classes
        LoadingViewModelcs viewModel { get; set; }
        #endregion

        #region Main Constructor
        public NewMatchListPage()
        {
            InitializeComponent();
            // The league header (NewMatchListPage.LeagueHeaderTemplate) and the match row (NewMatchListPage.MatchRowTemplate) are built in code.
            matchList.GroupHeaderTemplate = (DataTemplate)LoadDataTemplate();
            matchList.ItemTemplate = new DataTemplate(LoadMatchItemTemplate);
            if (Device.RuntimePlatform == "iOS")
            {
                // The list's height is the main page's height minus a fixed amount per platform.
                // It is read once here, so later size changes of the main page are not followed.
                matchList.HeightRequest = Application.Current.MainPage.Height - 160;
            }
            else
            {
                matchList.HeightRequest = Application.Current.MainPage.Height - 150;
            }
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            // The loading popup starts before any data request. It is stopped by OnAppearing's
            // load chain or by the timer.
            popupLoadingView.BindingContext = viewModel = new LoadingViewModelcs();
            viewModel.Start();
            liveState = LiveState.Soccer;
            State = TabState.Soccer;

            dateSoccerState = DateState.Now;
            dateBasketState = DateState.Now;

            dateSoccerGlobal = DateTime.Now;
            dateBasketGlobal = DateTime.Now;

            // Soccer is the starting tab, so the date label shows the soccer date.
            tarih.Text = dateSoccerGlobal.ToString("dd.MM.yyyy");
            AllSoccerMatches = new ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX>();
            AllBasketMatches = new ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX>();
            FavoriteMatches = new ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX>();
            SDailySummaries = new ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX>();
            BDailySummaries = new ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX>();
            LiveSoccerMatches = new ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX>();
            LiveBasketMatches = new ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX>();
            FavoriteMatches.Add(new Models.NewGroupedMatchModel.NewMyArrayGroupedX
            {
                LeagueId = "favicon.png",
                LeagueName = AppResources.FAVORILERIM,
            });
            favorites = new FavoritesRoot();
            TimerIsRun = false;
            StateTimer = TimerState.On;
        }
        #endregion

        #region Page Functions

        #region Main Page Events
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The loads run one after another, each starting only when the previous one has
            // finished. OnAppearing does not wait for them, so the live-hub and timer steps below
            // run before these loads complete.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Favorites are fetched ahead of the match lists; the basketball rebuild reads the
                // favorites field when it converts rows.
                await GetFavorites();
                await GetAllSoccerMatches(dateSoccerGlobal.ToString("yyyy-MM-dd"));
                await GetAllBasketballMatches(dateBasketGlobal.ToString("yyyy-MM-dd"));
                await GetSoccerLiveMatches();
                await GetBasketLiveMatches();
                // Placed after all five awaits, so the popup stays visible through the whole first
                // refresh.
                viewModel.Stop();
                return;
            });
            // Back on the live view (after a match page, say), the hub is followed again.
            if (State == TabState.Live)
            {
                GetSoccerMatches();
                GetBasketMatches();
            }
            // The flag is turned back on before TimerIsRun is checked, so a timer still alive from
            // an earlier visit keeps running. If the page is left and shown again within 15
            // seconds, the old timer sees On at its next tick and no second timer is started.
            StateTimer = TimerState.On;
            if (!TimerIsRun)
            {
                RunTimer();
            }
        }
        private void RunTimer()
        {
            // Device.StartTimer repeats the callback while it returns true, and returning false
            // ends it.
            Device.StartTimer(TimeSpan.FromSeconds(15), () =>
            {
                if (StateTimer == TimerState.On)
                {
                    var clearsoccer = false;
                    var clearbasket = false;
                    #region DateChange
                    // Only day and month are compared here. Example: the date is 31.01 and it is
                    // now 01.02, so the months differ; a sport following today moves to 01.02 and
                    // is flagged for a rebuild on this tick.
                    if ((DateTime.Now.Day != dateSoccerGlobal.Day && DateTime.Now.Month == dateSoccerGlobal.Month) || (DateTime.Now.Month != dateSoccerGlobal.Month))
                    {
                        if (dateSoccerState == DateState.Now)
                        {
                            dateSoccerGlobal = DateTime.Now;
                            if (State == TabState.Soccer) tarih.Text = dateSoccerGlobal.ToString("dd.MM.yyyy");
                            clearsoccer = true;
                        }
                    }
                    else if (dateSoccerState != DateState.Now)
                    {
                        // Reached only when day and month already match today, so a picked day
                        // becomes the followed day when it comes round. Example: on 10.03 the user
                        // picks 11.03; on that tick the first check is true but the state is not
                        // Now, so nothing changes. On 11.03 the day, month and year match, the
                        // state becomes Now and the list is rebuilt.
                        if (DateTime.Now.Day == dateSoccerGlobal.Day && DateTime.Now.Month == dateSoccerGlobal.Month && DateTime.Now.Year == dateSoccerGlobal.Year)
                        {
                            dateSoccerState = DateState.Now;
                            clearsoccer = true;
                        }
                    }

                    // The same rules as for soccer, applied to the basketball date and state.
                    if ((DateTime.Now.Day != dateBasketGlobal.Day && DateTime.Now.Month == dateBasketGlobal.Month) || (DateTime.Now.Month != dateBasketGlobal.Month))
                    {
                        if (dateBasketState == DateState.Now)
                        {
                            dateBasketGlobal = DateTime.Now;
                            if (State == TabState.Basket) tarih.Text = dateBasketGlobal.ToString("dd.MM.yyyy");
                            clearbasket = true;
                        }
                    }
                    else if (dateBasketState != DateState.Now)
                    {
                        if (DateTime.Now.Day == dateBasketGlobal.Day && DateTime.Now.Month == dateBasketGlobal.Month && DateTime.Now.Year == dateBasketGlobal.Year)
                        {
                            dateBasketState = DateState.Now;
                            clearbasket = true;
                        }
                    }
                    #endregion
                    // The clear flags carry a detected day change into the loaders as their clear
                    // argument; the basketball loader rebuilds instead of patching when it is
                    // true.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await GetFavorites();
                        await GetAllSoccerMatches(dateSoccerGlobal.ToString("yyyy-MM-dd"), clearsoccer);
                        await GetAllBasketballMatches(dateBasketGlobal.ToString("yyyy-MM-dd"), clearbasket);
                        await GetSoccerLiveMatches();
                        await GetBasketLiveMatches();
                        return;
                    });
                    // The loading popup started in the constructor is stopped once the first
                    // loads finish; stopping it again on each tick is harmless.
                    viewModel.Stop();
                    TimerIsRun = true;
                    return true;
                }
                else
                {
                    // Clearing the flag lets OnAppearing start a fresh timer after this one has
                    // ended.
                    TimerIsRun = false;
                    return false;
                }
            });
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The timer flag is changed here and the timer itself ends on its next tick; the live
            // view's hub connections are stopped.
            StateTimer = TimerState.Off;
            StopLiveMatches();
        }
		#endregion

		#region Task Functions
		/// <summary>
		/// Fetches one day of basketball events and either rebuilds AllBasketMatches or patches its
		/// rows, then mirrors each favorite row into FavoriteMatches[0]. Any exception, including a
		/// failed request, only switches the basketball tab to the no-match view.
		/// </summary>
		private async Task GetAllBasketballMatches(string date, bool clear = false)
		{
			try
			{
				var client = new HttpClient();
				// Only the language part of the UI culture name is sent, so "tr-TR" becomes "tr".
				var currentLang = System.Globalization.CultureInfo.CurrentUICulture.Name.Split('-')[0];
				// The date is expected in yyyy-MM-dd form, which is how both callers format it.
				var json = await client.GetStringAsync("https://api.sportscores.example/api/BasketballV2/BasketballAllEvents/" + currentLang + "?date=" + date);
				var data = JsonConvert.DeserializeObject<Models.GroupedMatchesModel.RootGrouped>(json);
				if (data != null)
				{
					// A full rebuild happens when a day change asked for one or when nothing is
					// loaded yet. The new collection is a separate instance, so it reaches the
					// list only through SetListSource below.
					if (clear || AllBasketMatches.Count == 0)
					{
						AllBasketMatches.Clear();
						AllBasketMatches = new ObservableCollection<Models.NewGroupedMatchModel.NewMyArrayGroupedX>(data.toNewGrouped().toNewMyArrayGroupedXList(favorites));
					}
					else
					{
						#region Güncelleme
						// On the patch path, each incoming event is matched to an existing row by
						// eventId. Events with no existing row are not added here; they appear
						// only after a rebuild.
						foreach (var item in data.Value.myArray)
						{
							foreach (var subItem in item.matchmodeldetails)
							{
								//AllBasketMatches'da var olan eventIdyi team
								var team = AllBasketMatches.FirstOrDefault(x => x.Any(xr => xr.EventId == subItem.eventId));
								if (team != null && team.Count > 0)
								{
									//AllBasketMatches'dan bulunan eventIdyi hazırlanıyor..
									foreach (var newItem in team.Where(xr => xr.EventId == subItem.eventId).ToList())
									{
										//bu event için hazırlıklar yapılıyor
										var StateResult = AppResources.ERT_ERTELENDİ;
										// The starting values double as the fallback: a status
										// that none of the checks below names keeps the postponed
										// text, empty scores and "v".
										var homeScore = "";
										var awayScore = "";
										var centerSplit = "v";
										if (subItem.status == "postponed")
										{
											StateResult = AppResources.ERT_ERTELENDİ;
											homeScore = "";
											awayScore = "";
											centerSplit = "v";
										}
										if (subItem.status == "not_started")
										{
											StateResult = subItem.time;
											homeScore = "";
											awayScore = "";
											centerSplit = "v";
										}
										// Only the live and finished statuses carry scores. Live
										// rows get EventStatus "live", which together with the red
										// EventColor set below marks them.
										if (subItem.status == "live")
										{
											StateResult = subItem.time;
											homeScore = subItem.scoreHome;
											awayScore = subItem.scoreAway;
											centerSplit = "live";
										}
										if (subItem.status == "closed")
										{
											StateResult = AppResources.MS_MAC_SONUCU;
											homeScore = subItem.scoreHome;
											awayScore = subItem.scoreAway;
											centerSplit = "-";
										}
										if (subItem.status == "ended")
										{
											StateResult = AppResources.MS_MAC_SONUCU;
											homeScore = subItem.scoreHome;
											awayScore = subItem.scoreAway;
											centerSplit = "-";
										}
										if (subItem.status == "canceled")
										{
											StateResult = AppResources.IPT_IPTAL_EDILDI;
											homeScore = "";
											awayScore = "";
											centerSplit = "v";
										}
										//daha sonra hazırlanılan özellik değerleri güncelleniyor
										Device.BeginInvokeOnMainThread(() =>
										{
											// These updates are queued to the main thread and run
											// after this loop, each using the values captured for
											// its row. Font weights are reset to medium first, so
											// a finished match can then set its winner in bold.
											newItem.HomeName = subItem.homeName;
											newItem.AwayName = subItem.awayName;
											newItem.HomeFTScore = homeScore;
											newItem.AwayFTScore = awayScore;
											newItem.EventId = subItem.eventId;
											newItem.IddaaCode = subItem.IddaaId;
											newItem.IsIddaaLive = subItem.isIddaaLive;
											newItem.Time = StateResult;
											newItem.HomeId = subItem.homeId;
											newItem.AwayId = subItem.awayId;
											newItem.EventStatus = centerSplit;
											newItem.HomeFontAttr = "FontMontserratMedium";
											newItem.AwayFontAttr = "FontMontserratMedium";
											newItem.EventColor = subItem.status == "live" ? "#ff0000" : "#000000";
											newItem.FavImageVisible = subItem.status == "not_started";
											newItem.AdVisible = false;
											// Bold marks the winner of a finished match. Example:
											// scores 88 and 80 make the home name bold, while 75
											// and 75 leave both names medium. Empty scores skip
											// this step.
											if (subItem.status == "ended" || subItem.status == "closed")
											{
												if (!string.IsNullOrWhiteSpace(newItem.HomeFTScore) && !string.IsNullOrWhiteSpace(newItem.AwayFTScore))
												{
													var HS = Convert.ToInt32(newItem.HomeFTScore);
													var AS = Convert.ToInt32(newItem.AwayFTScore);
													if (HS == AS)
													{
														newItem.HomeFontAttr = newItem.AwayFontAttr = "FontMontserratMedium";
													}
													else if (HS > AS)
													{
														newItem.HomeFontAttr = "FontMontserratBold";
														newItem.AwayFontAttr = "FontMontserratMedium";
													}
													else if (AS > HS)
													{
														newItem.HomeFontAttr = "FontMontserratMedium";
														newItem.AwayFontAttr = "FontMontserratBold";
													}
												}
											}
										});
									}
								}
							}
						}
						#endregion
					}

					// Collects every row flagged IsFav across all groups, in group order.
					var liste = new ObservableCollection<Models.NewGroupedMatchModel.NewMatchmodeldetailGroupedX>();
					// Only the basketball tab's list source is swapped, so a reload while another
					// tab is shown leaves that tab's list untouched.
					if (State == TabState.Basket) SetListSource(AllBasketMatches);
					foreach (var item in AllBasketMatches.Where(x => x.Any(xr => xr.IsFav)))
					{
						foreach (var subitem in item)
						{
							if (subitem.IsFav == true)
							{
								liste.Add(subitem);
							}
						}
					}

					foreach (var item in liste)
					{
						// Favorite rows are keyed by EventId: an existing entry is replaced at its
						// index and any other row is appended. With duplicate ids, the first match
						// is the one replaced.
						if (FavoriteMatches[0].Any(x => x.EventId == item.EventId))
						{
							//Bu item zaten var ama yinede update edelim
							//index numarasını buluyoruz
							int index = FavoriteMatches[0].IndexOf(FavoriteMatches[0].FirstOrDefault(x => x.EventId == item.EventId));
							// GameType is set on the source row before copying, so both the list
							// row and its favorites copy carry "B".
							item.GameType = "B";
							// A new object is stored rather than the list row itself, so the
							// favorites group holds its own copies that later patches to
							// AllBasketMatches do not change. Assigning by index replaces the
							// entry in place.
							FavoriteMatches[0][index] = new Models.NewGroupedMatchModel.NewMatchmodeldetailGroupedX
							{
								HomeId = item.HomeId,
								AdPlace = item.AdPlace,
								LeagueId = item.LeagueId,
								AwayId = item.AwayId,
								EventId = item.EventId,
								HomeName = item.HomeName,
								AwayName = item.AwayName,
								HomeHalfTimeScore = item.HomeHalfTimeScore,
								AwayHalfTimeScore = item.AwayHalfTimeScore,
								HomeFTScore = item.HomeFTScore,
								AwayFTScore = item.AwayFTScore,
								HomeRedCardImage = item.HomeRedCardImage,
								AwayRedCardImage = item.AwayRedCardImage,
								HomeRedCard = item.HomeRedCard,
								AwayRedCard = item.AwayRedCard,
								EventStatus = item.EventStatus,
								Minute = item.Minute,
								Statistics = item.Statistics,
								IddaaCode = item.IddaaCode,
								IsIddaaLive = item.IsIddaaLive,
								Time = item.Time,
								HomeFontAttr = item.HomeFontAttr,
								AwayFontAttr = item.AwayFontAttr,
								EventColor = item.EventColor,
								FavImage = item.FavImage,
								IsFav = item.IsFav,
								FavImageVisible = item.FavImageVisible,
								GameType = item.GameType,
								AdVisible = item.AdVisible
							};
						}
						else
						{
							// Appended favorites keep the order in which liste produced them.
							item.GameType = "B";
							FavoriteMatches[0].Add(new Models.NewGroupedMatchModel.NewMatchmodeldetailGroupedX
							{
								HomeId = item.HomeId,
								AdPlace = item.AdPlace,
								LeagueId = item.LeagueId,
								AwayId = item.AwayId,
								EventId = item.EventId,
								HomeName = item.HomeName,
								AwayName = item.AwayName,
								HomeHalfTimeScore = item.HomeHalfTimeScore,
								AwayHalfTimeScore = item.AwayHalfTimeScore,
								HomeFTScore = item.HomeFTScore,
								AwayFTScore = item.AwayFTScore,
								HomeRedCardImage = item.HomeRedCardImage,
								AwayRedCardImage = item.AwayRedCardImage,
								HomeRedCard = item.HomeRedCard,
								AwayRedCard = item.AwayRedCard,
								EventStatus = item.EventStatus,
								Minute = item.Minute,
								Statistics = item.Statistics,
								IddaaCode = item.IddaaCode,
								IsIddaaLive = item.IsIddaaLive,
								Time = item.Time,
								HomeFontAttr = item.HomeFontAttr,
								AwayFontAttr = item.AwayFontAttr,
								EventColor = item.EventColor,
								FavImage = item.FavImage,
								IsFav = item.IsFav,
								FavImageVisible = item.FavImageVisible,
								GameType = item.GameType,
								AdVisible = item.AdVisible
							});
						}
					}
				}
				else
				{
					//ve liste boş ise no match edelim
					if (State == TabState.Basket)
					{
						// Null deserialized data hides the list only while the basketball tab is
						// shown.
						matchList.IsVisible = false;
						NoMatch.IsVisible = true;
					}
				}
			}
			catch (Exception)
			{
				// A failure in the request, the parsing or the favorites copy ends here and is
				// handled the same way as null data.
				if (State == TabState.Basket)
				{
					matchList.IsVisible = false;
					NoMatch.IsVisible = true;
				}
			}
		}
		#endregion

        #endregion
	}
}
