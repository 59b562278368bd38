/*
 * Detail view model that holds one Item and uses its Text as the page title.
 */
using Xamarin.Forms;

using jalraren.Models;

namespace jalraren.ViewModels
{
    public class ItemDetailViewModel : BaseViewModel
    {
        public Item Item { get; set; }
        public ItemDetailViewModel(Item item = null)
        {
            Title = item?.Text;
            Item = item;
        }
    }
}
