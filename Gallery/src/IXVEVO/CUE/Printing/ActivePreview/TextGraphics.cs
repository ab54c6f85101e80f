using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using IXVEVO.CUE.Utilities.UndoRedoUtilities;
using IXVEVO.CUE.Utilities;

namespace IXVEVO.CUE.Printing.ActivePreview
{
	/// <summary>
	/// Raised through OnEditModeChanged when a text graphic gains or loses edit focus.
	/// </summary>
	public delegate void EditModeEventHandler(object sender, EditModeEventArgs e);

	/// <summary>
	/// This class represents a text item that can be added to the image.
	/// </summary>
	public class TextGraphics : LabelTextGraphic, IUndoRedoTarget
	{
		//Event handler for any event that indicates that the focus has been set to or away from a particular
		// text graphic.
		public event EditModeEventHandler EditModeChanged;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TextGraphics()
		{ 
			//EditBox stuff
			_TextBox.ForeColor = System.Drawing.Color.Black;
			_TextBox.BackColor = System.Drawing.Color.White;
			// Key presses are watched to group typing into undo steps at word boundaries.
			_TextBox.KeyDown += new KeyEventHandler(_TextBox_KeyDown);
		}

		/// <summary>
		/// Draws this graphic object.
		/// </summary>
		/// <param name="g">graphics context to draw on</param>
		/// <param name="doExportDrawing">draw object in export mode</param>
		internal protected override void Draw(Graphics g, bool doExportDrawing)
		{
			base.Draw (g, doExportDrawing);
		}

		/// <summary>
		/// Draws overlays (shadow, hotspot) and selection rectangles for this graphic.
		/// </summary>
		/// <param name="g">graphics context to draw on</param>
		/// <param name="doExportDrawing">draw object in export mode</param>
		internal protected override void DrawOverlaysAndSelection(Graphics g, bool doExportDrawing)
		{
			// Selection is drawn only on screen, never in exported output.
			if(!(doExportDrawing))
			{
				base.DrawSelectionRectangle(g);
			}
		} 

		/// <summary>
		/// Hit test.
		/// </summary>
		protected internal override bool HitTest(PointF pt)
		{
			// The path is not disposed after the test.
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(this.RectangleInDeviceCoordinates);
			return path.IsVisible(pt);
		}
		/// <summary>
		/// Gets or sets the last string on which we did an undo.  
		/// </summary>
		/// <value>The string that was last used for undom or previously empty string.</value>
		public string LastUndoableString
		{
			get { return _LastUndoableString; }
			set { _LastUndoableString = value; }
		}
		/// <summary>
		/// Gets or sets what overrides the base class so we can keep track when we are edited
		/// </summary>
		/// <value>True if edited, False otherwise</value>
		public bool IsEdited
		{
			get { return _IsEdited; }
			set 
			{ 
				_IsEdited = value; 
			}
		}
		/// <summary>
		/// Gets or sets whether this object is in EDIT MODE or not
		/// </summary>
		/// <value>True if this object is editable, false otherwise (this ignores whether an object is in
		/// edit mode or not)</value>
		public bool IsEditable
		{
			get { return _IsEditable; }
			set { _IsEditable = value; }
		}

		/// <summary>
		/// Gets or sets the current edit box being used for this label
		/// </summary>
		/// <value>Returns the edit box being used for this label. Null should not ever be seen by a client.</value>
		public TextBox EditBox
		{
			get { return _TextBox; }
			set { _TextBox = value; }
		}
		/// <summary>
		/// Raises the EditModeChanged event
		/// </summary>
		/// <param name="e">The event data</param>
		protected internal void OnEditModeChanged(EditModeEventArgs e)
		{
			if(EditModeChanged != null)
			{
				EditModeChanged(this, e);
			}
		}
		/// <summary>
		/// Gets or sets whether we are in editmode or not
		/// </summary>
		/// <value>TRUE if we are in editmode, false otherwise</value>
		public bool EditMode
		{
			get { return _EditMode; }
			set 
			{ 
				_EditMode = value;
				
			}
		}

