/*
 * Loads the author list from a web API when LoadTopList runs and keeps it in an observable
 * collection that a view can bind to. The command calls ExecuteLoadAuthorsCommand, which sets
 * IsBusy, clears the collection, downloads and deserializes the JSON into its root wrapper, copies
 * each author into a new item, and clears IsBusy at the end.
 */
using System;
using jalraren.Models;
using Xamarin.Forms;
using Newtonsoft.Json;
using jalraren.Services;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using jalraren.Resources;
using Xamarin.Essentials;

namespace jalraren.ViewModels
{
    public class AuthorLeftViewModel : BaseViewModel
    {
        public ObservableCollection<Models.AuthorMainItem.RootAuthorsing> AuthorMainItems { get; set; }
        public Command LoadTopList { get; set; }


        public AuthorLeftViewModel()
        {
            Title = AppResources.EDITORLER;
            // The collection is created once; each load clears and refills this same instance, so
            // bindings to it stay attached.
            AuthorMainItems = new ObservableCollection<Models.AuthorMainItem.RootAuthorsing>();
            LoadTopList = new Command(async () => await ExecuteLoadAuthorsCommand());


        }


        async Task ExecuteLoadAuthorsCommand()
        {
            IsBusy = true;

            try
            {
                // Clearing happens before the request, so old rows are gone even when the download
                // or parsing fails.
                AuthorMainItems.Clear();
                var client = new HttpClient();
                string jsonData = await client.GetStringAsync("https://api.sports-news.example/api/Combo/Authors");
                Models.AuthorMainItem.RootAuthorsingMain authorsRoot = JsonConvert.DeserializeObject<Models.AuthorMainItem.RootAuthorsingMain>(jsonData);

                if (authorsRoot != null)
                {
     
                    foreach (var item in authorsRoot.Value.RootAuthorsing)
                    {
                        // Each author is copied field by field into a new item, with FullName
                        // upper-cased, so "ab cd" becomes "AB CD".
                        AuthorMainItems.Add(new Models.AuthorMainItem.RootAuthorsing
                        {
                            Id = item.Id,
                            UserId = item.UserId,
                            AuthorBio = item.AuthorBio,
                            ProfilePhoto = item.ProfilePhoto,
                            FullName = item.FullName.ToUpper(),
                            CreateDate = item.CreateDate,         
                            IsActive = item.IsActive

                        });
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs whether the load succeeds or throws, so IsBusy never stays set after a
                // call.
                IsBusy = false;
            }
        }
    }
}
