using jalraren.Models;
using jalraren.Resources;
using jalraren.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static jalraren.Models.UserModel;

namespace jalraren.ViewModels
{
    /// <summary>
    /// The card payment of one coin package (CreditCardPaymentPage): the card fields the page sets,
    /// the BIN list that gives the card's bank and network logos, and PayCommand, which posts the
    /// payment. With 3-D Secure the bank's page opens in PaymentWebView, which reports the result
    /// through Alert.
    /// </summary>
    public class PaymentViewModel : BaseViewModel
    {
        ValueGamePack Offer { get; set; }
        INavigation Navigation { get; set; }
        int UserId { get; set; }
        int BalanceId { get; set; }

        /// <summary>
        /// Card ranges by their first six digits (Balance/GetBinList); empty until loaded.
        /// </summary>
        public IEnumerable<CreditCardModel> BinList { get; set; }

        public string CardNumber { get; set; }
        public string CardName { get; set; }
        /// <summary>
        /// The expiry as MMYY digits.
        /// </summary>
        public string CardDate { get; set; }
        public string CardCCV { get; set; }

        public ICommand PayCommand { get; set; }

        bool paymentView = true;
        public bool PaymentView
        {
            get { return paymentView; }
            set { SetProperty(ref paymentView, value); }
        }

        bool isEnable = true;
        public bool IsEnable
        {
            get { return isEnable; }
            set { SetProperty(ref isEnable, value); }
        }

        string btnText;
        public string BtnText
        {
            get { return btnText; }
            set { SetProperty(ref btnText, value); }
        }

        bool resultFailView;
        public bool ResultFailView
        {
            get { return resultFailView; }
            set { SetProperty(ref resultFailView, value); }
        }

        bool resultSuccessView;
        public bool ResultSuccessView
        {
            get { return resultSuccessView; }
            set { SetProperty(ref resultSuccessView, value); }
        }

        string resultHeader;
        public string ResultHeader
        {
            get { return resultHeader; }
            set { SetProperty(ref resultHeader, value); }
        }

        string resultIcon;
        public string ResultIcon
        {
            get { return resultIcon; }
            set { SetProperty(ref resultIcon, value); }
        }

        string resulttxt;
        public string Resulttxt
        {
            get { return resulttxt; }
            set { SetProperty(ref resulttxt, value); }
        }

        public PaymentViewModel(ValueGamePack offer, INavigation navigation, int userid, int balanceid)
        {
            Offer = offer;
            Navigation = navigation;
            UserId = userid;
            BalanceId = balanceid;
            BtnText = offer.OfferPriceText + " " + AppResources.SATIN_AL;
            BinList = new List<CreditCardModel>();
            // The parameter is the page's "3D" check box.
            PayCommand = new Command<CheckBox>(async (check) => await Pay(check.IsChecked));
            LoadBinList();
        }

        async void LoadBinList()
        {
            try
            {
                var client = new HttpClient();
                var json = await client.GetStringAsync("https://api.matchpicks.example/api/Balance/GetBinList");
                BinList = JsonConvert.DeserializeObject<List<CreditCardModel>>(json);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks the card fields, then posts the package's payment (Payment/Pay). PaymentType 2
        /// asks for 3-D Secure: the answer's Result is then the bank page to open.
        /// </summary>
        async Task Pay(bool secure)
        {
            if (string.IsNullOrWhiteSpace(CardName) || CardNumber == null || CardNumber.Length != 16 || CardDate == null || CardDate.Length != 4 || CardCCV == null || CardCCV.Length != 3)
            {
                await Application.Current.MainPage.DisplayAlert(AppResources.UYARI, AppResources.KONTROL_BILGI, AppResources.TAMAM);
                return;
            }
            IsBusy = true;
            IsEnable = false;
            try
            {
                string transactionId = Guid.NewGuid().ToString();
                var payment = new UserBalancePlus
                {
                    TransactionId = transactionId,
                    UserId = UserId,
                    Amount = Offer.Coin,
                    Channel = "CreditCard",
                    Payment = new Payment
                    {
                        TransactionId = transactionId,
                        NameSurname = CardName,
                        CreditCard = CardNumber,
                        ExpireDate = CardDate,
                        Cvv = CardCCV,
                        PackageId = Offer.OfferId,
                        Price = Offer.OfferPrice.ToString(CultureInfo.InvariantCulture),
                        PaymentType = secure ? 2 : 1,
                        Lang = CultureInfo.CurrentUICulture.Name.Split('-')[0]
                    }
                };
                var client = new HttpClient();
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Application.Current.Properties["UserToken"].ToString());
                var content = new StringContent(JsonConvert.SerializeObject(payment), Encoding.UTF8, "application/json");
                var response = await client.PostAsync("https://payment.example/Payment/Pay?BalanceId=" + BalanceId, content);
                var result = JsonConvert.DeserializeObject<BaseModel<Payment>>(await response.Content.ReadAsStringAsync());

                if (result != null && result.ProcessResult && result.Value != null)
                {
                    if (secure)
                    {
                        await Navigation.PushAsync(new PaymentWebView(result.Value.Result, this));
                    }
                    else
                    {
                        Alert(true, result.Value.ReturnedOrderId, result.Value.Result);
                    }
                }
                else
                {
                    Alert(false, null, result?.ErrorMessage);
                }
            }
            catch (Exception)
            {
                Alert(false, null, AppResources.HATA_MESAJ);
            }
            finally
            {
                IsBusy = false;
                IsEnable = true;
            }
        }

        /// <summary>
        /// Shows a payment's result: success replaces the form with the success view, a failure
        /// lays the failure view over the form (a tap hides it). r is the bank's message, shown
        /// when given; q (the order) is not shown.
        /// </summary>
        public void Alert(bool success, string q, string r)
        {
            ResultHeader = success ? AppResources.BASARILI : AppResources.HATA;
            ResultIcon = success ? "process_check.png" : "red_close.png";
            Resulttxt = !string.IsNullOrWhiteSpace(r) ? r : (success ? AppResources.TAMAMLANDI : AppResources.ODEME_HATA_MESAJ);
            if (success)
            {
                PaymentView = false;
                ResultSuccessView = true;
            }
            else
            {
                ResultFailView = true;
            }
        }
    }
}
