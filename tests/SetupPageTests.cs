/*
 * Tests the setup page as a user meets it. The tests cover the buttons shown at start and loading
 * examples, files and the clipboard. They cover the four sizing modes and how each recomputes the
 * other boxes, Next's refusals with their messages, and dragging the crop frame. They also cover
 * the about dialog and settings kept in the current user's registry. Each test starts from the
 * state the Gui constructor sets up with a new main window, and it reaches controls through their
 * private field names. Sizing controls stay hidden until a picture loads, and a failed load hides
 * them again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using NewDemo.CommonControls;
using Xunit;

namespace NewDemo.Tests
{
    public class SetupPageTests : Gui
    {
        private void assertSizingShown(bool shown)
        {
            // All six sizing controls must share the expected visibility, so a single stray
            // control fails the check.
            foreach (string name in new[] { "mode1Button", "mode2Button", "mode3Button", "mode4Button", "panelSettings", "buttonNext" })
                Assert.Equal(shown, Setup<Control>(name).Visible);
        }

        [Fact]
        public void StartShowsTheSetupPageWithItsButtonsAndInfoText()
        {
            Assert.True(SetupPage.Visible);
            Assert.False(PreviewPage.Visible);
            foreach (string name in new[] { "buttonLoadClipboard", "buttonLoadFile", "buttonExample1", "buttonExample2", "buttonExample3", "buttonBulk", "buttonInfo" })
                Assert.True(Setup<ThemeButton>(name).Visible, name);
            Assert.True(Field<Label>(MainForm, "labelInfo").Visible);
            assertSizingShown(false);
        }

        [Fact]
        public void ExamplesLoadAtTwiceTheirSizeWithTheWholePictureSelected()
        {
            foreach (string name in new[] { "buttonExample1", "buttonExample2", "buttonExample3" })
            {
                Press(Setup<ThemeButton>(name));
                Size size = Job.InputImage.Size;
                // Examples select the whole picture at a factor of 2.0, so the target is exactly
                // twice each side.
                Assert.Equal(new Rectangle(Point.Empty, size), Job.Selection);
                Assert.Equal(2.0, Job.ScalingFactor);
                Assert.Equal(new Size(size.Width * 2, size.Height * 2), Job.TargetSize);
                assertSizingShown(true);
            }
            Assert.False(Setup<Label>("labelCredit").Visible);
        }

        [Fact]
        public void LoadFromFileRemembersTheFolderAndRefusesIndexedPictures()
        {
            Directory.CreateDirectory(PathOf("pictures"));
            // The subfolder shows that the remembered source folder is the loaded picture's own
            // folder, not the scratch folder where the dialog starts.
            string picture = SaveGradient("pictures/picture.png", 120, 80, ImageFormat.Png);
            Assert.Null(LoadFile(picture));
            Assert.Equal(picture, Job.InputImagePath);
            Assert.Equal(new Size(120, 80), Job.InputImage.Size);
            Assert.Equal(PathOf("pictures"), Settings.Text[Settings.SourceFolder]);
            assertSizingShown(true);

            string indexed = SaveGradient("indexed.gif", 120, 80, ImageFormat.Gif);
            // GIF stores palette-indexed colour, so loading it is refused with a message and the
            // sizing controls are hidden.
            Assert.Contains("8 bits per channel", LoadFile(indexed));
            assertSizingShown(false);

            // A good picture is loaded again first, so the hidden sizing afterwards comes from the
            // damaged file alone.
            Assert.Null(LoadFile(picture));
            File.WriteAllText(PathOf("pictures/damaged.png"), "not a picture");
            Assert.Equal("The file contains no readable image.", LoadFile(PathOf("pictures/damaged.png")));
            assertSizingShown(false);
        }

        [Fact]
        public void LoadFromAnEmptyClipboardSaysSo()
        {
            // The message relies on the clipboard holding no image when the test runs.
            Assert.Equal("Clipboard contains no image.", MessageOf(() => Press(Setup<ThemeButton>("buttonLoadClipboard"))));
        }

        [Fact]
        public void EachSizingModeRecomputesTheOtherBoxes()
        {
            Press(Setup<ThemeButton>("buttonExample1"));
            Size image = Job.InputImage.Size;
            TextBox width = Setup<TextBox>("textBoxWidth"), height = Setup<TextBox>("textBoxHeight"), factor = Setup<TextBox>("textBoxFactor");

            // Selection and scaling: the target follows the scaling.
            factor.Text = "150";
            // The target follows the selection at 150 percent with integer rounding down. For
            // example, a selection 300 wide gives 450.
            Assert.Equal((image.Width * 3 / 2).ToString(), width.Text);
            Assert.Equal((image.Height * 3 / 2).ToString(), height.Text);

            // Strict selection and target: one target side gives the other and the scaling.
            Press(Setup<RoundedRectButton>("mode2Button"));
            // With the selection fixed, a width three times the selection keeps the aspect ratio,
            // so the height triples and the factor reads 300.
            width.Text = (image.Width * 3).ToString();
            Assert.Equal((image.Height * 3).ToString(), height.Text);
            Assert.Equal("300", factor.Text);

            // Selection and strict target: the selection takes the target's shape.
            Press(Setup<RoundedRectButton>("mode3Button"));
            // The width is still three times the image width, so this height makes the target
            // square. The selection becomes square too, and the target width equals the selection
            // width times the factor, rounded.
            height.Text = (image.Width * 3).ToString();
            Assert.Equal(Job.Selection.Width, Job.Selection.Height);
            Assert.Equal(Job.TargetSize.Width, (int)System.Math.Round(Job.Selection.Width * Job.ScalingFactor));

            // Target and scaling: the selection follows; too large a selection is refused.
            Press(Setup<RoundedRectButton>("mode4Button"));
            factor.Text = "400";
            // At 400 percent the selection is a quarter of the target on each side.
            Assert.Equal(new Size(Job.TargetSize.Width / 4, Job.TargetSize.Height / 4), Job.Selection.Size);
            // At 50 percent the selection would need to be twice the target, which is larger than
            // the picture. The box turns to the warning colour and Next refuses.
            factor.Text = "50";
            Assert.Equal(Color.FromArgb(0xC0, 0x00, 0x30), factor.ForeColor);
            Assert.Equal("The source image is too small for these parameters.", MessageOf(() => Press(Setup<ThemeButton>("buttonNext"))));
        }

        [Fact]
        public void NextRefusesBadInputWithItsMessage()
        {
            Press(Setup<ThemeButton>("buttonExample1"));
            TextBox factor = Setup<TextBox>("textBoxFactor");
            ThemeButton next = Setup<ThemeButton>("buttonNext");

            // A value that is not a number turns the box to the warning colour at once. Next then
            // shows the matching message and stays on setup.
            factor.Text = "2x";
            Assert.Equal(Color.FromArgb(0xC0, 0x00, 0x30), factor.ForeColor);
            Assert.Equal("Please enter a valid number.", MessageOf(() => Press(next)));
            factor.Text = "20";
            Assert.Equal("The scaling has to be between 50% and 400%.", MessageOf(() => Press(next)));
            // One percent leaves the target below 10 pixels, and the target-size message is the
            // one shown.
            factor.Text = "1";
            Assert.Equal("The target size has to be between 10 and 40000 pixels in either dimension.", MessageOf(() => Press(next)));
            Assert.True(SetupPage.Visible);

            // With a strict selection, a target side that was cleared and then typed again is valid.
            Press(Setup<RoundedRectButton>("mode2Button"));
            TextBox width = Setup<TextBox>("textBoxWidth"), height = Setup<TextBox>("textBoxHeight");
            // Clearing a side and then typing it again must not leave the box marked invalid. With
            // both sides retyped, Next shows no message and opens the preview.
            width.Text = "";
            width.Text = "500";
            Assert.NotEqual(Color.FromArgb(0xC0, 0x00, 0x30), width.ForeColor);
            height.Text = "";
            height.Text = "450";
            Assert.Null(MessageOf(() => Press(next)));
            Assert.True(PreviewPage.Visible);
        }

        [Fact]
        public void DraggingTheFrameMovesAndResizesTheSelection()
        {
            Press(Setup<ThemeButton>("buttonExample1"));
            ImagePartSelector selector = Setup<ImagePartSelector>("cropSelector");
            Rectangle frame = Field<Rectangle>(selector, "selectionDrawRectangle");
            int oldWidth = Job.Selection.Width;

            // The right edge at mid-height is grabbed and dragged left by half the frame width,
            // which should halve the selection width within 3 pixels of screen rounding. At the
            // example's factor of 2, the width box then shows twice the new selection width.
            Point edge = new Point(frame.Right, frame.Top + frame.Height / 2);
            Mouse(selector, "Down", edge);
            Mouse(selector, "Move", new Point(edge.X - frame.Width / 2, edge.Y));
            Mouse(selector, "Up", new Point(edge.X - frame.Width / 2, edge.Y));
            Assert.InRange(Job.Selection.Width, oldWidth / 2 - 3, oldWidth / 2 + 3);
            Assert.Equal((Job.Selection.Width * 2).ToString(), Setup<TextBox>("textBoxWidth").Text);

            // The resize changed the frame, so it is read again. Dragging from its centre moves
            // the selection right and keeps its size.
            frame = Field<Rectangle>(selector, "selectionDrawRectangle");
            Point centre = new Point(frame.X + frame.Width / 2, frame.Y + frame.Height / 2);
            Rectangle before = Job.Selection;
            Mouse(selector, "Down", centre);
            Mouse(selector, "Move", new Point(centre.X + frame.Width / 2, centre.Y));
            Mouse(selector, "Up", new Point(centre.X + frame.Width / 2, centre.Y));
            Assert.True(Job.Selection.X > before.X);
            Assert.Equal(before.Size, Job.Selection.Size);
        }

        [Fact]
        public void InfoButtonOpensTheAboutDialogWhichCloses()
        {
            Form about = null;
            Assert.NotNull(WhileModal("AboutDialog", form =>
            {
                about = form;
                // Clicking the accept button closes the dialog. The returned title is never null,
                // so a non-null result means the dialog was found.
                form.AcceptButton.PerformClick();
                return form.Text;
            }, () => Press(Setup<ThemeButton>("buttonInfo"))));
            Assert.False(about.Visible);
        }

        [Fact]
        public void SettingsAreWrittenWhenTheMainWindowClosesAndReadAtTheNextStart()
        {
            // The user's own settings are put back afterwards.
            const string path = @"Software\A Sharper Scaling";
            Dictionary<string, object> saved;
            // Values already stored under the key are copied first and written back in the finally
            // block, whether or not the assertions pass.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
                saved = key.GetValueNames().ToDictionary(name => name, name => key.GetValue(name));
            try
            {
                Settings.Num[Settings.Scaling] = 321;
                // Closing the main window writes the settings, so 321 must appear in the registry.
                MainForm.Close();
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
                    Assert.Equal(321, key.GetValue(Settings.Scaling));

                // Overwriting the value with 200 before reloading shows that 321 comes back from
                // the registry and is not just left in memory.
                Settings.Num[Settings.Scaling] = 200;
                typeof(Settings).GetMethod("loadFromRegistry", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Assert.Equal(321, Settings.Num[Settings.Scaling]);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(path, false);
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
                    foreach (KeyValuePair<string, object> value in saved)
                        key.SetValue(value.Key, value.Value);
            }
        }
    }
}
