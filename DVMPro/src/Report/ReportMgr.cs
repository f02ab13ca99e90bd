/*
 * User control for viewing reports. Its layout sets only the font-based scaling, the control name
 * and a 1075×542 size. It declares two event handlers with empty bodies.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DVMPro.Report
{
    /// <summary>
    /// Basic ToolBar에서 사용하고 있음. 보고서 보는 기능.
    /// </summary>
    public class ReportMgr : UserControl
    {
        private System.ComponentModel.IContainer components;

        public ReportMgr()
        {
            InitializeComponent();
        }

        private void reportDocument1_InitReport(object sender, EventArgs e)
        {

        }

        private void crystalReportViewer1_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in the code shown, so this check avoids disposing null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ReportMgr";
            this.Size = new System.Drawing.Size(1075, 542);
            this.ResumeLayout(false);
        }
    }
}
