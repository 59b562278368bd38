using Xamarin.Forms;

namespace jalraren
{
    /// <summary>
    /// The picture shown in place of a section that has no data: AdPlace names the ad placement,
    /// SetsValue stores the ad's link (relative to App_Constants.WEB_URL) in AutomationId, where the
    /// tap handlers read it.
    /// </summary>
    public class ErrorBannerImage : Image
    {
        public string AdPlace { get; set; }

        public void SetsValue(string value)
        {
            // The AutomationId property setter allows one assignment only; the bindable property
            // takes a new link each time.
            SetValue(AutomationIdProperty, value);
        }
    }
}
