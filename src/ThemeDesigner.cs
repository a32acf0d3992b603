/*
 * Runs a theme editor: a property grid form that creates a second window holding a docking
 * preview, and binds the grid to the descriptor of that preview's current docking theme. Each grid
 * edit sets an edited flag and asks the preview to recalculate its layout, so the change shows at
 * once. The two forms hold references to each other, so either can bring the other forward, and
 * closing the preview closes this form. A menu command blinks the preview element tied to the
 * selected grid row. The edited flag decides whether a save runs before exit or before switching
 * to a fresh default theme.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

using EasyDock;

namespace ThemeDesigner
{
	public class ThemeDesigner : Form
	{
		/// <summary>
		/// Set by every grid edit and cleared by SaveTheme; exit and the default-theme command save
		/// first only while it is true.
		/// </summary>
		private bool themeEdited = false;
		private MainMenu mainMenu1;
		private MenuItem menuItemFile;
		private MenuItem menuItemFileExit;
		private MenuItem menuItemFileLoadTheme;
		private MenuItem menuItemFileSaveTheme;
		private MenuItem menuItemFileSeparator;
		private StatusBar statusBar;
		/// <summary>
		/// Created in the constructor and shown for the life of this form; every handler below
		/// reaches the docking theme through it.
		/// </summary>
		private PreviewForm previewForm;
		private MenuItem menuItemSwitchToPreview;
		private PropertyGrid propertyGrid;
		private MenuItem menuItemThemes;
		private MenuItem menuItemThemesDefault;
		private MenuItem menuItemHighlightProperty;
		private System.ComponentModel.Container components = null;

		public ThemeDesigner()
		{
			InitializeComponent();

			// Appends this program's assembly version to the title bar, and the version of the
			// assembly that holds DockingHostForm to the status bar text.
			System.Reflection.Assembly assy = System.Reflection.Assembly.GetAssembly(typeof(ThemeDesigner));
			this.Text += String.Format(" {0:s}", assy.GetName().Version.ToString());
			assy = System.Reflection.Assembly.GetAssembly(typeof(DockingHostForm));
			statusBar.Text += String.Format(" {0:s}", assy.GetName().Version.ToString());

			// Pins the designer to the top-left corner at 300 by 700 before the preview is sized
			// from it.
			this.SuspendLayout();
			this.Left = 0;
			this.Top = 0;
			this.Size = new System.Drawing.Size(300, 700);
			this.ResumeLayout();
			
			// Passing this form lets the preview activate and close it. The preview sits just
			// right of the designer and fills the rest of the working area at the same height:
			// with a 1280-pixel-wide working area it starts at x 300 and is 980 wide and 700 tall.
			this.previewForm = new PreviewForm(this);
			this.previewForm.SuspendLayout();
			this.previewForm.Left = this.Width;
			this.previewForm.Top = 0;
			this.previewForm.Size = new System.Drawing.Size(SystemInformation.WorkingArea.Width - this.Width, this.Height);
			this.previewForm.ResumeLayout();

			this.previewForm.Show();

			// The grid edits the theme's descriptor object itself, so the preview uses the new
			// values when it lays out again; the cast expects the manager to start with a
			// DefaultDockingTheme.
			DefaultDockingTheme theme = previewForm.DockingManager.DockingTheme as DefaultDockingTheme;
			this.propertyGrid.SelectedObject = theme.Descriptor;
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
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemFileLoadTheme = new System.Windows.Forms.MenuItem();
			this.menuItemFileSaveTheme = new System.Windows.Forms.MenuItem();
			this.menuItemFileSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemFileExit = new System.Windows.Forms.MenuItem();
			this.menuItemSwitchToPreview = new System.Windows.Forms.MenuItem();
			this.menuItemThemes = new System.Windows.Forms.MenuItem();
			this.menuItemThemesDefault = new System.Windows.Forms.MenuItem();
			this.menuItemHighlightProperty = new System.Windows.Forms.MenuItem();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 392);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(292, 22);
			this.statusBar.TabIndex = 8;
			this.statusBar.Text = "Using EasyDock Class Library";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemFile,
																					  this.menuItemSwitchToPreview,
																					  this.menuItemThemes,
																					  this.menuItemHighlightProperty});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemFileLoadTheme,
																					  this.menuItemFileSaveTheme,
																					  this.menuItemFileSeparator,
																					  this.menuItemFileExit});
			this.menuItemFile.Text = "&File";
			// 
			// menuItemFileLoadTheme
			// 
			this.menuItemFileLoadTheme.Index = 0;
			this.menuItemFileLoadTheme.Text = "&Load Theme";
			this.menuItemFileLoadTheme.Click += new System.EventHandler(this.menuItemFileLoadTheme_Click);
			// 
			// menuItemFileSaveTheme
			// 
			this.menuItemFileSaveTheme.Index = 1;
			this.menuItemFileSaveTheme.Text = "&Save Theme";
			this.menuItemFileSaveTheme.Click += new System.EventHandler(this.menuItemFileSaveTheme_Click);
			// 
			// menuItemFileSeparator
			// 
			this.menuItemFileSeparator.Index = 2;
			this.menuItemFileSeparator.Text = "-";
			// 
			// menuItemFileExit
			// 
			this.menuItemFileExit.Index = 3;
			this.menuItemFileExit.Text = "&Exit";
			this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
			// 
			// menuItemSwitchToPreview
			// 
			this.menuItemSwitchToPreview.Index = 1;
			this.menuItemSwitchToPreview.Text = "&Switch to Preview";
			this.menuItemSwitchToPreview.Click += new System.EventHandler(this.menuItemSwitchToPreview_Click);
			// 
			// menuItemThemes
			// 
			this.menuItemThemes.Index = 2;
			this.menuItemThemes.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemThemesDefault});
			this.menuItemThemes.Text = "&Themes";
			// 
			// menuItemThemesDefault
			// 
			this.menuItemThemesDefault.Index = 0;
			this.menuItemThemesDefault.Text = "&Default";
			this.menuItemThemesDefault.Click += new System.EventHandler(this.menuItemThemesDefault_Click);
			// 
			// menuItemHighlightProperty
			// 
			this.menuItemHighlightProperty.Index = 3;
			this.menuItemHighlightProperty.Text = "&Highlight property";
			this.menuItemHighlightProperty.Click += new System.EventHandler(this.menuItemHighlightProperty_Click);
			// 
			// propertyGrid
			// 
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(292, 392);
			this.propertyGrid.TabIndex = 9;
			this.propertyGrid.Text = "propertyGrid1";
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// ThemeDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 414);
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.statusBar);
			this.Menu = this.mainMenu1;
			this.Name = "ThemeDesigner";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "EasyDock Theme Designer";
			this.ResumeLayout(false);

		}
			#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment. The message loop runs until the
		/// designer closes, which is why the preview's closing handler closes the designer.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new ThemeDesigner());
		}

		private void menuItemFileLoadTheme_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItemFileSaveTheme_Click(object sender, System.EventArgs e)
		{
			SaveTheme();
		}

		/// <summary>
		/// Saves pending edits, then ends the message loop for both windows.
		/// </summary>
		private void menuItemFileExit_Click(object sender, System.EventArgs e)
		{
			if (themeEdited)
				SaveTheme();

			Application.Exit();
		}

		private void menuItemSwitchToPreview_Click(object sender, System.EventArgs e)
		{
			previewForm.Activate();
		}

		/// <summary>
		/// Recalculating the preview layout right away makes each grid change visible with no
		/// further action.
		/// </summary>
		private void propertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			this.themeEdited = true;
			previewForm.RedrawWindow();
		}

		/// <summary>
		/// Saves pending edits first, because the new theme replaces the edited one. The grid is
		/// then bound to the new descriptor, or it would keep editing the discarded object.
		/// </summary>
		private void menuItemThemesDefault_Click(object sender, System.EventArgs e)
		{
			if (themeEdited)
				SaveTheme();

			previewForm.DockingManager.DockingTheme = new DefaultDockingTheme();
			DefaultDockingTheme theme = previewForm.DockingManager.DockingTheme as DefaultDockingTheme;

			this.propertyGrid.SelectedObject = theme.Descriptor;
		}

		private void menuItemHighlightProperty_Click(object sender, System.EventArgs e)
		{
			// Only a DefaultDockingThemeDescriptor has the color properties blinked below; with
			// any other descriptor the command does nothing.
			DefaultDockingTheme.DefaultDockingThemeDescriptor theme = previewForm.DockingManager.DockingTheme.Descriptor as DefaultDockingTheme.DefaultDockingThemeDescriptor;
			if (theme != null)
			{
				Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Brings the preview to the front so the blink can be seen. The wait cursor shows
				// because this handler holds the UI thread for the whole blink.
				previewForm.Activate();

				Color lightColor;
				Color darkColor;
				int i;
				// Six on-off cycles of 100 ms each way hold the thread for about 1.2 seconds per
				// command.
				int numBlinkBlts = 6;

				// The selected row's label picks the color to blink. Size rows such as border
				// widths, and the bar alpha, blink the color of the same element; a label with no
				// case blinks nothing.
				string property = this.propertyGrid.SelectedGridItem.Label;
				switch(property)
				{
					case "ClientBorderColor":
					case "ClientTopBorder":
					case "ClientRightBorder":
					case "ClientBottomBorder":
					case "ClientLeftBorder":
						lightColor = theme.ClientBorderColor;
						// Each pass paints red, then the saved color, so the property ends at its
						// original value. Invalidate(true) marks the child controls for repainting
						// and Update paints them at once, because Sleep keeps the message loop
						// from painting.
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.ClientBorderColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.ClientBorderColor = lightColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PanelBorderColor":
					case "PanelTopBorder":
					case "PanelRightBorder":
					case "PanelBottomBorder":
					case "PanelLeftBorder":
						lightColor = theme.PanelBorderColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PanelBorderColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PanelBorderColor = lightColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PanelMarginColor":
					case "PanelTopMargin":
					case "PanelRightMargin":
					case "PanelBottomMargin":
					case "PanelLeftMargin":
						lightColor = theme.PanelMarginColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PanelMarginColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PanelMarginColor = lightColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PanelCaptionLightColor":
						lightColor = theme.PanelCaptionLightColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PanelCaptionLightColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PanelCaptionLightColor = lightColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PanelCaptionDarkColor":
						darkColor = theme.PanelCaptionDarkColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PanelCaptionDarkColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PanelCaptionDarkColor = darkColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PanelCaptionBottomBorder":
					case "PanelCaptionBottomBorderColor":
						darkColor = theme.PanelCaptionBottomBorderColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PanelCaptionBottomBorderColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PanelCaptionBottomBorderColor = darkColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PopupButtonLightColor":
						lightColor = theme.PopupButtonLightColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonLightColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonLightColor = lightColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PopupButtonDarkColor":
						darkColor = theme.PopupButtonDarkColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonDarkColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonDarkColor = darkColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PopupButtonBorderColor":
						lightColor = theme.PopupButtonBorderColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonBorderColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonBorderColor = lightColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PopupButtonBarAlpha":
					case "PopupButtonBarColor":
						lightColor = theme.PopupButtonBarColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonBarColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonBarColor = lightColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
					case "PopupButtonTextColor":
						darkColor = theme.PopupButtonTextColor;
						for(i=0; i<numBlinkBlts; i++)
						{
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonTextColor = Color.Red;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
							System.Threading.Thread.Sleep(100);
							theme.PopupButtonTextColor = darkColor;
							previewForm.DockingManager.RecalcLayout();
							previewForm.Invalidate(true);
							previewForm.Update();
						}
						break;
				}
				// Returns focus to the designer so the grid is ready for the next edit.
				this.Activate();
			}
		}

		private void SaveTheme()
		{
			// Resets the flag that exit and theme switching check, so the same edits do not
			// trigger a second save.
			this.themeEdited = false;
			return;
		}
	}
}
