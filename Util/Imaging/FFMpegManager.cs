/*
 * Runs an external ffmpeg executable to read a video's duration and frame size and to make still
 * thumbnails. Every ffmpeg call goes through RunFFMpeg, which returns the process's standard error
 * text, and GetVideoInfo parses that text with regular expressions into a VideoFile. For a
 * thumbnail, ffmpeg writes one frame to a temporary JPEG. That frame is loaded into memory,
 * cropped with ImageManager.Crop, marked with a film strip, and the temp file is deleted.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Util.Imaging
{
    /// <summary>
    /// Plain result holder; any value GetVideoInfo could not parse keeps its default of zero.
    /// </summary>
    public class VideoFile
    {
        private TimeSpan _duration;
        private int _width;
        private int _height;

        public TimeSpan Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
    }

    /* Ayardaki FFmpegFilePath ile verilen ffmpeg programını çalıştırır. */
    public class FFMpegManager
    {
        /// <summary>
        /// Executable path, handed as-is to ProcessStartInfo for every run.
        /// </summary>
        private string _ffmpegPath;

        public FFMpegManager(string ffmpegPath)
        {
            _ffmpegPath = ffmpegPath;
        }

        #region Video info
        public VideoFile GetVideoInfo(string path)
        {
            // Given only an input, ffmpeg prints the stream information on stderr, and that text
            // is what is parsed; the exit code is not looked at.
            string output = RunFFMpeg("-i \"" + path + "\"");
            VideoFile video = new VideoFile();

            // Hours and minutes go into the TimeSpan constructor with days fixed at 0. The
            // seconds, fraction included, are added separately and parsed with the invariant
            // culture so the dot is the decimal separator. Example: Duration: 01:02:03.50 gives 1
            // h 2 min 3.5 s.
            Match duration = Regex.Match(output, @"Duration: (\d+):(\d+):(\d+(\.\d+)?)");
            if (duration.Success)
                video.Duration = new TimeSpan(0, int.Parse(duration.Groups[1].Value), int.Parse(duration.Groups[2].Value), 0)
                    + TimeSpan.FromSeconds(double.Parse(duration.Groups[3].Value, CultureInfo.InvariantCulture));

            // Takes the first ", WxH" after Video: on a Stream line, each side two to five digits.
            // For Video: h264, yuv420p, 1280x720, that gives 1280 and 720.
            Match size = Regex.Match(output, @"Stream #.*Video:.*?, (\d{2,5})x(\d{2,5})");
            if (size.Success)
            {
                video.Width = int.Parse(size.Groups[1].Value);
                video.Height = int.Parse(size.Groups[2].Value);
            }
            return video;
        }

        /// <summary>
        /// Both ref arguments are always overwritten, with 0 when no size was found.
        /// </summary>
        public void GetResolutionOfVideo(string path, ref int width, ref int height)
        {
            VideoFile video = GetVideoInfo(path);
            width = video.Width;
            height = video.Height;
        }
        #endregion

        #region Thumbnail
        public Image GetThumbnailFromVideo(string path, int width, int height)
        {
            // A fresh GUID name keeps concurrent calls from sharing a file; -y lets ffmpeg
            // overwrite it, and -frames:v 1 writes a single frame.
            string thumbFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".jpg");
            try
            {
                RunFFMpeg("-y -i \"" + path + "\" -frames:v 1 \"" + thumbFile + "\"");
                // If no output file appears, the method returns null rather than throwing.
                if (!File.Exists(thumbFile))
                    return null;

                // LoadImageFromFile leaves the file unheld, so the finally block can delete it.
                // Frame and cropped are disposed here because DrawMovieImage returns its own new
                // bitmap.
                using (Image frame = LoadImageFromFile(thumbFile))
                using (Image cropped = ImageManager.Crop(frame, width, height))
                {
                    return DrawMovieImage(cropped);
                }
            }
            finally
            {
                // Runs on every exit path, including the null return and exceptions.
                if (File.Exists(thumbFile))
                    File.Delete(thumbFile);
            }
        }

        /* Küçük resmin sol kenarına film şeridi işareti çizer. */
        public Image DrawMovieImage(Image img)
        {
            // Drawing goes on a copy, so the caller's image is unchanged. Example: a 160 px wide
            // image gets a 16 px black strip and 8 px white holes at x=4, y=4, 20, 36, and so on.
            Bitmap result = new Bitmap(img);
            using (Graphics g = Graphics.FromImage(result))
            {
                int stripWidth = Math.Max(4, result.Width / 10);
                g.FillRectangle(Brushes.Black, 0, 0, stripWidth, result.Height);
                int hole = Math.Max(2, stripWidth / 2);
                for (int y = hole / 2; y < result.Height; y += hole * 2)
                    g.FillRectangle(Brushes.White, (stripWidth - hole) / 2, y, hole, hole);
            }
            return result;
        }

        public Image ChangeResolution(Image img, int x, int y)
        {
            // Only the DPI metadata changes; the pixel width and height stay as in img.
            Bitmap result = new Bitmap(img);
            result.SetResolution(x, y);
            return result;
        }

        /* Dosyayı kilitlemeden resmi yükler. */
        public static Image LoadImageFromFile(string path)
        {
            // Image.FromStream needs its stream kept open, so the image is copied into a new
            // Bitmap before the stream is disposed. The file is read in one go and is not held
            // afterwards.
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
            using (Image img = Image.FromStream(ms))
            {
                return new Bitmap(img);
            }
        }
        #endregion

        private string RunFFMpeg(string arguments)
        {
            // Arguments are one string; callers quote the paths, so a path containing spaces stays
            // one argument.
            ProcessStartInfo info = new ProcessStartInfo(_ffmpegPath, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            info.RedirectStandardOutput = true;
            info.CreateNoWindow = true;

            using (Process process = Process.Start(info))
            {
                // Stdout is drained in the background so ffmpeg cannot block on a full output pipe
                // while stderr is read to the end here; the stdout text is discarded.
                process.StandardOutput.ReadToEndAsync();
                string output = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
