using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalteTec.GISControl
{
    public partial class PreviewControl : UserControl
    {
        /// <summary>
        /// Native view pointer; null whenever no view exists, and every public member checks it
        /// before use.
        /// </summary>
        private unsafe CPreView* m_pPreView;
        private ToolNativeInterface m_toolcallback;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PreviewControl";
            this.Size = new Size(269, 254);
            this.Load += new EventHandler(this.PreviewControl_Load);
            this.SizeChanged += new EventHandler(this.PreviewControl_SizeChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 释放资源.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The finally block makes sure the base control is disposed even when releasing
                // the native view throws.
                ReleaseView();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
