using jalraren.Resources;
using jalraren.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views
{
    /// <summary>
    /// One editor's coupon (Combo/CombobyId): its matches with the pick, the odds and the status
    /// icon, and the coupon's total odds.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComboPage : ContentPage
    {
        CouponViewModel viewModel;

        public ComboPage(CouponViewModel viewModel)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, AppResources.GERI);
            BindingContext = this.viewModel = viewModel;
        }

        /// <summary>
        /// Setting IsBusy starts the RefreshView's refresh, which runs LoadTopList; a loaded coupon
        /// is not fetched again on return.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (viewModel.AuthorCoupon.Count == 0)
                viewModel.IsBusy = true;
        }
    }
}
