using System.ComponentModel;
using System.Windows.Forms;

namespace NewDemo
{
  partial class BulkProcessingDialog
  {
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null) components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.labelSource = new System.Windows.Forms.Label();
      this.textBoxSource = new System.Windows.Forms.TextBox();
      this.buttonBrowseSource = new System.Windows.Forms.Button();
      this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
      this.labelOutput = new System.Windows.Forms.Label();
      this.textBoxOutput = new System.Windows.Forms.TextBox();
      this.buttonBrowseOutput = new System.Windows.Forms.Button();
      this.labelMode = new System.Windows.Forms.Label();
      this.comboBoxMode = new System.Windows.Forms.ComboBox();
      this.numericValue = new System.Windows.Forms.NumericUpDown();
      this.labelFormat = new System.Windows.Forms.Label();
      this.comboBoxFormat = new System.Windows.Forms.ComboBox();
      this.buttonStart = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonClose = new System.Windows.Forms.Button();
      this.labelProgress = new System.Windows.Forms.Label();
      this.textBoxReport = new System.Windows.Forms.TextBox();
      this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      ((System.ComponentModel.ISupportInitialize)(this.numericValue)).BeginInit();
      this.SuspendLayout();
      // 
      // labelSource
      // 
      this.labelSource.AutoSize = true;
      this.labelSource.Location = new System.Drawing.Point(20, 20);
      this.labelSource.Name = "labelSource";
      this.labelSource.Size = new System.Drawing.Size(100, 17);
      this.labelSource.TabIndex = 0;
      this.labelSource.Text = "Source folder:";
      // 
      // textBoxSource
      // 
      this.textBoxSource.Location = new System.Drawing.Point(20, 42);
      this.textBoxSource.Name = "textBoxSource";
      this.textBoxSource.Size = new System.Drawing.Size(420, 23);
      this.textBoxSource.TabIndex = 1;
      // 
      // buttonBrowseSource
      // 
      this.buttonBrowseSource.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
      this.buttonBrowseSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonBrowseSource.ForeColor = System.Drawing.Color.White;
      this.buttonBrowseSource.Location = new System.Drawing.Point(450, 39);
      this.buttonBrowseSource.Name = "buttonBrowseSource";
      this.buttonBrowseSource.Size = new System.Drawing.Size(80, 30);
      this.buttonBrowseSource.TabIndex = 2;
      this.buttonBrowseSource.Text = "Browse...";
      this.buttonBrowseSource.UseVisualStyleBackColor = false;
      this.buttonBrowseSource.Click += new System.EventHandler(this.buttonBrowseSource_Click);
      // 
      // checkBoxOverwrite
      // 
      this.checkBoxOverwrite.AutoSize = true;
      this.checkBoxOverwrite.Location = new System.Drawing.Point(20, 78);
      this.checkBoxOverwrite.Name = "checkBoxOverwrite";
      this.checkBoxOverwrite.Size = new System.Drawing.Size(220, 21);
      this.checkBoxOverwrite.TabIndex = 3;
      this.checkBoxOverwrite.Text = "Overwrite the source files";
      this.checkBoxOverwrite.CheckedChanged += new System.EventHandler(this.checkBoxOverwrite_CheckedChanged);
      // 
      // labelOutput
      // 
      this.labelOutput.AutoSize = true;
      this.labelOutput.Location = new System.Drawing.Point(20, 110);
      this.labelOutput.Name = "labelOutput";
      this.labelOutput.Size = new System.Drawing.Size(100, 17);
      this.labelOutput.TabIndex = 4;
      this.labelOutput.Text = "Output folder:";
      // 
      // textBoxOutput
      // 
      this.textBoxOutput.Location = new System.Drawing.Point(20, 132);
      this.textBoxOutput.Name = "textBoxOutput";
      this.textBoxOutput.Size = new System.Drawing.Size(420, 23);
      this.textBoxOutput.TabIndex = 5;
      // 
      // buttonBrowseOutput
      // 
      this.buttonBrowseOutput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
      this.buttonBrowseOutput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonBrowseOutput.ForeColor = System.Drawing.Color.White;
      this.buttonBrowseOutput.Location = new System.Drawing.Point(450, 129);
      this.buttonBrowseOutput.Name = "buttonBrowseOutput";
      this.buttonBrowseOutput.Size = new System.Drawing.Size(80, 30);
      this.buttonBrowseOutput.TabIndex = 6;
      this.buttonBrowseOutput.Text = "Browse...";
      this.buttonBrowseOutput.UseVisualStyleBackColor = false;
      this.buttonBrowseOutput.Click += new System.EventHandler(this.buttonBrowseOutput_Click);
      // 
      // labelMode
      // 
      this.labelMode.AutoSize = true;
      this.labelMode.Location = new System.Drawing.Point(20, 174);
      this.labelMode.Name = "labelMode";
      this.labelMode.Size = new System.Drawing.Size(60, 17);
      this.labelMode.TabIndex = 7;
      this.labelMode.Text = "Sizing:";
      // 
      // comboBoxMode
      // 
      this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxMode.FormattingEnabled = true;
      this.comboBoxMode.Items.AddRange(new object[] {
            "Scaling in percent",
            "Width in pixels",
            "Height in pixels"});
      this.comboBoxMode.Location = new System.Drawing.Point(100, 171);
      this.comboBoxMode.Name = "comboBoxMode";
      this.comboBoxMode.Size = new System.Drawing.Size(180, 24);
      this.comboBoxMode.TabIndex = 8;
      // 
      // numericValue
      // 
      this.numericValue.Location = new System.Drawing.Point(290, 172);
      this.numericValue.Maximum = new decimal(new int[] {
            40000,
            0,
            0,
            0});
      this.numericValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericValue.Name = "numericValue";
      this.numericValue.Size = new System.Drawing.Size(90, 23);
      this.numericValue.TabIndex = 9;
      // 
      // labelFormat
      // 
      this.labelFormat.AutoSize = true;
      this.labelFormat.Location = new System.Drawing.Point(20, 210);
      this.labelFormat.Name = "labelFormat";
      this.labelFormat.Size = new System.Drawing.Size(60, 17);
      this.labelFormat.TabIndex = 10;
      this.labelFormat.Text = "Format:";
      // 
      // comboBoxFormat
      // 
      this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxFormat.FormattingEnabled = true;
      this.comboBoxFormat.Items.AddRange(new object[] {
            "Same as source",
            "JPEG",
            "TIFF",
            "PNG"});
      this.comboBoxFormat.Location = new System.Drawing.Point(100, 207);
      this.comboBoxFormat.Name = "comboBoxFormat";
      this.comboBoxFormat.Size = new System.Drawing.Size(180, 24);
      this.comboBoxFormat.TabIndex = 11;
      // 
      // buttonStart
      // 
      this.buttonStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
      this.buttonStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonStart.ForeColor = System.Drawing.Color.White;
      this.buttonStart.Location = new System.Drawing.Point(270, 248);
      this.buttonStart.Name = "buttonStart";
      this.buttonStart.Size = new System.Drawing.Size(80, 30);
      this.buttonStart.TabIndex = 12;
      this.buttonStart.Text = "Start";
      this.buttonStart.UseVisualStyleBackColor = false;
      this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
      this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonCancel.ForeColor = System.Drawing.Color.White;
      this.buttonCancel.Location = new System.Drawing.Point(360, 248);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(80, 30);
      this.buttonCancel.TabIndex = 13;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = false;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonClose
      // 
      this.buttonClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
      this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonClose.ForeColor = System.Drawing.Color.White;
      this.buttonClose.Location = new System.Drawing.Point(450, 248);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(80, 30);
      this.buttonClose.TabIndex = 14;
      this.buttonClose.Text = "Close";
      this.buttonClose.UseVisualStyleBackColor = false;
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      // 
      // labelProgress
      // 
      this.labelProgress.AutoSize = true;
      this.labelProgress.Location = new System.Drawing.Point(20, 290);
      this.labelProgress.Name = "labelProgress";
      this.labelProgress.Size = new System.Drawing.Size(300, 17);
      this.labelProgress.TabIndex = 15;
      this.labelProgress.Text = "";
      // 
      // textBoxReport
      // 
      this.textBoxReport.Location = new System.Drawing.Point(20, 314);
      this.textBoxReport.Multiline = true;
      this.textBoxReport.Name = "textBoxReport";
      this.textBoxReport.ReadOnly = true;
      this.textBoxReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.textBoxReport.Size = new System.Drawing.Size(510, 120);
      this.textBoxReport.TabIndex = 16;
      // 
      // BulkProcessingDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(62)))), ((int)(((byte)(72)))));
      this.ClientSize = new System.Drawing.Size(550, 454);
      this.Controls.Add(this.labelSource);
      this.Controls.Add(this.textBoxSource);
      this.Controls.Add(this.buttonBrowseSource);
      this.Controls.Add(this.checkBoxOverwrite);
      this.Controls.Add(this.labelOutput);
      this.Controls.Add(this.textBoxOutput);
      this.Controls.Add(this.buttonBrowseOutput);
      this.Controls.Add(this.labelMode);
      this.Controls.Add(this.comboBoxMode);
      this.Controls.Add(this.numericValue);
      this.Controls.Add(this.labelFormat);
      this.Controls.Add(this.comboBoxFormat);
      this.Controls.Add(this.buttonStart);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonClose);
      this.Controls.Add(this.labelProgress);
      this.Controls.Add(this.textBoxReport);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(174)))), ((int)(((byte)(196)))));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BulkProcessingDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Bulk Processing";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BulkProcessingDialog_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.numericValue)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private Label labelSource;
    private TextBox textBoxSource;
    private Button buttonBrowseSource;
    private CheckBox checkBoxOverwrite;
    private Label labelOutput;
    private TextBox textBoxOutput;
    private Button buttonBrowseOutput;
    private Label labelMode;
    private ComboBox comboBoxMode;
    private NumericUpDown numericValue;
    private Label labelFormat;
    private ComboBox comboBoxFormat;
    private Button buttonStart;
    private Button buttonCancel;
    private Button buttonClose;
    private Label labelProgress;
    private TextBox textBoxReport;
    private FolderBrowserDialog folderBrowserDialog;
  }
}
