// Stand-in for the docking library that src/ imports, written from its callers there.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace EasyDock
{
	/// <summary>
	/// Lays out a host's docked panels and its client with the theme's sizes.
	/// </summary>
	public class DockingManager
	{
		private DockingHostForm host;
		private DockingTheme dockingTheme = new DefaultDockingTheme();

		internal DockingManager(DockingHostForm host)
		{
			this.host = host;
		}

		/// <summary>
		/// The theme that sizes and paints the panels; setting it lays them out again at once.
		/// </summary>
		public DockingTheme DockingTheme
		{
			get { return dockingTheme; }
			set
			{
				dockingTheme = value;
				RecalcLayout();
			}
		}

		/// <summary>
		/// Cuts a strip for each docked panel off what the host's ordinary docked controls leave,
		/// lower DockingOrder first and, for equal orders, from the back of Controls to the front.
		/// The client gets the rest. Every docked panel and the client are repainted at once.
		/// </summary>
		public void RecalcLayout()
		{
			Rectangle rest = host.ClientRectangle;
			ArrayList panels = new ArrayList();
			for (int i = host.Controls.Count - 1; i >= 0; i--)
			{
				Control control = host.Controls[i];
				DockingPanel panel = control as DockingPanel;
				if (panel != null)
				{
					if (!panel.Floating)
					{
						int at = panels.Count;
						while (at > 0 && ((DockingPanel)panels[at - 1]).DockingOrder > panel.DockingOrder)
							at--;
						panels.Insert(at, panel);
					}
				}
				else if (control.Visible && control != host.DockingClient)
					rest = CutDocked(rest, control.Dock, control.Size);
			}

			foreach (DockingPanel panel in panels)
			{
				Rectangle bounds = rest;
				switch (panel.DockingType)
				{
					case DockingType.DOCKING_TOP:
						bounds.Height = Math.Min(panel.DockingSize.Height, rest.Height);
						rest = CutDocked(rest, DockStyle.Top, bounds.Size);
						break;
					case DockingType.DOCKING_LEFT:
						bounds.Width = Math.Min(panel.DockingSize.Width, rest.Width);
						rest = CutDocked(rest, DockStyle.Left, bounds.Size);
						break;
					case DockingType.DOCKING_RIGHT:
						bounds.Width = Math.Min(panel.DockingSize.Width, rest.Width);
						bounds.X = rest.Right - bounds.Width;
						rest = CutDocked(rest, DockStyle.Right, bounds.Size);
						break;
				}
				panel.Padding = dockingTheme.GetPanelPadding(panel);
				panel.Bounds = bounds;
			}
			host.DockingClient.Padding = dockingTheme.GetClientPadding();
			host.DockingClient.Bounds = rest;

			foreach (DockingPanel panel in panels)
			{
				panel.Invalidate();
				panel.Update();
			}
			host.DockingClient.Invalidate();
			host.DockingClient.Update();
		}

		/// <summary>
		/// What is left of a rectangle once a control of the given size is docked to one side.
		/// </summary>
		private static Rectangle CutDocked(Rectangle rest, DockStyle dock, Size size)
		{
			switch (dock)
			{
				case DockStyle.Top:
					rest.Y += size.Height;
					rest.Height -= size.Height;
					break;
				case DockStyle.Bottom:
					rest.Height -= size.Height;
					break;
				case DockStyle.Left:
					rest.X += size.Width;
					rest.Width -= size.Width;
					break;
				case DockStyle.Right:
					rest.Width -= size.Width;
					break;
			}
			return rest;
		}
	}
}
