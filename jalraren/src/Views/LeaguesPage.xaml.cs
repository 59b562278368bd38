/*
 * Shows one league season loaded from an HTTP API, with a tab for each of four tables. The public
 * constructor builds the lists and starts GetData. GetData awaits the standings first, because
 * ExecutePointTableCommand stores the raw answer in responsepuantable and sets order, which the
 * later loads are given. GetGroups turns that stored answer into the overall, home and away tables
 * of one group. It runs at once when the season has a single group, and otherwise after a pick in
 * the group picker, without a new request. Derived pages use the protected constructor and then
 * UseLeagueControls to bind the named controls of their own layout.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using System.Net.Http;
using jalraren.Models;
using jalraren.Models.LeagueGroups;
using jalraren.Resources;
using static jalraren.Models.NewGroupedMatchModel;
using static jalraren.Models.SchuldeSoccer;
using static jalraren.Models.SeasonTables;
using FFImageLoading.Forms;
using Xamarin.Forms.Xaml;
using System.CodeDom.Compiler;

namespace jalraren.Views
{
    public partial class LeaguesPage : ContentPage
    {
		protected string leaguid { get; set; }
		public List<EstimateUI> Estimatelist;
		/// <summary>
		/// Items of the group picker, one per group of the first standings entry and in the same
		/// order, so a picker index is also a group index in the parsed answer.
		/// </summary>
		public List<CboViewModel> lastLeagueGroups;
		/// <summary>
		/// Stage order of the shown group, set by ExecutePointTableCommand and again by GetGroups
		/// on each group pick; GetData passes it to the schedule and prediction loads.
		/// </summary>
		public int order;
		/// <summary>
		/// Full id string of the group GetGroups last drew, taken whole rather than split on ':'.
		/// </summary>
		public string groupid;
		public int roundnumber;
		// The last standings answer, which GetGroups re-parses when another group is picked.
		protected string responsepuantable;
		public ObservableCollection<NewMatchmodeldetailGroupedX> SchuldeTable { get; set; }
		public ObservableCollection<PlayerStatistics> StatisticsTable { get; set; }
		public ObservableCollection<BasicSeasonTableLast> BSeasonTable { get; set; }
		public ObservableCollection<BasicSeasonTableLast> BSeasonTableHome { get; set; }
		public ObservableCollection<BasicSeasonTableLast> BSeasonTableAway { get; set; }
		public ObservableCollection<EstimateGroup> PredictionTable { get; set; }
		protected RootEstimate estimateall { get; set; }
		protected RootEstimate estimate { get; set; }
		protected RootSchulde testReturner { get; set; }
		protected RootSchulde fixturall { get; set; }
		protected RootPlayerStats playerstats { get; set; }
		protected List<string> istatistcsname { get; set; }
		protected List<string> istatistcstype { get; set; }
		// The seasons the season picker offers; an Id has the form "sr:season:N".
		protected List<Season> seasonlist { get; set; }

		/// <summary>
		/// Creates the lists. Euro2020Page and Euro2020LeftPage derive from this page: they load their
		/// own layout and then call UseLeagueControls.
		/// </summary>
		protected LeaguesPage()
		{
			PredictionTable=new ObservableCollection<EstimateGroup>();
			BSeasonTable=new ObservableCollection<BasicSeasonTableLast>();
			BSeasonTableHome=new ObservableCollection<BasicSeasonTableLast>();
			BSeasonTableAway=new ObservableCollection<BasicSeasonTableLast>();
			lastLeagueGroups=new List<CboViewModel>();
			estimateall=new RootEstimate();
			SchuldeTable=new ObservableCollection<NewMatchmodeldetailGroupedX>();
			StatisticsTable=new ObservableCollection<PlayerStatistics>();
			Estimatelist=new List<EstimateUI>();
			// Starts with empty lists under Value rather than a null Value; testReturner and
			// fixturall below are set up the same way.
			estimate=new RootEstimate() { Value=new ValueEstimate() { SportEventProbabilities=new List<SportEventProbability>() } };
			playerstats=new RootPlayerStats();
			testReturner=new RootSchulde() { Value=new ValueSchulde() { Schedules=new List<Schulde>() } };
			fixturall=new RootSchulde() { Value=new ValueSchulde() { Schedules=new List<Schulde>() } };
			// Parallel to istatistcstype: the picker shows these two names, and the entry at the
			// same index in the next list is the matching key, so the two lists must keep the same
			// order and length.
			istatistcsname=new List<string> { AppResources.GOL_KRALLIGI,AppResources.ASIST_KRALLIGI };
			istatistcstype=new List<string> { "goals","assists" };
			seasonlist=new List<Season>();
		}

		/// <summary>
		/// The centre of one league season: standings, fixtures, leaders and predictions. news is the
		/// flag Euro2020Page has for its news tab; this page has no news tab, so it is not used.
		/// </summary>
		public LeaguesPage(string LeagueId,string LeagueFlag,string LeagueName,bool news) : this()
		{
			leaguid=LeagueId;
			// leaguid is set before InitializeComponent, and the lists above already exist when
			// the layout binds.
			InitializeComponent();
			NavigationPage.SetBackButtonTitle(this,AppResources.GERI);
			this.Title=LeagueName;
			imgLeagueFlag.Source=LeagueFlag;
			lblLeagueName.Text=LeagueName;
			typepicker.ItemsSource=istatistcsname;
			// The picker gets the still-empty list here; GetData later swaps in a new list object,
			// so it has to set ItemsSource again.
			seapicker.ItemsSource=seasonlist;
			LoadRowTemplates();
			// Not awaited: the constructor returns at once and the tabs fill in as each request
			// finishes.
			GetData();
		}

		/// <summary>
		/// Loads the season leaguid, one request after another: the standings first, since they set
		/// the stage order the fixtures and predictions use. The season picker calls it again.
		/// </summary>
		private async void GetData()
		{
			// Passing 0,0 reads the first standings entry and sets order from its first group; the
			// two awaits below run only after this finishes, so they see that order.
			await ExecutePointTableCommand(leaguid,0,0);
			await ExecutePlayerStats(leaguid);
			await ExecuteScheduleCommand(leaguid,order);
			// The season picker lists the competition's seasons, newest first.
			if(seasonlist.Count==0)
			{
				try
				{
					HttpClient client=new HttpClient();
					// The request language is the part of the UI culture name before the first
					// '-', so "tr-TR" gives "tr" and "en-US" gives "en".
					var lang=CultureInfo.CurrentUICulture.Name.Split('-')[0];
					// The assignment replaces the field with a new list, which the picker does not
					// see until the next line sets ItemsSource.
					seasonlist=Newtonsoft.Json.JsonConvert.DeserializeObject<BaseModel<List<Season>>>(await client.GetStringAsync("https://api.example/api/StatisticsV2/Leagues/Seasons/"+lang+"?SeasonId="+leaguid)).Value;
					seapicker.ItemsSource=seasonlist;
				}
				catch(Exception ex)
				{
				}
			}
			// Runs last, with order as left by the standings load, or by a group pick that
			// finished in the meantime.
			await GetPrediction(leaguid,order);
		}

		/// <summary>
		/// Gives each list its row layout.
		/// </summary>
		private void LoadRowTemplates()
		{
			// StandingsRow and LiveFlowCellTemplate are given this page as root before their
			// LoadDataTemplate methods become the row factories.
			CouponCollectionView.ItemTemplate=new DataTemplate(new StandingsRow { root=this }.LoadDataTemplate);
			lvStandingStatus.ItemTemplate=CreateStatusLegendTemplate();
			matches.ItemTemplate=new DataTemplate(CreateMatchCell);
			PlayerTable.ItemTemplate=new DataTemplate(LoadStandingsCell);
			estimatematchlist.GroupHeaderTemplate=new DataTemplate(LoadRoundCell);
			estimatematchlist.ItemTemplate=new DataTemplate(new LiveFlowCellTemplate { root=this }.LoadDataTemplate);
		}

		/// <summary>
		/// For a page that derives from this one and loads its own layout: the loaders and handlers
		/// shared with it use this page's fields, so these take the controls of that layout by name,
		/// and its lists get this page's row layouts (the page may then set its own).
		/// </summary>
		protected void UseLeagueControls()
		{
			// Each control field is reassigned from the derived page's own layout by name. If a
			// name is missing there, FindByName leaves the field null.
			header=this.FindByName<StackLayout>("header");
			CouponCollectionView=this.FindByName<CollectionView>("CouponCollectionView");
			lvStandingStatus=this.FindByName<ListView>("lvStandingStatus");
			teamAdversite=this.FindByName<StackLayout>("teamAdversite");
			puanerrorbanner=this.FindByName<AdsImage>("puanerrorbanner");
			pckGruplar=this.FindByName<Picker>("pckGruplar");
			puanbtnlayout=this.FindByName<StackLayout>("puanbtnlayout");
			teamAdversite2=this.FindByName<StackLayout>("teamAdversite2");
			fiksturerrorbanner=this.FindByName<AdsImage>("fiksturerrorbanner");
			fiksturpicker=this.FindByName<StackLayout>("fiksturpicker");
			fixpicker=this.FindByName<Picker>("fixpicker");
			headerfikstur=this.FindByName<StackLayout>("headerfikstur");
			prebtn=this.FindByName<StackLayout>("prebtn");
			hafta=this.FindByName<Label>("hafta");
			nextbtn=this.FindByName<StackLayout>("nextbtn");
			matches=this.FindByName<ListView>("matches");
			teamAdversite3=this.FindByName<StackLayout>("teamAdversite3");
			istatistikerrorbanner=this.FindByName<AdsImage>("istatistikerrorbanner");
			pickeristatistik=this.FindByName<StackLayout>("pickeristatistik");
			typepicker=this.FindByName<Picker>("typepicker");
			headerstatistcs=this.FindByName<Grid>("headerstatistcs");
			sc1=this.FindByName<Label>("sc1");
			PlayerTable=this.FindByName<ListView>("PlayerTable");
			prepicker=this.FindByName<Picker>("prepicker");
			teamAdversite4=this.FindByName<StackLayout>("teamAdversite4");
			tahminerrorbanner=this.FindByName<AdsImage>("tahminerrorbanner");
			estimatematchlist=this.FindByName<ListView>("estimatematchlist");
			// The protected constructor sets no row layouts, so a derived page's lists get them
			// only through this call.
			LoadRowTemplates();
		}

		/// <summary>
		/// Tab switch: shows the tab of the tapped button and marks that button.
		/// </summary>
		private void Button_Clicked(object sender,EventArgs e)
		{
			Button btn=sender as Button;
			// The four tab buttons share this handler: the tapped one turns teal and the rest
			// black, and exactly the matching tab stays visible.
			foreach(Button tab in new[] { puanbtn,fiksturbtn,golbtn,tahminbtn })
			{
				tab.TextColor=tab==btn ? Color.FromHex("#009bb4") : Color.Black;
			}
			PointTable.IsVisible=btn==puanbtn;
			FiksturTable.IsVisible=btn==fiksturbtn;
			StatisticsTab.IsVisible=btn==golbtn;
			EstimateTab.IsVisible=btn==tahminbtn;
		}

		/// <summary>
		/// Tapping the group label opens the group picker by giving it focus, so selection goes
		/// through the picker's own dialog.
		/// </summary>
		protected async void TapGestureRecognizer_Tapped_2(System.Object sender,System.EventArgs e)
		{
			pckGruplar.Focus();
		}

		/// <summary>
		/// Points the standings list back at the full table and restores the "All" highlight, in the
		/// colours of btnHome_Clicked and btnAway_Clicked.
		/// </summary>
		private async void btnAll_Clicked(object sender,EventArgs e)
		{
			// The same list control also shows the home and away lists, so "All" only swaps its
			// ItemsSource back; no data is reloaded.
			CouponCollectionView.ItemsSource=BSeasonTable;
			frmgeneral.CornerRadius=5;
			frmgeneral.Padding=new Thickness(2,2,2,2);
			frmgeneral.OutlineColor=Color.DarkGoldenrod;
			btnAll.BackgroundColor=Color.FromHex("#353b48");
			frmhome.Padding=new Thickness(0,0,0,0);
			frmhome.OutlineColor=Color.FromHex("#000000");
			btnHome.BackgroundColor=Color.FromHex("#101010");
			frmaway.Padding=new Thickness(0,0,0,0);
			frmaway.OutlineColor=Color.FromHex("#000000");
			btnAway.BackgroundColor=Color.FromHex("#101010");
		}

		/// <summary>
		/// Reads the index from pckGruplar, not from sender. Because lastLeagueGroups was built in
		/// the order of the answer's groups, that index selects the same group in GetGroups.
		/// </summary>
		public void Picker_SelectedIndexChanged(object sender,EventArgs e)
		{
			var picker=(Picker)sender;
			int selectedIndex=pckGruplar.SelectedIndex;
			GetGroups(0,selectedIndex);
		}

		/// <summary>
		/// Rebuilds the standings of group GroupId from the stored responsepuantable. BSeasonTable
		/// is built from standings[standing], and home and away always come from entries 1 and 2.
		/// Any failure, such as an index past the end of the parsed lists, ends in the outer catch,
		/// which hides the table and shows the ad banner.
		/// </summary>
		public async void GetGroups(int standing,int GroupId)
		{
			try
			{
				Models.SeasonTables.RootSeason seasonRoot=Newtonsoft.Json.JsonConvert.DeserializeObject<Models.SeasonTables.RootSeason>(responsepuantable);
				// order always comes from the first standings entry, whatever standing is.
				this.order=seasonRoot.Value.standings[0].groups[GroupId].stage.order;

				CouponCollectionView.IsVisible=false;

				// Each distinct current_outcome gets the next colour, in order of first
				// appearance. For outcomes A, B, A, C that gives A #004682, B #1ea8ec and C
				// #7f0029. From the seventh distinct outcome on, the colour is #000000.
				List<string> lstColors=new List<string>() { "#004682", "#1ea8ec", "#7f0029", "#b8860b", "#bd0000", "#ff4141" };
				Dictionary<string,string> outComeColor=new Dictionary<string, string>();

				if(seasonRoot!=null)
				{
					header.IsVisible=true;
					teamAdversite.IsVisible=false;
					this.BSeasonTable.Clear();
					this.BSeasonTableHome.Clear();
					this.BSeasonTableAway.Clear();

					List<jalraren.Models.StandingColorList> lstStandingColors=new List<jalraren.Models.StandingColorList>();
					// If this loop fails partway, the colours found so far are kept and the
					// remaining rows keep the default #f8f8ff.
					try
					{
						var colorIndex=0;
						foreach(Models.SeasonTables.Standing2 teamStanding in seasonRoot.Value.standings[standing].groups[GroupId].standings)
						{
							if(teamStanding.current_outcome!=null)
							{
								// The first outcome is added here, and the ContainsKey test below
								// then skips it, so it is not added twice.
								if(outComeColor.Count()==0)
								{
									outComeColor.Add(teamStanding.current_outcome,lstColors[colorIndex]);
									colorIndex++;
								}
								if(outComeColor.Count()>0)
								{
									if(!outComeColor.ContainsKey(teamStanding.current_outcome))
									{
										if(colorIndex>=lstColors.Count)
										{
											outComeColor.Add(teamStanding.current_outcome,"#000000");
										}
										else
										{
											outComeColor.Add(teamStanding.current_outcome,lstColors[colorIndex]);
										}
										colorIndex++;
									}
								}
							}
						}
					}
					catch(Exception)
					{
					}

					groupid=seasonRoot.Value.standings[0].groups[GroupId].id.ToString();
					for(var i=0; i<seasonRoot.Value.standings[standing].groups[GroupId].standings.Count; i++)
					{
						// The flag image name is the third ':'-separated part of the competitor
						// id; an id with fewer parts throws here and lands in the outer catch.
						var teamid=seasonRoot.Value.standings[standing].groups[GroupId].standings[i].competitor.id.ToString().Split(':');
						var tableRow=new BasicSeasonTableLast
						{
							id=seasonRoot.Value.standings[standing].groups[GroupId].standings[i].competitor.id,
							Flag="https://images.example/images/Soccer/teams/"+teamid[2].ToString()+".png",
							ListNum=(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].rank).ToString(),
							Team=seasonRoot.Value.standings[standing].groups[GroupId].standings[i].competitor.name,
							Ended=(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].played).ToString(),
							Winned=(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].win).ToString(),
							Drawed=(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].draw).ToString(),
							Lossed=(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].loss).ToString(),
							Golaed=(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].goals_for).ToString(),
							Eated=(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].goals_against).ToString(),
							Averaged=(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].goals_diff).ToString(),
							Points=(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].points).ToString(),
							OutComeColor="#f8f8ff"
						};

						if(outComeColor!=null&&outComeColor.Count>0&&!string.IsNullOrEmpty(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].current_outcome)&&outComeColor.Keys.Contains(seasonRoot.Value.standings[standing].groups[GroupId].standings[i].current_outcome))
						{
							var colorEntry=outComeColor.FirstOrDefault(x => x.Key==seasonRoot.Value.standings[standing].groups[GroupId].standings[i].current_outcome);
							tableRow.OutComeColor=colorEntry.Value;
							// Adds one legend entry per outcome, the first time a row with it
							// appears, so the legend follows table order.
							if(lstStandingColors.Where(x => x.Status==colorEntry.Key).ToList().Count()==0) lstStandingColors.Add(new jalraren.Models.StandingColorList { BgColor=colorEntry.Value,Status=colorEntry.Key });
						}

						BSeasonTable.Add(tableRow);
					}

					var standingColorList=lstStandingColors.Distinct().ToList();
					if(standingColorList!=null&&standingColorList.Count>0)
					{
						lvStandingStatus.IsVisible=true;
						lvStandingStatus.ItemsSource=standingColorList;
						// 25 points per legend entry: three outcomes give 75.
						lvStandingStatus.HeightRequest=standingColorList==null||standingColorList.Count==0 ? 0 : standingColorList.Count*25;
					}
					else
					{
						lvStandingStatus.IsVisible=false;
						lvStandingStatus.ItemsSource=null;
						lvStandingStatus.HeightRequest=0;
					}

					// Home and away come from standings entries 1 and 2. A season without them
					// throws here and hides the All, Home and Away buttons, and the overall table
					// still shows. If entry 1 exists but entry 2 does not, the home list stays
					// filled and the away list stays empty.
					try
					{
						for(int i=0; i<seasonRoot.Value.standings[1].groups[GroupId].standings.Count; i++)
						{
							var teamid=seasonRoot.Value.standings[1].groups[GroupId].standings[i].competitor.id.ToString().Split(':');
							BSeasonTableHome.Add(new BasicSeasonTableLast
							{
								id=seasonRoot.Value.standings[1].groups[GroupId].standings[i].competitor.id,
								Flag="https://images.example/images/Soccer/teams/"+teamid[2].ToString()+".png",
								ListNum=(seasonRoot.Value.standings[1].groups[GroupId].standings[i].rank).ToString(),
								Team=seasonRoot.Value.standings[1].groups[GroupId].standings[i].competitor.name,
								Ended=(seasonRoot.Value.standings[1].groups[GroupId].standings[i].played).ToString(),
								Winned=(seasonRoot.Value.standings[1].groups[GroupId].standings[i].win).ToString(),
								Drawed=(seasonRoot.Value.standings[1].groups[GroupId].standings[i].draw).ToString(),
								Lossed=(seasonRoot.Value.standings[1].groups[GroupId].standings[i].loss).ToString(),
								Golaed=(seasonRoot.Value.standings[1].groups[GroupId].standings[i].goals_for).ToString(),
								Eated=(seasonRoot.Value.standings[1].groups[GroupId].standings[i].goals_against).ToString(),
								Averaged=(seasonRoot.Value.standings[1].groups[GroupId].standings[i].goals_diff).ToString(),
								Points=(seasonRoot.Value.standings[1].groups[GroupId].standings[i].points).ToString(),
								OutComeColor="#f8f8ff"
							});
						}

						for(int i=0; i<seasonRoot.Value.standings[2].groups[GroupId].standings.Count; i++)
						{
							var teamid=seasonRoot.Value.standings[2].groups[GroupId].standings[i].competitor.id.ToString().Split(':');
							BSeasonTableAway.Add(new BasicSeasonTableLast
							{
								id=seasonRoot.Value.standings[2].groups[GroupId].standings[i].competitor.id,
								Flag="https://images.example/images/Soccer/teams/"+teamid[2].ToString()+".png",
								ListNum=(seasonRoot.Value.standings[2].groups[GroupId].standings[i].rank).ToString(),
								Team=seasonRoot.Value.standings[2].groups[GroupId].standings[i].competitor.name,
								Ended=(seasonRoot.Value.standings[2].groups[GroupId].standings[i].played).ToString(),
								Winned=(seasonRoot.Value.standings[2].groups[GroupId].standings[i].win).ToString(),
								Drawed=(seasonRoot.Value.standings[2].groups[GroupId].standings[i].draw).ToString(),
								Lossed=(seasonRoot.Value.standings[2].groups[GroupId].standings[i].loss).ToString(),
								Golaed=(seasonRoot.Value.standings[2].groups[GroupId].standings[i].goals_for).ToString(),
								Eated=(seasonRoot.Value.standings[2].groups[GroupId].standings[i].goals_against).ToString(),
								Averaged=(seasonRoot.Value.standings[2].groups[GroupId].standings[i].goals_diff).ToString(),
								Points=(seasonRoot.Value.standings[2].groups[GroupId].standings[i].points).ToString(),
								OutComeColor="#f8f8ff"
							});
						}

						puanbtnlayout.IsVisible=true;
					}
					catch(Exception ex)
					{
						puanbtnlayout.IsVisible=false;
					}
					
					// 30 points per row plus the legend plus 30: 20 teams and a 75 legend give
					// 705.
					CouponCollectionView.HeightRequest=(BSeasonTable.Count*30)+lvStandingStatus.HeightRequest+30;
					CouponCollectionView.ItemsSource=BSeasonTable;
					CouponCollectionView.IsVisible=true;
				}
				else
				{
					header.IsVisible=false;
					puanbtnlayout.IsVisible=false;
					CouponCollectionView.IsVisible=false;
					teamAdversite.IsVisible=true;
					puanerrorbanner.AdPlace="SoccerLeagueCenter";
				}
			}
			catch(Exception ex)
			{
				header.IsVisible=false;
				puanbtnlayout.IsVisible=false;
				CouponCollectionView.IsVisible=false;
				teamAdversite.IsVisible=true;
				puanerrorbanner.AdPlace="SoccerLeagueCenter";
			}
			finally
			{
				// Clears the busy flag even when drawing fails.
				IsBusy=false;
			}
		}

		/// <summary>
		/// Fetches the season standings for LeagueId, keeps the raw answer for GetGroups, and
		/// either fills the group picker or draws the only group. GroupId only picks the group that
		/// order is read from, and standing only picks the entry whose group count is tested. Any
		/// failure shows the ad banner in place of the table.
		/// </summary>
		public async Task ExecutePointTableCommand(string LeagueId,int standing,int GroupId)
		{
			IsBusy=true;

			try
			{
				// Both lists are emptied before the request, so a failed load leaves no rows or
				// groups from the previous season behind.
				this.BSeasonTable.Clear();
				this.lastLeagueGroups.Clear();

				HttpClient client=new HttpClient();
				var lang=CultureInfo.CurrentUICulture.Name.Split('-')[0];
				var response=await client.GetStringAsync("https://api.example/api/StatisticsV2/Leagues/SeasonTable/"+ lang + "?SeasonId=" + LeagueId);
				// Stored before parsing, so GetGroups can draw any group later without a new
				// request.
				this.responsepuantable=response;
				Models.SeasonTables.RootSeason seasonRoot=Newtonsoft.Json.JsonConvert.DeserializeObject<Models.SeasonTables.RootSeason>(response);
				this.order=seasonRoot.Value.standings[0].groups[GroupId].stage.order;

				if(seasonRoot!=null)
				{
					header.IsVisible=true;
					CouponCollectionView.IsVisible=true;
					teamAdversite.IsVisible=false;

					// Several groups: the picker lists the first entry's groups, each with the
					// number after the second ':' of its id as Id. A non-numeric part makes
					// Convert.ToInt32 throw and ends in the catch below.
					if(seasonRoot.Value.standings[standing].groups.Count>1)
					{
						foreach(Models.SeasonTables.Group group in seasonRoot.Value.standings[0].groups)
						{
							var idParts=group.id.Split(':');
							lastLeagueGroups.Add(new Models.LeagueGroups.CboViewModel() { Id=Convert.ToInt32(idParts[2]),Name=group.name });
						}
						(pckGruplar.Parent as StackLayout).IsVisible=true;
						pckGruplar.ItemsSource=lastLeagueGroups;
						// The table is drawn only when this selection change reaches GetGroups
						// through the picker's SelectedIndexChanged event; no GetGroups call is
						// made here.
						pckGruplar.SelectedIndex=0;
					}
					else
					{
						// Single group: the table is drawn at once. GetGroups is async void, so
						// this method does not wait for it, and its finally may clear IsBusy
						// first.
						GetGroups(0,0);
					}
				}
				else
				{
					header.IsVisible=false;
					puanbtnlayout.IsVisible=false;
					CouponCollectionView.IsVisible=false;
					teamAdversite.IsVisible=true;
					puanerrorbanner.AdPlace="SoccerLeagueCenter";
				}
			}
			catch(Exception ex)
			{
				header.IsVisible=false;
				puanbtnlayout.IsVisible=false;
				CouponCollectionView.IsVisible=false;
				teamAdversite.IsVisible=true;
				puanerrorbanner.AdPlace="SoccerLeagueCenter";
			}
			finally
			{
				// Clears the busy flag set at the top, whether the load worked or not.
				IsBusy=false;
			}
		}
	}
}
