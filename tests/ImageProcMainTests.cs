/*
 * Tests an ImageProcMain form through its controls as a user would. Each test fills a fresh
 * temporary folder with generated images and other files and clicks one named button. It then
 * checks the folder's sorted relative file list, the real encoding and size of the images written,
 * and the lines in the log box. The constructor shows the form and points it at that folder with a
 * pixel number of 800, and Dispose closes the form and deletes the folder.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DordeNex.Tests
{
    /// <summary>
    /// Each job is used as a user uses it: the form is shown, its text boxes are filled in and
    /// the job's button is clicked, then the files in a temporary folder are checked.
    /// </summary>
    public class ImageProcMainTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp path gives each test instance its own empty folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly ImageProcMain form = new ImageProcMain();

        public ImageProcMainTests()
        {
            // Tests put files under sub to check that each job also reaches nested folders.
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            form.Show();
            form.Controls["txtPath"].Text = dir;
            // 800 is the width limit the expectations hinge on, for example 800 pixels counts as
            // wide and 799 does not.
            form.Controls["txtPixelNum"].Text = "800";
        }

        public void Dispose()
        {
            form.Dispose();
            // The recursive delete also removes sub and every file the jobs wrote.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Browse_PutsTheChosenFolderIntoPath()
        {
            form.Controls["txtPath"].Text = "";
            // The dialog is a private field, so reflection is used to preset SelectedPath before
            // the click opens it.
            var dialog = (FolderBrowserDialog)typeof(ImageProcMain)
                .GetField("folderBrowserDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            dialog.SelectedPath = dir;
            // The dialog is modal, so Click blocks. This timer ticks on the UI thread inside the
            // dialog's message loop and presses the accept button of the first other open form
            // that has one.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.AcceptButton != null);
                if (open != null)
                {
                    timer.Stop();
                    open.AcceptButton.PerformClick();
                }
            };
            timer.Start();

            Click("btBrowser");

            timer.Dispose();
            Assert.Equal(dir, form.Controls["txtPath"].Text);
        }

        [Fact]
        public void PrepareCompress_RenamesImagesAtOrAboveTheWidth_AndLeavesNarrowAndSmallFiles()
        {
            MakeImage("sub/wide.png", 1600, 1000, ImageFormat.Png);
            MakeImage("exact.jpg", 800, 600, ImageFormat.Jpeg);
            MakeImage("narrow.bmp", 799, 10, ImageFormat.Bmp);
            // Not an image at all, so opening it would throw.
            File.WriteAllBytes(Path.Combine(dir, "small.png"), new byte[1023]);
            // A 1024-byte text file must also be left alone, and neither file may appear in the
            // log.
            File.WriteAllText(Path.Combine(dir, "notes.txt"), new string('x', 1024));

            Click("btPrepareCompress");

            Assert.Equal(new[] { "exact.jpg.old", "narrow.bmp", "notes.txt", "small.png", "sub/wide.png.old" }, Files());
            // Log lines are numbered from 1, and the root file comes before the one in sub.
            Assert.Equal(new[] { "1: " + Path.Combine(dir, "exact.jpg.old"), "2: " + Path.Combine(dir, "sub", "wide.png.old") }, LogLines());
        }

        [Fact]
        public void Deal_HalvesOldImagesUntilTheyFit_AndSavesThemAsJpegUnderTheirOriginalName()
        {
            // Halving traces as follows: 3000x2000 becomes 1500x1000, still at least 800 wide,
            // then 750x500. An 800x10 image becomes 400x5, while a 799-wide image is not
            // converted.
            MakeImage("sub/big.png.old", 3000, 2000, ImageFormat.Png);
            MakeImage("exact.bmp.old", 800, 10, ImageFormat.Bmp);
            MakeImage("fits.bmp.old", 799, 10, ImageFormat.Bmp);
            File.WriteAllText(Path.Combine(dir, "notes.old"), new string('x', 1024));

            Click("btDeal");

            AssertImage("sub/big.png", ImageFormat.Jpeg, 750, 500);
            AssertImage("exact.bmp", ImageFormat.Jpeg, 400, 5);
            Assert.False(File.Exists(Path.Combine(dir, "fits.bmp")));
            Assert.False(File.Exists(Path.Combine(dir, "notes")));
            // Only the suffix is matched, because the number before it depends on processing
            // order.
            Assert.Contains(LogLines(), line => line.EndsWith(": " + Path.Combine(dir, "sub", "big.png")));
        }

        [Fact]
        public void ChangeType_SavesNonJpegOldImagesAsJpeg_AndLeavesJpegOnes()
        {
            MakeImage("sub/a.png.old", 300, 200, ImageFormat.Png);
            MakeImage("b.jpg.old", 300, 200, ImageFormat.Jpeg);
            File.WriteAllText(Path.Combine(dir, "notes.old"), new string('x', 1024));

            Click("btChangeType");

            AssertImage("sub/a.png", ImageFormat.Jpeg, 300, 200);
            // The .old source is kept beside the new JPEG, and a JPEG .old file gets no copy.
            Assert.Equal(new[] { "b.jpg.old", "notes.old", "sub/a.png", "sub/a.png.old" }, Files());
        }

        [Fact]
        public void Rename_RenamesNonJpegImages_AndLeavesJpegsAndOtherFiles()
        {
            MakeImage("a.png", 300, 200, ImageFormat.Png);
            MakeImage("b.jpg", 300, 200, ImageFormat.Jpeg);
            MakeImage("sub/c.bmp", 300, 200, ImageFormat.Bmp);
            File.WriteAllText(Path.Combine(dir, "notes.txt"), new string('x', 1024));

            Click("btRename");

            Assert.Equal(new[] { "a.png.old", "b.jpg", "notes.txt", "sub/c.bmp.old" }, Files());
        }

        private void Click(string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        private void MakeImage(string name, int width, int height, ImageFormat format)
        {
            using (var bmp = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new LinearGradientBrush(new Rectangle(0, 0, width, height), Color.Red, Color.Blue, 30f))
            {
                // The gradient gives the image varied pixels before it is encoded in the requested
                // format.
                g.FillRectangle(brush, 0, 0, width, height);
                bmp.Save(Path.Combine(dir, name), format);
            }
        }

        private void AssertImage(string name, ImageFormat format, int width, int height)
        {
            using (var img = Image.FromFile(Path.Combine(dir, name)))
            {
                // Comparing RawFormat checks the real encoding, whatever the file extension says.
                Assert.Equal(format.Guid, img.RawFormat.Guid);
                Assert.Equal(new Size(width, height), img.Size);
            }
        }

        private string[] Files()
        {
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(dir.Length + 1).Replace('\\', '/')).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        private string[] LogLines()
        {
            // Empty entries are dropped, so a trailing newline adds no blank line.
            return form.Controls["txtLog"].Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
