using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXVEVO.CUE.Video
{
	public partial class NudgerButton
	{
		/// <summary>
		/// Draws an arrow pointing left in the middle of the button.
		/// </summary>
		private void DrawLeftIcon(PaintEventArgs e)
		{
			Point c = ArrowCenter();
			DrawArrow(e.Graphics, new Point[] {
				new Point(c.X - 2, c.Y),
				new Point(c.X + 2, c.Y - 4),
				new Point(c.X + 2, c.Y + 4)});
		}

		/// <summary>
		/// Draws an arrow pointing right in the middle of the button.
		/// </summary>
		private void DrawRightIcon(PaintEventArgs e)
		{
			Point c = ArrowCenter();
			DrawArrow(e.Graphics, new Point[] {
				new Point(c.X + 2, c.Y),
				new Point(c.X - 2, c.Y - 4),
				new Point(c.X - 2, c.Y + 4)});
		}

		private Point ArrowCenter()
		{
			return new Point(ClientRectangle.Width / 2, ClientRectangle.Height / 2);
		}

		// The arrow is drawn in the dark skin colour, or in the light one while the button is
		// disabled.
		private void DrawArrow(Graphics graphics, Point[] points)
		{
			Color color = Enabled ? _ControlDarkColor : _ControlLightLightColor;
			using (SolidBrush brush = new SolidBrush(color))
			{
				using (Pen pen = new Pen(color, 1.0f))
				{
					graphics.FillPolygon(brush, points);
					graphics.DrawPolygon(pen, points);
				}
			}
		}
	}
}
