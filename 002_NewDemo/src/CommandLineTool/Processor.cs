/*
 * Validates the source and output paths, loads the source bitmap, derives a target size and
 * percentage from the chosen mode, checks both against the limits in Job, scales the whole image
 * with Scaler, can copy metadata across, and saves through ImageEncoder. Failures are reported
 * through errorInfo rather than thrown, and errorInfo stays empty on success, which is what the
 * caller tests.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using NewDemo;

namespace CommandLineTool
{
    class Processor
    {
        /// <summary>
        /// mode is 'w', 'h' or 's', and value is pixels or percent to match; a null
        /// outputImageFormat means keep the source's own format.
        /// </summary>
        public void Process(string inputFilePath, string outputFilePath, bool allowOverwrite, char mode, int value, bool meta, ImageFormat outputImageFormat, out string errorInfo)
        {
            errorInfo = "";
            if (!File.Exists(inputFilePath))
            {
                errorInfo = "ERROR: Source file \"" + inputFilePath + "\" doesn't exist. [40]";
                return;
            }
            // Trimming a trailing separator lets "D:\Out\" and "D:\Out" both be recognised as a
            // folder and then joined with a single separator below.
            outputFilePath = outputFilePath.TrimEnd(Path.DirectorySeparatorChar);
            if (Directory.Exists(outputFilePath))
            {
                // When the output is a folder, the file keeps the source's base name; the
                // extension is replaced only when an explicit output format's extension list lacks
                // it, so with a list of "*.PNG" the name "a.tif" becomes "a.png".
                string filename = Path.GetFileNameWithoutExtension(inputFilePath);
                string extension = Path.GetExtension(inputFilePath);
                if (outputImageFormat != null)
                    ImageEncoder.CorrectExtension(ref extension, outputImageFormat);
                outputFilePath = outputFilePath + Path.DirectorySeparatorChar + filename + extension;
            }
            // The overwrite check runs after the folder expansion, so it tests the file that will
            // actually be written.
            if (File.Exists(outputFilePath) && !allowOverwrite)
            {
                errorInfo = "ERROR: Output file \"" + outputFilePath + "\" already exists. [41]";
                return;
            }

            Bitmap original = null;
            bool sourceOk = true;
            try
            {
                original = new Bitmap(inputFilePath);
            }
            catch (Exception)
            {
                // A load failure only records the error; the sourceOk branch below is then
                // skipped, so nothing further runs.
                sourceOk = false;
                errorInfo = "ERROR: Cannot load file \"" + inputFilePath + "\". [42]";
            }
            if (sourceOk)
            {

                if (!Job.IsCompatibleImage(original))
                {
                    errorInfo = "ERROR: Format of source file is not supported. [43]";
                    return;
                }

                // calculate the target size and scaling
                double scaling = 0;
                Size scaled = new Size();
                // Casting to double keeps the division from truncating. 'h' with value 500 on a
                // 2000x1000 source gives scaling 50 and width 1000; 's' with 200 on 1000x750 gives
                // width 2000, then height 2000*750/1000 = 1500 from the aspect ratio. Any other
                // mode leaves scaled at 0x0, which fails the size check below.
                switch (mode)
                {
                    case 'h':
                        scaling = (double)value / original.Height * 100;
                        scaled = new Size((int)Math.Round(original.Width * scaling * 0.01), value);
                        break;
                    case 's':
                        scaling = value;
                        scaled.Width = (int)Math.Round(original.Width * scaling * 0.01);
                        scaled.Height = (int)Math.Round((double)scaled.Width * original.Height / original.Width);
                        break;
                    case 'w':
                        scaling = (double)value / original.Width * 100;
                        scaled = new Size(value, (int)Math.Round(original.Height * scaling * 0.01));
                        break;
                }


                if (scaled.Width < Job.MinSize || scaled.Width > Job.MaxSize || scaled.Height < Job.MinSize || scaled.Height > Job.MaxSize)
                {
                    errorInfo = string.Format("ERROR: Target size has to be between {0} and {1} pixels in either dimension. [44]", Job.MinSize, Job.MaxSize);
                    return;
                }
                if (scaling < Job.MinScalingPercent || scaling > Job.MaxScalingPercent)
                {
                    errorInfo = string.Format("ERROR: Scaling has to be between {0}% and {1}%. [45]", Job.MinScalingPercent, Job.MaxScalingPercent);
                    return;
                }
                // Falling back to RawFormat saves in the format the source was loaded from.
                if (outputImageFormat == null)
                    outputImageFormat = original.RawFormat;
                Bitmap result = null;
                bool scalingOk = true;
                try
                {
                    // Properties are read from the source before the call that takes original by
                    // reference, and each one is then set on the scaled result.
                    PropertyItem[] mdItems = null;
                    if (meta)
                        mdItems = original.PropertyItems;
                    new Scaler().Apply(ref original, ref result, new Rectangle(0, 0, original.Width, original.Height), scaled, true);
                    if (meta)
                        foreach (PropertyItem pi in mdItems)
                            result.SetPropertyItem(pi);
                }
                catch (DllNotFoundException)
                {
                    // A missing native module surfaces as DllNotFoundException; this catch has to
                    // precede the general one, which reports every other failure as a memory
                    // problem.
                    scalingOk = false;
                    errorInfo = "ERROR: Bad installation. A program module is missing. [10]";
                }
                catch (Exception)
                {
                    scalingOk = false;
                    errorInfo = "ERROR: Insufficient application memory. [46]";
                }
                if (scalingOk)
                {
                    try
                    {
                        // The encoder settings are chosen by format inside ImageEncoder.Save.
                        ImageEncoder.Save(result, outputFilePath, outputImageFormat);
                    }
                    catch (Exception)
                    {
                        errorInfo = "ERROR: Cannot save file \"" + outputFilePath + "\". [47]";
                    }
                }
            }

        }
    }
}
