// Stand-in for the docking library that src/ imports, written from its callers there.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EasyDock
{
	/// <summary>
	/// A theme of plain system colours and thin borders. All its sizes and colours are read from
	/// its one descriptor at every layout and paint, so an edit of the descriptor shows at the
	/// next RecalcLayout.
	/// </summary>
	public class DefaultDockingTheme : DockingTheme
	{
		/// <summary>
		/// The colours and widths, in pixels, of the client's and the panels' parts.
		/// </summary>
		public class DefaultDockingThemeDescriptor
		{
			private Color clientBorderColor = SystemColors.ControlDark;
			private Color panelBorderColor = SystemColors.ControlDark;
			private Color panelMarginColor = SystemColors.Control;
			private Color panelCaptionLightColor = SystemColors.GradientActiveCaption;
			private Color panelCaptionDarkColor = SystemColors.ActiveCaption;
			private Color panelCaptionBottomBorderColor = SystemColors.ControlDarkDark;
			private Color popupButtonLightColor = SystemColors.ControlLightLight;
			private Color popupButtonDarkColor = SystemColors.Control;
			private Color popupButtonBorderColor = SystemColors.ControlDark;
			private Color popupButtonBarColor = SystemColors.Highlight;
			private Color popupButtonTextColor = SystemColors.ControlText;
			private int clientTopBorder = 1;
			private int clientRightBorder = 1;
			private int clientBottomBorder = 1;
			private int clientLeftBorder = 1;
			private int panelTopBorder = 1;
			private int panelRightBorder = 1;
			private int panelBottomBorder = 1;
			private int panelLeftBorder = 1;
			private int panelTopMargin = 2;
			private int panelRightMargin = 2;
			private int panelBottomMargin = 2;
			private int panelLeftMargin = 2;
			private int panelCaptionBottomBorder = 1;
			private int popupButtonBarAlpha = 64;

			public Color ClientBorderColor
			{
				get { return clientBorderColor; }
				set { clientBorderColor = value; }
			}

			public Color PanelBorderColor
			{
				get { return panelBorderColor; }
				set { panelBorderColor = value; }
			}

			public Color PanelMarginColor
			{
				get { return panelMarginColor; }
				set { panelMarginColor = value; }
			}

			public Color PanelCaptionLightColor
			{
				get { return panelCaptionLightColor; }
				set { panelCaptionLightColor = value; }
			}

			public Color PanelCaptionDarkColor
			{
				get { return panelCaptionDarkColor; }
				set { panelCaptionDarkColor = value; }
			}

			public Color PanelCaptionBottomBorderColor
			{
				get { return panelCaptionBottomBorderColor; }
				set { panelCaptionBottomBorderColor = value; }
			}

			public Color PopupButtonLightColor
			{
				get { return popupButtonLightColor; }
				set { popupButtonLightColor = value; }
			}

			public Color PopupButtonDarkColor
			{
				get { return popupButtonDarkColor; }
				set { popupButtonDarkColor = value; }
			}

			public Color PopupButtonBorderColor
			{
				get { return popupButtonBorderColor; }
				set { popupButtonBorderColor = value; }
			}

			public Color PopupButtonBarColor
			{
				get { return popupButtonBarColor; }
				set { popupButtonBarColor = value; }
			}

			public Color PopupButtonTextColor
			{
				get { return popupButtonTextColor; }
				set { popupButtonTextColor = value; }
			}

			public int ClientTopBorder
			{
				get { return clientTopBorder; }
				set { clientTopBorder = value; }
			}

			public int ClientRightBorder
			{
				get { return clientRightBorder; }
				set { clientRightBorder = value; }
			}

			public int ClientBottomBorder
			{
				get { return clientBottomBorder; }
				set { clientBottomBorder = value; }
			}

			public int ClientLeftBorder
			{
				get { return clientLeftBorder; }
				set { clientLeftBorder = value; }
			}

			public int PanelTopBorder
			{
				get { return panelTopBorder; }
				set { panelTopBorder = value; }
			}

			public int PanelRightBorder
			{
				get { return panelRightBorder; }
				set { panelRightBorder = value; }
			}

			public int PanelBottomBorder
			{
				get { return panelBottomBorder; }
				set { panelBottomBorder = value; }
			}

			public int PanelLeftBorder
			{
				get { return panelLeftBorder; }
				set { panelLeftBorder = value; }
			}

			public int PanelTopMargin
			{
				get { return panelTopMargin; }
				set { panelTopMargin = value; }
			}

			public int PanelRightMargin
			{
				get { return panelRightMargin; }
				set { panelRightMargin = value; }
			}

			public int PanelBottomMargin
			{
				get { return panelBottomMargin; }
				set { panelBottomMargin = value; }
			}

			public int PanelLeftMargin
			{
				get { return panelLeftMargin; }
				set { panelLeftMargin = value; }
			}

			public int PanelCaptionBottomBorder
			{
				get { return panelCaptionBottomBorder; }
				set { panelCaptionBottomBorder = value; }
			}

			public int PopupButtonBarAlpha
			{
				get { return popupButtonBarAlpha; }
				set { popupButtonBarAlpha = value; }
			}
		}

		private DefaultDockingThemeDescriptor descriptor = new DefaultDockingThemeDescriptor();

		public override object Descriptor
		{
			get { return descriptor; }
		}

		internal override Padding GetPanelPadding(DockingPanel panel)
		{
			DefaultDockingThemeDescriptor d = descriptor;
			return new Padding(d.PanelLeftBorder + d.PanelLeftMargin,
				d.PanelTopBorder + d.PanelTopMargin + CaptionHeight(panel) + d.PanelCaptionBottomBorder,
				d.PanelRightBorder + d.PanelRightMargin,
				d.PanelBottomBorder + d.PanelBottomMargin);
		}

		internal override Padding GetClientPadding()
		{
			DefaultDockingThemeDescriptor d = descriptor;
			return new Padding(d.ClientLeftBorder, d.ClientTopBorder, d.ClientRightBorder, d.ClientBottomBorder);
		}

		/// <summary>
		/// Paints the border, the margin, the caption with its text and buttons, and the line
		/// under the caption, from the outside in.
		/// </summary>
		internal override void PaintPanel(DockingPanel panel, Graphics graphics)
		{
			DefaultDockingThemeDescriptor d = descriptor;
			Rectangle inner = PaintFrame(graphics, panel.ClientRectangle, d.PanelBorderColor,
				d.PanelTopBorder, d.PanelRightBorder, d.PanelBottomBorder, d.PanelLeftBorder);
			inner = PaintFrame(graphics, inner, d.PanelMarginColor,
				d.PanelTopMargin, d.PanelRightMargin, d.PanelBottomMargin, d.PanelLeftMargin);

			Rectangle caption = new Rectangle(inner.X, inner.Y, inner.Width, CaptionHeight(panel));
			if (caption.Width <= 0)
				return;
			using (Brush brush = new LinearGradientBrush(caption, d.PanelCaptionLightColor, d.PanelCaptionDarkColor, LinearGradientMode.Horizontal))
				graphics.FillRectangle(brush, caption);
			using (Brush brush = new SolidBrush(panel.ForeColor))
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				graphics.DrawString(panel.CaptionText, panel.Font, brush, caption, format);
			}
			using (Brush brush = new SolidBrush(d.PanelCaptionBottomBorderColor))
				graphics.FillRectangle(brush, caption.X, caption.Bottom, caption.Width, d.PanelCaptionBottomBorder);

			int buttons = 0;
			if (panel.CaptionButtons == DockingCaptionButtonType.DEFAULT)
				buttons = 2;
			else if (panel.CaptionButtons == DockingCaptionButtonType.FIXED_FLOATING)
				buttons = 1;
			if (buttons == 0)
				return;

			int size = caption.Height - 4;
			int barWidth = buttons * (size + 2) + 2;
			using (Brush brush = new SolidBrush(Color.FromArgb(d.PopupButtonBarAlpha, d.PopupButtonBarColor)))
				graphics.FillRectangle(brush, caption.Right - barWidth, caption.Y, barWidth, caption.Height);
			for (int i = 0; i < buttons; i++)
			{
				Rectangle button = new Rectangle(caption.Right - (i + 1) * (size + 2), caption.Y + 2, size, size);
				using (Brush brush = new LinearGradientBrush(button, d.PopupButtonLightColor, d.PopupButtonDarkColor, LinearGradientMode.Vertical))
					graphics.FillRectangle(brush, button);
				using (Pen pen = new Pen(d.PopupButtonBorderColor))
					graphics.DrawRectangle(pen, button.X, button.Y, size - 1, size - 1);
				button.Inflate(-4, -4);
				using (Pen pen = new Pen(d.PopupButtonTextColor))
				{
					// The rightmost of two buttons closes the panel; the other one floats it.
					if (buttons == 2 && i == 0)
					{
						graphics.DrawLine(pen, button.Left, button.Top, button.Right - 1, button.Bottom - 1);
						graphics.DrawLine(pen, button.Left, button.Bottom - 1, button.Right - 1, button.Top);
					}
					else
					{
						graphics.DrawRectangle(pen, button.X, button.Y, button.Width - 1, button.Height - 1);
						graphics.DrawLine(pen, button.Left, button.Top + 1, button.Right - 1, button.Top + 1);
					}
				}
			}
		}

		internal override void PaintClient(Control client, Graphics graphics)
		{
			DefaultDockingThemeDescriptor d = descriptor;
			PaintFrame(graphics, client.ClientRectangle, d.ClientBorderColor,
				d.ClientTopBorder, d.ClientRightBorder, d.ClientBottomBorder, d.ClientLeftBorder);
		}

		/// <summary>
		/// The caption bar's height, from the panel's font.
		/// </summary>
		private static int CaptionHeight(DockingPanel panel)
		{
			return panel.Font.Height + 4;
		}

		/// <summary>
		/// Fills the strips of the given widths along the rectangle's edges and gives what is inside them.
		/// </summary>
		private static Rectangle PaintFrame(Graphics graphics, Rectangle bounds, Color color, int top, int right, int bottom, int left)
		{
			using (Brush brush = new SolidBrush(color))
			{
				graphics.FillRectangle(brush, bounds.X, bounds.Y, bounds.Width, top);
				graphics.FillRectangle(brush, bounds.X, bounds.Bottom - bottom, bounds.Width, bottom);
				graphics.FillRectangle(brush, bounds.X, bounds.Y, left, bounds.Height);
				graphics.FillRectangle(brush, bounds.Right - right, bounds.Y, right, bounds.Height);
			}
			return new Rectangle(bounds.X + left, bounds.Y + top, bounds.Width - left - right, bounds.Height - top - bottom);
		}
	}
}
