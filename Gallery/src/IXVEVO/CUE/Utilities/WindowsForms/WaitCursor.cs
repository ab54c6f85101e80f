/*
 * Swaps in the wait cursor on construction and restores the saved cursor on Dispose, either on one
 * control or on the global current cursor.
 */
using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Utilities.WindowsForms
{
	/// <summary>
	/// Shows the wait cursor until disposed, then restores the previous cursor.
	/// </summary>
	public sealed class WaitCursor : IDisposable
	{
		private Cursor	_CurrentCursor = null;
		/// <summary>
		/// Stays null when the global cursor was changed; Dispose checks it to pick which cursor to
		/// restore.
		/// </summary>
		private Control	_Control       = null;

		public WaitCursor()
		{
			_CurrentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		public WaitCursor(Control control)
		{
			_CurrentCursor = control.Cursor;
			_Control       = control;
			_Control.Cursor = Cursors.WaitCursor;
		}

		#region IDisposable Members

		public void Dispose()
		{
			if (_Control != null)
			{
				_Control.Cursor = _CurrentCursor;
			}
			else
			{
				Cursor.Current = _CurrentCursor;
			}
		}

		#endregion
	}
}
