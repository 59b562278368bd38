/*
 * Platform contract that registers a push token with the given subscription tags.
 */
namespace jalraren.Services
{
    public interface INotificationHelper
    {
        void UpdateToken(string token, string[] subscriptionTags);
    }
}
