/*
 * Shows a user's balance history in a list that can be filtered by process type and time period,
 * and sorted by amount, date or type in either direction. The constructor fills the two pickers
 * and starts a download that is not awaited. Once the server answers, itemsall holds every record,
 * and setting both pickers to their first entry lets their change handlers filter it. Both picker
 * handlers rebuild items from itemsall with both filters applied. CreateUI then sorts that set by
 * date descending, stripes its rows and sizes the grid, and tapping an arrow re-sorts items by one
 * column and turns that arrow gold.
 */
using static jalraren.Models.UserModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;

namespace jalraren.Views
{
    public partial class AccountActivityPage : ContentPage
    {
        /// <summary>
        /// Every record returned by the server; both picker handlers start filtering from this, so
        /// changing one filter never loses rows that only the other filter had removed.
        /// </summary>
        public ObservableCollection<UserBalanceHistory> itemsall { get; set; }
        /// <summary>
        /// The current filtered subset that CreateUI and the sort arrows order and display; each
        /// filter change replaces it with a new collection rather than editing it.
        /// </summary>
        public ObservableCollection<UserBalanceHistory> items { get; set; }

        /// <summary>
        /// Entries for pckislem, whose positions matter: the handlers treat index 0 as no type
        /// filter and use indexes 1 and 2 directly as ProcessType values.
        /// </summary>
        public List<string> islemlist { get; set; }
        /// <summary>
        /// Entries for pckdonem, in the same order as the period cases of both handlers: index 0
        /// reaches back 7 days, up to index 5 at one year.
        /// </summary>
        public List<string> donemlist { get; set; }
        /// <summary>
        /// GetUserHistory is async void and not awaited, so CreateUI runs before any data arrives:
        /// it only sets the default arrows and sizes the grid for an empty list (0 * 50 + 42 = 42,
        /// or less if the page is shorter than 222).
        /// </summary>
        public AccountActivityPage(int userid)
        {
            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, jalraren.Resources.AppResources.GERI);


            items = new ObservableCollection<UserBalanceHistory>();
            itemsall = new ObservableCollection<UserBalanceHistory>();

            islemlist = new List<string>();
            donemlist = new List<string>();

            this.islemlist.Add(jalraren.Resources.AppResources.TUM_ISLEMLER);
            this.islemlist.Add(jalraren.Resources.AppResources.OYUN_OYNAMA);
            this.islemlist.Add(jalraren.Resources.AppResources.PARA_YATIRMA);
            pckislem.ItemsSource = this.islemlist;

            this.donemlist.Add(jalraren.Resources.AppResources.SON_7_GUN);
            this.donemlist.Add(jalraren.Resources.AppResources.SON_15_GUN);
            this.donemlist.Add(jalraren.Resources.AppResources.SON_1_AY);
            this.donemlist.Add(jalraren.Resources.AppResources.SON_3_AY);
            this.donemlist.Add(jalraren.Resources.AppResources.SON_6_AY);
            this.donemlist.Add(jalraren.Resources.AppResources.SON_1_YIL);
            pckdonem.ItemsSource = this.donemlist;
            GetUserHistory(userid);
            CreateUI();
        }
        async void GetUserHistory(int userid)
        {
            try
            {
                // The bearer token is read from the application properties under UserToken; if
                // that key is absent the lookup throws and the catch below ends the load with
                // itemsall still empty.
                var client = new HttpClient
                {
                    DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString()) }
                };
                var responsestring = await client.GetStringAsync(string.Format("https://api.example/api/Balance/GetUserBalanceHistory?userId={0}", userid));

                var result = JsonConvert.DeserializeObject<RootUserBalanceHistory>(responsestring);

                // Replacing itemsall does not change items; the list on screen only changes once a
                // picker handler rebuilds items and calls CreateUI.
                itemsall = new ObservableCollection<UserBalanceHistory>(result.Value);
                // If the pickers' SelectedIndexChanged events reach the handlers below, moving
                // from no selection (-1) to 0 runs them. The first call sees pckdonem still
                // unselected and applies no period filter, and the second narrows the list to the
                // last 7 days with all types.
                pckislem.SelectedIndex = 0;
                pckdonem.SelectedIndex = 0;
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Resets the sort to date descending, marked by the gold uptime arrow, so every filter
        /// change also discards any column sort the user had chosen.
        /// </summary>
        void CreateUI()
        {
            upprice.Source = "arrowupwhite.png";
            uptime.Source = "arrowupgold.png";
            uptype.Source = "arrowupwhite.png";
            downprice.Source = "arrowdownwhite.png";
            downtime.Source = "arrowdownwhite.png";
            downtype.Source = "arrowdownwhite.png";
            var newitems = new ObservableCollection<UserBalanceHistory>(items.OrderByDescending(x => x.ProcessDate).ToList());
            for (int i = 0; i < newitems.Count; i++)
            {
                // Even positions get the grey shade and odd ones white. The colour is written onto
                // the record objects themselves, so it is reassigned after every reorder to keep
                // the stripes following the new order.
                if (i % 2 == 0)
                    newitems[i].bgcolor = "#d1d8e0";
                else
                    newitems[i].bgcolor = "#ffffff";
            }
            listitems.ItemsSource = newitems;
            // The grid grows by 50 per row plus 42 but is capped at the page height minus 180;
            // with an 800-high page, 5 rows give 292, while 20 rows would need 1042 and are capped
            // at 620.
            double listHeight = newitems.Count * 50 + 42 > Application.Current.MainPage.Height - 180 ? Application.Current.MainPage.Height - 180 : newitems.Count * 50 + 42;
            grid.HeightRequest = listHeight;
        }

