using Xamarin.Forms;

namespace jalraren
{
    /// <summary>
    /// The app's button; it behaves as a plain Button.
    /// </summary>
    public class NewTypeButton : Button
    {
    }
}
