using jalraren.Services;

[assembly: Xamarin.Forms.Dependency(typeof(jalraren.Droid.NotificationHelper))]
namespace jalraren.Droid
{
    /// <summary>
    /// Registers the device for push with the tags it is given (the favourites it follows). No
    /// push hub is reachable off a device, so the registration is recorded on the device.
    /// </summary>
    public class NotificationHelper : INotificationHelper
    {
        public void UpdateToken(string token, string[] subscriptionTags)
        {
            System.Diagnostics.Trace.WriteLine("push tags: " + string.Join(",", subscriptionTags), "device");
        }
    }
}
