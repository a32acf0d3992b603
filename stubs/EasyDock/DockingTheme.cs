// Stand-in for the docking library that src/ imports, written from its callers there.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyDock
{
	/// <summary>
	/// Sizes and paints the docked panels and the client of a host.
	/// </summary>
	public abstract class DockingTheme
	{
		/// <summary>
		/// The object that holds the theme's colours and widths.
		/// </summary>
		public abstract object Descriptor
		{
			get;
		}

		/// <summary>
		/// The space that a panel's frame and caption take on each side.
		/// </summary>
		internal abstract Padding GetPanelPadding(DockingPanel panel);

		/// <summary>
		/// The space that the client's border takes on each side.
		/// </summary>
		internal abstract Padding GetClientPadding();

		internal abstract void PaintPanel(DockingPanel panel, Graphics graphics);

		internal abstract void PaintClient(Control client, Graphics graphics);
	}
}
