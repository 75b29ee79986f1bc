using System.ComponentModel;
using System.Windows.Forms;

namespace NewDemo
{
  partial class ComparisonAlgoPresenter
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
      this.comboBoxAlgo = new System.Windows.Forms.ComboBox();
      this.labelHeader = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // comboBoxAlgo
      // 
      this.comboBoxAlgo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxAlgo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.comboBoxAlgo.FormattingEnabled = true;
      this.comboBoxAlgo.Location = new System.Drawing.Point(16, 39);
      this.comboBoxAlgo.Margin = new System.Windows.Forms.Padding(2);
      this.comboBoxAlgo.Name = "comboBoxAlgo";
      this.comboBoxAlgo.Size = new System.Drawing.Size(253, 24);
      this.comboBoxAlgo.TabIndex = 3;
      this.comboBoxAlgo.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlgo_SelectedIndexChanged);
      // 
      // labelHeader
      // 
      this.labelHeader.AutoSize = true;
      this.labelHeader.BackColor = System.Drawing.Color.Transparent;
      this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
      this.labelHeader.ForeColor = System.Drawing.Color.Silver;
      this.labelHeader.Location = new System.Drawing.Point(16, 16);
      this.labelHeader.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.labelHeader.Name = "labelHeader";
      this.labelHeader.Size = new System.Drawing.Size(201, 17);
      this.labelHeader.TabIndex = 2;
      this.labelHeader.Text = "Result of Conventional Method";
      // 
      // ComparisonAlgoPresenter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labelHeader);
      this.Controls.Add(this.comboBoxAlgo);
      this.Name = "ComparisonAlgoPresenter";
      this.Controls.SetChildIndex(this.comboBoxAlgo, 0);
      this.Controls.SetChildIndex(this.labelHeader, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private ComboBox comboBoxAlgo;
    private Label labelHeader;
  }
}
