/*
 * Shows a modal print dialog for a list of gallery assets. ShowDialog(assetList, parent) first
 * drops entries that are not DocImageAsset items or whose files are missing, then fills a
 * PrintTray docked in the tray panel. It hands that tray to the print component and activates the
 * component's work area in _WorkAreaPanel before showing the form. Every close attempt passes
 * through formCloseBtn_Click, which asks the component whether it may deactivate and terminate,
 * and cancels the close with a busy message otherwise. Each method traces its entry and exit
 * through DocumentPrintTrace, and exceptions are traced rather than rethrown. The constructor must
 * run before ShowDialog, because it creates the tray, the component and the resources that
 * ShowDialog uses.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.ComponentModel;

/**
	Description: This is the class designed to handle the DocumentPrint Form.
**/

namespace IXVEVO.CUE.Printing.Apps.DocumentPrint
{
	// A class designed to show dialog for the document print component.

	public class DocumentPrintForm : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
	{
		#region Private Data Members

		/// <summary>
		/// Class label passed to DocumentPrintTrace.TraceMsg in every trace line this form writes.
		/// </summary>
		private const string CLASSNAME = "DocumentPrintComponent";

		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _FormBodyPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _WorkAreaBackgroundPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _WorkAreaPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _FormHeaderPanel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _HeaderTitleLabel;
		private IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel _TrayPanel;
		/// <summary>
		/// Set by ShowDialog; InitializeTray removes unusable entries from it in place before
		/// handing it to the tray.
		/// </summary>
		private IXVEVO.CUE.Gallery.Asset.AssetList _AssetList;
		/// <summary>
		/// Created in the constructor. ShowDialog gives it the tray and the work area panel, and
		/// the Closing handler asks it whether it may deactivate and terminate.
		/// </summary>
		private IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces.IPrintComponent _IPrintComponent = null;
		private IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces.PrintTray _PrintTray;
		private Resources _Resources;
		/// <summary>
		/// Set by ShowDialog and read only by the help handler, which passes IntPtr.Zero as the
		/// help owner when this is null.
		/// </summary>
		private IWin32Window _ParentWindow = null;
		private IXVEVO.CUE.Windows.Controls.OneVoice.WhiteMenuLabel _HelpLabel;
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructor

		/// <summary>
		/// InitializeComponent must run first because it creates the panels. If any later step
		/// throws, the exception is only traced, and the fields after that step keep their
		/// defaults. For example, if the component constructor throws, _Resources stays null and
		/// the Closing handler is never registered.
		/// </summary>
		public DocumentPrintForm()
		{
			string msg = String.Empty;

			try
			{
				msg = String.Format("{0} entered", "DocumentPrintForm Ctor");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintForm.CLASSNAME, "DocumentPrintForm Ctor", msg);

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Created here but not placed in any panel until ActivateTrayPanel runs.
				_PrintTray = new IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces.PrintTray();

				_IPrintComponent = new DocumentPrintComponent();

				_Resources = ResourcesFactory.Resources;

				RegisterEvents();
			}
			catch (Exception ex)
			{
				msg = String.Format("***** EXCEPTION *****\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "DocumentPrintForm Ctor", msg);
			}
			finally
			{
				msg = String.Format("{0} exited", "DocumentPrintForm Ctor");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintForm.CLASSNAME, "DocumentPrintForm Ctor", msg);
			}

		}

		#endregion

