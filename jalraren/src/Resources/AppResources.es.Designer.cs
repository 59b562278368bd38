namespace jalraren.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Bu sınıf ResGen veya Visual Studio tarafından otomatik olarak oluşturulmuştur.
    // Üye kaldırmak veya eklemek istiyorsanız, .ResX dosyanızı düzenleyin ve sonra da /str seçeneğiyle ResGen'i
    // yeniden çalıştırın veya VS projenizi yeniden oluşturun.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources_es {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources_es() {
        }
        
        /// <summary>
        ///   Bu sınıf tarafından kullanılan önbelleğe alınmış ResourceManager örneğini döndürür.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("jalraren.Resources.AppResources.es", typeof(AppResources_es).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Tüm kaynak aramalarını geçerli iş parçacığının CurrentUICulture
        ///   özelliğini kullanarak bu sınıfla geçersiz kılar.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   1 ay önce benzeyen bir yerelleştirilmiş dize arar.
        /// </summary>
        internal static string _1_AY_ONCE {
            get {
                return ResourceManager.GetString("_1_AY_ONCE", resourceCulture);
            }
        }
        
        internal static string _1_DAKIKA_ONCE {
            get {
                return ResourceManager.GetString("_1_DAKIKA_ONCE", resourceCulture);
            }
        }
        
        internal static string _1_GUN_ONCE {
            get {
                return ResourceManager.GetString("_1_GUN_ONCE", resourceCulture);
            }
        }
        
        internal static string _1_HAFTA_ONCE {
            get {
                return ResourceManager.GetString("_1_HAFTA_ONCE", resourceCulture);
            }
        }
        
        internal static string _1_SAAT_ONCE {
            get {
                return ResourceManager.GetString("_1_SAAT_ONCE", resourceCulture);
            }
        }
        
        internal static string _1_SANIYE_ONCE {
            get {
                return ResourceManager.GetString("_1_SANIYE_ONCE", resourceCulture);
            }
        }
        
        internal static string _1_YIL_ONCE {
            get {
                return ResourceManager.GetString("_1_YIL_ONCE", resourceCulture);
            }
        }
        
        internal static string ADI {
            get {
                return ResourceManager.GetString("ADI", resourceCulture);
            }
        }
        
        internal static string AD_SOYAD {
            get {
                return ResourceManager.GetString("AD_SOYAD", resourceCulture);
            }
        }
        
        internal static string AD_SOYAD1 {
            get {
                return ResourceManager.GetString("AD_SOYAD1", resourceCulture);
            }
        }
        
        internal static string AD_SOYAD_HATA {
            get {
                return ResourceManager.GetString("AD_SOYAD_HATA", resourceCulture);
            }
        }
        
        internal static string AGU_AGUSTOS {
            get {
                return ResourceManager.GetString("AGU_AGUSTOS", resourceCulture);
            }
        }
        
        internal static string ALT_UST_GORME {
            get {
                return ResourceManager.GetString("ALT_UST_GORME", resourceCulture);
            }
        }
        
        internal static string ANA_LIGLER {
            get {
                return ResourceManager.GetString("ANA_LIGLER", resourceCulture);
            }
        }
        
        internal static string ARALARINDA {
            get {
                return ResourceManager.GetString("ARALARINDA", resourceCulture);
            }
        }
        
        internal static string ARAMA {
            get {
                return ResourceManager.GetString("ARAMA", resourceCulture);
            }
        }
        
        internal static string ARA_ARALIK {
            get {
                return ResourceManager.GetString("ARA_ARALIK", resourceCulture);
            }
        }
        
        internal static string ASIST {
            get {
                return ResourceManager.GetString("ASIST", resourceCulture);
            }
        }
        
        internal static string ASIST_KRALLIGI {
            get {
                return ResourceManager.GetString("ASIST_KRALLIGI", resourceCulture);
            }
        }
        
        internal static string AST_ASIST {
            get {
                return ResourceManager.GetString("AST_ASIST", resourceCulture);
            }
        }
        
        internal static string AVRUPA_TOP_LIST {
            get {
                return ResourceManager.GetString("AVRUPA_TOP_LIST", resourceCulture);
            }
        }
        
        internal static string AVRUPA_TOP_LIST_GORME {
            get {
                return ResourceManager.GetString("AVRUPA_TOP_LIST_GORME", resourceCulture);
            }
        }
        
        internal static string AV_AVERAJ {
            get {
                return ResourceManager.GetString("AV_AVERAJ", resourceCulture);
            }
        }
        
        internal static string AY {
            get {
                return ResourceManager.GetString("AY", resourceCulture);
            }
        }
        
        internal static string AY_ONCE {
            get {
                return ResourceManager.GetString("AY_ONCE", resourceCulture);
            }
        }
        
        internal static string A_ASİST {
            get {
                return ResourceManager.GetString("A_ASİST", resourceCulture);
            }
        }
        
        internal static string A_ATTIGI_GOL {
            get {
                return ResourceManager.GetString("A_ATTIGI_GOL", resourceCulture);
            }
        }
        
        internal static string A_ATTIĞI_SAYI {
            get {
                return ResourceManager.GetString("A_ATTIĞI_SAYI", resourceCulture);
            }
        }
        
        internal static string BASARILI {
            get {
                return ResourceManager.GetString("BASARILI", resourceCulture);
            }
        }
        
        internal static string BASKETBOL {
            get {
                return ResourceManager.GetString("BASKETBOL", resourceCulture);
            }
        }
        
        internal static string BASKETBOL_SIMULASYON {
            get {
                return ResourceManager.GetString("BASKETBOL_SIMULASYON", resourceCulture);
            }
        }
        
        internal static string BASLADI {
            get {
                return ResourceManager.GetString("BASLADI", resourceCulture);
            }
        }
        
        internal static string BASLAMADI {
            get {
                return ResourceManager.GetString("BASLAMADI", resourceCulture);
            }
        }
        
        internal static string BASLAMA_VURUSU {
            get {
                return ResourceManager.GetString("BASLAMA_VURUSU", resourceCulture);
            }
        }
        
        internal static string BASLAT {
            get {
                return ResourceManager.GetString("BASLAT", resourceCulture);
            }
        }
        
        internal static string BENI_HATIRLA {
            get {
                return ResourceManager.GetString("BENI_HATIRLA", resourceCulture);
            }
        }
        
        internal static string BILDIRIM_SECENEK {
            get {
                return ResourceManager.GetString("BILDIRIM_SECENEK", resourceCulture);
            }
        }
        
        internal static string BILGILENDIRME_YAZI {
            get {
                return ResourceManager.GetString("BILGILENDIRME_YAZI", resourceCulture);
            }
        }
        
        internal static string BITTI {
            get {
                return ResourceManager.GetString("BITTI", resourceCulture);
            }
        }
        
        internal static string BIZE_ULASIN {
            get {
                return ResourceManager.GetString("BIZE_ULASIN", resourceCulture);
            }
        }
        
        internal static string BLK_BLOK {
            get {
                return ResourceManager.GetString("BLK_BLOK", resourceCulture);
            }
        }
        
        internal static string BLOKLANAN_SUT {
            get {
                return ResourceManager.GetString("BLOKLANAN_SUT", resourceCulture);
            }
        }
        
        internal static string BOY {
            get {
                return ResourceManager.GetString("BOY", resourceCulture);
            }
        }
        
        internal static string B_BERABERLIK {
            get {
                return ResourceManager.GetString("B_BERABERLIK", resourceCulture);
            }
        }
        
        internal static string CANLI {
            get {
                return ResourceManager.GetString("CANLI", resourceCulture);
            }
        }
        
        internal static string CANLI_IDDAA {
            get {
                return ResourceManager.GetString("CANLI_IDDAA", resourceCulture);
            }
        }
        
        internal static string CANLI_PUAN {
            get {
                return ResourceManager.GetString("CANLI_PUAN", resourceCulture);
            }
        }
        
        internal static string CIKIS {
            get {
                return ResourceManager.GetString("CIKIS", resourceCulture);
            }
        }
        
        internal static string CMT_CUMARTESİ {
            get {
                return ResourceManager.GetString("CMT_CUMARTESİ", resourceCulture);
            }
        }
        
        internal static string CRS_CARSAMBA {
            get {
                return ResourceManager.GetString("CRS_CARSAMBA", resourceCulture);
            }
        }
        
        internal static string CUM_CUMA {
            get {
                return ResourceManager.GetString("CUM_CUMA", resourceCulture);
            }
        }
        
        internal static string DAHA_SONRA {
            get {
                return ResourceManager.GetString("DAHA_SONRA", resourceCulture);
            }
        }
        
        internal static string DAKIKA_MAX_1 {
            get {
                return ResourceManager.GetString("DAKIKA_MAX_1", resourceCulture);
            }
        }
        
        internal static string DAKIKA_ONCE {
            get {
                return ResourceManager.GetString("DAKIKA_ONCE", resourceCulture);
            }
        }
        
        internal static string DEFANS {
            get {
                return ResourceManager.GetString("DEFANS", resourceCulture);
            }
        }
        
        internal static string DEGERLI_ORANLAR {
            get {
                return ResourceManager.GetString("DEGERLI_ORANLAR", resourceCulture);
            }
        }
        
        internal static string DEGERLI_ORANLAR_GORME {
            get {
                return ResourceManager.GetString("DEGERLI_ORANLAR_GORME", resourceCulture);
            }
        }
        
        internal static string DESTEK_EPOSTA {
            get {
                return ResourceManager.GetString("DESTEK_EPOSTA", resourceCulture);
            }
        }
        
        internal static string DETAY {
            get {
                return ResourceManager.GetString("DETAY", resourceCulture);
            }
        }
        
        internal static string DILLER {
            get {
                return ResourceManager.GetString("DILLER", resourceCulture);
            }
        }
        
        internal static string DIS_SAHA {
            get {
                return ResourceManager.GetString("DIS_SAHA", resourceCulture);
            }
        }
        
        internal static string DOGUM_TARIHI {
            get {
                return ResourceManager.GetString("DOGUM_TARIHI", resourceCulture);
            }
        }
        
        internal static string DUNUN_ALT_UST {
            get {
                return ResourceManager.GetString("DUNUN_ALT_UST", resourceCulture);
            }
        }
        
        internal static string DUNUN_DEGERLI_ORANLARI {
            get {
                return ResourceManager.GetString("DUNUN_DEGERLI_ORANLARI", resourceCulture);
            }
        }
        
        internal static string DUNUN_EN_COK_OYNANAN {
            get {
                return ResourceManager.GetString("DUNUN_EN_COK_OYNANAN", resourceCulture);
            }
        }
        
        internal static string DUNUN_KUPONLARI {
            get {
                return ResourceManager.GetString("DUNUN_KUPONLARI", resourceCulture);
            }
        }
        
        internal static string DUNUN_KUPONU {
            get {
                return ResourceManager.GetString("DUNUN_KUPONU", resourceCulture);
            }
        }
        
        internal static string DUNUN_ORANI_DUSENLERI {
            get {
                return ResourceManager.GetString("DUNUN_ORANI_DUSENLERI", resourceCulture);
            }
        }
        
        internal static string DURDUR {
            get {
                return ResourceManager.GetString("DURDUR", resourceCulture);
            }
        }
        
        internal static string D_TARİHİ {
            get {
                return ResourceManager.GetString("D_TARİHİ", resourceCulture);
            }
        }
        
        internal static string EDITORLER {
            get {
                return ResourceManager.GetString("EDITORLER", resourceCulture);
            }
        }
        
        internal static string EKI_EKIM {
            get {
                return ResourceManager.GetString("EKI_EKIM", resourceCulture);
            }
        }
        
        internal static string EPOSTA {
            get {
                return ResourceManager.GetString("EPOSTA", resourceCulture);
            }
        }
        
        internal static string EPOSTA_GIR {
            get {
                return ResourceManager.GetString("EPOSTA_GIR", resourceCulture);
            }
        }
        
        internal static string EPOSTA_GIRIS {
            get {
                return ResourceManager.GetString("EPOSTA_GIRIS", resourceCulture);
            }
        }
        
        internal static string EPOSTA_SIFRE_GIR {
            get {
                return ResourceManager.GetString("EPOSTA_SIFRE_GIR", resourceCulture);
            }
        }
        
        internal static string EPOSTA_SIFRE_HATA {
            get {
                return ResourceManager.GetString("EPOSTA_SIFRE_HATA", resourceCulture);
            }
        }
        
        internal static string ERT_ERTELENDİ {
            get {
                return ResourceManager.GetString("ERT_ERTELENDİ", resourceCulture);
            }
        }
        
        internal static string EYL_EYLUL {
            get {
                return ResourceManager.GetString("EYL_EYLUL", resourceCulture);
            }
        }
        
        internal static string FAUL {
            get {
                return ResourceManager.GetString("FAUL", resourceCulture);
            }
        }
        
        internal static string FAVORILERIM {
            get {
                return ResourceManager.GetString("FAVORILERIM", resourceCulture);
            }
        }
        
        internal static string FAVORI_TAKIM {
            get {
                return ResourceManager.GetString("FAVORI_TAKIM", resourceCulture);
            }
        }
        
        internal static string FAVORİ {
            get {
                return ResourceManager.GetString("FAVORİ", resourceCulture);
            }
        }
        
        internal static string FIKSTUR {
            get {
                return ResourceManager.GetString("FIKSTUR", resourceCulture);
            }
        }
        
        internal static string FIKSTUR_HATA {
            get {
                return ResourceManager.GetString("FIKSTUR_HATA", resourceCulture);
            }
        }
        
        internal static string Forum {
            get {
                return ResourceManager.GetString("Forum", resourceCulture);
            }
        }
        
        internal static string FORUM_BOS_MESAJ {
            get {
                return ResourceManager.GetString("FORUM_BOS_MESAJ", resourceCulture);
            }
        }
        
        internal static string FORVET {
            get {
                return ResourceManager.GetString("FORVET", resourceCulture);
            }
        }
        
        internal static string FUTBOL {
            get {
                return ResourceManager.GetString("FUTBOL", resourceCulture);
            }
        }
        
        internal static string FUTBOL_SIMULASYON {
            get {
                return ResourceManager.GetString("FUTBOL_SIMULASYON", resourceCulture);
            }
        }
        
        internal static string GENEL {
            get {
                return ResourceManager.GetString("GENEL", resourceCulture);
            }
        }
        
        internal static string GERI {
            get {
                return ResourceManager.GetString("GERI", resourceCulture);
            }
        }
        
        internal static string GIRIS {
            get {
                return ResourceManager.GetString("GIRIS", resourceCulture);
            }
        }
        
        internal static string GIZLILIK_SOZLESMESI {
            get {
                return ResourceManager.GetString("GIZLILIK_SOZLESMESI", resourceCulture);
            }
        }
        
        internal static string GOL {
            get {
                return ResourceManager.GetString("GOL", resourceCulture);
            }
        }
        
        internal static string GOL_AYAK {
            get {
                return ResourceManager.GetString("GOL_AYAK", resourceCulture);
            }
        }
        
        internal static string GOL_GECERLİ {
            get {
                return ResourceManager.GetString("GOL_GECERLİ", resourceCulture);
            }
        }
        
        internal static string GOL_IKINCI_YARI {
            get {
                return ResourceManager.GetString("GOL_IKINCI_YARI", resourceCulture);
            }
        }
        
        internal static string GOL_ILK_YARI {
            get {
                return ResourceManager.GetString("GOL_ILK_YARI", resourceCulture);
            }
        }
        
        internal static string GOL_KACAN {
            get {
                return ResourceManager.GetString("GOL_KACAN", resourceCulture);
            }
        }
        
        internal static string GOL_KACAN_IKINCI_YARI {
            get {
                return ResourceManager.GetString("GOL_KACAN_IKINCI_YARI", resourceCulture);
            }
        }
        
        internal static string GOL_KACAN_ILK_YARI {
            get {
                return ResourceManager.GetString("GOL_KACAN_ILK_YARI", resourceCulture);
            }
        }
        
        internal static string GOL_KAFA {
            get {
                return ResourceManager.GetString("GOL_KAFA", resourceCulture);
            }
        }
        
        internal static string GOL_KRALLIGI {
            get {
                return ResourceManager.GetString("GOL_KRALLIGI", resourceCulture);
            }
        }
        
        internal static string GOL_SAYILMADI {
            get {
                return ResourceManager.GetString("GOL_SAYILMADI", resourceCulture);
            }
        }
        
        internal static string GONDER {
            get {
                return ResourceManager.GetString("GONDER", resourceCulture);
            }
        }
        
        internal static string GRUPLAR {
            get {
                return ResourceManager.GetString("GRUPLAR", resourceCulture);
            }
        }
        
        internal static string GUN {
            get {
                return ResourceManager.GetString("GUN", resourceCulture);
            }
        }
        
        internal static string GUNUN_ALT_UST {
            get {
                return ResourceManager.GetString("GUNUN_ALT_UST", resourceCulture);
            }
        }
        
        internal static string GUNUN_DEGERLI_ORANLARI {
            get {
                return ResourceManager.GetString("GUNUN_DEGERLI_ORANLARI", resourceCulture);
            }
        }
        
        internal static string GUNUN_EN_COK_OYNANAN {
            get {
                return ResourceManager.GetString("GUNUN_EN_COK_OYNANAN", resourceCulture);
            }
        }
        
        internal static string GUNUN_KUPONLARI {
            get {
                return ResourceManager.GetString("GUNUN_KUPONLARI", resourceCulture);
            }
        }
        
        internal static string GUNUN_KUPONU {
            get {
                return ResourceManager.GetString("GUNUN_KUPONU", resourceCulture);
            }
        }
        
        internal static string GUNUN_ORANI_DUSENLERI {
            get {
                return ResourceManager.GetString("GUNUN_ORANI_DUSENLERI", resourceCulture);
            }
        }
        
        internal static string GUN_ONCE {
            get {
                return ResourceManager.GetString("GUN_ONCE", resourceCulture);
            }
        }
        
        internal static string G_GALIBIYET {
            get {
                return ResourceManager.GetString("G_GALIBIYET", resourceCulture);
            }
        }
        
        internal static string G_GOL {
            get {
                return ResourceManager.GetString("G_GOL", resourceCulture);
            }
        }
        
        internal static string HAFTA {
            get {
                return ResourceManager.GetString("HAFTA", resourceCulture);
            }
        }
        
        internal static string HAFTA_ONCE {
            get {
                return ResourceManager.GetString("HAFTA_ONCE", resourceCulture);
            }
        }
        
        internal static string HAKKIMIZDA {
            get {
                return ResourceManager.GetString("HAKKIMIZDA", resourceCulture);
            }
        }
        
        internal static string HATA {
            get {
                return ResourceManager.GetString("HATA", resourceCulture);
            }
        }
        
        internal static string HATALI_GIRIS {
            get {
                return ResourceManager.GetString("HATALI_GIRIS", resourceCulture);
            }
        }
        
        internal static string HAZ_HAZIRAN {
            get {
                return ResourceManager.GetString("HAZ_HAZIRAN", resourceCulture);
            }
        }
        
        internal static string HEPSINI_ISARETLE {
            get {
                return ResourceManager.GetString("HEPSINI_ISARETLE", resourceCulture);
            }
        }
        
        internal static string HEPSINI_KALDIR {
            get {
                return ResourceManager.GetString("HEPSINI_KALDIR", resourceCulture);
            }
        }
        
        internal static string HUCUM_RİBAUNDU {
            get {
                return ResourceManager.GetString("HUCUM_RİBAUNDU", resourceCulture);
            }
        }
        
        internal static string IC_SAHA {
            get {
                return ResourceManager.GetString("IC_SAHA", resourceCulture);
            }
        }
        
        internal static string IDDAA {
            get {
                return ResourceManager.GetString("IDDAA", resourceCulture);
            }
        }
        
        internal static string IDDAA_ORAN {
            get {
                return ResourceManager.GetString("IDDAA_ORAN", resourceCulture);
            }
        }
        
        internal static string IDDAA_PROGRAM {
            get {
                return ResourceManager.GetString("IDDAA_PROGRAM", resourceCulture);
            }
        }
        
        internal static string ILETISIM {
            get {
                return ResourceManager.GetString("ILETISIM", resourceCulture);
            }
        }
        
        internal static string INTERNET_UYARI {
            get {
                return ResourceManager.GetString("INTERNET_UYARI", resourceCulture);
            }
        }
        
        internal static string IPT_IPTAL_EDILDI {
            get {
                return ResourceManager.GetString("IPT_IPTAL_EDILDI", resourceCulture);
            }
        }
        
        internal static string ISABETLI_SUT {
            get {
                return ResourceManager.GetString("ISABETLI_SUT", resourceCulture);
            }
        }
        
        internal static string ISABETSIZ_SUT {
            get {
                return ResourceManager.GetString("ISABETSIZ_SUT", resourceCulture);
            }
        }
        
        internal static string ISTATISTIK {
            get {
                return ResourceManager.GetString("ISTATISTIK", resourceCulture);
            }
        }
        
        internal static string ISTATISTIKLER {
            get {
                return ResourceManager.GetString("ISTATISTIKLER", resourceCulture);
            }
        }
        
        internal static string ISTATISTIK_HATA {
            get {
                return ResourceManager.GetString("ISTATISTIK_HATA", resourceCulture);
            }
        }
        
        internal static string ITEMSPAGE_ALTUST_SAYFASI {
            get {
                return ResourceManager.GetString("ITEMSPAGE_ALTUST_SAYFASI", resourceCulture);
            }
        }
        
        internal static string ITEMSPAGE_AVRUPA_TOP_LIST {
            get {
                return ResourceManager.GetString("ITEMSPAGE_AVRUPA_TOP_LIST", resourceCulture);
            }
        }
        
        internal static string ITEMSPAGE_BASKETBOL {
            get {
                return ResourceManager.GetString("ITEMSPAGE_BASKETBOL", resourceCulture);
            }
        }
        
        internal static string ITEMSPAGE_CANLI {
            get {
                return ResourceManager.GetString("ITEMSPAGE_CANLI", resourceCulture);
            }
        }
        
        internal static string ITEMSPAGE_DEGERLI_ORANLAR {
            get {
                return ResourceManager.GetString("ITEMSPAGE_DEGERLI_ORANLAR", resourceCulture);
            }
        }
        
        internal static string ITEMSPAGE_FUTBOL {
            get {
                return ResourceManager.GetString("ITEMSPAGE_FUTBOL", resourceCulture);
            }
        }
        
        internal static string ITEMSPAGE_KUPONLAR {
            get {
                return ResourceManager.GetString("ITEMSPAGE_KUPONLAR", resourceCulture);
            }
        }
        
        internal static string ITEMSPAGE_ORANI_DUSENLER {
            get {
                return ResourceManager.GetString("ITEMSPAGE_ORANI_DUSENLER", resourceCulture);
            }
        }
        
        internal static string ITEMSPAGE_SIMULASYON_OYNA {
            get {
                return ResourceManager.GetString("ITEMSPAGE_SIMULASYON_OYNA", resourceCulture);
            }
        }
        
        internal static string IY_ILK_YARI {
            get {
                return ResourceManager.GetString("IY_ILK_YARI", resourceCulture);
            }
        }
        
        internal static string KADRO {
            get {
                return ResourceManager.GetString("KADRO", resourceCulture);
            }
        }
        
        internal static string KADRO_ERROR {
            get {
                return ResourceManager.GetString("KADRO_ERROR", resourceCulture);
            }
        }
        
        internal static string KALECI {
            get {
                return ResourceManager.GetString("KALECI", resourceCulture);
            }
        }
        
        internal static string KALE_VURUSU {
            get {
                return ResourceManager.GetString("KALE_VURUSU", resourceCulture);
            }
        }
        
        internal static string KAPAT {
            get {
                return ResourceManager.GetString("KAPAT", resourceCulture);
            }
        }
        
        internal static string KAP_KAPATILDI {
            get {
                return ResourceManager.GetString("KAP_KAPATILDI", resourceCulture);
            }
        }
        
        internal static string KARSILASMALAR {
            get {
                return ResourceManager.GetString("KARSILASMALAR", resourceCulture);
            }
        }
        
        internal static string KARSILASTIRMA {
            get {
                return ResourceManager.GetString("KARSILASTIRMA", resourceCulture);
            }
        }
        
        internal static string KAS_KASIM {
            get {
                return ResourceManager.GetString("KAS_KASIM", resourceCulture);
            }
        }
        
        internal static string KAYDET {
            get {
                return ResourceManager.GetString("KAYDET", resourceCulture);
            }
        }
        
        internal static string KAYITLI_EPOSTA {
            get {
                return ResourceManager.GetString("KAYITLI_EPOSTA", resourceCulture);
            }
        }
        
        internal static string KAYIT_BASARILI {
            get {
                return ResourceManager.GetString("KAYIT_BASARILI", resourceCulture);
            }
        }
        
        internal static string KAYIT_HATA {
            get {
                return ResourceManager.GetString("KAYIT_HATA", resourceCulture);
            }
        }
        
        internal static string KAYIT_OL {
            get {
                return ResourceManager.GetString("KAYIT_OL", resourceCulture);
            }
        }
        
        internal static string KAYIT_TAMAM {
            get {
                return ResourceManager.GetString("KAYIT_TAMAM", resourceCulture);
            }
        }
        
        internal static string KG_VAR {
            get {
                return ResourceManager.GetString("KG_VAR", resourceCulture);
            }
        }
        
        internal static string KG_YOK {
            get {
                return ResourceManager.GetString("KG_YOK", resourceCulture);
            }
        }
        
        internal static string KILO {
            get {
                return ResourceManager.GetString("KILO", resourceCulture);
            }
        }
        
        internal static string KIRMIZI_KART {
            get {
                return ResourceManager.GetString("KIRMIZI_KART", resourceCulture);
            }
        }
        
        internal static string KK_KENDI_KALESINE {
            get {
                return ResourceManager.GetString("KK_KENDI_KALESINE", resourceCulture);
            }
        }
        
        internal static string KONTROL_BILGI {
            get {
                return ResourceManager.GetString("KONTROL_BILGI", resourceCulture);
            }
        }
        
        internal static string KONTROL_EPOSTA {
            get {
                return ResourceManager.GetString("KONTROL_EPOSTA", resourceCulture);
            }
        }
        
        internal static string KONTROL_TEL_NO {
            get {
                return ResourceManager.GetString("KONTROL_TEL_NO", resourceCulture);
            }
        }
        
        internal static string KORNER {
            get {
                return ResourceManager.GetString("KORNER", resourceCulture);
            }
        }
        
        internal static string KOSE_VURUSLARI {
            get {
                return ResourceManager.GetString("KOSE_VURUSLARI", resourceCulture);
            }
        }
        
        internal static string KULLANICI_ADI {
            get {
                return ResourceManager.GetString("KULLANICI_ADI", resourceCulture);
            }
        }
        
        internal static string KULLANICI_ADI_HATA {
            get {
                return ResourceManager.GetString("KULLANICI_ADI_HATA", resourceCulture);
            }
        }
        
        internal static string KULLANICI_BILGI_GONDER {
            get {
                return ResourceManager.GetString("KULLANICI_BILGI_GONDER", resourceCulture);
            }
        }
        
        internal static string KULLANICI_BULUNAMADI {
            get {
                return ResourceManager.GetString("KULLANICI_BULUNAMADI", resourceCulture);
            }
        }
        
        internal static string KULLANICI_GIRISI_YAPILMADAN {
            get {
                return ResourceManager.GetString("KULLANICI_GIRISI_YAPILMADAN", resourceCulture);
            }
        }
        
        internal static string KULLANIM_KOSULLARI {
            get {
                return ResourceManager.GetString("KULLANIM_KOSULLARI", resourceCulture);
            }
        }
        
        internal static string KUPON_UYARI {
            get {
                return ResourceManager.GetString("KUPON_UYARI", resourceCulture);
            }
        }
        
        internal static string KURTARIS {
            get {
                return ResourceManager.GetString("KURTARIS", resourceCulture);
            }
        }
        
        internal static string LUTFEN_BEKLEYIN {
            get {
                return ResourceManager.GetString("LUTFEN_BEKLEYIN", resourceCulture);
            }
        }
        
        internal static string MAC {
            get {
                return ResourceManager.GetString("MAC", resourceCulture);
            }
        }
        
        internal static string MACI_TAKIP_ET {
            get {
                return ResourceManager.GetString("MACI_TAKIP_ET", resourceCulture);
            }
        }
        
        internal static string MAC_ADI {
            get {
                return ResourceManager.GetString("MAC_ADI", resourceCulture);
            }
        }
        
        internal static string MAC_ANALİZ {
            get {
                return ResourceManager.GetString("MAC_ANALİZ", resourceCulture);
            }
        }
        
        internal static string MAC_BILGI {
            get {
                return ResourceManager.GetString("MAC_BILGI", resourceCulture);
            }
        }
        
        internal static string MAC_INCELENİYOR {
            get {
                return ResourceManager.GetString("MAC_INCELENİYOR", resourceCulture);
            }
        }
        
        internal static string MAC_SONUCLARI {
            get {
                return ResourceManager.GetString("MAC_SONUCLARI", resourceCulture);
            }
        }
        
        internal static string MAC_SONUCU {
            get {
                return ResourceManager.GetString("MAC_SONUCU", resourceCulture);
            }
        }
        
        internal static string MAC_TAHMINI {
            get {
                return ResourceManager.GetString("MAC_TAHMINI", resourceCulture);
            }
        }
        
        internal static string MAC_TAHMINI_HATA {
            get {
                return ResourceManager.GetString("MAC_TAHMINI_HATA", resourceCulture);
            }
        }
        
        internal static string MAR_MART {
            get {
                return ResourceManager.GetString("MAR_MART", resourceCulture);
            }
        }
        
        internal static string MAY_MAYIS {
            get {
                return ResourceManager.GetString("MAY_MAYIS", resourceCulture);
            }
        }
        
        internal static string MENU {
            get {
                return ResourceManager.GetString("MENU", resourceCulture);
            }
        }
        
        internal static string MENU_ANA_EKRAN {
            get {
                return ResourceManager.GetString("MENU_ANA_EKRAN", resourceCulture);
            }
        }
        
        internal static string MENU_BASKETBOL_PUANDURUMU {
            get {
                return ResourceManager.GetString("MENU_BASKETBOL_PUANDURUMU", resourceCulture);
            }
        }
        
        internal static string MENU_BIZE_ULASIN {
            get {
                return ResourceManager.GetString("MENU_BIZE_ULASIN", resourceCulture);
            }
        }
        
        internal static string MENU_FUTBOL_PUANDURUMU {
            get {
                return ResourceManager.GetString("MENU_FUTBOL_PUANDURUMU", resourceCulture);
            }
        }
        
        internal static string MENU_GIZLILIK_POLITIKASI {
            get {
                return ResourceManager.GetString("MENU_GIZLILIK_POLITIKASI", resourceCulture);
            }
        }
        
        internal static string MENU_HAKKIMIZDA {
            get {
                return ResourceManager.GetString("MENU_HAKKIMIZDA", resourceCulture);
            }
        }
        
        internal static string MENU_YARDIM {
            get {
                return ResourceManager.GetString("MENU_YARDIM", resourceCulture);
            }
        }
        
        internal static string MENU_YORUMCULARIMIZ {
            get {
                return ResourceManager.GetString("MENU_YORUMCULARIMIZ", resourceCulture);
            }
        }
        
        internal static string MIN5_MAX256 {
            get {
                return ResourceManager.GetString("MIN5_MAX256", resourceCulture);
            }
        }
        
        internal static string MS_MAC_SONUCU {
            get {
                return ResourceManager.GetString("MS_MAC_SONUCU", resourceCulture);
            }
        }
        
        internal static string M_MAGLUBIYET {
            get {
                return ResourceManager.GetString("M_MAGLUBIYET", resourceCulture);
            }
        }
        
        internal static string NIS_NISAN {
            get {
                return ResourceManager.GetString("NIS_NISAN", resourceCulture);
            }
        }
        
        internal static string NUMARA {
            get {
                return ResourceManager.GetString("NUMARA", resourceCulture);
            }
        }
        
        internal static string OCA_OCAK {
            get {
                return ResourceManager.GetString("OCA_OCAK", resourceCulture);
            }
        }
        
        internal static string OFSAYT {
            get {
                return ResourceManager.GetString("OFSAYT", resourceCulture);
            }
        }
        
        internal static string ONAYLA {
            get {
                return ResourceManager.GetString("ONAYLA", resourceCulture);
            }
        }
        
        internal static string ONAYLANDI {
            get {
                return ResourceManager.GetString("ONAYLANDI", resourceCulture);
            }
        }
        
        internal static string ONAYLANDI_GIRIS {
            get {
                return ResourceManager.GetString("ONAYLANDI_GIRIS", resourceCulture);
            }
        }
        
        internal static string ORANI_DUSENLER {
            get {
                return ResourceManager.GetString("ORANI_DUSENLER", resourceCulture);
            }
        }
        
        internal static string ORANI_DUSENLER_GORME {
            get {
                return ResourceManager.GetString("ORANI_DUSENLER_GORME", resourceCulture);
            }
        }
        
        internal static string ORTA_SAHA {
            get {
                return ResourceManager.GetString("ORTA_SAHA", resourceCulture);
            }
        }
        
        internal static string OYUNCU {
            get {
                return ResourceManager.GetString("OYUNCU", resourceCulture);
            }
        }
        
        internal static string O_OYNADIĞI {
            get {
                return ResourceManager.GetString("O_OYNADIĞI", resourceCulture);
            }
        }
        
        internal static string PATENT_YAZI {
            get {
                return ResourceManager.GetString("PATENT_YAZI", resourceCulture);
            }
        }
        
        internal static string PAZ_PAZAR {
            get {
                return ResourceManager.GetString("PAZ_PAZAR", resourceCulture);
            }
        }
        
        internal static string PENALTI {
            get {
                return ResourceManager.GetString("PENALTI", resourceCulture);
            }
        }
        
        internal static string PENALTI_KACAN {
            get {
                return ResourceManager.GetString("PENALTI_KACAN", resourceCulture);
            }
        }
        
        internal static string PENALTI_YOK {
            get {
                return ResourceManager.GetString("PENALTI_YOK", resourceCulture);
            }
        }
        
        internal static string PEN_PENALTI {
            get {
                return ResourceManager.GetString("PEN_PENALTI", resourceCulture);
            }
        }
        
        internal static string PLAYOFF {
            get {
                return ResourceManager.GetString("PLAYOFF", resourceCulture);
            }
        }
        
        internal static string POZISYON {
            get {
                return ResourceManager.GetString("POZISYON", resourceCulture);
            }
        }
        
        internal static string PROFIL {
            get {
                return ResourceManager.GetString("PROFIL", resourceCulture);
            }
        }
        
        internal static string PRS_PERSEMBE {
            get {
                return ResourceManager.GetString("PRS_PERSEMBE", resourceCulture);
            }
        }
        
        internal static string PUAN_DURUMU {
            get {
                return ResourceManager.GetString("PUAN_DURUMU", resourceCulture);
            }
        }
        
        internal static string PUAN_DURUMU_ERROR {
            get {
                return ResourceManager.GetString("PUAN_DURUMU_ERROR", resourceCulture);
            }
        }
        
        internal static string PZT_PAZERTESI {
            get {
                return ResourceManager.GetString("PZT_PAZERTESI", resourceCulture);
            }
        }
        
        internal static string P_PUAN {
            get {
                return ResourceManager.GetString("P_PUAN", resourceCulture);
            }
        }
        
        internal static string REKLAM_TANITIM {
            get {
                return ResourceManager.GetString("REKLAM_TANITIM", resourceCulture);
            }
        }
        
        internal static string RIB_RIBAUND {
            get {
                return ResourceManager.GetString("RIB_RIBAUND", resourceCulture);
            }
        }
        
        internal static string SAAT_ONCE {
            get {
                return ResourceManager.GetString("SAAT_ONCE", resourceCulture);
            }
        }
        
        internal static string SAKATLIK {
            get {
                return ResourceManager.GetString("SAKATLIK", resourceCulture);
            }
        }
        
        internal static string SAL_SALI {
            get {
                return ResourceManager.GetString("SAL_SALI", resourceCulture);
            }
        }
        
        internal static string SANIYE_ONCE {
            get {
                return ResourceManager.GetString("SANIYE_ONCE", resourceCulture);
            }
        }
        
        internal static string SARI_KART {
            get {
                return ResourceManager.GetString("SARI_KART", resourceCulture);
            }
        }
        
        internal static string SAVUNMA_RIBAUNDU {
            get {
                return ResourceManager.GetString("SAVUNMA_RIBAUNDU", resourceCulture);
            }
        }
        
        internal static string SAYI {
            get {
                return ResourceManager.GetString("SAYI", resourceCulture);
            }
        }
        
        internal static string SA_SERBEST_ATIS {
            get {
                return ResourceManager.GetString("SA_SERBEST_ATIS", resourceCulture);
            }
        }
        
        internal static string SERBEST_ATIS {
            get {
                return ResourceManager.GetString("SERBEST_ATIS", resourceCulture);
            }
        }
        
        internal static string SERBEST_VURUS {
            get {
                return ResourceManager.GetString("SERBEST_VURUS", resourceCulture);
            }
        }
        
        internal static string SIFRE {
            get {
                return ResourceManager.GetString("SIFRE", resourceCulture);
            }
        }
        
        internal static string SIFREMI_UNUTTUM {
            get {
                return ResourceManager.GetString("SIFREMI_UNUTTUM", resourceCulture);
            }
        }
        
        internal static string SIFRE_FARKLI {
            get {
                return ResourceManager.GetString("SIFRE_FARKLI", resourceCulture);
            }
        }
        
        internal static string SIFRE_GONDER {
            get {
                return ResourceManager.GetString("SIFRE_GONDER", resourceCulture);
            }
        }
        
        internal static string SIFRE_HATIRLAT {
            get {
                return ResourceManager.GetString("SIFRE_HATIRLAT", resourceCulture);
            }
        }
        
        internal static string SIFRE_KARAKTER_HATA {
            get {
                return ResourceManager.GetString("SIFRE_KARAKTER_HATA", resourceCulture);
            }
        }
        
        internal static string SIFRE_MINIMUM {
            get {
                return ResourceManager.GetString("SIFRE_MINIMUM", resourceCulture);
            }
        }
        
        internal static string SIFRE_TEKRAR {
            get {
                return ResourceManager.GetString("SIFRE_TEKRAR", resourceCulture);
            }
        }
        
        internal static string SIFRE_UYUSMAMA_HATA {
            get {
                return ResourceManager.GetString("SIFRE_UYUSMAMA_HATA", resourceCulture);
            }
        }
        
        internal static string SIFRE_YENI {
            get {
                return ResourceManager.GetString("SIFRE_YENI", resourceCulture);
            }
        }
        
        internal static string SIMDI {
            get {
                return ResourceManager.GetString("SIMDI", resourceCulture);
            }
        }
        
        internal static string SIMULASYON {
            get {
                return ResourceManager.GetString("SIMULASYON", resourceCulture);
            }
        }
        
        internal static string SIMULASYON_TEXT {
            get {
                return ResourceManager.GetString("SIMULASYON_TEXT", resourceCulture);
            }
        }
        
        internal static string SIMULASYON_UYE {
            get {
                return ResourceManager.GetString("SIMULASYON_UYE", resourceCulture);
            }
        }
        
        internal static string SKOR_TABLOSU {
            get {
                return ResourceManager.GetString("SKOR_TABLOSU", resourceCulture);
            }
        }
        
        internal static string SKOR_TABLOSU_HATA {
            get {
                return ResourceManager.GetString("SKOR_TABLOSU_HATA", resourceCulture);
            }
        }
        
        internal static string SMS_ONAY {
            get {
                return ResourceManager.GetString("SMS_ONAY", resourceCulture);
            }
        }
        
        internal static string SMS_SIFRE {
            get {
                return ResourceManager.GetString("SMS_SIFRE", resourceCulture);
            }
        }
        
        internal static string SUB_SUBAT {
            get {
                return ResourceManager.GetString("SUB_SUBAT", resourceCulture);
            }
        }
        
        internal static string SURE {
            get {
                return ResourceManager.GetString("SURE", resourceCulture);
            }
        }
        
        internal static string TAC_ATISI {
            get {
                return ResourceManager.GetString("TAC_ATISI", resourceCulture);
            }
        }
        
        internal static string TAKIM {
            get {
                return ResourceManager.GetString("TAKIM", resourceCulture);
            }
        }
        
        internal static string TAKIM2 {
            get {
                return ResourceManager.GetString("TAKIM2", resourceCulture);
            }
        }
        
        internal static string TAKIM_PROFIL {
            get {
                return ResourceManager.GetString("TAKIM_PROFIL", resourceCulture);
            }
        }
        
        internal static string TAMAM {
            get {
                return ResourceManager.GetString("TAMAM", resourceCulture);
            }
        }
        
        internal static string TAMAMLANDI {
            get {
                return ResourceManager.GetString("TAMAMLANDI", resourceCulture);
            }
        }
        
        internal static string TC_TOP_CALMA {
            get {
                return ResourceManager.GetString("TC_TOP_CALMA", resourceCulture);
            }
        }
        
        internal static string TELOFON_NO {
            get {
                return ResourceManager.GetString("TELOFON_NO", resourceCulture);
            }
        }
        
        internal static string TEM_TEMMUZ {
            get {
                return ResourceManager.GetString("TEM_TEMMUZ", resourceCulture);
            }
        }
        
        internal static string TK_TOP_KAYBI {
            get {
                return ResourceManager.GetString("TK_TOP_KAYBI", resourceCulture);
            }
        }
        
        internal static string TOPA_SAHIP_OLMA {
            get {
                return ResourceManager.GetString("TOPA_SAHIP_OLMA", resourceCulture);
            }
        }
        
        internal static string TOPLAM_ORAN {
            get {
                return ResourceManager.GetString("TOPLAM_ORAN", resourceCulture);
            }
        }
        
        internal static string TOPLAM_SUT {
            get {
                return ResourceManager.GetString("TOPLAM_SUT", resourceCulture);
            }
        }
        
        internal static string TOPLA_OYNAMA {
            get {
                return ResourceManager.GetString("TOPLA_OYNAMA", resourceCulture);
            }
        }
        
        internal static string TOP_CALMA {
            get {
                return ResourceManager.GetString("TOP_CALMA", resourceCulture);
            }
        }
        
        internal static string TOP_KAYBI {
            get {
                return ResourceManager.GetString("TOP_KAYBI", resourceCulture);
            }
        }
        
        internal static string TOTAL_RIBAUND {
            get {
                return ResourceManager.GetString("TOTAL_RIBAUND", resourceCulture);
            }
        }
        
        internal static string TUM_BILGILER {
            get {
                return ResourceManager.GetString("TUM_BILGILER", resourceCulture);
            }
        }
        
        internal static string TUM_LIGLER {
            get {
                return ResourceManager.GetString("TUM_LIGLER", resourceCulture);
            }
        }
        
        internal static string TURKIYE {
            get {
                return ResourceManager.GetString("TURKIYE", resourceCulture);
            }
        }
        
        internal static string ULKE {
            get {
                return ResourceManager.GetString("ULKE", resourceCulture);
            }
        }
        
        internal static string UYARI {
            get {
                return ResourceManager.GetString("UYARI", resourceCulture);
            }
        }
        
        internal static string UYELIK_GUNCELLE {
            get {
                return ResourceManager.GetString("UYELIK_GUNCELLE", resourceCulture);
            }
        }
        
        internal static string UYELIK_TAMAM {
            get {
                return ResourceManager.GetString("UYELIK_TAMAM", resourceCulture);
            }
        }
        
        internal static string UYE_GIRIS {
            get {
                return ResourceManager.GetString("UYE_GIRIS", resourceCulture);
            }
        }
        
        internal static string UYE_OL {
            get {
                return ResourceManager.GetString("UYE_OL", resourceCulture);
            }
        }
        
        internal static string UYGULAMA_DEGERLENDIR {
            get {
                return ResourceManager.GetString("UYGULAMA_DEGERLENDIR", resourceCulture);
            }
        }
        
        internal static string UZ_UZATMA {
            get {
                return ResourceManager.GetString("UZ_UZATMA", resourceCulture);
            }
        }
        
        internal static string VAR {
            get {
                return ResourceManager.GetString("VAR", resourceCulture);
            }
        }
        
        internal static string VAZGEC {
            get {
                return ResourceManager.GetString("VAZGEC", resourceCulture);
            }
        }
        
        internal static string VERI_HATA {
            get {
                return ResourceManager.GetString("VERI_HATA", resourceCulture);
            }
        }
        
        internal static string YANLIS_SIFRE {
            get {
                return ResourceManager.GetString("YANLIS_SIFRE", resourceCulture);
            }
        }
        
        internal static string YARDIM {
            get {
                return ResourceManager.GetString("YARDIM", resourceCulture);
            }
        }
        
        internal static string YEDEKLER {
            get {
                return ResourceManager.GetString("YEDEKLER", resourceCulture);
            }
        }
        
        internal static string YENI_UYELIK {
            get {
                return ResourceManager.GetString("YENI_UYELIK", resourceCulture);
            }
        }
        
        internal static string YENI_VERSION {
            get {
                return ResourceManager.GetString("YENI_VERSION", resourceCulture);
            }
        }
        
        internal static string YIL {
            get {
                return ResourceManager.GetString("YIL", resourceCulture);
            }
        }
        
        internal static string YIL_ONCE {
            get {
                return ResourceManager.GetString("YIL_ONCE", resourceCulture);
            }
        }
        
        internal static string YORUMUNUZU_BURAYA_YAZIN {
            get {
                return ResourceManager.GetString("YORUMUNUZU_BURAYA_YAZIN", resourceCulture);
            }
        }
        
        internal static string Y_YEDIGI_GOL {
            get {
                return ResourceManager.GetString("Y_YEDIGI_GOL", resourceCulture);
            }
        }
        
        internal static string Y_YEDIGI_SAYI {
            get {
                return ResourceManager.GetString("Y_YEDIGI_SAYI", resourceCulture);
            }
        }
        
        internal static string _0_5_USTU {
            get {
                return ResourceManager.GetString("_0_5_USTU", resourceCulture);
            }
        }
        
        internal static string _1P_1PERİOD {
            get {
                return ResourceManager.GetString("_1P_1PERİOD", resourceCulture);
            }
        }
        
        internal static string _1_PERİOD {
            get {
                return ResourceManager.GetString("_1_PERİOD", resourceCulture);
            }
        }
        
        internal static string _2_5_ALTI {
            get {
                return ResourceManager.GetString("_2.5_ALTI", resourceCulture);
            }
        }
        
        internal static string _2_5_USTU {
            get {
                return ResourceManager.GetString("_2.5_USTU", resourceCulture);
            }
        }
        
        internal static string _2P_2PERİOD {
            get {
                return ResourceManager.GetString("_2P_2PERİOD", resourceCulture);
            }
        }
        
        internal static string _2S_2SAYI {
            get {
                return ResourceManager.GetString("_2S_2SAYI", resourceCulture);
            }
        }
        
        internal static string _2_PERİOD {
            get {
                return ResourceManager.GetString("_2_PERİOD", resourceCulture);
            }
        }
        
        internal static string _2_SAYI {
            get {
                return ResourceManager.GetString("_2_SAYI", resourceCulture);
            }
        }
        
        internal static string _3P_3PERİOD {
            get {
                return ResourceManager.GetString("_3P_3PERİOD", resourceCulture);
            }
        }
        
        internal static string _3S_SAYI {
            get {
                return ResourceManager.GetString("_3S_SAYI", resourceCulture);
            }
        }
        
        internal static string _3_PERİOD {
            get {
                return ResourceManager.GetString("_3_PERİOD", resourceCulture);
            }
        }
        
        internal static string _3_SAYI {
            get {
                return ResourceManager.GetString("_3_SAYI", resourceCulture);
            }
        }
        
        internal static string _4P_4PERİOD {
            get {
                return ResourceManager.GetString("_4P_4PERİOD", resourceCulture);
            }
        }
        
        internal static string _4_PERİOD {
            get {
                return ResourceManager.GetString("_4_PERİOD", resourceCulture);
            }
        }
        
        internal static string ORAN {
            get {
                return ResourceManager.GetString("ORAN", resourceCulture);
            }
        }
        
        internal static string HABERLER {
            get {
                return ResourceManager.GetString("HABERLER", resourceCulture);
            }
        }
        
        internal static string MESAJ_BILGI {
            get {
                return ResourceManager.GetString("MESAJ_BILGI", resourceCulture);
            }
        }
        
        internal static string MESAJ_ERROR {
            get {
                return ResourceManager.GetString("MESAJ_ERROR", resourceCulture);
            }
        }
        
        internal static string ANKET {
            get {
                return ResourceManager.GetString("ANKET", resourceCulture);
            }
        }
        
        internal static string TOPLAM_OY {
            get {
                return ResourceManager.GetString("TOPLAM_OY", resourceCulture);
            }
        }
        
        internal static string KIM_KAZANIR {
            get {
                return ResourceManager.GetString("KIM_KAZANIR", resourceCulture);
            }
        }
        
        internal static string MAC_HATA {
            get {
                return ResourceManager.GetString("MAC_HATA", resourceCulture);
            }
        }
        
        internal static string EKSIKLER {
            get {
                return ResourceManager.GetString("EKSIKLER", resourceCulture);
            }
        }
        
        internal static string ILK_YORUM {
            get {
                return ResourceManager.GetString("ILK_YORUM", resourceCulture);
            }
        }
        
        internal static string BAKIYE {
            get {
                return ResourceManager.GetString("BAKIYE", resourceCulture);
            }
        }
        
        internal static string BAKIYE_UYARI {
            get {
                return ResourceManager.GetString("BAKIYE_UYARI", resourceCulture);
            }
        }
        
        internal static string HATA_MESAJ {
            get {
                return ResourceManager.GetString("HATA_MESAJ", resourceCulture);
            }
        }
        
        internal static string MACLARINIZ {
            get {
                return ResourceManager.GetString("MACLARINIZ", resourceCulture);
            }
        }
        
        internal static string MAC_BASLAMA_UYARI {
            get {
                return ResourceManager.GetString("MAC_BASLAMA_UYARI", resourceCulture);
            }
        }
        
        internal static string OYNA {
            get {
                return ResourceManager.GetString("OYNA", resourceCulture);
            }
        }
        
        internal static string OYUN_ADI {
            get {
                return ResourceManager.GetString("OYUN_ADI", resourceCulture);
            }
        }
        
        internal static string OYUN_OYNA {
            get {
                return ResourceManager.GetString("OYUN_OYNA", resourceCulture);
            }
        }
        
        internal static string TAHMIN {
            get {
                return ResourceManager.GetString("TAHMIN", resourceCulture);
            }
        }
        
        internal static string TAHMIN_UYARI {
            get {
                return ResourceManager.GetString("TAHMIN_UYARI", resourceCulture);
            }
        }
        
        internal static string TARIH {
            get {
                return ResourceManager.GetString("TARIH", resourceCulture);
            }
        }
        
        internal static string DONEM {
            get {
                return ResourceManager.GetString("DONEM", resourceCulture);
            }
        }
        
        internal static string HESABIM {
            get {
                return ResourceManager.GetString("HESABIM", resourceCulture);
            }
        }
        
        internal static string HESAP_HAREKETLERIM {
            get {
                return ResourceManager.GetString("HESAP_HAREKETLERIM", resourceCulture);
            }
        }
        
        internal static string ISLEMLER {
            get {
                return ResourceManager.GetString("ISLEMLER", resourceCulture);
            }
        }
        
        internal static string ISLEM_TIPI {
            get {
                return ResourceManager.GetString("ISLEM_TIPI", resourceCulture);
            }
        }
        
        internal static string ISLEM_ZAMANI {
            get {
                return ResourceManager.GetString("ISLEM_ZAMANI", resourceCulture);
            }
        }
        
        internal static string KISISEL_BILGILERIM {
            get {
                return ResourceManager.GetString("KISISEL_BILGILERIM", resourceCulture);
            }
        }
        
        internal static string OYUNLARIM {
            get {
                return ResourceManager.GetString("OYUNLARIM", resourceCulture);
            }
        }
        
        internal static string OYUN_OYNAMA {
            get {
                return ResourceManager.GetString("OYUN_OYNAMA", resourceCulture);
            }
        }
        
        internal static string PARA_YATIRMA {
            get {
                return ResourceManager.GetString("PARA_YATIRMA", resourceCulture);
            }
        }
        
        internal static string SATIN_AL {
            get {
                return ResourceManager.GetString("SATIN_AL", resourceCulture);
            }
        }
        
        internal static string SIFRE_ISLEMLERI {
            get {
                return ResourceManager.GetString("SIFRE_ISLEMLERI", resourceCulture);
            }
        }
        
        internal static string SON_15_GUN {
            get {
                return ResourceManager.GetString("SON_15_GUN", resourceCulture);
            }
        }
        
        internal static string SON_1_AY {
            get {
                return ResourceManager.GetString("SON_1_AY", resourceCulture);
            }
        }
        
        internal static string SON_1_YIL {
            get {
                return ResourceManager.GetString("SON_1_YIL", resourceCulture);
            }
        }
        
        internal static string SON_3_AY {
            get {
                return ResourceManager.GetString("SON_3_AY", resourceCulture);
            }
        }
        
        internal static string SON_6_AY {
            get {
                return ResourceManager.GetString("SON_6_AY", resourceCulture);
            }
        }
        
        internal static string SON_7_GUN {
            get {
                return ResourceManager.GetString("SON_7_GUN", resourceCulture);
            }
        }
        
        internal static string TUM_ISLEMLER {
            get {
                return ResourceManager.GetString("TUM_ISLEMLER", resourceCulture);
            }
        }
        
        internal static string TUTAR {
            get {
                return ResourceManager.GetString("TUTAR", resourceCulture);
            }
        }
        
        internal static string BGJ_NEDIR {
            get {
                return ResourceManager.GetString("BGJ_NEDIR", resourceCulture);
            }
        }
        
        internal static string BEKLEYEN {
            get {
                return ResourceManager.GetString("BEKLEYEN", resourceCulture);
            }
        }
        
        internal static string DURUM {
            get {
                return ResourceManager.GetString("DURUM", resourceCulture);
            }
        }
        
        internal static string KAYBEDEN {
            get {
                return ResourceManager.GetString("KAYBEDEN", resourceCulture);
            }
        }
        
        internal static string KAYITLI {
            get {
                return ResourceManager.GetString("KAYITLI", resourceCulture);
            }
        }
        
        internal static string KAZANAN {
            get {
                return ResourceManager.GetString("KAZANAN", resourceCulture);
            }
        }
        
        internal static string OYNANAN {
            get {
                return ResourceManager.GetString("OYNANAN", resourceCulture);
            }
        }
        
        internal static string TUM_OYUNLAR {
            get {
                return ResourceManager.GetString("TUM_OYUNLAR", resourceCulture);
            }
        }
        
        internal static string İPTAL_OLAN {
            get {
                return ResourceManager.GetString("İPTAL OLAN", resourceCulture);
            }
        }
        
        internal static string KAPATV2 {
            get {
                return ResourceManager.GetString("KAPATV2", resourceCulture);
            }
        }
        
        internal static string SONUC {
            get {
                return ResourceManager.GetString("SONUC", resourceCulture);
            }
        }
        
        internal static string TAHMINV2 {
            get {
                return ResourceManager.GetString("TAHMINV2", resourceCulture);
            }
        }
        
        internal static string EDITOR_TAHMIN_HATA {
            get {
                return ResourceManager.GetString("EDITOR_TAHMIN_HATA", resourceCulture);
            }
        }
        
        internal static string BEKLIYOR {
            get {
                return ResourceManager.GetString("BEKLIYOR", resourceCulture);
            }
        }
        
        internal static string CCV_KOD {
            get {
                return ResourceManager.GetString("CCV_KOD", resourceCulture);
            }
        }
        
        internal static string DAHA_FAZLA_BILGI {
            get {
                return ResourceManager.GetString("DAHA_FAZLA_BILGI", resourceCulture);
            }
        }
        
        internal static string DESTEK_MAIL_UYARI {
            get {
                return ResourceManager.GetString("DESTEK_MAIL_UYARI", resourceCulture);
            }
        }
        
        internal static string ILERI {
            get {
                return ResourceManager.GetString("ILERI", resourceCulture);
            }
        }
        
        internal static string KABUL_ET {
            get {
                return ResourceManager.GetString("KABUL_ET", resourceCulture);
            }
        }
        
        internal static string KART_ADI {
            get {
                return ResourceManager.GetString("KART_ADI", resourceCulture);
            }
        }
        
        internal static string KART_NUMARASI {
            get {
                return ResourceManager.GetString("KART_NUMARASI", resourceCulture);
            }
        }
        
        internal static string KAYBETTI {
            get {
                return ResourceManager.GetString("KAYBETTI", resourceCulture);
            }
        }
        
        internal static string KAYDEDILEN {
            get {
                return ResourceManager.GetString("KAYDEDILEN", resourceCulture);
            }
        }
        
        internal static string KAZANANLAR {
            get {
                return ResourceManager.GetString("KAZANANLAR", resourceCulture);
            }
        }
        
        internal static string KAZANAN_OYUNCULAR {
            get {
                return ResourceManager.GetString("KAZANAN_OYUNCULAR", resourceCulture);
            }
        }
        
        internal static string KAZANDI {
            get {
                return ResourceManager.GetString("KAZANDI", resourceCulture);
            }
        }
        
        internal static string KAZANDIĞI_OYUN_ADET {
            get {
                return ResourceManager.GetString("KAZANDIĞI_OYUN_ADET", resourceCulture);
            }
        }
        
        internal static string KURALLAR {
            get {
                return ResourceManager.GetString("KURALLAR", resourceCulture);
            }
        }
        
        internal static string ODEME_HATA_MESAJ {
            get {
                return ResourceManager.GetString("ODEME_HATA_MESAJ", resourceCulture);
            }
        }
        
        internal static string ODEME_KREDI {
            get {
                return ResourceManager.GetString("ODEME_KREDI", resourceCulture);
            }
        }
        
        internal static string ODEME_MOBIL {
            get {
                return ResourceManager.GetString("ODEME_MOBIL", resourceCulture);
            }
        }
        
        internal static string ODEME_YONTEMI_SEC {
            get {
                return ResourceManager.GetString("ODEME_YONTEMI_SEC", resourceCulture);
            }
        }
        
        internal static string ODULLER {
            get {
                return ResourceManager.GetString("ODULLER", resourceCulture);
            }
        }
        
        internal static string OKUDUM_ANLADIM {
            get {
                return ResourceManager.GetString("OKUDUM_ANLADIM", resourceCulture);
            }
        }
        
        internal static string OYNAMAYA_DEVAM {
            get {
                return ResourceManager.GetString("OYNAMAYA_DEVAM", resourceCulture);
            }
        }
        
        internal static string OYUN_OYNANDI_MESAJ {
            get {
                return ResourceManager.GetString("OYUN_OYNANDI_MESAJ", resourceCulture);
            }
        }
        
        internal static string OYUN_TAKIP_MESAJ {
            get {
                return ResourceManager.GetString("OYUN_TAKIP_MESAJ", resourceCulture);
            }
        }
        
        internal static string REDDET {
            get {
                return ResourceManager.GetString("REDDET", resourceCulture);
            }
        }
        
        internal static string SAYFADAN_CIK {
            get {
                return ResourceManager.GetString("SAYFADAN_CIK", resourceCulture);
            }
        }
        
        internal static string SAYFA_CIKIS_UYARI {
            get {
                return ResourceManager.GetString("SAYFA_CIKIS_UYARI", resourceCulture);
            }
        }
        
        internal static string SON_KULLANMA {
            get {
                return ResourceManager.GetString("SON_KULLANMA", resourceCulture);
            }
        }
        
        internal static string SOZLESME_KABUL {
            get {
                return ResourceManager.GetString("SOZLESME_KABUL", resourceCulture);
            }
        }
        
        internal static string SOZLESME_OKU_HATA {
            get {
                return ResourceManager.GetString("SOZLESME_OKU_HATA", resourceCulture);
            }
        }
        
        internal static string SOZLESME_OKU_ONAY {
            get {
                return ResourceManager.GetString("SOZLESME_OKU_ONAY", resourceCulture);
            }
        }
        
        internal static string S_S_S {
            get {
                return ResourceManager.GetString("S_S_S", resourceCulture);
            }
        }
        
        internal static string DELETEACC {
            get {
                return ResourceManager.GetString("DELETEACC", resourceCulture);
            }
        }
        
        internal static string DELETEDACC {
            get {
                return ResourceManager.GetString("DELETEDACC", resourceCulture);
            }
        }
        
        internal static string DELETEDComment {
            get {
                return ResourceManager.GetString("DELETEDComment", resourceCulture);
            }
        }
        
        internal static string TEKLIFLER {
            get {
                return ResourceManager.GetString("TEKLIFLER", resourceCulture);
            }
        }
        
        internal static string TIKLA {
            get {
                return ResourceManager.GetString("TIKLA", resourceCulture);
            }
        }
        
        internal static string TUM_MACLAR {
            get {
                return ResourceManager.GetString("TUM_MACLAR", resourceCulture);
            }
        }
        
        internal static string TUM_ZAMANLAR {
            get {
                return ResourceManager.GetString("TUM_ZAMANLAR", resourceCulture);
            }
        }
        
        internal static string UYE_OL_OYUN {
            get {
                return ResourceManager.GetString("UYE_OL_OYUN", resourceCulture);
            }
        }
        
        internal static string VEYA {
            get {
                return ResourceManager.GetString("VEYA", resourceCulture);
            }
        }
        
        internal static string _10_BILEN {
            get {
                return ResourceManager.GetString("_10_BILEN", resourceCulture);
            }
        }
        
        internal static string _10_BILEN_HATA {
            get {
                return ResourceManager.GetString("_10_BILEN_HATA", resourceCulture);
            }
        }
        
        internal static string _3D_ODE {
            get {
                return ResourceManager.GetString("_3D_ODE", resourceCulture);
            }
        }
        
        internal static string _8_BILEN {
            get {
                return ResourceManager.GetString("_8_BILEN", resourceCulture);
            }
        }
        
        internal static string _8_BILEN_HATA {
            get {
                return ResourceManager.GetString("_8_BILEN_HATA", resourceCulture);
            }
        }
        
        internal static string _9_BILEN {
            get {
                return ResourceManager.GetString("_9_BILEN", resourceCulture);
            }
        }
        
        internal static string _9_BILEN_HATA {
            get {
                return ResourceManager.GetString("_9_BILEN_HATA", resourceCulture);
            }
        }
        
        internal static string OYUN_KAYDEDILDI_MESAJ {
            get {
                return ResourceManager.GetString("OYUN_KAYDEDILDI_MESAJ", resourceCulture);
            }
        }
        
        internal static string JETON_AL {
            get {
                return ResourceManager.GetString("JETON_AL", resourceCulture);
            }
        }
        
        internal static string ERTELENDI_IPTAL_EDILDI {
            get {
                return ResourceManager.GetString("ERTELENDI_IPTAL_EDILDI", resourceCulture);
            }
        }
        
        internal static string IPTAL_EDILDI {
            get {
                return ResourceManager.GetString("IPTAL_EDILDI", resourceCulture);
            }
        }
        
        internal static string EPOSTA_V_KULLANICI_ADI {
            get {
                return ResourceManager.GetString("EPOSTA_V_KULLANICI_ADI", resourceCulture);
            }
        }
        
        internal static string ITEMS_PAGE_HABERLER {
            get {
                return ResourceManager.GetString("ITEMS_PAGE_HABERLER", resourceCulture);
            }
        }
    }
}
