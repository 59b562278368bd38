using Xamarin.Forms;

namespace jalraren
{
    /// <summary>
    /// The app's label; it behaves as a plain Label.
    /// </summary>
    public class SRLabel : Label
    {
    }
}
