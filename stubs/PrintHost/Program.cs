// Stand-in for the external print programs the gallery starts from its program folder (the photo, quick, index,
// video-frame and video-action print programs and the scan tool): one plain console program, installed there under
// each of their names. A print program is started with two arguments, "XML" or "MPV" and the path of its launch data
// file; it reads the launch data through the gallery's own reader (PrintAppLaunchDataReader) and, for "MPV", the album
// file the launch data names (HPODAlbumInfo). It prints nothing: it appends what it was asked to print, the program
// name and each file with its type, to PrintRequests.log in the user's local data folder ($UserLocalAppDataDir$),
// then removes the image folder the reader made for it when the launch data asks for clean-up on exit. Any other
// start (the scan tool) is recorded with its arguments.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Gallery.HPODAlbumInfoHelper;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;
using IXVEVO.CUE.Utilities.PrintAppLaunchUtils;

namespace Stubs.PrintHost
{
	public static class Program
	{
		public const string LogFileName = "PrintRequests.log";
		private const string MpvDocumentTag = "MPVDocument";
		private const string MpvDocumentLocation = "location";

		public static int Main(string[] args)
		{
			string program = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
			StringBuilder record = new StringBuilder();
			record.AppendFormat(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, program);

			int exitCode = 0;
			PrintAppLaunchDataReader launchData = null;
			if (args.Length == 2 && (args[0] == StringConstants.XML_DECLARATION || args[0] == StringConstants.MPV_DECLARATION))
			{
				record.AppendFormat(" {0} {1}", args[0], args[1]);
				launchData = PrintAppLaunchDataReader.LoadAllAssetsFromXML(args[1]);
				if (launchData == null)
				{
					record.Append(Environment.NewLine + "\tthe launch data cannot be read");
					exitCode = 1;
				}
				else if (args[0] == StringConstants.XML_DECLARATION)
				{
					foreach (PrintAppLaunchDataAssetNode asset in launchData.AssetList)
					{
						record.Append(Environment.NewLine + "\t" + TypeName(asset.AssetType) + " " + asset.Location);
					}
				}
				else
				{
					string album = MpvDocument(args[1]);
					AssetList assets = (album == null) ? null : new HPODAlbumInfo().Read_cueAssetListFromMPVFile(album);
					if (assets == null)
					{
						record.Append(Environment.NewLine + "\tthe album cannot be read");
						exitCode = 1;
					}
					else
					{
						record.Append(" " + album);
						foreach (AssetBase asset in assets)
						{
							record.Append(Environment.NewLine + "\t" + TypeName(asset) + " " + asset.PathName);
						}
					}
				}
			}
			else
			{
				foreach (string arg in args)
				{
					record.Append(arg.IndexOf(' ') < 0 ? " " + arg : " \"" + arg + "\"");
				}
			}
			record.Append(Environment.NewLine);

			ContextManager contextManager = new ContextManager();
			string logFolder = contextManager.GetPath(MacroStrings.UserLocalAppDataDir);
			contextManager.Dispose();
			Directory.CreateDirectory(logFolder);
			File.AppendAllText(Path.Combine(logFolder, LogFileName), record.ToString());

			if (launchData != null)
			{
				Finish(launchData);
			}
			return exitCode;
		}

		/// <summary>
		/// The album file named by the MPVDocument element of an MPV launch data file, or null.
		/// </summary>
		private static string MpvDocument(string launchDataFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(launchDataFile);
			XmlElement element = (XmlElement)doc.GetElementsByTagName(MpvDocumentTag)[0];
			return (element == null) ? null : element.GetAttribute(MpvDocumentLocation);
		}

		/// <summary>
		/// What a print program does when it is done: the image folder the reader made for this process
		/// is removed when the launch data asks for clean-up on exit.
		/// </summary>
		private static void Finish(PrintAppLaunchDataReader launchData)
		{
			if (launchData.ImageFolderLocation != null && Directory.Exists(launchData.ImageFolderLocation) &&
				(launchData.CleanUp == ImageFolderCleanupOption.OnExit || launchData.CleanUp == ImageFolderCleanupOption.OnInitAndExit))
			{
				Directory.Delete(launchData.ImageFolderLocation, true);
			}
		}

		private static string TypeName(AssetTypeOption type)
		{
			switch (type)
			{
				case AssetTypeOption.StillAsset: return StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_STILL;
				case AssetTypeOption.VideoAsset: return StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_VIDEO;
				case AssetTypeOption.AudioAsset: return StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_AUDIO;
				default: return "asset";
			}
		}

		private static string TypeName(AssetBase asset)
		{
			if (asset is StillImageAsset) return StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_STILL;
			if (asset is VideoAsset) return StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_VIDEO;
			if (asset is AudioAsset) return StringConstants.ASSET_ATTRIBUTEVALUE_TYPE_AUDIO;
			return "asset";
		}
	}
}
