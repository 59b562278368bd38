/*
 * Fetches a bidding programme list from a web API and fills BIddaaSummaries with display-ready
 * entries. The constructor starts one load at once, and the LoadAllIddaa command repeats the same
 * request. Each load clears the list, reads the programme named by its type argument, and copies
 * each entry with a reformatted match time and labelled odds. IsBusy marks the request and is
 * reset when it ends.
 */
using jalraren.Helpers;
using jalraren.Models;
using jalraren.Models.IddaaProgram;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace jalraren.ViewModels
{
    public class IddaaProgramViewModel : BaseViewModel
    {
        public MyArrayIddaaProg lastIddaaItem;
        public ObservableCollection<MyArrayIddaaProg> BIddaaSummaries { get; set; }
        public Command LoadAllIddaa { get; set; }
        public ObservableCollection<Grouping<string, MyArrayIddaaProg>> CompanyList { get; set; }
        public ObservableCollection<Grouping<string, MyArrayIddaaProg>> CompanyListX { get; set; }

        public IddaaProgramViewModel()
        {
            BIddaaSummaries = new ObservableCollection<MyArrayIddaaProg>();
            // This call is not awaited. The constructor returns at the method's first await, so
            // the list fills later on.
            ExecuteIddaaSummariesCommand(DateTime.Now.ToString("yyyy-MM-dd"),"FutbolBulten");
            LoadAllIddaa = new Command(async () =>
            {
                await ExecuteIddaaSummariesCommand(DateTime.Now.ToString("yyyy-MM-dd"), "FutbolBulten");
            });
        }
        public async Task ExecuteIddaaSummariesCommand(string date, string type)
        {

            IsBusy = true;

            try
            {
                // Clearing first means a reload never duplicates entries, and a failed reload
                // leaves the list empty.
                BIddaaSummaries.Clear();

                var client = new HttpClient();
                // The type argument is the last path segment of the URL, so "FutbolBulten" selects
                // that programme.
                var response = await client.GetStringAsync("https://api.matchdesk.example/api/Iddaa/"+type);
                var content = JsonConvert.DeserializeObject<RootIddaaProg>(response);
                if (content != null)
                {
                    for(int i=0;i<content.Value.MyArray.Count;i++)
                    {
                        // Each entry is copied field by field. MatchTime is parsed with the
                        // current culture and rewritten as day/month/year 24-hour time. Ms0, Ms1
                        // and Ms2 get the labels "MS X : ", "MS 1 : " and "MS 2 : ", so an Ms1 of
                        // 1.85 shows as "MS 1 : 1.85".
                        BIddaaSummaries.Add(new MyArrayIddaaProg
                        {
                            Id = content.Value.MyArray[i].Id,
                            LeagueName = content.Value.MyArray[i].LeagueName,
                            HomeName = content.Value.MyArray[i].HomeName,
                            AwayName = content.Value.MyArray[i].AwayName,
                            MatchTime = Convert.ToDateTime(content.Value.MyArray[i].MatchTime).ToString("dd/MM/yyyy HH:mm"),
                            SRadarId = content.Value.MyArray[i].SRadarId,
                            IddaaId = content.Value.MyArray[i].IddaaId,
                            Ms0 = "MS X : " + content.Value.MyArray[i].Ms0,
                            Ms1 = "MS 1 : " + content.Value.MyArray[i].Ms1,
                            Ms2 = "MS 2 : " + content.Value.MyArray[i].Ms2
                        });
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Any exception in the try is caught above, so IsBusy is always reset here.
                IsBusy = false;
            }
        }

        

        



    }
}
