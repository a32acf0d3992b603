// Stand-in for the docking library that src/ imports, written from its callers there.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyDock
{
	/// <summary>
	/// A captioned panel that its host's DockingManager docks to one side, painted by the host's
	/// theme. Its Padding keeps the frame and caption clear of its children.
	/// </summary>
	public class DockingPanel : Panel
	{
		private DockingCaptionButtonType captionButtons = DockingCaptionButtonType.DEFAULT;
		private string captionText = "";
		private DockingHostForm dockingHost;
		private int dockingOrder;
		private Size dockingSize;
		private DockingType dockingType;
		private bool floating;
		private Form floatingHost;
		private Point floatingPos;
		private Size floatingSize;

		public DockingPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public DockingCaptionButtonType CaptionButtons
		{
			get { return captionButtons; }
			set { captionButtons = value; }
		}

		public string CaptionText
		{
			get { return captionText; }
			set { captionText = value; }
		}

		public DockingHostForm DockingHost
		{
			get { return dockingHost; }
			set { dockingHost = value; }
		}

		/// <summary>
		/// Panels of a lower order are docked first.
		/// </summary>
		public int DockingOrder
		{
			get { return dockingOrder; }
			set { dockingOrder = value; }
		}

		/// <summary>
		/// Its Height sizes a top panel, its Width a left or right one.
		/// </summary>
		public Size DockingSize
		{
			get { return dockingSize; }
			set { dockingSize = value; }
		}

		public DockingType DockingType
		{
			get { return dockingType; }
			set { dockingType = value; }
		}

		/// <summary>
		/// A floating panel is left out of the host's layout.
		/// </summary>
		public bool Floating
		{
			get { return floating; }
			set { floating = value; }
		}

		public Form FloatingHost
		{
			get { return floatingHost; }
			set { floatingHost = value; }
		}

		public Point FloatingPos
		{
			get { return floatingPos; }
			set { floatingPos = value; }
		}

		public Size FloatingSize
		{
			get { return floatingSize; }
			set { floatingSize = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			dockingHost.DockingManager.DockingTheme.PaintPanel(this, e.Graphics);
			base.OnPaint(e);
		}
	}
}
