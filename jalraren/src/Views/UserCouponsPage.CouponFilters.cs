/*
 * Filters the user's coupons into two lists, one for game type 2 and one for game type 1, by a
 * status picker and a date-range picker, and opens a game's control page when a list row is
 * tapped. The status handler rebuilds both collections from allcoupons, narrows them further by
 * the date picker's current choice, and then rebinds both list views sorted newest first. The date
 * picker is only read here, so the status step runs first and the date step narrows its result.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using jalraren.Models.GameModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class UserCouponsPage : ContentPage
    {
        /// <summary>
        /// Index 0 keeps every status, and indexes 1 to 4 keep only coupons whose Status equals the
        /// index. Any other index, including -1 when the selection is cleared, leaves savecoupons
        /// and playcoupons as they were, and the date step then narrows those.
        /// </summary>
        void pckstatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The same font styling as the date picker: 14 extra bold for a chosen value, 11
            // regular for the bare title.
            if (((Picker)sender).SelectedIndex != -1)
            {
                pckstatus.FontSize = 14;
                pckstatus.FontFamily = "FontMontserratExtraBold";
            }
            else
            {
                pckstatus.FontSize = 11;
                pckstatus.FontFamily = "FontMontserratRegular";
            }

            switch ((sender as Picker).SelectedIndex)
            {
                case 0:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 2).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.GameType == 1).ToList());
                    break;
                case 1:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.Status == 1 && x.GameType == 2).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.Status == 1 && x.GameType == 1).ToList());
                    break;
                case 2:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.Status == 2 && x.GameType == 2).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.Status == 2 && x.GameType == 1).ToList());
                    break;
                case 3:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.Status == 3 && x.GameType == 2).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.Status == 3 && x.GameType == 1).ToList());
                    break;
                case 4:
                    savecoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.Status == 4 && x.GameType == 2).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(allcoupons.Where(x => x.Status == 4 && x.GameType == 1).ToList());
                    break;

            }

            // Each date choice keeps coupons dated on or after a cutoff counted back from now: 7
            // days, 15 days, 1, 3 or 6 months, or 1 year for indexes 0 to 5. For example, index 1
            // at noon on the 20th keeps games dated from noon on the 5th onward. An unselected
            // date picker or any other index applies no date limit.
            switch (pckdate.SelectedIndex)
            {
                case 0:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.GameDate >= DateTime.Now.AddDays(-7)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.GameDate >= DateTime.Now.AddDays(-7)).ToList());
                    break;
                case 1:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.GameDate >= DateTime.Now.AddDays(-15)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.GameDate >= DateTime.Now.AddDays(-15)).ToList());
                    break;
                case 2:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.GameDate >= DateTime.Now.AddMonths(-1)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.GameDate >= DateTime.Now.AddMonths(-1)).ToList());
                    break;
                case 3:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.GameDate >= DateTime.Now.AddMonths(-3)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.GameDate >= DateTime.Now.AddMonths(-3)).ToList());
                    break;

                case 4:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.GameDate >= DateTime.Now.AddMonths(-6)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.GameDate >= DateTime.Now.AddMonths(-6)).ToList());
                    break;
                case 5:
                    savecoupons = new ObservableCollection<GamesResponse>(savecoupons.Where(x => x.GameDate >= DateTime.Now.AddYears(-1)).ToList());
                    playcoupons = new ObservableCollection<GamesResponse>(playcoupons.Where(x => x.GameDate >= DateTime.Now.AddYears(-1)).ToList());
                    break;

            }
            // Both collections are built from filtered copies, so allcoupons itself is not
            // changed, and a later status choice of 0 to 4 starts again from the full set. Each
            // list gets the sorted sequence, not the collection itself.
            savekuponlist.ItemsSource = savecoupons.OrderByDescending(x => x.GameDate);
            playkuponlist.ItemsSource = playcoupons.OrderByDescending(x => x.GameDate);
        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            // The tapped view's BindingContext is the GamesResponse row it was bound to; the cast
            // throws if it holds anything else.
            var item = (GamesResponse)((BindableObject)sender).BindingContext;
            // The task from PushAsync is not awaited, so the handler returns before the navigation
            // completes.
            Navigation.PushAsync(new GameControlPage(item.UserGameId, item.GameName, item.GameType, UserId));
        }

    }
}
