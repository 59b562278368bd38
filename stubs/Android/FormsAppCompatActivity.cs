// Stands for Xamarin.Forms.Platform.Android's FormsAppCompatActivity: loads the Application and takes the back button.
using System.Diagnostics;
using System.Linq;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public int TabLayoutResource { get; set; }

        public int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            application.SendStart();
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
