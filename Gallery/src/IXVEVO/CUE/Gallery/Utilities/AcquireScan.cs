/*
 * Lets the user pick a TWAIN scanner source and then either hands the source to an external
 * program or acquires the pages itself. When the native helper returns 0 for the chosen source,
 * the session is closed and a program found through the registry is started with that source's
 * context ID. Otherwise Scan sets the temp folder and file name that OnAcquirePage reads,
 * subscribes it to the page event and runs the driver's UI, so each page is appended to one TIFF.
 * After a successful acquire the running executable is started again with the TIFF path. The TWAIN
 * session is ended on each exit, including after an exception.
 */
using System;
using IXVEVO.CUE.IO.PathUtilities;
using IXVEVO.CUE.Gallery.Asset;

using LEAD.Drawing.Imaging;
using LEAD.Drawing.Imaging.Codecs;
using LEAD.Drawing.Imaging.Twain;

using LEAD.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Globalization;
using Microsoft.Win32;
using System.Collections.Specialized;

namespace IXVEVO.CUE.Gallery.Utilities
{
	/// <summary>
	/// Summary description for AcquireScan.
	/// </summary>
	public class AcquireScan
	{
		#region Class Instance Members

		/// <summary>
		/// Set by Scan before Acquire and read by OnAcquirePage; the two fields together give the
		/// TIFF path every page is appended to.
		/// </summary>
		private string _DefaultScanFolder	= null;
		private string _ScanFile			= null;

		private LEAD.Windows.Forms.PictureBox	_PictureBoxScan			= null;
		/// <summary>
		/// Replaced on each page.
		/// </summary>
		private static Codecs		_LEADCodec				= null;

		#endregion Class Instance Members

		public AcquireScan()
		{
		}
		#region The Acquire Function
		/// <summary>
		/// The function will open a dialog displaying all the available scanner sources.
		/// When the user selects the source, then the selected source's properties will be 
		/// displayed.
		/// </summary>
		/// <param name="tabForm">The form from which the scan module has been called.</param>
		public void Scan( IXVEVO.CUE.Windows.Controls.LimitedL10N.Form tabForm )
		{
			// The same dialog serves as a notice when there are no sources and as the picker when
			// there are several.
			ScannerSrcDialog ssd = new ScannerSrcDialog();
			Twain scanner = new Twain();
			try
			{
				// Must run before any source query, since GetSourceCount and GetSourceName work on
				// this session.
				scanner.InitSession( tabForm );
				int numberOfSources;
				string sourceName = "";
				try
				{
					// A throw here is treated as zero sources, so the user still gets the empty
					// dialog instead of an error.
					numberOfSources = scanner.GetSourceCount();
				}
				catch 
				{
					numberOfSources = 0;
				}
				if(numberOfSources == 0)
				{
					Button newCancelButton = new Button();
					Button newSelectButton = new Button();
					// Only Cancel is usable here, which turns the picker into a plain notice that
					// no scanner exists.
					newCancelButton = ssd.GetSetCancelButton;
					newSelectButton = ssd.GetSetSelectButton;

					newCancelButton.Enabled = true;
					newCancelButton.TabIndex = 1;
					newSelectButton.Enabled = false;
					newSelectButton.TabIndex = 2;

					ssd.GetSetCancelButton = newCancelButton;
					ssd.GetSetSelectButton = newSelectButton;

					ssd.ScannerSrcListBox.Enabled = false;
					ssd.ShowDialog( tabForm );
                    scanner.EndSession();
				}
				else
				{
					DialogResult dialogResult = DialogResult.None;
					int flagSources = 0;
					int adFoundSource = 0;
					int selPosition = 0;
					//Filling up the scanner list box
					for( int i= 0; i<numberOfSources; i++)
					{
						sourceName = scanner.GetSourceName(i);
						// Sources whose upper-cased name contains WIA are left out of the list and
						// counted in flagSources.
						if(sourceName.ToUpper(CultureInfo.InvariantCulture).IndexOf("WIA",0,sourceName.Length)== -1)
						{
						    ssd.ScannerSrcListBox.Items.Add(sourceName);
						    // selPosition keeps the scanner's own index of the first listed
						    // source, not its list box index.
						    if(adFoundSource == 0)
								selPosition = i;
							adFoundSource ++;
						}
						else
							flagSources ++;
					}
					// Turns the skipped count into the listed count, e.g. 3 sources with 1 WIA
					// gives 3 - 1 = 2, so the picker is shown. With 0 listed, dialogResult stays
					// None and the session is simply ended.
					flagSources = numberOfSources - flagSources;

					if(flagSources == 1)
					{
						sourceName = scanner.GetSourceName(selPosition);
						dialogResult = DialogResult.OK;
					}
					else if(flagSources > 1)
					{
						//Preselect the source in the  dialog list box
						ssd.ScannerSrcListBox.SetSelected(0, true);
						//Give keyboard focus to this list box
						ssd.ScannerSrcListBox.Select();
						//Bring the dialog to the front							
						ssd.BringToFront(); 					
						// Seeds the chosen source with the preselected first item so OK without a
						// click still has a name.
						ssd.GetScanSource = ssd.ScannerSrcListBox.SelectedItem.ToString();
						dialogResult = ssd.ShowDialog( tabForm );
						if(dialogResult == DialogResult.OK)
						{
							sourceName = ssd.GetScanSource;
						}
					}
					
					if(dialogResult == DialogResult.OK)
					{
						StringBuilder sbID = new StringBuilder(256);
						uint returnValue;
					    // The buffer's capacity is passed as its size; a 0 result sends the scan
					    // to the external program rather than to TWAIN.
					    returnValue = TwainUtil.GetContextIDFromTWAINDS(sourceName, sbID, (uint)sbID.Capacity);
						if(returnValue == 0)
						{
							//close TWAIN session
							scanner.EndSession();
							//Get the HPPrint app from registry
							try
							{
                                RegistryKey hKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Velvito-Calmelix\\DigitalImaging");
								string path = hKey.GetValue("ProgramDir").ToString();
                                path = Path.Combine(path, "hpqkygrp.exe");

								string parameters = "-n\"" +sbID + "\" -a\"SCAN\" -f\"SCAN_DOCUMENT\" -d\"0x00203530\" ";
								Process ps = new Process();
								ps.StartInfo.FileName = path;
								ps.StartInfo.Arguments = parameters;
								ps.Start();
							}
							catch(Exception error)
							{
								String errMessage = error.Message;
                                IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(errMessage, "", MessageBoxButtons.OK);

							}
							// Returns without acquiring; the session was already ended above.
							return;
						}

						StringCollection scanImages = new StringCollection();
						dialogResult = DialogResult.None;
						scanner.SetAcquireSourceName(sourceName);
						scanner.OnAcquirePage += new Twain.AcquirePageDelegate(this.OnAcquirePage);

						string appPathTemp = "~DEST";
						_DefaultScanFolder = Path.GetTempPath() + appPathTemp;

						string fileName	= Path.GetTempFileName();
						string filePath	= System.IO.Path.GetFileName(fileName);
						// Only the unique name from GetTempFileName is kept, with a .tif
						// extension; the placeholder file it created in the temp folder is deleted
						// next.
						_ScanFile		= (System.IO.Path.ChangeExtension(filePath, ".tif"));
						File.Delete(fileName);

						if(!Directory.Exists(_DefaultScanFolder))
						{
							Directory.CreateDirectory(_DefaultScanFolder);
						}
						// Pages arrive through OnAcquirePage during this call, so the handler and
						// both path fields must be set before it.
						dialogResult = scanner.Acquire(Twain.UserInterfaceConstants.UseUI);
						scanner.EndSession();						
						//Write in temp asset file
						if(dialogResult == DialogResult.OK)
						{
							StillImageAsset scanAsset = new StillImageAsset();
							scanAsset.PathName = _DefaultScanFolder +
								Path.DirectorySeparatorChar+ _ScanFile;
							scanImages.Add(scanAsset.PathName);																

							// The list file holds one path per line, here just the single TIFF.
							string NewAssetsListPath = Path.GetTempFileName();

							StreamWriter writeAssetFile = new StreamWriter(NewAssetsListPath);
							for(int iCount = 0; iCount < scanImages.Count; iCount ++)
								writeAssetFile.WriteLine(scanImages[iCount]);
							writeAssetFile.Close();

							scanImages = null;
							try
							{
								Process appProcess	= Process.GetCurrentProcess();
								string appName		= Application.ExecutablePath;
								// The current executable is started again with the TIFF path in
								// its arguments.
								string parameters	= "-activate hpqmydoc -param \"-scan " + scanAsset.PathName+ "\"";
								Process ps			= new Process();
                                ps.StartInfo.FileName = appName;
								ps.StartInfo.Arguments = parameters;
								ps.Start();
							}

							catch(Exception error)
							{
								String errMessage = error.Message;
                                IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(errMessage, "", MessageBoxButtons.OK);
							}
						}
					}
					else
					{
						scanner.EndSession();
					}
				}
			}
			catch(Exception error)
			{
				// A second failure while ending the session is ignored so the original error
				// message is still shown.
				try { scanner.EndSession(); } catch { }
				IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(error.Message, "", MessageBoxButtons.OK);
			}
		}

