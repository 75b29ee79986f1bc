using System.ComponentModel;
using System.Windows.Forms;

namespace NewDemo
{
  partial class MainForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.labelInfo = new System.Windows.Forms.Label();
      this.previewPage = new PreviewPage();
      this.setupPage = new SetupPage();
      this.SuspendLayout();
      // 
      // labelInfo
      // 
      this.labelInfo.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
      this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(174)))), ((int)(((byte)(196)))));
      this.labelInfo.Location = new System.Drawing.Point(20, 605);
      this.labelInfo.Name = "labelInfo";
      this.labelInfo.Size = new System.Drawing.Size(541, 96);
      this.labelInfo.TabIndex = 20;
      this.labelInfo.Text = resources.GetString("labelInfo.Text");
      // 
      // previewPage
      // 
      this.previewPage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
      this.previewPage.Location = new System.Drawing.Point(0, 0);
      this.previewPage.Margin = new System.Windows.Forms.Padding(2);
      this.previewPage.Name = "previewPage";
      this.previewPage.Size = new System.Drawing.Size(1069, 730);
      this.previewPage.TabIndex = 1;
      this.previewPage.Visible = false;
      // 
      // setupPage
      // 
      this.setupPage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
      this.setupPage.Location = new System.Drawing.Point(0, 0);
      this.setupPage.Margin = new System.Windows.Forms.Padding(2);
      this.setupPage.Name = "setupPage";
      this.setupPage.Size = new System.Drawing.Size(1069, 730);
      this.setupPage.TabIndex = 0;
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(62)))), ((int)(((byte)(72)))));
      this.ClientSize = new System.Drawing.Size(1069, 730);
      this.Controls.Add(this.labelInfo);
      this.Controls.Add(this.previewPage);
      this.Controls.Add(this.setupPage);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(1024, 720);
      this.Name = "MainForm";
      this.Text = "A Sharper Scaling";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
      this.ResumeLayout(false);

    }
  
    private SetupPage setupPage;
    private PreviewPage previewPage;
    private Label labelInfo;
  }
}
