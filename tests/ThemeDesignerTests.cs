/*
 * Drives a ThemeDesigner and its PreviewForm without Application.Run: private fields are read by
 * reflection, menu items are clicked with PerformClick, and grid edits are made through the
 * property descriptor followed by a hand-raised PropertyValueChanged. The tests check the preview
 * layout, theme edits and replacement, property highlighting, save and exit, closing and window
 * switching. Show and ActiveForm pump window messages so that painting and activation happen
 * before the asserts. xUnit makes a new instance of this class for each test, so each test builds
 * its own designer and preview, and Dispose frees them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using EasyDock;
using Xunit;

namespace ThemeDesigner
{
	/// <summary>
	/// Drives the designer and its preview as Main joins them, through their own menus and
	/// handlers. The tests share one display, so they stay in this one class and run in turn.
	/// </summary>
	public class ThemeDesignerTests : IDisposable
	{
		/// <summary>
		/// The constructor below reads the preview and the grid from private fields of this
		/// designer.
		/// </summary>
		private ThemeDesigner designer = new ThemeDesigner();
		private PreviewForm preview;
		private PropertyGrid grid;
		/// <summary>
		/// RecordRed adds one entry here for each descriptor colour that is red during a paint of
		/// the watched control. Highlight clears it before each run.
		/// </summary>
		private List<string> redAtPaint = new List<string>();

		public ThemeDesignerTests()
		{
			preview = (PreviewForm)Field(designer, "previewForm");
			grid = (PropertyGrid)Field(designer, "propertyGrid");
		}

		public void Dispose()
		{
			preview.Dispose();
			designer.Dispose();
		}

		[Fact]
		public void StartPlacesThePreviewAndBindsTheGrid()
		{
			Assert.Equal("EasyDock Theme Designer " + typeof(ThemeDesigner).Assembly.GetName().Version, designer.Text);
			Assert.Equal("Using EasyDock Class Library " + typeof(DockingHostForm).Assembly.GetName().Version,
				((StatusBar)Field(designer, "statusBar")).Text);
			Assert.True(preview.Visible);
			Assert.Equal(designer.Width, preview.Left);
			Assert.Same(preview.DockingManager.DockingTheme.Descriptor, grid.SelectedObject);

			Control top = Panel("dockingPanel1");
			Control right = Panel("dockingPanel2");
			Control left = Panel("dockingPanel3");
			Control client = preview.DockingClient;
			// The expected layout is a top panel 111 high across the full width, then a left panel
			// 150 wide and a right panel 216 wide below it. That leaves the client
			// ClientSize.Width - 150 - 216 = Width - 366 wide.
			Assert.Equal(new Rectangle(0, 0, preview.ClientSize.Width, 111), top.Bounds);
			Assert.Equal(new Rectangle(0, 111, 150, client.Height), left.Bounds);
			Assert.Equal(new Rectangle(150, 111, preview.ClientSize.Width - 366, client.Height), client.Bounds);
			Assert.Equal(new Rectangle(client.Right, 111, 216, client.Height), right.Bounds);
		}

		[Fact]
		public void GridEditMovesThePanelContentAtOnce()
		{
			int labelTop = Label().Top;

			// PanelTopBorder is part of the panel's top padding, so adding 3 should lower the
			// label by exactly 3 pixels with no resize.
			Edit("PanelTopBorder", 3);

			Assert.True((bool)Field(designer, "themeEdited"));
			Assert.Equal(labelTop + 3, Label().Top);
		}

		[Fact]
		public void DefaultThemeReplacesAnEditedTheme()
		{
			object edited = preview.DockingManager.DockingTheme;
			int labelTop = Label().Top;
			// Edits a margin so that a label shift of 4 pixels must be undone when the default
			// theme is restored.
			Edit("PanelTopMargin", 4);

			Click(designer, "menuItemThemesDefault");

			Assert.False((bool)Field(designer, "themeEdited"));
			Assert.IsType<DefaultDockingTheme>(preview.DockingManager.DockingTheme);
			Assert.NotSame(edited, preview.DockingManager.DockingTheme);
			Assert.Same(preview.DockingManager.DockingTheme.Descriptor, grid.SelectedObject);
			Assert.Equal(labelTop, Label().Top);
		}

		[Fact]
		public void HighlightBlinksThePartOfTheSelectedProperty()
		{
			Show();

			Select("PanelBorderColor");
			// Expects six paints, each with PanelBorderColor as the only red colour. A paint with
			// nothing red adds no entry.
			Assert.Equal(Enumerable.Repeat("PanelBorderColor", 6), Highlight(Panel("dockingPanel1")));

			Select("ClientLeftBorder");
			// ClientLeftBorder is a width, so its part is shown by turning the matching colour,
			// ClientBorderColor, red.
			Assert.Equal(Enumerable.Repeat("ClientBorderColor", 6), Highlight(preview.DockingClient));

			// Selecting the parent category row leaves no property selected, so no paint should
			// record any red.
			grid.SelectedGridItem.Parent.Select();
			Assert.Equal(GridItemType.Category, grid.SelectedGridItem.GridItemType);
			Assert.Empty(Highlight(Panel("dockingPanel1")));
		}

		[Fact]
		public void SaveThemeClearsTheEdit()
		{
			Edit("PanelLeftBorder", 1);

			Click(designer, "menuItemFileSaveTheme");

			Assert.False((bool)Field(designer, "themeEdited"));
		}

		[Fact]
		public void ExitSavesAndClosesBothWindows()
		{
			Show();
			Edit("PanelLeftBorder", 1);

			Click(designer, "menuItemFileExit");

			Assert.False((bool)Field(designer, "themeEdited"));
			Assert.False(designer.Visible);
			Assert.False(preview.Visible);
		}

		[Fact]
		public void ClosingThePreviewClosesTheDesigner()
		{
			Show();

			preview.Close();

			Assert.True(designer.IsDisposed);
		}

		[Fact]
		public void SwitchCommandsActivateTheOtherWindow()
		{
			Show();

			Click(designer, "menuItemSwitchToPreview");
			Assert.Same(preview, ActiveForm(preview));

			Click(preview, "menuItemSwitchToDesigner");
			Assert.Same(designer, ActiveForm(designer));
		}

		private static object Field(object owner, string name)
		{
			// GetField returns null for an unknown name, so a misspelt field fails here with a
			// NullReferenceException.
			return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		private Control Panel(string name)
		{
			return (Control)Field(preview, name);
		}

		private Control Label()
		{
			return Panel("label1");
		}

		private static void Click(Form form, string menuItem)
		{
			((MenuItem)Field(form, menuItem)).PerformClick();
		}

		/// <summary>
		/// Shows the designer as Application.Run does and waits until both windows are on screen.
		/// </summary>
		private void Show()
		{
			designer.Show();
			Pump(null);
		}

		/// <summary>
		/// Handles the window system's events for up to two seconds, until the given form is active.
		/// </summary>
		private static Form ActiveForm(Form wanted)
		{
			Pump(wanted);
			return Form.ActiveForm;
		}

		private static void Pump(Form wanted)
		{
			DateTime end = DateTime.Now.AddSeconds(2);
			// With no wanted form, the loop always runs the full two seconds. Otherwise it stops
			// as soon as that form is active, polling every 20 ms.
			while (DateTime.Now < end && (wanted == null || Form.ActiveForm != wanted))
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		private void Select(string label)
		{
			GridItem root = grid.SelectedGridItem;
			while (root.Parent != null)
				root = root.Parent;
			// Find gives null when no item has the label, so a wrong label fails on this call.
			Find(root, label).Select();
			Assert.Equal(label, grid.SelectedGridItem.Label);
		}

		private static GridItem Find(GridItem item, string label)
		{
			// The search is depth-first and returns the first item whose label matches.
			if (item.Label == label)
				return item;
			foreach (GridItem child in item.GridItems)
			{
				GridItem found = Find(child, label);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Raises the selected width by the given pixels as the grid does on an edit: the value
		/// through its PropertyDescriptor, then the grid's PropertyValueChanged event.
		/// </summary>
		private void Edit(string label, int pixels)
		{
			Select(label);
			GridItem item = grid.SelectedGridItem;
			object old = item.Value;
			// SetValue bypasses the grid's editor, so the change event that a real edit raises has
			// to be raised by hand below.
			item.PropertyDescriptor.SetValue(grid.SelectedObject, (int)old + pixels);
			// OnPropertyValueChanged is protected, so reflection is needed. It passes the old
			// value, as a real edit would.
			typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(grid, new object[] { new PropertyValueChangedEventArgs(item, old) });
		}

		/// <summary>
		/// Runs Highlight property and gives, for each paint of the given control, the descriptor's
		/// colours that were red then. Every value is checked to be back afterwards.
		/// </summary>
		private List<string> Highlight(Control painted)
		{
			string before = Values();
			redAtPaint.Clear();
			painted.Paint += new PaintEventHandler(RecordRed);
			Click(designer, "menuItemHighlightProperty");
			// A new delegate for the same target and method compares equal, so this removes the
			// handler added above.
			painted.Paint -= new PaintEventHandler(RecordRed);
			// Comparing every value as one string catches any colour that was left red or any
			// width that was changed.
			Assert.Equal(before, Values());
			return redAtPaint;
		}

		private void RecordRed(object sender, PaintEventArgs e)
		{
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(grid.SelectedObject))
				if (Color.Red.Equals(property.GetValue(grid.SelectedObject)))
					redAtPaint.Add(property.Name);
		}

		private string Values()
		{
			string values = "";
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(grid.SelectedObject))
				values += property.Name + "=" + property.GetValue(grid.SelectedObject) + ";";
			return values;
		}
	}
}
