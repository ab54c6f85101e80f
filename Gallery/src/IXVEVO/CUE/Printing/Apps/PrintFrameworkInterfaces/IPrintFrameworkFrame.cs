using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces
{
	/// <summary>
	/// Services that a main print framework frame must provide.
	/// </summary>
	public interface IPrintFrameworkFrame
	{		
		/// <summary>
		/// Gets or sets the tray asset list.
		/// </summary>
		/// <value>The asset list on the Images to Print tray.</value>
		IXVEVO.CUE.Gallery.Asset.AssetList AssetList
		{
			// The frame owns this list and plug-ins may replace it, so a copy held earlier can go
			// stale.
			get; set;
		}


		/// <summary>
		/// Gets the control area control to place your UI in
		/// </summary>
		/// <value>The control area.</value>
		Control ControlArea
		{
			get;
		}

		/// <summary>
		/// Gets the tray area control to place your UI in
		/// </summary>
		/// <value>The tray area.</value>
		Panel TrayArea
		{
			// The tray area is a Panel rather than a plain Control, so plug-ins can add a tray
			// such as PrintTray to its Controls.
			get;
		}

		/// <summary>
		/// Gets the work area control to place your UI in
		/// </summary>
		/// <value>The work area value.</value>
		Control WorkArea
		{
			get;
		}

		/// <summary>
		/// Changes the title on the print frame.
		/// </summary>
		/// <param name="title">The new title</param>
		void SetTitleBarText(string title);

		/// <summary>
		/// Gets the handle to the parent window
		/// </summary>
		/// <value>Parent HWND</value>
		IntPtr ParentWindowHandle
		{
			get;
		}
	}
}
