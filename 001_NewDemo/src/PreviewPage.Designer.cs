using System;

namespace NewDemo
{
    partial class PreviewPage
    {
        private struct Attempt
        {
            public System.Drawing.Size InputImageSize;
            public System.Drawing.Size SelectionSize;
            public System.Drawing.Size TargetSize;

            public bool AssOk;
            public bool ComparisonOk;
        }

        private Attempt lastAttempt;
        //variable indicating if current attempt equals the last
        private bool currentAttemptEqualsLast;
        private bool processRecalculateDone;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolTip simpleToolTip;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer previewLayout;
        private CommonControls.ThemeButton buttonBack;
        private CommonControls.ImagePartSelector viewFrameSelector;
        private System.Windows.Forms.SplitContainer sideBySide;
        private CommonControls.ThemeButton buttonInfo;
        private CommonControls.ThemeButton buttonSaveFile;
        private CommonControls.ThemeButton buttonSaveClipboard;
        private CommonControls.ThemeButton buttonSwitchView;
        private ComparisonAlgoPresenter comparisonPreview;
        private ASSAlgoPresenter assPreview;

        public PreviewPage()
        {
            this.InitializeComponent();
            
            this.simpleToolTip.SetToolTip(this.buttonBack, "Image Setup");
            this.simpleToolTip.SetToolTip(this.buttonSaveClipboard, "Save to Clipboard");
            this.simpleToolTip.SetToolTip(this.buttonSaveFile, "Save to File");

            this.viewFrameSelector.FramePen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(192, 64, 96, 128), 12f);
        }

        public void Release()
        {
            this.showControls(false);
            this.viewFrameSelector.Image = null;

            this.comparisonPreview.Release();
            this.assPreview.Release();
        }

        private bool doComparison
        {
            get
            {
                return Settings.Num[Settings.Compare] != 0;
            }
        }

        private void ApplyCompareSetting()
        {
            this.sideBySide.Panel1Collapsed = !this.doComparison;

            this.simpleToolTip.SetToolTip(
                this.buttonSwitchView,
                Settings.Num[Settings.Compare] == 0 ? "Show Comparison" : "Hide Comparison");

            this.assPreview.ApplyCompareSetting();
        }

        private void showControls(bool visible)
        {
            this.buttonInfo.Visible = visible;
            this.buttonSwitchView.Visible = visible;

            this.buttonBack.Visible = visible;

            this.viewFrameSelector.Visible = visible && this.assPreview.State == AlgoPresenter.AlgoPresenterState.Succeeded;

            this.buttonSaveClipboard.Visible = visible && this.assPreview.State == AlgoPresenter.AlgoPresenterState.Succeeded;
            this.buttonSaveFile.Visible = visible && this.assPreview.State == AlgoPresenter.AlgoPresenterState.Succeeded;
        }

        private void resetViewFrame()
        {
            //startup state: sizes of selection frame and viewFrame are the same, although their actual size does not match.
            this.viewFrameSelector.ImageRect = Job.Selection;

            System.Drawing.Size scaledViewSize = new System.Drawing.Size(
                (int)Math.Round((double)this.assPreview.ViewSize.Width * Job.Selection.Width / Job.TargetSize.Width),
                (int)Math.Round((double)this.assPreview.ViewSize.Height * Job.Selection.Height / Job.TargetSize.Height));

            this.viewFrameSelector.SelectionRectangle = new System.Drawing.Rectangle(
                Job.Selection.X + (Job.Selection.Width - scaledViewSize.Width) / 2,
                Job.Selection.Y + (Job.Selection.Height - scaledViewSize.Height) / 2,
                scaledViewSize.Width,
                scaledViewSize.Height);

            this.setViewFrame(this.viewFrameSelector.SelectionRectangle);
        }

