namespace jalraren.ViewModels
{
    /// <summary>
    /// The under/over lists: today's MostLists/UnderOver and yesterday's MostLists/LastUnderOver,
    /// loaded and mapped as the dropping-odds lists are.
    /// </summary>
    public class UnderOverViewModel : PopularTopViewModel
    {
        public UnderOverViewModel()
        {
            Title = Resources.AppResources.ITEMSPAGE_ALTUST_SAYFASI;
            ListName = "UnderOver";
        }
    }
}
