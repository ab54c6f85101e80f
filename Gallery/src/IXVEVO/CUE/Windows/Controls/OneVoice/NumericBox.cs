/*
 * A Windows Forms text box for integer input that handles each keystroke itself in OnKeyPress,
 * rebuilding Text from digits, the culture's sign characters, backspace and Enter, then parsing
 * Text into _Value. ValueChanged is raised only on Enter and when focus leaves, not on each
 * keystroke. NextKeyStarts records that the whole text is selected and the next digit or sign
 * replaces it. OnEnter and Enter set it, editing keys clear it, and the mouse handlers read it to
 * choose between selecting all and putting the caret at the end.
 */
namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
	using System;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Windows.Forms;
	using IXVEVO.CUE.Windows.Controls.LimitedL10N;

	/// <summary>
	/// User interface control for numeric input.
	/// </summary>
	public class NumericBox : IXVEVO.CUE.Windows.Controls.LimitedL10N.TextBox
	{
		/// <summary>
		/// True when the next typed character should start a new number instead of extending the
		/// current text.
		/// </summary>
		private bool NextKeyStarts=true;

		#region Internal Member Variables and Delegates

		int _Value=0;
		int _Maximum=100;
		int _Minimum=-100;

		public delegate void NumericValueChangedEventHandler(object sender,NumericValueChangedEventArgs e);

		public event NumericValueChangedEventHandler ValueChanged;

		protected virtual void OnValueChanged()
		{
			// The event carries _Value as last parsed from Text, which is 0 while the text is only
			// a sign.
			if(ValueChanged!=null)
			{
				NumericValueChangedEventArgs args=new NumericValueChangedEventArgs(this._Value);
				ValueChanged(this,args);
			}
		}
        #endregion

		public NumericBox()
		{
        }

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Localizable(false)]
		public override string Text
		{
			// Hidden from the designer and from serialization, so the number is persisted through
			// Value instead.
			get { return base.Text; }
			set { base.Text = value; }
		}

		protected override void OnKeyPress (KeyPressEventArgs e)
		{
			bool ok=true;
			System.Globalization.CultureInfo ci=System.Globalization.CultureInfo.CurrentCulture;
			String negs=ci.NumberFormat.NegativeSign;
			String poss=ci.NumberFormat.PositiveSign;		
				
			char val=e.KeyChar;

			// Every key is marked handled so the base text box never inserts the character itself;
			// only the branches below change Text, and any other character is dropped.
			e.Handled=true;
		
			// A digit is appended only if the resulting number stays within the bound it grows
			// towards (Maximum, or Minimum for a negative number), so with Maximum 100 and text "10",
			// typing "5" is dropped because 105 is over the limit; a first digit below a Minimum of
			// 10 is kept, as more digits can still bring it into range.
			if(val=='0'||val=='1'||val=='2'||val=='3'||val=='4'||val=='5'||val=='6'||val=='7'||val=='8'||val=='9')
			{
				// Starting fresh goes through "0", which the next check empties, so after Enter on
				// "42" typing 7 gives "7".
				if(NextKeyStarts==true)
					Text="0";
				if(Text=="0")
					Text="";

				//*** Handler for keystroke ***
				if(Text.Length==2)
				{
					// Turns "-0" into a lone sign so the new digit replaces the zero: "-0" then 5
					// gives "-5".
					if(Text[0]==negs[0])
					{
						if(Text[1]=='0')
						Text=Convert.ToString(negs[0]);
					}
				}

				String s=Text+val;
				// Parsing as Int64 lets a candidate one digit past the Int32 range be compared
				// with the bounds without overflow.
				Int64 val64=System.Convert.ToInt64(s);

				if(val64>=0 ? val64<=_Maximum : val64>=_Minimum)
					Text=Text+val;

                NextKeyStarts = false;
                SelectionStart = Text.Length;
			}
			else if(negs[0]==val)
			{
				// The sign key does nothing unless Minimum is negative; it prefixes existing
				// digits ("25" becomes "-25") without a range check, and a second press leaves the
				// text as it is.
				if(_Minimum<0)
				{
					if(NextKeyStarts==true)
						Text="-";
					if(Text.Length==0 || Text=="0")
						Text=Convert.ToString(negs[0]);
					else
						if(Text[0]!=negs[0])
							Text=negs[0]+Text;
				NextKeyStarts=false;
                SelectionStart = Text.Length;
				}
			}
			else if(poss[0] == val)
			{
				// The positive sign strips a leading negative sign; on a fresh start or empty text
				// it leaves "0".
				if(NextKeyStarts==true)
					Text="0";
				if(Text.Length==0)
					Text="0";
				if(Text[0]==negs[0])
					Text=Text.Substring(1,Text.Length-1);
				NextKeyStarts=false;
                SelectionStart = Text.Length;
			}
			else if('\b'==val)
			{
				// Backspace always removes the last character, whatever the caret position;
				// removing the only character leaves "0", and "-5" becomes "-".
				if(Text.Length==0||Text.Length==1)
					Text="0";
				else
					Text=Text.Substring(0,Text.Length-1);
				NextKeyStarts=false;
                SelectionStart = Text.Length;
			}
			else if(val=='\r')
			{
				// Enter selects all, re-arms NextKeyStarts and reports the value parsed after
				// earlier keys, returning before the parse and base.OnKeyPress.
				NextKeyStarts=true;
                SelectionStart = 0;
				SelectionLength = Text.Length;
				OnValueChanged();
				return;
			}

			int cs=0;

			// Text that does not parse, such as a lone "-" or one past the Int32 range, leaves the
			// value at 0 until more keys arrive.
			try
			{
				cs=System.Convert.ToInt32(Text);
			}
			catch
			{
				cs=0;
			}

			// The value is updated silently; listeners only learn of it through Enter or Leave.
			if(cs!=_Value)
				_Value=cs;

			base.OnKeyPress (e);
		}

		protected override void OnEnter (EventArgs e)
		{
			NextKeyStarts=true;
			SelectionStart = 0;
			SelectionLength = Text.Length;

			base.OnEnter (e);
		}

		protected override void OnLeave (EventArgs e)
		{
			// Raised on every leave, even when the value has not changed since the last
			// notification.
			OnValueChanged();
			base.OnLeave (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
		
			
			// Both mouse handlers repeat this so a click cannot leave the caret inside the text:
			// all stays selected while a fresh start is pending, otherwise the caret goes to the
			// end.
			if(NextKeyStarts==true )
			{
				SelectionStart = 0;
				SelectionLength = Text.Length;
			}
			else
			{
				SelectionStart = Text.Length;
			}

			base.OnMouseDown (e);

		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			
			if(NextKeyStarts==true )
			{
				SelectionStart = 0;
				SelectionLength = Text.Length;
			}
			else
			{
				SelectionStart = Text.Length;
			}

			base.OnMouseUp (e);

		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Left and Right are marked handled; the edits in OnKeyPress only ever append to or
			// remove from the end of Text.
			if(e.KeyData==Keys.Left
				|| e.KeyData==Keys.Right)
			{
				e.Handled=true;
			}
			System.Diagnostics.Trace.WriteLine(e.KeyData.ToString());
			base.OnKeyDown (e);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Category("Behavior"),
		DescriptionAttribute("The Value"),
		Browsable(true)]
		public int Value
		{
			get
			{
				return _Value;
			}
			set
			{
				// Not checked against Minimum or Maximum, and does not raise ValueChanged or
				// change NextKeyStarts.
				_Value=value;
				Text=_Value.ToString();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Category("Behavior"),
		DescriptionAttribute("Minimum Value"),
		Browsable(true)]
		public int Minimum
		{
			get
			{
				return _Minimum;
			}
			set
			{
				// Changing a bound does not re-check the current value.
				_Minimum=value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Category("Behavior"),
		DescriptionAttribute("Maximum Value"),
		Browsable(true)]
		public int Maximum
		{
			get
			{
				return _Maximum;
			}
			set
			{
				_Maximum=value;
			}
		}
	}

	/// <summary>
	/// Event data carrying the new value of a NumericBox.
	/// </summary>
	public class NumericValueChangedEventArgs:EventArgs
	{
		public int val;

		public NumericValueChangedEventArgs(int val)
		{
			this.val=val;
		}
    }
}
