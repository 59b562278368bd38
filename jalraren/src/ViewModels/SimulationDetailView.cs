/*
 * Holds one program entry for the detail screen; the title ends up empty whatever item is passed.
 */
using jalraren.Models.IddaaProgram;

namespace jalraren.ViewModels
{
    public class SimulationDetailView:BaseViewModel
    {
        public MyArrayIddaaProg Item { get; set; }

        public SimulationDetailView(MyArrayIddaaProg item = null)
        {
            Title = item?.Id.ToString();
            Item = item;
            Title = "";
        }
    }
}
