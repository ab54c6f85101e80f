// Stand-in for the album manifest mapper COM server (interop namespace IXVEVO.CUE.hpodmpv_md.interop): saveToManifest
// writes an album of the album-info stand-in (stubs/hpodai) to a manifest file, an XML file holding the foreground
// assets in order, each with its group, asset type, source file, description and client data; extractFromManifest
// reads such a file back into an album, replacing its foreground list.
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using IXVEVO.CUE.hpodai.interop;

namespace IXVEVO.CUE.hpodmpv_md.interop
{
	public class HPODAIMapperClass
	{
		private const string ManifestTag = "AlbumManifest";
		private const string ForegroundTag = "ForegroundAssetList";
		private const string StillTag = "Still";
		private const string AudioTag = "Audio";
		private const string VideoTag = "Video";
		private const string TypeAttribute = "type";
		private const string SourceFileTag = "SourceFile";
		private const string DescriptionTag = "Description";
		private const string ClientDataTag = "ClientData";

		public HPODAIMapperClass()
		{
		}

		/// <summary>
		/// Writes the album's foreground assets to the manifest file, replacing the file. An album
		/// without a foreground list is written with no assets. The file is written only once the
		/// whole manifest has been made.
		/// </summary>
		public void saveToManifest(object albumInfo, string manifestFile)
		{
			HPODAlbumInfoClass album = AsAlbum(albumInfo);
			IHPODAIAssetList assets = album.ForegroundAssetList;

			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement root = doc.CreateElement(ManifestTag);
			doc.AppendChild(root);
			XmlElement foreground = doc.CreateElement(ForegroundTag);
			root.AppendChild(foreground);

			int count = (assets == null) ? 0 : assets.Count;
			for (int index = 1; index <= count; index++)
			{
				IHPODAIBase asset = (IHPODAIBase)assets[index];
				XmlElement element;
				string sourceFile;
				switch (asset.GetAssetTypeGroup())
				{
					case tagHPODAssetTypeGroup.hpodALBUMGROUP_STILL:
						element = doc.CreateElement(StillTag);
						sourceFile = ((IHPODAIStillAudio)asset).StillSourceFile;
						break;
					case tagHPODAssetTypeGroup.hpodALBUMGROUP_AUDIO:
						element = doc.CreateElement(AudioTag);
						sourceFile = ((IHPODAIAudio)asset).AudioSourceFile;
						break;
					case tagHPODAssetTypeGroup.hpodALBUMGROUP_VIDEO:
						element = doc.CreateElement(VideoTag);
						sourceFile = ((IHPODAIVideoAudio)asset).VisualSourceFile;
						break;
					default:
						throw new ArgumentException("Asset " + index + " of the album has no known group.", "albumInfo");
				}
				element.SetAttribute(TypeAttribute, asset.AssetType.ToString());
				AppendText(element, SourceFileTag, sourceFile);
				if (asset.AssetDescription != null && asset.AssetDescription.Length > 0)
				{
					AppendText(element, DescriptionTag, asset.AssetDescription);
				}
				if (asset.ClientData != null)
				{
					element.AppendChild(WriteClientData(doc, asset.ClientData));
				}
				foreground.AppendChild(element);
			}

			doc.Save(manifestFile);
		}

		/// <summary>
		/// Reads a manifest file into the album: its foreground list becomes the assets of the file,
		/// in their order. On any failure the album is left as it was.
		/// </summary>
		public void extractFromManifest(string manifestFile, object albumInfo)
		{
			HPODAlbumInfoClass album = AsAlbum(albumInfo);

			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(manifestFile);
			XmlElement root = doc.DocumentElement;
			XmlElement foreground = (root != null && root.Name == ManifestTag) ? root[ForegroundTag] : null;
			if (foreground == null)
			{
				throw new XmlException(manifestFile + " is not an album manifest.");
			}

			HPODAIAssetListClass assets = new HPODAIAssetListClass();
			foreach (XmlNode node in foreground.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null)
				{
					continue;
				}
				string sourceFile = ReadText(element, SourceFileTag);
				IHPODAIBase asset;
				switch (element.Name)
				{
					case StillTag:
						HPODAIStillAudioClass still = new HPODAIStillAudioClass();
						still.StillSourceFile = sourceFile;
						asset = still;
						break;
					case AudioTag:
						HPODAIAudioClass audio = new HPODAIAudioClass();
						audio.AudioSourceFile = sourceFile;
						asset = audio;
						break;
					case VideoTag:
						HPODAIVideoAudioClass video = new HPODAIVideoAudioClass();
						video.VisualSourceFile = sourceFile;
						asset = video;
						break;
					default:
						throw new XmlException(manifestFile + ": unknown asset element " + element.Name + ".");
				}
				asset.AssetType = (tagHPODAssetType)Enum.Parse(typeof(tagHPODAssetType), element.GetAttribute(TypeAttribute));
				asset.AssetDescription = ReadText(element, DescriptionTag);
				XmlElement clientData = element[ClientDataTag];
				if (clientData != null)
				{
					asset.ClientData = ReadClientData(clientData);
				}
				assets.Add(asset);
			}

			album.ForegroundAssetList = assets;
		}

		private static HPODAlbumInfoClass AsAlbum(object albumInfo)
		{
			HPODAlbumInfoClass album = albumInfo as HPODAlbumInfoClass;
			if (album == null)
			{
				throw new ArgumentException("The object is not an album of the album-info server.", "albumInfo");
			}
			return album;
		}

		private static void AppendText(XmlElement parent, string tag, string text)
		{
			XmlElement element = parent.OwnerDocument.CreateElement(tag);
			element.InnerText = (text == null) ? string.Empty : text;
			parent.AppendChild(element);
		}

		private static string ReadText(XmlElement parent, string tag)
		{
			XmlElement element = parent[tag];
			return (element == null) ? string.Empty : element.InnerText;
		}

		/// <summary>
		/// Client data is kept as the XML serialization of the object, with the name of its type.
		/// </summary>
		private static XmlElement WriteClientData(XmlDocument doc, object clientData)
		{
			Type type = clientData.GetType();
			XmlDocument data = new XmlDocument();
			using (StringWriter text = new StringWriter())
			{
				XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
				noNamespaces.Add(string.Empty, string.Empty);
				new XmlSerializer(type).Serialize(text, clientData, noNamespaces);
				data.LoadXml(text.ToString());
			}
			XmlElement element = doc.CreateElement(ClientDataTag);
			element.SetAttribute(TypeAttribute, type.FullName + ", " + type.Assembly.GetName().Name);
			element.AppendChild(doc.ImportNode(data.DocumentElement, true));
			return element;
		}

		private static object ReadClientData(XmlElement element)
		{
			Type type = Type.GetType(element.GetAttribute(TypeAttribute), true);
			XmlElement data = null;
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node is XmlElement)
				{
					data = (XmlElement)node;
					break;
				}
			}
			if (data == null)
			{
				return null;
			}
			return new XmlSerializer(type).Deserialize(new XmlNodeReader(data));
		}
	}
}