		/// <summary>
		/// Gets and Sets the text of this text label.
		/// </summary>
		/// <remarks>
		/// Resets the value of UseDefault to false, if the text is set by the user. 
		/// Anyway, this is the same behavior as seen from the user's perspective, because if the default text is empty,
		/// the flag does not matter.
		/// </remarks>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Setting text from code also clears UseDefault, so the default text no longer
				// replaces it.
				base.Text = value;
				UseDefault = false;
			}

		}

		/// <summary>
		/// This function adds a single edit operation if the edited string is different from the last undoable string.
		/// This function can be called independently of a change of the edit-focus.
		/// </summary>
		public virtual void PreserveCurrentEditText()
		{
			string currentText = EditBox.Text;
			// Comparison is case-sensitive under the current culture; an unchanged text adds no
			// undo step.
			if (String.Compare(currentText, _LastUndoableString, false, Thread.CurrentThread.CurrentCulture) != 0)
			{
				// Set so the next non-trigger key press starts a fresh group.
				_LastKeyUpWasUndoTriggerKey=true;
				AddTextEditOperation(_LastUndoableString, currentText);
				_LastUndoableString = currentText;
			}
		}

		/// <summary>
		/// This function allows us to set what the fontInfo is for a particular TextGraphic. This is basically
		/// an encapsulation of creating, Executing, and Adding the undo Operation manually.
		/// It also encapsulate automaticall changing the dirty bit.
		/// Can be called from external clients to be able to change font information. 
		/// </summary>
		public virtual void SetUndoRedoableFontInfo(FontInfo fontInfo)
		{
			// Equality goes through object.Equals, so a FontInfo that does not override Equals
			// counts as changed whenever it is a different instance.
			if(!object.Equals(this.FontInfo, fontInfo))
			{
				FontChangeOperation fco = 
					new FontChangeOperation((IUndoRedoTarget)this,
					this.FontInfo,
					fontInfo,
					this.ObjectAlignment,
					this.ObjectAlignment,
					this.IsDirty);
				// The operation is recorded before it runs, so the manager holds it even if
				// Execute throws.
				Parent.UndoRedoManager.AddOperation(fco);
				fco.Execute(false);
				this.IsDirty = true;

			}
		}
		/// <summary>
		/// This function allows us to set what the ObjectAlignment is for a particular TextGraphic. This is basically
		/// an encapsulation of creating, Executing, and Adding the undo Operation manually.
		/// Can be called from external clients to be able to change alignment information. 
		/// </summary>
		public virtual void SetUndoRedoableObjectAlignment(HorizontalAlignment align)
		{
			// Font is passed unchanged on both sides, so undo restores alignment only.
			if(align != this.ObjectAlignment)
			{
				FontChangeOperation fco = 
					new FontChangeOperation((IUndoRedoTarget)this,
					this.FontInfo,
					this.FontInfo,
					this.ObjectAlignment,
					align,
					this.IsDirty);
				Parent.UndoRedoManager.AddOperation(fco);
				fco.Execute(false);
			}
		}


		#region IUndoRedoTarget Members
		/// <summary>
		/// Must implement because of IUndoRedoTarget.
		/// </summary>
		/// <param name="operations">Operation collection</param>
		public void Undo(OperationCollection operations)
		{
		//undo the transactions
			for(int i = 0; i < operations.Count; i++)
			{
				operations[i].UnExecute();
			}
		}
		/// <summary>
		/// Must implement because of IUndoRedoTarget.
		/// </summary>
		/// <param name="operations">Operation collection</param>
		public void Redo(OperationCollection operations)
		{
			//redo the operations
			for(int i = 0; i < operations.Count; i++)
			{
				operations[i].Execute( true);
			}
		}
		#endregion
		#region ENUMS

		/// <summary>
		/// Tells whether the key is one of the known keys that will causes us to add an undoable operation
		/// </summary>
		/// <param name="key">Key to test</param>
		/// <returns></returns>
		private bool IsUndoTriggerKey(System.Windows.Forms.Keys key)
		{
			// Backspace, Clear, Tab and Space close the current word and turn typing since the
			// last step into one undo entry.
			switch(key)
			{
				case Keys.Back:
				case Keys.Clear:
				case Keys.Tab:
				case Keys.Space:
					return true;
				default:
					break;
			}
			return false;
		}
		#endregion
		#region member variables
		bool				_IsEditable = false;			// save this because edit will change it
		bool				_IsEdited = false;			// save this because edit will change it
		bool				_EditMode = false;
		TextBox				_TextBox = new TextBox();		// edit box used while in edit mode
		string				_LastUndoableString = string.Empty;
		bool				_LastKeyUpWasUndoTriggerKey = false;
		#endregion
		#region EventHandling

		private void _TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Only the first of consecutive trigger keys records an entry; e.g. two spaces in a
			// row give one entry, not two.
			if(IsUndoTriggerKey(e.KeyCode)
				&& !_LastKeyUpWasUndoTriggerKey)
			{
				_LastKeyUpWasUndoTriggerKey=true;
				string currentText = EditBox.Text;
				if (String.Compare(currentText, _LastUndoableString, false, Thread.CurrentThread.CurrentCulture) != 0)
				{
					AddTextEditOperation(_LastUndoableString, currentText);
					_LastUndoableString = currentText;
					}
				}
			else
			{
				// Any other key re-arms the trigger for the next word boundary.
				this._LastKeyUpWasUndoTriggerKey = false;
			}
		}
		#endregion
		private void AddTextEditOperation(string oldString, string newString)
		{
			// The dirty flag is taken before Execute marks the graphic dirty, so undo can restore
			// the earlier state.
			TextEditOperation teo = new TextEditOperation((IUndoRedoTarget)this, oldString, newString, this.IsDirty);
			Parent.UndoRedoManager.AddOperation(teo);
			teo.Execute(false);
		}
	}
}
