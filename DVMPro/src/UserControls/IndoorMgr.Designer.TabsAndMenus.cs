/*
 * Finishes the designer setup of the control: a building tab strip with a fixed-width "new" tab,
 * rename/delete and copy/paste context menus, and left and right docking areas.
 */
#region USING PALCE

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceModel;


using Microsoft.Win32;
using DevExpress.XtraVerticalGrid;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinDataSource;

using System.Data.SqlClient;


#endregion

namespace DVMPro.UserControls
{
    public partial class IndoorMgr : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Layout ends here, with EndInit and ResumeLayout on the panels, grids and docking
        /// windows, then PerformLayout on the whole control.
        /// </summary>
        private void InitializeComponentPart9()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab buildingTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab newTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance newTabAppearance = new Infragistics.Win.Appearance();
            System.Windows.Forms.ToolStripItem[] menuItems;
            this.utabBuilding.TabIndex = 14;
            this.utabBuilding.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            buildingTab.TabPage = this.ultraTabPageControl1;
            buildingTab.Text = "Building1";
            newTabAppearance.Image = global::DVMPro.Properties.Resources.new16;
            newTabAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            newTab.Appearance = newTabAppearance;
            newTab.FixedWidth = 45;
            newTab.Key = "new";
            newTab.TabPage = this.ultraTabPageControl2;
            newTab.Text = "";
            this.utabBuilding.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            buildingTab,
            newTab});
            // 
            // utabBuilding
            // 
            this.utabBuilding.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            this.utabBuilding.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.utabBuilding_SelectedTabChanging);
            this.utabBuilding.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.utabBuilding_SelectedTabChanged);
            this.utabBuilding.MouseUp += new System.Windows.Forms.MouseEventHandler(this.utabBuilding_MouseUp);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.panel6);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(374, 574);
            // 
            // cmsBuilding
            // 
            System.Windows.Forms.ToolStripItemCollection buildingMenuItems = this.cmsBuilding.Items;
            menuItems = new System.Windows.Forms.ToolStripItem[] {
            this.renameToolStripMenuItem,
            this.deleteToolStripMenuItem};
            buildingMenuItems.AddRange(menuItems);
            this.cmsBuilding.Name = "cmsBuilding";
            this.cmsBuilding.Size = new System.Drawing.Size(118, 48);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // txtTabRename
            // 
            this.txtTabRename.Location = new System.Drawing.Point(304, 463);
            this.txtTabRename.Name = "txtTabRename";
            this.txtTabRename.Size = new System.Drawing.Size(100, 21);
            this.txtTabRename.TabIndex = 11;
            this.txtTabRename.Visible = false;
            this.txtTabRename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTabRename_KeyDown);
            this.txtTabRename.Leave += new System.EventHandler(this.txtTabRename_Leave);
            // 
            // cms_space_copy
            // 
            System.Windows.Forms.ToolStripItemCollection spaceCopyMenuItems = this.cms_space_copy.Items;
            menuItems = new System.Windows.Forms.ToolStripItem[] {
            this.cms_copy,
            this.cms_paste};
            spaceCopyMenuItems.AddRange(menuItems);
            this.cms_space_copy.Name = "cms_space_copy";
            this.cms_space_copy.Size = new System.Drawing.Size(165, 48);
            // 
            // cms_copy
            // 
            this.cms_copy.Name = "cms_copy";
            this.cms_copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.cms_copy.Size = new System.Drawing.Size(164, 22);
            this.cms_copy.Text = "복사";
            this.cms_copy.Click += new System.EventHandler(this.cms_copy_click);
            // 
            // cms_paste
            // 
            this.cms_paste.Name = "cms_paste";
            this.cms_paste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            this.cms_paste.Size = new System.Drawing.Size(164, 22);
            this.cms_paste.Text = "붙여넣기";
            this.cms_paste.Click += new System.EventHandler(this.cms_paste_Click);
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Controls.Add(this.dockableWindow2);
            this.windowDockingArea4.Controls.Add(this.dockableWindow1);
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea4.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.windowDockingArea4.Location = new System.Drawing.Point(0, 24);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.ultraDockManager1;
            this.windowDockingArea4.Size = new System.Drawing.Size(290, 597);
            this.windowDockingArea4.TabIndex = 13;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.panel1);
            this.dockableWindow2.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.ultraDockManager1;
            this.dockableWindow2.Size = new System.Drawing.Size(285, 573);
            this.dockableWindow2.TabIndex = 15;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.accessory1);
            this.dockableWindow1.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            this.dockableWindow1.Size = new System.Drawing.Size(325, 597);
            this.dockableWindow1.TabIndex = 16;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.panel4);
            this.dockableWindow4.Location = new System.Drawing.Point(5, 0);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.ultraDockManager1;
            this.dockableWindow4.Size = new System.Drawing.Size(325, 573);
            this.dockableWindow4.TabIndex = 17;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.pnlBrowser);
            this.dockableWindow3.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.ultraDockManager1;
            this.dockableWindow3.Size = new System.Drawing.Size(325, 597);
            this.dockableWindow3.TabIndex = 18;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow3);
            this.windowDockingArea1.Controls.Add(this.dockableWindow4);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea1.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.windowDockingArea1.Location = new System.Drawing.Point(668, 24);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Size = new System.Drawing.Size(330, 597);
            this.windowDockingArea1.TabIndex = 7;
            // 
            // ttPrefix
            // 
            this.ttPrefix.AutoPopDelay = 7000;
            this.ttPrefix.InitialDelay = 500;
            this.ttPrefix.IsBalloon = true;
            this.ttPrefix.ReshowDelay = 100;
            // 
            // IndoorMgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._IndoorMgrAutoHideControl);
            this.Controls.Add(this.txtTabRename);
            this.Controls.Add(this.utabBuilding);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this.windowDockingArea4);
            this.Controls.Add(this._IndoorMgrUnpinnedTabAreaTop);
            this.Controls.Add(this._IndoorMgrUnpinnedTabAreaBottom);
            this.Controls.Add(this._IndoorMgrUnpinnedTabAreaLeft);
            this.Controls.Add(this._IndoorMgrUnpinnedTabAreaRight);
            this.Name = "IndoorMgr";
            this.Size = new System.Drawing.Size(998, 621);
            this.Load += new System.EventHandler(this.IndoorMgr_Load);
            this.panel1.ResumeLayout(false);
            this.pnlIndoor.ResumeLayout(false);
            this.pnlIDUSel.ResumeLayout(false);
            this.pnlIDUSel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugModel)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.splitButtonMaster.Panel1.ResumeLayout(false);
            this.splitButtonMaster.Panel2.ResumeLayout(false);
            this.splitButtonMaster.ResumeLayout(false);
            this.splitButton.Panel1.ResumeLayout(false);
            this.splitButton.Panel2.ResumeLayout(false);
            this.splitButton.ResumeLayout(false);
            this.pnlChiller.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugFCUModel)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrdSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsSpace)).EndInit();
            this.panel5.ResumeLayout(false);
            this.pnlBrowser.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.pnlSPCDoors.ResumeLayout(false);
            this.spcDoors.Panel1.ResumeLayout(false);
            this.spcDoors.Panel2.ResumeLayout(false);
            this.spcDoors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrdIndoors)).EndInit();
            this.cms_info_paste_indoor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udsIndoor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdOutdoor)).EndInit();
            this.cms_outdoor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udsOutdoor)).EndInit();
            this.pnlChillerMain.ResumeLayout(false);
            this.splitChiller.Panel1.ResumeLayout(false);
            this.splitChiller.Panel2.ResumeLayout(false);
            this.splitChiller.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugFCUList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsFCU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugChiller)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsChiller)).EndInit();
            this.pnlERV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrdERV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsERV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utabBuilding)).EndInit();
            this.utabBuilding.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.cmsBuilding.ResumeLayout(false);
            this.cms_space_copy.ResumeLayout(false);
            this.windowDockingArea4.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
