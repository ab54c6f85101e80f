/*
 * Shared helpers for index printing: per-process temp paths, template and per-page count for a
 * paper type, paper type from page dimensions, and reading an asset XML file into a thumbnail
 * collection. The temp paths are built once by static initializers and include the current process
 * id, so separate running processes get distinct names. CleanFilesOnExit deletes those paths along
 * with XMLInputFile, which a caller must set beforehand. Diagnostics go through IndexPrintTrace.
 */
using System;
using System.IO;
using IXVEVO.CUE.Utilities.PrintAppLaunchUtils;
using IXVEVO.CUE.Gallery.PrintTab;

namespace IXVEVO.CUE.Printing.Apps.IndexPrint
{
	internal class IdxUtil
	{
		private static string tempPath = System.IO.Path.GetTempPath();
        /// <summary>
        /// The id is formatted with the invariant culture so the name does not vary by locale. With
        /// temp path "C:\Tmp\" and id 1234, TempFile is "C:\Tmp\idxtemp1234.xml" and TempDir is
        /// "C:\Tmp\idxtemp1234".
        /// </summary>
        private static string processID = Convert.ToString(System.Diagnostics.Process.GetCurrentProcess().Id, System.Globalization.CultureInfo.InvariantCulture);
        public static string TempFile = string.Concat(tempPath, "idxtemp" , processID , ".xml");
        public static string TempDir = string.Concat(tempPath, "idxtemp" , processID );
        /// <summary>
        /// Stays empty until a caller assigns it; CleanFilesOnExit reads it to delete the input
        /// file.
        /// </summary>
        public static string XMLInputFile = string.Empty;

		/// <summary>
		/// Index and _10x15cm share one template; any paper type not listed throws
		/// ArgumentException rather than returning an empty name.
		/// </summary>
		public static string GetTemplateFileName(PaperTypes paperType)
		{
			string result = string.Empty;
			switch(paperType)
			{
				case PaperTypes.A4:
					result = "IdxA4Tpl.htm";
					break;
				case PaperTypes.Letter:
					result = "IdxLetterTpl.htm";
					break;
				case PaperTypes.Index:
					result = "Idx6x4Tpl.htm";
					break;
				case PaperTypes.L:
					result = "IdxLSizeTpl.htm";
					break;
				case PaperTypes.L2:
					result = "Idx2LSizeTpl.htm";
					break;
				case PaperTypes._10x15cm:
					result = "Idx6x4Tpl.htm";
					break;
				default:
					throw new System.ArgumentException("Unknown paper type)");
			}
			return result;
		}

		/// <summary>
		/// Each deletion has its own try block, so a failure on one path (for example a locked
		/// file) is traced and the remaining deletions still run; no exception leaves this method.
		/// </summary>
		public static void CleanFilesOnExit()
		{
			string traceMsg = string.Empty;

			//delete temp file on program exit
			traceMsg = "Cleaning up files on application Exit";
			IndexPrintTrace.TraceMsg( Tracing.GetTrace().Enter ,"IndexPrintController","CleanFilesOnExit", traceMsg );
			try
			{
				if(System.IO.File.Exists(IdxUtil.XMLInputFile))
				{
					System.IO.File.Delete(IdxUtil.XMLInputFile);
				}
			}
			catch(System.Exception exc)
			{
				traceMsg = "Can't delete: " + IdxUtil.XMLInputFile + "\n\nException:\n\n" + exc.Message;
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Error ,"IndexPrintController","CleanFilesOnExit",traceMsg);
			}

			try
			{
				if(System.IO.File.Exists(IdxUtil.TempFile))
				{
					System.IO.File.Delete(IdxUtil.TempFile);
				}
			}
			catch(System.Exception exc)
			{
				traceMsg = "Can't delete: " + IdxUtil.TempFile + "\n\nException:\n\n" + exc.Message;
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Error ,"IndexPrintController","CleanFilesOnExit",traceMsg);
			}

