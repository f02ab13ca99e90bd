using System;
using System.Windows.Forms;
using DVMPro.Resources;

namespace DVMPro.Forms
{
    /// <summary>
    /// A dialog that shows one localized text under a title and closes on OK. The guides and the
    /// disclaimer derive from it and set the string keys in the Tags of the form and lblGuide.
    /// </summary>
    public class GuideForm : Form
    {
        protected Label lblGuide;
        protected Button btnOK;

        protected GuideForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            LocalStrings.LocalizeControlText(this);
            base.OnLoad(e);
        }

        private void InitializeComponent()
        {
            this.lblGuide = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblGuide
            //
            this.lblGuide.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblGuide.Location = new System.Drawing.Point(16, 16);
            this.lblGuide.Name = "lblGuide";
            this.lblGuide.Size = new System.Drawing.Size(448, 80);
            this.lblGuide.TabIndex = 0;
            //
            // btnOK
            //
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(364, 104);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Tag = "30052";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            // GuideForm
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(480, 148);
            this.Controls.Add(this.lblGuide);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }

    /// <summary>Explains the operation capacity option 5 when NewOutdoor turns it on.</summary>
    public class OprCpct5Guide : GuideForm
    {
        public OprCpct5Guide()
        {
            Name = "OprCpct5Guide";
            Tag = "31305";
            lblGuide.Tag = "31306";
        }
    }

    /// <summary>Shown before the capacity correction of a DOAS system.</summary>
    public class DOASDisclaimer : GuideForm
    {
        public DOASDisclaimer()
        {
            Name = "DOASDisclaimer";
            Tag = "30099";
            lblGuide.Tag = "31307";
        }
    }

    /// <summary>Where oil traps go on the piping of an outdoor unit; water-cooled and gas-engine
    /// (GHP) outdoor units have their own text.</summary>
    public class OilTrapGuide : GuideForm
    {
        public bool IsWater { get; set; }
        public bool IsGHP { get; set; }

        public OilTrapGuide()
        {
            Name = "OilTrapGuide";
            Tag = "31311";
        }

        protected override void OnLoad(EventArgs e)
        {
            lblGuide.Tag = IsWater ? "31309" : IsGHP ? "31310" : "31308";
            base.OnLoad(e);
        }
    }
}
