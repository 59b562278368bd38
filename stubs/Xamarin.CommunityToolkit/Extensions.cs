// Stand-in for the Xamarin.CommunityToolkit package: DisplayToastAsync (Xamarin.CommunityToolkit.Extensions).
// The toast is recorded for the device stand-in to show.
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class VisualElementExtension
    {
        public static Task DisplayToastAsync(this VisualElement visualElement, string message, int durationMilliseconds = 3000)
        {
            Trace.WriteLine("toast " + message, "device");
            return Task.CompletedTask;
        }
    }
}
