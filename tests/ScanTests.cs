/*
 * Exercises the scanning helpers and the scan form end to end. The image tests build small
 * synthetic pages in memory, run them through AtalaHelper and check the resulting sizes,
 * resolutions and pixel formats. The form tests put two 120x200 PNG pages in a temporary folder,
 * point the ScanSourceFolder variable at it, open FrmScan with a chosen profile and press Scan.
 * They then either call the form's save method directly or press its buttons and menu items while
 * Answering accepts each dialog that opens. Each form test works in its own GUID-named temporary
 * folder and deletes it at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Atalasoft.Imaging;
using Atalasoft.Imaging.ImageProcessing.Document;
using Util.Scan;
using Xunit;

namespace Tests
{
    public class ScanTests
    {
        // A white page with a black block of 30x40 at (20, 10).
        private static Bitmap Page(int width, int height, float dpiY = 96)
        {
            Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // Only the vertical resolution varies, so a dpiY of 192 makes rows twice as dense as
            // columns; the AtalaHelper tests use this to see how each helper evens out the DPI.
            bmp.SetResolution(96, dpiY);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 20, 10, 30, 40);
            }
            return bmp;
        }

        private static AtalaImage BlackWhite(Bitmap page)
        {
            // Binarizing gives the 1bpp indexed page whose format the crop and cleanup tests
            // expect to survive each step.
            return new BinarizeCommand().Apply(AtalaImage.FromBitmap(page)).Image;
        }

        private static Size SizeOf(AtalaImage img)
        {
            return new Size(img.Width, img.Height);
        }

        // Scans two portrait pages with the stand-in scanner (folder in ScanSourceFolder) using the given profile.
        private static FrmScan Scan(string dir, int profileIndex)
        {
            Directory.CreateDirectory(Path.Combine(dir, "in"));
            Page(120, 200).Save(Path.Combine(dir, "in", "1.png"));
            Page(120, 200).Save(Path.Combine(dir, "in", "2.png"));
            // The page files are written before the form is created, so both pages are already in
            // the folder when the scan runs.
            Environment.SetEnvironmentVariable("ScanSourceFolder", Path.Combine(dir, "in"));
            FrmScan frm = new FrmScan();
            // Show raises the form's Load event, so whatever the form prepares on load is in place
            // before the profile box is set and Scan is clicked.
            frm.Show();
            ((ComboBox)frm.Controls.Find("cBoxProfile", true)[0]).SelectedIndex = profileIndex;
            ((ToolStrip)frm.Controls.Find("toolStrip", true)[0]).Items["btnScan"].PerformClick();
            return frm;
        }

        // Runs the action while a timer answers each dialog it opens with the accept button, a file dialog with the given path; returns the dialogs' captions.
        private static List<string> Answering(Form frm, string path, Action action)
        {
            // Recursive local function that yields every nested control depth-first, so the search
            // below can reach combo boxes inside containers.
            IEnumerable<Control> all(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
            List<Form> seen = new List<Form>();
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking while the action
            // is blocked in a modal dialog's message loop; that is how the dialogs get answered.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Any open form other than the main one that has not been handled yet counts
                    // as a new dialog; the seen list keeps a dialog that is still closing from
                    // being clicked a second time.
                    foreach (Form dlg in Application.OpenForms.Cast<Form>().Where(f => f != frm && !seen.Contains(f)).ToList())
                    {
                        seen.Add(dlg);
                        // The exact-type check skips subclasses of ComboBox, and the first plain
                        // combo box that already has text is taken as the place for the path.
                        ComboBox name = all(dlg).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.Text != "");
                        if (name != null)
                            name.Text = path;
                        // The click is posted through BeginInvoke, so it runs from the message
                        // queue after this tick handler returns. Every dialog must therefore have
                        // an AcceptButton.
                        frm.BeginInvoke((Action)(() => dlg.AcceptButton.PerformClick()));
                    }
                };
                timer.Start();
                // The timer is already running here, because the action does not return until its
                // dialogs are closed.
                action();
            }
            // The captions come back in the order the dialogs appeared; the tests mostly count
            // them.
            return seen.ConvertAll(f => f.Text);
        }

        [Fact]
        public void CopySelection_StretchesTheSelectionByTheDpiRatio()
        {
            // The source is 96x192 DPI, so a 20x20 selection keeps its 20 columns and grows to 20
            // * 192 / 96 = 40 rows.
            AtalaImage part = AtalaHelper.CopySelection(AtalaImage.FromBitmap(Page(100, 100, 192)), new Rectangle(10, 10, 20, 20));
            Assert.Equal(new Size(20, 40), SizeOf(part));
        }

        [Fact]
        public void Rotate_EvensOutTheDpiBeforeTurning()
        {
            // Evening out the DPI first turns 100x60 at 96x192 into 100x30 at 96x96; turning it by
            // 90 degrees then gives 30x100.
            AtalaImage turned = AtalaHelper.Rotate(AtalaImage.FromBitmap(Page(100, 60, 192)), 90);
            Assert.Equal(new Size(30, 100), SizeOf(turned));
            Assert.Equal(turned.Resolution.X, turned.Resolution.Y);
        }

        [Fact]
        public void MarginCrop_CutsToTheContentAndKeepsBlackAndWhite()
        {
            // The white margins are cut down to the 30x40 black block, both for the colour page
            // and for the binarized page.
            Assert.Equal(new Size(30, 40), SizeOf(AtalaHelper.MarginCrop(AtalaImage.FromBitmap(Page(100, 80)))));
            AtalaImage bw = AtalaHelper.MarginCrop(BlackWhite(Page(100, 80)));
            Assert.Equal(new Size(30, 40), SizeOf(bw));
            Assert.Equal(PixelFormat.Pixel1bppIndexed, bw.PixelFormat);
        }

        [Fact]
        public void CleanupFunctions_KeepSizeAndFormatOfABlackAndWhitePage()
        {
            // Deskew takes a fill colour, so a lambda adapts it to the same one-argument shape as
            // the other steps.
            Func<AtalaImage, AtalaImage>[] steps = { i => AtalaHelper.DeskewImage(i, Color.White), AtalaHelper.AutoBorderCrop,
                AtalaHelper.AdvancedBorderRemoval, AtalaHelper.SpeckRemoval, AtalaHelper.HolePunchRemoval, AtalaHelper.LineRemoval, AtalaHelper.Despeckle };
            foreach (Func<AtalaImage, AtalaImage> step in steps)
            {
                // Each step gets a fresh binarized page, so every step is checked on its own.
                AtalaImage page = step(BlackWhite(Page(100, 80)));
                Assert.Equal(new Size(100, 80), SizeOf(page));
                Assert.Equal(PixelFormat.Pixel1bppIndexed, page.PixelFormat);
            }
        }

        [Fact]
        public void Save_WritesTheScannedPagesAsPdfTifAndSeparateJpgs()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Profile index 3 is the one whose first save is checked as a PDF here.
            using (FrmScan frm = Scan(dir, 3))
            {
                Profile profile = frm.xGetProfile();
                profile.FileNameWithoutExtension = "scan";
                profile.FilePath = Path.Combine(dir, "out", "scan.PDF");
                frm.xSave(profile);
                string pdf = File.ReadAllText(profile.FilePath);
                Assert.StartsWith("%PDF-", pdf);
                // The \b after Page keeps the /Type /Pages tree node from matching, so only the
                // two page objects are counted.
                Assert.Equal(2, Regex.Matches(pdf, @"/Type\s*/Page\b").Count);

                profile.FileType = FileType.Tif;
                profile.FilePath = Path.Combine(dir, "out", "scan.TIF");
                frm.xSave(profile);
                using (Image tif = Image.FromFile(profile.FilePath))
                    Assert.Equal(2, tif.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page));

                profile.FileType = FileType.Jpg;
                profile.FileExtension = ".JPG";
                profile.SeparateEachImages = true;
                ScanSaveResponse response = frm.xSave(profile);
                // With SeparateEachImages on, each page is written as the name without extension,
                // the one-based page number in parentheses and FileExtension.
                Assert.Equal(new[] { "scan(1).JPG", "scan(2).JPG" }, response.FilePathList.ConvertAll(Path.GetFileName));
                foreach (string jpg in response.FilePathList)
                    using (Image img = Image.FromFile(jpg)) Assert.Equal(new Size(120, 200), img.Size);

                // Save (F5) with JPG chosen: two pages go to one PDF, as the file type box switches to
                ((ComboBox)frm.Controls.Find("cBoxFileExt", true)[0]).SelectedIndex = 1;
                string both = Path.Combine(dir, "out", "both.PDF");
                // PerformClick is passed as the action, so the save dialog that opens is answered
                // with the path of both.PDF.
                try { Answering(frm, both, ((ToolStrip)frm.Controls.Find("toolStrip", true)[0]).Items["btnSave"].PerformClick); }
                catch (System.ComponentModel.Win32Exception) { } // no file manager here to show the folder
                Assert.Equal(2, Regex.Matches(File.ReadAllText(both), @"/Type\s*/Page\b").Count);
            }
            Directory.Delete(dir, true);
        }

        // Over a longer file, the scanner's parameters (plain and XML) leave none of the old bytes behind.
        [Fact]
        public void SaveParameters_ReplacesALongerFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            using (FrmScan frm = Scan(dir, 1))
            {
                ToolStripItemCollection menu = ((ToolStripMenuItem)((MenuStrip)frm.Controls.Find("menu", true)[0]).Items["menuScanner"]).DropDownItems;
                foreach (string item in new[] { "btnSaveParameters", "btnSaveXmlParameters" })
                {
                    string path = Path.Combine(dir, item + ".txt");
                    // The 1000 '#' characters are there so that any of the old content still left
                    // after the save shows up as a '#'.
                    File.WriteAllText(path, new string('#', 1000));
                    // The menu click opens a file dialog, which Answering fills in with the path
                    // of the pre-filled file.
                    Answering(frm, path, menu[item].PerformClick);
                    Assert.DoesNotContain("#", File.ReadAllText(path));
                }
            }
            Directory.Delete(dir, true);
        }

        // An empty feeder is refused when the profile chooses the feeder, whatever the device was left at by the scan before.
        [Fact]
        public void Scan_RefusesAnEmptyFeederOnlyWhenTheFeederIsChosen()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            using (FrmScan frm = Scan(dir, 1))
            {
                // Emptying the input folder leaves the scanner nothing to feed for the next scans.
                foreach (string page in Directory.GetFiles(Path.Combine(dir, "in")))
                    File.Delete(page);
                CheckBox feeder = (CheckBox)frm.Controls.Find("cBoxDocFeeder", true)[0];
                ToolStripItem scan = ((ToolStrip)frm.Controls.Find("toolStrip", true)[0]).Items["btnScan"];
                feeder.Checked = true;
                // With the feeder chosen, exactly one dialog is expected, the refusal.
                Assert.Single(Answering(frm, null, scan.PerformClick));
                feeder.Checked = false;
                // This runs right after the feeder scan, so a refusal here would mean the device
                // kept that feeder setting.
                Assert.Empty(Answering(frm, null, scan.PerformClick));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Scan_MergesTwoSidesSideBySide()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            using (FrmScan frm = Scan(dir, 7))
            {
                Profile profile = frm.xGetProfile();
                profile.FileType = FileType.Tif;
                profile.FilePath = Path.Combine(dir, "merged.TIF");
                frm.xSave(profile);
                using (Image tif = Image.FromFile(profile.FilePath))
                {
                    Assert.Equal(1, tif.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page));
                    // Profile 7 joins the two 120x200 pages left to right into a single frame: 120
                    // + 120 = 240 wide and 200 high.
                    Assert.Equal(new Size(240, 200), tif.Size);
                }
            }
            Directory.Delete(dir, true);
        }
    }
}
