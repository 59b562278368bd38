/*
 * Rebuilds the device's complete push-notification tag list and passes it to the platform
 * INotificationHelper resolved through DependencyService, together with the token read from
 * SecureStorage under "notificationtoken". Every method replaces the whole tag set rather than
 * adding or removing a single tag, so callers must pass the current favorites or those
 * subscriptions are lost. All four methods include "default". Event ids come from
 * favorites.Value.MyFavorites, and any null link in that chain simply leaves them out.
 */
using jalraren.Services;
using jalraren.ViewModels;
using Xamarin.Essentials;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace jalraren.Helper
{
    public class NotificationHelper
    {
        /// <summary>
        /// Example: eventId "7" with favorites "3" and "7" yields tags default, 7, 3. The Where
        /// keeps the newly added event from appearing twice.
        /// </summary>
        public static async Task AddAsync(string eventId, FavoritesRoot favorites)
        {
            INotificationHelper notificationHelper = DependencyService.Get<INotificationHelper>();
            var language = CultureInfo.CurrentUICulture.Name.Split('-')[0];
            string token = await SecureStorage.GetAsync("notificationtoken");
            List<string> tags = new List<string>();
            tags = new List<string>() { "default", eventId };
            if (favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null)
                tags.AddRange(favorites.Value.MyFavorites.Where(x => x.EventId != eventId).Select(x => x.EventId));
            notificationHelper.UpdateToken(token, tags.ToArray());
        }
        /// <summary>
        /// Same as AddAsync but without the given event, so favorites "3" and "7" with eventId "7"
        /// yield default, 3.
        /// </summary>
        public static async Task RemoveAsync(string eventId, FavoritesRoot favorites)
        {
            INotificationHelper notificationHelper = DependencyService.Get<INotificationHelper>();
            var language = CultureInfo.CurrentUICulture.Name.Split('-')[0];
            string token = await SecureStorage.GetAsync("notificationtoken");
            List<string> tags = new List<string>();
            tags = new List<string>() { "default" };
            if (favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null)
                tags.AddRange(favorites.Value.MyFavorites.Where(x => x.EventId != eventId).Select(x => x.EventId));
            notificationHelper.UpdateToken(token, tags.ToArray());
        }

        /// <summary>
        /// Adds the tag "author_" plus the id, so author "12" becomes author_12, alongside every
        /// favorite event id with no filtering.
        /// </summary>
        public static async Task AddAuthorAsync(string authorid, FavoritesRoot favorites)
        {
            INotificationHelper notificationHelper = DependencyService.Get<INotificationHelper>();
            string token = await SecureStorage.GetAsync("notificationtoken");
            string authorTag = "author_" + authorid;
            List<string> tags = new List<string>() { "default", authorTag };
            if (favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null)
                tags.AddRange(favorites.Value.MyFavorites.Select(x => x.EventId));
            notificationHelper.UpdateToken(token, tags.ToArray());
        }
        /// <summary>
        /// Leaving author_ plus the id out of the rebuilt list is what unsubscribes the author. The
        /// Where only drops a favorite whose EventId equals that tag string.
        /// </summary>
        public static async Task RemoveAuthorAsync(string authorid, FavoritesRoot favorites)
        {
            INotificationHelper notificationHelper = DependencyService.Get<INotificationHelper>();
            string token = await SecureStorage.GetAsync("notificationtoken");
            string authorTag = "author_" + authorid;
            List<string> tags = new List<string>() { "default" };
            if (favorites != null && favorites.Value != null && favorites.Value.MyFavorites != null)
                tags.AddRange(favorites.Value.MyFavorites.Where(x => x.EventId != authorTag).Select(x => x.EventId));
            notificationHelper.UpdateToken(token, tags.ToArray());
        }
    }
}
