using System.Threading.Tasks;
using jalraren.ViewModels;

namespace jalraren.PageModels
{
    /// <summary>
    /// Binding context of the shell (MainPage): the count of unread notifications.
    /// </summary>
    public class MainPageModel : BaseViewModel
    {
        int bildirimSayisi;
        public int BildirimSayisi
        {
            get { return bildirimSayisi; }
            set { SetProperty(ref bildirimSayisi, value); }
        }

        public void Init()
        {
            BildirimSayisi = 0;
        }

        /// <summary>
        /// No notification inbox is served, so the count stays as it is.
        /// </summary>
        public Task GetBildirimSayisiAsync()
        {
            return Task.CompletedTask;
        }
    }
}
