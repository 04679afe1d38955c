namespace Doc.Client {
    /// <summary>
    ///   Lokalize edilmiş dize vb. aramak için kullanılan, türü belirlenmiş bir kaynak sınıfı.
    /// </summary>
    // Bu sınıf ResGen veya Visual Studio gibi bir araç vasıtasıyla StronglyTypedResourceBuilder
    // sınıfı kullanılarak otomatik olarak oluşturuldu.
    // Üye eklemek veya kaldırmak için .ResX dosyanızı düzenleyin ve sonra da ResGen
    // çalıştırmayı yeniden çalıştırın veya Visual Stüdyo projenizi yeniden oluşturun.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class rs {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal rs() {
        }
        
        /// <summary>
        ///   Bu sınıf tarafından kullanılan önbelleğe alınmış ResourceManager örneğini döndürür.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Doc.Client.rs", typeof(rs).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Bu kılıc kullanarak tüm kaynak aramaları için geçerli iş parçacığı CurrentUICulture
        ///   özelliğini geçersiz kılar.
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
        ///   Ara Ekle.
        /// </summary>
        internal static string add {
            get {
                return ResourceManager.GetString("add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Adres Listesi.
        /// </summary>
        internal static string addressList {
            get {
                return ResourceManager.GetString("addressList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   İptal Et.
        /// </summary>
        internal static string cancel {
            get {
                return ResourceManager.GetString("cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   İptal Edildi.
        /// </summary>
        internal static string cancelled {
            get {
                return ResourceManager.GetString("cancelled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Kategori.
        /// </summary>
        internal static string cat {
            get {
                return ResourceManager.GetString("cat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Kategori Listesi.
        /// </summary>
        internal static string catList {
            get {
                return ResourceManager.GetString("catList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Temizle.
        /// </summary>
        internal static string clean {
            get {
                return ResourceManager.GetString("clean", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Kapat.
        /// </summary>
        internal static string close {
            get {
                return ResourceManager.GetString("close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tamamlandı.
        /// </summary>
        internal static string completed {
            get {
                return ResourceManager.GetString("completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Departman Listesi.
        /// </summary>
        internal static string deptList {
            get {
                return ResourceManager.GetString("deptList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Açıklama.
        /// </summary>
        internal static string desc {
            get {
                return ResourceManager.GetString("desc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   İndiriliyor.
        /// </summary>
        internal static string downloading {
            get {
                return ResourceManager.GetString("downloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   E-posta.
        /// </summary>
        internal static string eMailAdress {
            get {
                return ResourceManager.GetString("eMailAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hata.
        /// </summary>
        internal static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Son Kullanış.
        /// </summary>
        internal static string expiryDate {
            get {
                return ResourceManager.GetString("expiryDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Dosya.
        /// </summary>
        internal static string file {
            get {
                return ResourceManager.GetString("file", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Dosya Adı.
        /// </summary>
        internal static string fileName {
            get {
                return ResourceManager.GetString("fileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   İndir.
        /// </summary>
        internal static string frmDownloadCaption {
            get {
                return ResourceManager.GetString("frmDownloadCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Geçerlilik Tarihi.
        /// </summary>
        internal static string frmExpiryCaption {
            get {
                return ResourceManager.GetString("frmExpiryCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bu dokumanı indirmek için son kullanış günü seçmek zorundasınız.
        ///
        ///Seçilen tarihte kısıtlaması varsa indirilen dosyanın bu tarihi.
        ///
        ///Hiçbir kısıtlama eklemeden dokumanı herhangi bir tarihe indiriyorsanız göz ardı edebilirsiniz..
        /// </summary>
        internal static string frmExpiryDesc {
            get {
                return ResourceManager.GetString("frmExpiryDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gönder.
        /// </summary>
        internal static string frmForgotPassBtnCaption {
            get {
                return ResourceManager.GetString("frmForgotPassBtnCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Şifremi Unuttum.
        /// </summary>
        internal static string frmForgotPassCaption {
            get {
                return ResourceManager.GetString("frmForgotPassCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Şifrenizi e-posta olarak göndereceğiz.
        /// </summary>
        internal static string frmForgotPassDesc {
            get {
                return ResourceManager.GetString("frmForgotPassDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   E-posta Adresinizi Giriniz.
        /// </summary>
        internal static string frmForgotPassEnterEMail {
            get {
                return ResourceManager.GetString("frmForgotPassEnterEMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Şifreniz e-posta adresinize gönderildi.
        /// </summary>
        internal static string frmForgotPassResult {
            get {
                return ResourceManager.GetString("frmForgotPassResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   E-posta Adresinizi Giriniz.
        /// </summary>
        internal static string frmLoginEnterEMail {
            get {
                return ResourceManager.GetString("frmLoginEnterEMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Şifrenizi Giriniz.
        /// </summary>
        internal static string frmLoginEnterPass {
            get {
                return ResourceManager.GetString("frmLoginEnterPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DOC&apos;un üyesi değilim.
        /// </summary>
        internal static string frmLoginHelpBeAMember {
            get {
                return ResourceManager.GetString("frmLoginHelpBeAMember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Şifremi Unuttum.
        /// </summary>
        internal static string frmLoginHelpForgotPass {
            get {
                return ResourceManager.GetString("frmLoginHelpForgotPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Atla.
        /// </summary>
        internal static string frmNewVersionBtnCaption {
            get {
                return ResourceManager.GetString("frmNewVersionBtnCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Yeni Sürüm Mevcut.
        /// </summary>
        internal static string frmNewVersionCaption {
            get {
                return ResourceManager.GetString("frmNewVersionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Yeni sürüm mevcut.
        ///Sürüm numaranız: {0}
        ///Yeni sürüm numarası:{1}.
        /// </summary>
        internal static string frmNewVersionDesc0 {
            get {
                return ResourceManager.GetString("frmNewVersionDesc0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Yeni bir sürüm mevcut.
        ///Başlat-Tüm Programlar-DOC menüsünden güncelle seçeneğini seçerek sürümü güncelleyebilirsiniz.
        /// </summary>
        internal static string frmNewVersionDesc1 {
            get {
                return ResourceManager.GetString("frmNewVersionDesc1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bu mesajın tekrar görüntülenmemi hiç bir zaman.
        ///Seçeneğini seçerek kapatın.
        /// </summary>
        internal static string frmNewVersionDesc2 {
            get {
                return ResourceManager.GetString("frmNewVersionDesc2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bu mesajı hiç bir zaman görüntüleme.
        /// </summary>
        internal static string frmNewVersionDontShowAgain {
            get {
                return ResourceManager.GetString("frmNewVersionDontShowAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Seçim Penceresi.
        /// </summary>
        internal static string frmSelectDialogCaption {
            get {
                return ResourceManager.GetString("frmSelectDialogCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Filtrele.
        /// </summary>
        internal static string frmSelectDialogLabelSearch {
            get {
                return ResourceManager.GetString("frmSelectDialogLabelSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Kayıt Bulunamadı.
        /// </summary>
        internal static string frmSelectDialogNoRecordsFound {
            get {
                return ResourceManager.GetString("frmSelectDialogNoRecordsFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bulunan Kayıt Sayısı: {0}.
        /// </summary>
        internal static string frmSelectDialogRowCount {
            get {
                return ResourceManager.GetString("frmSelectDialogRowCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lütfen bir kayıt seçiniz.
        /// </summary>
        internal static string frmSelectDialogSelectItemWarning {
            get {
                return ResourceManager.GetString("frmSelectDialogSelectItemWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Yükle.
        /// </summary>
        internal static string frmUploadCaption {
            get {
                return ResourceManager.GetString("frmUploadCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Doküman isminizi girin.
        /// </summary>
        internal static string frmUploadEnterFileName {
            get {
                return ResourceManager.GetString("frmUploadEnterFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Kategoriyi Seç.
        /// </summary>
        internal static string frmUploadSelectCat {
            get {
                return ResourceManager.GetString("frmUploadSelectCat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bilgi.
        /// </summary>
        internal static string info {
            get {
                return ResourceManager.GetString("info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Kayıt Bulunamadı.
        /// </summary>
        internal static string itemNotFound {
            get {
                return ResourceManager.GetString("itemNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LDAP Yolu Bulunamadı.
        /// </summary>
        internal static string ldapPathNotFound {
            get {
                return ResourceManager.GetString("ldapPathNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ad.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tamam.
        /// </summary>
        internal static string ok {
            get {
                return ResourceManager.GetString("ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Arka Planda.
        /// </summary>
        internal static string paused {
            get {
                return ResourceManager.GetString("paused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Rapor.
        /// </summary>
        internal static string report {
            get {
                return ResourceManager.GetString("report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Kaydet.
        /// </summary>
        internal static string save {
            get {
                return ResourceManager.GetString("save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Saniye.
        /// </summary>
        internal static string sec {
            get {
                return ResourceManager.GetString("sec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Seç.
        /// </summary>
        internal static string select {
            get {
                return ResourceManager.GetString("select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Adres Listesinden Seçiniz.
        /// </summary>
        internal static string selectFromAddressList {
            get {
                return ResourceManager.GetString("selectFromAddressList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Etiket Listesinden Seçiniz.
        /// </summary>
        internal static string selectFromTagList {
            get {
                return ResourceManager.GetString("selectFromTagList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sunucu ile bağlantı kurulamadı.
        /// </summary>
        internal static string serviceUnreachableWarning {
            get {
                return ResourceManager.GetString("serviceUnreachableWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Durduruldu.
        /// </summary>
        internal static string stopped {
            get {
                return ResourceManager.GetString("stopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Etiket.
        /// </summary>
        internal static string tag {
            get {
                return ResourceManager.GetString("tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Etiket Grubu.
        /// </summary>
        internal static string tagGroup {
            get {
                return ResourceManager.GetString("tagGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Etiket Listesi.
        /// </summary>
        internal static string tagList {
            get {
                return ResourceManager.GetString("tagList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Kullanılan Etiket Listesi.
        /// </summary>
        internal static string tagUsed {
            get {
                return ResourceManager.GetString("tagUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Güncelle.
        /// </summary>
        internal static string update {
            get {
                return ResourceManager.GetString("update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Yükleniyor.
        /// </summary>
        internal static string uploading {
            get {
                return ResourceManager.GetString("uploading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Kullanıcı Bulunamadı.
        /// </summary>
        internal static string userNotFound {
            get {
                return ResourceManager.GetString("userNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Uyarı.
        /// </summary>
        internal static string warning {
            get {
                return ResourceManager.GetString("warning", resourceCulture);
            }
        }
    }
}
