using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Windows.Controls {
    /// <summary>
    /// This control is intended to be placed on a form that contains another 
    /// control of the same type. Then, by tabbing through the controls, there
    /// will be a way to give focus to this control and allow it to get the keystrokes.
    /// Then, on the keydown event it will pop the function key event. The form that 
    /// is being handled, should then delegate the handling of the stroke to the 
    /// event function pointer for this control.
    /// This control supports the following virtual keys and techniques for accepting input.
    /// These are, KeyDown, KeyUp, KeyPress. Whether using one or another will depend on the user
    /// of the control either wanting to cause some action with single keys and modifier keys with
    /// KeyDown or KeyUp or by using the complete battery of keys when using KeyPress. The IsInputKey
    /// function is overriden to return true for the arrow keys and hence
    /// intecepting them
    /// </summary>
	[DesignerAttribute("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(IDesigner))]
    [DescriptionAttribute("Panel with key stroke support")]
	public class PanelWithKeys : IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel {
        #region Events and Delegates
        /// <summary>
        /// Delegate for posting a KeyDown event
        /// </summary>
        public event KeyEventHandler PanelKeyDown;
        /// <summary>
        /// Delegate for posting a KeyUp event
        /// </summary>
        public event KeyEventHandler PanelKeyUp;
        /// <summary>
        /// Delegate for posting a Keypress event
        /// </summary>
        public event KeyPressEventHandler PanelKeyPress;
        #endregion Event and Delegates

		
        #region Dispose
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        #endregion Dispose
		
        #region Contructors
        /// <summary>
        /// Construction
        /// </summary>
		public PanelWithKeys()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Clicking the panel gives it focus, so keystrokes can then reach it.
            this.Click += new EventHandler(PanelClick);
		}

        /// <summary>
        /// Click event handler to focus itself
        /// </summary>
        /// <param name="sender">source of the event</param>
        /// <param name="e">event args</param>
        private void PanelClick(Object sender, EventArgs e) {
            // Focus only succeeds when the panel can take focus, for example when it is visible
            // and enabled.
            Focus();
        }
        #endregion Contructors

        #region Overrides
		
        /// <summary>
        /// Dispose function override
        /// </summary>
        /// <param name="disposing">disposing flag</param>
        protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// OnKeyDown override 
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnKeyDown(KeyEventArgs e) {
			// Subscribers see the key first; afterwards it is marked handled either way.
			if (PanelKeyDown != null) {
                PanelKeyDown(this, e);
            }
            // Every key except Tab is consumed, so Tab still moves focus out of the panel.
            e.Handled = true;
			if(e.KeyCode == Keys.Tab)
				e.Handled = false;
		}
		
        /// <summary>
        /// OnKeyUp override
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnKeyUp(KeyEventArgs e) {
			if (PanelKeyUp != null) {
                PanelKeyUp(this, e);
            }
            // Key-up is always consumed, whether or not a handler is subscribed.
            e.Handled = true;
		}

        /// <summary>
        /// OnKeyPress override
        /// </summary>
        /// <param name="e">event args</param>
        protected override void OnKeyPress(KeyPressEventArgs e) {
			if (PanelKeyPress != null) {
                PanelKeyPress(this, e);
            }
            // Characters are always consumed after being forwarded.
            e.Handled = true;
		}

        /// <summary>
        /// IsInputKey override
        /// </summary>
        /// <param name="keyData">KeyData</param>
        /// <returns>true, if the keyData is Keys.Left, Keys.Up, Keys.Right or
        /// Keys.Down and the base result otherwise</returns>
        protected override bool IsInputKey(Keys keyData) {
            // Arrow keys would otherwise be taken for focus navigation and never reach OnKeyDown.
            switch (keyData) {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        #endregion Overrides

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
		}
		#endregion

	}
}
