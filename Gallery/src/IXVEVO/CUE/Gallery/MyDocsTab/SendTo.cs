/*
 * Hands a list of image files to an external destination through the DestinationComponent interop
 * wrapper. Email, Ocr and SendToPrograms each pick a destination category and image type and pass
 * them to SelectAndSendToDestination. That method lists the destinations in the category, asks the
 * user to choose when there are several, and takes the only one when there is one. It then checks
 * that every file exists before adding the files and sending them. Only Ocr sets the OCR language
 * field, which every send copies into the destination config, and failures are shown as message
 * dialogs.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.IO;

namespace IXVEVO.CUE.Gallery.MyDocsTab
{
	public class SendTo
	{		
		MyDocsPrefsData _MyDocsPrefs = null;
		/// <summary>
		/// Stays at its default until Ocr runs; later Email or SendToPrograms calls on the same
		/// instance still pass the last value set.
		/// </summary>
		IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DpcOcrLanguage _SendToOcrLang;

		public SendTo()
		{
			// grab user's prefs
			_MyDocsPrefs = MyDocsPrefsDataFactory.MyDocsPrefsData;
		}

		/// <summary>
		/// Writes a temporary UTF-16 XML file with one file element holding the path, sequence "1"
		/// and the extension without its dot as type, then returns the temp file's path. For
		/// "scan.tif" the type is "tif". The file is left on disk for the caller.
		/// </summary>
		private string BuildXMLFile(string imageFile)
		{
			string fileName = Path.GetTempFileName();
			XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.Unicode);
			writer.Formatting=Formatting.Indented;
			writer.WriteStartElement("printlist");
			writer.WriteStartElement("paramerers");
			writer.WriteStartElement("files");
			string path  = imageFile;
			string szExt = Path.GetExtension(imageFile);
			// Drops the leading dot. A name with no extension gives an empty string here, and
			// removing one character from it throws.
			szExt = szExt.Remove(0, 1);
			writer.WriteStartElement("file");
			writer.WriteAttributeString("sequence", "1");
			writer.WriteAttributeString("type", szExt);
			writer.WriteString(path);
			writer.WriteEndElement();
			// These three closes end files, the element opened after printlist, and printlist,
			// innermost first.
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.Flush();
			writer.Close();
			return fileName;
		}

        public void Email(StringCollection imageFiles)
        {
            SelectAndSendToDestination(imageFiles, IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DestinationCategory.EMail, IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.ImageType.Any);
        }

        public void Ocr(StringCollection imageFiles)
		{
			// The preference value is cast straight to the language enum and must be stored before
			// the send, which reads the field.
			_SendToOcrLang = (IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DpcOcrLanguage)_MyDocsPrefs.OCRLanguage;
            SelectAndSendToDestination(imageFiles, IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DestinationCategory.OCR, IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.ImageType.PDFOCR);
		}

        public void SendToPrograms(StringCollection imageFiles)
        {
            SelectAndSendToDestination(imageFiles, IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DestinationCategory.Default, IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.ImageType.Any);
        }

		// v3 - try to consolidate all the sendTo/destination launches
		private void SelectAndSendToDestination(StringCollection imageFiles, IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DestinationCategory destCategory, IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.ImageType imgType) 
		{
			IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DestinationComponent destinationComponent = null;
			IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DestinationConfig destinationConfig = null;
			IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.Destination destination = null;
			bool bCantFindFile = false;

			// An empty list creates no interop objects and only shows the FileMissing error.
			if (imageFiles.Count > 0) 
			{
				try
				{
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					destinationComponent = new IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DestinationComponent();
					System.Collections.Specialized.StringDictionary CurrentDestinations = destinationComponent.GetDestinationList(destCategory);

                    string destination_id = string.Empty;

                    // If the dialog is cancelled, destination_id stays empty and nothing is sent.
                    if (CurrentDestinations.Count > 1)
                    {
                        SendToUI destinationsDialog = new SendToUI();
                        destinationsDialog.AddDestination(CurrentDestinations);
                        destinationsDialog.CenterDialog();
                        System.Windows.Forms.DialogResult dialogResult = destinationsDialog.ShowDialog();
                        if (dialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            destination_id = destinationsDialog.SelectedItem();
                        }
                        // The GC/finalizer can't call Dispose in time to act on the HWND before the class loader needs it, so we have to call it now.
                        destinationsDialog.Dispose();
                        // Processes queued window messages so the disposed dialog is dealt with
                        // before the destination work continues.
                        System.Windows.Forms.Application.DoEvents();
                    }
                    else if (CurrentDestinations.Count == 1)
                    {
                        // StringDictionary keys cannot be indexed, so they are copied to an array;
                        // StringDictionary stores keys lower-case, so the id passed on is
                        // lower-case.
                        string[] keys = new string[CurrentDestinations.Count];
                        CurrentDestinations.Keys.CopyTo(keys, 0);
                        destination_id = keys[0];
                    }

                    // Sets the wait cursor again after the dialog, which may have changed it.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    // Zero destinations or a cancelled choice leave the id empty, and the call
                    // ends without a message.
                    if (destination_id != string.Empty) 
					{
						destinationComponent.SetDestination(destination_id);
						destinationConfig = destinationComponent.Config;

						destinationConfig.ImageType = imgType;
						destinationConfig.OCRLang = _SendToOcrLang;

						// make sure all files exist before adding
						// if not show a missing file msgbox
						for (int j=0; j<imageFiles.Count; j++)
						{
							if (System.IO.File.Exists(imageFiles[j].ToString())==false)
							{
								bCantFindFile = true;
								string msgBoxLabel = MyDocsResources.ResourcesFactory.Resources.StringResourceManager.GetString(MyDocsResources.Resources.Error);
								string szMessage = string.Format(MyDocsResources.ResourcesFactory.Resources.StringResourceManager.GetString(MyDocsResources.Resources.CantFindFile), imageFiles[j].ToString());
                                IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(szMessage, msgBoxLabel, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
								break;
							}
						}

						if (bCantFindFile == false)
						{
							destinationComponent.AddFiles(imageFiles, true, false);
							destinationComponent.SendToDestination();
						}
					}
				}
				catch (System.Runtime.InteropServices.COMException comExcept)
				{
					// These two COM error codes end the call silently; any other COM error shows
					// the generic launch error.
					if ((comExcept.ErrorCode == -2147221467) ||
						(comExcept.ErrorCode == -2147220486))
					{
					}
					else 
					{
						string msgBoxLabel = MyDocsResources.ResourcesFactory.Resources.StringResourceManager.GetString(MyDocsResources.Resources.LaunchError);
						string msgBoxTitle = MyDocsResources.ResourcesFactory.Resources.StringResourceManager.GetString(MyDocsResources.Resources.Error);
                        IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(msgBoxLabel, msgBoxTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}
				}
				catch 
				{
					// Any non-COM exception gets the same launch error dialog.
					string msgBoxLabel = MyDocsResources.ResourcesFactory.Resources.StringResourceManager.GetString(MyDocsResources.Resources.LaunchError);
					string msgBoxTitle = MyDocsResources.ResourcesFactory.Resources.StringResourceManager.GetString(MyDocsResources.Resources.Error);
                    IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(msgBoxLabel, msgBoxTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
				finally 
				{
					// Runs on success or failure; each null check covers an exception thrown
					// before that object was created.
					if (destination != null) 
					{
						destination.Dispose();
					}
					if (destinationConfig != null)
					{
						destinationConfig.Dispose();
					}
					if (destinationComponent != null)
					{
						destinationComponent.Dispose();
					}
				}
                // Restores the normal cursor after every outcome of the non-empty branch.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			else 
			{
				string msgBoxLabel = MyDocsResources.ResourcesFactory.Resources.StringResourceManager.GetString(MyDocsResources.Resources.FileMissing);
				string msgBoxTitle = MyDocsResources.ResourcesFactory.Resources.StringResourceManager.GetString(MyDocsResources.Resources.Error);
                IXVEVO.CUE.Windows.Controls.OneVoice.MessageDialog.Show(msgBoxLabel, msgBoxTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	}

}
