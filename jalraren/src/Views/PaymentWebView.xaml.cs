/*
 * Shows a payment page in a web view and watches each navigation it starts. When the target is the
 * success or fail result path on payment.example, it reads the q and r query values and passes
 * them to the view model's Alert with the outcome, then pops this page off the navigation stack.
 * Any other address is left to load normally.
 */
using jalraren.ViewModels;
using System;
using System.Web;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentWebView : ContentPage
    {
        PaymentViewModel _paymentViewModel;
        public PaymentWebView(string url, PaymentViewModel paymentViewModel)
        {
            InitializeComponent();
            myBrowser.Source = url;
            _paymentViewModel = paymentViewModel;
        }

        private async void myBrowser_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // Parsed before the empty check, so a relative or empty URL is skipped here.
            if (!Uri.TryCreate(e.Url, UriKind.Absolute, out var uri))
                return;

            if (e.Url != "")
            {
                if (uri.Authority == "payment.example")
                {
                    if (uri.AbsolutePath == "/Payment/PaySuccessResult" || uri.AbsolutePath == "/Payment/PayFailResult")
                    {
                        // Only the success path gives true; the fail path, the only other path
                        // that reaches here, gives false.
                        bool success = uri.AbsolutePath == "/Payment/PaySuccessResult";

                        // Get returns null when the query has no such parameter, so Alert may
                        // receive null for q or r.
                        var q = HttpUtility.ParseQueryString(uri.Query).Get("q");
                        var r = HttpUtility.ParseQueryString(uri.Query).Get("r");

                        _paymentViewModel.Alert(success, q, r);
                        await Navigation.PopAsync();
                    }
                }
            }
        }
    }
}
