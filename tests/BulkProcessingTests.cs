/*
 * Tests bulk scaling in two ways: by calling BulkProcessor directly on a folder that holds two
 * bitmaps and one text file, and by driving the dialog from the main window's bulk button. Both
 * tests check the report line that names the unreadable file and the pixel sizes of the scaled
 * outputs.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NewDemo.CommonControls;
using Xunit;

namespace NewDemo.Tests
{
    public class BulkProcessingTests : Gui
    {
        /// <summary>Two pictures and a file that is not one, in the folder "source".</summary>
        private string makeSourceFolder()
        {
            Directory.CreateDirectory(PathOf("source"));
            SaveGradient("source/first.bmp", 100, 50, ImageFormat.Bmp);
            SaveGradient("source/second.bmp", 60, 30, ImageFormat.Bmp);
            File.WriteAllText(PathOf("source/notes.txt"), "not a picture");
            return PathOf("source");
        }

        [Fact]
        public void ProcessorScalesEveryPictureAndReportsTheFilesThatFailed()
        {
            Directory.CreateDirectory(PathOf("output"));
            // Scales to a width of 200 and writes PNG into "output".
            BulkProcessor processor = new BulkProcessor(makeSourceFolder(), PathOf("output"), false, 'w', "200", 'p');
            int updates = 0;
            processor.Run(() => updates++);

            // One progress call for each of the three files, including the one that fails.
            Assert.Equal(3, updates);
            Assert.Equal(1, processor.FailedCount);
            Assert.Equal(new[] { "File: notes.txt", "ERROR: Cannot load file \"" + PathOf("source/notes.txt") + "\". [42]" }, processor.Report);
            // 100x50 at width 200 gives 200x100; 60x30 at width 200 also gives 200x100.
            AssertGradient(PathOf("output/first.png"), 200, 100);
            AssertGradient(PathOf("output/second.png"), 200, 100);
            using (Image written = Image.FromFile(PathOf("output/first.png")))
                Assert.Equal(ImageFormat.Png.Guid, written.RawFormat.Guid);

            // Overwrite mode ignores the empty output path and keeps the source format.
            processor = new BulkProcessor(PathOf("source"), "", true, 'h', "90", '.');
            processor.Run(() => { });
            // Height 90 turns 100x50 into 180x90 and 60x30 into 180x90.
            AssertGradient(PathOf("source/first.bmp"), 180, 90);
            AssertGradient(PathOf("source/second.bmp"), 180, 90);
        }

        [Fact]
        public void BulkButtonRunsTheDialogWhileTheMainWindowIsHidden()
        {
            Settings.Text[Settings.BulkSourceFolder] = makeSourceFolder();
            Settings.Num[Settings.BulkOverwriteSource] = 0;
            Settings.Text[Settings.BulkSizingMode] = "s";
            Settings.Num[Settings.BulkSizingValue] = 150;
            Settings.Text[Settings.BulkFormat] = "j";
            Directory.CreateDirectory(PathOf("output"));
            bool mainHidden = false;
            string[] report = null;

            Assert.NotNull(WhileModal("BulkProcessingDialog", dialog =>
            {
                // Checked while the dialog is up: the main window must be hidden.
                mainHidden = !MainForm.Visible;
                Field<TextBox>(dialog, "textBoxOutput").Text = PathOf("output");
                Field<Button>(dialog, "buttonStart").PerformClick();
                // Closes the dialog once the run has ended.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    if (Field<Button>(dialog, "buttonClose").Enabled)
                    {
                        timer.Stop();
                        report = Field<TextBox>(dialog, "textBoxReport").Lines;
                        dialog.Close();
                    }
                };
                timer.Start();
                return "";
            }, () => Press(Setup<ThemeButton>("buttonBulk"))));

            Assert.True(mainHidden);
            Assert.True(MainForm.Visible);
            Assert.Equal("File: notes.txt", report[0]);
            Assert.Contains("[42]", report[1]);
            // Scaling by 150 percent turns 100x50 into 150x75 and 60x30 into 90x45.
            AssertGradient(PathOf("output/first.jpg"), 150, 75);
            AssertGradient(PathOf("output/second.jpg"), 90, 45);
            // Confirms that Start wrote the folder typed into the dialog back to Settings.
            Assert.Equal(PathOf("output"), Settings.Text[Settings.BulkOutputFolder]);
        }
    }
}
