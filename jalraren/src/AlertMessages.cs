/*
 * Exposes localized alert texts as static read-only properties, each getter reading its string
 * from Resources.AppResources on every access rather than caching it, so a resource lookup happens
 * each time.
 */
using System.Runtime.CompilerServices;



using Xamarin.Forms;




namespace jalraren
{
    /// <summary>
    /// The class holds no state, and every member is static, so callers read the properties on the
    /// class itself without creating an instance.
    /// </summary>
    public class AlertMessages
    {
        public static string Alert { get => Resources.AppResources.UYARI; }
        public static string OK { get => Resources.AppResources.TAMAM; }

        public static string CouponAlert { get => Resources.AppResources.KUPON_UYARI; }
        public static string UnderOverAlert { get => Resources.AppResources.ALT_UST_GORME; }
        public static string ValuableOddsAlert { get => Resources.AppResources.DEGERLI_ORANLAR_GORME; }
        public static string EuropeTopListAlert { get => Resources.AppResources.AVRUPA_TOP_LIST_GORME; }

        public static string DownOddsAlert { get => Resources.AppResources.ORANI_DUSENLER_GORME; }
        public static string GameAlert { get => Resources.AppResources.UYE_OL_OYUN; }


        public static string Kapat { get => Resources.AppResources.KAPAT; }

        public static string AlertAgree { get => Resources.AppResources.SOZLESME_OKU_ONAY; }

    }
}
