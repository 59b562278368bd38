using jalraren.Models;
using jalraren.Models.AuthorMainItem;
using jalraren.Models.AuthorsItems;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;

namespace jalraren.ViewModels
{
    /// <summary>
    /// One editor and their coupons of a chosen day. Kuponvisible shows the list, Imagevisible the
    /// "no coupons" picture once a load found none.
    /// </summary>
    public class AuthorsCouponsModel : BaseViewModel
    {
        public RootAuthorsing Item { get; set; }
        public ObservableCollection<RootCombosing> AuthorCouponItems { get; set; }

        public string FullName => Item?.FullName;
        public string AuthorBio => Item?.AuthorBio;
        public bool BioVisible => Item != null && Item.BioVisible;

        bool kuponvisible;
        public bool Kuponvisible
        {
            get { return kuponvisible; }
            set { SetProperty(ref kuponvisible, value); }
        }

        bool imagevisible;
        public bool Imagevisible
        {
            get { return imagevisible; }
            set { SetProperty(ref imagevisible, value); }
        }

        public AuthorsCouponsModel(RootAuthorsing item)
        {
            Item = item;
            Title = item?.FullName;
            AuthorCouponItems = new ObservableCollection<RootCombosing>();
        }

        /// <summary>
        /// Loads the editor's coupons of the given day (Combo/CombosByAuthor, by the editor's
        /// UserId and the date as yyyy-MM-dd) into AuthorCouponItems.
        /// </summary>
        public async Task ExecuteLoadAuthorCouponsCommand(DateTime day)
        {
            IsBusy = true;

            try
            {
                AuthorCouponItems.Clear();
                var client = new HttpClient();
                var response = await client.GetStringAsync("https://api-scores.example/api/Combo/CombosByAuthor?AuthorId=" + Item.UserId + "&Date=" + day.ToString("yyyy-MM-dd"));
                var coupons = JsonConvert.DeserializeObject<RootAuthorsCoupons>(response);

                if (coupons != null && coupons.Value != null)
                {
                    foreach (var coupon in coupons.Value)
                    {
                        coupon.TypeIcon = coupon.CouponType == 2 ? "basketballnewicon.png" : "soccernewicon.png";
                        // The same status icons as a coupon's matches (CouponViewModel).
                        coupon.StatusImage = coupon.Status == 2 ? "wint.png" : coupon.Status == 3 ? "worst.png" : "stopwatch.png";
                        AuthorCouponItems.Add(coupon);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Kuponvisible = AuthorCouponItems.Count > 0;
                Imagevisible = AuthorCouponItems.Count == 0;
                IsBusy = false;
            }
        }
    }
}
