namespace DVMPro.Forms
{
    partial class EHSPopup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.picNotice = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(460, 36);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Tag = "30702";
            this.lblMessage.Text = "The selection holds EHS units.";
            // 
            // picNotice
            // 
            this.picNotice.Location = new System.Drawing.Point(12, 48);
            this.picNotice.Name = "picNotice";
            this.picNotice.Size = new System.Drawing.Size(460, 260);
            this.picNotice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picNotice.TabIndex = 1;
            this.picNotice.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(397, 318);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Tag = "30052";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // EHSPopup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(484, 355);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.picNotice);
            this.Controls.Add(this.lblMessage);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EHSPopup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EHS";
            this.Load += new System.EventHandler(this.EHSPopup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picNotice)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox picNotice;
        private System.Windows.Forms.Button btnOK;
    }
}
