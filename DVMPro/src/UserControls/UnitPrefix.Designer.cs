namespace DVMPro.UserControls
{
    partial class UnitPrefix : System.Windows.Forms.UserControl
    {
        #region Designed Members

        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox prefixGroup;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtOutdoor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtIndoor;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.prefixGroup = new System.Windows.Forms.GroupBox();
            this.txtOutdoor = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtIndoor = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.prefixGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // prefixGroup
            // 
            this.prefixGroup.AutoSize = true;
            this.prefixGroup.Controls.Add(this.txtOutdoor);
            this.prefixGroup.Controls.Add(this.label2);
            this.prefixGroup.Controls.Add(this.label3);
            this.prefixGroup.Controls.Add(this.txtIndoor);
            this.prefixGroup.Location = new System.Drawing.Point(3, 12);
            this.prefixGroup.Name = "prefixGroup";
            this.prefixGroup.Size = new System.Drawing.Size(287, 115);
            this.prefixGroup.TabIndex = 11;
            this.prefixGroup.TabStop = false;
            this.prefixGroup.Tag = "30636";
            this.prefixGroup.Text = "제품 접두어";
            // 
            // txtOutdoor
            // 
            this.txtOutdoor.Location = new System.Drawing.Point(176, 29);
            this.txtOutdoor.Name = "txtOutdoor";
            this.txtOutdoor.Size = new System.Drawing.Size(101, 21);
            this.txtOutdoor.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.Location = new System.Drawing.Point(26, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 21);
            this.label2.TabIndex = 16;
            this.label2.Tag = "30014";
            this.label2.Text = "실외기";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.Location = new System.Drawing.Point(26, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 21);
            this.label3.TabIndex = 17;
            this.label3.Tag = "30013";
            this.label3.Text = "실내기";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtIndoor
            // 
            this.txtIndoor.Location = new System.Drawing.Point(176, 73);
            this.txtIndoor.Name = "txtIndoor";
            this.txtIndoor.Size = new System.Drawing.Size(101, 21);
            this.txtIndoor.TabIndex = 19;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Location = new System.Drawing.Point(306, 54);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Tag = "30053";
            this.btnCancel.Text = "취소";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AutoSize = true;
            this.btnOK.Location = new System.Drawing.Point(306, 18);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Tag = "30052";
            this.btnOK.Text = "확인";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // UnitPrefix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.prefixGroup);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "UnitPrefix";
            this.Size = new System.Drawing.Size(384, 130);
            this.Load += new System.EventHandler(this.Prefix_Load);
            this.prefixGroup.ResumeLayout(false);
            this.prefixGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
