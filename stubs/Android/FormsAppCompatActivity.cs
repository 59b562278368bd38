// Stands for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: loads the Application and takes the back button.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public int TabLayoutResource { get; set; }

        public int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            var navigation = new ModalNavigation();
            application.NavigationProxy.Inner = navigation;
            // As the platform does, a new MainPage starts a new navigation without the modal pages.
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    navigation.Clear();
                }
            };
            application.SendStart();
        }

        // The platform's modal stack: as on Android, a pop leaves the stack at once but ends (the popped page
        // loses its parent) only after its animation, here the next turn of the main loop. Pages pushed outside
        // a NavigationPage are kept, as before, by a plain proxy.
        class ModalNavigation : INavigation
        {
            readonly List<Page> modals = new List<Page>();
            readonly NavigationProxy pages = new NavigationProxy();

            public IReadOnlyList<Page> ModalStack => modals;
            public IReadOnlyList<Page> NavigationStack => pages.NavigationStack;
            public Task PushModalAsync(Page page) => PushModalAsync(page, true);
            public Task<Page> PopModalAsync() => PopModalAsync(true);
            public void Clear() => modals.Clear();

            public Task PushModalAsync(Page page, bool animated)
            {
                modals.Add(page);
                return Task.CompletedTask;
            }

            public async Task<Page> PopModalAsync(bool animated)
            {
                var page = modals.Last();
                modals.Remove(page);
                await Task.Yield();
                return page;
            }

            public void InsertPageBefore(Page page, Page before) => pages.InsertPageBefore(page, before);
            public Task<Page> PopAsync() => pages.PopAsync();
            public Task<Page> PopAsync(bool animated) => pages.PopAsync(animated);
            public Task PopToRootAsync() => pages.PopToRootAsync();
            public Task PopToRootAsync(bool animated) => pages.PopToRootAsync(animated);
            public Task PushAsync(Page page) => pages.PushAsync(page);
            public Task PushAsync(Page page, bool animated) => pages.PushAsync(page, animated);
            public void RemovePage(Page page) => pages.RemovePage(page);
        }

        // The top modal page, else MainPage, gets the back button; a modal that does not take it is popped;
        // when nothing takes it the app goes to the background.
        public override void OnBackPressed()
        {
            var application = Application.Current;
            var modal = application.NavigationProxy.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                {
                    application.MainPage.Navigation.PopModalAsync();
                }
                return;
            }
            if (application.MainPage == null || !application.MainPage.SendBackButtonPressed())
            {
                Trace.WriteLine("app moved to the background", "device");
            }
        }
    }
}
