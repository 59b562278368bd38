// Stands for Xamarin.Forms.Platform.Android's Forms.Init: it sets Xamarin.Forms' platform services, here headless
// (main thread, timers, named sizes, the app's files, system styles, Application.Properties, dialogs).
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly object dialogSubscriber = new object();

        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// The activity is not used here, while Xamarin.Forms' Init keeps it as the context for its
        /// Android services.
        /// </summary>
        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IDeserializer, Deserializer>();
            if (!IsInitialized)
            {
                MessagingCenter.Subscribe<Page, AlertArguments>(dialogSubscriber, Page.AlertSignalName, (page, arguments) => Dialogs.Pending.Add(arguments));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(dialogSubscriber, Page.ActionSheetSignalName, (page, arguments) => Dialogs.Pending.Add(arguments));
                MessagingCenter.Subscribe<Page, PromptArguments>(dialogSubscriber, Page.PromptSignalName, (page, arguments) => Dialogs.Pending.Add(arguments));
            }
            IsInitialized = true;
        }
    }
}
