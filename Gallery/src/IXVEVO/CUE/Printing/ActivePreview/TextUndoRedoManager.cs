using System.Drawing;
using System.Windows.Forms;
using IXVEVO.CUE.Utilities.UndoRedoUtilities;
using IXVEVO.CUE.Utilities;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Text edit operation. Used to undo or redo a change of the text of a text graphic.
	/// </summary>
	public class TextEditOperation:Operation
	{
		/// <summary>
		/// Text before the edit.
		/// </summary>
		public string OldString
		{
			get
			{
				return _OldString;
			}
			set
			{
				_OldString = value;
			}
		}
		/// <summary>
		/// Text after the edit.
		/// </summary>
		public string NewString
		{
			get
			{
				return _NewString;
			}
			set
			{
				_NewString = value;
			}
		}
		/// <summary>
		/// isDirty flag before the edit.
		/// </summary>
		public bool OldIsDirty
		{
			get
			{
				return _OldIsDirty;
			}
			set
			{
				_OldIsDirty = value;
			}
		}

		private string _OldString = string.Empty;
		private string _NewString = string.Empty;
		private bool _OldIsDirty = false;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TextEditOperation():base()
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		public TextEditOperation(IUndoRedoTarget target):base(target)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		/// <param name="oldString">Text before the edit.</param>
		/// <param name="newString">Text after the edit.</param>
		/// <param name="oldIsDirty">isDirty flag before the edit.</param>
		public TextEditOperation(IUndoRedoTarget target, string oldString, string newString, bool oldIsDirty):base(target)
		{
			_OldString = oldString;
			_NewString = newString;
			_OldIsDirty = oldIsDirty;
		}
		/// <summary>
		/// Execute this operation.
		/// </summary>
		/// <param name="redo">Indicates whether this execution is a redo operation.</param>
		public override void Execute(bool redo)
		{
			TextGraphics graphic = Target as TextGraphics;
			if(graphic != null)
			{
				graphic.Text = _NewString;
				// The edit box is updated too, so undo during editing shows the restored text
				// instead of the stale typed text.
				graphic.EditBox.Text = _NewString;
				graphic.IsDirty = true;
				graphic.Refresh();
			}
		}
		/// <summary>
		/// Unexecutes this operation.
		/// </summary>
		public override void UnExecute()
		{
			TextGraphics graphic = Target as TextGraphics;
			if(graphic != null)
			{
				graphic.Text = _OldString;
				graphic.EditBox.Text = _OldString;
				graphic.IsDirty = _OldIsDirty;
				graphic.Refresh();
			}
		}
	}

	/// <summary>
	/// Font change operation. Used to undo or redo a change of font or alignment of a text graphic.
	/// </summary>
	public class FontChangeOperation:Operation
	{
		/// <summary>
		/// Font information before the change.
		/// </summary>
		public FontInfo OldFontInfo
		{
			get
			{
				return _OldFontInfo;
			}
			set
			{
				_OldFontInfo = value;
			}
		}
		/// <summary>
		/// Font information after the change.
		/// </summary>
		public FontInfo NewFontInfo
		{
			get
			{
				return _NewFontInfo;
			}
			set
			{
				_NewFontInfo = value;
			}
		}
		/// <summary>
		/// Text alignment before the change.
		/// </summary>
		public HorizontalAlignment OldTextAlignment
		{
			get
			{
				return _OldTextAlignment;
			}
			set
			{
				_OldTextAlignment = value;
			}
		}
		/// <summary>
		/// Text alignment after the change.
		/// </summary>
		public HorizontalAlignment NewTextAlignment
		{
			get
			{
				return _NewTextAlignment;
			}
			set
			{
				_NewTextAlignment = value;
			}
		}
		/// <summary>
		/// This operation's originalIsDirty property.
		/// </summary>
		public bool OriginalIsDirty
		{
			get
			{
				return _OriginalIsDirty;
			}
			set
			{
				_OriginalIsDirty = value;
			}
		}

		private FontInfo _OldFontInfo = null;
		private FontInfo _NewFontInfo = null;
		private HorizontalAlignment _OldTextAlignment = HorizontalAlignment.Center;
		private HorizontalAlignment _NewTextAlignment = HorizontalAlignment.Center;
		private bool _OriginalIsDirty = true;

		/// <summary>
		/// Constructor.
		/// </summary>
		public FontChangeOperation():base()
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		public FontChangeOperation(IUndoRedoTarget target):base(target)
		{
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="target">Target for this operation.</param>
		/// <param name="oldFontInfo">Font information before the change.</param>
		/// <param name="newFontInfo">Font information after the change.</param>
		/// <param name="oldTextAlign">Text alignment before the change.</param>
		/// <param name="newTextAlign">Text alignment after the change.</param>
		/// <param name="isDirty">isDirty flag before the change.</param>
		public FontChangeOperation(IUndoRedoTarget target, FontInfo oldFontInfo, FontInfo newFontInfo, HorizontalAlignment oldTextAlign, HorizontalAlignment newTextAlign, bool isDirty):base(target)
		{
			_OldFontInfo = oldFontInfo;
			_NewFontInfo = newFontInfo;
			_OldTextAlignment = oldTextAlign;
			_NewTextAlignment = newTextAlign;
			_OriginalIsDirty = isDirty;
		}
		/// <summary>
		/// Execute this operation.
		/// </summary>
		/// <param name="redo">Indicates whether this execution is a redo operation.</param>
		public override void Execute(bool redo)
		{
			TextGraphics graphic = Target as TextGraphics;
			if(graphic != null)
			{
				graphic.FontInfo = _NewFontInfo;
				graphic.ObjectAlignment = _NewTextAlignment;
				// A new Font is built each time and the box's previous font is not disposed; a
				// null FontInfo here throws.
				graphic.EditBox.Font = new Font(_NewFontInfo.FontFamilyName, (float)_NewFontInfo.FontSize, _NewFontInfo.FontStyleObj);
				graphic.EditBox.TextAlign = _NewTextAlignment;
				graphic.IsDirty = true;
				graphic.Refresh();
			}
		}
		/// <summary>
		/// Unexecutes this operation.
		/// </summary>
		public override void UnExecute()
		{
			TextGraphics graphic = Target as TextGraphics;
			if(graphic != null)
			{
				graphic.FontInfo = _OldFontInfo;
				graphic.ObjectAlignment = _OldTextAlignment;
				graphic.EditBox.Font = new Font(_OldFontInfo.FontFamilyName, (float)_OldFontInfo.FontSize, _OldFontInfo.FontStyleObj);
				graphic.EditBox.TextAlign = _OldTextAlignment;
				// Restoring the recorded flag lets undo return the page to clean.
				graphic.IsDirty = _OriginalIsDirty;
				graphic.Refresh();
			}
		}
	}
}
