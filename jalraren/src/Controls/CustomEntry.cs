using Xamarin.Forms;

namespace jalraren
{
    /// <summary>
    /// The app's entry field; it behaves as a plain Entry.
    /// </summary>
    public class CustomEntry : Entry
    {
    }
}
