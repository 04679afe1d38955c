namespace Document.Core {
    using System;
    
    
    /// <summary>
    ///   Kaynakları aranacak olan dizelleri başka dillere çevirmek için kullanılan
    ///   yazılı oluşturma sınıfı
    /// </summary>
    // Bu sınıf ResGen veya Visual Studio gibi bir araç kullanılarak, StronglyTypedResourceBuilder
    // sınıfı tarafından bir StronglyTypedResourceBuilder
    // oluşturuldu. Üye eklemek veya kaldırmak için örneğin .ResX dosyanızı düzenleyin ve
    // sonra bu dosyayı yeniden çalıştırın (buna ResGen geçiş anahtarı /str ile veya Visual Studio projesini yeniden
    // derleyerek neden olunabilir).
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        // each request sets the culture of its own thread
        [global::System.ThreadStatic]
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   Bu sınıfın kullandığı, önbelleğe alınmış ResourceManager örneğini döndürür.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Document.Core.rs", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Bu geçerli iş parçacığı için CurrentUICulture özelliğini,
        ///   bu kaynak sınıfını kullanarak tüm kaynak aramaları için geçersiz kılar.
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
        ///    {0} adında bir yerelleştirilmiş dize arar.
        /// </summary>
        internal static string accountExpired {
            get {
                return ResourceManager.GetString("accountExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Hesap sahibi silinemez. dizesini arar.
        /// </summary>
        internal static string accountOwner {
            get {
                return ResourceManager.GetString("accountOwner", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Adres defteri seçimi zorunlu dizesini arar.
        /// </summary>
        internal static string addressBookMandatory {
            get {
                return ResourceManager.GetString("addressBookMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Email dizesini arar.
        /// </summary>
        internal static string addressList {
            get {
                return ResourceManager.GetString("addressList", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Etiket seçimi zorunlu dizesini arar.
        /// </summary>
        internal static string addressTagMandatory {
            get {
                return ResourceManager.GetString("addressTagMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Bu kullanıcı {0} {1} kişisi tarafından kullanılıyor. dizesini arar.
        /// </summary>
        internal static string anotherUserLogged {
            get {
                return ResourceManager.GetString("anotherUserLogged", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Bu kullanıcının bağlı olduğu kullanıcı grubu için aktif kullanıcı bulunmaktadır. Ayrıca, bu kullanıcı grubuna bağlı alt bölümlerdeki aktif kullanıcılar da bulunmaktadır. Kullanıcı grubu silinemez! dizesini arar.
        /// </summary>
        internal static string anUserExistInDept {
            get {
                return ResourceManager.GetString("anUserExistInDept", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Uygulama adı zorunlu anlamını taşıyan dizeyi arar.
        /// </summary>
        internal static string applicationMandatory {
            get {
                return ResourceManager.GetString("applicationMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Fiziksel dosya kaydedilemiyor. dizesini arar.
        /// </summary>
        internal static string catFileNotSaved {
            get {
                return ResourceManager.GetString("catFileNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kategori Id boş olamaz dizesini arar.
        /// </summary>
        internal static string catIdMandatory {
            get {
                return ResourceManager.GetString("catIdMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kategori zorunlu dizesini arar.
        /// </summary>
        internal static string catMandatory {
            get {
                return ResourceManager.GetString("catMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Müzik fiziksel dosya kaydedilemiyor. dizesini arar.
        /// </summary>
        internal static string catMusicFileNotSaved {
            get {
                return ResourceManager.GetString("catMusicFileNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kategori ismi girilmelidir. dizesini arar.
        /// </summary>
        internal static string catNameMandatory {
            get {
                return ResourceManager.GetString("catNameMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Bu kategori silinemiyor. Çünkü, bu kategoriye bağlı olan tüm bilgi notları silinmelidir. dizesini arar.
        /// </summary>
        internal static string catNotDeleted {
            get {
                return ResourceManager.GetString("catNotDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Bu kategori sistem tarafından kullanıldığı için silinemiyor! dizesini arar.
        /// </summary>
        internal static string catNotDeleted2 {
            get {
                return ResourceManager.GetString("catNotDeleted2", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kategori kaydı bulunamadı! dizesini arar.
        /// </summary>
        internal static string catNotFound {
            get {
                return ResourceManager.GetString("catNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ofis fiziksel dosya kaydedilemiyor. dizesini arar.
        /// </summary>
        internal static string catOfficeFileNotSaved {
            get {
                return ResourceManager.GetString("catOfficeFileNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Resim fiziksel dosya kaydedilemiyor. dizesini arar.
        /// </summary>
        internal static string catPhotoFileNotSaved {
            get {
                return ResourceManager.GetString("catPhotoFileNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Video fiziksel dosya kaydedilemiyor. dizesini arar.
        /// </summary>
        internal static string catVideoFileNotSaved {
            get {
                return ResourceManager.GetString("catVideoFileNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kullanıcı grubu bulunamadı. dizesini arar.
        /// </summary>
        internal static string custIdNotFound {
            get {
                return ResourceManager.GetString("custIdNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Müşteri kaydı bulunamadı dizesini arar.
        /// </summary>
        internal static string custNotFound {
            get {
                return ResourceManager.GetString("custNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Müşteri seçimi boş bırakılamaz. dizesini arar.
        /// </summary>
        internal static string customerMandatory {
            get {
                return ResourceManager.GetString("customerMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Gün belirtilmesi zorunludur. dizesini arar.
        /// </summary>
        internal static string dayMandatory {
            get {
                return ResourceManager.GetString("dayMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Bölüm dizesini arar.
        /// </summary>
        internal static string dept {
            get {
                return ResourceManager.GetString("dept", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Bölüm Id boş olamaz dizesini arar.
        /// </summary>
        internal static string deptIdMandatory {
            get {
                return ResourceManager.GetString("deptIdMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Bölüm ismi dizesini arar.
        /// </summary>
        internal static string deptName {
            get {
                return ResourceManager.GetString("deptName", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Bölüm etiketi zorunlu anlamını taşıyan dizeyi arar.
        /// </summary>
        internal static string deptTagMandatory {
            get {
                return ResourceManager.GetString("deptTagMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Açıklama girilmesi zorunludur. dizesini arar.
        /// </summary>
        internal static string descIsMandatory {
            get {
                return ResourceManager.GetString("descIsMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Açıklama en az {0} karakter uzunluğu olmalıdır dizesini arar.
        /// </summary>
        internal static string descShouldBeMin {
            get {
                return ResourceManager.GetString("descShouldBeMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Maksimum {0} Gb değerinde dosya yüklenebiliyor. dizesini arar.
        /// </summary>
        internal static string diskLimit {
            get {
                return ResourceManager.GetString("diskLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Disk bilgisi zorunlu dizesini arar.
        /// </summary>
        internal static string diskLimitMandatory {
            get {
                return ResourceManager.GetString("diskLimitMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Disk kullanım oranı müsaade edilen limitleri aşıyor. Lütfen, yönetici ile görüşünüz. dizesini arar.
        /// </summary>
        internal static string diskUsage {
            get {
                return ResourceManager.GetString("diskUsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    DML türü zorunlu dizesini arar.
        /// </summary>
        internal static string dmlTypeMandatory {
            get {
                return ResourceManager.GetString("dmlTypeMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Döküman Id boş olmamalıdır dizesini arar.
        /// </summary>
        internal static string docIdMandatory {
            get {
                return ResourceManager.GetString("docIdMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Döküman id veya Döküman Sürümü id alanlarından birisi zorunlu olmalıdır. dizesini arar.
        /// </summary>
        internal static string DocIdOrDocVerIdMandatory {
            get {
                return ResourceManager.GetString("DocIdOrDocVerIdMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Döküman zorunlu dizesini arar.
        /// </summary>
        internal static string docMandatory {
            get {
                return ResourceManager.GetString("docMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Döküman kaydı bulunamadı dizesini arar.
        /// </summary>
        internal static string docNotFound {
            get {
                return ResourceManager.GetString("docNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Döküman sürüm id boş olamaz dizesini arar.
        /// </summary>
        internal static string docVerIdMandatory {
            get {
                return ResourceManager.GetString("docVerIdMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    İndirme sayısı bitti. CC sayısı: {0}, İndirme Sayısı: {1} dizesini arar.
        /// </summary>
        internal static string downloadCountLimit {
            get {
                return ResourceManager.GetString("downloadCountLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Email kullanılmaktadır dizesini arar.
        /// </summary>
        internal static string emailInUse {
            get {
                return ResourceManager.GetString("emailInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Email girilmesi zorunludur. dizesini arar.
        /// </summary>
        internal static string emailMandatory {
            get {
                return ResourceManager.GetString("emailMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Son kullanma tarihi zorunlu dizesini arar.
        /// </summary>
        internal static string expiryDateIsMandatory {
            get {
                return ResourceManager.GetString("expiryDateIsMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Paylaşım geçerlilik süresi zorunlu dizesini arar.
        /// </summary>
        internal static string expiryDay {
            get {
                return ResourceManager.GetString("expiryDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Dosya zorunlu dizesini arar.
        /// </summary>
        internal static string fileMandatory {
            get {
                return ResourceManager.GetString("fileMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Döküman adı zorunlu anlamını taşıyan dizeyi arar.
        /// </summary>
        internal static string fileNameMandatory {
            get {
                return ResourceManager.GetString("fileNameMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Dosya bulunamadı! dizesini arar.
        /// </summary>
        internal static string fileNotFound {
            get {
                return ResourceManager.GetString("fileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Mevcut {0} Byte boyutunda dosya yüklenmiş. dizesini arar.
        /// </summary>
        internal static string fileSize {
            get {
                return ResourceManager.GetString("fileSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Maksimum {0} Mb boyutunda dosya yüklenebiliyor. dizesini arar.
        /// </summary>
        internal static string fileSizeLimit {
            get {
                return ResourceManager.GetString("fileSizeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Beklenen dosya boyutu ({0}) ile yüklenen dosya boyutu ({1}) uyuşmuyor. dizesini arar.
        /// </summary>
        internal static string fileSizesInconsistent {
            get {
                return ResourceManager.GetString("fileSizesInconsistent", resourceCulture);
            }
        }
        
        /// <summary>
        ///    İşlemler esnasında bir hata oluştu! dizesini arar.
        /// </summary>
        internal static string generalErrMsg {
            get {
                return ResourceManager.GetString("generalErrMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Saat seçimi zorunlu dizesini arar.
        /// </summary>
        internal static string hours {
            get {
                return ResourceManager.GetString("hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Id girilmesi zorunludur! dizesini arar.
        /// </summary>
        internal static string idMandatory {
            get {
                return ResourceManager.GetString("idMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Müşteri id si bulunamadı dizesini arar.
        /// </summary>
        internal static string insufficientDisk {
            get {
                return ResourceManager.GetString("insufficientDisk", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Yetersiz yetki dizesini arar.
        /// </summary>
        internal static string insufficientPrivileges {
            get {
                return ResourceManager.GetString("insufficientPrivileges", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Geçersiz! dizesini arar.
        /// </summary>
        internal static string invalidDmlType {
            get {
                return ResourceManager.GetString("invalidDmlType", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Email geçersiz dizesini arar.
        /// </summary>
        internal static string invalidEmail {
            get {
                return ResourceManager.GetString("invalidEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Geçersiz email adresi veya parola! dizesini arar.
        /// </summary>
        internal static string invalidEmailPass {
            get {
                return ResourceManager.GetString("invalidEmailPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Parola yanlış dizesini arar.
        /// </summary>
        internal static string invalidPass {
            get {
                return ResourceManager.GetString("invalidPass", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ldap otentikasyon servisinden hata döndü! dizesini arar.
        /// </summary>
        internal static string ldapAutNotAvailable {
            get {
                return ResourceManager.GetString("ldapAutNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Email boyutu limiti aşılıyor. dizesini arar.
        /// </summary>
        internal static string mailSizeLimitExceeded {
            get {
                return ResourceManager.GetString("mailSizeLimitExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Hesap limiti  aşılıyor, yeni kullanıcı eklenemiyor! dizesini arar.
        /// </summary>
        internal static string maxDiskLimit {
            get {
                return ResourceManager.GetString("maxDiskLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Dosya adı çok uzun. Maksimum 150 karakter olabilir! dizesini arar.
        /// </summary>
        internal static string maxFileNameLength {
            get {
                return ResourceManager.GetString("maxFileNameLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Ad zorunlu dizesini arar.
        /// </summary>
        internal static string nameMandatory {
            get {
                return ResourceManager.GetString("nameMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Döküman sunucuya kaydedildi. Lütfen, Excel dökümanları yeniden açarak çalışmaya devam ediniz. dizesini arar.
        /// </summary>
        internal static string newDocSaved {
            get {
                return ResourceManager.GetString("newDocSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Yeni parola zorunlu dizesini arar.
        /// </summary>
        internal static string newPassMandatory {
            get {
                return ResourceManager.GetString("newPassMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Parolanın girilmesi zorunludur dizesini arar.
        /// </summary>
        internal static string passwordMandatory {
            get {
                return ResourceManager.GetString("passwordMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Resim veya video dosyaları için thumbnail tam olarak belirlenmelidir dizesini arar.
        /// </summary>
        internal static string photoVideoThumbnail {
            get {
                return ResourceManager.GetString("photoVideoThumbnail", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Eksik parametre dizesini arar.
        /// </summary>
        internal static string prmMandatory {
            get {
                return ResourceManager.GetString("prmMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Arama kriterlerinden birisi (Kategori Id, Döküman Id, Döküman Sürüm Id) girilmelidir dizesini arar.
        /// </summary>
        internal static string searchCriMandatory {
            get {
                return ResourceManager.GetString("searchCriMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Session Id girilmesi zorunludur. dizesini arar.
        /// </summary>
        internal static string sessionIdMandatory {
            get {
                return ResourceManager.GetString("sessionIdMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Link ile dosya paylaşımı engellenmiştir. dizesini arar.
        /// </summary>
        internal static string shareByLinkNotAllowed {
            get {
                return ResourceManager.GetString("shareByLinkNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Sunucu {0:N0} Byte veri yazıyor. {1} / {2} ({3}) dizesini arar.
        /// </summary>
        internal static string startDownloadByClick {
            get {
                return ResourceManager.GetString("startDownloadByClick", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Maksimum {0} bilgisayarın erişimine izin verilmektedir. {1} ./ dizesini arar.
        /// </summary>
        internal static string staticIpLimit {
            get {
                return ResourceManager.GetString("staticIpLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Etiket girilmesi zorunludur dizesini arar.
        /// </summary>
        internal static string tagIsMandatory {
            get {
                return ResourceManager.GetString("tagIsMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Etiket en az {0} karakter uzunluğu olmalıdır dizesini arar.
        /// </summary>
        internal static string tagShouldBeMin {
            get {
                return ResourceManager.GetString("tagShouldBeMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Bu etiket veya etikete benzer etiket mevcut dizesini arar.
        /// </summary>
        internal static string tagUsed {
            get {
                return ResourceManager.GetString("tagUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///    {0} hesap kullanımda. dizesini arar.
        /// </summary>
        internal static string userCount {
            get {
                return ResourceManager.GetString("userCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kendi kendini silemezsin! dizesini arar.
        /// </summary>
        internal static string userDeleteItself {
            get {
                return ResourceManager.GetString("userDeleteItself", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kullanıcı grubu Id boş olamaz dizesini arar.
        /// </summary>
        internal static string userGroupIdMandatory {
            get {
                return ResourceManager.GetString("userGroupIdMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kullanıcı grubu zorunlu dizesini arar.
        /// </summary>
        internal static string userGroupMandatory {
            get {
                return ResourceManager.GetString("userGroupMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kullanıcı grubu ismi girilmelidir dizesini arar.
        /// </summary>
        internal static string userGroupNameMandatory {
            get {
                return ResourceManager.GetString("userGroupNameMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kullanıcı rolü boş olamaz dizesini arar.
        /// </summary>
        internal static string userGroupRoleMandatory {
            get {
                return ResourceManager.GetString("userGroupRoleMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kullanıcı Id boş olamaz dizesini arar.
        /// </summary>
        internal static string userIdMandatory {
            get {
                return ResourceManager.GetString("userIdMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kullanıcı sayısı için müsaade edilen limitler aşılıyor! dizesini arar.
        /// </summary>
        internal static string userLimit {
            get {
                return ResourceManager.GetString("userLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kullanıcı bilgisi zorunlu dizesini arar.
        /// </summary>
        internal static string userMandatory {
            get {
                return ResourceManager.GetString("userMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Kullanıcı rolü zorunlu dizesini arar.
        /// </summary>
        internal static string userRoleMandatory {
            get {
                return ResourceManager.GetString("userRoleMandatory", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Indirilebilme periyodu zorunlu dizesini arar.
        /// </summary>
        internal static string validityPeriod {
            get {
                return ResourceManager.GetString("validityPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Yüklemesi henüz bitmeyen dosyalar var. Belgeyi yeniden açıp, güncelleyiniz. dizesini arar.
        /// </summary>
        internal static string waitingForUpload {
            get {
                return ResourceManager.GetString("waitingForUpload", resourceCulture);
            }
        }
    }
}
