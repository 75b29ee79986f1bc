/*
 * Looks up the system's image encoders and saves images through them with fixed settings for some
 * formats: JPEG at quality 95 and TIFF uncompressed, while other formats use the default Save. It
 * also adjusts a file extension to fit a chosen format.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace NewDemo
{
    class ImageEncoder
    {
        static ImageCodecInfo[] encoders;
        static Dictionary<ImageFormat, EncoderParameters> parameters;

        static ImageEncoder()
        {
            ImageEncoder.encoders = ImageCodecInfo.GetImageEncoders();
            ImageEncoder.parameters = new Dictionary<ImageFormat, EncoderParameters>();
            EncoderParameters p;
            p = new EncoderParameters(1);
            p.Param[0] = new EncoderParameter(Encoder.Quality, 95L);
            ImageEncoder.parameters.Add(ImageFormat.Jpeg, p);
            p = new EncoderParameters(1);
            p.Param[0] = new EncoderParameter(Encoder.Compression, (long)EncoderValue.CompressionNone);
            ImageEncoder.parameters.Add(ImageFormat.Tiff, p);
        }

        /// <summary>
        /// Returns the encoder whose FormatID equals the format's Guid, or null when none is
        /// installed.
        /// </summary>
        static ImageCodecInfo getEncoder(ImageFormat format)
        {
            foreach (ImageCodecInfo ici in encoders)
                if (ici.FormatID == format.Guid)
                    return ici;
            return null;
        }

        public static void CorrectExtension(ref string extension, ImageFormat format)
        {
            ImageCodecInfo ici = ImageEncoder.getEncoder(format);
            if (ici != null)
            {
                // Wrapping both sides in semicolons matches whole entries of a list such as
                // "*.JPG;*.JPEG", so ".jp" does not match ".jpg"; on no match, the first entry
                // without its "*" becomes the extension.
                string allFilenameExtensions = string.Format(";{0};", ici.FilenameExtension.ToLower());
                string desiredFilenameExtension = string.Format(";*{0};", extension.ToLower());
                if (allFilenameExtensions.IndexOf(desiredFilenameExtension) < 0)
                    extension = ici.FilenameExtension.Split(';')[0].Substring(1).ToLower();
            }
        }

        public static void Save(Image image, string filePath, ImageFormat format)
        {
            EncoderParameters p;
            // ImageFormat equality compares Guids, so a loaded image's RawFormat also finds these
            // entries.
            if (ImageEncoder.parameters.TryGetValue(format, out p))
            {
                ImageCodecInfo ici = ImageEncoder.getEncoder(format);
                if (ici != null)
                    image.Save(filePath, ici, p);
            }
            else
                image.Save(filePath, format);
        }
    }
}
