/*
 * Holds one match for the simulation screen; the title taken from the item's Id is replaced by a
 * fixed heading.
 */
using jalraren.Models;

namespace jalraren.ViewModels
{
    public class SimulateAnimationViewModel : BaseViewModel
    {
        public BasicMatchItem Item { get; set; }

        public SimulateAnimationViewModel(BasicMatchItem item = null)
        {
            Title = item?.Id.ToString();
            Item = item;
            Title = "SİMULASYON";
        }
    }
}
