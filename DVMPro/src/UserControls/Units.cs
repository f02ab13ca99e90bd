/*
 * Lets the user pick a unit for each measured quantity and keeps the choice in UnitsMan, while
 * static helpers convert values between the internal unit and the picked one. InitUnits must run
 * first: it loads saved choices from a file, checks the matching buttons and fills the static unit
 * strings. Each button handler writes the picked unit to UnitsMan, pushes some units to the
 * DVMService singleton, refreshes one static string and sets IsChanged. SaveUnits writes the
 * choices back to the file that InitUnits chose. The ToDisplay and ToInner helpers hand the
 * conversion to UnitsMan and add their own rounding and empty-input rules for each quantity.
 */
#define TRACE

using DvmCoreWrapper;
using static DVMPro.Data.UnitWrapper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DVMPro.UserControls
{
	/// <summary>
	/// Settings panel with one radio group per measured quantity. Its static members also serve as
	/// shared helpers: they format values and convert them between the internal unit and the unit
	/// the user picked. The unit strings are shared by every instance.
	/// </summary>
	public class Units : UserControl
	{
		/// <summary>
		/// Designer container. Dispose releases it only when disposing is true and the field is
		/// non-null.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Group boxes by quantity: groupBox10 pressure, 9 temperature, 8 air volume, 7 volume, 4
		/// area, 5 pipe diameter, 3 pipe length, 2 weight, 1 capacity, 11 flow rate, 15 water
		/// volume, 14 length and 6 efficiency. groupBox13 sits inside groupBox7 with no buttons,
		/// and the area buttons are placed in groupBox4.
		/// </summary>
		private GroupBox groupBox10;

		private RadioButton radioPress3;

		private RadioButton radioPress1;

		private RadioButton radioPress2;

		private GroupBox groupBox9;

		private RadioButton radioTemp2;

		private RadioButton radioTemp1;

		private GroupBox groupBox8;

		private RadioButton radioAir4;

		private RadioButton radioAir2;

		private RadioButton radioAir1;

		private RadioButton radioAir3;

		private GroupBox groupBox7;

		private RadioButton radioVolume2;

		private RadioButton radioVolume1;

		private RadioButton radioArea2;

		private RadioButton radioArea1;

		private GroupBox groupBox5;

		private RadioButton radioPipeDia2;

		private RadioButton radioPipeDia1;

		private GroupBox groupBox3;

		private RadioButton radioPipeLen2;

		private RadioButton radioPipeLen1;

		private GroupBox groupBox2;

		private RadioButton radioWeight2;

		private RadioButton radioWeight1;

		private GroupBox groupBox1;

		private RadioButton radioCap4;

		private RadioButton radioCap2;

		private RadioButton radioCap3;

		private RadioButton radioCap1;

		private GroupBox groupBox13;

		private GroupBox groupBox4;

		private GroupBox groupBox11;

		private RadioButton radioFlowRate2;

		private RadioButton radioFlowRate1;

		private RadioButton radioPress4;

		private GroupBox groupBox15;

		private RadioButton radioWaterVolume2;

		private RadioButton radioWaterVolume1;

		private GroupBox groupBox14;

		private RadioButton radioLength2;

		private RadioButton radioLength1;

		private RadioButton radioTemp3;

		private GroupBox groupBox6;

		private RadioButton radioEff3;

		private RadioButton radioEff2;

		private RadioButton radioEff1;

		/// <summary>
		/// Path of the saved unit settings. It is null until InitUnits builds it, and SaveUnits
		/// writes to whatever it holds.
		/// </summary>
		private string _unitSettingFile;

		/// <summary>
		/// Set by every unit handler and cleared only at the end of InitUnits.
		/// </summary>
		public bool IsChanged;

		/// <summary>
		/// The default matches kW, the unit checked in the designer. radioCap1_CheckedChanged
		/// replaces it whenever the capacity unit changes.
		/// </summary>
		public static string CapacityFormat = "0.00";

		/// <summary>
		/// Nothing in this class reassigns it. One decimal matches the rounding in
		/// ToDisplayTemperature.
		/// </summary>
		public static string TempFormat = "0.0";

		/// <summary>
		/// These static strings stay null after construction. InitUnits fills all of them, and each
		/// handler refreshes the one for its quantity, so code elsewhere reads the label of the
		/// latest pick, whichever instance made it.
		/// </summary>
		public static string CapacityUnitString;

		public static string TempUnitString;

		public static string AirVolumeUnitString;

		public static string PipeLenUnitString;

		public static string PipeDiaUnitString;

		public static string LengthUnitString;

		public static string SquareUnitString;

		public static string CubicUnitString;

		public static string WeightUnitString;

		public static string PressUnitString;

		public static string FlowRateString;

		public static string WaterVolumeString;

		public static string EfficiencyString;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each default button gets Checked = true before its own handler is attached, while its
		/// siblings are still unchecked. No handler therefore runs during construction, and
		/// UnitsMan is not touched until InitUnits. In the two-button pipe length, pipe diameter,
		/// length, area, volume and weight groups, only the first button gets a handler, and the
		/// second is read as the opposite choice.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Units));
			this.groupBox10 = new GroupBox();
			this.radioPress4 = new RadioButton();
			this.radioPress3 = new RadioButton();
			this.radioPress1 = new RadioButton();
			this.radioPress2 = new RadioButton();
			this.groupBox9 = new GroupBox();
			this.radioTemp3 = new RadioButton();
			this.radioTemp2 = new RadioButton();
			this.radioTemp1 = new RadioButton();
			this.groupBox8 = new GroupBox();
			this.radioAir4 = new RadioButton();
			this.radioAir2 = new RadioButton();
			this.radioAir1 = new RadioButton();
			this.radioAir3 = new RadioButton();
			this.groupBox7 = new GroupBox();
			this.radioVolume2 = new RadioButton();
			this.radioVolume1 = new RadioButton();
			this.groupBox13 = new GroupBox();
			this.radioArea2 = new RadioButton();
			this.radioArea1 = new RadioButton();
			this.groupBox5 = new GroupBox();
			this.radioPipeDia2 = new RadioButton();
			this.radioPipeDia1 = new RadioButton();
			this.groupBox3 = new GroupBox();
			this.radioPipeLen2 = new RadioButton();
			this.radioPipeLen1 = new RadioButton();
			this.groupBox2 = new GroupBox();
			this.radioWeight2 = new RadioButton();
			this.radioWeight1 = new RadioButton();
			this.groupBox1 = new GroupBox();
			this.radioCap4 = new RadioButton();
			this.radioCap2 = new RadioButton();
			this.radioCap3 = new RadioButton();
			this.radioCap1 = new RadioButton();
			this.groupBox4 = new GroupBox();
			this.groupBox11 = new GroupBox();
			this.radioFlowRate2 = new RadioButton();
			this.radioFlowRate1 = new RadioButton();
			this.groupBox15 = new GroupBox();
			this.radioWaterVolume2 = new RadioButton();
			this.radioWaterVolume1 = new RadioButton();
			this.groupBox14 = new GroupBox();
			this.radioLength2 = new RadioButton();
			this.radioLength1 = new RadioButton();
			this.groupBox6 = new GroupBox();
			this.radioEff3 = new RadioButton();
			this.radioEff2 = new RadioButton();
			this.radioEff1 = new RadioButton();
			this.groupBox10.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox15.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.groupBox6.SuspendLayout();
			base.SuspendLayout();
			this.groupBox10.Controls.Add(this.radioPress4);
			this.groupBox10.Controls.Add(this.radioPress3);
			this.groupBox10.Controls.Add(this.radioPress1);
			this.groupBox10.Controls.Add(this.radioPress2);
			componentResourceManager.ApplyResources(this.groupBox10, "groupBox10");
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.TabStop = false;
			this.groupBox10.Tag = "30585";
			componentResourceManager.ApplyResources(this.radioPress4, "radioPress4");
			this.radioPress4.Name = "radioPress4";
			this.radioPress4.TabStop = true;
			this.radioPress4.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioPress3, "radioPress3");
			this.radioPress3.Name = "radioPress3";
			this.radioPress3.TabStop = true;
			this.radioPress3.UseVisualStyleBackColor = true;
			this.radioPress3.CheckedChanged += new EventHandler(this.radioPress1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioPress1, "radioPress1");
			this.radioPress1.Checked = true;
			this.radioPress1.Name = "radioPress1";
			this.radioPress1.TabStop = true;
			this.radioPress1.UseVisualStyleBackColor = true;
			this.radioPress1.CheckedChanged += new EventHandler(this.radioPress1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioPress2, "radioPress2");
			this.radioPress2.Name = "radioPress2";
			this.radioPress2.TabStop = true;
			this.radioPress2.UseVisualStyleBackColor = true;
			this.radioPress2.CheckedChanged += new EventHandler(this.radioPress1_CheckedChanged);
			this.groupBox9.Controls.Add(this.radioTemp3);
			this.groupBox9.Controls.Add(this.radioTemp2);
			this.groupBox9.Controls.Add(this.radioTemp1);
			componentResourceManager.ApplyResources(this.groupBox9, "groupBox9");
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.TabStop = false;
			this.groupBox9.Tag = "30430";
			componentResourceManager.ApplyResources(this.radioTemp3, "radioTemp3");
			this.radioTemp3.Name = "radioTemp3";
			this.radioTemp3.UseVisualStyleBackColor = true;
			this.radioTemp3.CheckedChanged += new EventHandler(this.radioTemp1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioTemp2, "radioTemp2");
			this.radioTemp2.Name = "radioTemp2";
			this.radioTemp2.UseVisualStyleBackColor = true;
			this.radioTemp2.CheckedChanged += new EventHandler(this.radioTemp1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioTemp1, "radioTemp1");
			this.radioTemp1.Checked = true;
			this.radioTemp1.Name = "radioTemp1";
			this.radioTemp1.TabStop = true;
			this.radioTemp1.UseVisualStyleBackColor = true;
			this.radioTemp1.CheckedChanged += new EventHandler(this.radioTemp1_CheckedChanged);
			this.groupBox8.Controls.Add(this.radioAir4);
			this.groupBox8.Controls.Add(this.radioAir2);
			this.groupBox8.Controls.Add(this.radioAir1);
			this.groupBox8.Controls.Add(this.radioAir3);
			componentResourceManager.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			this.groupBox8.Tag = "30039";
			componentResourceManager.ApplyResources(this.radioAir4, "radioAir4");
			this.radioAir4.Name = "radioAir4";
			this.radioAir4.TabStop = true;
			this.radioAir4.UseVisualStyleBackColor = true;
			this.radioAir4.CheckedChanged += new EventHandler(this.radioAir1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioAir2, "radioAir2");
			this.radioAir2.Name = "radioAir2";
			this.radioAir2.UseVisualStyleBackColor = true;
			this.radioAir2.CheckedChanged += new EventHandler(this.radioAir1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioAir1, "radioAir1");
			this.radioAir1.Checked = true;
			this.radioAir1.Name = "radioAir1";
			this.radioAir1.TabStop = true;
			this.radioAir1.UseVisualStyleBackColor = true;
			this.radioAir1.CheckedChanged += new EventHandler(this.radioAir1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioAir3, "radioAir3");
			this.radioAir3.Name = "radioAir3";
			this.radioAir3.TabStop = true;
			this.radioAir3.UseVisualStyleBackColor = true;
			this.radioAir3.CheckedChanged += new EventHandler(this.radioAir1_CheckedChanged);
			this.groupBox7.Controls.Add(this.radioVolume2);
			this.groupBox7.Controls.Add(this.radioVolume1);
			this.groupBox7.Controls.Add(this.groupBox13);
			componentResourceManager.ApplyResources(this.groupBox7, "groupBox7");
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.TabStop = false;
			this.groupBox7.Tag = "30429";
			componentResourceManager.ApplyResources(this.radioVolume2, "radioVolume2");
			this.radioVolume2.Name = "radioVolume2";
			this.radioVolume2.TabStop = true;
			this.radioVolume2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioVolume1, "radioVolume1");
			this.radioVolume1.Checked = true;
			this.radioVolume1.Name = "radioVolume1";
			this.radioVolume1.TabStop = true;
			this.radioVolume1.UseVisualStyleBackColor = true;
			this.radioVolume1.CheckedChanged += new EventHandler(this.radioVolume1_CheckedChanged);
			componentResourceManager.ApplyResources(this.groupBox13, "groupBox13");
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.TabStop = false;
			this.groupBox13.Tag = "30430";
			componentResourceManager.ApplyResources(this.radioArea2, "radioArea2");
			this.radioArea2.Name = "radioArea2";
			this.radioArea2.TabStop = true;
			this.radioArea2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioArea1, "radioArea1");
			this.radioArea1.Checked = true;
			this.radioArea1.Name = "radioArea1";
			this.radioArea1.TabStop = true;
			this.radioArea1.UseVisualStyleBackColor = true;
			this.radioArea1.CheckedChanged += new EventHandler(this.radioArea1_CheckedChanged);
			this.groupBox5.Controls.Add(this.radioPipeDia2);
			this.groupBox5.Controls.Add(this.radioPipeDia1);
			componentResourceManager.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			this.groupBox5.Tag = "30433";
			componentResourceManager.ApplyResources(this.radioPipeDia2, "radioPipeDia2");
			this.radioPipeDia2.Name = "radioPipeDia2";
			this.radioPipeDia2.TabStop = true;
			this.radioPipeDia2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioPipeDia1, "radioPipeDia1");
			this.radioPipeDia1.Checked = true;
			this.radioPipeDia1.Name = "radioPipeDia1";
			this.radioPipeDia1.TabStop = true;
			this.radioPipeDia1.UseVisualStyleBackColor = true;
			this.radioPipeDia1.CheckedChanged += new EventHandler(this.radioPipeDia1_CheckedChanged);
			this.groupBox3.Controls.Add(this.radioPipeLen2);
			this.groupBox3.Controls.Add(this.radioPipeLen1);
			componentResourceManager.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			this.groupBox3.Tag = "30432";
			componentResourceManager.ApplyResources(this.radioPipeLen2, "radioPipeLen2");
			this.radioPipeLen2.Name = "radioPipeLen2";
			this.radioPipeLen2.TabStop = true;
			this.radioPipeLen2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioPipeLen1, "radioPipeLen1");
			this.radioPipeLen1.Checked = true;
			this.radioPipeLen1.Name = "radioPipeLen1";
			this.radioPipeLen1.TabStop = true;
			this.radioPipeLen1.UseVisualStyleBackColor = true;
			this.radioPipeLen1.CheckedChanged += new EventHandler(this.radioPipeLen1_CheckedChanged);
			this.groupBox2.Controls.Add(this.radioWeight2);
			this.groupBox2.Controls.Add(this.radioWeight1);
			componentResourceManager.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			this.groupBox2.Tag = "30084";
			componentResourceManager.ApplyResources(this.radioWeight2, "radioWeight2");
			this.radioWeight2.Name = "radioWeight2";
			this.radioWeight2.TabStop = true;
			this.radioWeight2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioWeight1, "radioWeight1");
			this.radioWeight1.Checked = true;
			this.radioWeight1.Name = "radioWeight1";
			this.radioWeight1.TabStop = true;
			this.radioWeight1.UseVisualStyleBackColor = true;
			this.radioWeight1.CheckedChanged += new EventHandler(this.radioWeight1_CheckedChanged);
			this.groupBox1.Controls.Add(this.radioCap4);
			this.groupBox1.Controls.Add(this.radioCap2);
			this.groupBox1.Controls.Add(this.radioCap3);
			this.groupBox1.Controls.Add(this.radioCap1);
			componentResourceManager.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.groupBox1.Tag = "30431";
			componentResourceManager.ApplyResources(this.radioCap4, "radioCap4");
			this.radioCap4.Name = "radioCap4";
			this.radioCap4.TabStop = true;
			this.radioCap4.UseVisualStyleBackColor = true;
			this.radioCap4.CheckedChanged += new EventHandler(this.radioCap1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioCap2, "radioCap2");
			this.radioCap2.Name = "radioCap2";
			this.radioCap2.TabStop = true;
			this.radioCap2.UseVisualStyleBackColor = true;
			this.radioCap2.CheckedChanged += new EventHandler(this.radioCap1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioCap3, "radioCap3");
			this.radioCap3.Name = "radioCap3";
			this.radioCap3.TabStop = true;
			this.radioCap3.UseVisualStyleBackColor = true;
			this.radioCap3.CheckedChanged += new EventHandler(this.radioCap1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioCap1, "radioCap1");
			this.radioCap1.Checked = true;
			this.radioCap1.Name = "radioCap1";
			this.radioCap1.TabStop = true;
			this.radioCap1.UseVisualStyleBackColor = true;
			this.radioCap1.CheckedChanged += new EventHandler(this.radioCap1_CheckedChanged);
			this.groupBox4.Controls.Add(this.radioArea2);
			this.groupBox4.Controls.Add(this.radioArea1);
			componentResourceManager.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			this.groupBox4.Tag = "30302";
			this.groupBox11.Controls.Add(this.radioFlowRate2);
			this.groupBox11.Controls.Add(this.radioFlowRate1);
			componentResourceManager.ApplyResources(this.groupBox11, "groupBox11");
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.TabStop = false;
			this.groupBox11.Tag = "30501";
			componentResourceManager.ApplyResources(this.radioFlowRate2, "radioFlowRate2");
			this.radioFlowRate2.Name = "radioFlowRate2";
			this.radioFlowRate2.UseVisualStyleBackColor = true;
			this.radioFlowRate2.CheckedChanged += new EventHandler(this.radioFlowRate1_CheckChanged);
			componentResourceManager.ApplyResources(this.radioFlowRate1, "radioFlowRate1");
			this.radioFlowRate1.Checked = true;
			this.radioFlowRate1.Name = "radioFlowRate1";
			this.radioFlowRate1.TabStop = true;
			this.radioFlowRate1.UseVisualStyleBackColor = true;
			this.radioFlowRate1.CheckedChanged += new EventHandler(this.radioFlowRate1_CheckChanged);
			this.groupBox15.Controls.Add(this.radioWaterVolume2);
			this.groupBox15.Controls.Add(this.radioWaterVolume1);
			componentResourceManager.ApplyResources(this.groupBox15, "groupBox15");
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.TabStop = false;
			this.groupBox15.Tag = "30588";
			componentResourceManager.ApplyResources(this.radioWaterVolume2, "radioWaterVolume2");
			this.radioWaterVolume2.Name = "radioWaterVolume2";
			this.radioWaterVolume2.UseVisualStyleBackColor = true;
			this.radioWaterVolume2.CheckedChanged += new EventHandler(this.radioWaterVolume1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioWaterVolume1, "radioWaterVolume1");
			this.radioWaterVolume1.Checked = true;
			this.radioWaterVolume1.Name = "radioWaterVolume1";
			this.radioWaterVolume1.TabStop = true;
			this.radioWaterVolume1.UseVisualStyleBackColor = true;
			this.radioWaterVolume1.CheckedChanged += new EventHandler(this.radioWaterVolume1_CheckedChanged);
			this.groupBox14.Controls.Add(this.radioLength2);
			this.groupBox14.Controls.Add(this.radioLength1);
			componentResourceManager.ApplyResources(this.groupBox14, "groupBox14");
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.TabStop = false;
			this.groupBox14.Tag = "30428";
			componentResourceManager.ApplyResources(this.radioLength2, "radioLength2");
			this.radioLength2.Name = "radioLength2";
			this.radioLength2.TabStop = true;
			this.radioLength2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.radioLength1, "radioLength1");
			this.radioLength1.Checked = true;
			this.radioLength1.Name = "radioLength1";
			this.radioLength1.TabStop = true;
			this.radioLength1.UseVisualStyleBackColor = true;
			this.radioLength1.CheckedChanged += new EventHandler(this.radioLength1_CheckedChanged);
			this.groupBox6.Controls.Add(this.radioEff3);
			this.groupBox6.Controls.Add(this.radioEff2);
			this.groupBox6.Controls.Add(this.radioEff1);
			componentResourceManager.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			this.groupBox6.Tag = "30598";
			componentResourceManager.ApplyResources(this.radioEff3, "radioEff3");
			this.radioEff3.Name = "radioEff3";
			this.radioEff3.UseVisualStyleBackColor = true;
			this.radioEff3.CheckedChanged += new EventHandler(this.radioEff1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioEff2, "radioEff2");
			this.radioEff2.Name = "radioEff2";
			this.radioEff2.UseVisualStyleBackColor = true;
			this.radioEff2.CheckedChanged += new EventHandler(this.radioEff1_CheckedChanged);
			componentResourceManager.ApplyResources(this.radioEff1, "radioEff1");
			this.radioEff1.Checked = true;
			this.radioEff1.Name = "radioEff1";
			this.radioEff1.TabStop = true;
			this.radioEff1.UseVisualStyleBackColor = true;
			this.radioEff1.CheckedChanged += new EventHandler(this.radioEff1_CheckedChanged);
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.groupBox6);
			base.Controls.Add(this.groupBox14);
			base.Controls.Add(this.groupBox15);
			base.Controls.Add(this.groupBox11);
			base.Controls.Add(this.groupBox10);
			base.Controls.Add(this.groupBox9);
			base.Controls.Add(this.groupBox8);
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.groupBox7);
			base.Controls.Add(this.groupBox5);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Name = "Units";
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.groupBox15.ResumeLayout(false);
			this.groupBox15.PerformLayout();
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Builds the controls only. UnitsMan is not loaded and the static strings are not filled
		/// until InitUnits is called.
		/// </summary>
		public Units()
		{
			this.InitializeComponent();
		}

		public void Localize()
		{
			DVMPro.Resources.LocalStrings.LocalizeControlText(this);
		}

		public void InitUnits()
		{
			// UnitsMan is initialised with the database path before LoadUnits reads the settings
			// file. The getters below then return the loaded units.
			UnitsMan.initUnits(Globals.DBPath);
			// The settings path is assigned only here. SaveUnits therefore needs InitUnits to have
			// run first.
			this._unitSettingFile = DVMPro.Data.USAExtension.GetDataLocationPath() + "\\DvmUnits.xml";
			UnitsMan.LoadUnits(this._unitSettingFile);
			// Setting Checked to a new value runs the handlers, which write back into UnitsMan.
			// For a loaded feet value, clearing radioPipeLen1 runs its handler with an unchecked
			// sender, so it writes feet to UnitsMan and to the service. Checking radioPipeLen2
			// then runs nothing more. For a loaded meter value nothing changes and no handler
			// runs.
			DvmUnitConst curPipeLenUnit = UnitsMan.GetCurPipeLenUnit();
			// Pairs of exact comparisons. If the loaded unit matches neither constant, both
			// buttons end up unchecked.
			this.radioPipeLen1.Checked = (curPipeLenUnit == DvmUnitConst.PipeLenMeter);
			this.radioPipeLen2.Checked = (curPipeLenUnit == DvmUnitConst.PipeLenFeet);
			DvmUnitConst curPipeDiaUnit = UnitsMan.GetCurPipeDiaUnit();
			this.radioPipeDia1.Checked = (curPipeDiaUnit == DvmUnitConst.PipeDiaMillimeter);
			this.radioPipeDia2.Checked = (curPipeDiaUnit == DvmUnitConst.PipeDiaInch);
			DvmUnitConst curLenUnit = UnitsMan.GetCurLenUnit();
			this.radioLength1.Checked = (curLenUnit == DvmUnitConst.LenMeter);
			this.radioLength2.Checked = (curLenUnit == DvmUnitConst.LenFeet);
			DvmUnitConst curSquareUnit = UnitsMan.GetCurSquareUnit();
			this.radioArea1.Checked = (curSquareUnit == DvmUnitConst.SquareMeter);
			this.radioArea2.Checked = (curSquareUnit == DvmUnitConst.SquareFeet);
			DvmUnitConst curCubicUnit = UnitsMan.GetCurCubicUnit();
			this.radioVolume1.Checked = (curCubicUnit == DvmUnitConst.CubicMeter);
			this.radioVolume2.Checked = (curCubicUnit == DvmUnitConst.CubicFeet);
			DvmUnitConst curTemperUnit = UnitsMan.GetCurTemperUnit();
			// Handlers can write a passing unit before the group settles. For a loaded Temper2,
			// clearing radioTemp1 makes its handler see neither of the first two buttons checked,
			// so it sets Temper3. Checking radioTemp2 next runs the handler again and sets
			// Temper2. The last assignment in each group decides what UnitsMan ends with.
			this.radioTemp1.Checked = (curTemperUnit == DvmUnitConst.Temper1);
			this.radioTemp2.Checked = (curTemperUnit == DvmUnitConst.Temper2);
			this.radioTemp3.Checked = (curTemperUnit == DvmUnitConst.Temper3);
			DvmUnitConst curAirVolumeUnit = UnitsMan.GetCurAirVolumeUnit();
			this.radioAir1.Checked = (curAirVolumeUnit == DvmUnitConst.AirVolume1);
			this.radioAir2.Checked = (curAirVolumeUnit == DvmUnitConst.AirVolume2);
			this.radioAir3.Checked = (curAirVolumeUnit == DvmUnitConst.AirVolume3);
			this.radioAir4.Checked = (curAirVolumeUnit == DvmUnitConst.AirVolume4);
			DvmUnitConst curCapacityUnit = UnitsMan.GetCurCapacityUnit();
			// For a loaded BtuH value, clearing radioCap1 runs the shared handler while none of
			// the other three is checked yet. No branch runs, and CapacityFormat keeps "0.00".
			// Checking radioCap2 then runs it again, which sets BtuH and changes CapacityFormat to
			// "0". For a loaded kW value no handler runs, and the default format already fits.
			this.radioCap1.Checked = (curCapacityUnit == DvmUnitConst.CapacityKW);
			this.radioCap2.Checked = (curCapacityUnit == DvmUnitConst.CapacityBtuH);
			this.radioCap3.Checked = (curCapacityUnit == DvmUnitConst.CapacityKcalH);
			this.radioCap4.Checked = (curCapacityUnit == DvmUnitConst.CapacityTon);
			DvmUnitConst curWeightUnit = UnitsMan.GetCurWeightUnit();
			this.radioWeight1.Checked = (curWeightUnit == DvmUnitConst.WeightKg);
			this.radioWeight2.Checked = (curWeightUnit == DvmUnitConst.WeightLb);
			DvmUnitConst curStPressUnit = UnitsMan.GetCurStPressUnit();
			this.radioPress1.Checked = (curStPressUnit == DvmUnitConst.StPress1);
			this.radioPress2.Checked = (curStPressUnit == DvmUnitConst.StPress2);
			this.radioPress3.Checked = (curStPressUnit == DvmUnitConst.StPress3);
			this.radioPress4.Checked = (curStPressUnit == DvmUnitConst.StPress4);
			DvmUnitConst curFlowRateUnit = UnitsMan.GetCurFlowRateUnit();
			this.radioFlowRate1.Checked = (curFlowRateUnit == DvmUnitConst.FlowRate1);
			this.radioFlowRate2.Checked = (curFlowRateUnit == DvmUnitConst.FlowRate2);
			DvmUnitConst curWaterVolumeUnit = UnitsMan.GetCurWaterVolumeUnit();
			this.radioWaterVolume1.Checked = (curWaterVolumeUnit == DvmUnitConst.WaterVolume1);
			this.radioWaterVolume2.Checked = (curWaterVolumeUnit == DvmUnitConst.WaterVolume2);
			DvmUnitConst curEfficiencyUnit = UnitsMan.GetCurEfficiencyUnit();
			this.radioEff1.Checked = (curEfficiencyUnit == DvmUnitConst.Efficiency1);
			this.radioEff2.Checked = (curEfficiencyUnit == DvmUnitConst.Efficiency2);
			this.radioEff3.Checked = (curEfficiencyUnit == DvmUnitConst.Efficiency3);
			// Checked raises no event when it is set to the value it already holds. If a loaded
			// unit matches the designer default, no handler runs for it. These lines fill the
			// strings in either case.
			Units.CapacityUnitString = UnitsMan.GetCapacityString();
			Units.TempUnitString = UnitsMan.GetTemperatureString();
			Units.AirVolumeUnitString = UnitsMan.GetAirVolumeString();
			Units.PipeLenUnitString = UnitsMan.GetPipeLengthString();
			Units.PipeDiaUnitString = UnitsMan.GetPipeDiaString();
			Units.LengthUnitString = UnitsMan.GetLengthString();
			Units.SquareUnitString = UnitsMan.GetSquareString();
			Units.CubicUnitString = UnitsMan.GetCubicString();
			Units.WeightUnitString = UnitsMan.GetWeightString();
			Units.PressUnitString = UnitsMan.GetStPressString();
			Units.FlowRateString = UnitsMan.GetFlowRateString();
			Units.WaterVolumeString = UnitsMan.GetWaterVolumeString();
			Units.EfficiencyString = UnitsMan.GetEfficiencyString();
			// Every Checked assignment above that really changes state runs a handler, and each
			// handler sets IsChanged. The flag is cleared last so that loading saved settings does
			// not count as a user edit.
			this.IsChanged = false;
		}

		/// <summary>
		/// If InitUnits has not run, the path is still null, and null is what UnitsMan.SaveUnits
		/// receives.
		/// </summary>
		public bool SaveUnits()
		{
			// Writes to the path chosen in InitUnits and returns the result from UnitsMan.
			return UnitsMan.SaveUnits(this._unitSettingFile);
		}

		public static object ToDisplayCapacity(object value)
		{
			// DBNull passes through unchanged. An empty string returns the string "0", so callers
			// get either a string or a boxed double.
			if (value is DBNull)
			{
				return DBNull.Value;
			}
			if (value is string && string.IsNullOrEmpty(value.ToString()))
			{
				return "0";
			}
			double value3 = UnitsMan.ToDisplayCapacity(Convert.ToDouble(value));
			switch (UnitsMan.GetCurCapacityUnit())
			{
			case DvmUnitConst.CapacityBtuH:
				// Rounds to the nearest 100, with halves moving away from zero. For example, 12345
				// becomes 123.45, then 123, then 12300. 12350 becomes 123.5, then 124, then 12400.
				// kW values get no case here and are returned unrounded.
				value3 = Math.Round(value3 / 100.0, 0, MidpointRounding.AwayFromZero) * 100.0;
				break;
			case DvmUnitConst.CapacityKcalH:
				// Rounds to the nearest 10. For example, 1235 becomes 123.5, then 124, then 1240.
				value3 = Math.Round(value3 / 10.0, 0, MidpointRounding.AwayFromZero) * 10.0;
				break;
			case DvmUnitConst.CapacityTon:
				// Keeps three decimals. For example, 3.45678 becomes 3.457.
				value3 = Math.Round(value3, 3, MidpointRounding.AwayFromZero);
				break;
			}
			// The rounded double is returned boxed. Callers get a string only in the empty-string
			// case.
			return value3;
		}

		public static object ToDisplayAirVolume(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = value;
			}
			else
			{
				// Two decimals after conversion. For example, a converted 12.3456 is returned as
				// 12.35.
				obj = Math.Round(UnitsMan.ToDisplayAirVolume(Convert.ToDouble(value)), 2, MidpointRounding.AwayFromZero);
			}
			return obj;
		}

		public static object ToDisplayTemperature(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				object obj2 = value;
				string text;
				// An empty string maps to DBNull here, not "0" as in most sibling helpers.
				if (obj2 is string && (text = (obj2 as string)) != null && text == string.Empty)
				{
					obj = DBNull.Value;
				}
				else
				{
					// One decimal after conversion, in line with TempFormat. For example, a
					// converted 21.46 becomes 21.5.
					obj = Math.Round(UnitsMan.ToDisplayTemperature(Convert.ToDouble(value)), 1, MidpointRounding.AwayFromZero);
				}
			}
			return obj;
		}

		public static object ToDisplayWeight(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				object obj2 = value;
				string text;
				// An empty string gives the string "0", so callers get a string here and a boxed
				// double otherwise.
				if (obj2 is string && (text = (obj2 as string)) != null && text == string.Empty)
				{
					obj = "0";
				}
				else
				{
					// Four decimals, the same as efficiency. Temperature uses one, and air volume,
					// length, pressure, flow and water volume use two.
					obj = Math.Round(UnitsMan.ToDisplayWeight(Convert.ToDouble(value)), 4, MidpointRounding.AwayFromZero);
				}
			}
			return obj;
		}

		public static object ToDisplayLength(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				object obj2 = value;
				string text;
				if (obj2 is string && (text = (obj2 as string)) != null && text == string.Empty)
				{
					// An empty string stays an empty string.
					obj = string.Empty;
				}
				else
				{
					// Two decimals. For example, a converted 3.14159 becomes 3.14.
					obj = Math.Round(UnitsMan.ToDisplayLength(Convert.ToDouble(value)), 2, MidpointRounding.AwayFromZero);
				}
			}
			return obj;
		}

		public static object ToDisplayPipeLength(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				object obj2 = value;
				string text;
				if (obj2 is string && (text = (obj2 as string)) != null && text == string.Empty)
				{
					obj = "0";
				}
				else
				{
					// No rounding is done in this class for pipe length, pipe diameter or area.
					// The value is returned as UnitsMan gives it.
					obj = UnitsMan.ToDisplayPipeLength(Convert.ToDouble(value));
				}
			}
			return obj;
		}

		public static object ToDisplayPipeDia(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				object obj2 = value;
				string text;
				if (obj2 is string && (text = (obj2 as string)) != null && text == string.Empty)
				{
					obj = "0";
				}
				else
				{
					// This helper passes the text form of the value, not a double like the others.
					obj = UnitsMan.ToDisplayPipeDia(value.ToString());
				}
			}
			return obj;
		}

		public static object ToDisplaySquare(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				object obj2 = value;
				string text;
				if (obj2 is string && (text = (obj2 as string)) != null && text == string.Empty)
				{
					obj = "0";
				}
				else
				{
					// Area is returned as UnitsMan gives it, so its precision depends only on
					// UnitsMan.
					obj = UnitsMan.ToDisplaySquare(Convert.ToDouble(value));
				}
			}
			return obj;
		}

		public static object ToDisplayStPress(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				object obj2 = value;
				string text;
				if (obj2 is string && (text = (obj2 as string)) != null && text == string.Empty)
				{
					obj = "0";
				}
				else
				{
					// Two decimals. For example, a converted 101.327 becomes 101.33.
					obj = Math.Round(UnitsMan.ToDisplayStPress(Convert.ToDouble(value)), 2, MidpointRounding.AwayFromZero);
				}
			}
			return obj;
		}

		public static object ToDisplayFlowRate(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				obj = Math.Round(UnitsMan.ToDisplayFlowRate(Convert.ToDouble(value)), 2, MidpointRounding.AwayFromZero);
			}
			return obj;
		}

		public static object ToDisplayWaterVolume(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				obj = Math.Round(UnitsMan.ToDisplayWaterVolume(Convert.ToDouble(value)), 2, MidpointRounding.AwayFromZero);
			}
			return obj;
		}

		public static object ToDisplayEfficiency(object value)
		{
			object obj;
			if ((obj = value) != null && obj == DBNull.Value)
			{
				obj = DBNull.Value;
			}
			else
			{
				// Four decimals. For example, a converted 0.123456 becomes 0.1235.
				obj = Math.Round(UnitsMan.ToDisplayEfficiency(Convert.ToDouble(value)), 4, MidpointRounding.AwayFromZero);
			}
			return obj;
		}

		public static object ToInnerCapacity(object value)
		{
			object result;
			// Unlike the ToDisplay helpers, no rounding is applied here. DBNull.ToString() is
			// empty, so DBNull fails the parse and yields the string "0". A null value throws at
			// ToString(). Parsing follows the current culture.
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerCapacity(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerAirVolume(object value)
		{
			object result;
			// Every ToInner helper follows the ToInnerCapacity pattern. A successful parse returns
			// UnitsMan's converted value, and a failed one returns the string "0" rather than a
			// number, so callers may get either type.
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerAirVolume(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerLength(object value)
		{
			object result;
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerLength(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerPipeLength(object value)
		{
			object result;
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerPipeLength(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerTemperature(object value)
		{
			object result;
			// An empty string or DBNull gives "0" here, whereas ToDisplayTemperature returns
			// DBNull for both.
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerTemperature(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerWeight(object value)
		{
			object result;
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerWeight(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerSquare(object value)
		{
			object result;
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerSquare(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerStPress(object value)
		{
			object result;
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerStPress(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerFlowRate(object value)
		{
			object result;
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerFlowRate(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerWaterVolume(object value)
		{
			object result;
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerWaterVolume(num);
				return result;
			}
			result = "0";
			return result;
		}

		public static object ToInnerEfficiency(object value)
		{
			object result;
			if (double.TryParse(value.ToString(), out double num))
			{
				result = UnitsMan.ToInnerEfficiency(num);
				return result;
			}
			result = "0";
			return result;
		}

		/// <summary>
		/// Formats the value using the capacity unit currently held by UnitsMan.
		/// </summary>
		public static string FormatCapacity(double value)
		{
			return Units.FormatCapacity(value, UnitsMan.GetCurCapacityUnit());
		}

		public static string FormatCapacity(double value, DvmUnitConst curUnit)
		{
			string text;
			// Switches on the passed unit, not the current one, so a caller can format a value for
			// any capacity unit. The rounding matches ToDisplayCapacity except for kW, which
			// ToDisplayCapacity leaves unrounded.
			switch (curUnit)
			{
			case DvmUnitConst.CapacityBtuH:
				// Same rounding as ToDisplayCapacity. For example, 12350 gives "12400".
				// Double.ToString uses the current culture and shows no fixed decimals.
				text = (Math.Round(value / 100.0, 0, MidpointRounding.AwayFromZero) * 100.0).ToString();
				break;
			case DvmUnitConst.CapacityKcalH:
				// Nearest 10. For example, 4567 becomes 456.7, then 457, then "4570".
				text = (Math.Round(value / 10.0, 0, MidpointRounding.AwayFromZero) * 10.0).ToString();
				break;
			case DvmUnitConst.CapacityTon:
				// Always three decimals. For example, 3.4567 gives "3.457" and 2 gives "2.000".
				text = string.Format("{0:0.000}", Math.Round(value, 3, MidpointRounding.AwayFromZero));
				break;
			default:
				// kW and any other unit get two decimals. For example, 12.3 gives "12.30".
				text = string.Format("{0:0.00}", Math.Round(value, 2, MidpointRounding.AwayFromZero));
				break;
			}
			return text;
		}

		private void radioPipeLen1_CheckedChanged(object sender, EventArgs e)
		{
			// Only radioPipeLen1 subscribes to this handler. Unchecking it also raises
			// CheckedChanged, so the else branch is what selects feet when radioPipeLen2 takes the
			// check. This only works while both buttons sit in the same container, since radio
			// buttons uncheck their siblings automatically only within one container. The Dia,
			// Length, Area, Volume and Weight handlers follow the same pattern.
			if (((RadioButton)sender).Checked)
			{
				UnitsMan.SetCurPipeLenUnit(DvmUnitConst.PipeLenMeter);
				// Pipe length, pipe size, length, capacity and weight are also pushed to
				// DVMService. Area, volume, temperature, air volume, pressure, flow rate, water
				// volume and efficiency go only to UnitsMan.
				Elravex.DVM.DVMService.Instance.CurrentPipeLengthUnit = Elravex.DVM.Services.PipeLengthUnit.Meter;
			}
			else
			{
				UnitsMan.SetCurPipeLenUnit(DvmUnitConst.PipeLenFeet);
				Elravex.DVM.DVMService.Instance.CurrentPipeLengthUnit = Elravex.DVM.Services.PipeLengthUnit.Feet;
			}
			// Refreshed after either branch, so the string always names the unit just written.
			Units.PipeLenUnitString = UnitsMan.GetPipeLengthString();
			this.IsChanged = true;
		}

		private void radioPipeDia1_CheckedChanged(object sender, EventArgs e)
		{
			// Same two-button pattern as pipe length. Only radioPipeDia1 subscribes, so the else
			// branch selects inch when radioPipeDia2 takes the check.
			if (((RadioButton)sender).Checked)
			{
				UnitsMan.SetCurPipeDiaUnit(DvmUnitConst.PipeDiaMillimeter);
				Elravex.DVM.DVMService.Instance.CurrentPipeSizeUnit = Elravex.DVM.Services.PipeSizeUnit.MilliMeter;
			}
			else
			{
				UnitsMan.SetCurPipeDiaUnit(DvmUnitConst.PipeDiaInch);
				Elravex.DVM.DVMService.Instance.CurrentPipeSizeUnit = Elravex.DVM.Services.PipeSizeUnit.Inch;
			}
			Units.PipeDiaUnitString = UnitsMan.GetPipeDiaString();
			this.IsChanged = true;
		}

		private void radioLength1_CheckedChanged(object sender, EventArgs e)
		{
			// Only radioLength1 subscribes, and its unchecked event is what selects feet.
			if (((RadioButton)sender).Checked)
			{
				UnitsMan.SetCurLenUnit(DvmUnitConst.LenMeter);
				Elravex.DVM.DVMService.Instance.CurrentLengthUnit = Elravex.DVM.Services.LengthUnit.MilliMeter;
			}
			else
			{
				UnitsMan.SetCurLenUnit(DvmUnitConst.LenFeet);
				Elravex.DVM.DVMService.Instance.CurrentLengthUnit = Elravex.DVM.Services.LengthUnit.Inch;
			}
			Units.LengthUnitString = UnitsMan.GetLengthString();
			this.IsChanged = true;
		}

		private void radioArea1_CheckedChanged(object sender, EventArgs e)
		{
			// The area buttons share groupBox4, so checking radioArea2 clears radioArea1, and this
			// handler's else branch picks square feet.
			if (((RadioButton)sender).Checked)
			{
				UnitsMan.SetCurSquareUnit(DvmUnitConst.SquareMeter);
			}
			else
			{
				UnitsMan.SetCurSquareUnit(DvmUnitConst.SquareFeet);
			}
			Units.SquareUnitString = UnitsMan.GetSquareString();
			this.IsChanged = true;
		}

		private void radioVolume1_CheckedChanged(object sender, EventArgs e)
		{
			// radioVolume1 and radioVolume2 share groupBox7, and the unchecked event of
			// radioVolume1 selects cubic feet.
			if (((RadioButton)sender).Checked)
			{
				UnitsMan.SetCurCubicUnit(DvmUnitConst.CubicMeter);
			}
			else
			{
				UnitsMan.SetCurCubicUnit(DvmUnitConst.CubicFeet);
			}
			Units.CubicUnitString = UnitsMan.GetCubicString();
			this.IsChanged = true;
		}

		private void radioTemp1_CheckedChanged(object sender, EventArgs e)
		{
			// Every button in this group shares the handler. It reads the whole group rather than
			// the sender, so it runs both for the button losing the check and for the one gaining
			// it. Any state where neither of the first two buttons is checked selects Temper3.
			if (this.radioTemp1.Checked)
			{
				UnitsMan.SetCurTemperUnit(DvmUnitConst.Temper1);
			}
			else if (this.radioTemp2.Checked)
			{
				UnitsMan.SetCurTemperUnit(DvmUnitConst.Temper2);
			}
			else
			{
				UnitsMan.SetCurTemperUnit(DvmUnitConst.Temper3);
			}
			Units.TempUnitString = UnitsMan.GetTemperatureString();
			this.IsChanged = true;
		}

		private void radioAir1_CheckedChanged(object sender, EventArgs e)
		{
			// Reads the whole group like the temperature handler. Every air button subscribes, so
			// a switch runs it for the button losing the check and again for the one gaining it.
			// Whichever run comes last sees both buttons in their final state.
			if (this.radioAir1.Checked)
			{
				UnitsMan.SetCurAirVolumeUnit(DvmUnitConst.AirVolume1);
			}
			else if (this.radioAir2.Checked)
			{
				UnitsMan.SetCurAirVolumeUnit(DvmUnitConst.AirVolume2);
			}
			else if (this.radioAir3.Checked)
			{
				UnitsMan.SetCurAirVolumeUnit(DvmUnitConst.AirVolume3);
			}
			else if (this.radioAir4.Checked)
			{
				// When none of the four is checked, the unit is kept, but IsChanged is still set.
				UnitsMan.SetCurAirVolumeUnit(DvmUnitConst.AirVolume4);
			}
			Units.AirVolumeUnitString = UnitsMan.GetAirVolumeString();
			this.IsChanged = true;
		}

		private void radioCap1_CheckedChanged(object sender, EventArgs e)
		{
			// Sets UnitsMan, the service capacity unit and CapacityFormat together. Code that
			// reads CapacityFormat and code that calls FormatCapacity therefore agree on decimals.
			if (this.radioCap1.Checked)
			{
				UnitsMan.SetCurCapacityUnit(DvmUnitConst.CapacityKW);
				Elravex.DVM.DVMService.Instance.CurrentCapacityUnit = Elravex.DVM.Services.CapacityUnit.KW;
				// These format strings keep the same decimal counts that FormatCapacity uses for
				// each unit: 2, 0, 0 and 3.
				Units.CapacityFormat = "0.00";
			}
			else if (this.radioCap2.Checked)
			{
				UnitsMan.SetCurCapacityUnit(DvmUnitConst.CapacityBtuH);
				Elravex.DVM.DVMService.Instance.CurrentCapacityUnit = Elravex.DVM.Services.CapacityUnit.BTU_H;
				Units.CapacityFormat = "0";
			}
			else if (this.radioCap3.Checked)
			{
				UnitsMan.SetCurCapacityUnit(DvmUnitConst.CapacityKcalH);
				Elravex.DVM.DVMService.Instance.CurrentCapacityUnit = Elravex.DVM.Services.CapacityUnit.KCAL_H;
				Units.CapacityFormat = "0";
			}
			else if (this.radioCap4.Checked)
			{
				UnitsMan.SetCurCapacityUnit(DvmUnitConst.CapacityTon);
				Elravex.DVM.DVMService.Instance.CurrentCapacityUnit = Elravex.DVM.Services.CapacityUnit.USRT;
				Units.CapacityFormat = "0.000";
			}
			Units.CapacityUnitString = UnitsMan.GetCapacityString();
			this.IsChanged = true;
		}

		private void radioWeight1_CheckedChanged(object sender, EventArgs e)
		{
			if (((RadioButton)sender).Checked)
			{
				UnitsMan.SetCurWeightUnit(DvmUnitConst.WeightKg);
				Elravex.DVM.DVMService.Instance.CurrentWeightUnit = Elravex.DVM.Services.WeightUnit.KG;
			}
			else
			{
				UnitsMan.SetCurWeightUnit(DvmUnitConst.WeightLb);
				Elravex.DVM.DVMService.Instance.CurrentWeightUnit = Elravex.DVM.Services.WeightUnit.LBS;
			}
			Units.WeightUnitString = UnitsMan.GetWeightString();
			this.IsChanged = true;
		}

		private void radioPress1_CheckedChanged(object sender, EventArgs e)
		{
			// radioPress4 has no handler of its own. Its pick is read here when the previously
			// checked pressure button raises its unchecked event.
			if (this.radioPress1.Checked)
			{
				UnitsMan.SetCurStPressUnit(DvmUnitConst.StPress1);
			}
			else if (this.radioPress2.Checked)
			{
				UnitsMan.SetCurStPressUnit(DvmUnitConst.StPress2);
			}
			else if (this.radioPress3.Checked)
			{
				UnitsMan.SetCurStPressUnit(DvmUnitConst.StPress3);
			}
			else if (this.radioPress4.Checked)
			{
				UnitsMan.SetCurStPressUnit(DvmUnitConst.StPress4);
			}
			// Refreshed even when no branch ran, so the string matches whatever unit UnitsMan
			// still holds.
			Units.PressUnitString = UnitsMan.GetStPressString();
			this.IsChanged = true;
		}

		private void radioFlowRate1_CheckChanged(object sender, EventArgs e)
		{
			// There is no final else. If neither button is checked, the unit is left as it was,
			// but the string is refreshed and IsChanged is still set.
			if (this.radioFlowRate1.Checked)
			{
				UnitsMan.SetCurFlowRateUnit(DvmUnitConst.FlowRate1);
			}
			else if (this.radioFlowRate2.Checked)
			{
				UnitsMan.SetCurFlowRateUnit(DvmUnitConst.FlowRate2);
			}
			Units.FlowRateString = UnitsMan.GetFlowRateString();
			this.IsChanged = true;
		}

		private void radioWaterVolume1_CheckedChanged(object sender, EventArgs e)
		{
			// Same shape as the flow rate handler. With neither button checked the unit stays, but
			// the string is refreshed and IsChanged is set.
			if (this.radioWaterVolume1.Checked)
			{
				UnitsMan.SetCurWaterVolumeUnit(DvmUnitConst.WaterVolume1);
			}
			else if (this.radioWaterVolume2.Checked)
			{
				UnitsMan.SetCurWaterVolumeUnit(DvmUnitConst.WaterVolume2);
			}
			Units.WaterVolumeString = UnitsMan.GetWaterVolumeString();
			this.IsChanged = true;
		}

		private void radioEff1_CheckedChanged(object sender, EventArgs e)
		{
			// Like the temperature handler, the final else selects Efficiency3 whenever neither of
			// the first two buttons is checked, including passing states during InitUnits.
			if (this.radioEff1.Checked)
			{
				UnitsMan.SetCurEfficiencyUnit(DvmUnitConst.Efficiency1);
			}
			else if (this.radioEff2.Checked)
			{
				UnitsMan.SetCurEfficiencyUnit(DvmUnitConst.Efficiency2);
			}
			else
			{
				UnitsMan.SetCurEfficiencyUnit(DvmUnitConst.Efficiency3);
			}
			Units.EfficiencyString = UnitsMan.GetEfficiencyString();
			this.IsChanged = true;
		}
	}
}
