/*
 * Borderless progress window shown centred on screen and hidden from the taskbar. It shows a
 * heading label over a continuously animated activity indicator, and a smaller message label
 * below. The constructor stores a message, and the Load handler later copies it into the heading
 * label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraActivityIndicator;
using Infragistics.Win.UltraWinProgressBar;

namespace DVMPro.Report
{
    /// <summary>
    /// Progress 창을 볼 수 있음. 
    /// </summary>
    public class frmProgress : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private UltraLabel ultraLabel1;
        private UltraActivityIndicator ultraActivityIndicator1;
        /// <summary>
        /// Prog starts hidden and sits where the activity indicator is drawn. Prog and lblMessage
        /// are internal so other code in the assembly can show the bar or set text.
        /// </summary>
        internal UltraProgressBar Prog;
        internal UltraLabel lblMessage;
        private string Message;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.ultraLabel1 = new UltraLabel();
            this.ultraActivityIndicator1 = new UltraActivityIndicator();
            this.Prog = new UltraProgressBar();
            this.lblMessage = new UltraLabel();
            this.SuspendLayout();
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Font = new System.Drawing.Font("돋움", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ultraLabel1.Location = new System.Drawing.Point(12, 11);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(601, 23);
            this.ultraLabel1.TabIndex = 1;
            this.ultraLabel1.Text = "The process of report creating...Only moment to wait.";
            // 
            // ultraActivityIndicator1
            // 
            this.ultraActivityIndicator1.AnimationEnabled = true;
            this.ultraActivityIndicator1.AnimationSpeed = 200;
            this.ultraActivityIndicator1.CausesValidation = true;
            this.ultraActivityIndicator1.Location = new System.Drawing.Point(12, 40);
            this.ultraActivityIndicator1.MarqueeAnimationStyle = Infragistics.Win.UltraActivityIndicator.MarqueeAnimationStyle.Continuous;
            this.ultraActivityIndicator1.Name = "ultraActivityIndicator1";
            this.ultraActivityIndicator1.Size = new System.Drawing.Size(601, 23);
            this.ultraActivityIndicator1.TabIndex = 2;
            this.ultraActivityIndicator1.TabStop = true;
            this.ultraActivityIndicator1.ViewStyle = Infragistics.Win.UltraActivityIndicator.ActivityIndicatorViewStyle.Aero;
            // 
            // Prog
            // 
            this.Prog.Location = new System.Drawing.Point(12, 29);
            this.Prog.Name = "Prog";
            this.Prog.Size = new System.Drawing.Size(601, 23);
            this.Prog.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.SegmentedPartial;
            this.Prog.TabIndex = 3;
            this.Prog.Text = "[Formatted]";
            this.Prog.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("돋움", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblMessage.Location = new System.Drawing.Point(12, 69);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(601, 15);
            this.lblMessage.TabIndex = 4;
            // 
            // frmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(625, 94);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.Prog);
            this.Controls.Add(this.ultraActivityIndicator1);
            this.Controls.Add(this.ultraLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmProgress_FormClosed);
            this.Load += new System.EventHandler(this.frmProgress_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region frmProgress_FormClosed
        public frmProgress(String Msg)
        {
            InitializeComponent();
            // Stored rather than applied at once; frmProgress_Load copies it into the heading
            // label, replacing the designer's default text.
            Message = Msg;
        }

        private void frmProgress_Load(object sender, EventArgs e)
        {
            ultraLabel1.Text = Message;

        }

        private void frmProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }
        #endregion
    }
}
