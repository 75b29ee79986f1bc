/*
 * Tests the preview page that follows setup. Each test loads a picture through the real file
 * dialog, presses Next, and pumps events until both the scaled result and the conventional
 * comparison report Succeeded. It then checks sizes, pixels, how the two views stay in step, the
 * comparison methods, saving, and going back to setup. The presenters are read through private
 * fields on every access, so each property returns whatever the page holds at that moment. The two
 * presenters finish independently, so every wait checks the State of each one it uses.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using NewDemo.CommonControls;
using Xunit;

namespace NewDemo.Tests
{
    public class PreviewPageTests : Gui
    {
        /// <summary>
        /// Re-read on each access, so a presenter the page replaces is still picked up.
        /// </summary>
        private ASSAlgoPresenter result { get { return Preview<ASSAlgoPresenter>("assPreview"); } }
        private ComparisonAlgoPresenter comparison { get { return Preview<ComparisonAlgoPresenter>("comparisonPreview"); } }

        /// <summary>Loads a gradient picture from a file and presses Next.</summary>
        private void showPreview()
        {
            // A BMP carries no metadata, which libgdiplus could not copy onto the result.
            LoadFile(SaveGradient("source.bmp", 200, 60, ImageFormat.Bmp));
            // At 300 percent the 200x60 source becomes a 600x180 target, the size these tests
            // expect.
            Setup<TextBox>("textBoxFactor").Text = "300";
            Press(Setup<ThemeButton>("buttonNext"));
            PumpUntil(() => result.State == AlgoPresenter.AlgoPresenterState.Succeeded && comparison.State == AlgoPresenter.AlgoPresenterState.Succeeded);
        }

        [Fact]
        public void NextShowsTheScaledResultBesideTheConventionalOne()
        {
            showPreview();
            Assert.True(PreviewPage.Visible);
            Assert.False(SetupPage.Visible);
            string saved = PathOf("result.png");
            result.TargetImage.Save(saved, ImageFormat.Png);
            AssertGradient(saved, 600, 180);
            // The presenter shows its target image object itself, not a separate copy.
            Assert.Same(result.TargetImage, result.Image);
            Assert.Equal(new Size(600, 180), comparison.TargetImage.Size);

            // The view frame on the left moves the view over the result.
            ImagePartSelector frame = Preview<ImagePartSelector>("viewFrameSelector");
            // The drawn rectangle is in the selector's own coordinates, so its centre is a point
            // inside the frame where a press grabs it for a drag.
            Rectangle drawn = Field<Rectangle>(frame, "selectionDrawRectangle");
            Point centre = new Point(drawn.X + drawn.Width / 2, drawn.Y + drawn.Height / 2);
            Point before = result.ViewCenter;
            Mouse(frame, "Down", centre);
            Mouse(frame, "Move", new Point(centre.X - 20, centre.Y));
            Mouse(frame, "Up", new Point(centre.X - 20, centre.Y));
            // Dragging 20 pixels left moves the result's view centre left. The comparison's centre
            // must end up equal to it, so both views show the same area.
            Assert.True(result.ViewCenter.X < before.X);
            Assert.Equal(result.ViewCenter, comparison.ViewCenter);
        }

        /// <summary>The first column of the middle row whose red channel is past half.</summary>
        private static int edgeOf(Bitmap bitmap)
        {
            int x = 0;
            // The loop has no bound of its own, so it relies on the middle row reaching red before
            // its right end.
            while (bitmap.GetPixel(x, bitmap.Height / 2).R < 128)
                x++;
            return x;
        }

        [Fact]
        public void ASelectionInsideThePictureIsScaledOverTheSameAreaAsTheConventionalResult()
        {
            // Black up to column 60, red from there on.
            using (Bitmap picture = new Bitmap(200, 120, PixelFormat.Format24bppRgb))
            {
                // A new bitmap starts black, so filling from column 60 onward leaves a single
                // black-to-red edge.
                using (Graphics graphics = Graphics.FromImage(picture))
                    graphics.FillRectangle(Brushes.Red, 60, 0, 140, 120);
                picture.Save(PathOf("edge.bmp"), ImageFormat.Bmp);
            }
            LoadFile(PathOf("edge.bmp"));
            // Setting 200 percent in the first mode gives a 400x240 target. Target-and-scaling
            // mode then keeps that target, and 400 percent needs a 100x60 selection, centred at
            // (200 - 100) / 2 = 50 and (120 - 60) / 2 = 30.
            Setup<TextBox>("textBoxFactor").Text = "200";
            // Target and scaling: 400 % takes the middle 100x60 of the picture.
            Press(Setup<RoundedRectButton>("mode4Button"));
            Setup<TextBox>("textBoxFactor").Text = "400";
            Assert.Equal(new Rectangle(50, 30, 100, 60), Job.Selection);
            Press(Setup<ThemeButton>("buttonNext"));
            PumpUntil(() => result.State == AlgoPresenter.AlgoPresenterState.Succeeded && comparison.State == AlgoPresenter.AlgoPresenterState.Succeeded);
            // The two results must put the black-to-red edge within two columns of each other,
            // showing both cover the same area of the source.
            Assert.InRange(edgeOf(result.TargetImage) - edgeOf(comparison.TargetImage), -2, 2);
        }

        [Fact]
        public void EachComparisonMethodGivesAResultOfTheTargetSizeAndTheSwitchHidesIt()
        {
            showPreview();
            ComboBox methods = Field<ComboBox>(comparison, "comboBoxAlgo");
            // The keys follow the order of the combo's entries. Choosing an entry stores its key
            // in the settings and reruns the comparison.
            string[] keys = { "pr", "l", "c", "cs" };
            for (int i = 0; i < methods.Items.Count; i++)
            {
                methods.SelectedIndex = i;
                PumpUntil(() => comparison.State == AlgoPresenter.AlgoPresenterState.Succeeded);
                Assert.Equal(new Size(600, 180), comparison.TargetImage.Size);
                Assert.Equal(keys[i], Settings.Text[Settings.CompareType]);
                // Sharpening leaves the gradient's flat blue channel as it is.
                Assert.InRange(comparison.TargetImage.GetPixel(300, 90).B, 198, 202);
            }

            SplitContainer sideBySide = Preview<SplitContainer>("sideBySide");
            // The constructor set Compare to 1, so the first press switches to 0 and collapses the
            // left panel, and the second press restores both.
            Press(Preview<ThemeButton>("buttonSwitchView"));
            Assert.Equal(0, Settings.Num[Settings.Compare]);
            Assert.True(sideBySide.Panel1Collapsed);
            Press(Preview<ThemeButton>("buttonSwitchView"));
            Assert.Equal(1, Settings.Num[Settings.Compare]);
            Assert.False(sideBySide.Panel1Collapsed);
        }

        [Fact]
        public void SaveWritesEachFormatAndSavingOverTheSourceReturnsToSetup()
        {
            showPreview();
            SaveFileDialog dialog = Preview<SaveFileDialog>("saveFileDialog");
            ThemeButton save = Preview<ThemeButton>("buttonSaveFile");
            string[] names = { "result.jpg", "result.tif", "result.png" };
            ImageFormat[] formats = { ImageFormat.Jpeg, ImageFormat.Tiff, ImageFormat.Png };
            for (int i = 0; i < names.Length; i++)
            {
                // The filter index counts from 1, and each name's format matches the filter at
                // that position. The check on the written file's RawFormat relies on that pairing.
                AnswerFileDialog(dialog, PathOf(names[i]), i + 1, () => Press(save));
                AssertGradient(PathOf(names[i]), 600, 180);
                using (Image written = Image.FromFile(PathOf(names[i])))
                    Assert.Equal(formats[i].Guid, written.RawFormat.Guid);
            }
            // Saving remembers the folder of the saved file as the output folder.
            Assert.Equal(Folder, Settings.Text[Settings.OutputFolder]);

            Press(Preview<ThemeButton>("buttonSaveClipboard"));
            Assert.True(Clipboard.ContainsImage());
            // Mono's clipboard holds the bitmap itself, which breaks once the result is released.
            Clipboard.SetText("replaced");

            // Mono's question before overwriting opens inside the dialog's own click, out of reach.
            dialog.OverwritePrompt = false;
            // Saving over the loaded source with filter 3, the PNG entry above, ends the job: the
            // page returns to setup and the input picture is released.
            AnswerFileDialog(dialog, PathOf("source.bmp"), 3, () => Press(save));
            AssertGradient(PathOf("source.bmp"), 600, 180);
            Assert.True(SetupPage.Visible);
            Assert.Null(Job.InputImage);
        }

        [Fact]
        public void BackReturnsToSetupWithTheSamePictureAndSizing()
        {
            showPreview();
            // Going back keeps the selection and the 600x180 target, and the width box shows the
            // kept target width.
            Rectangle selection = Job.Selection;
            Press(Preview<ThemeButton>("buttonBack"));
            Assert.True(SetupPage.Visible);
            Assert.False(PreviewPage.Visible);
            Assert.Equal(selection, Job.Selection);
            Assert.Equal(new Size(600, 180), Job.TargetSize);
            Assert.Equal("600", Setup<TextBox>("textBoxWidth").Text);

            // After returning, Next must produce a result again before the preview's info button
            // opens the about dialog. A non-null answer shows that the dialog appeared.
            Assert.NotNull(WhileModal("AboutDialog", form => { form.Close(); return ""; },
                () => { Press(Setup<ThemeButton>("buttonNext")); PumpUntil(() => result.State == AlgoPresenter.AlgoPresenterState.Succeeded); Press(Preview<ThemeButton>("buttonInfo")); }));
        }
    }
}
