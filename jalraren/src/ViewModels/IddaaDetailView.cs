/*
 * View model for one bidding-programme entry: it keeps the chosen item and shows the fixed title
 * "ISTATISTIKLER".
 */
using Xamarin.Forms;
using jalraren.Models;
using System.Net.Http;
using Newtonsoft.Json;
using jalraren.Models.IddaaProgram;
using jalraren.Helpers;
using System.Net.Http.Headers;
using jalraren.Views;

namespace jalraren.ViewModels
{
    public class IddaaDetailView : BaseViewModel
    {
        public MyArrayIddaaProg Item { get; set; }
        public IddaaDetailView(MyArrayIddaaProg item = null)
        {
            Title = item?.Id.ToString();
            Item = item;
            Title = "ISTATISTIKLER";
        }


    }
}
