/*
 * Keeps a numeric up-down's arrow buttons hidden until the pointer is over the control or it has
 * focus. The constructor finds the base class's first TextBox child, takes the first non-TextBox
 * child as the buttons, hooks their mouse and leave events, and hides the buttons with the native
 * ShowWindow call. Focus and mouse-enter show the buttons unless ReadOnly is set. Lost focus hides
 * them, and mouse-leave hides them only when the control is not focused.
 */
using System;
using System.Windows.Forms;

using IXVEVO.CUE.Utilities.Win32;

namespace IXVEVO.CUE.Windows.Controls
{
	/// <summary>
	/// NumericHideUpDown is a NumericUpDown whose Up and Down buttons are hidden
	/// until the control is hovered or focused.
	/// </summary>
	public class NumericHideUpDown : LimitedL10N.NumericUpDown
	{
		protected Control _UpDownControl = null;
		protected Control _TextBoxControl = null;

		public delegate void DelegateQuantityChanged(NumericHideUpDown nh);

		public NumericHideUpDown() : base()
		{
			// Both lookups must run before the event wiring below, since the handlers and every
			// ShowWindow call go through these fields.
			_UpDownControl = FindUpDownControl();
			_TextBoxControl = FindTextBoxControl();

			_TextBoxControl.MouseEnter += new EventHandler(_TextBoxControl_MouseEnter);
			_TextBoxControl.MouseLeave += new EventHandler(_TextBoxControl_MouseLeave);
			_UpDownControl.MouseLeave += new EventHandler(_UpDownControl_MouseLeave);
			_TextBoxControl.Leave += new EventHandler(_TextBoxControl_Leave);

			NativeUser32.ShowWindow(UpDownControl.Handle, NativeUser32.SW_HIDE);
		}

		/// <summary>
		/// Suspend/Restore events raising when user changes the value.
		/// </summary>
		public bool UserEdited
		{
			set
			{
				// Passes straight through to the base class's UserEdit flag, which the text box
				// Leave handler checks before raising ValueChanged.
				this.UserEdit = value;
			}
			get
			{
				return this.UserEdit;
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			if (!ReadOnly)
			{
				NativeUser32.ShowWindow(UpDownControl.Handle, NativeUser32.SW_SHOW);
			}

			base.OnMouseEnter (e);
		}

		protected override void OnClick(EventArgs e)
		{
			// Taking focus here routes a click through OnGotFocus, which shows the buttons.
			this.Focus();
			base.OnClick(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			if (!ReadOnly)
			{
				NativeUser32.ShowWindow(UpDownControl.Handle, NativeUser32.SW_SHOW);
			}

			base.OnGotFocus (e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			NativeUser32.ShowWindow(UpDownControl.Handle, NativeUser32.SW_HIDE);

			base.OnLostFocus (e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// no mouse wheel handling
		}

		private Control FindUpDownControl()
		{
			Control.ControlCollection myControls = this.Controls;
			for (int i=0; i<myControls.Count; i++)
			{
				// the first control that isn't a TextBox is the UpDown buttons
				if (!(myControls[i] is TextBox))
				{
					return myControls[i];
				}
			}

			// Thrown from the constructor, so the control cannot be built if the base class
			// created no such child.
			throw new ArgumentNullException("FindUpDownControl", "Could not find the UpDownButtons");
		}

		private Control FindTextBoxControl()
		{
			Control.ControlCollection myControls = this.Controls;
			for (int i=0; i<myControls.Count; i++)
			{
				if (myControls[i] is TextBox)
				{
					return myControls[i];
				}
			}

			throw new ArgumentNullException("FindTextBoxControl", "Could not find the TextBoxControl");
		}

		private Control TextBoxControl
		{
			get { return _TextBoxControl; }
		}

		private Control UpDownControl
		{
			get { return _UpDownControl; }
		}

		#region Event Handling

		private void _TextBoxControl_MouseEnter(object sender, EventArgs e)
		{
			// Shows the buttons only if they are hidden and the control is not focused; while
			// focused, OnGotFocus has already shown them.
			if ((!Focused) && (!UpDownControl.Visible) && (!ReadOnly))
			{
				NativeUser32.ShowWindow(UpDownControl.Handle, NativeUser32.SW_SHOW);
			}
		}

		private void _TextBoxControl_MouseLeave(object sender, EventArgs e)
		{
			// While the control is focused the buttons stay up; only a hover without focus is
			// undone here.
			if ((!Focused) && (UpDownControl.Visible))
			{
				NativeUser32.ShowWindow(UpDownControl.Handle, NativeUser32.SW_HIDE);
			}
		}

		private void _UpDownControl_MouseLeave(object sender, EventArgs e)
		{
			if ((!Focused) && (UpDownControl.Visible))
			{
				NativeUser32.ShowWindow(UpDownControl.Handle, NativeUser32.SW_HIDE);
			}
		}

		private void _TextBoxControl_Leave(object sender, EventArgs e)
		{
			// Raises ValueChanged when the user typed a value and focus leaves the text box, so
			// listeners hear of typed edits.
			if (this.UserEdit)
			{
				this.OnValueChanged(e);
			}
		}

		#endregion Event Handling
	}
}
