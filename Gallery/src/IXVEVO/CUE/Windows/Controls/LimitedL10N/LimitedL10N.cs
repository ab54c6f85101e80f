using System.ComponentModel;

namespace IXVEVO.CUE.Windows.Controls.LimitedL10N
{
	// The localizable controls of the product: each is the Windows Forms control of the same name.
	public class Label : System.Windows.Forms.Label { }
	public class Panel : System.Windows.Forms.Panel { }
	public class MenuItem : System.Windows.Forms.MenuItem { }
	public class RadioButton : System.Windows.Forms.RadioButton { }
	public class GroupBox : System.Windows.Forms.GroupBox { }
	public class Button : System.Windows.Forms.Button { }
	public class CheckBox : System.Windows.Forms.CheckBox { }
	public class ComboBox : System.Windows.Forms.ComboBox
	{
		// Windows drops the list at least as wide as the box, whatever DropDownWidth says; Mono takes DropDownWidth
		// as it is (the print settings panel sets it to the widest item's width, so "PDF" dropped a list 20 pixels wide).
		public new int DropDownWidth
		{
			get { return base.DropDownWidth; }
			set { base.DropDownWidth = System.Math.Max(value, Width); }
		}
	}
	public class Form : System.Windows.Forms.Form { }
	public class TextBox : System.Windows.Forms.TextBox { }
	public class PictureBox : System.Windows.Forms.PictureBox { }
	public class NumericUpDown : System.Windows.Forms.NumericUpDown { }
	public class LinkLabel : System.Windows.Forms.LinkLabel { }
	public class Control : System.Windows.Forms.Control { }
	public class StatusBar : System.Windows.Forms.StatusBar { }
	public class Splitter : System.Windows.Forms.Splitter { }
	public class TreeView : System.Windows.Forms.TreeView { }
	public class ListView : System.Windows.Forms.ListView { }

	public class UserControl : System.Windows.Forms.UserControl
	{
		private bool _MirrorRTLInBidiLanguages = true;

		// Whether the control lays itself out right to left when the UI culture reads that way.
		[DefaultValue(true)]
		public bool MirrorRTLInBidiLanguages
		{
			get { return _MirrorRTLInBidiLanguages; }
			set { _MirrorRTLInBidiLanguages = value; }
		}
	}
}
