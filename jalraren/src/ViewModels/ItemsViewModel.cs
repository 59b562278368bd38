namespace jalraren.ViewModels
{
    /// <summary>
    /// The older valuable-odds page (IddaaPage) binds TopListItems, LoadTopList and IsBusy: today's
    /// valuable odds, as SpecialOddsViewModel loads them.
    /// </summary>
    public class ItemsViewModel : SpecialOddsViewModel
    {
    }
}
