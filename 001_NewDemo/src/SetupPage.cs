/*
 * Runs the setup step of a scaling job: the user loads an image from the clipboard, a file or a
 * built-in example, drags a crop selection, and sets how the selection size, the target size and
 * the scaling factor determine each other. The active sizing mode decides which of these three
 * values the user sets and which are derived. The calculate* helpers derive a missing value and
 * write it both into Job and into the text boxes. The isUserAction flag mutes TextChanged handlers
 * while code writes those boxes, and sizingInputState remembers whether the last typed value was
 * usable. Next checks that state and the ranges, stores the mode and sizes in Settings, and
 * switches to the preview page.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NewDemo.CommonControls;
using NewDemo.Utility;

namespace NewDemo {
public partial class SetupPage : UserControl {

	// sizing modes
	enum SizingMode { None, SelectionAndScaling, StrictSelectionAndTarget, SelectionAndStrictTarget, TargetAndScaling }
	// sizing input states
	enum SizingInputState { Ok, BadNumberFormat, InsufficientSourceSize }
	/// <summary>
	/// The order matches the designer Tag values "0" to "3" on mode1Button to mode4Button.
	/// modeButton_pressed indexes this array with the parsed tag, and showSizingMode locks the
	/// button at the matching index.
	/// </summary>
	static readonly SizingMode[] modeOptions = new SizingMode[] {
		SizingMode.SelectionAndScaling, SizingMode.StrictSelectionAndTarget, SizingMode.SelectionAndStrictTarget, SizingMode.TargetAndScaling
	};

	/// <summary>
	/// Pixel-area threshold. Images whose width×height is at or below it start with the whole image
	/// selected; larger ones start with a centered selection of about this area. Example: 5000×4000
	/// = 20,000,000 gives a side factor of sqrt(0.5) ≈ 0.7071 and a 3536×2829 selection.
	/// </summary>
	const int InitialSelectionSize = 10000000;

	/// <summary>
	/// Cleared while code itself writes the text boxes, so the TextChanged handlers ignore those
	/// writes. It is also false until initialize finishes, which makes modeButton_pressed ignore
	/// presses before that.
	/// </summary>
	bool isUserAction = false;
	SizingMode sizingMode = SizingMode.None;
	/// <summary>
	/// Anything but Ok makes Next refuse. It also makes the next Enter, drag or mode change call
	/// fillTextBoxesFromJob, which discards the rejected text.
	/// </summary>
	SizingInputState sizingInputState = SizingInputState.Ok;

	// private parameterless methods
	//
	private void calculateFactor() {
		// guaranteed Job.Selection.Width > 0, Job.Selection.Height > 0
		if (Job.Selection.Width >= Job.Selection.Height) {
			// The factor comes from the longer selection side. Example: selection 400×300 and
			// target 800×600 give 800/400 = 2.0, shown as "200".
			Job.ScalingFactor = (double) Job.TargetSize.Width / Job.Selection.Width;
		} else {
			Job.ScalingFactor = (double) Job.TargetSize.Height / Job.Selection.Height;
		}
		// Every caller shown clears isUserAction first, so the TextChanged fired by this write
		// does not re-enter the factor handler.
		textBoxFactor.Text = ((int) Math.Round(Job.ScalingFactor * 100.0)).ToString();
	}

	private void calculateTargetSize() {
		Size targetSize = new Size();
		// guaranteed Job.Selection.Width > 0, Job.Selection.Height > 0
		targetSize.Width = Math.Max((int) Math.Round(Job.Selection.Width * Job.ScalingFactor), 1);
		// Height is derived from the rounded width and the selection aspect, so the target keeps
		// the selection's shape. Example: selection 333×250 at factor 1.5 gives width 500 and
		// height round(375.375) = 375. Max(…, 1) keeps tiny results at least one pixel.
		targetSize.Height = Math.Max((int) Math.Round((double) (targetSize.Width * Job.Selection.Height) / Job.Selection.Width), 1);
		textBoxWidth.Text = targetSize.Width.ToString();
		textBoxHeight.Text = targetSize.Height.ToString();
		Job.TargetSize = targetSize;
	}

	/// <summary>
	/// This is the inverse of calculateTargetSize. Example: target 800×600 at factor 2 gives a
	/// 400×300 selection. The result is applied only if it fits the image. Otherwise Job.Selection
	/// stays as it was and InsufficientSourceSize is returned, so callers can roll back or reset.
	/// </summary>
	private SizingInputState calculateSelection() {
		int width = Math.Max((int) Math.Round(Job.TargetSize.Width / Job.ScalingFactor), 1);
		int height = Math.Max((int) Math.Round((double) (width * Job.TargetSize.Height) / Job.TargetSize.Width), 1);
		// guaranteed Job.TargetSize.Width > 0, Job.TargetSize.Height > 0, Job.ScalingFactor > 0
		if (width <= Job.InputImage.Width && height <= Job.InputImage.Height) {
			correctSelection(new Size(width, height));
			return SizingInputState.Ok;
		} else {
			return SizingInputState.InsufficientSourceSize;
		}
	}

	/// <summary>
	/// The cross-multiplied test checks whether the target is wider than the image. The branch fits
	/// the largest selection with the target aspect into the image, then derives the factor.
	/// Example: image 1000×1000 and target 800×400 give selection 1000×500 and factor 0.8.
	/// </summary>
	private void resetSelection() {
		// guaranteed Job.TargetSize.Width > 0, Job.TargetSize.Height > 0
		if (Job.TargetSize.Width * Job.InputImage.Height > Job.TargetSize.Height * Job.InputImage.Width) {
			correctSelection(new Size(Job.InputImage.Width, Math.Max((int) Math.Round((double) Job.InputImage.Width * Job.TargetSize.Height / Job.TargetSize.Width), 1)));
		} else {
			correctSelection(new Size(Math.Max((int) Math.Round((double) Job.InputImage.Height * Job.TargetSize.Width / Job.TargetSize.Height), 1), Job.InputImage.Height));
		}
		calculateFactor();
	}

	/// <summary>
	/// Builds the new rectangle from the current selection and the requested size, then constrains
	/// it to the image bounds. The result goes to both Job and cropSelector. The aspect ratio is
	/// refreshed because a changed target size alters it.
	/// </summary>
	private void correctSelection(Size newSelectionSize) {
		// guaranteed newSelectionSize.Width > 0, newSelectionSize.Height > 0
		Rectangle newSelection = RectangleExtension.CreateConcentric(Job.Selection, newSelectionSize);
		RectangleExtension.MoveInside(ref newSelection, new Rectangle(0, 0, Job.InputImage.Width, Job.InputImage.Height));
		Job.Selection = newSelection;
		cropSelector.SelectionRectangle = newSelection;
		cropSelector.FixedAspectRatio = (double) Job.TargetSize.Width / Job.TargetSize.Height;
	}

	/// <summary>
	/// The mode is set before the Job values are computed, because the branches depend on
	/// sizingMode. The Job values must be final before setCropSelector and fillTextBoxesFromJob
	/// read them.
	/// </summary>
	private void initialize(bool isExample) {
		// UI
		isUserAction = false;
		Workspace.MainUi.ActivePage = Workspace.Page.Setup;
		SizingMode newMode = SizingMode.None;
		try {
			// A stored mode text that fails to parse falls back to SelectionAndScaling.
			// setSizingMode applies on the first load because sizingMode starts as None.
			newMode = (SizingMode) Enum.Parse(typeof(SizingMode), Settings.Text[Settings.SizingMode]);
		} catch (Exception) {
			newMode = SizingMode.SelectionAndScaling;
		}
		setSizingMode(newMode);
		showSizingMode();
		if (isExample) {
			// set Job.Selection and Job.ScalingFactor hard-coded for examples
			Job.Selection = new Rectangle(0, 0, Job.InputImage.Width, Job.InputImage.Height);
			// Examples always start with the full image selected at 200% scaling, whatever the
			// stored settings are.
			Job.ScalingFactor = 2.0;
			calculateTargetSize();
		} else {
			// if image is small, start with Selection = full image
			// if image is large, start with Selection = subrect of some reasonable size, otherwise backend would Reject it
			bool isImageSmall = (double) Job.InputImage.Width * Job.InputImage.Height <= InitialSelectionSize;
			if (sizingMode == SizingMode.SelectionAndScaling) {
				if (isImageSmall) {
					Job.Selection = new Rectangle(0, 0, Job.InputImage.Width, Job.InputImage.Height);
				} else {
					// Keeps the image aspect and scales both sides by sqrt(limit / area), so the
					// selection area is close to InitialSelectionSize.
					int selectionWidth = (int) Math.Round(Job.InputImage.Width * Math.Sqrt(InitialSelectionSize / ((double) Job.InputImage.Width * Job.InputImage.Height)));
					int selectionHeight = (int) Math.Round((double) selectionWidth * Job.InputImage.Height / Job.InputImage.Width);
					Job.Selection = new Rectangle((Job.InputImage.Width - selectionWidth) / 2, (Job.InputImage.Height - selectionHeight) / 2, selectionWidth, selectionHeight);
				}
				Job.ScalingFactor = Settings.Num[Settings.Scaling] * 0.01;
				// guaranteed Job.Selection.Width > 0, Job.Selection.Height > 0
				calculateTargetSize();
			} else if (sizingMode == SizingMode.TargetAndScaling || sizingMode == SizingMode.SelectionAndStrictTarget || !isImageSmall) {
				// This branch covers TargetAndScaling, SelectionAndStrictTarget, and
				// StrictSelectionAndTarget on large images. It keeps the stored target size and
				// gives the selection the target's aspect ratio.
				double targetWidth = Settings.Num[Settings.TargetWidth];
				double targetHeight = Settings.Num[Settings.TargetHeight];
				int newSelectionWidth;
				if (sizingMode == SizingMode.TargetAndScaling) {
					// The selection width is the stored target width divided by the stored scaling
					// percent.
					newSelectionWidth = Math.Max((int) Math.Round(targetWidth / (Settings.Num[Settings.Scaling] * 0.01)), 1);
				} else {
					// The selection area is about InitialSelectionSize with the target aspect,
					// capped at twice the target width. Example: target 1000×800 gives 3536, which
					// is capped to 2000.
					newSelectionWidth = (int) Math.Round(targetWidth * Math.Sqrt(InitialSelectionSize / (targetWidth * targetHeight)));
					 // disallow scaling less than 50%
					newSelectionWidth = Math.Min(newSelectionWidth, (int) Math.Round(targetWidth / 0.5));
				}
				// guaranteed Job.InputImage.Width > 0, Job.InputImage.Height > 0
				newSelectionWidth = Math.Min(newSelectionWidth, Job.InputImage.Width);
				// Truncating (H + 0.499999)·tw/th gives the largest width whose rounded height
				// still fits the image height. Example: image 1000×500 and target 400×300 give
				// width 667 and height round(500.25) = 500.
				newSelectionWidth = Math.Min(newSelectionWidth, (int) ((Job.InputImage.Height + 0.499999) * targetWidth / targetHeight));
				int newSelectionHeight = (int) Math.Round(newSelectionWidth * targetHeight / targetWidth);
				Job.Selection = new Rectangle((Job.InputImage.Width - newSelectionWidth) / 2, (Job.InputImage.Height - newSelectionHeight) / 2, newSelectionWidth, newSelectionHeight);
				// The factor is derived from the unchanged stored target size and the new
				// selection.
				Job.TargetSize = new Size(Settings.Num[Settings.TargetWidth], Settings.Num[Settings.TargetHeight]);
				calculateFactor();
			} else { // if sizingMode == SizingMode.StrictSelectionAndTarget && isImageSmall
				// For small images in StrictSelectionAndTarget, the whole image is selected. The
				// larger stored target side is kept and the other follows the image aspect.
				// Example: stored 800×600 on a 1000×500 image gives 800×400. With equal sides, the
				// height is kept.
				Job.Selection = new Rectangle(0, 0, Job.InputImage.Width, Job.InputImage.Height);
				int newTargetWidth = Settings.Num[Settings.TargetWidth];
				int newTargetHeight = Settings.Num[Settings.TargetHeight];
				if (newTargetWidth > newTargetHeight) {
					newTargetHeight = Math.Max((int) Math.Round((double) newTargetWidth * Job.Selection.Height / Job.Selection.Width), 1);
				} else {
					newTargetWidth = Math.Max((int) Math.Round((double) newTargetHeight * Job.Selection.Width / Job.Selection.Height), 1);
				}
				Job.TargetSize = new Size(newTargetWidth, newTargetHeight);
				calculateFactor();
			}
		}
		// The image is assigned only after Job.Selection is final, so setCropSelector shows a
		// matching rectangle.
		cropSelector.Image = Job.InputImage;
		setCropSelector();
		// UI (we purposely show all controls in the beginning to let the form repaint itself first)
		mode1Button.Visible = true;
		mode2Button.Visible = true;
		mode3Button.Visible = true;
		mode4Button.Visible = true;
		labelSizingModeHelp.Visible = true;
		panelSettings.Visible = true;
		buttonNext.Visible = true;
		isUserAction = true;
		fillTextBoxesFromJob();
	}

	/// <summary>
	/// Hides only the sizing controls and Next. The load, example, info and bulk buttons stay as
	/// they are.
	/// </summary>
	private void uninitialize() {
		// UI
		mode1Button.Visible = false;
		mode2Button.Visible = false;
		mode3Button.Visible = false;
		mode4Button.Visible = false;
		labelSizingModeHelp.Visible = false;
		panelSettings.Visible = false;
		buttonNext.Visible = false;
	}

	/// <summary>
	/// Rewrites all three boxes from Job and clears the error state, which discards any rejected
	/// typed text. The factor is shown as a rounded whole percent, so 1.234 becomes "123".
	/// </summary>
	private void fillTextBoxesFromJob() {
		isUserAction = false;
		textBoxWidth.Text = Job.TargetSize.Width.ToString();
		textBoxHeight.Text = Job.TargetSize.Height.ToString();
		textBoxFactor.Text = ((int) Math.Round(Job.ScalingFactor * 100.0)).ToString();
		sizingInputState = SizingInputState.Ok;
		setAllInputsBack();
		isUserAction = true;
	}

	/// <summary>
	/// Acts only when the mode actually changes. Width and height are read-only only in
	/// SelectionAndScaling; the factor is read-only in the two strict modes. setAllInputsBack then
	/// repaints the backgrounds to match.
	/// </summary>
	private void setSizingMode(SizingMode newSizingMode) {
		if (newSizingMode != sizingMode) {
			// UI (readonliness and help text)
			sizingMode = newSizingMode;
			switch (sizingMode) {
				case SizingMode.SelectionAndScaling:
					textBoxWidth.ReadOnly = true;
					textBoxHeight.ReadOnly = true;
					textBoxFactor.ReadOnly = false;
					labelSizingModeHelp.Text = "Set selection size and scaling. The target size will be calculated.";
					break;
				case SizingMode.StrictSelectionAndTarget:
					textBoxWidth.ReadOnly = false;
					textBoxHeight.ReadOnly = false;
					textBoxFactor.ReadOnly = true;
					labelSizingModeHelp.Text = "Set selection size and one of the target dimensions. The remaining parameters will be calculated.";
					break;
				case SizingMode.SelectionAndStrictTarget:
					textBoxWidth.ReadOnly = false;
					textBoxHeight.ReadOnly = false;
					textBoxFactor.ReadOnly = true;
					labelSizingModeHelp.Text = "Set target size and one of the selection dimensions. The remaining parameters will be calculated.";
					break;
				case SizingMode.TargetAndScaling:
					textBoxWidth.ReadOnly = false;
					textBoxHeight.ReadOnly = false;
					textBoxFactor.ReadOnly = false;
					labelSizingModeHelp.Text = "Set target size and scaling. The selection size will be calculated.";
					break;
			}
			// UI (text boxes)
			setAllInputsBack();
		}
	}

	/// <summary>
	/// Exactly one button is locked for any mode in modeOptions; None locks none.
	/// </summary>
	private void showSizingMode() {
		mode1Button.Locked = (sizingMode == modeOptions[0]);
		mode2Button.Locked = (sizingMode == modeOptions[1]);
		mode3Button.Locked = (sizingMode == modeOptions[2]);
		mode4Button.Locked = (sizingMode == modeOptions[3]);
	}

	/// <summary>
	/// The selection can be resized freely in the selection-driven modes, keeps the target aspect
	/// when the target is strict, and can only be moved when the target and the factor already fix
	/// its size.
	/// </summary>
	private void setCropSelector() {
		cropSelector.SelectionRectangle = Job.Selection;
		switch (sizingMode) {
			case SizingMode.SelectionAndScaling:
			case SizingMode.StrictSelectionAndTarget:
				cropSelector.Mode = ImagePartSelector.ControlMode.FullControl;
				break;
			case SizingMode.SelectionAndStrictTarget:
				cropSelector.Mode = ImagePartSelector.ControlMode.FixedAspectRatio;
				cropSelector.FixedAspectRatio = (double) Job.TargetSize.Width / Job.TargetSize.Height;
				break;
			case SizingMode.TargetAndScaling:
				cropSelector.Mode = ImagePartSelector.ControlMode.MoveOnly;
				break;
		}
	}

	/// <summary>
	/// The factor is compared as a percent, so a factor of 1.5 is checked as 150 against
	/// MinScalingPercent and MaxScalingPercent.
	/// </summary>
	private void setAllInputsBack() {
		// These ranges must match the checks in buttonNext_Pressed. Values out of range are shown
		// in red but still accepted.
		textBoxWidth.ForeColor = Job.TargetSize.Width >= Job.MinSize && Job.TargetSize.Width <= Job.MaxSize ? goodInputColor : badInputColor;
		textBoxWidth.BackColor = textBoxWidth.ReadOnly ? noInputBack : inputBack;
		textBoxHeight.ForeColor = Job.TargetSize.Height >= Job.MinSize && Job.TargetSize.Height <= Job.MaxSize ? goodInputColor : badInputColor;
		textBoxHeight.BackColor = textBoxHeight.ReadOnly ? noInputBack : inputBack;
		textBoxFactor.ForeColor = Job.ScalingFactor * 100.0 >= Job.MinScalingPercent && Job.ScalingFactor * 100.0 <= Job.MaxScalingPercent ? goodInputColor : badInputColor;
		textBoxFactor.BackColor = textBoxFactor.ReadOnly ? noInputBack : inputBack;
	}

	// public members
	//
	public SetupPage() {
		// The frame pen has alpha 0x80, so the image stays visible under the 12-pixel-wide frame.
		InitializeComponent();
		// UI (tooltips)
		simpleToolTip.SetToolTip(buttonLoadClipboard, "Load from Clipboard");
		simpleToolTip.SetToolTip(buttonLoadFile, "Load from File");
		simpleToolTip.SetToolTip(buttonExample1, "Built-in Example 1");
		simpleToolTip.SetToolTip(buttonExample2, "Built-in Example 2");
		simpleToolTip.SetToolTip(buttonExample3, "Built-in Example 3");
		simpleToolTip.SetToolTip(buttonNext, "Result Preview");
		// UI (CropSelector)
		cropSelector.ShowSelection = true;
		cropSelector.FramePen = new Pen(Color.FromArgb(0x80, 0xFF, 0x40, 0x80), 12);
		cropSelector.HandlePen = new Pen(Color.FromArgb(0xFF, 0x80, 0x80, 0x80), 1);
	}

	/// <summary>
	/// Clears the crop selector's image before hiding the sizing controls.
	/// </summary>
	public void Release() {
		cropSelector.Image = null;
		uninitialize();
	}

	// CALLBACKS, HANDLERS AND EVENTS
	//
	private void cropSelector_SelectionChanging(ImagePartSelector sender, Rectangle selection) {
		// A pending rejected value is discarded first, so the boxes updated below start from Job.
		if (sizingInputState != SizingInputState.Ok) {
			fillTextBoxesFromJob();
		}
		isUserAction = false;
		// regardless of sizing mode
		Job.Selection = selection;
		// different from fillTextBoxesFromJob()
		switch (sizingMode) {
			// SelectionAndStrictTarget keeps the target and derives the factor. The next two modes
			// keep the factor and derive the target. TargetAndScaling changes neither, since the
			// selector only moves the selection there.
			case SizingMode.SelectionAndStrictTarget:
				calculateFactor();
				setAllInputsBack();
				break;
			case SizingMode.SelectionAndScaling:
			case SizingMode.StrictSelectionAndTarget:
				calculateTargetSize();
				setAllInputsBack();
				break;
		}
		isUserAction = true;
	}

	/// <summary>
	/// Reacts only to typing. Each mode treats a new width differently, and the text is left as
	/// typed so a rejected value stays visible.
	/// </summary>
	private void textBoxWidth_TextChanged(object sender, EventArgs e) {
		if (isUserAction) {
			isUserAction = false;
			int newTargetWidth;
			if (Int32.TryParse(textBoxWidth.Text, out newTargetWidth)) {
				Size newTargetSize = Job.TargetSize;
				newTargetSize.Width = newTargetWidth;
				// different from textBoxHeight_TextChanged()
				if (sizingMode == SizingMode.StrictSelectionAndTarget) {
					// guaranteed Job.Selection.Width > 0, Job.Selection.Height > 0
					newTargetSize.Height = Math.Max((int) Math.Round((double) newTargetWidth * Job.Selection.Height / Job.Selection.Width), 1);
					// The height follows the selection aspect. Example: selection 400×300 and
					// typed width 1000 give height 750 and factor 2.5.
					textBoxHeight.Text = newTargetSize.Height.ToString();
					Job.TargetSize = newTargetSize;
					calculateFactor();
					sizingInputState = SizingInputState.Ok;
				} else if (sizingMode == SizingMode.SelectionAndStrictTarget) {
					// The typed target is always kept. If a selection at the current factor would
					// not fit the image, resetSelection fits the largest selection with that
					// aspect and recomputes the factor, so this branch always ends Ok.
					Job.TargetSize = newTargetSize;
					sizingInputState = calculateSelection();
					if (sizingInputState != SizingInputState.Ok) {
						resetSelection();
						sizingInputState = SizingInputState.Ok;
					}
				} else { // if (sizingMode == SizingMode.SelectionAndScaling || sizingMode == SizingMode.TargetAndScaling)
					// In the remaining modes the new target is kept only if the resulting
					// selection fits the image. Otherwise Job.TargetSize is restored while the
					// state stays InsufficientSourceSize.
					Size oldTargetSize = Job.TargetSize;
					Job.TargetSize = newTargetSize;
					sizingInputState = calculateSelection();
					if (sizingInputState != SizingInputState.Ok) {
						Job.TargetSize = oldTargetSize;
					}
				}
			} else {
				// Unparseable text leaves every Job value unchanged.
				sizingInputState = SizingInputState.BadNumberFormat;
			}
			// On failure only this box turns red; the other boxes and Job keep their last accepted
			// values.
			if (sizingInputState == SizingInputState.Ok) {
				setAllInputsBack();
			} else {
				textBoxWidth.ForeColor = badInputColor;
			}
			isUserAction = true;
		}
	}

	/// <summary>
	/// Mirrors the width handler, with height as the typed dimension.
	/// </summary>
	private void textBoxHeight_TextChanged(object sender, EventArgs e) {
		if (isUserAction) {
			isUserAction = false;
			int newTargetHeight;
			if (Int32.TryParse(textBoxHeight.Text, out newTargetHeight)) {
				Size newTargetSize = Job.TargetSize;
				newTargetSize.Height = newTargetHeight;
				// different from textBoxWidth_TextChanged()
				if (sizingMode == SizingMode.StrictSelectionAndTarget) {
					// guaranteed Job.Selection.Width > 0, Job.Selection.Height > 0
					newTargetSize.Width = Math.Max((int) Math.Round((double) newTargetHeight * Job.Selection.Width / Job.Selection.Height), 1);
					// The width follows the selection aspect from the typed height.
					textBoxWidth.Text = newTargetSize.Width.ToString();
					Job.TargetSize = newTargetSize;
					calculateFactor();
					sizingInputState = SizingInputState.Ok;
				} else if (sizingMode == SizingMode.SelectionAndStrictTarget) {
					Job.TargetSize = newTargetSize;
					sizingInputState = calculateSelection();
					if (sizingInputState != SizingInputState.Ok) {
						resetSelection();
						sizingInputState = SizingInputState.Ok;
					}
				} else { // if (sizingMode == SizingMode.SelectionAndScaling || sizingMode == SizingMode.TargetAndScaling)
					Size oldTargetSize = Job.TargetSize;
					Job.TargetSize = newTargetSize;
					sizingInputState = calculateSelection();
					if (sizingInputState != SizingInputState.Ok) {
						Job.TargetSize = oldTargetSize;
					}
				}
			} else {
				sizingInputState = SizingInputState.BadNumberFormat;
			}
			if (sizingInputState == SizingInputState.Ok) {
				setAllInputsBack();
			} else {
				textBoxHeight.ForeColor = badInputColor;
			}
			isUserAction = true;
		}
	}

	/// <summary>
	/// Only SelectionAndScaling and TargetAndScaling act on a parsed value. In the strict modes
	/// nothing changes and sizingInputState keeps its previous value.
	/// </summary>
	private void textBoxFactor_TextChanged(object sender, EventArgs e) {
		if (isUserAction) {
			isUserAction = false;
			int newFactor;
			if (Int32.TryParse(textBoxFactor.Text, out newFactor)) {
				if (sizingMode == SizingMode.SelectionAndScaling) {
					// The typed value is a percent, so "150" becomes 1.5.
					Job.ScalingFactor = newFactor * 0.01;
					// guaranteed Job.Selection.Width > 0, Job.Selection.Height > 0
					calculateTargetSize();
					sizingInputState = SizingInputState.Ok;
				} else if (sizingMode == SizingMode.TargetAndScaling) {
					// The old factor is restored if the selection it would need does not fit the
					// image.
					double oldFactor = Job.ScalingFactor;
					Job.ScalingFactor = newFactor * 0.01;
					sizingInputState = calculateSelection();
					if (sizingInputState != SizingInputState.Ok) {
						Job.ScalingFactor = oldFactor;
					}
				}
			} else {
				sizingInputState = SizingInputState.BadNumberFormat;
			}
			if (sizingInputState == SizingInputState.Ok) {
				setAllInputsBack();
			} else {
				textBoxFactor.ForeColor = badInputColor;
			}
			isUserAction = true;
		}
	}

	/// <summary>
	/// Job receives the image first, because initialize reads Job.InputImage. An empty or null
	/// credit hides the credit label.
	/// </summary>
	private void setInputImage(Bitmap image, string imagePath, bool isExample, string credit) {
		Job.setInputImage(image, imagePath);
		labelCredit.Text = credit;
		labelCredit.Visible = !String.IsNullOrEmpty(credit);
		initialize(isExample);
	}

	/// <summary>
	/// Job and the crop selector are cleared before loading. haveImage is also set for an
	/// incompatible bitmap, so the "no image" message appears only when the clipboard holds no
	/// image or a non-Bitmap one.
	/// </summary>
	private void buttonLoadClipboard_Pressed(ThemeButton obj) {
		bool haveImage = false;
		if (Clipboard.ContainsImage()) {
			Job.ReleaseAll();
			cropSelector.Image = null;
			Image clipboardImage = Clipboard.GetImage();
			if (clipboardImage is Bitmap) {
				if (Job.IsCompatibleImage((Bitmap) clipboardImage)) {
					setInputImage((Bitmap) clipboardImage, null, false, "");
				} else {
					clipboardImage.Dispose();
					uninitialize();
					MessageBox.Show("This software can only handle color images with 8 bits per channel.", "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				haveImage = true;
			} else {
				if (clipboardImage != null) {
					clipboardImage.Dispose();
				}
				uninitialize();
			}
		}
		if (!haveImage) {
			MessageBox.Show("Clipboard contains no image.", "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	/// <summary>
	/// The chosen folder is stored even when loading then fails. An unreadable or incompatible file
	/// leaves the page with its sizing controls hidden.
	/// </summary>
	private void buttonLoadFile_Pressed(ThemeButton obj) {
		if (Settings.Text[Settings.SourceFolder] != "") {
			openFileDialog.InitialDirectory = Settings.Text[Settings.SourceFolder];
		}
		if (openFileDialog.ShowDialog() == DialogResult.OK) {
			Settings.Text[Settings.SourceFolder] = Path.GetDirectoryName(openFileDialog.FileName);
			Job.ReleaseAll();
			cropSelector.Image = null;
			Bitmap image;
			try {
				image = new Bitmap(openFileDialog.FileName);
			} catch (Exception) {
				uninitialize();
				MessageBox.Show("The file contains no readable image.", "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (Job.IsCompatibleImage(image)) {
				setInputImage(image, openFileDialog.FileName, false, "");
			} else {
				image.Dispose();
				uninitialize();
				MessageBox.Show("This software can only handle color images with 8 bits per channel.", "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}

	/// <summary>
	/// The example buttons load resource images with isExample true, which gives them the fixed
	/// full selection and 200% scaling.
	/// </summary>
	private void buttonExample1_Pressed(ThemeButton obj) {
		setInputImage(Properties.Resources.ex1, null, true, "Photo by Sample Author");
	}

	private void buttonExample2_Pressed(ThemeButton obj) {
		setInputImage(Properties.Resources.ex2, null, true, "Photo by Jane Example");
	}

	private void buttonExample3_Pressed(ThemeButton obj) {
		setInputImage(Properties.Resources.ex3, null, true, "");
	}

	/// <summary>
	/// The checks run in order: parse error, source too small, target range, factor range. Only the
	/// first failure is reported. On success the values initialize reads next time are saved, with
	/// the factor as a rounded percent.
	/// </summary>
	private void buttonNext_Pressed(ThemeButton obj) {
		// fast and dirty range check before "Result Preview"
		if (sizingInputState == SizingInputState.BadNumberFormat) {
			MessageBox.Show("Please enter a valid number.", "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Error);
		} else if (sizingInputState == SizingInputState.InsufficientSourceSize) {
			MessageBox.Show("The source image is too small for these parameters.", "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Error);
		} else if (Job.TargetSize.Width < Job.MinSize || Job.TargetSize.Width > Job.MaxSize || Job.TargetSize.Height < Job.MinSize || Job.TargetSize.Height > Job.MaxSize) {
			MessageBox.Show(string.Format("The target size has to be between {0} and {1} pixels in either dimension.", Job.MinSize, Job.MaxSize), "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Information);
		} else if (Job.ScalingFactor * 100.0 < Job.MinScalingPercent || Job.ScalingFactor * 100.0 > Job.MaxScalingPercent) {
			MessageBox.Show(string.Format("The scaling has to be between {0}% and {1}%.", Job.MinScalingPercent, Job.MaxScalingPercent), "A Sharper Scaling", MessageBoxButtons.OK, MessageBoxIcon.Information);
		} else {
			Settings.Text[Settings.SizingMode] = sizingMode.ToString();
			Settings.Num[Settings.TargetWidth] = Job.TargetSize.Width;
			Settings.Num[Settings.TargetHeight] = Job.TargetSize.Height;
			Settings.Num[Settings.Scaling] = (int) Math.Round(Job.ScalingFactor * 100.0);
			Workspace.MainUi.ActivePage = Workspace.Page.Preview;
		}
	}

	/// <summary>
	/// The using block disposes the dialog after it closes.
	/// </summary>
	private void buttonInfo_Pressed(ThemeButton obj) {
		using (AboutDialog about = new AboutDialog())
			about.ShowDialog();
	}


	/// <summary>
	/// Reapplied each time the page becomes visible, so a changed Compare setting takes effect.
	/// </summary>
	private void SetupPage_VisibleChanged(object sender, EventArgs e) {
		if (this.Visible) {
			ApplyCompareSetting();
		}
	}
	
	private void ApplyCompareSetting() {
		// The example buttons show only when the Compare setting is nonzero.
		bool isCompareRelevant = Settings.Num[Settings.Compare] != 0;
		buttonExample1.Visible = isCompareRelevant;
		buttonExample2.Visible = isCompareRelevant;
		buttonExample3.Visible = isCompareRelevant;
	}

	private void buttonBulk_Pressed(ThemeButton obj) {
		Workspace.MainUi.StartBulkProcessing();
	}


	/// <summary>
	/// Restores the boxes on focus, so editing starts from the last accepted values.
	/// </summary>
	private void textBoxWidth_Enter(object sender, EventArgs e) {
		if (sizingInputState != SizingInputState.Ok) {
			fillTextBoxesFromJob();
		}
	}

	private void textBoxHeight_Enter(object sender, EventArgs e) {
		if (sizingInputState != SizingInputState.Ok) {
			fillTextBoxesFromJob();
		}
	}

	private void textBoxFactor_Enter(object sender, EventArgs e) {
		if (sizingInputState != SizingInputState.Ok) {
			fillTextBoxesFromJob();
		}
	}

	/// <summary>
	/// The button's Tag string is parsed into an index into modeOptions. Switching mode leaves
	/// Job's values unchanged; it changes only which boxes are editable and how the crop selector
	/// behaves.
	/// </summary>
	private void modeButton_pressed(ThemeButton button) {
		if (isUserAction) {
			SizingMode newMode = modeOptions[Int32.Parse((string) button.Tag)];
			if (sizingInputState != SizingInputState.Ok) {
				fillTextBoxesFromJob();
			}
			setSizingMode(newMode);
			showSizingMode();
			setCropSelector();
		}
	}
}}
