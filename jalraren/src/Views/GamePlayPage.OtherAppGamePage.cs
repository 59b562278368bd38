/*
 * Code-behind for a page that lists a game's matches in a grouped list and turns a tap on a match
 * cell into a bet sent to a server. OnAppearing and the reload tap both build a fresh
 * GamePlayModel over the list and balance controls and ask it to fill the list for the stored
 * game. The bet tap handler finds the tapped item, checks its state and the balance, builds a
 * BahisModel from the match's odds, serializes it to JSON and sends it, then resets every row's
 * Cellrow. The other handlers toggle popups or navigate, and leaving early asks for confirmation
 * once the game's start time is less than a minute away.
 */
using jalraren.LocalDataBase;
using jalraren.Models;
using jalraren.Resources;
using jalraren.Services;
using jalraren.Utilis;
using jalraren.ViewModels;
using jalraren.VSLib.Singletons;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePlayPage : ContentPage
    {
        /// <summary>
        /// Replaced on every appearance and on every reload tap, so it always refers to the model
        /// built most recently.
        /// </summary>
        GamePlayModel mainModel;
        OyunVM game;
        /// <summary>
        /// The game passed in is kept for the page's lifetime: its OyunTipi drives list loading and
        /// its Tarih drives the exit check.
        /// </summary>
        public GamePlayPage(OyunVM game)
        {
            
            InitializeComponent();
            this.game = game;
        }

        protected override void OnAppearing()
        {
            animationview.Play();
            base.OnAppearing();
            // The model is rebuilt each time the page appears, so returning to the page reloads
            // the list rather than reusing the previous model.
            mainModel = new GamePlayModel(listmatch, bakiye);
            mainModel.GetList(game.OyunTipi, game);
        }
        protected override void OnDisappearing()
        {
            animationview.Pause();
            base.OnDisappearing();
        }

        /// <summary>
        /// Bet flow on a cell tap. It rejects an already played match, then checks the balance,
        /// builds and checks the bet, sends it, and resets the rows. Any exception from these
        /// steps, including a failed text-to-number parse, ends in the outer catch and is reported.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
        {
            try
            {
                dynamic item = null;
                var _frame = sender as Frame;
                // The Frame's BindingContext holds the group and item indexes. Only a CustomCell
                // lets the tapped item be looked up. For any other context, lblerr is set to "0"
                // and item stays null.
                if (_frame.BindingContext is CustomCell)
                {
                    var _cell = _frame.BindingContext as CustomCell;

                    // Indexes the grouped ItemsSource by GroupIndex and then ItemIndex. For
                    // example, GroupIndex 1 and ItemIndex 3 give the fourth match of the second
                    // group.
                    item = ((ObservableCollectionGrouped<object>)listmatch.ItemsSource)[_cell.GroupIndex][_cell.ItemIndex];
                }
                else lblerr.Text = "0";
                // A null Durum counts as not played. Only an explicit true shows the
                // already-played popup and stops the handler.
                if ((item.Bahisler as BetsVM).Durum ?? false)
                {
                    Popuplayout.IsVisible = true;
                    msg.Text = AppResources.OYUN_OYNANDI_MESAJ;
                    return;
                }

                // When PlayGameBalance returns false, no bet is built and the no-balance message
                // is shown for two seconds instead.
                if (PlayGameBalance())
                {
                    ShowPopup(AppResources.OYUN_TAKIP_MESAJ);
                    await System.Threading.Tasks.Task.Delay(1000);
                    HidePopup();
                    double oran = 0;
                    PhoneTopMenu.RefreshMoney();
                    Hetekler haftakiMac = item as Hetekler;
                    var VersionNumber = DependencyService.Get<IVersion>().VersionNumber;

                    List<MikstureVM> miks = new List<MikstureVM>();

                    // lblJeton must hold integer text: the mixture price is added to it, and the
                    // new value is read back as the stake field of the bet below.
                    lblJeton.Text = (Convert.ToInt32(lblJeton.Text) + haftakiMac.Bahisler.Miksture.Fiyati).ToString();
                    // Cellrow picks the chosen outcome. With 1 or 2, the matching odds field is
                    // zeroed and the mixture price and flag are set. Any other value takes the
                    // OranX branch: a null OranX first becomes 1, and the scaled value is copied
                    // into oran. Only this branch leaves oran nonzero.
                    if (haftakiMac.Cellrow == 1) { haftakiMac.Bahisler.Oran1 = 0; mikstFiyat = haftakiMac.Bahisler.Miksture.Fiyati; mikstDurum = true; } else if (haftakiMac.Cellrow == 2) { haftakiMac.Bahisler.Oran2 = 0; mikstFiyat = haftakiMac.Bahisler.Miksture.Fiyati; mikstDurum = true; } else { if (haftakiMac.Bahisler.OranX == null) { haftakiMac.Bahisler.OranX = 1; } haftakiMac.Bahisler.OranX = haftakiMac.Bahisler.OranX * 100000 * 100000 / 10000000000; oran = (double)haftakiMac.Bahisler.OranX; }
                    Bonusdurumu bonusdurumu = Bonusdurumu.GetINSTANCE();
                    var bonusdurum = Convert.ToBoolean(bonusdurumu.BonusDurum);
                    ListMix miksListesi = ListMix.GetINSTANCE();
                    // The bet carries the match's full odds set, the current mixture list held by
                    // the ListMix instance, the bonus flag, the app version, and the updated jeton
                    // count.
                    BahisModel bahis = new BahisModel(true, 0, haftakiMac.Bahisler, haftakiMac.Bahisler.Bahis1, haftakiMac.Bahisler.Bahis14, haftakiMac.Bahisler.BahisCS, haftakiMac.Bahisler.ClientId, mikstFiyat, null, DateTime.UtcNow, Convert.ToInt32(lblJeton.Text), haftakiMac.Bahisler.Id, false, false, haftakiMac.Bahisler.IddaaKodu, haftakiMac.Bahisler.IddaaMacId, false, haftakiMac.Bahisler.IddaaOynandimi, false, null, haftakiMac.Bahisler.Iy0, haftakiMac.Bahisler.Iy0ust, haftakiMac.Bahisler.Iy1, haftakiMac.Bahisler.Iy10, haftakiMac.Bahisler.Iy10ust, haftakiMac.Bahisler.Iy11, haftakiMac.Bahisler.Iy11ust, haftakiMac.Bahisler.Iy12, haftakiMac.Bahisler.Iy12ust, haftakiMac.Bahisler.Iy13, haftakiMac.Bahisler.Iy13ust, haftakiMac.Bahisler.Iy2, haftakiMac.Bahisler.Iy2ust, haftakiMac.Bahisler.Iy3, haftakiMac.Bahisler.Iy3ust, haftakiMac.Bahisler.Iy4, haftakiMac.Bahisler.Iy4ust, haftakiMac.Bahisler.Iy5, haftakiMac.Bahisler.Iy5ust, haftakiMac.Bahisler.Iy6, haftakiMac.Bahisler.Iy6ust, haftakiMac.Bahisler.Iy7, haftakiMac.Bahisler.Iy7ust, haftakiMac.Bahisler.Iy8, haftakiMac.Bahisler.Iy8ust, haftakiMac.Bahisler.Iy9, haftakiMac.Bahisler.Iy9ust, haftakiMac.Bahisler.IyIlk0, haftakiMac.Bahisler.IyIlk0ust, haftakiMac.Bahisler.IyIlk1, haftakiMac.Bahisler.IyIlk10, haftakiMac.Bahisler.IyIlk10ust, haftakiMac.Bahisler.IyIlk1ust, haftakiMac.Bahisler.IyIlk2, haftakiMac.Bahisler.IyIlk2ust, haftakiMac.Bahisler.IyIlk3, haftakiMac.Bahisler.IyIlk3ust, haftakiMac.Bahisler.IyIlk4, haftakiMac.Bahisler.IyIlk4ust, haftakiMac.Bahisler.IyIlk5, haftakiMac.Bahisler.IyIlk5ust, haftakiMac.Bahisler.IyIlk6, haftakiMac.Bahisler.IyIlk6ust, haftakiMac.Bahisler.IyIlk7, haftakiMac.Bahisler.IyIlk7ust, haftakiMac.Bahisler.IyIlk8, haftakiMac.Bahisler.IyIlk8ust, haftakiMac.Bahisler.IyIlk9, haftakiMac.Bahisler.IyIlk9ust, haftakiMac.Bahisler.IyIlkbir, haftakiMac.Bahisler.IyIlkbeir, haftakiMac.Bahisler.IyIlkic, haftakiMac.Bahisler.IyIlkiki, haftakiMac.Bahisler.IyIlkkareir, haftakiMac.Bahisler.IyIlkKG, haftakiMac.Bahisler.IyIlkmilyon, haftakiMac.Bahisler.IyIlkmilyondort, haftakiMac.Bahisler.IyIlkMilyondortbucuk, haftakiMac.Bahisler.IyIlkMilyonuc, haftakiMac.Bahisler.IyIlkust, haftakiMac.Bahisler.IyKareir, haftakiMac.Bahisler.IyKG, haftakiMac.Bahisler.IyMilyon, haftakiMac.Bahisler.IyMilyondort, haftakiMac.Bahisler.IyMilyondortbucuk, haftakiMac.Bahisler.IyMilyonuc, haftakiMac.Bahisler.IyUst, App.BetWithBonus, false, false, oran, null, haftakiMac.Bahisler.Sonuc, (bool)haftakiMac.Bahisler.Miksture.IsActive, false, haftakiMac.Bahisler.KodId.ToString(), bonusdurum, (bool)haftakiMac.Bahisler.ZenginAdam, VersionNumber, haftakiMac.Bahisler.AltUst, haftakiMac.Bahisler.KgVar, haftakiMac.Bahisler.KgYok, miksListesi.ListMikst, haftakiMac.Bahisler.AltUstOran, haftakiMac.Bahisler.KgVar_o, haftakiMac.Bahisler.KgYok_o, haftakiMac.Bahisler.Bhs1_5alt, haftakiMac.Bahisler.Bhs1_5ust, haftakiMac.Bahisler.Bhs2_5alt, haftakiMac.Bahisler.Bhs2_5ust, haftakiMac.Bahisler.Bhs3_5alt, haftakiMac.Bahisler.Bhs3_5ust, haftakiMac.Bahisler.T11, haftakiMac.Bahisler.T1X, haftakiMac.Bahisler.T12, haftakiMac.Bahisler.T21, haftakiMac.Bahisler.T22, haftakiMac.Bahisler.T2X, haftakiMac.Bahisler.TX1, haftakiMac.Bahisler.TX2, haftakiMac.Bahisler.TXX);
                    // A false result from CheckPrematch is the only path that sends the bet. A
                    // true result shows the error popup for two seconds.
                    bool check = Utilities.CheckPrematch(bahis);
                    if (check == false)
                    {
                        miks = (List<MikstureVM>)haftakiMac.Bahisler.Miksture.MikstureList;
                        var data = JsonConvert.SerializeObject(bahis);
                        // The bet is awaited as JSON posted to AppSettings.bahisYap before
                        // SendSignal is called, so a failed send skips the signal and the row
                        // reset.
                        await CreateBetSender.SendBetAsync(data, AppSettings.bahisYap);

                        SendSignal(bahis);

                        // When mikstEkle is false, the chosen odds are cleared again after
                        // sending. In the X case OranX becomes null here, where before sending a
                        // null had been replaced by 1.
                        if (AppSettings.mikstEkle == false)
                        {
                            if (haftakiMac.Cellrow == 1)
                            {
                                haftakiMac.Bahisler.Oran1 = 0;
                            }
                            else if (haftakiMac.Cellrow == 2)
                            {
                                haftakiMac.Bahisler.Oran2 = 0;
                            }
                            else
                            {
                                haftakiMac.Bahisler.OranX = null;
                            }
                        }
                        // The reset has its own catch, so a failure while walking the rows is
                        // reported without reaching the outer handler.
                        try
                        {
                            int groupCount = 0, matchCount = 0;
                            for (groupCount = 0; groupCount < ((ObservableCollectionGrouped<object>)listmatch.ItemsSource).Count; groupCount++)
                            {
                                matchCount = ((ObservableCollectionGrouped<object>)listmatch.ItemsSource)[groupCount].Count;
                                for (int i = 0; i < matchCount; i++)
                                {
                                    dynamic matchItem = null;
                                    matchItem = ((ObservableCollectionGrouped<object>)listmatch.ItemsSource)[groupCount][i];
                                    // Every item in every group gets Cellrow 9, a value outside 1
                                    // and 2, so a later tap without a new selection falls into the
                                    // OranX branch.
                                    matchItem.Cellrow = 9;
                                    // Calls the non-public OnPropertyChanged of the group by
                                    // reflection with a Reset argument. It runs once per item, so
                                    // a group of five matches gets it five times.
                                    typeof(ObservableCollectionGrouped<object>).GetMethod("OnPropertyChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(((ObservableCollectionGrouped<object>)listmatch.ItemsSource)[groupCount], new object[] { new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset) });
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            SeledrError.MgsSender.MessageSender(ex);
                        }
                    }
                    else
                    {
                        ShowPopup(AppResources.ERROR_MESSAGE);
                        await Task.Delay(2000);
                        HidePopup();
                    }
                }
                else
                {
                    ShowPopup(AppResources.NO_BALANCEPROBLEM);
                    await System.Threading.Tasks.Task.Delay(2000);
                    HidePopup();
                }

            }
            catch (Exception error)
            {
                // Reports any failure from the bet flow, including a null item or a missing
                // Bahisler, and ends the handler.
                SeledrError.MgsSender.MessageSender(error);
                return;
            }
        }

        private void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
        {
            Popuplayout.IsVisible = false;
        }

        private void TapGestureRecognizer_Tapped_4(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private void TapGestureRecognizer_Tapped_5(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new BalancePage());
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            // The exit needs confirmation from one minute before the game's Tarih onward. For
            // example, with Tarih 20:00 and the time now 19:59:30, 19:59 is earlier, so ExitPopup
            // is shown. At 19:58 the page simply closes.
            if (this.game.Tarih.AddMinutes(-1) < DateTime.UtcNow)
            {
                ExitPopup.IsVisible = true;
            }
            else
            {
                await Navigation.PopAsync();
            }
        }

        private void TapGestureRecognizer_Tapped_6(object sender, EventArgs e)
        {
            // Same rebuild as OnAppearing, so a reload replaces the model and refills the list.
            mainModel = new GamePlayModel(listmatch, bakiye);
            mainModel.GetList(game.OyunTipi, game);
        }

        private void TapGestureRecognizer_Tapped_7(object sender, EventArgs e)
        {
            ExitPopup.IsVisible = false;
        }

        /// <summary>
        /// Confirming the exit hides the popup before popping, so the popup isn't left visible if
        /// the page is shown again.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_8(object sender, EventArgs e)
        {
            ExitPopup.IsVisible = false;
            await Navigation.PopAsync();
        }
    }
}
