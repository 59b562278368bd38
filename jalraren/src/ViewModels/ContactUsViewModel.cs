using jalraren.Resources;
namespace jalraren.ViewModels
{
    /// <summary>
    /// The contact page's model: its title.
    /// </summary>
    public class ContactUsViewModel : BaseViewModel
    {
        public ContactUsViewModel()
        {
            Title = AppResources.BIZE_ULASIN;
        }
    }
}
