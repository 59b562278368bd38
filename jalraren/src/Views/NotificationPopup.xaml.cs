/*
 * Shows a popup of notification switches for one event and, when the popup is left, sends the
 * chosen switches to the favorites API and re-registers the device's push tags. The constructor
 * keeps the event id and date in a settings object, and CreateInterface copies its Red and VAR
 * flags into the switches. Every switch change or click on the common button checks whether all
 * three switches are on and restyles that button to match. The back button, a background tap and
 * the close button each call SaveSettings and then pop the popup without waiting for the save to
 * finish.
 */
using static jalraren.Models.NotificationSettingsGroup;
using jalraren.Resources;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using jalraren.Services;
using Plugin.DeviceInfo;

namespace jalraren.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    /**
     * Bildirim Ayarlari İçin gerekli class
     **/
    public partial class NotificationPopup : PopupPage
    {
        /// <summary>
        /// Starts as an empty collection; in this class it is only read, by convertjson.
        /// </summary>
        private RootNotification notificationlist { get; set; }
        /// <summary>
        /// Holds the event id and date passed to the constructor, which SaveSettings reads back.
        /// </summary>
        private NotificationSettings notification = new NotificationSettings();
        public NotificationPopup(string EventId,DateTime date)
        {
            InitializeComponent();
           
            notificationlist = new RootNotification()
            {
                Value = new System.Collections.ObjectModel.ObservableCollection<NotificationSettings>()
            };
            notification.EventId = EventId;
            notification.date = date;
            // Must run after InitializeComponent, because it sets the named switches and the
            // common button.
            CreateInterface();

        }
        public async void SaveSettings()
        {
            // Switch states are read at save time, so the model carries whatever the user left
            // toggled; UUID identifies this device to the API.
            ViewModels.NotificationModel notificationModel = new ViewModels.NotificationModel
            {
                EventId = notification.EventId,
                Goal = SwitchGoal.IsToggled,
                date = notification.date,
                Platform = Device.RuntimePlatform,
                Red = SwitchRed.IsToggled,
                UpdateDate = DateTime.Now,
                UUID = CrossDeviceInfo.Current.Id,
                VAR = SwitchVar.IsToggled
            };

            /**
             * XyYu,Ab gibi idler burda idnin son parcasi alinir ve api ile gonderilir hatalara sebep olmasin diye
             **/
            string[] idParts = notification.EventId.Split(':');
            // An id like a:b:c has three parts and is sent as c, while an id like a:b has only two
            // parts and is sent unchanged.
            if (idParts.Length > 2)
            {
                notificationModel.EventId = idParts[idParts.Length - 1];
            }
            ViewModels.FavoritesRoot favorites = new ViewModels.FavoritesRoot();

            // If this request or its parsing fails, favorites keeps the empty object created above
            // and the post below still runs.
            try
            {
                HttpClient request = new HttpClient();
                favorites = JsonConvert.DeserializeObject<ViewModels.FavoritesRoot>(await request.GetStringAsync("https://api.sportsnews.example/api/Favorites/" + CrossDeviceInfo.Current.Id));
            }
            catch (Exception e) { }
            // The post, the token read and the tag update share one try, so a failed post skips
            // the tag update and the error is dropped.
            try
            {
                HttpClient request = new HttpClient();
                string url = "https://api.sportsnews.example/api/Favorites/New";
                StringContent data = new StringContent(JsonConvert.SerializeObject(notificationModel), Encoding.UTF8, "application/json");
                var response = await request.PostAsync(url, data);

                string responseResult = await response.Content.ReadAsStringAsync();
                /**
                 * Default Taga dokunmak icin interface yaratildi bu interface ile nativlere ulasip default tagi update ediyoruz
                 **/
                INotificationHelper notificationHelper = DependencyService.Get<INotificationHelper>();
                /**
                 * Notification token datayi guvenli yerden aliniyor
                 **/
                var token = await SecureStorage.GetAsync("notificationtoken");

                // The device is tagged with default, this event's id and the id of every favorite
                // when the favorites call returned a list; the null checks cover a failed or empty
                // response.
                List<string> registerWithTag = new List<string>() { "default", notificationModel.EventId };
                if (favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null)
                    registerWithTag.AddRange(favorites.Value.MyFavorites.Select(x => x.EventId));

                notificationHelper.UpdateToken(token, registerWithTag.ToArray());
            }
            catch (Exception e) { }

        }
        /// <summary>
        /// Returning true marks the back press as handled once the popup has saved and closed.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {

            SaveSettings();
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            return true;
        }

        /// <summary>
        /// Saves and closes like the back button but returns false.
        /// </summary>
        protected override bool OnBackgroundClicked()
        {
            SaveSettings();
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            return false;
        }
        public void CreateInterface()
        {
            SwitchRed.IsToggled = notification.Red;
            SwitchVar.IsToggled = notification.VAR;

            // The common button starts in its all-on style only when all three switches are on
            // after the copy.
            bool allToggled = SwitchGoal.IsToggled && SwitchRed.IsToggled && SwitchVar.IsToggled;
            Common_Button_Changed(allToggled);
        }

        private RootNotification convertnotification(object json)
        {
            // The argument is cast to string before parsing, so a non-string value throws
            // InvalidCastException.
            return JsonConvert.DeserializeObject<RootNotification>((string)json);
        }
        public string convertjson()
        {
            return JsonConvert.SerializeObject(notificationlist);
        }

        private void ButtonCommon_Clicked(object sender, EventArgs e)
        {
            // The style is set from the state before the change, and ChangeAllCommon then sets Red
            // and VAR to the opposite of that state.
            bool switches = SwitchGoal.IsToggled && SwitchRed.IsToggled && SwitchVar.IsToggled;
            Common_Button_Changed(switches);
            ChangeAllCommon(!switches);

        }

        private void Button_Clicked_1(object sender, EventArgs e)
         {
            SaveSettings();
            Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
        }

        private void ChangeAllCommon(bool switches)
        {
            // Only the Red and VAR switches are set here; SwitchGoal keeps its value.
            SwitchRed.IsToggled = switches;
            SwitchVar.IsToggled = switches;
        }

        private void Switch_CommonPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Runs on any property change of a switch, not only IsToggled, and recomputes the
            // common button from all three switches.
            bool switches = SwitchGoal.IsToggled && SwitchRed.IsToggled && SwitchVar.IsToggled;
            Common_Button_Changed(switches);
        }
        public void Common_Button_Changed(bool switches)
        {
            // True gives the HEPSINI_KALDIR text inside a rounded frame with a gold outline and
            // padding; false gives the HEPSINI_ISARETLE text inside a square frame with a black
            // outline and no padding.
            if (switches)
            {
                common_btn.Text = AppResources.HEPSINI_KALDIR;
                frame_common.CornerRadius = 5f;
                frame_common.Padding = new Thickness(2, 2, 2, 2);
                frame_common.OutlineColor = Color.DarkGoldenrod;
                common_btn.BackgroundColor = Color.FromHex("#353b48");
            }
            else
            {
                common_btn.Text = AppResources.HEPSINI_ISARETLE;
                frame_common.CornerRadius = 0f;
                frame_common.Padding = new Thickness(0, 0, 0, 0);
                frame_common.OutlineColor = Color.FromHex("#000000");
                common_btn.BackgroundColor = Color.FromHex("#101010");
            }
        }
    }
}
