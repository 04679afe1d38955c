using System.Linq;


namespace Util.Scan
{
    /// <summary>
    /// Plain settings holder. Each property reads and writes its own field with no checks, so
    /// combinations such as HandleAllPages with HandleSelectedPages, or MergeTwoSides without
    /// DuplexScanning, are kept as given.
    /// </summary>
    public class Profile
    {
        #region Members

        /// <summary>
        /// Every bool option starts false until set.
        /// </summary>
        private bool _handleAllPages;
        private bool _handleSelectedPages;
        private bool _separateEachImages;
        private bool _separateEachDuplexImages;

        /// <summary>
        /// These initializers match the enums' zero values, so a new Profile has Color, Pdf and
        /// PaperEdge None.
        /// </summary>
        private ColorType _colorType = ColorType.Color;        
        /// <summary>
        /// Resolution starts at 0 until set.
        /// </summary>
        private int _resolution;

        private bool _duplexScanning;
        private bool _mergeTwoSides;
        private bool _blankPageRemoval;
        private bool _showInterface;
        private bool _documentFeeder;
        /// <summary>
        /// The name, path and extension strings stay null until assigned.
        /// </summary>
        private string _fileNameWithoutExtension;
        private FileType _fileType = FileType.Pdf;
        private string _filePath;
        private PaperEdge _paperEdge = PaperEdge.None;
        private string _fileExtension;

        #endregion

        #region Properties

        /// <summary>
        /// Stored independently of FileType. Changing FileType does not update it, so the two can
        /// disagree unless both are set.
        /// </summary>
        public string FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        } 
        public PaperEdge PaperEdge
        {
            get { return _paperEdge; }
            set { _paperEdge = value; }
        }      
 

        /// <summary>
        /// File path for save
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }


        /// <summary>
        /// File name for save
        /// </summary>
        public string FileNameWithoutExtension
        {
            get { return _fileNameWithoutExtension; }
            set { _fileNameWithoutExtension = value; }
        }


        /// <summary>
        /// File type for save
        /// </summary>
        public FileType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }


        /// <summary>
        /// Scan from feeder or flatbed
        /// </summary>
        public bool DocumentFeeder
        {
            get { return _documentFeeder; }
            set { _documentFeeder = value; }
        }


        /// <summary>
        /// Scan show interface or not
        /// </summary>
        public bool ShowInterface
        {
            get { return _showInterface; }
            set { _showInterface = value; }
        }


        /// <summary>
        /// Blank Page Removal
        /// </summary>
        public bool BlankPageRemoval
        {
            get { return _blankPageRemoval; }
            set { _blankPageRemoval = value; }
        }


        /// <summary>
        /// Merge Two Side Image for saving
        /// </summary>
        public bool MergeTwoSides
        {
            get { return _mergeTwoSides; }
            set { _mergeTwoSides = value; }
        }


        /// <summary>
        /// Duplex Scanning
        /// </summary>
        public bool DuplexScanning
        {
            get { return _duplexScanning; }
            set { _duplexScanning = value; }
        }


        /// <summary>
        /// Scan's resolution dpi
        /// </summary>
        public int Resolution
        {
            get { return _resolution; }
            // Any int is accepted here, including 0 or negative values.
            set { _resolution = value; }
        }


        /// <summary>
        /// Scan's color type - Color/Gray/BW
        /// </summary>
        public ColorType ColorType
        {
            get { return _colorType; }
            set { _colorType = value; }
        }


        #region Save Setting 
        
        /// <summary>
        /// Separate Duplex options - save second sides as separate image
        /// </summary>
        public bool SeparateEachDuplexImages
        {
            get { return _separateEachDuplexImages; }
            set { _separateEachDuplexImages = value; }
        }


        /// <summary>
        /// Separate Each images - save images separately
        /// </summary>
        public bool SeparateEachImages
        {
            get { return _separateEachImages; }
            set { _separateEachImages = value; }
        }


        /// <summary>
        /// Save selected pages only
        /// </summary>
        public bool HandleSelectedPages
        {
            get { return _handleSelectedPages; }
            set { _handleSelectedPages = value; }
        }


        /// <summary>
        /// Save all pages
        /// </summary>
        public bool HandleAllPages
        {
            get { return _handleAllPages; }
            set { _handleAllPages = value; }
        }

        #endregion

        #endregion
    }
}