			try
			{
				if(System.IO.Directory.Exists(IdxUtil.TempDir))
				{
					// Recursive delete removes the directory together with anything still inside
					// it.
					System.IO.Directory.Delete(IdxUtil.TempDir,true);
				}
			}
			catch(System.Exception exc)
			{
				traceMsg = "Can't delete: " + IdxUtil.TempDir + "\n\nException:\n\n" + exc.Message;
				IndexPrintTrace.TraceMsg( Tracing.GetTrace().Error ,"IndexPrintController","CleanFilesOnExit",traceMsg);
			}
		}

		/// <summary>
		/// Paper types not listed keep the starting value of 1 per page; Index, L and _10x15cm all
		/// give 18.
		/// </summary>
		public static int NumPerPage(PaperTypes val)
		{
			int result = 1;
			switch (val)
			{
				case PaperTypes.A4:
					result = 40;
					break;
				case PaperTypes.Index:
					result = 18;
					break;
				case PaperTypes.L:
					result = 18;
					break;
				case PaperTypes.L2:
					result = 28;
					break;
				case PaperTypes.Letter:
					result = 40;
					break;
				case PaperTypes._10x15cm:
					result = 18;
					break;
			}
			return result;
		}

		/// <summary>
		/// Matches exact integer width and height pairs. Any unmatched pair, or any exception,
		/// yields Letter, so callers always get a paper type back. Example: width 400, height 600
		/// gives Index, while width 600, height 400 matches nothing and gives Letter.
		/// </summary>
		public static PaperTypes GetPaperType( int width, int height )
		{
			try
			{
				string traceMsg = string.Empty;
				if((height == 1100) && (width == 850))
				{
					return PaperTypes.Letter;
				}
				else if(height == 1169)
				{
					// Height 1169 accepts width 827 or 826 as A4; any other width at that height
					// skips the remaining branches and falls through to the trace and the Letter
					// result.
					if((width == 827) || (width == 826))
					{
						return PaperTypes.A4;
					}
				}
				else if((height == 600) && (width == 400))
				{
					return PaperTypes.Index;
				}
				else if((height == 500) && (width == 350))
				{
					return PaperTypes.L;
				}
				else if((height == 701) && (width == 500))
				{
					return PaperTypes.L2;
				}
				else if((height == 598) && (width == 394))
				{
					return PaperTypes._10x15cm;
				}
				traceMsg = "Index Print - No supported Paper size found";
                IndexPrintTrace.TraceMsg(Tracing.GetTrace().Error, "IndexPrintController", "PaperTypes", traceMsg);

                return PaperTypes.Letter;
			}
			catch(System.Exception exception)
			{
				System.Diagnostics.Trace.Write(exception);
                return PaperTypes.Letter;
			}
		}

        /// <summary>
        /// Returns one Thumbnail per readable audio or still asset, in the order of the XML asset
        /// list; title is set only after a full successful pass. A null, empty or missing file name
        /// is traced and raised as ArgumentException, and any exception propagates to the caller.
        /// </summary>
        public static ThumbnailCollection ParseXML(string fileName, out string title)
		{
            string traceMessage = string.Empty;

            title = "";
            ThumbnailCollection thumbCollection = null;

            PrintAppLaunchDataReader PALDReader = null;
            PrintAppLaunchDataAssetNode node = null;


			try
			{
                if (fileName == null || fileName.Length == 0 || !File.Exists(fileName))
                {
                    traceMessage = "Problem with XML file: " + fileName;
                    IndexPrintTrace.TraceMsg(Tracing.GetTrace().Error, "IndexPrintController", "ParseXML", traceMessage);
                    throw new System.ArgumentException("Can't parse file " + fileName);
                }

                PALDReader = PrintAppLaunchDataReader.LoadAllAssetsFromXML(fileName);
                if (PALDReader == null)
                    throw new NullReferenceException("Unable to Parse XML Document.");

                thumbCollection = new ThumbnailCollection();
                // An empty asset list returns an empty collection and leaves title as "".
                if (PALDReader.AssetList.Count < 1)
                    return thumbCollection;

                int count = 0;
                while (count < PALDReader.AssetList.Count)
                {
                    node = PALDReader.AssetList[count];

                    // Assets whose file no longer exists on disk are skipped, as are AllAssets
                    // entries, so no thumbnail points at a missing file.
                    if (!File.Exists(node.Location) || node.AssetType == AssetTypeOption.AllAssets)
                    {
                        count++;
                        continue;
                    }

                    switch (node.AssetType)
                    {
                        case AssetTypeOption.AllAssets:
                            count++;
                            continue;

                        case AssetTypeOption.AudioAsset:
                            // The third Thumbnail argument is false for audio assets and true for
                            // still assets.
                            thumbCollection.Add(new Thumbnail(node.Location, node.HasAudio, false));
                            count++;
                            continue;

                        case AssetTypeOption.StillAsset:
                            thumbCollection.Add(new Thumbnail(node.Location, node.HasAudio, true));
                            count++;
                            continue;

                        default:
                            count++;
                            continue;
                    }
                }

                title = PALDReader.Title;
                return thumbCollection;

			}
			catch(System.Exception exc)
			{
				throw exc;
			}
		}
	}
}
