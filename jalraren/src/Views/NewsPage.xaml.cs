/*
 * Shows one news article chosen by id, beside a strip of other type-1 news items, on a
 * Xamarin.Forms page. The constructor starts two independent web requests: one fills the article's
 * banner, header, body and date, and the other fills NewsList, which the strip is bound to.
 * Tapping a strip item reloads both parts for that item's id. The toolbar button closes the page,
 * whether it was shown modally or pushed.
 */
using jalraren.Models;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsPage : ContentPage
    {
        /// <summary>
        /// Only builds the layout: no data is loaded and NewsList stays null.
        /// </summary>
        public NewsPage()
        {
            InitializeComponent();
        }
        string NewsId { get; set; }
        public ObservableCollection<NewsListModel> NewsList { get; private set; }
        /// <summary>
        /// NewsList is created before InitializeComponent and the binding-context assignment,
        /// because the property raises no change notification and the bindings would not see a
        /// later instance.
        /// </summary>
        public NewsPage(string id)
        {
            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);
            NewsList = new ObservableCollection<NewsListModel>();

            InitializeComponent();
            newslist.BindingContext = this;
            Banner.WidthRequest = Application.Current.MainPage.Width;

            NewsId = id;
            GetNews(NewsId);
            GetNewsList(NewsId);

        }

        /// <summary>
        /// Any exception, such as a network or JSON error, is caught, and the labels keep whatever
        /// they showed before.
        /// </summary>
        async void GetNews(string id) {
            try
            {
                HttpClient httpClient = new HttpClient();

                RootNews newsItem = Newtonsoft.Json.JsonConvert.DeserializeObject<RootNews> (await httpClient.GetStringAsync("https://api.sportsnews.example/api/News/"+id));
                if (newsItem != null && newsItem.Value!=null)
                {
                    Banner.Source = newsItem.Value.NewsMainBanner;
                    Header.Text = newsItem.Value.NewsHeader;
                    Body.Text = newsItem.Value.NewsDetail;
                    Date.Text = newsItem.Value.NewsCreateDate.ToString("dd/MM/yyyy");
                }
            }
            catch (System.Exception)
            {
            }
        }
        private async void ToolbarItem_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // If popping a modal page throws, the page is popped from the navigation stack
                // instead.
                await Navigation.PopModalAsync();
            }
            catch (System.Exception)
            {
                await Navigation.PopAsync();
            }
        }

        async Task GetNewsList(string id)
        {
            try
            {
                HttpClient httpClient = new HttpClient();

                RootNewList newsList = Newtonsoft.Json.JsonConvert.DeserializeObject<RootNewList>(await httpClient.GetStringAsync("https://api.sportsnews.example/api/News/Type/1"));
                // The id is compared as text, so the strip skips the article currently shown.
                if (newsList != null && newsList.Value.NewsList.Count != 0)
                {
                    foreach (var item in newsList.Value.NewsList)
                    {
                        if (id != item.Id.ToString())
                        {
                            // NewsDetail receives the creation date formatted as dd/MM/yyyy, not
                            // the article text.
                            NewsListModel newsListModel = new NewsListModel
                            {
                                Id = item.Id,
                                NewsHeader = item.NewsHeader,
                                NewsMainBanner = item.NewsMainBanner,
                                NewsDetail = item.NewsCreateDate.ToString("dd/MM/yyyy"),
                                NewsSubBanner = item.NewsSubBanner
                            };
                            NewsList.Add(newsListModel);
                            // The check runs after the add, so the strip holds at most 16 items:
                            // after the 16th add, Count is 16 > 15.
                            if (NewsList.Count > 15)
                                break;
                        }
                    }
                }

            }
            catch (System.Exception)
            {
            }
        }
      

        private void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            var tapped = (sender as Grid).BindingContext as NewsListModel;
            // The tapped article replaces the one on the page, and the strip is rebuilt without it.
            NewsId = tapped.Id.ToString();
            // GetNewsList only appends, so the old items must be cleared first.
            NewsList.Clear();
            GetNews(NewsId);
            // Neither call is awaited, so both requests run at the same time.
            GetNewsList(NewsId);
        }
    }
}
