using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Azure.NotificationHubs;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using System.Net.Http;
using jalraren.Models;
using jalraren.Models.SeasonTables;
using FFImageLoading.Forms;
using Plugin.InAppBilling;
using Xamarin.Forms.Xaml;
using System.CodeDom.Compiler;

namespace jalraren.Views
{
    public partial class LeaguesPage : ContentPage
    {
		public async void GetGroups(int standing,int GroupId)
		{
			try
			{
				// Re-parses the JSON cached by ExecutePointTableCommand rather than fetching
				// again, so it has to run after that method has stored responsepuantable.
				Models.SeasonTables.RootSeason testReturner=Newtonsoft.Json.JsonConvert.DeserializeObject<Models.SeasonTables.RootSeason>(responsepuantable);
				// The stage order always comes from the first standing, whatever standing index
				// was passed in.
				this.order=testReturner.Value.standings[0].groups[GroupId].stage.order;

				CouponCollectionView.IsVisible=false;

				// Outcome colours are handed out in first-seen order. Outcomes beyond the sixth
				// all get black, so two such outcomes share the same legend colour.
				List<string> lstColors=new List<string>() { "#004682", "#1ea8ec", "#7f0029", "#b8860b", "#bd0000", "#ff4141" };
				Dictionary<string,string> outComeColor=new Dictionary<string, string>();

				if(testReturner!=null)
				{
					header.IsVisible=true;
					teamAdversite.IsVisible=false;
					this.BSeasonTable.Clear();
					this.BSeasonTableHome.Clear();
					this.BSeasonTableAway.Clear();

					List<jalraren.Models.StandingColorList> lstStandingColors=new List<jalraren.Models.StandingColorList>();
					try
					{
						var y=0;
						foreach(Models.SeasonTables.Standing2 stnd in testReturner.Value.standings[standing].groups[GroupId].standings)
						{
							// Teams with no current outcome take no colour slot and keep the
							// default row background.
							if(stnd.current_outcome!=null)
							{
								// The first outcome found takes colour 0. The ContainsKey check
								// below then skips it because it is already present.
								if(outComeColor.Count()==0)
								{
									outComeColor.Add(stnd.current_outcome,lstColors[y]);
									y++;
								}
								if(outComeColor.Count()>0)
								{
									if(!outComeColor.ContainsKey(stnd.current_outcome))
									{
										if(y>=lstColors.Count)
										{
											outComeColor.Add(stnd.current_outcome,"#000000");
										}
										else
										{
											outComeColor.Add(stnd.current_outcome,lstColors[y]);
										}
										y++;
									}
								}
							}
						}
					}
					catch(Exception)
					{
					}

					// The group id is read from the first standing, while the rows below read from
					// the standing passed in.
					groupid=testReturner.Value.standings[0].groups[GroupId].id.ToString();
					for(var i=0; i<testReturner.Value.standings[standing].groups[GroupId].standings.Count; i++)
					{
						// Competitor ids are colon-separated, and the third segment names the flag
						// image. An id with fewer than three parts throws and sends the page to
						// the banner state.
						var teamid=testReturner.Value.standings[standing].groups[GroupId].standings[i].competitor.id.ToString().Split(':');
						var repository=new BasicSeasonTableLast
						{
							id=testReturner.Value.standings[standing].groups[GroupId].standings[i].competitor.id,
							Flag="https://images.example/images/Soccer/teams/"+teamid[2].ToString()+".png",
							ListNum=(testReturner.Value.standings[standing].groups[GroupId].standings[i].rank).ToString(),
							Team=testReturner.Value.standings[standing].groups[GroupId].standings[i].competitor.name,
							Ended=(testReturner.Value.standings[standing].groups[GroupId].standings[i].played).ToString(),
							Winned=(testReturner.Value.standings[standing].groups[GroupId].standings[i].win).ToString(),
							Drawed=(testReturner.Value.standings[standing].groups[GroupId].standings[i].draw).ToString(),
							Lossed=(testReturner.Value.standings[standing].groups[GroupId].standings[i].loss).ToString(),
							Golaed=(testReturner.Value.standings[standing].groups[GroupId].standings[i].goals_for).ToString(),
							Eated=(testReturner.Value.standings[standing].groups[GroupId].standings[i].goals_against).ToString(),
							Averaged=(testReturner.Value.standings[standing].groups[GroupId].standings[i].goals_diff).ToString(),
							Points=(testReturner.Value.standings[standing].groups[GroupId].standings[i].points).ToString(),
							OutComeColor="#f8f8ff"
						};

						// Only rows whose outcome got a colour above are tinted. Each outcome is
						// added to the legend once, on its first matching row.
						if(outComeColor!=null&&outComeColor.Count>0&&!string.IsNullOrEmpty(testReturner.Value.standings[standing].groups[GroupId].standings[i].current_outcome)&&outComeColor.Keys.Contains(testReturner.Value.standings[standing].groups[GroupId].standings[i].current_outcome))
						{
							var s_color=outComeColor.FirstOrDefault(x => x.Key==testReturner.Value.standings[standing].groups[GroupId].standings[i].current_outcome);
							repository.OutComeColor=s_color.Value;
							if(lstStandingColors.Where(x => x.Status==s_color.Key).ToList().Count()==0) lstStandingColors.Add(new jalraren.Models.StandingColorList { BgColor=s_color.Value,Status=s_color.Key });
						}

						BSeasonTable.Add(repository);
					}

					// The legend already holds unique statuses. Distinct adds nothing more,
					// because it compares references of newly created objects.
					var standingColorList=lstStandingColors.Distinct().ToList();
					if(standingColorList!=null&&standingColorList.Count>0)
					{
						lvStandingStatus.IsVisible=true;
						lvStandingStatus.ItemsSource=standingColorList;
						// Each legend row gets 25 units of height. For example, 3 outcomes give
						// 75.
						lvStandingStatus.HeightRequest=standingColorList==null||standingColorList.Count==0 ? 0 : standingColorList.Count*25;
					}
					else
					{
						lvStandingStatus.IsVisible=false;
						lvStandingStatus.ItemsSource=null;
						lvStandingStatus.HeightRequest=0;
					}

					try
					{
						// Home and away tables are read from the fixed standing indexes 1 and 2.
						// If either is missing, the exception hides the home/away buttons instead
						// of failing the whole page.
						for(int i=0; i<testReturner.Value.standings[1].groups[GroupId].standings.Count; i++)
						{
							var teamid=testReturner.Value.standings[1].groups[GroupId].standings[i].competitor.id.ToString().Split(':');
							BSeasonTableHome.Add(new BasicSeasonTableLast
							{
								id=testReturner.Value.standings[1].groups[GroupId].standings[i].competitor.id,
								Flag="https://images.example/images/Soccer/teams/"+teamid[2].ToString()+".png",
								ListNum=(testReturner.Value.standings[1].groups[GroupId].standings[i].rank).ToString(),
								Team=testReturner.Value.standings[1].groups[GroupId].standings[i].competitor.name,
								Ended=(testReturner.Value.standings[1].groups[GroupId].standings[i].played).ToString(),
								Winned=(testReturner.Value.standings[1].groups[GroupId].standings[i].win).ToString(),
								Drawed=(testReturner.Value.standings[1].groups[GroupId].standings[i].draw).ToString(),
								Lossed=(testReturner.Value.standings[1].groups[GroupId].standings[i].loss).ToString(),
								Golaed=(testReturner.Value.standings[1].groups[GroupId].standings[i].goals_for).ToString(),
								Eated=(testReturner.Value.standings[1].groups[GroupId].standings[i].goals_against).ToString(),
								Averaged=(testReturner.Value.standings[1].groups[GroupId].standings[i].goals_diff).ToString(),
								Points=(testReturner.Value.standings[1].groups[GroupId].standings[i].points).ToString(),
								OutComeColor="#f8f8ff"
							});
						}

						for(int i=0; i<testReturner.Value.standings[2].groups[GroupId].standings.Count; i++)
						{
							var teamid=testReturner.Value.standings[2].groups[GroupId].standings[i].competitor.id.ToString().Split(':');
							BSeasonTableAway.Add(new BasicSeasonTableLast
							{
								id=testReturner.Value.standings[2].groups[GroupId].standings[i].competitor.id,
								Flag="https://images.example/images/Soccer/teams/"+teamid[2].ToString()+".png",
								ListNum=(testReturner.Value.standings[2].groups[GroupId].standings[i].rank).ToString(),
								Team=testReturner.Value.standings[2].groups[GroupId].standings[i].competitor.name,
								Ended=(testReturner.Value.standings[2].groups[GroupId].standings[i].played).ToString(),
								Winned=(testReturner.Value.standings[2].groups[GroupId].standings[i].win).ToString(),
								Drawed=(testReturner.Value.standings[2].groups[GroupId].standings[i].draw).ToString(),
								Lossed=(testReturner.Value.standings[2].groups[GroupId].standings[i].loss).ToString(),
								Golaed=(testReturner.Value.standings[2].groups[GroupId].standings[i].goals_for).ToString(),
								Eated=(testReturner.Value.standings[2].groups[GroupId].standings[i].goals_against).ToString(),
								Averaged=(testReturner.Value.standings[2].groups[GroupId].standings[i].goals_diff).ToString(),
								Points=(testReturner.Value.standings[2].groups[GroupId].standings[i].points).ToString(),
								OutComeColor="#f8f8ff"
							});
						}

						puanbtnlayout.IsVisible=true;
					}
					catch(Exception ex)
					{
						puanbtnlayout.IsVisible=false;
					}
					
					// The height covers 30 per table row, plus the legend height, plus 30 extra.
					// For example, 20 teams and 3 outcomes give 600 + 75 + 30 = 705.
					CouponCollectionView.HeightRequest=(BSeasonTable.Count*30)+lvStandingStatus.HeightRequest+30;
					CouponCollectionView.ItemsSource=BSeasonTable;
					CouponCollectionView.IsVisible=true;
				}
				else
				{
					// A null parse result, or any exception, hides the tables and shows the
					// advertising banner in their place.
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
				// IsBusy is cleared here as well, because GetGroups can be called on its own from
				// the group picker.
				IsBusy=false;
			}
		}

		public async Task ExecutePointTableCommand(string LeagueId,int standing,int GroupId)
		{
			// IsBusy is set before the request and always cleared in finally, even when the call
			// fails.
			IsBusy=true;

			try
			{
				this.BSeasonTable.Clear();
				// The group list is cleared before the fetch so that a failed load does not leave
				// the previous league's groups behind.
				this.lastLeagueGroups.Clear();

				HttpClient client=new HttpClient();
				// Only the language part of the UI culture is sent. For example, "tr-TR" is sent
				// as "tr".
				var lang=CultureInfo.CurrentUICulture.Name.ToString().Split('-')[0];
				var response=await client.GetStringAsync("https://api.example/api/StatisticsV2/Leagues/SeasonTable/"+ lang + "?SeasonId=" + LeagueId);
				// The raw response is stored so that GetGroups can re-parse it when the group
				// changes, without another request.
				this.responsepuantable=response;
				Models.SeasonTables.RootSeason testReturner=Newtonsoft.Json.JsonConvert.DeserializeObject<Models.SeasonTables.RootSeason>(response);
				// This reads standings[0] before the null check below, so a null result throws
				// here and reaches the catch, not the else branch.
				this.order=testReturner.Value.standings[0].groups[GroupId].stage.order;

				if(testReturner!=null)
				{
					header.IsVisible=true;
					CouponCollectionView.IsVisible=true;
					teamAdversite.IsVisible=false;

					// With more than one group, the picker is filled and set to index 0. This
					// relies on the picker's selection handler to load the table. With a single
					// group, the table is loaded directly.
					if(testReturner.Value.standings[standing].groups.Count>1)
					{
						foreach(Models.SeasonTables.Group gs in testReturner.Value.standings[0].groups)
						{
							var ls=gs.id.Split(':');
							// The picker Id is the numeric third segment of the colon-separated
							// group id. A non-numeric segment throws and shows the banner.
							lastLeagueGroups.Add(new Models.LeagueGroups.CboViewModel() { Id=Convert.ToInt32(ls[2]),Name=gs.name });
						}
						(pckGruplar.Parent as StackLayout).IsVisible=true;
						pckGruplar.ItemsSource=lastLeagueGroups;
						pckGruplar.SelectedIndex=0;
					}
					else
					{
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
				IsBusy=false;
			}
		}
	}
}
