/*
 * A docking host window that shows three sample panels, docked top, right and left, so edits to a
 * docking theme can be seen. It keeps the designer form passed to its constructor, recalculates
 * its docking layout when the designer asks, brings the designer forward from its menu, and closes
 * the designer when it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using EasyDock;

namespace ThemeDesigner  
{
	public class PreviewForm : DockingHostForm
	{
		private DockingPanel	dockingPanel1;
		private DockingPanel	dockingPanel2;
		private DockingPanel	dockingPanel3;
		private StatusBar statusBar1;
		private MainMenu mainMenu1;
		private MenuItem menuItemSwitchToDesigner;
		private ThemeDesigner themeDesigner;
		private Label label1;
		private System.ComponentModel.Container components = null;

		public PreviewForm(ThemeDesigner themeDesigner)
		{
			InitializeComponent();

			this.themeDesigner = themeDesigner;
		}

		/// <summary>
		/// Called by the designer after each grid edit, so the panels are laid out and drawn again
		/// with the changed theme values.
		/// </summary>
		public void RedrawWindow() {
			DockingManager.RecalcLayout();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

			#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.dockingPanel1 = new EasyDock.DockingPanel();
			this.dockingPanel2 = new EasyDock.DockingPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.dockingPanel3 = new EasyDock.DockingPanel();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemSwitchToDesigner = new System.Windows.Forms.MenuItem();
			this.dockingPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// DockingClient
			// 
			this.DockingClient.Location = new System.Drawing.Point(291, 180);
			this.DockingClient.Name = "DockingClient";
			this.DockingClient.Size = new System.Drawing.Size(98, 225);
			// 
			// dockingPanel1
			// 
			this.dockingPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.dockingPanel1.CaptionButtons = EasyDock.DockingCaptionButtonType.DEFAULT;
			this.dockingPanel1.CaptionText = "DockingPanel";
			this.dockingPanel1.DockingHost = this;
			this.dockingPanel1.DockingOrder = 0;
			this.dockingPanel1.DockingSize = new System.Drawing.Size(150, 111);
			this.dockingPanel1.DockingType = EasyDock.DockingType.DOCKING_TOP;
			this.dockingPanel1.Floating = false;
			this.dockingPanel1.FloatingHost = this;
			this.dockingPanel1.FloatingPos = new System.Drawing.Point(0, 0);
			this.dockingPanel1.FloatingSize = new System.Drawing.Size(150, 150);
			this.dockingPanel1.Location = new System.Drawing.Point(141, 69);
			this.dockingPanel1.Name = "dockingPanel1";
			this.dockingPanel1.Size = new System.Drawing.Size(464, 111);
			this.dockingPanel1.TabIndex = 8;
			// 
			// dockingPanel2
			// 
			this.dockingPanel2.BackColor = System.Drawing.SystemColors.Control;
			this.dockingPanel2.CaptionButtons = EasyDock.DockingCaptionButtonType.FIXED_FLOATING;
			this.dockingPanel2.CaptionText = "DockingPanel";
			this.dockingPanel2.Controls.Add(this.label1);
			this.dockingPanel2.DockingHost = this;
			this.dockingPanel2.DockingOrder = 0;
			this.dockingPanel2.DockingSize = new System.Drawing.Size(216, 150);
			this.dockingPanel2.DockingType = EasyDock.DockingType.DOCKING_RIGHT;
			this.dockingPanel2.Floating = false;
			this.dockingPanel2.FloatingHost = this;
			this.dockingPanel2.FloatingPos = new System.Drawing.Point(0, 0);
			this.dockingPanel2.FloatingSize = new System.Drawing.Size(300, 200);
			this.dockingPanel2.Location = new System.Drawing.Point(389, 180);
			this.dockingPanel2.Name = "dockingPanel2";
			this.dockingPanel2.Size = new System.Drawing.Size(216, 225);
			this.dockingPanel2.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Desktop;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(213, 202);
			this.label1.TabIndex = 0;
			this.label1.Text = "Docking panel client area";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dockingPanel3
			// 
			this.dockingPanel3.BackColor = System.Drawing.SystemColors.Control;
			this.dockingPanel3.CaptionButtons = EasyDock.DockingCaptionButtonType.FIXED;
			this.dockingPanel3.CaptionText = "DockingPanel";
			this.dockingPanel3.DockingHost = this;
			this.dockingPanel3.DockingOrder = 0;
			this.dockingPanel3.DockingSize = new System.Drawing.Size(150, 150);
			this.dockingPanel3.DockingType = EasyDock.DockingType.DOCKING_LEFT;
			this.dockingPanel3.Floating = false;
			this.dockingPanel3.FloatingHost = this;
			this.dockingPanel3.FloatingPos = new System.Drawing.Point(0, 0);
			this.dockingPanel3.FloatingSize = new System.Drawing.Size(150, 150);
			this.dockingPanel3.Location = new System.Drawing.Point(141, 180);
			this.dockingPanel3.Name = "dockingPanel3";
			this.dockingPanel3.Size = new System.Drawing.Size(150, 225);
			this.dockingPanel3.TabIndex = 8;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 426);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(626, 22);
			this.statusBar1.TabIndex = 10;
			this.statusBar1.Text = "Preview Window";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemSwitchToDesigner});
			// 
			// menuItemSwitchToDesigner
			// 
			this.menuItemSwitchToDesigner.Index = 0;
			this.menuItemSwitchToDesigner.Text = "&Switch to Designer";
			this.menuItemSwitchToDesigner.Click += new System.EventHandler(this.menuItemSwitchToDesigner_Click);
			// 
			// PreviewForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(626, 448);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.dockingPanel3);
			this.Controls.Add(this.dockingPanel2);
			this.Controls.Add(this.dockingPanel1);
			this.Menu = this.mainMenu1;
			this.Name = "PreviewForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "EasyDock Theme Preview";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PreviewForm_Closing);
			this.Controls.SetChildIndex(this.dockingPanel1, 0);
			this.Controls.SetChildIndex(this.dockingPanel2, 0);
			this.Controls.SetChildIndex(this.dockingPanel3, 0);
			this.Controls.SetChildIndex(this.statusBar1, 0);
			this.Controls.SetChildIndex(this.DockingClient, 0);
			this.dockingPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
			#endregion

		/// <summary>
		/// Closing the preview also closes the designer, so neither window stays open alone.
		/// </summary>
		private void PreviewForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			themeDesigner.Close();
		}

		private void menuItemSwitchToDesigner_Click(object sender, System.EventArgs e)
		{
			themeDesigner.Activate();
		}
		
	}
}
