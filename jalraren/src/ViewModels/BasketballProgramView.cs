/*
 * Loads a betting program list from a web API and exposes it as a bindable collection of match
 * rows. The constructor starts a load for the "FutbolBulten" type straight away and wires
 * LoadAllBIddaa to run the same load again. Each load clears the collection, deserializes the JSON
 * and adds a copy of each entry with the match time reformatted and the three Ms values given text
 * labels. IsBusy is set for the duration, and any exception ends the load with only the rows added
 * so far.
 */
using jalraren.Helpers;
using jalraren.Models;
using jalraren.Models.IddaaProgram;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace jalraren.ViewModels
{
    public class BasketballProgramView : BaseViewModel
    {
        public ObservableCollection<MyArrayIddaaProg> BBIddaaSummaries { get; set; }

        public Command LoadAllBIddaa { get; set; }

        public MyArrayIddaaProg lastIddaaItem;
        public ObservableCollection<Grouping<string, MyArrayIddaaProg>> CompanyList { get; set; }
        public ObservableCollection<Grouping<string, MyArrayIddaaProg>> CompanyListX { get; set; }


        public BasketballProgramView()
        {
            BBIddaaSummaries = new ObservableCollection<MyArrayIddaaProg>();
            // This call is not awaited. The constructor returns while the request is still
            // running, and rows appear in the collection once it completes.
            ExecuteBIddaaSummariesCommand(DateTime.Now.ToString("yyyy-MM-dd"), "FutbolBulten");
            LoadAllBIddaa = new Command(async () => await ExecuteBIddaaSummariesCommand(DateTime.Now.ToString("yyyy-MM-dd"), "FutbolBulten"));
        }
        /// <summary>
        /// type becomes the last segment of the request path, so "FutbolBulten" selects that
        /// program.
        /// </summary>
        public async Task ExecuteBIddaaSummariesCommand(string date, string type)
        {
            IsBusy = true;
            try
            {
                // Cleared before the request so reloads replace rows instead of appending to them.
                BBIddaaSummaries.Clear();
                HttpClient client = new HttpClient();
                string response = await client.GetStringAsync($"https://api-scores.example/api/Iddaa/{type}");
                var program = JsonConvert.DeserializeObject<RootIddaaProg>(response);

                if (program != null)
                {
                    // A null Value or MyArray throws here. The catch then stops the load with the
                    // collection still empty.
                    for (int i = 0; i < program.Value.MyArray.Count; i++)
                    {
                        // MatchTime is parsed with Convert.ToDateTime and rewritten as
                        // day/month/year and 24-hour time, and an unparsable value throws and
                        // stops the loop. Each odds value gets a label, for example an Ms1 of 1.85
                        // becomes "MS 1 : 1.85", and Ms0 is labelled with X.
                        BBIddaaSummaries.Add(new MyArrayIddaaProg
                        {
                            Id = program.Value.MyArray[i].Id,
                            LeagueName = program.Value.MyArray[i].LeagueName,
                            HomeName = program.Value.MyArray[i].HomeName,
                            AwayName = program.Value.MyArray[i].AwayName,
                            MatchTime = Convert.ToDateTime(program.Value.MyArray[i].MatchTime).ToString("dd/MM/yyyy HH:mm"),
                            SRadarId = program.Value.MyArray[i].SRadarId,
                            IddaaId = program.Value.MyArray[i].IddaaId,
                            Ms0 = $"MS X : {program.Value.MyArray[i].Ms0}",
                            Ms1 = $"MS 1 : {program.Value.MyArray[i].Ms1}",
                            Ms2 = $"MS 2 : {program.Value.MyArray[i].Ms2}",
                        });
                    }

                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs in finally so IsBusy is cleared even when the request or parsing throws.
                IsBusy = false;
            }

        }
    }
}
