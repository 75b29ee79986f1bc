/*
 * Holds shared limits and state for scaling: size and percentage bounds that Processor checks, a
 * pixel-format test, and a static current input image with its path.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace NewDemo
{
    public static class Job
    {
        /// <summary>
        /// Both target dimensions must lie within MinSize..MaxSize pixels and the scaling within
        /// MinScalingPercent..MaxScalingPercent, bounds included.
        /// </summary>
        public const int MinSize = 10;
        public const int MaxSize = 40000;
        public const int MinScalingPercent = 50;
        public const int MaxScalingPercent = 400;

        public static Bitmap InputImage { get; private set; }
        public static string InputImagePath { get; private set; }

        public static Rectangle Selection;

        public static Size TargetSize;
        public static double ScalingFactor;

        public static bool IsCompatibleImage(Bitmap image)
        {
            // Only 24-bit RGB and the 32-bit RGB layouts, with or without alpha, are accepted.
            switch (image.PixelFormat)
            {
                case PixelFormat.Format24bppRgb:
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppArgb:
                    return true;
                default:
                    return false;
            }
        }

        public static void setInputImage(Bitmap image, string imagePath)
        {
            // release old resources
            if (InputImage != null)
            {
                // Taking and releasing the image's lock waits for any thread currently holding it
                // before the bitmap is disposed.
                lock (InputImage)
                {
                }
                InputImage.Dispose();
            }
            InputImage = image;
            InputImagePath = imagePath;
        }

        public static void ReleaseAll()
        {
            if (InputImage != null)
            {
                lock (InputImage)
                {
                }
                InputImage.Dispose();
                InputImage = null;
            }
        }
    }
}
