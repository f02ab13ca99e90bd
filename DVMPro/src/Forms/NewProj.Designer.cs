namespace DVMPro.Forms
{
    partial class NewProj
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
            this.lblProjectName = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            this.grpCooling = new System.Windows.Forms.GroupBox();
            this.lblCoolOut = new System.Windows.Forms.Label();
            this.lblCoolOutDBT = new System.Windows.Forms.Label();
            this.txtCoolOutDBT = new System.Windows.Forms.TextBox();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.lblCoolOutRH = new System.Windows.Forms.Label();
            this.txtCoolOutRH = new System.Windows.Forms.TextBox();
            this.lblCoolPct = new System.Windows.Forms.Label();
            this.lblCoolIn = new System.Windows.Forms.Label();
            this.lblCoolInDBT = new System.Windows.Forms.Label();
            this.txtCoolInDBT = new System.Windows.Forms.TextBox();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.lblCoolInWBT = new System.Windows.Forms.Label();
            this.txtCoolInWBT = new System.Windows.Forms.TextBox();
            this.lblUnit3 = new System.Windows.Forms.Label();
            this.grpHeating = new System.Windows.Forms.GroupBox();
            this.lblHeatOut = new System.Windows.Forms.Label();
            this.lblHeatOutDBT = new System.Windows.Forms.Label();
            this.txtHeatOutDBT = new System.Windows.Forms.TextBox();
            this.lblUnit4 = new System.Windows.Forms.Label();
            this.lblHeatOutRH = new System.Windows.Forms.Label();
            this.txtHeatOutRH = new System.Windows.Forms.TextBox();
            this.lblHeatPct = new System.Windows.Forms.Label();
            this.lblHeatIn = new System.Windows.Forms.Label();
            this.lblHeatInDBT = new System.Windows.Forms.Label();
            this.txtHeatInDBT = new System.Windows.Forms.TextBox();
            this.lblUnit5 = new System.Windows.Forms.Label();
            this.lblHeatInWBT = new System.Windows.Forms.Label();
            this.txtHeatInWBT = new System.Windows.Forms.TextBox();
            this.lblUnit6 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpCooling.SuspendLayout();
            this.grpHeating.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProjectName
            // 
            this.lblProjectName.Location = new System.Drawing.Point(12, 15);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(100, 18);
            this.lblProjectName.Tag = "30704";
            this.lblProjectName.Text = "Project name";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(120, 12);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(300, 21);
            this.txtProjectName.TabIndex = 0;
            // 
            // lblCountry
            // 
            this.lblCountry.Location = new System.Drawing.Point(12, 44);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(100, 18);
            this.lblCountry.Tag = "30049";
            this.lblCountry.Text = "Country";
            // 
            // cmbCountry
            // 
            this.cmbCountry.Location = new System.Drawing.Point(120, 41);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new System.Drawing.Size(200, 21);
            this.cmbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountry.TabIndex = 1;
            // 
            // grpCooling
            // 
            this.grpCooling.Location = new System.Drawing.Point(12, 75);
            this.grpCooling.Name = "grpCooling";
            this.grpCooling.Size = new System.Drawing.Size(408, 110);
            this.grpCooling.Tag = "30616";
            this.grpCooling.Text = "Cooling";
            // 
            // lblCoolOut
            // 
            this.lblCoolOut.Location = new System.Drawing.Point(10, 31);
            this.lblCoolOut.Name = "lblCoolOut";
            this.lblCoolOut.Size = new System.Drawing.Size(70, 18);
            this.lblCoolOut.Tag = "30014";
            this.lblCoolOut.Text = "Outdoor";
            // 
            // lblCoolOutDBT
            // 
            this.lblCoolOutDBT.Location = new System.Drawing.Point(80, 31);
            this.lblCoolOutDBT.Name = "lblCoolOutDBT";
            this.lblCoolOutDBT.Size = new System.Drawing.Size(60, 18);
            this.lblCoolOutDBT.Tag = "30056";
            this.lblCoolOutDBT.Text = "Dry bulb";
            // 
            // txtCoolOutDBT
            // 
            this.txtCoolOutDBT.Location = new System.Drawing.Point(140, 28);
            this.txtCoolOutDBT.Name = "txtCoolOutDBT";
            this.txtCoolOutDBT.Size = new System.Drawing.Size(50, 21);
            this.txtCoolOutDBT.TabIndex = 2;
            // 
            // lblUnit1
            // 
            this.lblUnit1.Location = new System.Drawing.Point(193, 31);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(30, 18);
            this.lblUnit1.Text = "°C";
            // 
            // lblCoolOutRH
            // 
            this.lblCoolOutRH.Location = new System.Drawing.Point(230, 31);
            this.lblCoolOutRH.Name = "lblCoolOutRH";
            this.lblCoolOutRH.Size = new System.Drawing.Size(95, 18);
            this.lblCoolOutRH.Tag = "30058";
            this.lblCoolOutRH.Text = "Relative humidity";
            // 
            // txtCoolOutRH
            // 
            this.txtCoolOutRH.Location = new System.Drawing.Point(325, 28);
            this.txtCoolOutRH.Name = "txtCoolOutRH";
            this.txtCoolOutRH.Size = new System.Drawing.Size(50, 21);
            this.txtCoolOutRH.TabIndex = 3;
            // 
            // lblCoolPct
            // 
            this.lblCoolPct.Location = new System.Drawing.Point(378, 31);
            this.lblCoolPct.Name = "lblCoolPct";
            this.lblCoolPct.Size = new System.Drawing.Size(20, 18);
            this.lblCoolPct.Text = "%";
            // 
            // lblCoolIn
            // 
            this.lblCoolIn.Location = new System.Drawing.Point(10, 71);
            this.lblCoolIn.Name = "lblCoolIn";
            this.lblCoolIn.Size = new System.Drawing.Size(70, 18);
            this.lblCoolIn.Tag = "30013";
            this.lblCoolIn.Text = "Indoor";
            // 
            // lblCoolInDBT
            // 
            this.lblCoolInDBT.Location = new System.Drawing.Point(80, 71);
            this.lblCoolInDBT.Name = "lblCoolInDBT";
            this.lblCoolInDBT.Size = new System.Drawing.Size(60, 18);
            this.lblCoolInDBT.Tag = "30056";
            this.lblCoolInDBT.Text = "Dry bulb";
            // 
            // txtCoolInDBT
            // 
            this.txtCoolInDBT.Location = new System.Drawing.Point(140, 68);
            this.txtCoolInDBT.Name = "txtCoolInDBT";
            this.txtCoolInDBT.Size = new System.Drawing.Size(50, 21);
            this.txtCoolInDBT.TabIndex = 4;
            // 
            // lblUnit2
            // 
            this.lblUnit2.Location = new System.Drawing.Point(193, 71);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(30, 18);
            this.lblUnit2.Text = "°C";
            // 
            // lblCoolInWBT
            // 
            this.lblCoolInWBT.Location = new System.Drawing.Point(230, 71);
            this.lblCoolInWBT.Name = "lblCoolInWBT";
            this.lblCoolInWBT.Size = new System.Drawing.Size(95, 18);
            this.lblCoolInWBT.Tag = "30057";
            this.lblCoolInWBT.Text = "Wet bulb";
            // 
            // txtCoolInWBT
            // 
            this.txtCoolInWBT.Location = new System.Drawing.Point(325, 68);
            this.txtCoolInWBT.Name = "txtCoolInWBT";
            this.txtCoolInWBT.Size = new System.Drawing.Size(50, 21);
            this.txtCoolInWBT.TabIndex = 5;
            // 
            // lblUnit3
            // 
            this.lblUnit3.Location = new System.Drawing.Point(378, 71);
            this.lblUnit3.Name = "lblUnit3";
            this.lblUnit3.Size = new System.Drawing.Size(25, 18);
            this.lblUnit3.Text = "°C";
            // 
            // grpHeating
            // 
            this.grpHeating.Location = new System.Drawing.Point(12, 195);
            this.grpHeating.Name = "grpHeating";
            this.grpHeating.Size = new System.Drawing.Size(408, 110);
            this.grpHeating.Tag = "30617";
            this.grpHeating.Text = "Heating";
            // 
            // lblHeatOut
            // 
            this.lblHeatOut.Location = new System.Drawing.Point(10, 31);
            this.lblHeatOut.Name = "lblHeatOut";
            this.lblHeatOut.Size = new System.Drawing.Size(70, 18);
            this.lblHeatOut.Tag = "30014";
            this.lblHeatOut.Text = "Outdoor";
            // 
            // lblHeatOutDBT
            // 
            this.lblHeatOutDBT.Location = new System.Drawing.Point(80, 31);
            this.lblHeatOutDBT.Name = "lblHeatOutDBT";
            this.lblHeatOutDBT.Size = new System.Drawing.Size(60, 18);
            this.lblHeatOutDBT.Tag = "30056";
            this.lblHeatOutDBT.Text = "Dry bulb";
            // 
            // txtHeatOutDBT
            // 
            this.txtHeatOutDBT.Location = new System.Drawing.Point(140, 28);
            this.txtHeatOutDBT.Name = "txtHeatOutDBT";
            this.txtHeatOutDBT.Size = new System.Drawing.Size(50, 21);
            this.txtHeatOutDBT.TabIndex = 6;
            // 
            // lblUnit4
            // 
            this.lblUnit4.Location = new System.Drawing.Point(193, 31);
            this.lblUnit4.Name = "lblUnit4";
            this.lblUnit4.Size = new System.Drawing.Size(30, 18);
            this.lblUnit4.Text = "°C";
            // 
            // lblHeatOutRH
            // 
            this.lblHeatOutRH.Location = new System.Drawing.Point(230, 31);
            this.lblHeatOutRH.Name = "lblHeatOutRH";
            this.lblHeatOutRH.Size = new System.Drawing.Size(95, 18);
            this.lblHeatOutRH.Tag = "30058";
            this.lblHeatOutRH.Text = "Relative humidity";
            // 
            // txtHeatOutRH
            // 
            this.txtHeatOutRH.Location = new System.Drawing.Point(325, 28);
            this.txtHeatOutRH.Name = "txtHeatOutRH";
            this.txtHeatOutRH.Size = new System.Drawing.Size(50, 21);
            this.txtHeatOutRH.TabIndex = 7;
            // 
            // lblHeatPct
            // 
            this.lblHeatPct.Location = new System.Drawing.Point(378, 31);
            this.lblHeatPct.Name = "lblHeatPct";
            this.lblHeatPct.Size = new System.Drawing.Size(20, 18);
            this.lblHeatPct.Text = "%";
            // 
            // lblHeatIn
            // 
            this.lblHeatIn.Location = new System.Drawing.Point(10, 71);
            this.lblHeatIn.Name = "lblHeatIn";
            this.lblHeatIn.Size = new System.Drawing.Size(70, 18);
            this.lblHeatIn.Tag = "30013";
            this.lblHeatIn.Text = "Indoor";
            // 
            // lblHeatInDBT
            // 
            this.lblHeatInDBT.Location = new System.Drawing.Point(80, 71);
            this.lblHeatInDBT.Name = "lblHeatInDBT";
            this.lblHeatInDBT.Size = new System.Drawing.Size(60, 18);
            this.lblHeatInDBT.Tag = "30056";
            this.lblHeatInDBT.Text = "Dry bulb";
            // 
            // txtHeatInDBT
            // 
            this.txtHeatInDBT.Location = new System.Drawing.Point(140, 68);
            this.txtHeatInDBT.Name = "txtHeatInDBT";
            this.txtHeatInDBT.Size = new System.Drawing.Size(50, 21);
            this.txtHeatInDBT.TabIndex = 8;
            // 
            // lblUnit5
            // 
            this.lblUnit5.Location = new System.Drawing.Point(193, 71);
            this.lblUnit5.Name = "lblUnit5";
            this.lblUnit5.Size = new System.Drawing.Size(30, 18);
            this.lblUnit5.Text = "°C";
            // 
            // lblHeatInWBT
            // 
            this.lblHeatInWBT.Location = new System.Drawing.Point(230, 71);
            this.lblHeatInWBT.Name = "lblHeatInWBT";
            this.lblHeatInWBT.Size = new System.Drawing.Size(95, 18);
            this.lblHeatInWBT.Tag = "30057";
            this.lblHeatInWBT.Text = "Wet bulb";
            // 
            // txtHeatInWBT
            // 
            this.txtHeatInWBT.Location = new System.Drawing.Point(325, 68);
            this.txtHeatInWBT.Name = "txtHeatInWBT";
            this.txtHeatInWBT.Size = new System.Drawing.Size(50, 21);
            this.txtHeatInWBT.TabIndex = 9;
            // 
            // lblUnit6
            // 
            this.lblUnit6.Location = new System.Drawing.Point(378, 71);
            this.lblUnit6.Name = "lblUnit6";
            this.lblUnit6.Size = new System.Drawing.Size(25, 18);
            this.lblUnit6.Text = "°C";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(264, 318);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Tag = "30052";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.TabIndex = 10;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(345, 318);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Tag = "30053";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.TabIndex = 11;
            this.grpCooling.Controls.Add(this.lblCoolOut);
            this.grpCooling.Controls.Add(this.lblCoolOutDBT);
            this.grpCooling.Controls.Add(this.txtCoolOutDBT);
            this.grpCooling.Controls.Add(this.lblUnit1);
            this.grpCooling.Controls.Add(this.lblCoolOutRH);
            this.grpCooling.Controls.Add(this.txtCoolOutRH);
            this.grpCooling.Controls.Add(this.lblCoolPct);
            this.grpCooling.Controls.Add(this.lblCoolIn);
            this.grpCooling.Controls.Add(this.lblCoolInDBT);
            this.grpCooling.Controls.Add(this.txtCoolInDBT);
            this.grpCooling.Controls.Add(this.lblUnit2);
            this.grpCooling.Controls.Add(this.lblCoolInWBT);
            this.grpCooling.Controls.Add(this.txtCoolInWBT);
            this.grpCooling.Controls.Add(this.lblUnit3);
            this.grpHeating.Controls.Add(this.lblHeatOut);
            this.grpHeating.Controls.Add(this.lblHeatOutDBT);
            this.grpHeating.Controls.Add(this.txtHeatOutDBT);
            this.grpHeating.Controls.Add(this.lblUnit4);
            this.grpHeating.Controls.Add(this.lblHeatOutRH);
            this.grpHeating.Controls.Add(this.txtHeatOutRH);
            this.grpHeating.Controls.Add(this.lblHeatPct);
            this.grpHeating.Controls.Add(this.lblHeatIn);
            this.grpHeating.Controls.Add(this.lblHeatInDBT);
            this.grpHeating.Controls.Add(this.txtHeatInDBT);
            this.grpHeating.Controls.Add(this.lblUnit5);
            this.grpHeating.Controls.Add(this.lblHeatInWBT);
            this.grpHeating.Controls.Add(this.txtHeatInWBT);
            this.grpHeating.Controls.Add(this.lblUnit6);
            // 
            // NewProj
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 355);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.txtProjectName);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.cmbCountry);
            this.Controls.Add(this.grpCooling);
            this.Controls.Add(this.grpHeating);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProj";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "30041";
            this.Text = "Project information";
            this.Load += new System.EventHandler(this.NewProj_Load);
            this.grpCooling.ResumeLayout(false);
            this.grpCooling.PerformLayout();
            this.grpHeating.ResumeLayout(false);
            this.grpHeating.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.ComboBox cmbCountry;
        private System.Windows.Forms.GroupBox grpCooling;
        private System.Windows.Forms.Label lblCoolOut;
        private System.Windows.Forms.Label lblCoolOutDBT;
        private System.Windows.Forms.TextBox txtCoolOutDBT;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.Label lblCoolOutRH;
        private System.Windows.Forms.TextBox txtCoolOutRH;
        private System.Windows.Forms.Label lblCoolPct;
        private System.Windows.Forms.Label lblCoolIn;
        private System.Windows.Forms.Label lblCoolInDBT;
        private System.Windows.Forms.TextBox txtCoolInDBT;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Label lblCoolInWBT;
        private System.Windows.Forms.TextBox txtCoolInWBT;
        private System.Windows.Forms.Label lblUnit3;
        private System.Windows.Forms.GroupBox grpHeating;
        private System.Windows.Forms.Label lblHeatOut;
        private System.Windows.Forms.Label lblHeatOutDBT;
        private System.Windows.Forms.TextBox txtHeatOutDBT;
        private System.Windows.Forms.Label lblUnit4;
        private System.Windows.Forms.Label lblHeatOutRH;
        private System.Windows.Forms.TextBox txtHeatOutRH;
        private System.Windows.Forms.Label lblHeatPct;
        private System.Windows.Forms.Label lblHeatIn;
        private System.Windows.Forms.Label lblHeatInDBT;
        private System.Windows.Forms.TextBox txtHeatInDBT;
        private System.Windows.Forms.Label lblUnit5;
        private System.Windows.Forms.Label lblHeatInWBT;
        private System.Windows.Forms.TextBox txtHeatInWBT;
        private System.Windows.Forms.Label lblUnit6;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
