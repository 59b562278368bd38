// Stand-in for the Rg.Plugins.Popup package: PopupNavigation.Instance, a real stack of popup pages.
// A pushed page gets OnAppearing, a removed one OnDisappearing; Pushed/Popped tell the device to redraw.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        event EventHandler<PopupNavigationEventArgs> Pushed;
        event EventHandler<PopupNavigationEventArgs> Popped;

        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Events
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page, bool isAnimated)
        {
            Page = page;
            IsAnimated = isAnimated;
        }

        public PopupPage Page { get; }

        public bool IsAnimated { get; }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation : IPopupNavigation
    {
        private readonly List<PopupPage> stack = new List<PopupPage>();

        public static IPopupNavigation Instance { get; } = new PopupNavigation();

        public event EventHandler<PopupNavigationEventArgs> Pushed;
        public event EventHandler<PopupNavigationEventArgs> Popped;

        public IReadOnlyList<PopupPage> PopupStack => stack;

        public async Task PushAsync(PopupPage page, bool animate = true)
        {
            // The package refuses a page that is already on the stack, but this stub adds it a
            // second time. Nothing is animated here, so the task is finished when the method
            // returns, and animate only reaches the event arguments.
            stack.Add(page);
            page.SendAppearing();
            Pushed?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }

        public async Task PopAsync(bool animate = true)
        {
            if (stack.Count == 0)
            {
                throw new IndexOutOfRangeException("No Page in PopupStack");
            }
            await RemovePageAsync(stack[stack.Count - 1], animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            while (stack.Count > 0)
            {
                await RemovePageAsync(stack[stack.Count - 1], animate);
            }
        }

        public async Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (!stack.Remove(page))
            {
                throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
            }
            page.SendDisappearing();
            Popped?.Invoke(this, new PopupNavigationEventArgs(page, animate));
        }
    }
}
