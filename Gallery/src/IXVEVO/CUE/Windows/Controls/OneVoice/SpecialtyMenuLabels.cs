#region imports

using System;
using System.ComponentModel;
using System.Windows.Forms;
using OneVoiceSkin = IXVEVO.CUE.Skinning.OneVoiceSkin;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

#endregion imports

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for DarkGrayMenuLabel.
	/// </summary>
	public class DarkGrayMenuLabel : MenuLabel
	{
		#region constructor

		/// <summary>
		/// Menu label with white text and grey highlight colours taken from the skin.
		/// </summary>
		public DarkGrayMenuLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			// The base handler has already called LoadOVColors, which is overridden here, so the
			// colours are loaded twice with the same values.
			base.OnHandleCreated (e);
			if (this.DesignMode == false)
			{
				//Load Neutrons colors
				LoadOVColors ();				
			}
		}


		// load colors from Neutron skin
		protected override void LoadOVColors ()
		{
			ForeColor = OneVoiceSkin.Skin.GetColor("White");
			MouseDownBackColor = OneVoiceSkin.Skin.GetColor("Grey3");
			MouseDownForeColor = OneVoiceSkin.Skin.GetColor("White");
			MouseOverBackColor = OneVoiceSkin.Skin.GetColor("Grey3");
			MouseOverForeColor = OneVoiceSkin.Skin.GetColor("White");
			DisabledForeColor = OneVoiceSkin.Skin.GetColor("Grey12");
		}
		#endregion constructor

		#region overrides
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		#endregion overrides
	}

	public class WhiteMenuLabel : MenuLabel
	{
		#region constructor

		/// <summary>
		/// Menu label with black text, a grey hover colour and a coloured pressed background taken
		/// from the skin.
		/// </summary>
		public WhiteMenuLabel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			// As with DarkGrayMenuLabel, the base handler already runs this override, so the
			// colours are loaded twice with the same values.
			base.OnHandleCreated (e);
			if (this.DesignMode == false)
			{
				//Load Neutrons colors
				LoadOVColors ();				
			}
		}

		// load colors from Neutron skin
		protected override void LoadOVColors ()
		{
			ForeColor = OneVoiceSkin.Skin.GetColor("Black");
			MouseDownBackColor = OneVoiceSkin.Skin.GetColor("Color8");
			MouseDownForeColor = OneVoiceSkin.Skin.GetColor("White");
			MouseOverBackColor = OneVoiceSkin.Skin.GetColor("Grey6");
			MouseOverForeColor = OneVoiceSkin.Skin.GetColor("Black");
			DisabledForeColor = OneVoiceSkin.Skin.GetColor("Grey12");
		}

		#endregion constructor

		#region overrides

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		#endregion overrides
	}
}
