/*
 * Draws a button whose face is a flat fill in a colour that follows the mouse, with an arrow
 * painted over it. Skin colours replace the system-colour defaults when the window handle is
 * created. The mouse handlers choose which colour becomes the fill: Grey1 on enter and release,
 * Grey11 while pressed, and the parent's background on leave. OnPaint reads that shared fill
 * colour and the icon type each time it runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Skinning;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Video
{
	public partial class NudgerButton : IXVEVO.CUE.Windows.Controls.LimitedL10N.Button
	{
		/// <summary>
		/// NudgerButton derived from Button.
		/// Useful for creating buttons containing directional arrows.
		/// 
		/// </summary>

#region Private Fields
		private NudgerIconType _NudgerIcon;
		private System.Drawing.Color _ControlDarkColor = System.Drawing.SystemColors.ControlDark;
		private System.Drawing.Color _ControlColor = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _ControlLightLightColor = System.Drawing.SystemColors.ControlLightLight;
		private System.Drawing.Color _Gray1Color = System.Drawing.SystemColors.ControlDark;
		private System.Drawing.Color _Gray11Color = System.Drawing.SystemColors.ControlDark;
		private System.Drawing.Color _MouseOverColor = System.Drawing.SystemColors.Control;
#endregion
		/// <summary>
		/// Constructor
		/// </summary>
		public NudgerButton() : base()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint,true);
		}

		public NudgerButton(NudgerIconType IconType) : base()
		{
			_NudgerIcon = IconType;
		}

		protected override void OnHandleCreated(EventArgs e)
		{	

			// Skin lookups are skipped in the designer, so design-time painting keeps the
			// system-colour defaults given on the fields.
			if(!DesignMode)
			{
				_ControlDarkColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color3");
				_ControlColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color2");
				_ControlLightLightColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color8");
				_ControlLightLightColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Color8");
				_Gray1Color = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey1");
				_Gray11Color = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey11");
			}
			base.OnHandleCreated (e);
		}		

		public NudgerIconType NudgerIcon
		{

			get{return _NudgerIcon;}
			set{_NudgerIcon = value;}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{	
			_MouseOverColor = _Gray11Color;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			_MouseOverColor = _Gray1Color;
			base.OnMouseUp (e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			_MouseOverColor = _Gray1Color;
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// On leave the fill takes the parent's background colour, so the button face blends
			// into its container until the mouse enters again.
			_MouseOverColor = Parent.BackColor;
			base.OnMouseLeave (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The whole client area is filled first, so the arrow is drawn over the current state
			// colour; an icon type matching neither case leaves only the fill.
			e.Graphics.FillRectangle(new SolidBrush(_MouseOverColor) , this.ClientRectangle);
			switch(_NudgerIcon)
			{
				case NudgerIconType.LeftArrow:
					DrawLeftIcon(e);
					break;

				case NudgerIconType.RightArrow:
					DrawRightIcon(e);
					break;
			}
		}

		#region public enums
		public enum NudgerIconType : int
		{
			/// <summary>
			/// RightArrow is 0, so a button built with the parameterless constructor draws a right
			/// arrow until NudgerIcon is set.
			/// </summary>
			RightArrow = 0,
			LeftArrow,
		}
#endregion
	}
}
