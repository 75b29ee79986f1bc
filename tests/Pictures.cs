/*
 * Gives each test a scratch folder of its own under the temp directory, creates the folder on
 * construction and deletes it, with everything in it, on Dispose. Tests build a synthetic gradient
 * picture, save it there through PathOf, and later check that a saved picture still has that
 * gradient at an expected size. They can also run scale.exe from the test assembly's folder and
 * read what it printed. Gui derives from this class and calls the base Dispose last.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace NewDemo.Tests
{
    /// <summary>
    /// Pictures the tests make, a scratch folder, and scale.exe beside the test assembly.
    /// </summary>
    public class Pictures : IDisposable
    {
        /// <summary>
        /// A fresh GUID in the name keeps parallel or leftover runs from sharing a folder. The
        /// initializer runs before the constructor body, so the constructor can create the folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "newdemo-tests-" + Guid.NewGuid().ToString("N"));

        public Pictures()
        {
            Directory.CreateDirectory(Folder);
        }

        public virtual void Dispose()
        {
            // The recursive delete also removes subfolders that tests create, such as one for
            // pictures.
            Directory.Delete(Folder, true);
        }

        public string PathOf(string name)
        {
            return Path.Combine(Folder, name);
        }

        /// <summary>A 24-bit picture whose red channel rises from 0 at the left to 255 at the right.</summary>
        public static Bitmap Gradient(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            // Red is x * 255 / (width - 1) in integer arithmetic. For width 200, x = 0 gives 0, x
            // = 100 gives 128 and x = 199 gives 255. Green stays 40 and blue stays 200 in every
            // pixel.
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    bitmap.SetPixel(x, y, Color.FromArgb(x * 255 / (width - 1), 40, 200));
            return bitmap;
        }

        public string SaveGradient(string name, int width, int height, ImageFormat format)
        {
            using (Bitmap bitmap = Gradient(width, height))
                bitmap.Save(PathOf(name), format);
            return PathOf(name);
        }

        /// <summary>Checks the size and that the red channel still rises from left to right.</summary>
        public static void AssertGradient(string path, int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(path))
            {
                Assert.Equal(new Size(width, height), bitmap.Size);
                int y = height / 2;
                // All checks run on the middle row and leave room for resampling and lossy
                // formats. The left edge must be near 0, the middle within 20 of 127, the right
                // edge at least 235, and blue within 15 of its flat 200.
                Assert.InRange(bitmap.GetPixel(0, y).R, 0, 20);
                Assert.InRange(bitmap.GetPixel(width / 2, y).R, 107, 147);
                Assert.InRange(bitmap.GetPixel(width - 1, y).R, 235, 255);
                Assert.InRange(bitmap.GetPixel(width / 2, y).B, 185, 215);
                // Each column may fall at most 6 below the column to its left, which tolerates
                // compression noise but fails a mirrored or scrambled gradient.
                for (int x = 1; x < width; x++)
                    Assert.True(bitmap.GetPixel(x, y).R >= bitmap.GetPixel(x - 1, y).R - 6, "the gradient falls at x = " + x);
            }
        }

        public static string ScaleExe
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Pictures).Assembly.Location), "scale.exe"); }
        }

        /// <summary>Runs scale.exe as the bulk job does and returns what it printed.</summary>
        public static string Scale(params string[] arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(ScaleExe, string.Join(" ", arguments));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                // Reading all of the output before WaitForExit keeps the child from blocking on a
                // full output pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
