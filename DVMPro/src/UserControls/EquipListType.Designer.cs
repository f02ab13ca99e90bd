namespace DVMPro.UserControls
{
    partial class EquipListType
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkExcel = new System.Windows.Forms.CheckBox();
            this.chkCSVDot = new System.Windows.Forms.CheckBox();
            this.chkCSVComma = new System.Windows.Forms.CheckBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(19, 17);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Tag = "30610";
            this.lblTitle.Text = "양식 선택";
            // 
            // chkExcel
            // 
            this.chkExcel.AutoSize = true;
            this.chkExcel.Location = new System.Drawing.Point(21, 47);
            this.chkExcel.Name = "chkExcel";
            this.chkExcel.Size = new System.Drawing.Size(56, 16);
            this.chkExcel.TabIndex = 1;
            this.chkExcel.Text = "Excel";
            this.chkExcel.UseVisualStyleBackColor = true;
            this.chkExcel.CheckedChanged += new System.EventHandler(this.Format_CheckedChanged);
            // 
            // chkCSVDot
            // 
            this.chkCSVDot.AutoSize = true;
            this.chkCSVDot.Location = new System.Drawing.Point(21, 78);
            this.chkCSVDot.Name = "chkCSVDot";
            this.chkCSVDot.Size = new System.Drawing.Size(143, 16);
            this.chkCSVDot.TabIndex = 2;
            this.chkCSVDot.Tag = "30611";
            this.chkCSVDot.Text = "CSV (소수점: 마침표)";
            this.chkCSVDot.UseVisualStyleBackColor = true;
            this.chkCSVDot.CheckedChanged += new System.EventHandler(this.Format_CheckedChanged);
            // 
            // chkCSVComma
            // 
            this.chkCSVComma.AutoSize = true;
            this.chkCSVComma.Location = new System.Drawing.Point(21, 109);
            this.chkCSVComma.Name = "chkCSVComma";
            this.chkCSVComma.Size = new System.Drawing.Size(131, 16);
            this.chkCSVComma.TabIndex = 3;
            this.chkCSVComma.Tag = "30612";
            this.chkCSVComma.Text = "CSV (소수점: 쉼표)";
            this.chkCSVComma.UseVisualStyleBackColor = true;
            this.chkCSVComma.CheckedChanged += new System.EventHandler(this.Format_CheckedChanged);
            // 
            // btnExport
            // 
            this.btnExport.AutoSize = true;
            this.btnExport.BackColor = System.Drawing.Color.White;
            this.btnExport.Enabled = false;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Location = new System.Drawing.Point(113, 138);
            this.btnExport.MinimumSize = new System.Drawing.Size(74, 23);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(74, 24);
            this.btnExport.TabIndex = 4;
            this.btnExport.Tag = "30521";
            this.btnExport.Text = "내보내기";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // EquipListType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.chkCSVComma);
            this.Controls.Add(this.chkCSVDot);
            this.Controls.Add(this.chkExcel);
            this.Controls.Add(this.lblTitle);
            this.Name = "EquipListType";
            this.Size = new System.Drawing.Size(300, 170);
            this.Load += new System.EventHandler(this.EquipListType_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.CheckBox chkExcel;
        private System.Windows.Forms.CheckBox chkCSVDot;
        private System.Windows.Forms.CheckBox chkCSVComma;
        private System.Windows.Forms.Button btnExport;
    }
}
