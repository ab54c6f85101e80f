using System;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{	
	/// <summary>
	/// Services the print framework host provides to its plug-ins.
	/// </summary>
	public interface IPrintFramework
	{
		
        ///<summary>Requests a change to the title bar of the host frame.</summary>
        void SetTitleBar(string title);

        ///<summary> this is called by the workspace when the shell module is closing. </summary>
        void PlugInClosing();

        ///<summary> this is called when printing of started and ended. </summary>
        /// <param name="start">start status</param>
        void Printing(bool start);

        /// <summary>
        /// Returns the window handle of the parent window for this print framework.
        /// </summary>
        /// <value>Parent window handle.</value>
        IntPtr PrintFxParentHandle { get; }

        /// <summary>
        /// This event is fired when the do-not-show-dialogs flag is set.
        /// </summary>
        event SetDoNotShowDialogsFlagEventHandler SetDoNotShowDialogsFlag;
    }

    /// <summary>
    /// This event handler notifies all currently registered parties when the
    /// do-not-show-dialogs flag has been set.
    /// </summary>
    public delegate void SetDoNotShowDialogsFlagEventHandler(object sender, Boolean showDialogs);
}