		#endregion


		#region Events

		/// <summary>
		/// Runs once per scanned page. A new picture box is made on every call, so LEADImage starts
		/// empty and each page is appended on its own to the same file.
		/// </summary>
		private void OnAcquirePage(object sender, AcquirePageEventArgs e) 
		{
			_PictureBoxScan = new LEAD.Windows.Forms.PictureBox();
			try
			{
				if (_PictureBoxScan.LEADImage != null)
				{
					// Insert to image page
					_PictureBoxScan.LEADImage.InsertFrame(e.Image, System.Drawing.Imaging.FrameDimension.Page, -1);
				}
				else
				{
					_PictureBoxScan.LEADImage = e.Image;
				}
				// Select the new page
				_PictureBoxScan.LEADImage.ActiveFrameIndex = (_PictureBoxScan.LEADImage.FrameCount - 1);
				// Append adds each page to _ScanFile, so a feeder's pages all stay in one file.
				_LEADCodec		= new Codecs();
				// Saves the page just received (e.Image) as 24-bit TIFF; a failure shows a message
				// box and that page is not written.
				_LEADCodec.Save(e.Image , _DefaultScanFolder +
					Path.DirectorySeparatorChar+ _ScanFile , 
					ImageFormat.Tiff, 
					PixelFormat.Format24bppRgb, 
					Codecs.SaveModifyConstants.Append);
			}
			catch(Exception excp)
			{
				System.Windows.Forms.MessageBox.Show(excp.Message);
			}

		}	// OnAcquirePage
		#endregion
		
		#region Private Classes
		public class TwainUtil
		{
        /// <summary>
        /// ANSI marshalling; the native call fills the StringBuilder up to the byte count given by
        /// the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("hpqtwutl.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
			public static extern UInt32 GetContextIDFromTWAINDS(String szTWAINDSName, StringBuilder szContextID,UInt32 dwBufSizeInBytes);					
		}

		#endregion Methods
		} //end of class
	}// end of namespace