        private void correctViewFrame()
        {
            System.Drawing.Size scaledViewSize = new System.Drawing.Size(
                (int)Math.Round((double)this.assPreview.ViewSize.Width * Job.Selection.Width / Job.TargetSize.Width),
                (int)Math.Round((double)this.assPreview.ViewSize.Height * Job.Selection.Height / Job.TargetSize.Height));

            System.Drawing.Rectangle viewFrame = Utility.RectangleExtension.CreateConcentric(this.viewFrameSelector.SelectionRectangle, scaledViewSize);
            Utility.RectangleExtension.MoveInside(ref viewFrame, Job.Selection);
            this.viewFrameSelector.SelectionRectangle = viewFrame;

            this.setViewFrame(this.viewFrameSelector.SelectionRectangle);
        }

        //maybe rectangle will not refer to an existing TargetImage: the viewFrame can be anywhere you like.
        //pass sourceViewFrame in sourceImage coordinates
        private void setViewFrame(System.Drawing.Rectangle sourceViewFrame)
        {
            System.Drawing.Rectangle targetViewFrame = Utility.RectangleExtension.Project(
                sourceViewFrame,
                Job.Selection,
                new System.Drawing.Rectangle(0, 0, Job.TargetSize.Width, Job.TargetSize.Height));

            System.Drawing.Point targetViewCenter = new System.Drawing.Point(
                targetViewFrame.X + targetViewFrame.Width / 2,
                targetViewFrame.Y + targetViewFrame.Height / 2);

            this.assPreview.TargetViewCenter = targetViewCenter;
            this.comparisonPreview.TargetViewCenter = targetViewCenter;
        }

        private void preview_Resize(object sender, EventArgs e)
        {
            if (this.Visible == true && Job.InputImage != null)
            {
                this.correctViewFrame();
            }
        }

        private void viewFrameSelector_SelectionChanging(CommonControls.ImagePartSelector sender, System.Drawing.Rectangle selection)
        {
            this.setViewFrame(selection);
        }

        private void PreviewPage_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                this.showControls(false);

                this.ApplyCompareSetting();
                this.viewFrameSelector.Image = Job.InputImage;
                this.viewFrameSelector.ImageRect = Job.Selection;
                this.resetViewFrame();

                this.currentAttemptEqualsLast =
                    Job.InputImage.Size == this.lastAttempt.InputImageSize &&
                    Job.Selection.Size == this.lastAttempt.SelectionSize &&
                    Job.TargetSize == this.lastAttempt.TargetSize;

                if (this.currentAttemptEqualsLast && !this.lastAttempt.ComparisonOk)
                {
                    this.comparisonPreview.State = AlgoPresenter.AlgoPresenterState.Failed;
                }
                else
                {
                    this.comparisonPreview.State = AlgoPresenter.AlgoPresenterState.BeforeCalculation;
                }

                this.comparisonPreview.Release();
                
                if (this.currentAttemptEqualsLast && !this.lastAttempt.AssOk)
                {
                    this.assPreview.State = AlgoPresenter.AlgoPresenterState.Failed;

                    this.showControls(true);
                }
                else
                {
                    this.assPreview.State = AlgoPresenter.AlgoPresenterState.BeforeCalculation;

                    this.Refresh(); //AutoRedraw is not available yet, so we Refresh only this one instead of all
                    this.processRecalculateDone = true;
                    this.assPreview.StartRecalculate();
                }
                
