using System.Drawing;
using System.Windows.Forms;
using NewDemo.CommonControls;

namespace NewDemo {

partial class SetupPage
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		components = new System.ComponentModel.Container();
		this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
		this.simpleToolTip = new System.Windows.Forms.ToolTip(this.components);
		this.buttonBulk = new NewDemo.CommonControls.ThemeButton();
		this.mode4Button = new NewDemo.CommonControls.RoundedRectButton();
		this.mode3Button = new NewDemo.CommonControls.RoundedRectButton();
		this.mode2Button = new NewDemo.CommonControls.RoundedRectButton();
		this.mode1Button = new NewDemo.CommonControls.RoundedRectButton();
		this.panel1 = new System.Windows.Forms.Panel();
		this.panelSettings = new NewDemo.CommonControls.ColoredPanel();
		this.textBoxFactor = new System.Windows.Forms.TextBox();
		this.label3 = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.textBoxWidth = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.textBoxHeight = new System.Windows.Forms.TextBox();
		this.labelCredit = new System.Windows.Forms.Label();
		this.buttonInfo = new NewDemo.CommonControls.ThemeButton();
		this.buttonNext = new NewDemo.CommonControls.ThemeButton();
		this.labelSizingModeHelp = new System.Windows.Forms.Label();
		this.buttonExample3 = new NewDemo.CommonControls.ThemeButton();
		this.buttonExample2 = new NewDemo.CommonControls.ThemeButton();
		this.buttonExample1 = new NewDemo.CommonControls.ThemeButton();
		this.buttonLoadFile = new NewDemo.CommonControls.ThemeButton();
		this.buttonLoadClipboard = new NewDemo.CommonControls.ThemeButton();
		this.cropSelector = new NewDemo.CommonControls.ImagePartSelector();
		this.panel1.SuspendLayout();
		this.panelSettings.SuspendLayout();
		this.SuspendLayout();
		// 
		// openFileDialog
		// 
		this.openFileDialog.Filter = "Images|*.jpg;*.tif;*.png;*.bmp";
		this.openFileDialog.Title = "Pick Image to Scale";
		// 
		// simpleToolTip
		// 
		this.simpleToolTip.AutoPopDelay = 5000;
		this.simpleToolTip.InitialDelay = 1000;
		this.simpleToolTip.ReshowDelay = 1000;
		// 
		// buttonBulk
		// 
		this.buttonBulk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonBulk.Color = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(79)))), ((int)(((byte)(96)))));
		this.buttonBulk.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(99)))), ((int)(((byte)(116)))));
		this.buttonBulk.Icon = global::NewDemo.Properties.Resources.bulk;
		this.buttonBulk.Location = new System.Drawing.Point(952, 82);
		this.buttonBulk.Name = "buttonBulk";
		this.buttonBulk.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
		this.buttonBulk.Size = new System.Drawing.Size(52, 52);
		this.buttonBulk.TabIndex = 21;
		this.buttonBulk.TabStop = false;
		this.simpleToolTip.SetToolTip(this.buttonBulk, "Bulk Processing");
		this.buttonBulk.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.buttonBulk_Pressed);
		// 
		// mode4Button
		// 
		this.mode4Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.mode4Button.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
		this.mode4Button.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
		this.mode4Button.Icon = global::NewDemo.Properties.Resources.mode4;
		this.mode4Button.Location = new System.Drawing.Point(756, 165);
		this.mode4Button.Name = "mode4Button";
		this.mode4Button.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(126)))), ((int)(((byte)(143)))));
		this.mode4Button.Size = new System.Drawing.Size(121, 42);
		this.mode4Button.TabIndex = 31;
		this.mode4Button.Tag = "3";
		this.simpleToolTip.SetToolTip(this.mode4Button, "Sizing Mode: Target Size & Scaling");
		this.mode4Button.Visible = false;
		this.mode4Button.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.modeButton_pressed);
		// 
		// mode3Button
		// 
		this.mode3Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.mode3Button.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
		this.mode3Button.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
		this.mode3Button.Icon = global::NewDemo.Properties.Resources.mode3;
		this.mode3Button.Location = new System.Drawing.Point(756, 211);
		this.mode3Button.Name = "mode3Button";
		this.mode3Button.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(126)))), ((int)(((byte)(143)))));
		this.mode3Button.Size = new System.Drawing.Size(121, 42);
		this.mode3Button.TabIndex = 31;
		this.mode3Button.Tag = "2";
		this.simpleToolTip.SetToolTip(this.mode3Button, "Sizing Mode: Strict Target Size & Selection");
		this.mode3Button.Visible = false;
		this.mode3Button.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.modeButton_pressed);
		// 
		// mode2Button
		// 
		this.mode2Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.mode2Button.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
		this.mode2Button.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
		this.mode2Button.Icon = global::NewDemo.Properties.Resources.mode2;
		this.mode2Button.Location = new System.Drawing.Point(883, 211);
		this.mode2Button.Name = "mode2Button";
		this.mode2Button.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(126)))), ((int)(((byte)(143)))));
		this.mode2Button.Size = new System.Drawing.Size(121, 42);
		this.mode2Button.TabIndex = 31;
		this.mode2Button.Tag = "1";
		this.simpleToolTip.SetToolTip(this.mode2Button, "Sizing Mode: Strict Selection & Target Size");
		this.mode2Button.Visible = false;
		this.mode2Button.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.modeButton_pressed);
		// 
		// mode1Button
		// 
		this.mode1Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.mode1Button.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
		this.mode1Button.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
		this.mode1Button.Icon = global::NewDemo.Properties.Resources.mode1;
		this.mode1Button.Location = new System.Drawing.Point(883, 165);
		this.mode1Button.Name = "mode1Button";
		this.mode1Button.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(126)))), ((int)(((byte)(143)))));
		this.mode1Button.Size = new System.Drawing.Size(121, 42);
		this.mode1Button.TabIndex = 31;
		this.mode1Button.Tag = "0";
		this.simpleToolTip.SetToolTip(this.mode1Button, "Sizing Mode: Selection & Scaling");
		this.mode1Button.Visible = false;
		this.mode1Button.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.modeButton_pressed);
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.mode4Button);
		this.panel1.Controls.Add(this.mode3Button);
		this.panel1.Controls.Add(this.mode2Button);
		this.panel1.Controls.Add(this.mode1Button);
		this.panel1.Controls.Add(this.panelSettings);
		this.panel1.Controls.Add(this.labelCredit);
		this.panel1.Controls.Add(this.buttonInfo);
		this.panel1.Controls.Add(this.buttonNext);
		this.panel1.Controls.Add(this.labelSizingModeHelp);
		this.panel1.Controls.Add(this.buttonExample3);
		this.panel1.Controls.Add(this.buttonExample2);
		this.panel1.Controls.Add(this.buttonExample1);
		this.panel1.Controls.Add(this.buttonBulk);
		this.panel1.Controls.Add(this.buttonLoadFile);
		this.panel1.Controls.Add(this.buttonLoadClipboard);
		this.panel1.Controls.Add(this.cropSelector);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Location = new System.Drawing.Point(0, 0);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(1024, 600);
		this.panel1.TabIndex = 19;
		// 
		// panelSettings
		// 
		this.panelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.panelSettings.Color = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
		this.panelSettings.Controls.Add(this.textBoxFactor);
		this.panelSettings.Controls.Add(this.label3);
		this.panelSettings.Controls.Add(this.label4);
		this.panelSettings.Controls.Add(this.label2);
		this.panelSettings.Controls.Add(this.textBoxWidth);
		this.panelSettings.Controls.Add(this.label1);
		this.panelSettings.Controls.Add(this.textBoxHeight);
		this.panelSettings.Location = new System.Drawing.Point(756, 358);
		this.panelSettings.Name = "panelSettings";
		this.panelSettings.Size = new System.Drawing.Size(248, 116);
		this.panelSettings.TabIndex = 29;
		this.panelSettings.Visible = false;
		// 
		// textBoxFactor
		// 
		this.textBoxFactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
		this.textBoxFactor.Location = new System.Drawing.Point(102, 64);
		this.textBoxFactor.Margin = new System.Windows.Forms.Padding(2);
		this.textBoxFactor.Name = "textBoxFactor";
		this.textBoxFactor.Size = new System.Drawing.Size(54, 23);
		this.textBoxFactor.TabIndex = 3;
		this.textBoxFactor.TextChanged += new System.EventHandler(this.textBoxFactor_TextChanged);
		this.textBoxFactor.Enter += new System.EventHandler(this.textBoxFactor_Enter);
		// 
		// label3
		// 
		this.label3.AutoSize = true;
		this.label3.BackColor = System.Drawing.Color.Transparent;
		this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
		this.label3.ForeColor = System.Drawing.Color.Silver;
		this.label3.Location = new System.Drawing.Point(158, 67);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(20, 17);
		this.label3.TabIndex = 13;
		this.label3.Text = "%";
		// 
		// label4
		// 
		this.label4.AutoSize = true;
		this.label4.BackColor = System.Drawing.Color.Transparent;
		this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
		this.label4.ForeColor = System.Drawing.Color.Silver;
		this.label4.Location = new System.Drawing.Point(12, 67);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(54, 17);
		this.label4.TabIndex = 13;
		this.label4.Text = "Scaling";
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.BackColor = System.Drawing.Color.Transparent;
		this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
		this.label2.ForeColor = System.Drawing.Color.Silver;
		this.label2.Location = new System.Drawing.Point(158, 32);
		this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(16, 17);
		this.label2.TabIndex = 11;
		this.label2.Text = "×";
		// 
		// textBoxWidth
		// 
		this.textBoxWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
		this.textBoxWidth.Location = new System.Drawing.Point(102, 29);
		this.textBoxWidth.Margin = new System.Windows.Forms.Padding(2);
		this.textBoxWidth.Name = "textBoxWidth";
		this.textBoxWidth.Size = new System.Drawing.Size(54, 23);
		this.textBoxWidth.TabIndex = 1;
		this.textBoxWidth.TextChanged += new System.EventHandler(this.textBoxWidth_TextChanged);
		this.textBoxWidth.Enter += new System.EventHandler(this.textBoxWidth_Enter);
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.BackColor = System.Drawing.Color.Transparent;
		this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
		this.label1.ForeColor = System.Drawing.Color.Silver;
		this.label1.Location = new System.Drawing.Point(12, 32);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(81, 17);
		this.label1.TabIndex = 0;
		this.label1.Text = "Target Size";
		// 
		// textBoxHeight
		// 
		this.textBoxHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
		this.textBoxHeight.Location = new System.Drawing.Point(175, 29);
		this.textBoxHeight.Margin = new System.Windows.Forms.Padding(2);
		this.textBoxHeight.Name = "textBoxHeight";
		this.textBoxHeight.Size = new System.Drawing.Size(54, 23);
		this.textBoxHeight.TabIndex = 2;
		this.textBoxHeight.TextChanged += new System.EventHandler(this.textBoxHeight_TextChanged);
		this.textBoxHeight.Enter += new System.EventHandler(this.textBoxHeight_Enter);
		// 
		// labelCredit
		// 
		this.labelCredit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.labelCredit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
		this.labelCredit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(174)))), ((int)(((byte)(196)))));
		this.labelCredit.Location = new System.Drawing.Point(108, 567);
		this.labelCredit.Name = "labelCredit";
		this.labelCredit.Size = new System.Drawing.Size(572, 23);
		this.labelCredit.TabIndex = 28;
		this.labelCredit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// buttonInfo
		// 
		this.buttonInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonInfo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
		this.buttonInfo.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
		this.buttonInfo.Icon = global::NewDemo.Properties.Resources.info;
		this.buttonInfo.Location = new System.Drawing.Point(952, 24);
		this.buttonInfo.Name = "buttonInfo";
		this.buttonInfo.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
		this.buttonInfo.Size = new System.Drawing.Size(52, 52);
		this.buttonInfo.TabIndex = 27;
		this.buttonInfo.TabStop = false;
		this.buttonInfo.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.buttonInfo_Pressed);
		// 
		// buttonNext
		// 
		this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonNext.Color = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
		this.buttonNext.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(106)))), ((int)(((byte)(162)))));
		this.buttonNext.Icon = global::NewDemo.Properties.Resources.next;
		this.buttonNext.Location = new System.Drawing.Point(940, 515);
		this.buttonNext.Name = "buttonNext";
		this.buttonNext.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
		this.buttonNext.Size = new System.Drawing.Size(64, 64);
		this.buttonNext.TabIndex = 18;
		this.buttonNext.TabStop = false;
		this.buttonNext.Visible = false;
		this.buttonNext.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.buttonNext_Pressed);
		// 
		// labelSizingModeHelp
		// 
		this.labelSizingModeHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.labelSizingModeHelp.BackColor = System.Drawing.Color.Transparent;
		this.labelSizingModeHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
		this.labelSizingModeHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(174)))), ((int)(((byte)(196)))));
		this.labelSizingModeHelp.Location = new System.Drawing.Point(756, 263);
		this.labelSizingModeHelp.Name = "labelSizingModeHelp";
		this.labelSizingModeHelp.Size = new System.Drawing.Size(248, 81);
		this.labelSizingModeHelp.TabIndex = 0;
		this.labelSizingModeHelp.Visible = false;
		// 
		// buttonExample3
		// 
		this.buttonExample3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
		this.buttonExample3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
		this.buttonExample3.Icon = global::NewDemo.Properties.Resources.ex3icon;
		this.buttonExample3.Location = new System.Drawing.Point(20, 388);
		this.buttonExample3.Name = "buttonExample3";
		this.buttonExample3.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
		this.buttonExample3.Size = new System.Drawing.Size(52, 52);
		this.buttonExample3.TabIndex = 23;
		this.buttonExample3.TabStop = false;
		this.buttonExample3.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.buttonExample3_Pressed);
		// 
		// buttonExample2
		// 
		this.buttonExample2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
		this.buttonExample2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
		this.buttonExample2.Icon = global::NewDemo.Properties.Resources.ex2icon;
		this.buttonExample2.Location = new System.Drawing.Point(20, 330);
		this.buttonExample2.Name = "buttonExample2";
		this.buttonExample2.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
		this.buttonExample2.Size = new System.Drawing.Size(52, 52);
		this.buttonExample2.TabIndex = 24;
		this.buttonExample2.TabStop = false;
		this.buttonExample2.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.buttonExample2_Pressed);
		// 
		// buttonExample1
		// 
		this.buttonExample1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(84)))), ((int)(((byte)(96)))));
		this.buttonExample1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(104)))), ((int)(((byte)(116)))));
		this.buttonExample1.Icon = global::NewDemo.Properties.Resources.ex1icon;
		this.buttonExample1.Location = new System.Drawing.Point(20, 272);
		this.buttonExample1.Name = "buttonExample1";
		this.buttonExample1.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
		this.buttonExample1.Size = new System.Drawing.Size(52, 52);
		this.buttonExample1.TabIndex = 25;
		this.buttonExample1.TabStop = false;
		this.buttonExample1.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.buttonExample1_Pressed);
		// 
		// buttonLoadFile
		// 
		this.buttonLoadFile.Color = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
		this.buttonLoadFile.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(106)))), ((int)(((byte)(162)))));
		this.buttonLoadFile.Icon = global::NewDemo.Properties.Resources.loadfile;
		this.buttonLoadFile.Location = new System.Drawing.Point(20, 157);
		this.buttonLoadFile.Name = "buttonLoadFile";
		this.buttonLoadFile.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
		this.buttonLoadFile.Size = new System.Drawing.Size(64, 64);
		this.buttonLoadFile.TabIndex = 21;
		this.buttonLoadFile.TabStop = false;
		this.buttonLoadFile.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.buttonLoadFile_Pressed);
		// 
		// buttonLoadClipboard
		// 
		this.buttonLoadClipboard.Color = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
		this.buttonLoadClipboard.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(106)))), ((int)(((byte)(162)))));
		this.buttonLoadClipboard.Icon = global::NewDemo.Properties.Resources.loadclip;
		this.buttonLoadClipboard.Location = new System.Drawing.Point(20, 85);
		this.buttonLoadClipboard.Name = "buttonLoadClipboard";
		this.buttonLoadClipboard.PressedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
		this.buttonLoadClipboard.Size = new System.Drawing.Size(64, 64);
		this.buttonLoadClipboard.TabIndex = 22;
		this.buttonLoadClipboard.TabStop = false;
		this.buttonLoadClipboard.Pressed += new System.Action<NewDemo.CommonControls.ThemeButton>(this.buttonLoadClipboard_Pressed);
		// 
		// cropSelector
		// 
		this.cropSelector.AlignToBottom = false;
		this.cropSelector.AlignToRight = false;
		this.cropSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.cropSelector.FixedAspectRatio = 0;
		this.cropSelector.FrameToEdgeMargin = 0;
		this.cropSelector.Image = null;
		this.cropSelector.ImageRect = null;
		this.cropSelector.Location = new System.Drawing.Point(108, 12);
		this.cropSelector.Margin = new System.Windows.Forms.Padding(2);
		this.cropSelector.Mode = NewDemo.CommonControls.ImagePartSelector.ControlMode.FullControl;
		this.cropSelector.Name = "cropSelector";
		this.cropSelector.SelectionRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
		this.cropSelector.ShowSelection = false;
		this.cropSelector.Size = new System.Drawing.Size(617, 576);
		this.cropSelector.TabIndex = 19;
		this.cropSelector.SelectionChanging += new System.Action<NewDemo.CommonControls.ImagePartSelector, System.Drawing.Rectangle>(this.cropSelector_SelectionChanging);
		// 
		// SetupPage
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		this.Controls.Add(this.panel1);
		this.Margin = new System.Windows.Forms.Padding(2);
		this.Name = "SetupPage";
		this.Size = new System.Drawing.Size(1024, 600);
		this.VisibleChanged += new System.EventHandler(this.SetupPage_VisibleChanged);
		this.panel1.ResumeLayout(false);
		this.panelSettings.ResumeLayout(false);
		this.panelSettings.PerformLayout();
		this.ResumeLayout(false);
	}
	#endregion

	ToolTip simpleToolTip;
	OpenFileDialog openFileDialog;
	Panel panel1;
	// controls
	ThemeButton buttonNext;
	TextBox textBoxFactor;
	Label label4;
	TextBox textBoxWidth;
	ImagePartSelector cropSelector;
	TextBox textBoxHeight;
	Label label1;
	Label label2;
	Label label3;
	ThemeButton buttonExample3;
	ThemeButton buttonExample2;
	ThemeButton buttonExample1;
	ThemeButton buttonLoadFile;
	ThemeButton buttonLoadClipboard;
	ThemeButton buttonInfo;
	Label labelCredit;
	ColoredPanel panelSettings;
	ThemeButton buttonBulk;
	// sizing mode controls
	Label labelSizingModeHelp;
	RoundedRectButton mode1Button;
	RoundedRectButton mode4Button;
	RoundedRectButton mode3Button;
	RoundedRectButton mode2Button;
	// colors
	static readonly Color inputBack = Color.White;
	static readonly Color noInputBack = Color.LightSteelBlue;
	static readonly Color goodInputColor = Color.Black;
	static readonly Color badInputColor = Color.FromArgb(0xC0, 0x00, 0x30);
}}
