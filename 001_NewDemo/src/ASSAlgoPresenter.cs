/*
 * Windows Forms presenter that gives its base class an algorithm object wrapping a Scaler, and
 * keeps a header label in step with the presenter state and the compare setting. Apply forwards
 * each request to the Scaler with Job.TargetSize, and Release calls the base Release before
 * releasing the Scaler.
 */
using System.Windows.Forms;


namespace NewDemo
{
    public class ASSAlgoPresenter : NewDemo.AlgoPresenter
    {
        class ASSAlgo : AlgoPresenter.IAlgo
        {
            public readonly Scaler Scaler = new Scaler();

            public void Apply(System.Drawing.Bitmap source, System.Drawing.Bitmap target, System.Drawing.Rectangle sourceRect)
            {
                Scaler.Apply(ref source, ref target, sourceRect, Job.TargetSize, false);
            }
        }

        private ASSAlgo algo = new ASSAlgo();

        public ASSAlgoPresenter()
        {
            InitializeComponent();
        }

        protected override NewDemo.AlgoPresenter.IAlgo CurrentAlgo
        {
            get { return algo; }
        }

        public override void Release()
        {
            base.Release();
            algo.Scaler.Release();
        }

        protected override void SetUiToState()
        {
            base.SetUiToState();
            // The header is hidden only in the Failed state and shown in every other state.
            labelHeader.Visible = !(State == NewDemo.AlgoPresenter.AlgoPresenterState.Failed);
        }

        public override void ApplyCompareSetting()
        {
            // A compare value of 0 selects the generic caption, and any other value shows the
            // algorithm's name.
            labelHeader.Text = Settings.Num[Settings.Compare] == 0 ? "Result Preview" : "Result of  A Sharper Scaling";
        }

        protected override void Dispose(bool disposing)
        {
            // The inherited closed flag is set before the components and the base are disposed.
            closed = true;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelHeader;


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = System.Drawing.Color.Silver;
            this.labelHeader.Location = new System.Drawing.Point(16, 16);
            this.labelHeader.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(186, 17);
            this.labelHeader.TabIndex = 3;
            this.labelHeader.Text = "Result of  A Sharper Scaling";
            // 
            // ASSAlgoPresenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelHeader);
            this.Name = "ASSAlgoPresenter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
