namespace jalraren.ViewModels
{
    /// <summary>
    /// The valuable-odds lists: today's MostLists/SpecialOdds and yesterday's
    /// MostLists/LastSpecialOdds, loaded and mapped as the dropping-odds lists are.
    /// </summary>
    public class SpecialOddsViewModel : PopularTopViewModel
    {
        public SpecialOddsViewModel()
        {
            Title = Resources.AppResources.DEGERLI_ORANLAR;
            ListName = "SpecialOdds";
        }
    }
}
