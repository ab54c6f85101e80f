/*
 * Swaps the images of a print layout for auto-enhanced copies and back again, and remembers which
 * enhanced file came from which original. GetAutoEnhancedVersions does the swap on a thread-pool
 * thread behind a modal progress dialog. The worker waits on _ProgressReadyEvent until the dialog
 * has a handle, sends each progress update to the dialog's thread, and closes the dialog when it
 * is done. GetAutoEnhancedVersionsWithoutUI does the same swap on the calling thread.
 * _OriginalFilenamesTable, keyed by enhanced path, feeds the lookups, RestoreOriginalVersions and
 * the file clean-up.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections;
using System.Threading;

using IXVEVO.CUE.Printing.Apps.PhotoPrint;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;
using ResourcesFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;


namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	public class AutoEnhanceUtil
	{
		private const string    CLASSNAME = "PP FullPanelUserControl" ;

		//
		// Constructors and related
		//
		public AutoEnhanceUtil()
		{
			// _PrintResources is set by its field initializer, which runs before this body, so the
			// localized strings can be read here for the current UI culture.
			_ProgressLabel = _PrintResources.StringResourceManager.GetString("AutoEnhanceProgressHeader", 
																			 Thread.CurrentThread.CurrentUICulture);
			// Later passed to string.Format with the number of images done as {0} and the total as
			// {1}.
			_ImageCountText = _PrintResources.StringResourceManager.GetString("AutoEnhanceProgressStatus", 
																			  Thread.CurrentThread.CurrentUICulture);

			_ImageEnhancer = new ImageEnhancer();
			_OriginalFilenamesTable = new System.Collections.Hashtable();
		}

		//
		// Public Methods
		//
		public void CleanUpFilesOnExit()
		{
			string msg = string.Empty;

			// One try covers the whole loop, so the first exception ends it and leaves the
			// remaining files on disk; the exception is traced, not rethrown.
			try
			{
				// Only the keys, which are the enhanced copies, are deleted; the originals stored
				// as values are not touched, and the table itself is left as it is.
				System.Collections.IDictionaryEnumerator e = _OriginalFilenamesTable.GetEnumerator();
				e.Reset();
				while (e.MoveNext())
				{
					if (File.Exists((string)e.Key) != false)
					{
						File.Delete((string)e.Key);
					}
				}

			}
			catch (System.Exception e8)
			{
				msg = "Failed to clean up all auto enhanced files: " + e8.Message;
				PhotoPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Error,
										 "AutoEnhanceUtil",
										 "CleanUpFilesOnExit",
										 msg);
			}
		}

		public void ClearAutoEnhanceCache()
		{
			string msg = string.Empty;

			try
			{
				if (_ImageEnhancer != null)
				{
					_ImageEnhancer.ClearCache();
				}
			}
			catch (System.Exception e8)
			{
				msg = "Failed to clear auto enhanced cache files: " + e8.Message;
				PhotoPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Error,
										 "AutoEnhanceUtil",
										 "ClearAutoEnhanceCache",
										 msg);
			}
		}

		/// <summary>
		/// Reverse lookup: scans the values for originalFilename, ignoring case under the current
		/// culture. Returns the key of the first match in the table's enumeration order, or an
		/// empty string when nothing matches.
		/// </summary>
		public string GetAutoEnhancedFilename(string  originalFilename)
		{
			string                      returnValue = string.Empty;
			System.Collections.IDictionaryEnumerator e;
			bool                        done = false;

			e = _OriginalFilenamesTable.GetEnumerator();
			e.Reset();
			while (!done && e.MoveNext())
			{
				if (string.Compare(originalFilename, (string)e.Value, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
				{
					returnValue = (string)e.Key;
					done = true;
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Blocks the caller until enhancement ends: ShowDialog is modal, and it returns only when
		/// the worker's finally closes the dialog.
		/// </summary>
		public void GetAutoEnhancedVersions(PrintLayout   printLayout)
		{
			if (printLayout != null)
			{
				_ProgressDialog = new ProgressDialog();

				// Subscribed before the worker starts, so the signal raised while ShowDialog
				// builds the window is not missed; the worker waits for it before touching the
				// dialog.
				_ProgressDialog.HandleCreated += new System.EventHandler(_ProgressDialog_HandleCreated);

				StartProgressDelegate sp = new StartProgressDelegate(this.EnhanceImages);
				// EnhanceImages runs on a thread-pool thread and rewrites printLayout's image URLs
				// in place while this thread sits in ShowDialog.
				sp.BeginInvoke(printLayout, null, null);				

				_ProgressDialog.ProgressDescriptiveTextVisible = true;
				_ProgressDialog.Button1Visible = false;
				_ProgressDialog.Button2Visible = false;
				_ProgressDialog.ProgressLabel = _ProgressLabel;
				// Must be set before ShowDialog, because UpdateProgress writes to _ProgressBar as
				// soon as the released worker calls it.
				_ProgressBar = _ProgressDialog.ProgressBar;

				_ProgressDialog.ShowDialog();

				if (_ProgressDialog != null)
				{
					// A newly built delegate for the same target and method removes the earlier
					// subscription, because delegates compare equal on target and method.
					_ProgressDialog.HandleCreated -= new System.EventHandler(_ProgressDialog_HandleCreated);
					_ProgressDialog.Dispose();
				}
			}
		}

		/// <summary>
		/// Runs the swap on the calling thread. EnhanceImagesWithoutUI reports no progress, so no
		/// dialog is needed here.
		/// </summary>
		public void GetAutoEnhancedVersionsWithoutUI(PrintLayout   printLayout)
		{
			string      msg = string.Empty;

			try
			{
				if (printLayout != null)
				{
					_ProgressDialog = null;
					this.EnhanceImagesWithoutUI(printLayout);
				}
			}
			catch (System.Exception e7)
			{
				msg = string.Format("GetAutoEnhancedVersionsWithoutUI failure.\n\n{0}", e7.Message);
				PhotoPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
										 CLASSNAME,
										 "GetAutoEnhancedVersionsWithoutUI",
										 msg);
			}

		}

		/// <summary>
		/// Direct lookup by enhanced path; the Hashtable indexer yields null for a path that was
		/// never recorded.
		/// </summary>
		public string GetOriginalFilename(string  autoEnhFilename)
		{
			return (string)_OriginalFilenamesTable[autoEnhFilename];
		}

		/// <summary>
		/// Undoes the swap: each image whose URL is a recorded enhanced path gets its original
		/// back, as long as that original file still exists. Other images keep their URL.
		/// </summary>
		public void RestoreOriginalVersions(PrintLayout   printLayout)
		{
			if (printLayout != null)
			{
				string      msg = string.Empty;

				try
				{
					DrawingObjectCollection    drawObjectCollection;
					string                     origFilename = string.Empty;

					for (int j=0; j<printLayout.Pages.Count; j++)
					{
						drawObjectCollection = printLayout.Pages[j].DrawingObjects;
						for (int i=0; i<printLayout.Pages[j].DrawingObjects.Count; i++)
						{
							// Every drawing object is cast to Image, so an object of another kind
							// throws, and the catch below ends the pass for all remaining objects.
							origFilename = (string)_OriginalFilenamesTable[((IXVEVO.CUE.Printing.PageLayoutModel.Image)(drawObjectCollection[i])).ImageURL];

							if ((origFilename != null) &&
							    (File.Exists(origFilename) != false))
							{
								((IXVEVO.CUE.Printing.PageLayoutModel.Image)(drawObjectCollection[i])).ImageURL = origFilename;
							}
						}
					}
				}
				catch (System.Exception e2)
				{
					msg = string.Format("Unable to restore original images.\n\n{0}", e2.Message);
					PhotoPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
											 CLASSNAME,
											 "RestoreOriginalVersions",
											 msg);
				}
			}
		}

		//
		// Private Methods
		//
		private void _ProgressDialog_HandleCreated(object sender, System.EventArgs e)
		{
			// Releases the worker waiting in EnhanceImages. AutoResetEvent lets one WaitOne
			// through and then resets, so each run needs a new handle-created signal.
			_ProgressReadyEvent.Set();
		}

		private delegate void 	StartProgressDelegate(PrintLayout   printLayout);
		private delegate void 	UpdateProgressDelegate(int totalDigits, int digitsSoFar);
		private delegate void 	CloseDialogDelegate();

		/// <summary>
		/// Walks each page's drawing objects in order. For each object with an enhanced version, it
		/// records enhanced-to-original and points the image at the enhanced file.
		/// </summary>
		private void        EnhanceImagesWithoutUI(PrintLayout   printLayout)
		{
			string          msg = string.Empty;
			
			try
			{
				DrawingObjectCollection    drawObjectCollection;
				string                     autoEnhFilename = string.Empty;

				for (int j=0; j<printLayout.Pages.Count; j++)
				{
					drawObjectCollection = printLayout.Pages[j].DrawingObjects;
					for (int i=0; i<printLayout.Pages[j].DrawingObjects.Count; i++)
					{
						// A null or empty result means there is no enhanced version, and the image
						// keeps its current URL.
						autoEnhFilename = _ImageEnhancer.GetAutoEnhancedVersion(((IXVEVO.CUE.Printing.PageLayoutModel.Image)(drawObjectCollection[i])).ImageURL);
						if ((autoEnhFilename != null) &&
						    (string.Compare(autoEnhFilename, string.Empty,
					                        true, System.Globalization.CultureInfo.CurrentCulture) != 0))
						{
							// store away location of both original and enhanced
							if (_OriginalFilenamesTable[autoEnhFilename] == null)
							{
								// Hashtable.Add throws on a duplicate key. The check keeps the
								// first original seen for an enhanced path, and later images that
								// map to the same path do not fail the loop.
								_OriginalFilenamesTable.Add(autoEnhFilename, ((IXVEVO.CUE.Printing.PageLayoutModel.Image)(drawObjectCollection[i])).ImageURL);
							}

							((IXVEVO.CUE.Printing.PageLayoutModel.Image)(drawObjectCollection[i])).ImageURL = autoEnhFilename;
						}
					}
				}
			}
			catch (System.Exception e7)
			{
				msg = string.Format("Unable to enhance images.\n\n{0}", e7.Message);
				PhotoPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
										 CLASSNAME,
										 "EnhanceImagesWithoutUI",
										 msg);
			}
		}

		/// <summary>
		/// Worker body for GetAutoEnhancedVersions: the same swap as EnhanceImagesWithoutUI, with
		/// progress reporting and closing of the dialog added.
		/// </summary>
		private void        EnhanceImages(PrintLayout   printLayout)
		{
			string      msg = string.Empty;

			// Waits before the try, so UpdateProgress and the Invoke in the finally run only once
			// the dialog has a handle to send calls to.
			_ProgressReadyEvent.WaitOne();

			try
			{
				try
				{
					int         totalDigits = 0;
					int         digitsSoFar = 0;

					for (int j=0; j<printLayout.Pages.Count; j++)
					{
						// Example: two pages holding 3 and 2 drawing objects give totalDigits 5;
						// the bar then shows 0 of 5, and 1 through 5 as each object finishes.
						totalDigits += printLayout.Pages[j].DrawingObjects.Count;
					}

					UpdateProgress(totalDigits, digitsSoFar);

					DrawingObjectCollection    drawObjectCollection;
					string                     autoEnhFilename = string.Empty;

					for (int j=0; j<printLayout.Pages.Count; j++)
					{
						drawObjectCollection = printLayout.Pages[j].DrawingObjects;
						for (int i=0; i<printLayout.Pages[j].DrawingObjects.Count; i++)
						{
							// Counted before the object is processed but reported after, so the
							// bar shows the number of items completed.
							digitsSoFar++;

							autoEnhFilename = _ImageEnhancer.GetAutoEnhancedVersion(((IXVEVO.CUE.Printing.PageLayoutModel.Image)(drawObjectCollection[i])).ImageURL);
							if ((autoEnhFilename != null) &&
							    (string.Compare(autoEnhFilename, string.Empty,
						    	                true, System.Globalization.CultureInfo.CurrentCulture) != 0))
							{
								// store away location of both original and enhanced
								if (_OriginalFilenamesTable[autoEnhFilename] == null)
								{
									_OriginalFilenamesTable.Add(autoEnhFilename, ((IXVEVO.CUE.Printing.PageLayoutModel.Image)(drawObjectCollection[i])).ImageURL);
								}

								((IXVEVO.CUE.Printing.PageLayoutModel.Image)(drawObjectCollection[i])).ImageURL = autoEnhFilename;
							}

							UpdateProgress(totalDigits, digitsSoFar);
						}
					}
				}
				catch (System.Exception e7)
				{
					msg = string.Format("Unable to enhance images.\n\n{0}", e7.Message);
					PhotoPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
											 CLASSNAME,
											 "EnhanceImages",
											 msg);
				}
			}

			finally
			{
				// Runs even when enhancement fails, so the modal dialog closes and
				// GetAutoEnhancedVersions returns; Close is sent to the dialog's thread.
				if (_ProgressDialog != null)
				{
					_ProgressDialog.Invoke(new CloseDialogDelegate(_ProgressDialog.Close));
				}
			}
		}

		/// <summary>
		/// On the dialog's thread it sets the bar and the count text directly. On any other thread
		/// it calls itself there through a synchronous Invoke, so the worker waits until the update
		/// is shown. It needs _ProgressDialog and _ProgressBar to be non-null.
		/// </summary>
		public void     UpdateProgress(int totalDigits, int digitsSoFar)
		{
			string      msg = string.Empty;

			if (_ProgressDialog.InvokeRequired == false)
			{
				// we're ok
				_ProgressBar.Maximum = totalDigits;
				_ProgressBar.Minimum = 0;
				_ProgressBar.Current = digitsSoFar;

				_ProgressDialog.ProgressDescriptiveText = string.Format(_ImageCountText, digitsSoFar, totalDigits);
				msg = "Updating Progress bar - max:" + totalDigits + " min:0 digitsSoFar:" + digitsSoFar;
				PhotoPrintTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Info,
										 CLASSNAME,
										 "UpdateProgress",
										 msg);
			}
			else
			{
				// we gotta invoke
				UpdateProgressDelegate   di = new UpdateProgressDelegate(this.UpdateProgress);
				_ProgressDialog.Invoke(di, new object[]{totalDigits, digitsSoFar});
			}
		}

		//
		// Data Members
		//
		private ProgressDialog    _ProgressDialog;
		private ProgressBar       _ProgressBar;
		private ImageEnhancer     _ImageEnhancer;
		/// <summary>
		/// Maps enhanced file path (key) to original image path (value). Both enhance methods fill
		/// it, and no code here ever empties it.
		/// </summary>
		private Hashtable         _OriginalFilenamesTable;

		private Resources         _PrintResources = ResourcesFactory.Resources;

		private string            _ProgressLabel = string.Empty;
		private string            _ImageCountText = string.Empty;

		/// <summary>
		/// Starts unsignalled; HandleCreated sets it and EnhanceImages waits on it.
		/// </summary>
		private AutoResetEvent     _ProgressReadyEvent = new AutoResetEvent(false);
	}

}
