using System.ComponentModel;
using System.Windows.Forms;

namespace NewDemo
{
  partial class AboutDialog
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
      this.labelName = new System.Windows.Forms.Label();
      this.labelAuthor = new System.Windows.Forms.Label();
      this.labelLicense = new System.Windows.Forms.Label();
      this.buttonOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // labelName
      // 
      this.labelName.AutoSize = true;
      this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelName.Location = new System.Drawing.Point(20, 20);
      this.labelName.Name = "labelName";
      this.labelName.Size = new System.Drawing.Size(220, 24);
      this.labelName.TabIndex = 0;
      this.labelName.Text = "A Sharper Scaling 1.1";
      // 
      // labelAuthor
      // 
      this.labelAuthor.AutoSize = true;
      this.labelAuthor.Location = new System.Drawing.Point(20, 64);
      this.labelAuthor.Name = "labelAuthor";
      this.labelAuthor.Size = new System.Drawing.Size(280, 17);
      this.labelAuthor.TabIndex = 1;
      this.labelAuthor.Text = "Technology and programming by Alex Example.";
      // 
      // labelLicense
      // 
      this.labelLicense.AutoSize = true;
      this.labelLicense.Location = new System.Drawing.Point(20, 90);
      this.labelLicense.Name = "labelLicense";
      this.labelLicense.Size = new System.Drawing.Size(440, 17);
      this.labelLicense.TabIndex = 2;
      this.labelLicense.Text = "This software is released under the Creative Commons by-nd license.";
      // 
      // buttonOK
      // 
      this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(90)))), ((int)(((byte)(146)))));
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.buttonOK.ForeColor = System.Drawing.Color.White;
      this.buttonOK.Location = new System.Drawing.Point(390, 130);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(80, 30);
      this.buttonOK.TabIndex = 3;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = false;
      // 
      // AboutDialog
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(62)))), ((int)(((byte)(72)))));
      this.ClientSize = new System.Drawing.Size(490, 180);
      this.Controls.Add(this.labelName);
      this.Controls.Add(this.labelAuthor);
      this.Controls.Add(this.labelLicense);
      this.Controls.Add(this.buttonOK);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(174)))), ((int)(((byte)(196)))));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AboutDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "About A Sharper Scaling";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private Label labelName;
    private Label labelAuthor;
    private Label labelLicense;
    private Button buttonOK;
  }
}
