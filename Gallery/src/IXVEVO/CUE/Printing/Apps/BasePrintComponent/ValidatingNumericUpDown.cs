using System;
using System.Runtime.InteropServices;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    /// <summary>
    /// Validates on every keystroke rather than waiting for the control to lose focus.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(false)]
    public class ValidatingNumericUpDown : NumericUpDown
    {
        public ValidatingNumericUpDown() :
            base()
        {
        } // ValidatingNumericUpDown ctor

        /// <summary>
        /// Raises the TextChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Validating before the base raises TextChanged means listeners see the typed text
            // already checked and the Value updated, not only on focus loss.
            this.ValidateEditText();
            base.OnTextChanged(e);
        } // OnTextChanged
    } // ValidatingNumericUpDown class
} // IXVEVO.CUE.Printing.Apps.BasePrintComponent namespace
