// Stand-in for the docking library that src/ imports, written from its callers there.
using System;
using System.Windows.Forms;

namespace EasyDock
{
	/// <summary>
	/// A form that docks its DockingPanels around a client control and lays them out whenever it
	/// is shown or resized.
	/// </summary>
	public class DockingHostForm : Form
	{
		private DockingManager dockingManager;
		private DockingClientControl dockingClient;

		public DockingHostForm()
		{
			this.dockingManager = new DockingManager(this);
			this.dockingClient = new DockingClientControl(this);
			this.Controls.Add(this.dockingClient);
		}

		/// <summary>
		/// The control that gets what the docked panels leave of the form.
		/// </summary>
		public Control DockingClient
		{
			get { return dockingClient; }
		}

		/// <summary>
		/// The manager that lays out this form's panels with its theme.
		/// </summary>
		public DockingManager DockingManager
		{
			get { return dockingManager; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			dockingManager.RecalcLayout();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The base constructor resizes the form before the manager exists.
			if (dockingManager != null)
				dockingManager.RecalcLayout();
		}
	}

	/// <summary>
	/// The host's client area, framed by the theme's client border.
	/// </summary>
	internal class DockingClientControl : Control
	{
		private DockingHostForm host;

		public DockingClientControl(DockingHostForm host)
		{
			this.host = host;
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			host.DockingManager.DockingTheme.PaintClient(this, e.Graphics);
			base.OnPaint(e);
		}
	}
}
