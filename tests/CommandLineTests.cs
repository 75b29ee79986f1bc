/*
 * Runs the scale command through Scale with argument strings and checks its text output, where an
 * empty string means success. The tests cover help output, the three sizing options, output to
 * files and folders, format selection, overwrite and in-place scaling, and the numbered message
 * for each bad input. The option letters are given in both upper and lower case.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace NewDemo.Tests
{
    public class CommandLineTests : Pictures
    {
        [Fact]
        public void HelpIsPrintedForQuestionMarkOrNoSource()
        {
            // Help appears for -? and also when no arguments are given at all.
            Assert.Contains("Usage: SCALE sourcefile", Scale("-?"));
            Assert.Contains("Usage: SCALE sourcefile", Scale());
        }

        [Fact]
        public void ScalesByPercentWidthAndHeightIntoFilesAndFolders()
        {
            string source = SaveGradient("source.png", 100, 50, ImageFormat.Png);
            Directory.CreateDirectory(PathOf("out"));

            Assert.Equal("", Scale(source, PathOf("percent.png"), "-S:200"));
            AssertGradient(PathOf("percent.png"), 200, 100);
            Assert.Equal("", Scale(source, PathOf("width.png"), "-w:150"));
            AssertGradient(PathOf("width.png"), 150, 75);
            Assert.Equal("", Scale(source, PathOf("height.png"), "-H:80"));
            // Height 80 for a 100x50 source gives a width of 160.
            AssertGradient(PathOf("height.png"), 160, 80);

            // A folder keeps the source name; -F corrects its extension and picks the format.
            Assert.Equal("", Scale(source, PathOf("out") + Path.DirectorySeparatorChar, "-s:300", "-f:j"));
            AssertGradient(PathOf("out/source.jpg"), 300, 150);
            using (Image written = Image.FromFile(PathOf("out/source.jpg")))
                Assert.Equal(ImageFormat.Jpeg.Guid, written.RawFormat.Guid);
            // Works without a trailing separator; -f:t gives a .tif file.
            Assert.Equal("", Scale(source, PathOf("out"), "-s:100", "-f:t"));
            AssertGradient(PathOf("out/source.tif"), 100, 50);
        }

        [Fact]
        public void BackOverwriteAndMetadataOptions()
        {
            string source = SaveGradient("source.bmp", 100, 50, ImageFormat.Bmp);
            string output = PathOf("output.bmp");
            File.WriteAllText(output, "old");

            // Without -o, an existing output file is refused.
            Assert.Contains("already exists. [41]", Scale(source, output, "-s:200"));
            Assert.Equal("", Scale(source, output, "-s:200", "-o", "-m"));
            AssertGradient(output, 200, 100);

            // -B with only a source writes back into that source: 150 percent turns 100x50 into
            // 150x75.
            Assert.Equal("", Scale(source, "-B", "-s:150"));
            AssertGradient(source, 150, 75);
        }

        [Fact]
        public void EachMistakeGetsItsNumberedMessage()
        {
            string source = SaveGradient("source.png", 100, 50, ImageFormat.Png);
            string output = PathOf("output.png");
            File.WriteAllText(PathOf("text.png"), "not a picture");
            SaveGradient("indexed.gif", 100, 50, ImageFormat.Gif);

            // Each call breaks exactly one rule: no output path, -b together with an output path,
            // no sizing option, two sizing options, an unknown format letter, and two formats.
            Assert.Contains("[11]", Scale(source, "-s:200"));
            Assert.Contains("[12]", Scale(source, output, "-b", "-s:200"));
            Assert.Contains("[13]", Scale(source, output));
            Assert.Contains("[14]", Scale(source, output, "-s:200", "-w:100"));
            Assert.Contains("[15]", Scale(source, output, "-s:200", "-f:x"));
            Assert.Contains("[16]", Scale(source, output, "-s:200", "-f:j", "-f:p"));
            Assert.Contains("\"abc\" for option -S is not a valid number. [17]", Scale(source, output, "-s:abc"));
            // The next calls use bad sources (missing, not a picture, GIF) and then sizes or an
            // output folder that is refused.
            Assert.Contains("[40]", Scale(PathOf("missing.png"), output, "-s:200"));
            Assert.Contains("[42]", Scale(PathOf("text.png"), output, "-s:200"));
            Assert.Contains("[43]", Scale(PathOf("indexed.gif"), output, "-s:200"));
            Assert.Contains("[44]", Scale(source, output, "-w:8"));
            Assert.Contains("[45]", Scale(source, output, "-s:40"));
            Assert.Contains("[47]", Scale(source, PathOf("missing/output.png"), "-s:200"));
            // None of the failing calls may have created the output file.
            Assert.False(File.Exists(output));
        }
    }
}