        /// <summary>
        /// Handles a tap on an arrow container. The tapped StackLayout must have its arrow Image as
        /// its first child, and that image's Id picks the column and direction; up arrows sort
        /// descending and down arrows ascending.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

            var arrowLayout = sender as StackLayout;
            var img = arrowLayout.Children[0] as Image;
            // The text form of a file image source carries a "File: " prefix, which is stripped so
            // the name can be compared with plain file names.
            string sourceName = img.Source.ToString().Replace("File: ", "").Trim();

            // A gold arrow marks the active sort, so tapping it again leaves the list as it is.
            if (sourceName == "arrowupgold.png" || sourceName == "arrowdowngold.png")
                return;
            // All arrows return to white first, so only the one matched below ends up gold.
            upprice.Source = "arrowupwhite.png";
            uptime.Source = "arrowupwhite.png";
            uptype.Source = "arrowupwhite.png";
            downprice.Source = "arrowdownwhite.png";
            downtime.Source = "arrowdownwhite.png";
            downtype.Source = "arrowdownwhite.png";
            if (img.Id == upprice.Id)
            {
                upprice.Source = "arrowupgold.png";
                var newitems = new ObservableCollection<UserBalanceHistory>(items.OrderByDescending(x => x.Amount).ToList());
                for (int i = 0; i < newitems.Count; i++)
                {
                    if (i % 2 == 0)
                        newitems[i].bgcolor = "#d1d8e0";
                    else
                        newitems[i].bgcolor = "#ffffff";
                }
                listitems.ItemsSource = newitems;
            }
            else if (img.Id == uptime.Id)
            {
                uptime.Source = "arrowupgold.png";
                var newitems = new ObservableCollection<UserBalanceHistory>(items.OrderByDescending(x => x.ProcessDate).ToList());
                for (int i = 0; i < newitems.Count; i++)
                {
                    if (i % 2 == 0)
                        newitems[i].bgcolor = "#d1d8e0";
                    else
                        newitems[i].bgcolor = "#ffffff";
                }
                listitems.ItemsSource = newitems;
            }
            else if (img.Id == uptype.Id)
            {
                uptype.Source = "arrowupgold.png";
                // This sorts on Type, a different member from the ProcessType that the picker
                // filters test.
                var newitems = new ObservableCollection<UserBalanceHistory>(items.OrderByDescending(x => x.Type).ToList());
                for (int i = 0; i < newitems.Count; i++)
                {
                    if (i % 2 == 0)
                        newitems[i].bgcolor = "#d1d8e0";
                    else
                        newitems[i].bgcolor = "#ffffff";
                }
                listitems.ItemsSource = newitems;
            }
            else if (img.Id == downprice.Id)
            {
                downprice.Source = "arrowdowngold.png";
                var newitems = new ObservableCollection<UserBalanceHistory>(items.OrderBy(x => x.Amount).ToList());
                for (int i = 0; i < newitems.Count; i++)
                {
                    if (i % 2 == 0)
                        newitems[i].bgcolor = "#d1d8e0";
                    else
                        newitems[i].bgcolor = "#ffffff";
                }
                listitems.ItemsSource = newitems;
            }
            else if (img.Id == downtime.Id)
            {
                downtime.Source = "arrowdowngold.png";
                var newitems = new ObservableCollection<UserBalanceHistory>(items.OrderBy(x => x.ProcessDate).ToList());
                for (int i = 0; i < newitems.Count; i++)
                {
                    if (i % 2 == 0)
                        newitems[i].bgcolor = "#d1d8e0";
                    else
                        newitems[i].bgcolor = "#ffffff";
                }
                listitems.ItemsSource = newitems;
            }
            else if (img.Id == downtype.Id)
            {
                downtype.Source = "arrowdowngold.png";
                var newitems = new ObservableCollection<UserBalanceHistory>(items.OrderBy(x => x.Type).ToList());
                for (int i = 0; i < newitems.Count; i++)
                {
                    if (i % 2 == 0)
                        newitems[i].bgcolor = "#d1d8e0";
                    else
                        newitems[i].bgcolor = "#ffffff";
                }
                listitems.ItemsSource = newitems;
            }
        }

        /// <summary>
        /// Rebuilds items from itemsall: the type filter first, then the period chosen in pckdonem,
        /// then CreateUI.
        /// </summary>
        private void pckislem_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = sender as Picker;
            // A SelectedIndex outside 0 to 2, such as -1 before any choice, matches no case and
            // leaves items as it was for this step.
            switch (picker.SelectedIndex)
            {
                case 0:
                    {
                        items = itemsall;
                        break;
                    }
                case 1:
                    {
                        // The picker position doubles as the ProcessType code, so a record with
                        // ProcessType 2 is kept only when the third entry is chosen.
                        items = new ObservableCollection<UserBalanceHistory>(itemsall.Where(x => x.ProcessType == picker.SelectedIndex).ToList());
                        break;
                    }
                case 2:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(itemsall.Where(x => x.ProcessType == picker.SelectedIndex).ToList());
                        break;
                    }
            }
            // Each cutoff is measured from DateTime.Now at the moment of selection, and a record
            // exactly at the cutoff is kept because the test is >=.
            switch (pckdonem.SelectedIndex)
            {
                case 0:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(items.Where(x => x.ProcessDate >= DateTime.Now.AddDays(-7)).ToList());
                        break;
                    }
                case 1:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(items.Where(x => x.ProcessDate >= DateTime.Now.AddDays(-15)).ToList());
                        break;
                    }
                case 2:
                    {
                        // AddMonths and AddYears step by calendar months and years, so these
                        // windows vary in length in days, unlike the fixed 7 and 15 days above.
                        items = new ObservableCollection<UserBalanceHistory>(items.Where(x => x.ProcessDate >= DateTime.Now.AddMonths(-1)).ToList());
                        break;
                    }
                case 3:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(items.Where(x => x.ProcessDate >= DateTime.Now.AddMonths(-3)).ToList());
                        break;
                    }
                case 4:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(items.Where(x => x.ProcessDate >= DateTime.Now.AddMonths(-6)).ToList());
                        break;
                    }
                case 5:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(items.Where(x => x.ProcessDate >= DateTime.Now.AddYears(-1)).ToList());
                        break;
                    }
            }
            CreateUI();
        }

        /// <summary>
        /// Applies the same two filters as pckislem_SelectedIndexChanged in the opposite order,
        /// period from itemsall first and then type. Both orders keep the same records before
        /// CreateUI runs.
        /// </summary>
        private void pckdonem_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = sender as Picker;
            switch (picker.SelectedIndex)
            {
                case 0:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(itemsall.Where(x => x.ProcessDate >= DateTime.Now.AddDays(-7)).ToList());
                        break;
                    }
                case 1:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(itemsall.Where(x => x.ProcessDate >= DateTime.Now.AddDays(-15)).ToList());
                        break;
                    }
                case 2:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(itemsall.Where(x => x.ProcessDate >= DateTime.Now.AddMonths(-1)).ToList());
                        break;
                    }
                case 3:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(itemsall.Where(x => x.ProcessDate >= DateTime.Now.AddMonths(-3)).ToList());
                        break;
                    }
                case 4:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(itemsall.Where(x => x.ProcessDate >= DateTime.Now.AddMonths(-6)).ToList());
                        break;
                    }
                case 5:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(itemsall.Where(x => x.ProcessDate >= DateTime.Now.AddYears(-1)).ToList());
                        break;
                    }
            }
            switch (pckislem.SelectedIndex)
            {
                // Index 0 keeps every type, so the period-filtered list stands.
                case 0:
                    {
                        items = items;
                        break;
                    }
                case 1:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(items.Where(x => x.ProcessType == pckislem.SelectedIndex).ToList());
                        break;
                    }
                case 2:
                    {
                        items = new ObservableCollection<UserBalanceHistory>(items.Where(x => x.ProcessType == pckislem.SelectedIndex).ToList());
                        break;
                    }
            }
            CreateUI();
        }

        /// <summary>
        /// Giving pckislem focus lets a tap on this gesture's element bring up the type choices.
        /// </summary>
        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            pckislem.Focus();
        }

        /// <summary>
        /// Giving pckdonem focus lets a tap on this gesture's element bring up the period choices.
        /// </summary>
        private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            pckdonem.Focus();
        }
    }
}