		#region Misc

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer's components container is disposed here; the tray and print
			// component fields are left to the base class and to the component's own termination.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DocumentPrintForm));
			this._FormBodyPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._TrayPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._WorkAreaBackgroundPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._WorkAreaPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._FormHeaderPanel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel();
			this._HelpLabel = new IXVEVO.CUE.Windows.Controls.OneVoice.WhiteMenuLabel();
			this._HeaderTitleLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
			this._FormBodyPanel.SuspendLayout();
			this._WorkAreaBackgroundPanel.SuspendLayout();
			this._FormHeaderPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _FormBodyPanel
			// 
			this._FormBodyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this._FormBodyPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._FormBodyPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._FormBodyPanel.Controls.Add(this._TrayPanel);
			this._FormBodyPanel.Controls.Add(this._WorkAreaBackgroundPanel);
			this._FormBodyPanel.Font = ((System.Drawing.Font)(resources.GetObject("_FormBodyPanel.Font")));
			this._FormBodyPanel.Location = ((System.Drawing.Point)(resources.GetObject("_FormBodyPanel.Location")));
			this._FormBodyPanel.Name = "_FormBodyPanel";
			this._FormBodyPanel.Size = ((System.Drawing.Size)(resources.GetObject("_FormBodyPanel.Size")));
			this._FormBodyPanel.TabIndex = 0;
			// 
			// _TrayPanel
			// 
			this._TrayPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._TrayPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._TrayPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._TrayPanel.Font = ((System.Drawing.Font)(resources.GetObject("_TrayPanel.Font")));
			this._TrayPanel.Location = ((System.Drawing.Point)(resources.GetObject("_TrayPanel.Location")));
			this._TrayPanel.Name = "_TrayPanel";
			this._TrayPanel.Size = ((System.Drawing.Size)(resources.GetObject("_TrayPanel.Size")));
			this._TrayPanel.TabIndex = 1;
			// 
			// _WorkAreaBackgroundPanel
			// 
			this._WorkAreaBackgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this._WorkAreaBackgroundPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._WorkAreaBackgroundPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._WorkAreaBackgroundPanel.Controls.Add(this._WorkAreaPanel);
			this._WorkAreaBackgroundPanel.Font = ((System.Drawing.Font)(resources.GetObject("_WorkAreaBackgroundPanel.Font")));
			this._WorkAreaBackgroundPanel.Location = ((System.Drawing.Point)(resources.GetObject("_WorkAreaBackgroundPanel.Location")));
			this._WorkAreaBackgroundPanel.Name = "_WorkAreaBackgroundPanel";
			this._WorkAreaBackgroundPanel.Size = ((System.Drawing.Size)(resources.GetObject("_WorkAreaBackgroundPanel.Size")));
			this._WorkAreaBackgroundPanel.TabIndex = 0;
			// 
			// _WorkAreaPanel
			// 
			this._WorkAreaPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this._WorkAreaPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._WorkAreaPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._WorkAreaPanel.Font = ((System.Drawing.Font)(resources.GetObject("_WorkAreaPanel.Font")));
			this._WorkAreaPanel.Location = ((System.Drawing.Point)(resources.GetObject("_WorkAreaPanel.Location")));
			this._WorkAreaPanel.Name = "_WorkAreaPanel";
			this._WorkAreaPanel.Size = ((System.Drawing.Size)(resources.GetObject("_WorkAreaPanel.Size")));
			this._WorkAreaPanel.TabIndex = 0;
			// 
			// _FormHeaderPanel
			// 
			this._FormHeaderPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this._FormHeaderPanel.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this._FormHeaderPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this._FormHeaderPanel.Controls.Add(this._HelpLabel);
			this._FormHeaderPanel.Controls.Add(this._HeaderTitleLabel);
			this._FormHeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("_FormHeaderPanel.Font")));
			this._FormHeaderPanel.Location = ((System.Drawing.Point)(resources.GetObject("_FormHeaderPanel.Location")));
			this._FormHeaderPanel.Name = "_FormHeaderPanel";
			this._FormHeaderPanel.Size = ((System.Drawing.Size)(resources.GetObject("_FormHeaderPanel.Size")));
			this._FormHeaderPanel.TabIndex = 1;
			// 
			// _HelpLabel
			// 
			this._HelpLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._HelpLabel.Font = ((System.Drawing.Font)(resources.GetObject("_HelpLabel.Font")));
			this._HelpLabel.Image = null;
			this._HelpLabel.Location = ((System.Drawing.Point)(resources.GetObject("_HelpLabel.Location")));
			this._HelpLabel.Name = "_HelpLabel";
			this._HelpLabel.Size = ((System.Drawing.Size)(resources.GetObject("_HelpLabel.Size")));
			this._HelpLabel.TabIndex = 2;
			this._HelpLabel.Text = resources.GetString("_HelpLabel.Text");
			this._HelpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._HelpLabel.Click += new System.EventHandler(this._HelpButton_Click);
			// 
			// _HeaderTitleLabel
			// 
			this._HeaderTitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("_HeaderTitleLabel.Font")));
			this._HeaderTitleLabel.Image = null;
			this._HeaderTitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("_HeaderTitleLabel.Location")));
			this._HeaderTitleLabel.Name = "_HeaderTitleLabel";
			this._HeaderTitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("_HeaderTitleLabel.Size")));
			this._HeaderTitleLabel.TabIndex = 1;
			this._HeaderTitleLabel.Text = resources.GetString("_HeaderTitleLabel.Text");
			// 
			// DocumentPrintForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this._FormBodyPanel);
			this.Controls.Add(this._FormHeaderPanel);
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DocumentPrintForm";
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this._FormBodyPanel.ResumeLayout(false);
			this._WorkAreaBackgroundPanel.ResumeLayout(false);
			this._FormHeaderPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Register Events
		/// </summary>
		public void RegisterEvents()
		{
			// Closing is raised for every close path, not only a close button, so this handler can
			// veto any close by setting e.Cancel.
			Closing += new CancelEventHandler(formCloseBtn_Click);
		}

		/// <summary>
		/// Unregister Events
		/// </summary>
		public void UnRegisterEvents()
		{
			// A new delegate can remove the one added in RegisterEvents because delegates with the
			// same target and method compare equal.
			Closing -= new CancelEventHandler(formCloseBtn_Click);
		}

		/// <summary>
		/// This method is invoked when close button clicked.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event data object.</param>
		private void formCloseBtn_Click(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The close goes ahead only if the component agrees to both steps in order: first
			// deactivating the work area, then terminating. A refusal at either step cancels the
			// close and shows the BusyCanNotClose message.
			string caption = string.Empty;
			string msg = string.Empty;
			string traceMsg = string.Empty;

			try
			{
				traceMsg = String.Format("{0} entered", "formCloseBtn_Click");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintForm.CLASSNAME, "formCloseBtn_Click", traceMsg);

				// OK To Deactivate?
				if (_IPrintComponent.OkToDeactivateWorkArea() == true)
				{
					// Deactivation runs before the terminate check, so if termination is then
					// refused, the form stays open with its work area already deactivated.
					_IPrintComponent.DeactivateWorkArea();

					// OK To Terminate?
					if (_IPrintComponent.OkToTerminateComponent() == true)
					{
						_IPrintComponent.TerminateComponent();
						// After this, later Closing events no longer reach this handler.
						UnRegisterEvents();
					} // if
					else
					{
						e.Cancel = true;
						traceMsg = "***** EXCEPTION ***** NOT OK To Terminate Component. Busy Can Not Close!";
						DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "formCloseBtn_Click", traceMsg);

						// Instantiate resource manager, assign it to resource manager.
						msg = _Resources.StringResourceManager.GetString("BusyCanNotClose", Thread.CurrentThread.CurrentCulture);
						caption = _Resources.StringResourceManager.GetString("MsgBoxTitle", Thread.CurrentThread.CurrentCulture);

						// Show msgbox
						ShowMsgBox(msg, caption);
					} // else
				} // if
				else
				{
					// Show msg box...
					e.Cancel = true;
					traceMsg = "***** EXCEPTION ***** NOT OK To Deactivate Work Area. Busy Can Not Close!";
					DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "formCloseBtn_Click", traceMsg);

					// Instantiate resource manager, assign it to resource manager.
					msg = _Resources.StringResourceManager.GetString("BusyCanNotClose", Thread.CurrentThread.CurrentCulture);
					caption = _Resources.StringResourceManager.GetString("MsgBoxTitle", Thread.CurrentThread.CurrentCulture);

					// Show msgbox
					ShowMsgBox(msg, caption);
				}  // else
			}
			catch (Exception ex)
			{
				// If an exception occurs before e.Cancel was set, Cancel keeps its default of
				// false and the form still closes.
				traceMsg = String.Format("***** EXCEPTION *****\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "formCloseBtn_Click", traceMsg);
			}
			finally
			{
				traceMsg = String.Format("{0} exited", "formCloseBtn_Click");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintForm.CLASSNAME, "formCloseBtn_Click", traceMsg);
			}
		} // formCloseBtn_Click

		/// <summary>
		/// This method is invoked when Help button clicked.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="e">Event data object.</param>
		private void _HelpButton_Click(object sender, System.EventArgs e)
		{
			string caption = string.Empty;
			string msg = string.Empty;
			string traceMsg = string.Empty;

			try
			{
				traceMsg = String.Format("{0} entered", "_HelpButton_Click");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintForm.CLASSNAME, "_HelpButton_Click", traceMsg);

				// IntPtr.Zero stands for no owner window when ShowDialog was given a null parent.
				IntPtr parent = IntPtr.Zero;

				// Get handle for parent window.
				if (_ParentWindow != null)
					parent = _ParentWindow.Handle;

				// If we can not find the help, show msg box...
				if (IXVEVO.CUE.Utilities.InteropServices.Tapas.LaunchHelp(parent, IntPtr.Zero, IXVEVO.CUE.Utilities.InteropServices.TapasCode.PageContentHelpEvent) == false)
				{
					// A false return and an exception from LaunchHelp both end in the same
					// CanNotLoadHelp message box.
					traceMsg = "***** EXCEPTION ***** Failed to Find Help!";
					DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "_HelpButton_Click", traceMsg);

					// Instantiate resource manager, assign it to resource manager.
					msg = _Resources.StringResourceManager.GetString("CanNotLoadHelp", Thread.CurrentThread.CurrentCulture);
					caption = _Resources.StringResourceManager.GetString("MsgBoxTitle", Thread.CurrentThread.CurrentCulture);

					// Show msgbox
					ShowMsgBox(msg, caption);
				} // if
			} // try
			catch (Exception ex)
			{
				traceMsg = String.Format("***** EXCEPTION ***** Failed to Launch Help!\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "_HelpButton_Click", traceMsg);

				// Instantiate resource manager, assign it to resource manager.
				msg = _Resources.StringResourceManager.GetString("CanNotLoadHelp", Thread.CurrentThread.CurrentCulture);
				caption = _Resources.StringResourceManager.GetString("MsgBoxTitle", Thread.CurrentThread.CurrentCulture);

				// Show msgbox
				ShowMsgBox(msg, caption);
			} // catch
			finally
			{
				traceMsg = String.Format("{0} exited", "_HelpButton_Click");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintForm.CLASSNAME, "_HelpButton_Click", traceMsg);
			}
		} // _HelpButton_Click

		#endregion

		#region Protected Methods

		protected override void OnLoad(System.EventArgs e)
		{

			string msg = String.Empty;

			try
			{
				msg = String.Format("{0} entered", "OnLoad");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintForm.CLASSNAME, "OnLoad", msg);

				// The Load event is raised before the skin colors are applied.
				base.OnLoad(e);
				if (!DesignMode)
				{
					LoadOVColors();
				}
			}
			catch (Exception ex)
			{
				msg = String.Format("***** EXCEPTION *****\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "OnLoad", msg);
			}
			finally
			{
				msg = String.Format("{0} exited", "OnLoad");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintForm.CLASSNAME, "OnLoad", msg);
			}
		} // OnLoad

		#endregion

		#region Private Methods

		/// <summary>
		/// Docks the shared _PrintTray to fill hostPanel. Layout is suspended on the form while the
		/// tray is added, and ResumeLayout(true) then forces an immediate layout pass.
		/// </summary>
		private void ActivateTrayPanel(Panel hostPanel)
		{
			string msg = String.Empty;

			try
			{
				msg = String.Format("{0} entered", "ActivateTrayPanel");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintForm.CLASSNAME, "ActivateTrayPanel", msg);

				// Pause layout.
				SuspendLayout();

				// Docock tray control.
				_PrintTray.Dock = DockStyle.Fill;
				_PrintTray.Visible = true;

				// Add tray panel to form body panel.
				hostPanel.Controls.Add(_PrintTray);

				// Resume the normal layout logic...
				ResumeLayout(true);
			}
			catch (Exception ex)
			{
				msg = String.Format("***** EXCEPTION *****\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "ActivateTrayPanel", msg);
			}
			finally
			{
				msg = String.Format("{0} exited", "ActivateTrayPanel");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintForm.CLASSNAME, "ActivateTrayPanel", msg);
			}

		} // ActivateTrayPanel

		/// <summary>
		/// Returns true only when at least one asset survives the filter. The tray is placed in its
		/// panel before filtering, so it stays there even when this returns false. If _AssetList is
		/// null, the loop throws and the method returns false. Worked example: for a list [A:
		/// existing DocImageAsset, B: missing file, C: existing other asset], A is kept at index 0.
		/// B is removed at index 1 and the index steps back, so C moves into index 1 and is removed
		/// too. The count ends at 1 and the method returns true.
		/// </summary>
		private bool InitializeTray()
		{
			bool bOkay = false;
			string msg = String.Empty;

			try
			{
				msg = String.Format("{0} entered", "InitializeTray");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintForm.CLASSNAME, "InitializeTray", msg);

				// Load tray panel with selected assets.
				ActivateTrayPanel(_TrayPanel);
				
				// Clean up assetlist
				for(int index=0;index<_AssetList.Count;index++)
				{
					// The existence check comes first, so a missing file is removed whatever its
					// asset type.
					if(System.IO.File.Exists(_AssetList[index].PathName))
					{
						if(!(_AssetList[index] is IXVEVO.CUE.Gallery.Asset.DocImageAsset))
						{
							_AssetList.RemoveAt(index);
							// Stepping back compensates for RemoveAt shifting the next item into
							// the current index; otherwise that item would be skipped.
							index--;
						}
					}
					else
					{
						_AssetList.RemoveAt(index);
						index--;
					}
				}

				if(_AssetList.Count > 0)
				{
					// Load document image asset to tray.
					_PrintTray.AddItem(_AssetList);
					bOkay = true;
				}

				return bOkay;
			} // try
			catch (Exception ex)
			{
				msg = String.Format("***** EXCEPTION *****\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "InitializeTray", msg);

				// Any exception is reported as false, which ShowDialog treats the same way as an
				// empty result and answers with NothingToPrint.
				return false;
			} // catch
			finally
			{
				msg = String.Format("{0} exited", "InitializeTray");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintForm.CLASSNAME, "InitializeTray", msg);
			} // finally
		} // InitializeTray

		/// <summary>
		/// This method loads OneVoice colors.
		/// </summary>
		private void LoadOVColors()
		{
			string msg = String.Empty;

			try
			{
				msg = String.Format("{0} entered", "LoadOVColors");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintForm.CLASSNAME, "LoadOVColors", msg);

				// Repeats OnLoad's DesignMode guard, so this method skips skinning in the designer
				// even if it is called from elsewhere.
				if (!DesignMode)
				{
					// Load OneVoice Style Colors.
					System.Drawing.Color windowColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("White");
					System.Drawing.Color panelColor = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetColor("Grey1");

					// Set form colors.
					this.BackColor = windowColor;
					_FormHeaderPanel.BackColor = panelColor;
					_FormBodyPanel.BackColor = panelColor;
					_TrayPanel.BackColor = windowColor;
					_WorkAreaBackgroundPanel.BackColor = windowColor;

					// Load icon...
					Icon = new System.Drawing.Icon(IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetFullPathForBitmapID("fw\\fw-IZShrek.ico"));

					// Load help icon.
					_HelpLabel.Image = IXVEVO.CUE.Skinning.OneVoiceSkin.Skin.GetBitmapByID("fw\\fw-help-16.png");
				} // if
			} // try
			catch (Exception ex)
			{
				msg = String.Format("***** EXCEPTION *****\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "LoadOVColors", msg);
			} // catch
			finally
			{
				msg = String.Format("{0} exited", "LoadOVColors");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintForm.CLASSNAME, "LoadOVColors", msg);
			} // finally
		} // LoadOVColors

		/// <summary>
		/// This method shows the message box.
		/// </summary>
		private void ShowMsgBox(string text, string title)
		{
			// Shows the skinned MessageDialog. If showing it fails, the failure is only traced, so
			// callers continue as if the box had been shown.
			string msg = String.Empty;

			try
			{
				msg = String.Format("{0} entered", "ShowMsgBox");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintForm.CLASSNAME, "ShowMsgBox", msg);

				// Show msgbox
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(text, title);
			} // try
			catch (Exception ex)
			{
				msg = String.Format("***** EXCEPTION *****\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "ShowMsgBox", msg);
			} // catch
			finally
			{
				msg = String.Format("{0} exited", "ShowMsgBox");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintForm.CLASSNAME, "ShowMsgBox", msg);
			} // finally
		} // ShowMsgBox

		/// <summary>
		/// Takes parameters, so this is an overload next to Form.ShowDialog() and does not hide it.
		/// Nothing is shown when the list is null or empty, or when no asset survives the filter;
		/// in those cases only a NothingToPrint message box appears.
		/// </summary>
		public void ShowDialog(IXVEVO.CUE.Gallery.Asset.AssetList assetList, IWin32Window parent)
		{
			string caption = string.Empty;
			string msg = string.Empty;
			string traceMsg = string.Empty;

			try
			{
				// Stored before any checks so that the help handler can find the owner window as
				// soon as the form is displayed.
				_ParentWindow = parent;
				// Init
				traceMsg = String.Format("{0} entered", "ShowDialog");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Enter, DocumentPrintForm.CLASSNAME, "ShowDialog", traceMsg);

				// Constructor must have been called...

				// Assets...

				if (assetList != null && assetList.Count > 0)
				{
					_AssetList = assetList;

					// Initialize the tray.

					if (InitializeTray() == true)
					{
						// The order matters: the tray is already filled, then handed to the
						// component, then the component's work area is activated in
						// _WorkAreaPanel. All of this happens before the modal loop starts, so the
						// form opens with both in place.
						_IPrintComponent.SendTrayAssets(_PrintTray);
						_IPrintComponent.ActivateWorkArea(null, _WorkAreaPanel);
						if (parent != null)
						{
							// The parameterless Form.ShowDialog blocks until the form closes, and
							// every close attempt first passes through formCloseBtn_Click.
							ShowDialog();
						}
						else
						{
							ShowDialog();
						}

					} // if
					else
					{

						// Error messages...
						traceMsg = "***** EXCEPTION ***** Unable to Initialize Tray!";
						// Reached when filtering left no assets or InitializeTray threw.
						DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "ShowDialog", traceMsg);

						msg = _Resources.StringResourceManager.GetString("NothingToPrint", Thread.CurrentThread.CurrentCulture);
						caption = _Resources.StringResourceManager.GetString("MsgBoxTitle", Thread.CurrentThread.CurrentCulture);

						ShowMsgBox(msg, caption);
					}
				} // if
				else
				{

					// Error message...
					traceMsg = "***** EXCEPTION ***** Asset List Is Empty!";
					DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "ShowDialog", traceMsg);

					msg = _Resources.StringResourceManager.GetString("NothingToPrint", Thread.CurrentThread.CurrentCulture);
					caption = _Resources.StringResourceManager.GetString("MsgBoxTitle", Thread.CurrentThread.CurrentCulture);

					ShowMsgBox(msg, caption);
				}  // else

			} // try
			catch (Exception ex)
			{
				// Catches failures from the component calls or the modal loop. These are only
				// traced, so the caller returns normally and gets no sign of the error.
				traceMsg = String.Format("***** EXCEPTION *****\n{0}", ex.Message);
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exception, DocumentPrintForm.CLASSNAME, "ShowDialog", traceMsg);
			}
			finally
			{
				traceMsg = String.Format("{0} exited", "ShowDialog");
				DocumentPrintTrace.TraceMsg(Tracing.GetTrace().Exit, DocumentPrintForm.CLASSNAME, "ShowDialog", traceMsg);
			}
		} // ShowDialog

		#endregion
	} // class DocumentPrintForm
} // namespace IXVEVO.CUE.Printing.Apps.DocumentPrint
