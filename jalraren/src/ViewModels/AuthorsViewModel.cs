/*
 * Loads a list of authors from a web API into a bindable collection when the LoadTopList command
 * runs. ExecuteLoadAuthorsCommand clears the collection, downloads and deserializes the JSON, and
 * adds a copy of each author with the name upper-cased and bio visibility set from the UI culture.
 * IsBusy from the base view model is set for the whole load.
 */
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
        /// <summary>
        /// The same instance is cleared and refilled on each load, so bindings to it stay attached.
        /// </summary>
        public ObservableCollection<RootAuthorsing> AuthorMainItems { get; set; }

        public Command LoadTopList { get; set; }

        public FavoritesRoot favorites { get; set; }

        public AuthorsViewModel()
        {
            favorites = new FavoritesRoot();
            Title = Resources.AppResources.EDITORLER;
            AuthorMainItems = new ObservableCollection<RootAuthorsing>();

            // The constructor only wires this command, so the list stays empty until the command
            // is executed.
            LoadTopList = new Command(async () => await ExecuteLoadAuthorsCommand());

        }
        async Task ExecuteLoadAuthorsCommand()
        {
            IsBusy = true;

            try
            {
                // Clearing before the request means a failed load leaves an empty list rather than
                // the previous authors.
                AuthorMainItems.Clear();
                HttpClient client = new HttpClient();
                string response = await client.GetStringAsync("https://api-scores.example/api/Combo/Authors");

                var authorsRoot = JsonConvert.DeserializeObject<RootAuthorsingMain>(response);

                if (authorsRoot != null)
                {

                    // A null Value or RootAuthorsing throws here, and the catch below ends the
                    // load with nothing added.
                    foreach (var author in authorsRoot.Value.RootAuthorsing)
                    {

                        // BioVisible is true only when the culture name is exactly "tr-TR", so
                        // "tr" or "en-US" give false. ToUpper uses the current culture, and a null
                        // FullName throws and skips the remaining authors.
                        AuthorMainItems.Add(new RootAuthorsing
                        {
                            Id = author.Id,
                            UserId = author.UserId,
                            AuthorBio = author.AuthorBio,
                            ProfilePhoto = author.ProfilePhoto,
                            FullName = author.FullName.ToUpper(),
                            CreateDate = author.CreateDate,
                            IsActive = author.IsActive,
                            BioVisible = System.Globalization.CultureInfo.CurrentUICulture.Name == "tr-TR" ? true : false,
                        });
                    }
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Reset in finally so the busy state clears after an exception too.
                IsBusy = false;
            }
        }



        async Task SetNotification()
        {

        }


    }
}
