namespace Util.Scan {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class rs {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal rs() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Util.Scan.rs", typeof(rs).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string addToBasket {
            get {
                return ResourceManager.GetString("addToBasket", resourceCulture);
            }
        }
        
        internal static string advancedBorderRemoval {
            get {
                return ResourceManager.GetString("advancedBorderRemoval", resourceCulture);
            }
        }
        
        internal static string allFiles {
            get {
                return ResourceManager.GetString("allFiles", resourceCulture);
            }
        }
        
        internal static string allPages {
            get {
                return ResourceManager.GetString("allPages", resourceCulture);
            }
        }
        
        internal static string autoBorderCrop {
            get {
                return ResourceManager.GetString("autoBorderCrop", resourceCulture);
            }
        }
        
        internal static string basket {
            get {
                return ResourceManager.GetString("basket", resourceCulture);
            }
        }
        
        internal static string bestFit {
            get {
                return ResourceManager.GetString("bestFit", resourceCulture);
            }
        }
        
        internal static string bestFitShrink {
            get {
                return ResourceManager.GetString("bestFitShrink", resourceCulture);
            }
        }
        
        internal static string binarize {
            get {
                return ResourceManager.GetString("binarize", resourceCulture);
            }
        }
        
        internal static string blackWhite {
            get {
                return ResourceManager.GetString("blackWhite", resourceCulture);
            }
        }
        
        internal static string blankPageRemoval {
            get {
                return ResourceManager.GetString("blankPageRemoval", resourceCulture);
            }
        }
        
        internal static string bottomEdgeFirst {
            get {
                return ResourceManager.GetString("bottomEdgeFirst", resourceCulture);
            }
        }
        
        internal static string cancel {
            get {
                return ResourceManager.GetString("cancel", resourceCulture);
            }
        }
        
        internal static string clean {
            get {
                return ResourceManager.GetString("clean", resourceCulture);
            }
        }
        
        internal static string clearSelection {
            get {
                return ResourceManager.GetString("clearSelection", resourceCulture);
            }
        }
        
        internal static string close {
            get {
                return ResourceManager.GetString("close", resourceCulture);
            }
        }
        
        internal static string color {
            get {
                return ResourceManager.GetString("color", resourceCulture);
            }
        }
        
        internal static string color2 {
            get {
                return ResourceManager.GetString("color2", resourceCulture);
            }
        }
        
        internal static string commands {
            get {
                return ResourceManager.GetString("commands", resourceCulture);
            }
        }
        
        internal static string crop {
            get {
                return ResourceManager.GetString("crop", resourceCulture);
            }
        }
        
        internal static string descpeckle {
            get {
                return ResourceManager.GetString("descpeckle", resourceCulture);
            }
        }
        
        internal static string deskew {
            get {
                return ResourceManager.GetString("deskew", resourceCulture);
            }
        }
        
        internal static string docFeeder {
            get {
                return ResourceManager.GetString("docFeeder", resourceCulture);
            }
        }
        
        internal static string duplexScan {
            get {
                return ResourceManager.GetString("duplexScan", resourceCulture);
            }
        }
        
        internal static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        internal static string file {
            get {
                return ResourceManager.GetString("file", resourceCulture);
            }
        }
        
        internal static string filename {
            get {
                return ResourceManager.GetString("filename", resourceCulture);
            }
        }
        
        internal static string fill {
            get {
                return ResourceManager.GetString("fill", resourceCulture);
            }
        }
        
        internal static string fitToHeight {
            get {
                return ResourceManager.GetString("fitToHeight", resourceCulture);
            }
        }
        
        internal static string fitToWidth {
            get {
                return ResourceManager.GetString("fitToWidth", resourceCulture);
            }
        }
        
        internal static string gray {
            get {
                return ResourceManager.GetString("gray", resourceCulture);
            }
        }
        
        internal static string hand {
            get {
                return ResourceManager.GetString("hand", resourceCulture);
            }
        }
        
        internal static string holePunchRemoval {
            get {
                return ResourceManager.GetString("holePunchRemoval", resourceCulture);
            }
        }
        
        internal static string image {
            get {
                return ResourceManager.GetString("image", resourceCulture);
            }
        }
        
        internal static string imageNotFound {
            get {
                return ResourceManager.GetString("imageNotFound", resourceCulture);
            }
        }
        
        internal static string itemNotFound {
            get {
                return ResourceManager.GetString("itemNotFound", resourceCulture);
            }
        }
        
        internal static string lineRemoval {
            get {
                return ResourceManager.GetString("lineRemoval", resourceCulture);
            }
        }
        
        internal static string marginCrop {
            get {
                return ResourceManager.GetString("marginCrop", resourceCulture);
            }
        }
        
        internal static string mergeTwoSides {
            get {
                return ResourceManager.GetString("mergeTwoSides", resourceCulture);
            }
        }
        
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        internal static string next {
            get {
                return ResourceManager.GetString("next", resourceCulture);
            }
        }
        
        internal static string noPaperInFeeder {
            get {
                return ResourceManager.GetString("noPaperInFeeder", resourceCulture);
            }
        }
        
        internal static string ok {
            get {
                return ResourceManager.GetString("ok", resourceCulture);
            }
        }
        
        internal static string open {
            get {
                return ResourceManager.GetString("open", resourceCulture);
            }
        }
        
        internal static string openAFile {
            get {
                return ResourceManager.GetString("openAFile", resourceCulture);
            }
        }
        
        internal static string originalSize {
            get {
                return ResourceManager.GetString("originalSize", resourceCulture);
            }
        }
        
        internal static string page {
            get {
                return ResourceManager.GetString("page", resourceCulture);
            }
        }
        
