using Xamarin.Forms;

namespace jalraren.Views
{
    /// <summary>
    /// The busy indicator the shell styles.
    /// </summary>
    public class ActivityView : ActivityIndicator
    {
    }
}
