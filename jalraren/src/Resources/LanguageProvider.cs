using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace jalraren.Resources
{
    /// <summary>
    /// A resource dictionary holding every AppResources text in the current UI language, keyed by
    /// its resource name, so a page that merges it can show {DynamicResource KEY}.
    /// </summary>
    public class LanguageProvider : ResourceDictionary
    {
        public LanguageProvider()
        {
            foreach (DictionaryEntry entry in AppResources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true))
            {
                Add((string)entry.Key, AppResources.ResourceManager.GetString((string)entry.Key, CultureInfo.CurrentUICulture));
            }
        }
    }
}
