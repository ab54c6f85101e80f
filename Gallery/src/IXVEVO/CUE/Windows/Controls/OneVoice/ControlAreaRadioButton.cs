#region imports

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion imports

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	/// <summary>
	/// Summary description for ControlAreaRadioButton.
	/// </summary>
	public class ControlAreaRadioButton : ControlAreaButton
	{
		#region data members

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion data members

		#region constructor

		/// <summary>
		/// Control area button that works as a radio button: pressing it unpresses the other
		/// ControlAreaRadioButtons with the same parent.
		/// </summary>
		public ControlAreaRadioButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion constructor

		#region overridden methods

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}


		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnClick(EventArgs e)
		{
			// A click always presses the button; clicking again does not unpress it.
			Pressed = true;
			base.OnClick (e);
		}

		protected override void OnPressedChanged (EventArgs args)
		{
			// Siblings are cleared only when this button becomes pressed, so unpressing one never
			// changes the others.
			if (Pressed == true)
			{
				UnpressSimilarButtonsInParent ();
			}
			base.OnPressedChanged (args);
		}

		#endregion overridden methods

		#region private class utilities

		/// <summary>
		/// Helper routine for radio buttons that unpresses all other 
		/// ControlAreaRadioButtons in its parent
		/// </summary>
		private void UnpressSimilarButtonsInParent ()
		{
			// A button without a parent has no group, so nothing is done.
			Control parent = this.Parent;
			if (parent == null)
			{
				return;
			}
			for (int i = 0; i < parent.Controls.Count; i++)
			{
				if ((parent.Controls[i] as ControlAreaRadioButton) != null &&
					(parent.Controls[i] as ControlAreaRadioButton) != this)
				{
					(parent.Controls[i] as ControlAreaRadioButton).Pressed = 
						false;
				}
			}
		}

		#endregion private class utilities
	}
}