                this.lastAttempt.InputImageSize = Job.InputImage.Size;
                this.lastAttempt.SelectionSize = Job.Selection.Size;
                this.lastAttempt.TargetSize = Job.TargetSize;
            }
            else
            {
                this.showControls(false);

                this.viewFrameSelector.Image = null;
                this.assPreview.State = AlgoPresenter.AlgoPresenterState.BeforeCalculation;
                this.comparisonPreview.State = AlgoPresenter.AlgoPresenterState.BeforeCalculation;
                this.comparisonPreview.Release();
            }
        }

        private void buttonBack_Pressed(CommonControls.ThemeButton obj)
        {
            this.processRecalculateDone = false;
            Workspace.MainUi.ActivePage = Workspace.Page.Setup;
        }

        private void buttonSaveClipboard_Pressed(CommonControls.ThemeButton obj)
        {
            System.Windows.Forms.Clipboard.SetImage(this.assPreview.TargetImage);
        }

        private void buttonSaveFile_Pressed(CommonControls.ThemeButton obj)
        {
            if (Settings.Text[Settings.OutputFolder] != "")
            {
                this.saveFileDialog.InitialDirectory = Settings.Text[Settings.OutputFolder];
            }

            this.saveFileDialog.FileName = System.IO.Path.GetFileName(Job.InputImagePath);

            if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bool saveOverwrite = string.Compare(this.saveFileDialog.FileName, Job.InputImagePath, true) == 0;
                Settings.Text[Settings.OutputFolder] = System.IO.Path.GetDirectoryName(this.saveFileDialog.FileName);

                int[] props = Job.InputImage.PropertyIdList;

                // copy all property values from the source file to the image we want to save
                foreach (int prop in props)
                {
                    this.assPreview.TargetImage.SetPropertyItem(Job.InputImage.GetPropertyItem(prop));
                }

                System.Drawing.Imaging.ImageFormat imageFormat = System.Drawing.Imaging.ImageFormat.Bmp;

                switch (saveFileDialog.FilterIndex)
                {
                    case 1: imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        break;
                    case 2: imageFormat = System.Drawing.Imaging.ImageFormat.Tiff;
                        break;
                    case 3: imageFormat = System.Drawing.Imaging.ImageFormat.Png;
                        break;
                }

                if (saveOverwrite == true)
                    Job.setInputImage(null, null);

                ImageEncoder.Save(this.assPreview.TargetImage, this.saveFileDialog.FileName, imageFormat);

                if (saveOverwrite == true)
                {
                    Workspace.ReleaseAll();
                    Workspace.MainUi.ActivePage = Workspace.Page.Setup;
                    return;
                }

                foreach (int prop in props)
                {
                    this.assPreview.TargetImage.RemovePropertyItem(prop);
                }
            }
        }

        private void assPreview_RecalculateDone(AlgoPresenter obj)
        {
            this.lastAttempt.AssOk = this.assPreview.State == AlgoPresenter.AlgoPresenterState.Succeeded;

            bool startComparisonRecalculation = false;

            if (this.doComparison == true && this.processRecalculateDone == true)
            {
                if (this.assPreview.State != AlgoPresenter.AlgoPresenterState.Succeeded)
                {
                    //Also mark comparison algo as failed by presenting it.
                    //It only matters, in case image size or sizing mode have changes later.
                    this.comparisonPreview.State = AlgoPresenter.AlgoPresenterState.Failed;
                    this.lastAttempt.ComparisonOk = false;

                    this.processRecalculateDone = false;
                }
                else if (this.currentAttemptEqualsLast == true && this.lastAttempt.ComparisonOk == false)
                {
                    //Do not even calculate (thread would be cancelled anyway)
                    this.comparisonPreview.State = AlgoPresenter.AlgoPresenterState.Failed;

                    this.processRecalculateDone = false;
                }
                else
                {
                    startComparisonRecalculation = true;

                    this.comparisonPreview.StartRecalculate();
                }
            }
            else
            {
                if (this.assPreview.State != AlgoPresenter.AlgoPresenterState.Succeeded)
                {
                    //Also mark comparison algo as failed by presenting it.
                    //It only matters, in case image size, selected area or sizing mode change later.
                    this.comparisonPreview.State = AlgoPresenter.AlgoPresenterState.Failed;
                    this.lastAttempt.ComparisonOk = false;
                }
                else if (this.currentAttemptEqualsLast == false)
                {
                    //While we are at it, calculate the chance for the comparison test to succeed.
                    this.lastAttempt.ComparisonOk = true;
                }

                this.processRecalculateDone = false;
            }
            
            if (!startComparisonRecalculation)
                this.showControls(true);
        }

        private void comparisonPreview_RecalculateStarting(AlgoPresenter obj)
        {
            this.processRecalculateDone = true;
            this.showControls(false);
        }

        private void comparisonPreview_RecalculateDone(AlgoPresenter obj)
        {
            this.lastAttempt.ComparisonOk = (this.comparisonPreview.State == AlgoPresenter.AlgoPresenterState.Succeeded);
        
            if (this.processRecalculateDone == true)
            {
                this.processRecalculateDone = false;
                this.showControls(true);
            }
        }

        private void buttonInfo_Pressed(CommonControls.ThemeButton obj)
        {
            using (AboutDialog about = new AboutDialog())
                about.ShowDialog();
        }

        private void switchViewButton_Pressed(CommonControls.ThemeButton obj)
        {
            Settings.Num[Settings.Compare] = Settings.Num[Settings.Compare] ^ 1; //toggle value
            this.ApplyCompareSetting();

            //ass preview image size can change after calculation, so place viewFrame correctly.
            this.correctViewFrame();

            if (this.doComparison == true && this.assPreview.State ==  AlgoPresenter.AlgoPresenterState.Succeeded && this.comparisonPreview.State == AlgoPresenter.AlgoPresenterState.BeforeCalculation)
            {
                this.processRecalculateDone = true;

                this.showControls(false);
                Refresh();

                this.comparisonPreview.StartRecalculate();
            }
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            this.processRecalculateDone = false;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.simpleToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.previewLayout = new System.Windows.Forms.SplitContainer();
            this.sideBySide = new System.Windows.Forms.SplitContainer();
            this.buttonSwitchView = new NewDemo.CommonControls.ThemeButton();
            this.buttonBack = new CommonControls.ThemeButton();
            this.viewFrameSelector = new NewDemo.CommonControls.ImagePartSelector();
            this.comparisonPreview = new ComparisonAlgoPresenter();
            this.assPreview = new ASSAlgoPresenter();
            this.buttonInfo = new NewDemo.CommonControls.ThemeButton();
            this.buttonSaveFile = new NewDemo.CommonControls.ThemeButton();
            this.buttonSaveClipboard = new NewDemo.CommonControls.ThemeButton();
            this.panel1.SuspendLayout();
            this.previewLayout.Panel1.SuspendLayout();
            this.previewLayout.Panel2.SuspendLayout();
            this.previewLayout.SuspendLayout();
            this.sideBySide.Panel1.SuspendLayout();
            this.sideBySide.Panel2.SuspendLayout();
            this.sideBySide.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleToolTip
            // 
            this.simpleToolTip.AutoPopDelay = 5000;
            this.simpleToolTip.InitialDelay = 1000;
            this.simpleToolTip.ReshowDelay = 1000;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "JPEG|*.jpg|TIFF|*.tif|PNG|*.png";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonSwitchView);
            this.panel1.Controls.Add(this.previewLayout);
            this.panel1.Controls.Add(this.buttonInfo);
            this.panel1.Controls.Add(this.buttonSaveFile);
            this.panel1.Controls.Add(this.buttonSaveClipboard);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1024, 600);
            this.panel1.TabIndex = 0;
            // 
            // previewLayout
            // 
            this.previewLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.previewLayout.Location = new System.Drawing.Point(0, 0);
            this.previewLayout.Margin = new System.Windows.Forms.Padding(0);
            this.previewLayout.Name = "previewLayout";
            // 
            // previewLayout.Panel1
            // 
            this.previewLayout.Panel1.Controls.Add(this.buttonBack);
            this.previewLayout.Panel1.Controls.Add(this.viewFrameSelector);
            // 
            // previewLayout.Panel2
            // 
            this.previewLayout.Panel2.Controls.Add(this.sideBySide);
            this.previewLayout.Size = new System.Drawing.Size(926, 600);
            this.previewLayout.SplitterDistance = 239;
            this.previewLayout.SplitterWidth = 1;
            this.previewLayout.TabIndex = 19;
            // 
            // sideBySide
            // 
            this.sideBySide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideBySide.Location = new System.Drawing.Point(0, 0);
            this.sideBySide.Name = "sideBySide";
            // 
            // sideBySide.Panel1
            // 
            this.sideBySide.Panel1.Controls.Add(this.comparisonPreview);
            // 
            // sideBySide.Panel2
            // 
            this.sideBySide.Panel2.Controls.Add(this.assPreview);
            this.sideBySide.Size = new System.Drawing.Size(686, 600);
            this.sideBySide.SplitterDistance = 343;
            this.sideBySide.SplitterWidth = 1;
            this.sideBySide.TabIndex = 0;
            // 
            // buttonSwitchView
            // 
            this.buttonSwitchView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSwitchView.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
            this.buttonSwitchView.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
            this.buttonSwitchView.Icon = global::NewDemo.Properties.Resources.compare;
            this.buttonSwitchView.Location = new System.Drawing.Point(952, 82);
            this.buttonSwitchView.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSwitchView.Name = "buttonSwitchView";
            this.buttonSwitchView.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonSwitchView.Size = new System.Drawing.Size(52, 52);
            this.buttonSwitchView.TabIndex = 23;
            this.buttonSwitchView.TabStop = false;
            this.buttonSwitchView.Visible = false;
            this.buttonSwitchView.Pressed += new Action<CommonControls.ThemeButton>(this.switchViewButton_Pressed);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBack.Color = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
            this.buttonBack.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(106)))), ((int)(((byte)(162)))));
            this.buttonBack.Icon = global::NewDemo.Properties.Resources.back;
            this.buttonBack.Location = new System.Drawing.Point(20, 515);
            this.buttonBack.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonBack.Size = new System.Drawing.Size(64, 64);
            this.buttonBack.TabIndex = 17;
            this.buttonBack.Visible = false;
            this.buttonBack.Pressed += new Action<CommonControls.ThemeButton>(this.buttonBack_Pressed);
            // 
            // viewFrameSelector
            // 
            this.viewFrameSelector.AlignToBottom = false;
            this.viewFrameSelector.AlignToRight = false;
            this.viewFrameSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.viewFrameSelector.FixedAspectRatio = 0D;
            this.viewFrameSelector.FrameToEdgeMargin = 0;
            this.viewFrameSelector.Image = null;
            this.viewFrameSelector.ImageRect = null;
            this.viewFrameSelector.Location = new System.Drawing.Point(15, 50);
            this.viewFrameSelector.Margin = new System.Windows.Forms.Padding(2);
            this.viewFrameSelector.Mode = CommonControls.ImagePartSelector.ControlMode.MoveOnly;
            this.viewFrameSelector.Name = "viewFrameSelector";
            this.viewFrameSelector.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.viewFrameSelector.ShowSelection = true;
            this.viewFrameSelector.Size = new System.Drawing.Size(211, 419);
            this.viewFrameSelector.TabIndex = 12;
            this.viewFrameSelector.SelectionChanging += new Action<CommonControls.ImagePartSelector, System.Drawing.Rectangle>(this.viewFrameSelector_SelectionChanging);
            // 
            // comparisonPreview
            // 
            this.comparisonPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comparisonPreview.Color = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.comparisonPreview.Image = null;
            this.comparisonPreview.Location = new System.Drawing.Point(8, 8);
            this.comparisonPreview.Margin = new System.Windows.Forms.Padding(8);
            this.comparisonPreview.Name = "comparisonPreview";
            this.comparisonPreview.Size = new System.Drawing.Size(331, 584);
            this.comparisonPreview.State = NewDemo.AlgoPresenter.AlgoPresenterState.Calculating;
            this.comparisonPreview.TabIndex = 0;
            this.comparisonPreview.TargetViewCenter = new System.Drawing.Point(0, 0);
            this.comparisonPreview.ViewCenter = new System.Drawing.Point(0, 0);
            this.comparisonPreview.RecalculateStarting += new Action<NewDemo.AlgoPresenter>(this.comparisonPreview_RecalculateStarting);
            this.comparisonPreview.RecalculateDone += new Action<NewDemo.AlgoPresenter>(this.comparisonPreview_RecalculateDone);
            // 
            // assPreview
            // 
            this.assPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.assPreview.Color = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.assPreview.Image = null;
            this.assPreview.Location = new System.Drawing.Point(4, 8);
            this.assPreview.Margin = new System.Windows.Forms.Padding(24, 26, 24, 38);
            this.assPreview.Name = "assPreview";
            this.assPreview.Size = new System.Drawing.Size(331, 584);
            this.assPreview.State = NewDemo.AlgoPresenter.AlgoPresenterState.BeforeCalculation;
            this.assPreview.TabIndex = 0;
            this.assPreview.TargetViewCenter = new System.Drawing.Point(0, 0);
            this.assPreview.ViewCenter = new System.Drawing.Point(0, 0);
            this.assPreview.RecalculateDone += new Action<NewDemo.AlgoPresenter>(this.assPreview_RecalculateDone);
            // 
            // buttonInfo
            // 
            this.buttonInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInfo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
            this.buttonInfo.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
            this.buttonInfo.Icon = global::NewDemo.Properties.Resources.info;
            this.buttonInfo.Location = new System.Drawing.Point(952, 24);
            this.buttonInfo.Margin = new System.Windows.Forms.Padding(4);
            this.buttonInfo.Name = "buttonInfo";
            this.buttonInfo.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonInfo.Size = new System.Drawing.Size(52, 52);
            this.buttonInfo.TabIndex = 22;
            this.buttonInfo.TabStop = false;
            this.buttonInfo.Visible = false;
            this.buttonInfo.Pressed += new Action<CommonControls.ThemeButton>(this.buttonInfo_Pressed);
            // 
            // buttonSaveFile
            // 
            this.buttonSaveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveFile.Color = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
            this.buttonSaveFile.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(106)))), ((int)(((byte)(162)))));
            this.buttonSaveFile.Icon = global::NewDemo.Properties.Resources.savefile;
            this.buttonSaveFile.Location = new System.Drawing.Point(940, 262);
            this.buttonSaveFile.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaveFile.Name = "buttonSaveFile";
            this.buttonSaveFile.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonSaveFile.Size = new System.Drawing.Size(64, 64);
            this.buttonSaveFile.TabIndex = 21;
            this.buttonSaveFile.Visible = false;
            this.buttonSaveFile.Pressed += new Action<CommonControls.ThemeButton>(this.buttonSaveFile_Pressed);
            // 
            // buttonSaveClipboard
            // 
            this.buttonSaveClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveClipboard.Color = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
            this.buttonSaveClipboard.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(106)))), ((int)(((byte)(162)))));
            this.buttonSaveClipboard.Icon = global::NewDemo.Properties.Resources.saveclip;
            this.buttonSaveClipboard.Location = new System.Drawing.Point(940, 190);
            this.buttonSaveClipboard.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaveClipboard.Name = "buttonSaveClipboard";
            this.buttonSaveClipboard.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonSaveClipboard.Size = new System.Drawing.Size(64, 64);
            this.buttonSaveClipboard.TabIndex = 20;
            this.buttonSaveClipboard.Visible = false;
            this.buttonSaveClipboard.Pressed += new Action<CommonControls.ThemeButton>(this.buttonSaveClipboard_Pressed);
            // 
            // PreviewPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PreviewPage";
            this.Size = new System.Drawing.Size(1024, 600);
            this.VisibleChanged += new System.EventHandler(this.PreviewPage_VisibleChanged);
            this.Resize += new System.EventHandler(this.preview_Resize);
            this.panel1.ResumeLayout(false);
            this.previewLayout.Panel1.ResumeLayout(false);
            this.previewLayout.Panel2.ResumeLayout(false);
            this.previewLayout.ResumeLayout(false);
            this.sideBySide.Panel1.ResumeLayout(false);
            this.sideBySide.Panel2.ResumeLayout(false);
            this.sideBySide.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