        internal static string paper {
            get {
                return ResourceManager.GetString("paper", resourceCulture);
            }
        }
        
        internal static string pen {
            get {
                return ResourceManager.GetString("pen", resourceCulture);
            }
        }
        
        internal static string previous {
            get {
                return ResourceManager.GetString("previous", resourceCulture);
            }
        }
        
        internal static string process {
            get {
                return ResourceManager.GetString("process", resourceCulture);
            }
        }
        
        internal static string profile {
            get {
                return ResourceManager.GetString("profile", resourceCulture);
            }
        }
        
        internal static string profile1 {
            get {
                return ResourceManager.GetString("profile1", resourceCulture);
            }
        }
        
        internal static string profile2 {
            get {
                return ResourceManager.GetString("profile2", resourceCulture);
            }
        }
        
        internal static string profile3 {
            get {
                return ResourceManager.GetString("profile3", resourceCulture);
            }
        }
        
        internal static string profile4 {
            get {
                return ResourceManager.GetString("profile4", resourceCulture);
            }
        }
        
        internal static string profile5 {
            get {
                return ResourceManager.GetString("profile5", resourceCulture);
            }
        }
        
        internal static string profile6 {
            get {
                return ResourceManager.GetString("profile6", resourceCulture);
            }
        }
        
        internal static string profile7 {
            get {
                return ResourceManager.GetString("profile7", resourceCulture);
            }
        }
        
        internal static string redo {
            get {
                return ResourceManager.GetString("redo", resourceCulture);
            }
        }
        
        internal static string remove {
            get {
                return ResourceManager.GetString("remove", resourceCulture);
            }
        }
        
        internal static string resolution {
            get {
                return ResourceManager.GetString("resolution", resourceCulture);
            }
        }
        
        internal static string rotateLeft {
            get {
                return ResourceManager.GetString("rotateLeft", resourceCulture);
            }
        }
        
        internal static string rotateRight {
            get {
                return ResourceManager.GetString("rotateRight", resourceCulture);
            }
        }
        
        internal static string rows {
            get {
                return ResourceManager.GetString("rows", resourceCulture);
            }
        }
        
        internal static string save {
            get {
                return ResourceManager.GetString("save", resourceCulture);
            }
        }
        
        internal static string saveParams {
            get {
                return ResourceManager.GetString("saveParams", resourceCulture);
            }
        }
        
        internal static string saveToDisk {
            get {
                return ResourceManager.GetString("saveToDisk", resourceCulture);
            }
        }
        
        internal static string saveXmlParams {
            get {
                return ResourceManager.GetString("saveXmlParams", resourceCulture);
            }
        }
        
        internal static string scan {
            get {
                return ResourceManager.GetString("scan", resourceCulture);
            }
        }
        
        internal static string scanManager {
            get {
                return ResourceManager.GetString("scanManager", resourceCulture);
            }
        }
        
        internal static string scanner {
            get {
                return ResourceManager.GetString("scanner", resourceCulture);
            }
        }
        
        internal static string scannerList {
            get {
                return ResourceManager.GetString("scannerList", resourceCulture);
            }
        }
        
        internal static string scannerNotFound {
            get {
                return ResourceManager.GetString("scannerNotFound", resourceCulture);
            }
        }
        
        internal static string scannerNotOpened {
            get {
                return ResourceManager.GetString("scannerNotOpened", resourceCulture);
            }
        }
        
        internal static string search {
            get {
                return ResourceManager.GetString("search", resourceCulture);
            }
        }
        
        internal static string select {
            get {
                return ResourceManager.GetString("select", resourceCulture);
            }
        }
        
        internal static string selectADevice {
            get {
                return ResourceManager.GetString("selectADevice", resourceCulture);
            }
        }
        
        internal static string selectAll {
            get {
                return ResourceManager.GetString("selectAll", resourceCulture);
            }
        }
        
        internal static string selectAPage {
            get {
                return ResourceManager.GetString("selectAPage", resourceCulture);
            }
        }
        
        internal static string selectedPages {
            get {
                return ResourceManager.GetString("selectedPages", resourceCulture);
            }
        }
        
        internal static string separate {
            get {
                return ResourceManager.GetString("separate", resourceCulture);
            }
        }
        
        internal static string separateEachDuplexImages {
            get {
                return ResourceManager.GetString("separateEachDuplexImages", resourceCulture);
            }
        }
        
        internal static string separateEachImages {
            get {
                return ResourceManager.GetString("separateEachImages", resourceCulture);
            }
        }
        
        internal static string showInterface {
            get {
                return ResourceManager.GetString("showInterface", resourceCulture);
            }
        }
        
        internal static string size {
            get {
                return ResourceManager.GetString("size", resourceCulture);
            }
        }
        
        internal static string speckRemoval {
            get {
                return ResourceManager.GetString("speckRemoval", resourceCulture);
            }
        }
        
        internal static string topEdgeUp {
            get {
                return ResourceManager.GetString("topEdgeUp", resourceCulture);
            }
        }
        
        internal static string undo {
            get {
                return ResourceManager.GetString("undo", resourceCulture);
            }
        }
        
        internal static string view {
            get {
                return ResourceManager.GetString("view", resourceCulture);
            }
        }
        
        internal static string warning {
            get {
                return ResourceManager.GetString("warning", resourceCulture);
            }
        }
        
        internal static string zoomIn {
            get {
                return ResourceManager.GetString("zoomIn", resourceCulture);
            }
        }
        
        internal static string zoomOut {
            get {
                return ResourceManager.GetString("zoomOut", resourceCulture);
            }
        }
    }
}
