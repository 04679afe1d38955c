/*
 * Static helpers for reading, writing and moving files on disk, for gzip-compressing and inflating
 * byte arrays, for turning byte, KB and MB counts into whole numbers or display strings, and for
 * classifying a file name by its extension. Writing or moving a file creates any missing target
 * directory first. The ref pair of Compress and DeCompress is meant to be used together: the first
 * sets the tag "GZIP" only when compression made the data smaller, and the second inflates only
 * when it sees that exact tag. The one piece of shared state is a read-only static table that maps
 * lowercase extensions without the dot to MUSIC, PHOTO, VIDEO or OFFICE.
 */
namespace Util.FileSystemManager
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;

    /// <summary>
    /// Sınıf dosya sistemi işlemleri.
    /// </summary>
    public class FileSystemManager
    {
        /// <summary>
        /// The file type dictionary.
        /// </summary>
        private static readonly Dictionary<string, string> FileTypeDictionary = new Dictionary<string, string>
            {
                { "mid", "MUSIC" },
                { "midi", "MUSIC" },
                { "mp3", "MUSIC" },
                { "wav", "MUSIC" },
                { "aifc", "MUSIC" },
                { "aiff", "MUSIC" },
                { "au", "MUSIC" },
                { "snd", "MUSIC" },
                { "rmi", "MUSIC" },
                { "aif", "MUSIC" },
                { "m3u", "MUSIC" },
                { "wax", "MUSIC" },
                { "wma", "MUSIC" },
                { "ra", "MUSIC" },
                { "ram", "MUSIC" },
                { "rpm", "MUSIC" },
                { "smd", "MUSIC" },
                { "smx", "MUSIC" },
                { "smz", "MUSIC" },
                
                { "bmp", "PHOTO" },
                { "ico", "PHOTO" },
                { "jpeg", "PHOTO" },
                { "jpg", "PHOTO" },
                { "png", "PHOTO" },
                { "tif", "PHOTO" },
                { "tiff", "PHOTO" },
                { "dib", "PHOTO" },
                { "cod", "PHOTO" },
                { "gif", "PHOTO" },
                { "ief", "PHOTO" },
                { "jpe", "PHOTO" },
                { "jfif", "PHOTO" },
                { "pnz", "PHOTO" },
                { "svg", "PHOTO" },
                { "rf", "PHOTO" },
                { "wbmp", "PHOTO" },
                { "ras", "PHOTO" },
                { "cmx", "PHOTO" },
                { "art", "PHOTO" },
                { "pnm", "PHOTO" },
                { "pbm", "PHOTO" },
                { "pgm", "PHOTO" },
                { "ppm", "PHOTO" },
                { "rgb", "PHOTO" },
                { "xbm", "PHOTO" },
                { "xpm", "PHOTO" },
                { "xwd", "PHOTO" },
                
                { "avi", "VIDEO" },
                { "mov", "VIDEO" },
                { "movie", "VIDEO" },
                { "mpeg", "VIDEO" },
                { "mpg", "VIDEO" },
                { "m1v", "VIDEO" },
                { "mp2", "VIDEO" },
                { "mp4", "VIDEO" },
                { "divx", "VIDEO" },
                { "mpa", "VIDEO" },
                { "mpe", "VIDEO" },
                { "mpv2", "VIDEO" },
                { "qt", "VIDEO" },
                { "flv", "VIDEO" },
                { "ivf", "VIDEO" },
                { "lsf", "VIDEO" },
                { "lsx", "VIDEO" },
                { "asf", "VIDEO" },
                { "asr", "VIDEO" },
                { "asx", "VIDEO" },
                { "nsc", "VIDEO" },
                { "wm", "VIDEO" },
                { "wmp", "VIDEO" },
                { "wmv", "VIDEO" },
                { "wmx", "VIDEO" },
                { "wvx", "VIDEO" },
                { "ogv", "VIDEO" },
                
                { "doc", "OFFICE" },
                { "docx", "OFFICE" },
                { "pdf", "OFFICE" },
                { "ppt", "OFFICE" },
                { "pptx", "OFFICE" },
                { "mpp", "OFFICE" },
                { "csv", "OFFICE" },
                { "pub", "OFFICE" },
                { "vsd", "OFFICE" },
                { "rtf", "OFFICE" },
                { "rtx", "OFFICE" },
                { "txt", "OFFICE" },
                { "xls", "OFFICE" },
                { "xlsx", "OFFICE" },
                { "accdb", "OFFICE" },
                { "accde", "OFFICE" },
                { "accdt", "OFFICE" },
                { "dot", "OFFICE" },
                { "xla", "OFFICE" },
                { "xlc", "OFFICE" },
                { "xlm", "OFFICE" },
                { "xlt", "OFFICE" },
                { "xlw", "OFFICE" },
                { "xlam", "OFFICE" },
                { "xlsb", "OFFICE" },
                { "xlsm", "OFFICE" },
                { "xltm", "OFFICE" },
                { "calx", "OFFICE" },
                { "thmx", "OFFICE" },
                { "pot", "OFFICE" },
                { "pps", "OFFICE" },
                { "ppam", "OFFICE" },
                { "pptm", "OFFICE" },
                { "sldm", "OFFICE" },
                { "ppsm", "OFFICE" },
                { "potm", "OFFICE" },
                { "vdx", "OFFICE" },
                { "docm", "OFFICE" },
                { "dotm", "OFFICE" },
                { "wcm", "OFFICE" },
                { "wdb", "OFFICE" },
                { "wks", "OFFICE" },
                { "wps", "OFFICE" },
                { "xps", "OFFICE" },
                { "sldx", "OFFICE" },
                { "ppsx", "OFFICE" },
                { "potx", "OFFICE" },
                { "xltx", "OFFICE" },
                { "dotx", "OFFICE" },
                { "mdb", "OFFICE" }
            };

        #region Metadatalar uzerine yapilan işlemler

        #region Dosya okuma, yazma, taşıma işlemleri.

        /// <summary>
        /// Metadatalar ile dosyaOku işlemi yapar binary veri olarak okur.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <returns>
        /// Dosyadan okudugu byte verisini dondurur.
        /// </returns>
        public static byte[] ReadFile(string fileName)
        {
            // Both null and "" are rejected here with a plain Exception, so callers never get the
            // framework's own argument exceptions for these two cases.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("Filename can not be null");
            }

            // The whole file is loaded into one array, so memory use grows with the file's size.
            return File.ReadAllBytes(fileName);
        }

        /// <summary>
        /// Metadatalar ile SaveFile işlemi yapar.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <param name="fileName">Kaydedilecek klasor ve dosya adı </param>
        public static void SaveFile(byte[] data, string fileName)
        {
            if (data == null)
            {
                throw new Exception("Data can not be null");
            }

            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("Filename can not be null");
            }

            // FileInfo resolves a relative name against the current directory, so DirectoryName
            // gives the folder the file will actually land in.
            var fi = new FileInfo(fileName);

            // The folder is created before the stream is opened because FileStream cannot create
            // missing directories and would throw instead.
            if (!Directory.Exists(fi.DirectoryName))
            {
                Directory.CreateDirectory(fi.DirectoryName);
            }

            // FileMode.Create truncates an existing file, so any previous content is fully
            // replaced; an empty array leaves a zero-length file.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
            {
                fileStream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Metadatalar ile MoveFile işlemi yapar.
        /// </summary>
        /// <param name="sourceFileName">
        /// The source File Name.
        /// </param>
        /// <param name="destFileName">
        /// The dest File Name.
        /// </param>
        public static void MoveFile(string sourceFileName, string destFileName)
        {
            if (string.IsNullOrEmpty(sourceFileName))
            {
                throw new Exception("Source filename can not be null");
            }

            if (string.IsNullOrEmpty(destFileName))
            {
                throw new Exception("Destination filename can not be null");
            }

            // As in SaveFile, the destination folder is created first so that File.Move does not
            // fail on a missing directory.
            var fi = new FileInfo(destFileName);

            if (!Directory.Exists(fi.DirectoryName))
            {
                Directory.CreateDirectory(fi.DirectoryName);
            }

            // File.Move with two arguments throws if the destination file already exists; the
            // source folder is left in place after the move.
            File.Move(sourceFileName, destFileName);
        }
        #endregion

        #region Metadatalar ile Compress ve DeCompress işlemleri.

        /// <summary>
        /// Metadatalar ile Compress işlemi yapar.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// The <see cref="T:byte[]"/>.
        /// </returns>
        public static byte[] Compress(byte[] data)
        {
            if (data == null)
            {
                throw new Exception("Data can not be null");
            }

            using (var outStream = new MemoryStream())
            {
                // The third argument leaves outStream open when the GZipStream is disposed, so its
                // bytes can still be read after the inner using block ends.
                using (var compressStream = new GZipStream(outStream, CompressionMode.Compress, true))
                {
                    compressStream.Write(data, 0, data.Length);
                }

                // ToArray is called only after the GZipStream has been disposed, because disposal
                // writes the last compressed block and the gzip trailer; reading earlier would
                // give a truncated stream.
                return outStream.ToArray();
            }
        }

        /// <summary>
        /// Metadatalar ile Compress işlemi yapar. Data sıkıştırıldıktan sonra daha boyutu artıyorsa, eski hale getirenler hangi compress yontemi ile sıkıştırıldıgını belirler.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <param name="compressionType">
        /// The compression Type.
        /// </param>
        public static void Compress(ref byte[] data, ref string compressionType)
        {
            if (data == null)
            {
                throw new Exception("File data can not be null");
            }

            // Compression writes to a separate local, so the caller's array is kept until the
            // result is known to be smaller.
            var sourceData = data;

            using (var outStream = new MemoryStream())
            {
                using (var compressStream = new GZipStream(outStream, CompressionMode.Compress, true))
                {
                    compressStream.Write(sourceData, 0, sourceData.Length);
                }

                sourceData = outStream.ToArray();

                // The swap is made only when the output is strictly shorter. Gzip adds at least an
                // 18-byte header and trailer, so a 10-byte input comes out longer; data then stays
                // the raw 10 bytes and compressionType keeps whatever value the caller passed in.
                if (sourceData.Length < data.Length)
                {
                    compressionType = "GZIP";
                    data = sourceData;
                }
            }
        }

        /// <summary>
        /// Data decompress islemi yapar.
        /// </summary>
        /// <param name="data">
        /// Compress edildigi byte verisi
        /// </param>
        /// <returns>
        /// Decompress edilmiş byte verisi
        /// </returns>
        public static byte[] DeCompress(byte[] data)
        {
            if (data == null)
            {
                throw new Exception("Data can not be null");
            }

            // The input array is wrapped in a MemoryStream and inflated through GZipStream; data
            // that is not in gzip format makes the reads below throw.
            using (var decompressedDataStream = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                var buffer = new byte[4096];

                using (var decompressedData = new MemoryStream())
                {
                    int count = 0;

                    do
                    {
                        // Read may return fewer than 4096 bytes and returns 0 only at the end of
                        // the stream, so the loop keeps copying whatever each call gave until 0
                        // appears. For example, 10,000 inflated bytes could arrive as 4096, 4096
                        // and 1808.
                        count = decompressedDataStream.Read(buffer, 0, 4096);

                        if (count > 0)
                        {
                            decompressedData.Write(buffer, 0, count);
                        }
                    }
                    while (count > 0);

                    return decompressedData.ToArray();
                }
            }
        }

        /// <summary>
        /// Data uzantisina göre decompress islemi yapar.
        /// </summary>
        /// <param name="data">
        /// Compress edildigi byte verisi.
        /// </param>
        /// <param name="compressionType">
        /// The compression Type.
        /// </param>
        public static void DeCompress(ref byte[] data, string compressionType)
        {
            if (data == null)
            {
                throw new Exception("File data can not be null");
            }

            // The comparison is exact and case-sensitive: null, "gzip" or any other tag leaves
            // data untouched, matching the case where Compress(ref, ref) kept the raw bytes.
            if (compressionType == "GZIP")
            {
                using (var decompressedDataStream = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
                {
                    var buffer = new byte[4096];

                    using (var decompressedData = new MemoryStream())
                    {
                        int count = 0;

                        do
                        {
                            count = decompressedDataStream.Read(buffer, 0, 4096);

                            if (count > 0)
                            {
                                decompressedData.Write(buffer, 0, count);
                            }
                        }
                        while (count > 0);

                        // The caller's array is replaced only after the whole stream has been
                        // inflated, so a failure during reading leaves data as it was.
                        data = decompressedData.ToArray();
                    }
                }
            }
        }
        #endregion

        #region Metadatalar ile dosya boyutunu hesaplama ve dosya uzantisini hesaplama

        /// <summary>
        /// Metadatalar ile GetFileSizeAsKb işlemi yapar.
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// The <see cref="long?"/>.
        /// </returns>
        public static long? GetFileSizeAsKb(byte[] data)
        {
            // A null array gives null, not 0, so callers can tell "no data" apart from an empty
            // file.
            long? fileSize = null;

            if (data != null)
            {
                if (data.Length == 0)
                {
                    fileSize = 0;
                }
                else if (data.Length < 1024)
                {
                    // Any non-empty array under 1024 bytes counts as 1 KB, so a small file is
                    // never shown as 0.
                    fileSize = 1;
                }
                else
                {
                    // Integer division rounds down: 1536 bytes gives 1 and 2048 gives 2.
                    fileSize = data.Length / 1024;
                }
            }

            return fileSize;
        }

        /// <summary>
        /// Metadatalar ile GetFileSizeAsKb işlemi yapar.
        /// </summary>
        /// <param name="fullPath">
        /// The full path.
        /// </param>
        /// <returns>
        /// The <see cref="long?"/>.
        /// </returns>
        public static long? GetFileSizeAsKb(string fullPath)
        {
            long? fileSize = null;
            // The path must name an existing file, because FileInfo.Length throws when the file is
            // missing; unlike the array overload, this one never returns null.
            var fi = new FileInfo(fullPath);

            // A length of 0 takes this branch and gives 0 / 1024 = 0, while 1 to 1023 bytes take
            // the else branch and give 1; 5000 bytes gives 4.
            if (fi.Length <= 0 || fi.Length >= 1024)
            {
                fileSize = fi.Length / 1024;
            }
            else
            {
                fileSize = 1;
            }

            return fileSize;
        }

        /// <summary>
        /// Metadatalar ile ConvertMbToStr işlemi yapar.
        /// </summary>
        /// <param name="val">
        /// The val.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string ConvertMbToStr(long? val)
        {
            string size = null;
            double temSize = 0;

            // Null input returns null instead of a string.
            if (val != null)
            {
                if (val == 0)
                {
                    size = "0 byte";
                }
                else if (val < 1000)
                {
                    size = val + " mb.";
                }
                else
                {
                    // The division by 1000.00 is done in double, so 1500 gives 1.5, rounded to two
                    // decimals, and the result reads "1.5 gb."; ToString uses the current culture,
                    // so the decimal separator can be a comma.
                    temSize = (val.Value / 1000.00);
                    temSize = Math.Round(temSize, 2);
                    size = temSize.ToString() + " gb.";
                }
            }

            return size;
        }

        /// <summary>
        /// Metadatalar ile ConvertKbToStr işlemi yapar.
        /// </summary>
        /// <param name="val">
        /// The val.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string ConvertKbToStr(long? val)
        {
            string size = null;
            double temSize = 0;

            if (val != null)
            {
                if (val == 0)
                {
                    size = "0 byte";
                }
                else if (val < 1024)
                {
                    size = val + " kb.";
                }
                else
                {
                    // 1536 / 1024.00 = 1.5, so the text is "1.5 mb."; as above, the separator
                    // follows the current culture.
                    temSize = (val.Value / 1024.00);
                    temSize = Math.Round(temSize, 2);
                    size = temSize.ToString() + " mb.";
                }
            }

            return size;
        }

        /// <summary>
        /// Metadatalar ile ConvertByteToKb işlemi yapar.
        /// </summary>
        /// <param name="size">
        /// The size.
        /// </param>
        /// <returns>
        /// The <see cref="long?"/>.
        /// </returns>
        public static long? ConvertByteToKb(long? size)
        {
            long? fileSize = null;

            // Null does not match either comparison, because lifted comparisons with null are
            // false, so it reaches the division, which also yields null.
            if (size == 0)
            {
                fileSize = 0;
            }
            else if (size < 1024)
            {
                // Any nonzero value below 1024 maps to 1, so a small size is never reported as 0
                // KB.
                fileSize = 1;
            }
            else
            {
                // Integer division on long? rounds down, so 3000 bytes gives 2.
                fileSize = size / 1024;
            }

            return fileSize;
        }

        /// <summary>
        /// Metadatalar ile ConvertByteToStr işlemi yapar.
        /// </summary>
        /// <param name="val">
        /// The val.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string ConvertByteToStr(long? val)
        {
            string size = null;
            // These limits are powers of 1024 (2^10, 2^20 and 2^30), so the units are binary even
            // though the labels read KB, MB and GB.
            long kb = 1024;
            long mb = 1048576;
            long gb = 1073741824;
            double convertVal = 0;

            if (val != null)
            {
                if (val == 0)
                {
                    size = "0 KB";
                }
                else if (val < kb)
                {
                    size = val + " Bytes";
                }
                else if (val < mb)
                {
                    // Only the KB branch uses integer division, so 1536 bytes shows as "1 KB" with
                    // no fraction. Reassigning val changes only the local copy, not the caller's
                    // value.
                    val = val / kb;
                    size = val + " KB";
                }
                else if (val < gb)
                {
                    // The cast to double keeps the fraction: 1,572,864 / 1,048,576 = 1.5, which is
                    // shown as "1.5 MB" after rounding to two places.
                    convertVal = ((double)val.Value / (double)mb);
                    convertVal = Math.Round(convertVal, 2);
                    size = convertVal.ToString() + " MB";
                }
                else
                {
                    // Values of 2^30 bytes and up land here, with no larger unit; for example,
                    // 3,221,225,472 gives "3 GB".
                    convertVal = ((double)val.Value / (double)gb);
                    convertVal = Math.Round(convertVal, 2);
                    size = convertVal.ToString() + " GB";
                }
            }

            return size;
        }
        #endregion

        #region Metadatalar ile GetFileName, GetFileExtension ve GetFileType işlemleri

        /// <summary>
        /// Metadatalar ile GetFileName işlemi yapar.
        /// </summary>
        /// <param name="path">
        /// The path.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetFileName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new Exception("Path can not be null");
            }

            // Path.GetFileName returns the part after the last directory separator, for example
            // "b.txt" from "C:\a\b.txt", and "" when the path ends with a separator.
            return Path.GetFileName(path);
        }

        /// <summary>
        /// Metadatalar ile GetFileExtension işlemi yapar.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetFileExtension(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("Filename can not be null");
            }

            // Path.GetExtension includes the dot (".pdf"), which Replace removes. Upper-casing
            // with the en-US culture keeps the result the same on every machine; under a Turkish
            // culture a lowercase "i" would otherwise become a dotted capital. A name with no
            // extension gives "".
            return Path.GetExtension(fileName).Replace(".", null).ToUpper(new CultureInfo("en-US"));
        }

        /// <summary>
        /// Metadatalar ile GetFileType işlemi yapar.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetFileType(string fileName)
        {
            // Path.GetExtension returns null for a null name and "" for a name with no extension,
            // so both return null here without throwing.
            if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
            {
                return null;
            }

            // The table's keys are all lowercase and it uses the default case-sensitive comparer,
            // so the name is lowered first; en-US is used so the result does not depend on the
            // user's culture.
            fileName = fileName.ToLower(new CultureInfo("en-US", false));

            // Remove(0, 1) drops the leading dot, so "Song.MP3" becomes "mp3" and gives "MUSIC",
            // while an extension that is not in the table falls through to null.
            if (FileTypeDictionary.ContainsKey(Path.GetExtension(fileName).Remove(0, 1)))
            {
                return FileTypeDictionary[Path.GetExtension(fileName).Remove(0, 1)];
            }

            return null;
        }
        #endregion
        #endregion
    }
}
