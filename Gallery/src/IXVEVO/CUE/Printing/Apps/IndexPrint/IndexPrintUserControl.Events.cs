/*
 * Keeps the index print panel's title, page number and copies options in step with the stored
 * properties, and reports each real change to listeners. Each handler reads the control's new
 * value and compares it with the stored property. If they match, it returns at once; otherwise it
 * raises its event with the old and new values and then stores the new one, so the stored
 * properties hold the last value handled. UpdatePageTitleControls turns a paper choice into
 * enabled or cleared option controls. Clearing the options runs the same check box handlers, so
 * listeners see those options switch off. Four small event argument classes carry the values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Resources;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using Trace = IXVEVO.CUE.Printing.Apps.IndexPrint.IndexPrintTrace;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;
using CRTWrapper = IXVEVO.CUE.Utilities.InteropServices.CUE.CRTWrapper;



namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
    public partial class IndexPrintUserControl : UserControl
    {

        #region Events code

        #region  checkBoxAddPageTitle_CheckedChanged

        /// <summary>
        /// Runs when the add-title check box changes, whether the user clicked it or code set
        /// Checked, as UpdatePageTitleControls does. It switches the title box between editable and
        /// read-only, moves focus to match, and reports the flag change together with the stored
        /// title.
        /// </summary>
        private void checkBoxAddPageTitle_CheckedChanged(
            object sender, System.EventArgs e)
        {
            bool newFlag = false;
            string msg = String.Empty;

            // The finally block writes the exit trace on every path, including the early return
            // and any exception thrown by a listener.
            try
            {
                msg = String.Format(
                    "{0} entered", "checkBoxAddPageTitle_CheckedChanged"
                );
                Trace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "checkBoxAddPageTitle_CheckedChanged",
                    msg
                );

                // The check box has already changed here, so this is the new state and
                // AddPageTitleFlag still holds the previous one.
                newFlag = checkBoxAddPageTitle.Checked;

                // The handler also runs when code sets Checked, for example when a paper change
                // clears it; returning on an unchanged value avoids a duplicate event.
                if (newFlag == this.AddPageTitleFlag)
                {
                    msg = String.Format(
                        "Value has not changes. [{0}]", newFlag
                    );
                    Trace.TraceMsg(
                        Tracing.GetTrace().Info,
                        CLASSNAME,
                        "checkBoxAddPageTitle_CheckedChanged",
                        msg
                    );

                    return;
                }

                //update for CUE
                if (newFlag)
                {
                    // Title text becomes editable only while the option is on, and focus moves
                    // into the box so the user can type straight away.
                    textBoxPageTitle.ReadOnly = false;
               
                    textBoxPageTitle.Focus();
                }
                else
                {
                    textBoxPageTitle.ReadOnly = true;
               
                    // Focus is taken back to the check box so it does not stay in a box that is
                    // now read-only.
                    checkBoxAddPageTitle.Focus();

                }
                
                //end update for CUE

                if (AddPageTitleFlagChanged != null)
                {
                    // Listeners are raised before the stored flag is updated, so during the event
                    // AddPageTitleFlag still holds the old value and the args carry both.
                    AddPageTitleFlagChanged(
                        this, new AddPageTitleFlagChangedEventArgs(
                        this.AddPageTitleFlag, newFlag, this.PageTitle)
                        );
                }

                // Stored only after notifying, which makes the next identical check-box value hit
                // the early return above.
                this.AddPageTitleFlag = newFlag;

            }
            finally
            {
                msg = String.Format(
                    "{0} exited", "checkBoxAddPageTitle_CheckedChanged"
                );
                Trace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "checkBoxAddPageTitle_CheckedChanged",
                    msg
                );
            }
        }

        #endregion

        #region  OnLoad

        /// <summary>
        /// The background colour is applied before base.OnLoad raises the Load event, so Load
        /// subscribers already see the skinned colour.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {

            // Skinning is skipped in the designer, where the skin library is not used to colour
            // the control.
            if (!this.DesignMode)
            {
                LoadOVSkin();
            }

            base.OnLoad(e);
        }

        #endregion

        #region  numericUpDownCopies_ValueChanged

        /// <summary>
        /// Runs whenever the copies spinner's value changes. The decimal value is turned into a
        /// whole count and compared with NumberOfCopies, so only a real change in the count is
        /// reported.
        /// </summary>
        private void numericUpDownCopies_ValueChanged(object sender, System.EventArgs e)
        {
            int newNumber = 1;
            string msg = String.Empty;

            try
            {
                msg = String.Format(
                    "{0} entered", "numericUpDownCopies_ValueChanged"
                );
                Trace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "numericUpDownCopies_ValueChanged",
                    msg
                );

                // The spinner is limited to 1 through 99 with no decimals, so the conversion to
                // int cannot overflow.
                newNumber = Convert.ToInt32(numericUpDownCopies.Value);

                // For example, if code sets the spinner to the count already stored, say 2 to 2,
                // no event is raised and nothing is stored.
                if (newNumber == this.NumberOfCopies)
                {
                    msg = String.Format(
                        "Value has not changes. [{0}]", newNumber
                    );
                    Trace.TraceMsg(
                        Tracing.GetTrace().Info,
                        CLASSNAME,
                        "numericUpDownCopies_ValueChanged",
                        msg
                    );

                    return;
                }

                if (NumCopiesChanged != null)
                {
                    // Raised before the stored count changes; for example going from 1 to 3 copies
                    // reports old 1 and new 3 while NumberOfCopies still reads 1.
                    NumCopiesChanged(
                        this, new NumCopiesChangedEventArgs(
                        this.NumberOfCopies, newNumber)
                        );
                }

                // If a listener throws, this line is skipped and NumberOfCopies keeps the old
                // count, so the next spinner change is compared against that old count.
                this.NumberOfCopies = newNumber;

            }
            finally
            {
                msg = String.Format(
                    "{0} exited", "numericUpDownCopies_ValueChanged"
                );
                Trace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "numericUpDownCopies_ValueChanged",
                    msg
                );
            }
        }

        #endregion

        #region  checkBoxPageNumber_CheckedChanged

        /// <summary>
        /// Runs when the page number check box changes, from the user or from
        /// UpdatePageTitleControls clearing it. Unlike the title option, it touches no other
        /// control and only reports and stores the flag.
        /// </summary>
        private void checkBoxPageNumber_CheckedChanged(
            object sender, System.EventArgs e)
        {
            bool newFlag = false;
            string msg = String.Empty;

            try
            {
                msg = String.Format(
                    "{0} entered", "checkBoxPageNumber_CheckedChanged"
                );
                Trace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "checkBoxPageNumber_CheckedChanged",
                    msg
                );

                // The new state is read from the control; PrintPageNumberFlag still holds the
                // value that was last handled.
                newFlag = checkBoxPageNumber.Checked;

                if (newFlag == this.PrintPageNumberFlag)
                {
                    msg = String.Format(
                        "Value has not changes. [{0}]", newFlag
                    );
                    Trace.TraceMsg(
                        Tracing.GetTrace().Info,
                        CLASSNAME,
                        "checkBoxPageNumber_CheckedChanged",
                        msg
                    );

                    return;
                }

                // Same order as the other handlers: listeners see the old value in the property
                // and both values in the arguments.
                if (PrintPageNumFlagChanged != null)
                {
                    PrintPageNumFlagChanged(
                        this, new PrintPageNumFlagChangedEventArgs(
                        this.PrintPageNumberFlag, newFlag)
                        );
                }

                // Stored after listeners return, so a second event with the same value, such as a
                // repeated programmatic set, takes the early return.
                this.PrintPageNumberFlag = newFlag;

            }
            finally
            {
                msg = String.Format(
                    "{0} exited", "checkBoxPageNumber_CheckedChanged"
                );
                Trace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "checkBoxPageNumber_CheckedChanged",
                    msg
                );
            }
        }

        #endregion

        #region  textBoxPageTitle_TextChanged

        /// <summary>
        /// Runs on every change to the title text, so typing a five-letter word raises up to five
        /// title events while the add-title option is checked.
        /// </summary>
        private void textBoxPageTitle_TextChanged(object sender, System.EventArgs e)
        {
            string newTitle = String.Empty;
            string msg = String.Empty;

            try
            {
                msg = String.Format("{0} entered", "textBoxPageTitle_TextChanged");
                Trace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    CLASSNAME,
                    "textBoxPageTitle_TextChanged",
                    msg
                );

                // The new text comes straight from the box; it may be empty, and an empty title is
                // compared and stored like any other.
                newTitle = textBoxPageTitle.Text;

                // Comparison is case-sensitive, so changing only the letter case of the title
                // still counts as a change.
                if (String.Compare(newTitle, this.PageTitle,
                    false, culture: CultureInfo.CurrentCulture) == 0)
                {
                    msg = String.Format("Value has not changes. [{0}]", newTitle);
                    Trace.TraceMsg(
                        Tracing.GetTrace().Info,
                        CLASSNAME,
                        "textBoxPageTitle_TextChanged",
                        msg
                    );

                    return;
                }

                // Title edits are reported only while the title option is checked, but the stored
                // title is updated either way, so turning the option on later reports the current
                // title through the flag event.
                if (checkBoxAddPageTitle.Checked && PrintTitleChanged != null)
                {
                    PrintTitleChanged(
                        this, new PrintTitleChangedEventArgs(
                        this.PageTitle, newTitle)
                        );
                }

                // The stored title always follows the box, whether or not an event was raised, so
                // AddPageTitleFlagChangedEventArgs can carry the current text.
                this.PageTitle = newTitle;

            }
            finally
            {
                msg = String.Format("{0} exited", "textBoxPageTitle_TextChanged");
                Trace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    CLASSNAME,
                    "textBoxPageTitle_TextChanged",
                    msg
                );
            }
        }

        #endregion

        #endregion

        #region Instance methods


        /// <summary>
        /// Runs from OnLoad outside design mode, so the designer shows the control's default
        /// background.
        /// </summary>
        private void LoadOVSkin()
        {
            
            // Only the background colour is taken from the skin.
            this.BackColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");


   
        }
        #endregion




        #region UpdatePageTitleControls

        /// <summary>
        /// Updates UI Params based on paper selected
        /// </summary>
        /// <param name="paperSize"></param>
        public void UpdatePageTitleControls(PaperSize paperSize)
        {
            // paperSize is read directly, so it must not be null; its Width and Height are in
            // hundredths of an inch, for example 850 by 1100 for US letter, and both are passed to
            // IdxUtil.GetPaperType as they are.
            string msg = String.Empty;

            try
            {
                // Both overloads trace under names that include their signature, so the nested
                // enter and exit lines from this call and the inner overload can be told apart.
                msg = String.Format("{0} entered",
                  "UpdatePageTitleControls  ... Paper Size Signature");
                Trace.TraceMsg(
                    Tracing.GetTrace().Enter, CLASSNAME,
                    "UpdatePageTitleControls  ... Paper Size Signature", msg
                );

                // The paper type is derived from the size's width and height only; its name and
                // kind are not used.
                PaperTypes paperType = IdxUtil.GetPaperType(
                    paperSize.Width, paperSize.Height
                );

                // calls method for paper type signature
                UpdatePageTitleControls(paperType);
                    
            }
            finally
            {
                msg = String.Format("{0} exited",
                    "UpdatePageTitleControls  ... Paper Size Signature");
                Trace.TraceMsg(
                    Tracing.GetTrace().Exit, CLASSNAME,
                    "UpdatePageTitleControls  ... Paper Size Signature", msg
                );
            }
        }

        /// <summary>
        /// Updates UI Params based on paper type selected
        /// </summary>
        /// <param name="paperType"></param>
        public void UpdatePageTitleControls(PaperTypes paperType)
        {
            // This overload only switches the controls. The add-title handler changes the title
            // box's read-only state, and the stored flags change only through the check box
            // handlers.
            string msg = String.Empty;

            try
            {
                msg = String.Format("{0} entered",
                    "UpdatePageTitleControls  ... Paper Type Signature");
                Trace.TraceMsg(
                    Tracing.GetTrace().Enter, CLASSNAME,
                    "UpdatePageTitleControls  ... Paper Type Signature", msg
                );

                // Title and page number are offered only on letter and A4; every other paper type
                // falls to the branch that clears and locks them.
                if (paperType == PaperTypes.Letter ||
                    paperType == PaperTypes.A4)
                {
                     // enable all
                    checkBoxAddPageTitle.Enabled = true;

                    // Enabling restores only availability. It does not re-check options that an
                    // earlier paper change cleared, so the user has to turn them on again.
                    checkBoxPageNumber.Enabled = true;

                    // ReadOnly keeps whatever value the add-title handler last set, so the title
                    // can be edited only while the option is checked.
                    textBoxPageTitle.Enabled = true;
                }
                else
                {
                    // Gray out/Grey out Checkbox options - Index, 4x6 & Photo     
                    checkBoxAddPageTitle.Checked = false;
                    // Checked is cleared while the box is still enabled. If it was checked, this
                    // fires checkBoxAddPageTitle_CheckedChanged, which makes the title box
                    // read-only and raises AddPageTitleFlagChanged with old true and new false. If
                    // it was already clear, no handler runs and nothing is raised.
                    checkBoxAddPageTitle.Enabled = false;

                    checkBoxPageNumber.Checked = false;
                    // Clearing Checked on the line above fires checkBoxPageNumber_CheckedChanged
                    // only if the box was checked; that handler then raises
                    // PrintPageNumFlagChanged with old true and new false.
                    checkBoxPageNumber.Enabled = false;

                    // The title text is kept. If the user switches back to letter or A4 and checks
                    // the option again, the flag event reports the same title.
                    textBoxPageTitle.Enabled = false;
                }
            }
            finally
            {
                msg = String.Format("{0} exited",
                    "UpdatePageTitleControls  ... Paper Type Signature");
                Trace.TraceMsg(
                    Tracing.GetTrace().Exit, CLASSNAME,
                    "UpdatePageTitleControls  ... Paper Type Signature", msg
                );
            }
        }

        #endregion
    }


    /// <summary>
    /// Carries the add-title flag before and after a change, plus the title stored when the change
    /// was reported. All three values are set once in the constructor and are read-only afterwards.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class AddPageTitleFlagChangedEventArgs : System.EventArgs
    {
        #region Class Implementation

        private const string CLASSNAME = "AddPageTitleFlagChangedEventArgs";

        #endregion

        #region Properties code

        public bool OldFlag
        {
            get
            {
                return _OldFlag;
            }
        }

        public bool NewFlag
        {
            get
            {
                return _NewFlag;
            }
        }

        public string PageTitle
        {
            get
            {
                return _PageTitle;
            }
        }

        #endregion

        #region Class data

        /// <summary>
        /// The field initialisers are always overwritten, because the only constructor assigns all
        /// three fields.
        /// </summary>
        private bool _OldFlag = false;

        private bool _NewFlag = false;

        private string _PageTitle = String.Empty;

        #endregion

        #region Constructors

        public AddPageTitleFlagChangedEventArgs(bool oldAddPageTitleFlag,
            bool newAddPageTitleFlag, string pageTitle)
        {
            // pageTitle is the stored title, which the TextChanged handler keeps current even
            // while the option is off, so it can hold text typed before the option was turned on.
            _OldFlag = oldAddPageTitleFlag;
            _NewFlag = newAddPageTitleFlag;
            _PageTitle = pageTitle;
        }

        #endregion
    }


    /// <summary>
    /// Carries the previous and new title for one text change. OldTitle is the last stored title,
    /// not the last reported one, because edits made while the option was off are stored without
    /// raising an event.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class PrintTitleChangedEventArgs : System.EventArgs
    {
        #region Class Implementation

        private const string CLASSNAME = "PrintTitleChangedEventArgs";

        #endregion

        #region Properties code

        public string OldTitle
        {
            get
            {
                return _OldTitle;
            }
        }

        public string NewTitle
        {
            get
            {
                return _NewTitle;
            }
        }

        #endregion

        #region Class data

        private string _OldTitle = String.Empty;

        private string _NewTitle = String.Empty;

        #endregion

        #region Constructors

        public PrintTitleChangedEventArgs(string oldPrintTitle,
            string newPrintTitle)
        {
            // Both strings are kept as they are; for example, clearing a title reading "Trip"
            // gives OldTitle "Trip" and NewTitle empty.
            _OldTitle = oldPrintTitle;
            _NewTitle = newPrintTitle;
        }

        #endregion
    }

    /// <summary>
    /// Carries the page number flag before and after a change. Because the handler returns on an
    /// unchanged value, OldFlag and NewFlag always differ when it raises the event.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class PrintPageNumFlagChangedEventArgs : EventArgs
    {
        #region Class Implementation

        private const string CLASSNAME = "PrintPageNumFlagChangedEventArgs";

        #endregion

        #region Properties code

        public bool OldFlag
        {
            get
            {
                return _OldFlag;
            }
        }

        public bool NewFlag
        {
            get
            {
                return _NewFlag;
            }
        }

        #endregion

        #region Class data

        private bool _OldFlag = false;

        private bool _NewFlag = false;

        #endregion

        #region Constructors

        public PrintPageNumFlagChangedEventArgs(bool oldPrintPageNumFlag, bool newPrintPageNumFlag)
        {
            // The values are fixed here and exposed only through getters, so a listener cannot
            // change what later listeners on the same event see.
            _OldFlag = oldPrintPageNumFlag;
            _NewFlag = newPrintPageNumFlag;
        }

        #endregion
    }


    /// <summary>
    /// Carries the copy count before and after one change. For example, lowering the spinner from 5
    /// to 2 gives OldNumCopies 5 and NewNumCopies 2, and the sign of their difference shows the
    /// direction.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(false)]
    public class NumCopiesChangedEventArgs : System.EventArgs
    {
        #region Class Implementation

        private const string CLASSNAME = "NumCopiesChangedEventArgs";

        #endregion

        #region Properties code

        public int OldNumCopies
        {
            get
            {
                return _OldNumCopies;
            }
        }

        public int NewNumCopies
        {
            get
            {
                return _NewNumCopies;
            }
        }

        #endregion

        #region Class data

        private int _OldNumCopies = 0;

        private int _NewNumCopies = 0;

        #endregion

        #region Constructors

        public NumCopiesChangedEventArgs(int oldNumCopies, int newNumCopies)
        {
            // Both counts come from the spinner handler, which raises the event only when they
            // differ.
            _OldNumCopies = oldNumCopies;
            _NewNumCopies = newNumCopies;
        }

        #endregion
    }
}
