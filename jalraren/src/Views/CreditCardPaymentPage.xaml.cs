/*
 * Code-behind for a card payment form that mirrors what the user types onto an on-screen card
 * preview and forwards the cleaned values to a PaymentViewModel. Each entry's TextChanged handler
 * reformats its text, such as grouping card digits in fours or adding slashes to the date, then
 * copies the result to a preview label and a view-model property. The view model is built once in
 * the constructor and shared by every handler as both binding context and data store.
 */
using jalraren.Models;
using jalraren.Resources;
using jalraren.Services;
using jalraren.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditCardPaymentPage : ContentPage
    {
      
        /// <summary>
        /// Shared by all handlers; its BinList feeds the issuer lookup and its card properties
        /// receive the digits-only values.
        /// </summary>
        ViewModels.PaymentViewModel paymentviewmodel { set;get; }

        public CreditCardPaymentPage(ValueGamePack offer,int userid,int balanceid)
        {
            InitializeComponent();
            // The page's Navigation is handed over so the view model can move between pages on its
            // own.
            paymentviewmodel = new ViewModels.PaymentViewModel(offer,Navigation,userid,balanceid);
            BindingContext = paymentviewmodel;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Lets a tap on the surrounding area toggle the checkbox as well as a tap on the box
            // itself.
            Check.IsChecked = !Check.IsChecked;
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            Entry en = (Entry)sender;
            // Sixteen digits in groups of four take 19 characters, so a 20th character is refused
            // further down by restoring the old text.
            if (e.NewTextValue.Length != 20)
            {
                // The first six digits, spaces removed, are matched against BinList entries to
                // find the bank and network ids.
                if (e.NewTextValue.Replace(" ", string.Empty).Length >= 6)
                {
                    Image bankimg = new Image();
                    Image networkimg = new Image();

                    string bankid = "";
                    string networkid = "";

                    try
                    {
                        // When no entry matches, the exception is caught and the id keeps its
                        // initial value.
                        bankid = paymentviewmodel.BinList.Where(x => x.Bin == e.NewTextValue.Replace(" ", string.Empty).Substring(0, 6)).FirstOrDefault().Id;
                    }
                    catch (Exception)
                    {
                    }


                    try
                    {
                        networkid = paymentviewmodel.BinList.Where(x => x.Bin == e.NewTextValue.Replace(" ", string.Empty).Substring(0, 6)).FirstOrDefault().NetworkId;
                    }
                    catch (Exception)
                    {
                    }


                    bankimg.Source = $"https://cardimages.example/images/banks/{bankid}.png";
                    networkimg.Source = $"https://cardimages.example/images/networks/network_{networkid}.png";
                    CreditCard.BackgroundColor = Color.GhostWhite;

                    // Images are only assigned while empty, so they keep the first lookup until
                    // the number drops below six digits and the else branch clears them.
                    if (bankimage.Source == null)
                    {
                        bankimage.Source = bankimg.Source;
                    }

                    if (netwrokimage.Source == null)
                    {
                        netwrokimage.Source = networkimg.Source;
                    }
                }
                else
                {
                    CreditCard.BackgroundColor = Color.Gray;
                    bankimage.Source = null;
                    netwrokimage.Source = null;
                }

                // Grouping runs only when the text grew from a non-blank value; deletions and the
                // first character fall through to trailing-separator removal.
                if (!string.IsNullOrWhiteSpace(e.OldTextValue) && e.OldTextValue.Length < e.NewTextValue.Length)
                {
                    if (e.NewTextValue.Length > 4)
                    {
                        string txt = e.NewTextValue.Replace(" ", string.Empty);
                        List<string> parcalar = new List<string>();

                        // Example: "12345" gives i=0 taking "1234" and i=1 taking "5", joined as
                        // "1234 5". A digit count that is a multiple of four adds an empty final
                        // group, so the result ends with a space.
                        for (int i = 0; i <= txt.Length / 4; i++)
                        {
                            int kacan =  (txt.Length - (i * 4)) >= 4 ? 4 : (txt.Length - (i * 4));
                            parcalar.Add(txt.Substring(i * 4, kacan));
                        }

                        txt = "";
                        foreach (var parca in parcalar)
                        {
                            txt += parca + " ";
                        }

                        // Drops the separator appended after the last group.
                        en.Text = txt.Remove(txt.Length - 1);
                    }
                }
                else
                {
                    try
                    {
                        // Strips a dangling space after a deletion; an empty string makes the
                        // index throw, which is caught and ignored.
                        if (e.NewTextValue[e.NewTextValue.Length - 1] == ' ')
                        {
                            en.Text = e.NewTextValue.Remove(e.NewTextValue.Length - 1);
                        }
                    }
                    catch (Exception)
                    {

                    }

                }
            }
            else
            {
                en.Text = e.OldTextValue;
            }

            cardnumberlbl.Text = en.Text;
            // The view model receives only digits, e.g. "1234 5678" becomes "12345678".
            paymentviewmodel.CardNumber = en.Text.Replace(" ", "").Trim();
        }

        private void Entry_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            Entry en = (Entry)sender;
            paymentviewmodel.CardName = en.Text;
            // The preview label shows the name in upper case, while the view model keeps it as
            // typed.
            namelbl.Text = en.Text.ToUpper();
        }

        private void Entry_TextChanged_2(object sender, TextChangedEventArgs e)
        {
            Entry en = (Entry)sender;

            // Month and year as two pairs plus a slash make five characters, so a sixth is refused
            // by restoring the old text.
            if (e.NewTextValue.Length != 6)
            {
                if (!string.IsNullOrWhiteSpace(e.OldTextValue) && e.OldTextValue.Length < e.NewTextValue.Length)
                {
                    if (e.NewTextValue.Length >= 2)
                    {
                        string txt = e.NewTextValue.Replace("/", string.Empty);
                        List<string> parcalar = new List<string>();

                        // Example: "122" splits into "12" and "2" and is rebuilt as "12/2".
                        for (int i = 0; i <= txt.Length / 2; i++)
                        {
                            int kacan = (txt.Length - (i * 2)) >= 2 ? 2 : (txt.Length - (i * 2));
                            parcalar.Add(txt.Substring(i * 2, kacan));
                        }

                        txt = "";
                        foreach (var parca in parcalar)
                        {
                            txt += parca + "/";
                        }

                        en.Text = txt.Remove(txt.Length - 1);
                    }
                }
                else
                {
                    try
                    {
                        if (e.NewTextValue[e.NewTextValue.Length - 1] == '/')
                        {
                            en.Text = e.NewTextValue.Remove(e.NewTextValue.Length - 1);
                        }
                    }
                    catch (Exception)
                    {

                    }

                }
            }
            else
            {
                en.Text = e.OldTextValue;
            }

            // Slashes and spaces are removed, so "12/25" is stored as "1225".
            paymentviewmodel.CardDate = en.Text.Replace("/", "").Trim().Replace(" ","");
            datelbl.Text = en.Text;
        }

        private void Entry_TextChanged_3(object sender, TextChangedEventArgs e)
        {
            Entry en = (Entry)sender;
            // Spaces are stripped before the code is stored, so only what remains reaches the view
            // model.
            paymentviewmodel.CardCCV = en.Text.Replace(" ", "").Trim();
        }


        private void btn_Clicked(object sender, EventArgs e)
        {
         
        }

        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            // Tapping the failure overlay hides it by clearing the view model's flag.
            paymentviewmodel.ResultFailView = false;
        }
    }
}
