/*
 * Static helpers show modal message dialogs whose layout follows the UI reading direction. Each
 * Show overload fills in defaults for the arguments it does not take and makes exactly one
 * MessageBox.Show call. It adds RightAlign and RtlReading only when RTLHelpers.IsRTLUICulture is
 * true. The ShowWithCheckbox overloads build a MessageDialogWithCheckbox, load it with the text
 * and the caller's checkbox state, and show it modally. They then write the final checkbox state
 * back through the ref parameter before returning the button result, and each dialog instance
 * lives only for one call.
 */
using System;
using IXVEVO.CUE.Utilities;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
    /// <summary>
    /// Collection of methods modeled on MessageBox.Show().
    /// Right-to-left reading and right alignment are applied when the UI culture is right-to-left.
    /// A variant shows the message together with a checkbox.
    /// </summary>
    public class MessageDialog
    {

        #region Show() that wraps MessageBox

        /// <summary>
        /// Fills in an empty caption, the OK button, no icon and Button1 as default, and returns
        /// whatever MessageBox.Show returns, for example DialogResult.OK when the user clicks OK or
        /// closes the box.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            // The property is read on every call and never stored in this class, so each dialog
            // reflects its value at the moment it is shown.
            if (RTLHelpers.IsRTLUICulture)
            {
                // MessageBoxOptions is a flags enum, so both values are ORed into one argument:
                // RtlReading sets the reading order and RightAlign moves the text to the right
                // edge.
                return MessageBox.Show(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            // Omitting the options argument gives MessageBox its default left-to-right layout.
            return MessageBox.Show(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Same as the owner-and-text form, but the caller supplies the caption.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The caller chooses the buttons; no icon is shown and the first button stays the default.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Adds a caller-chosen icon; Button1 is still the default button, so Enter activates the
        /// first button of the chosen set.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The fullest owner overload passes every argument through and only decides the options
        /// value.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// These overloads pass no owner, so MessageBox.Show picks the owner itself; otherwise they
        /// mirror the owner overloads above, with the same defaults.
        /// </summary>
        public static DialogResult Show(string text)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Caption supplied, OK button only, no icon.
        /// </summary>
        public static DialogResult Show(string text, string caption)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Buttons supplied; no icon and Button1 default.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Buttons and icon supplied; the default button stays Button1.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Passes every argument through, leaving only the options value to the culture check.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(text, caption, buttons, icon, defaultButton, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Native handle overloads turn the handle into a Control with Control.FromHandle. That
        /// call returns null when the handle belongs to no Windows Forms control, so the box then
        /// behaves as if no owner were given.
        /// </summary>
        public static DialogResult Show(IntPtr owner, string text)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                // The lookup happens separately in each branch, but only one branch runs, so
                // FromHandle is called once per dialog.
                return MessageBox.Show(Control.FromHandle(owner), text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(Control.FromHandle(owner), text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Handle owner with a caller caption; otherwise the same defaults as the form above.
        /// </summary>
        public static DialogResult Show(IntPtr owner, string text, string caption)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(Control.FromHandle(owner), text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(Control.FromHandle(owner), text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Handle owner with caller buttons; no icon and Button1 default.
        /// </summary>
        public static DialogResult Show(IntPtr owner, string text, string caption, MessageBoxButtons buttons)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(Control.FromHandle(owner), text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(Control.FromHandle(owner), text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Handle owner with caller buttons and icon.
        /// </summary>
        public static DialogResult Show(IntPtr owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(Control.FromHandle(owner), text, caption, buttons, icon, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(Control.FromHandle(owner), text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Handle owner with every argument supplied by the caller.
        /// </summary>
        public static DialogResult Show(IntPtr owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (RTLHelpers.IsRTLUICulture)
            {
                return MessageBox.Show(Control.FromHandle(owner), text, caption, buttons, icon, defaultButton, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            }
            return MessageBox.Show(Control.FromHandle(owner), text, caption, buttons, icon, defaultButton);
        }

        #endregion

        #region Show() with checkbox

        /// <summary>
        /// The checkbox label is not taken from the caller here but loaded from resources, and
        /// checkBoxChecked is both input and output.
        /// </summary>
        public static DialogResult ShowWithCheckbox(string message, string caption, ref bool checkBoxChecked, MessageBoxButtons buttons)
        {
            MessageDialogWithCheckbox dialog = new MessageDialogWithCheckbox();
            // The label is fetched on every call through the resource manager under the
            // DoNotShowAgain key.
            string checkBoxText = Resources.StringResourceManager.GetString(Resources.DoNotShowAgain);
            // Update receives the text, caption, label and buttons, and CheckboxChecked is
            // assigned only after it.
            dialog.Update(message, caption, checkBoxText, buttons);
            // Seeds the box from the caller, so a true argument opens the dialog already ticked.
            dialog.CheckboxChecked = checkBoxChecked;
            dialog.BringToFront();
            // With no owner passed to ShowDialog, TopMost keeps the dialog above other windows
            // while it waits for the user.
            dialog.TopMost = true;
            // ShowDialog blocks until the dialog closes and returns the result of the button that
            // closed it.
            DialogResult result = dialog.ShowDialog();
            // The state is copied back whatever button was pressed. For example, passing true,
            // unticking the box and clicking Cancel leaves checkBoxChecked false with a Cancel
            // result.
            checkBoxChecked = dialog.CheckboxChecked;
            return result;
        }

        /// <summary>
        /// Same steps as the form above, but the dialog is shown modally over the given owner
        /// window.
        /// </summary>
        public static DialogResult ShowWithCheckbox(IWin32Window owner, string message, string caption, ref bool checkBoxChecked, MessageBoxButtons buttons)
        {
            MessageDialogWithCheckbox dialog = new MessageDialogWithCheckbox();
            string checkBoxText = Resources.StringResourceManager.GetString(Resources.DoNotShowAgain);
            dialog.Update(message, caption, checkBoxText, buttons);
            dialog.CheckboxChecked = checkBoxChecked;
            dialog.BringToFront();
            dialog.TopMost = true;
            // Passing the owner to ShowDialog ties the modal dialog to that window.
            DialogResult result = dialog.ShowDialog(owner);
            // Copied after ShowDialog returns, so the caller sees the state the user left, not the
            // seed.
            checkBoxChecked = dialog.CheckboxChecked;
            return result;
        }

        /// <summary>
        /// The caller supplies the checkbox label instead of the resource string, so no resource
        /// lookup happens.
        /// </summary>
        public static DialogResult ShowWithCheckbox(string message, string caption, string checkBoxText, ref bool checkBoxChecked, MessageBoxButtons buttons)
        {
            MessageDialogWithCheckbox dialog = new MessageDialogWithCheckbox();
            dialog.Update(message, caption, checkBoxText, buttons);
            dialog.CheckboxChecked = checkBoxChecked;
            dialog.BringToFront();
            dialog.TopMost = true;
            // Shown without an owner, relying on TopMost as in the first checkbox form.
            DialogResult result = dialog.ShowDialog();
            checkBoxChecked = dialog.CheckboxChecked;
            return result;
        }

        /// <summary>
        /// Combines an owner window with a caller-supplied label; the steps and the copy-back rule
        /// match the other checkbox forms.
        /// </summary>
        public static DialogResult ShowWithCheckbox(IWin32Window owner, string message, string caption, string checkBoxText, ref bool checkBoxChecked, MessageBoxButtons buttons)
        {
            MessageDialogWithCheckbox dialog = new MessageDialogWithCheckbox();
            dialog.Update(message, caption, checkBoxText, buttons);
            dialog.CheckboxChecked = checkBoxChecked;
            dialog.BringToFront();
            dialog.TopMost = true;
            DialogResult result = dialog.ShowDialog(owner);
            // Written back before returning, as in the other checkbox overloads.
            checkBoxChecked = dialog.CheckboxChecked;
            return result;
        }

        #endregion
    }
}
