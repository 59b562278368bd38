using jalraren.Models;
using jalraren.Models.AuthorMainItem;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace jalraren.ViewModels
{
    public class AuthorsViewModel : BaseViewModel
    {
        public ObservableCollection<RootAuthorsing> AuthorMainItems { get; set; }

        public Command LoadTopList { get; set; }

        public FavoritesRoot favorites { get; set; }

        /// <summary>
        /// Nothing is fetched here, so the list stays empty until LoadTopList runs.
        /// </summary>
        public AuthorsViewModel()
        {
            favorites = new FavoritesRoot();
            Title = Resources.AppResources.EDITORLER;
            AuthorMainItems = new ObservableCollection<RootAuthorsing>();

            LoadTopList = new Command(async () => await ExecuteLoadAuthorsCommand());

        }
        async Task ExecuteLoadAuthorsCommand()
        {
            IsBusy = true;

            try
            {
                // Cleared before the request, so a reload replaces the list rather than appending
                // to it, and a failed request leaves it empty.
                AuthorMainItems.Clear();
                HttpClient client = new HttpClient();
                string response = await client.GetStringAsync("https://api-scores.example/api/Combo/Authors");

                var sbin = JsonConvert.DeserializeObject<RootAuthorsingMain>(response);

                if (sbin != null)
                {

                    foreach (var nw in sbin.Value.RootAuthorsing)
                    {

                        // ToUpper follows the current culture, so under Turkish "i" becomes dotted
                        // "İ". BioVisible is true only for exactly "tr-TR", and it is read again
                        // at each load.
                        AuthorMainItems.Add(new RootAuthorsing
                        {
                            Id = nw.Id,
                            UserId = nw.UserId,
                            AuthorBio = nw.AuthorBio,
                            ProfilePhoto = nw.ProfilePhoto,
                            FullName = nw.FullName.ToUpper(),
                            CreateDate = nw.CreateDate,
                            IsActive = nw.IsActive,
                            BioVisible = System.Globalization.CultureInfo.CurrentUICulture.Name.ToString() == "tr-TR" ? true : false,
                        });
                    }
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                IsBusy = false;
            }
        }



        async Task SetNotification()
        {

        }


    }
}
