// Stand-in for the Rg.Plugins.Popup package: the Android entry points MainActivity calls,
// and the INavigation extensions (Rg.Plugins.Popup.Extensions).
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        // Nothing to attach to off a device.
        public static void Init(object activity)
        {
        }

        // Back goes to the top popup: if its OnBackButtonPressed does not handle it, the popup is closed.
        // With no popup the handler runs the normal back navigation.
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            var stack = PopupNavigation.Instance.PopupStack;
            if (stack.Count == 0)
            {
                backPressedHandler?.Invoke();
                return false;
            }
            var top = stack[stack.Count - 1];
            if (!top.SendBackButtonPressed() && stack.Contains(top))
            {
                PopupNavigation.Instance.RemovePageAsync(top);
            }
            return true;
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtensions
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true)
        {
            return PopupNavigation.Instance.PushAsync(page, animate);
        }

        public static Task PopPopupAsync(this INavigation sender, bool animate = true)
        {
            return PopupNavigation.Instance.PopAsync(animate);
        }
    }
}
