/*
 * Three click handlers filter the page's shared WinnerUsers collection by SuccessfulMatchCount
 * (10, 9 or 8) and show either the matching entries in kuponlist or a message in ErrorLayout. Each
 * handler marks its own button #444444 and resets the other two to black, so only one looks
 * selected. The handlers keep no state of their own, and each click rebuilds the view from
 * WinnerUsers.
 */
using jalraren.Models;
using jalraren.Resources;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    public partial class WinnerUsersPage : ContentPage
    {
        private void BtnTen_Clicked(object sender, EventArgs e)
        {
            BtnTen.BackgroundColor = Color.FromHex("#444444");
            BtnNine.BackgroundColor = Color.Black;
            BtnEight.BackgroundColor = Color.Black;
            // A null WinnerUsers, or one with no entry at exactly 10, takes the else branch, so an
            // unloaded list shows the message instead of throwing.
            if (WinnerUsers != null && WinnerUsers.Where(x => x.SuccessfulMatchCount == 10).ToList().Count > 0)
            {
                ErrorLayout.IsVisible = false;
                kuponlist.IsVisible = true;
                headerlyt.IsVisible = true;
                // A new filtered list replaces the previous ItemsSource, so rows from an earlier
                // filter do not remain.
                kuponlist.ItemsSource = WinnerUsers.Where(x => x.SuccessfulMatchCount == 10).ToList();
            }
            else
            {
                // The message and list are shown in turn, and headerlyt is hidden with the list so
                // no header sits above an empty area.
                errmsg.Text = AppResources._10_BILEN_HATA;
                ErrorLayout.IsVisible = true;
                kuponlist.IsVisible = false;
                headerlyt.IsVisible = false;
            }
        }

        /// <summary>
        /// Same flow as the 10 handler, matching exactly 9.
        /// </summary>
        private void BtnNine_Clicked(object sender, EventArgs e)
        {
            BtnNine.BackgroundColor = Color.FromHex("#444444");
            BtnTen.BackgroundColor = Color.Black;
            BtnEight.BackgroundColor = Color.Black;
            if (WinnerUsers != null && WinnerUsers.Where(x => x.SuccessfulMatchCount == 9).ToList().Count > 0)
            {
                ErrorLayout.IsVisible = false;
                kuponlist.IsVisible = true;
                headerlyt.IsVisible = true;
                kuponlist.ItemsSource = WinnerUsers.Where(x => x.SuccessfulMatchCount == 9).ToList();
            }
            else
            {
                errmsg.Text = AppResources._9_BILEN_HATA;
                ErrorLayout.IsVisible = true;
                kuponlist.IsVisible = false;
                headerlyt.IsVisible = false;
            }
        }

        /// <summary>
        /// Same flow again for exactly 8; an entry with 7 or 11 matches no button.
        /// </summary>
        private void BtnEight_Clicked(object sender, EventArgs e)
        {
            BtnEight.BackgroundColor = Color.FromHex("#444444");
            BtnNine.BackgroundColor = Color.Black;
            BtnTen.BackgroundColor = Color.Black;
            if (WinnerUsers != null && WinnerUsers.Where(x => x.SuccessfulMatchCount == 8).ToList().Count > 0)
            {
                ErrorLayout.IsVisible = false;
                kuponlist.IsVisible = true;
                headerlyt.IsVisible = true;
                kuponlist.ItemsSource = WinnerUsers.Where(x => x.SuccessfulMatchCount == 8).ToList();
            }
            else
            {
                errmsg.Text = AppResources._8_BILEN_HATA;
                ErrorLayout.IsVisible = true;
                kuponlist.IsVisible = false;
                headerlyt.IsVisible = false;
            }
        }
    }
}
