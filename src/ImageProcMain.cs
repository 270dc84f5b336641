/*
 * A Windows Forms tool that shrinks wide images across a folder tree in two steps, using a ".old"
 * suffix as a marker. Step one renames files of at least 1024 bytes whose width exceeds the limit
 * by appending ".old". Step two halves each ".old" image until it fits and saves it as JPEG under
 * the name without ".old", keeping the ".old" file. Two other buttons mark every non-JPEG image as
 * ".old" and re-save non-JPEG ".old" images as JPEG under their original names. Both width-based
 * handlers subtract one from the entered number, so an image exactly that wide counts as too wide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DordeNex
{
    public partial class ImageProcMain : Form
    {
        /// <summary>
        /// 压缩图片，按宽度等比例压缩
        /// </summary>
        /// <param name="srcImage">原始图片</param>
        /// <param name="strSavePath">压缩后图片保存的全路径</param>
        /// <param name="nMaxWidth">压缩后图片的最大宽度</param>
        public static void CompressImage(Bitmap srcImage, string strSavePath, int nMaxWidth)
        {
            // Both paths dispose srcImage, so callers must not use it after this call.
            int imgWidth = srcImage.Width; //原始图片宽度
            int imgHeight = srcImage.Height; //原始图片高度

            //宽度大于给定宽度进行压缩
            if(imgWidth > nMaxWidth)
            {
                // Halves until the width is at or below nMaxWidth. Example: 3000 wide with
                // nMaxWidth 799 gives 1500, 750, so 3000x2000 becomes 750x500.
                while (imgWidth > nMaxWidth)
                {
                    imgWidth /= 2;
                    imgHeight /= 2;
                }
            }
            else
            {
                // An image that already fits is neither drawn nor saved; srcImage is disposed
                // here as on the other path.
                srcImage.Dispose();
                return;
            }

            // Integer halving truncates, so an odd size loses a pixel at each step, e.g. height
            // 1001 becomes 500, and the aspect ratio can drift slightly.
            Image img = new Bitmap(imgWidth, imgHeight); //按照压缩比新建一个等比例图片
            Graphics g = Graphics.FromImage(img);
            {
                g.InterpolationMode = InterpolationMode.High; //设置质量压缩模式
                g.SmoothingMode = SmoothingMode.HighQuality; 
                // A white background fills any area the drawn image leaves uncovered, such as
                // transparent pixels, because JPEG has no alpha channel.
                g.Clear(Color.White);
                g.DrawImage(srcImage, 0, 0, imgWidth, imgHeight);
            }

            try
            {
                srcImage.Dispose();
                img.Save(strSavePath, ImageFormat.Jpeg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // img and g are released even when Save throws.
                img.Dispose();
                g.Dispose();
            }
        }

        /// <summary>
        /// 压缩文件夹下全部图片
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="nMaxWidth"></param>
        public void CompressAllImage(DirectoryInfo dir, int nMaxWidth)
        {
            // nSeq numbers the log lines from 1.
            int nSeq = 0;

            // Enumeration is lazy and recursive through every subfolder.
            foreach(FileInfo fi in dir.EnumerateFiles("*.old", System.IO.SearchOption.AllDirectories))
            {
                Bitmap origImg;
                try
                {
                    origImg = new Bitmap(fi.FullName);
                }
                catch (ArgumentException)
                {
                    // A file that is not an image is left as it is.
                    continue;
                }
                // For a name ending in ".old", dropping four characters restores the earlier name,
                // e.g. photo.png.old becomes photo.png, and JPEG data is written there whatever
                // that extension says.
                string newFileName = fi.FullName.Remove(fi.FullName.Length - 4, 4);
                CompressImage(origImg, newFileName, nMaxWidth);
                // The line is logged even when CompressImage returned early without saving.
                txtLog.Text += ++nSeq +": " +newFileName +Environment.NewLine;
            }
        }

        public void PrepareCompressAllImage(DirectoryInfo dir, string searchPattern, int nMaxWidth)
        {
            int nSeq = 0;

            foreach (FileInfo fi in dir.EnumerateFiles(searchPattern, System.IO.SearchOption.AllDirectories))
            {
                // Files under 1024 bytes are skipped without being opened.
                if(fi.Length >= 1024)
                {
                    Bitmap origImg;
                    try
                    {
                        origImg = new Bitmap(fi.FullName);
                    }
                    catch (ArgumentException)
                    {
                        // A file that is not an image is left as it is.
                        continue;
                    }
                    // With the handler's limit of entry minus one, an 800-wide image and an entry
                    // of 800 gives 800 > 799, so it is renamed.
                    if (origImg.Width <= nMaxWidth)
                    {
                        origImg.Dispose();
                    }
                    else
                    {
                        // The Bitmap keeps its source file locked, so it must be disposed before
                        // the rename.
                        origImg.Dispose();
                        // After MoveTo the FileInfo points at the new path, so the logged name
                        // ends in ".old".
                        fi.MoveTo(fi.FullName + ".old");
                        txtLog.Text += ++nSeq + ": " + fi.FullName + Environment.NewLine;
                    }
                }
            }
        }

        public ImageProcMain()
        {
            InitializeComponent();
        }

        private void btBrowser_Click(object sender, EventArgs e)
        {
            if(folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void btDeal_Click(object sender, EventArgs e)
        {
            // int.Parse throws on a non-numeric entry; the minus one makes a width equal to the
            // entry count as too wide.
            int nWidth = int.Parse(txtPixelNum.Text);
            nWidth -= 1;
            CompressAllImage(new DirectoryInfo(txtPath.Text), nWidth);
        }

        /// <summary>
        /// 将扩展名为.old的文件转换成jpg格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btChangeType_Click(object sender, EventArgs e)
        {
            // The whole file list is gathered before any file is processed.
            var lstFiles = DirectoryAllFiles.GetAllFiles(new DirectoryInfo(txtPath.Text), "*.old");
            foreach (FileInfo fi in lstFiles)
            {
                Image img;
                try
                {
                    // Image.FromFile throws OutOfMemoryException for files it cannot read as
                    // images.
                    img = Image.FromFile(fi.FullName);
                }
                catch (OutOfMemoryException)
                {
                    // A file that is not an image is left as it is.
                    continue;
                }
                // A ".old" file already holding JPEG data produces no output.
                if (img.RawFormat.Guid != ImageFormat.Jpeg.Guid)
                {
                    string fileName = fi.FullName;
                    fileName = fileName.Remove(fileName.Length - 4, 4);
                    // The JPEG goes beside the ".old" file, under its name minus the last four
                    // characters.
                    img.Save(fileName, ImageFormat.Jpeg);
                }
                img.Dispose();
            }
        }

        private void btRename_Click(object sender, EventArgs e)
        {
            // "*.*" also matches files already ending in ".old", so such a file holding non-JPEG
            // data gets a second suffix.
            var lstFiles = DirectoryAllFiles.GetAllFiles(new DirectoryInfo(txtPath.Text), "*.*");
            foreach (FileInfo fi in lstFiles)
            {
                Image img;
                try
                {
                    img = Image.FromFile(fi.FullName);
                }
                catch (OutOfMemoryException)
                {
                    // A file that is not an image is left as it is.
                    continue;
                }
                // Only non-JPEG images are renamed; JPEG files keep their names.
                if (img.RawFormat.Guid != ImageFormat.Jpeg.Guid)
                {
                    // Image.FromFile locks the file, so the image is disposed before renaming.
                    img.Dispose();
                    fi.MoveTo(fi.FullName + ".old");
                }
                else
                {
                    img.Dispose();
                }
            }
        }

        private void btPrepareCompress_Click(object sender, EventArgs e)
        {
            int nWidth = int.Parse(txtPixelNum.Text);
            nWidth -= 1;
            // Uses the same minus-one limit as step two, so both steps apply one threshold.
            PrepareCompressAllImage(new DirectoryInfo(txtPath.Text), "*.*", nWidth);
        }
    }
}
