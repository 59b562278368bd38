/*
 * Loads a news list from a web API and shows it as a tappable list that opens a single article.
 * The constructor starts the download without waiting for it, so the list fills in after the page
 * appears. Each downloaded item becomes a row model, and the list is bound and sized once all rows
 * are added. Tapping a row opens that article's page modally. The toolbar button closes this page.
 */
using jalraren.Models;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsListPage : ContentPage
    {

        public ObservableCollection<NewsListModel> NewsList { get; }
        public NewsListPage()
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);

            NewsList = new ObservableCollection<NewsListModel>();
            // Not awaited, so the constructor returns before any rows exist.
            GetNews();

        }

        async Task GetNews()
        {
            try
            {
                HttpClient httpClient = new HttpClient();

                var json = await httpClient.GetStringAsync("https://api.sportsnews.example/api/News/Type/1");

                var rootnews = JsonConvert.DeserializeObject<RootNewList>(json);

                if (rootnews != null && rootnews.Value.NewsList.Count != 0)
                {
                    foreach (var item in rootnews.Value.NewsList)
                    {
                        NewsListModel newsItem = new NewsListModel()
                        {
                            Id = item.Id,
                            NewsHeader = item.NewsHeader,
                            NewsMainBanner = item.NewsSubBanner,
                            NewsDetail = item.NewsCreateDate.ToString("dd/MM/yyyy")
                        };



                        NewsList.Add(newsItem);
                    }

                    // This is bound only when at least one item arrived, so an empty response
                    // leaves the list unbound.
                    newslist.ItemsSource = NewsList;

                    // Allows 60 units per row: 5 items give a height of 300.
                    newslist.HeightRequest = NewsList.Count * 60;
                }





            }
            catch (Exception ex)
            {

            }
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tapped Grid carries its row's NewsListModel as its BindingContext.
            var news = (NewsListModel)((Grid)sender).BindingContext;

            await Navigation.PushModalAsync(new NavigationPage(new NewsPage(news.Id.ToString())));
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            try
            {
                await Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                // If closing as a modal throws, the page is popped from the navigation stack
                // instead.
                await Navigation.PopAsync();
            }
        }
    }
}
