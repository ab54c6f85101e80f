// Stand-in for the image catalog engine, a COM server (IXVEVO.CUE.ImageManager.Interop.ImageMgrClass).
// Each instance is one view over the shared catalog store (CatalogStore): the active collection (the
// catalog, or a temporary collection of files not catalogued), the search, the sort order, the display
// list and the selection, which it reports through the registered ICallback objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using IXVEVO.CUE.ImageManager.ClientData.Interop;
using IXVEVO.CUE.hpodai.interop;

namespace IXVEVO.CUE.ImageManager.Interop
{
	public class ImageMgrClass
	{
		#region Tags

		// The engine's tag numbers, as the gallery's ImageTag*/GroupTag enums carry them.
		const short TagAll = 1, TagSearchType = 10, TagSearchData = 11, TagSearchOperator = 12,
			TagImageID = 101, TagOriginalState = 102, TagHidden = 103, TagOriginalID = 104, TagArchive = 105,
			TagPhotographicOriginal = 106, TagDuplicate = 107, TagPathname = 111, TagFilename = 112,
			TagFileSize = 113, TagFileModTime = 114, TagFolder = 115, TagFolderTree = 116, TagDateTime = 121,
			TagTimeOffset = 122, TagTimeSource = 123, TagGPS = 131, TagGPSSource = 132, TagPlaceName = 133,
			TagWidth = 141, TagHeight = 142, TagExifDateTime = 161, TagEXIFGPS = 162, TagCaption = 200,
			TagAlbumOrder = 201, TagAlbumCaption = 202;
		const short GroupAlbum = 1101, GroupCD = 1102, GroupRoll = 1103, GroupKeyword = 1104, GroupPerson = 1105,
			GroupAction = 1106, AlbumType = 1116;
		const short OperationAdd = 1, OperationDelete = 2, OperationModify = 3, OperationMerge = 4;
		const short SearchRangeOperator = 4;
		const short NoGroupSearch = short.MaxValue;
		const short RelationshipOriginal = 1, RelationshipDuplicate = 2;
		/// <summary>IDs of temporary collection images start here, so they never meet catalog IDs.</summary>
		const int TempIDBase = 0x40000000;

		static int _LastTempID = TempIDBase;

		static Type TagType(short tag)
		{
			switch (tag)
			{
				case TagImageID: case TagHidden: case TagOriginalID: case TagFileSize: case TagWidth: case TagHeight:
				case TagAlbumOrder: case GroupAlbum: case GroupCD: case GroupRoll: case GroupKeyword: case GroupPerson:
				case GroupAction:
					return typeof(int);
				case TagOriginalState: case TagArchive: case TagPhotographicOriginal: case TagTimeSource: case TagGPSSource:
					return typeof(short);
				case TagPathname: case TagFilename: case TagFolder: case TagFolderTree: case TagPlaceName: case TagCaption:
				case TagAlbumCaption:
					return typeof(string);
				case TagFileModTime: case TagDateTime: case TagExifDateTime:
					return typeof(DateTime);
				case TagTimeOffset:
					return typeof(TimeSpan);
				case TagGPS: case TagEXIFGPS:
					return typeof(ulong);
				default:
					throw new ArgumentException("Unknown image tag " + tag + ".");
			}
		}

		/// <summary>The info fields a group type has, with their value types.</summary>
		static Type GroupFieldType(short groupTag, short field)
		{
			int first;
			switch (groupTag)
			{
				case GroupAlbum: first = 1111; break;
				case GroupRoll: first = 1121; break;
				case GroupCD: first = 1131; break;
				case GroupKeyword: first = 1141; break;
				case GroupPerson: first = 1151; break;
				default: throw new ArgumentException("Group tag " + groupTag + " has no info fields.");
			}
			if (field < first || field > first + 8)
				throw new ArgumentException("Field " + field + " is not a field of group tag " + groupTag + ".");
			switch (field)
			{
				case 1114: case 1117: case 1133: case 1144: case 1154: return typeof(int);
				case 1116: return typeof(short);
				case 1115: case 1121: return typeof(DateTime);
				case 1143: case 1153: return typeof(ushort);
				case 1111: case 1112: case 1113: case 1122: case 1131: case 1132: case 1141: case 1142: case 1151: case 1152:
					return typeof(string);
				default: throw new ArgumentException("Unknown field " + field + " of group tag " + groupTag + ".");
			}
		}

		static object ConvertTo(object value, Type type)
		{
			if (value == null)
				return null;
			if (type == typeof(string))
				return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			if (type == typeof(DateTime))
				return value is DateTime ? value : Convert.ToDateTime(value, System.Globalization.CultureInfo.InvariantCulture);
			if (type == typeof(TimeSpan))
				return value is TimeSpan ? value : TimeSpan.FromTicks(Convert.ToInt64(value));
			return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		#endregion

		#region Instance state

		static readonly List<WeakReference> _Registered = new List<WeakReference>();

		static ImageMgrClass()
		{
			CatalogStore.Changed += new EventHandler(CatalogChanged);
		}

		CatalogStore _OwnStore;
		bool _TempActive;
		readonly List<CatalogImage> _Temp = new List<CatalogImage>();

		List<int> _Display;
		long _DisplayStamp;
		readonly List<int> _Selection = new List<int>();
		short _SortOrder;

		readonly Dictionary<short, object> _SearchValues = new Dictionary<short, object>();
		readonly Dictionary<short, object> _SearchRanges = new Dictionary<short, object>();
		readonly Dictionary<short, int> _SearchOperators = new Dictionary<short, int>();
		readonly Dictionary<short, List<short>> _SearchGroups = new Dictionary<short, List<short>>();
		readonly Dictionary<short, int> _SearchGroupOperators = new Dictionary<short, int>();

		readonly Dictionary<short, Array> _Descriptions = new Dictionary<short, Array>();
		readonly Dictionary<short, object> _BinaryFieldHandlers = new Dictionary<short, object>();

		volatile ICallback[] _Callbacks = new ICallback[0];   // replaced whole, so it is read without a lock
		SynchronizationContext _CallbackContext;
		Thread _CallbackThread;

		CatalogStore Store
		{
			get { return _OwnStore ?? CatalogStore.Current; }
		}

		#endregion

		#region Start and end

		public void Init()
		{
			lock (this)
				_Display = null;
		}

		public void Term()
		{
			_Callbacks = new ICallback[0];
			lock (this)
			{
				_Temp.Clear();
				_TempActive = false;
				_Display = null;
				_Selection.Clear();
				_Descriptions.Clear();
			}
			lock (_Registered)
				_Registered.RemoveAll(delegate(WeakReference r) { return r.Target == null || r.Target == this; });
		}

		/// <summary>Opens (creating when new) the catalog of the folder; it becomes the one every instance uses.</summary>
		public void SetDatabaseDirectory(string dir)
		{
			CatalogStore store = CatalogStore.Open(dir);
			CatalogStore.Current = store;
			lock (this)
			{
				_OwnStore = store;
				_Display = null;
			}
			if (!CatalogStore.Exists(store.DirectoryName))
				store.Change(delegate { });
		}

		public void RegisterCallback(ICallback callback)
		{
			if (callback == null)
				throw new ArgumentNullException("callback");
			lock (this)
			{
				if (Array.IndexOf(_Callbacks, callback) < 0)
				{
					List<ICallback> callbacks = new List<ICallback>(_Callbacks);
					callbacks.Add(callback);
					_Callbacks = callbacks.ToArray();
				}
				_CallbackContext = SynchronizationContext.Current;
				_CallbackThread = Thread.CurrentThread;
			}
			lock (_Registered)
			{
				_Registered.RemoveAll(delegate(WeakReference r) { return r.Target == null || r.Target == this; });
				_Registered.Add(new WeakReference(this));
			}
		}

		public void UnRegisterCallback(ICallback callback)
		{
			lock (this)
			{
				List<ICallback> callbacks = new List<ICallback>(_Callbacks);
				callbacks.Remove(callback);
				_Callbacks = callbacks.ToArray();
			}
		}

		public void GenerateError(short errorType)
		{
			switch (errorType)
			{
				case 1:
					int zero = 0;
					zero = 1 / zero;
					break;
				default:
					throw new COMException("Error generated on request.", unchecked((int)0x80004005));
			}
		}

		#endregion

		#region Callbacks

		void Notify(Action<ICallback> call)
		{
			foreach (ICallback callback in _Callbacks)
			{
				try { call(callback); }
				catch (Exception) { }   // a failing view does not stop the engine
			}
		}

		/// <summary>Every registered view hears of a catalog change, on its own thread when it has a message loop.</summary>
		static void CatalogChanged(object sender, EventArgs e)
		{
			List<ImageMgrClass> targets = new List<ImageMgrClass>();
			lock (_Registered)
				foreach (WeakReference r in _Registered)
				{
					ImageMgrClass target = r.Target as ImageMgrClass;
					if (target != null)
						targets.Add(target);
				}
			foreach (ImageMgrClass target in targets)
			{
				ImageMgrClass view = target;
				if (view._CallbackContext != null && view._CallbackThread != Thread.CurrentThread)
					view._CallbackContext.Post(delegate { view.Notify(delegate(ICallback c) { c.UpdateCatalogView(); }); }, null);
				else
					view.Notify(delegate(ICallback c) { c.UpdateCatalogView(); });
			}
		}

		#endregion

		#region Collections

		public void SetCatalogActive()
		{
			lock (this)
			{
				_TempActive = false;
				_Temp.Clear();
				_Selection.Clear();
				RebuildDisplay();
			}
			Notify(delegate(ICallback c) { c.UpdateDisplayView(); });
		}

		/// <summary>Makes an empty temporary collection active.</summary>
		public void SetTempCollectionActive()
		{
			SetCollectionActive(null);
		}

		/// <summary>
		/// Makes a temporary collection of the given assets active. An asset described "TEMP" names
		/// the folder the collection is made for, not an image, and is not added.
		/// </summary>
		public void SetCollectionActive(object assetList)
		{
			lock (this)
			{
				_TempActive = true;
				_Temp.Clear();
				_Selection.Clear();
				foreach (IHPODAIBase asset in Assets(assetList))
				{
					string path = AssetSource(asset);
					if (path == null)
						continue;
					if (asset.AssetDescription != "TEMP")
						UpdateCollection(OperationMerge, asset, path);
				}
				RebuildDisplay();
			}
			Notify(delegate(ICallback c) { c.UpdateDisplayView(); });
		}

		public void UpdateActiveCollection(short operation, object assetList)
		{
			bool temp;
			lock (this)
				temp = _TempActive;
			if (!temp)
			{
				UpdateCatalog(operation, assetList);
				return;
			}
			lock (this)
				foreach (IHPODAIBase asset in Assets(assetList))
				{
					string path = AssetSource(asset);
					if (path != null)
						UpdateCollection(operation, asset, path);
				}
		}

		/// <summary>Adds, deletes, modifies or merges (adds or modifies) the assets of the list in the catalog.</summary>
		public void UpdateCatalog(short operation, object assetList)
		{
			if (operation < OperationAdd || operation > OperationMerge)
				throw new ArgumentException("Unknown catalog operation " + operation + ".");
			List<IHPODAIBase> assets = new List<IHPODAIBase>(Assets(assetList));
			CatalogStore store = Store;
			store.Change(delegate
			{
				foreach (IHPODAIBase asset in assets)
				{
					string path = AssetSource(asset);
					if (path != null)
						UpdateCatalogAsset(store, operation, asset, path);
				}
			});
		}

		static void UpdateCatalogAsset(CatalogStore store, short operation, IHPODAIBase asset, string path)
		{
			IClientData clientData = asset.ClientData as IClientData;
			CatalogImage image = null;
			if (clientData != null && clientData.ImageID != 0)
				image = store.Find(clientData.ImageID);
			if (image == null)
				image = store.FindByPath(path);
			switch (operation)
			{
				case OperationDelete:
					if (image != null)
						store.RemoveImage(image.ID);
					break;
				case OperationModify:
					if (image != null)
						CatalogStore.Describe(image, clientData, false);
					break;
				default:
					if (image == null)
						CatalogStore.Describe(store.AddImage(path), clientData, true);
					else
						CatalogStore.Describe(image, clientData, false);
					break;
			}
		}

		/// <summary>The same for the temporary collection (called under the instance lock).</summary>
		void UpdateCollection(short operation, IHPODAIBase asset, string path)
		{
			IClientData clientData = asset.ClientData as IClientData;
			CatalogImage image = FindTemp(path);
			switch (operation)
			{
				case OperationDelete:
					if (image != null)
						_Temp.Remove(image);
					break;
				case OperationModify:
					if (image != null)
						CatalogStore.Describe(image, clientData, false);
					break;
				default:
					if (image == null)
						CatalogStore.Describe(AddTemp(path), clientData, true);
					else
						CatalogStore.Describe(image, clientData, false);
					break;
			}
		}

		CatalogImage AddTemp(string path)
		{
			CatalogImage image = new CatalogImage();
			image.ID = Interlocked.Increment(ref _LastTempID);
			image.Path = path;
			_Temp.Add(image);
			return image;
		}

		CatalogImage FindTemp(string path)
		{
			foreach (CatalogImage image in _Temp)
				if (image.Path == path)
					return image;
			foreach (CatalogImage image in _Temp)
				if (string.Equals(image.Path, path, StringComparison.OrdinalIgnoreCase))
					return image;
			return null;
		}

		CatalogImage FindTemp(int id)
		{
			foreach (CatalogImage image in _Temp)
				if (image.ID == id)
					return image;
			return null;
		}

		/// <summary>The images of the active collection (under the instance lock; catalog reads under the store lock).</summary>
		List<CatalogImage> ActiveImages()
		{
			if (_TempActive)
				return new List<CatalogImage>(_Temp);
			return new List<CatalogImage>(Store.Images.Values);
		}

		/// <summary>An image by ID: temporary IDs from the temporary collection, others from the catalog.</summary>
		CatalogImage FindImage(int id)
		{
			return id > TempIDBase ? FindTemp(id) : Store.Find(id);
		}

		T ReadActive<T>(Func<T> read)
		{
			lock (this)
				return Store.Read(read);
		}

		public int GetImageID(string path)
		{
			return ReadActive(delegate
			{
				CatalogImage image = _TempActive ? FindTemp(path) : Store.FindByPath(path);
				return image == null ? 0 : image.ID;
			});
		}

		/// <summary>The IDs of the active collection, ordered by the given tag (none: by ID).</summary>
		public object GetCollection(short extendOnTag)
		{
			return ReadActive(delegate { return Ids(Ordered(ActiveImages(), extendOnTag)); });
		}

		/// <summary>The IDs of the active collection's images in the folder.</summary>
		public object GetFolderCollection(string folder)
		{
			return ReadActive(delegate
			{
				return Ids(ActiveImages().FindAll(delegate(CatalogImage i) { return CatalogStore.SameFolder(CatalogStore.FolderOf(i.Path), folder); }));
			});
		}

		/// <summary>The IDs of the album's images, in album order.</summary>
		public object GetAlbumCollection(short albumID)
		{
			return GetListFromGroup(TagImageID, GroupAlbum, albumID);
		}

		static int[] Ids(List<CatalogImage> images)
		{
			int[] ids = new int[images.Count];
			for (int i = 0; i < ids.Length; i++)
				ids[i] = images[i].ID;
			return ids;
		}

		#endregion

		#region Creating and deleting images

		/// <summary>Collects one parallel list of values for the images CreateImagesFromLists makes; tag 0 starts over.</summary>
		public void ImageDescriptionList(short tag, object list)
		{
			lock (this)
			{
				if (tag == 0)
				{
					_Descriptions.Clear();
					return;
				}
				if (tag != TagPathname && tag != TagFileSize && tag != TagFileModTime)
					TagType(tag);
				if (list == null)
					_Descriptions.Remove(tag);
				else
				{
					Array array = list as Array;
					if (array == null)
						throw new ArgumentException("The description list must be an array.");
					_Descriptions[tag] = array;
				}
			}
		}

		/// <summary>
		/// Creates (or, for a path already there, updates) an image of the active collection for each
		/// entry of the description lists: path, size and write time are required, other tags optional.
		/// Returns the number of images, -1 when the lists do not fit together.
		/// </summary>
		public int CreateImagesFromLists(short returnType, out object idList)
		{
			idList = null;
			Dictionary<short, Array> lists;
			bool temp;
			lock (this)
			{
				lists = new Dictionary<short, Array>(_Descriptions);
				_Descriptions.Clear();
				temp = _TempActive;
			}
			Array paths, sizes, times;
			if (!lists.TryGetValue(TagPathname, out paths) || !lists.TryGetValue(TagFileSize, out sizes)
				|| !lists.TryGetValue(TagFileModTime, out times))
				return -1;
			foreach (Array list in lists.Values)
				if (list.Length != paths.Length)
					return -1;

			int[] ids = new int[paths.Length];
			Func<int> create = delegate
			{
				for (int i = 0; i < paths.Length; i++)
				{
					string path = (string)paths.GetValue(i);
					ClientDataClass data = new ClientDataClass();
					data.FileSize = Convert.ToInt32(sizes.GetValue(i));
					data.FileModificationDate = Convert.ToDateTime(times.GetValue(i));
					CatalogImage image = temp ? FindTemp(path) : Store.FindByPath(path);
					bool isNew = image == null;
					if (isNew)
						image = temp ? AddTemp(path) : Store.AddImage(path);
					CatalogStore.Describe(image, data, isNew);
					foreach (KeyValuePair<short, Array> list in lists)
						if (list.Key != TagPathname && list.Key != TagFileSize && list.Key != TagFileModTime)
							SetValue(image, list.Key, list.Value.GetValue(i));
					ids[i] = image.ID;
				}
				return ids.Length;
			};
			int count;
			lock (this)
				count = temp ? create() : Store.Change(create);
			if (returnType == 1)
				idList = ids;
			return count;
		}

		/// <summary>Deletes the images from the collection they belong to and from the display list.</summary>
		public void DeleteImages(object imageIDs)
		{
			int[] ids = IntArray(imageIDs);
			DeleteCatalogImages(ids);
			List<KeyValuePair<int, int>> removed = new List<KeyValuePair<int, int>>();
			lock (this)
			{
				foreach (int id in ids)
				{
					CatalogImage temp = FindTemp(id);
					if (temp != null)
						_Temp.Remove(temp);
					_Selection.Remove(id);
					if (_Display != null)
					{
						int index = _Display.IndexOf(id);
						if (index >= 0)
						{
							_Display.RemoveAt(index);
							removed.Add(new KeyValuePair<int, int>(index, id));
						}
					}
				}
			}
			foreach (KeyValuePair<int, int> entry in removed)
			{
				KeyValuePair<int, int> e = entry;
				Notify(delegate(ICallback c) { c.ModifyDisplayView(OperationDelete, e.Key, e.Value); });
			}
		}

		/// <summary>Deletes the images from the catalog only; the display list keeps them until it is rebuilt.</summary>
		public void DeleteCatalogImages(object imageIDs)
		{
			int[] ids = IntArray(imageIDs);
			bool any = Store.Read(delegate
			{
				foreach (int id in ids)
					if (Store.Find(id) != null)
						return true;
				return false;
			});
			if (any)
				Store.Change(delegate
				{
					foreach (int id in ids)
						Store.RemoveImage(id);
				});
		}

		static int[] IntArray(object value)
		{
			if (value == null)
				throw new ArgumentNullException("imageIDs");
			int[] ids = value as int[];
			if (ids != null)
				return ids;
			Array array = (Array)value;
			ids = new int[array.Length];
			for (int i = 0; i < ids.Length; i++)
				ids[i] = Convert.ToInt32(array.GetValue(i));
			return ids;
		}

		/// <summary>Moves the catalog entries of a folder (and of its subfolders) and its folder list entries to a new folder.</summary>
		public void MoveFolder(string oldFolder, string newFolder)
		{
			string from = CatalogStore.TrimFolder(oldFolder);
			string to = CatalogStore.TrimFolder(newFolder);
			Store.Change(delegate
			{
				foreach (CatalogImage image in new List<CatalogImage>(Store.Images.Values))
					if (CatalogStore.IsUnder(image.Path, from))
						Store.Rename(image, to + image.Path.Substring(from.Length));
				foreach (List<string> list in Store.Folders.Values)
					for (int i = 0; i < list.Count; i++)
						if (CatalogStore.SameFolder(list[i], from))
							list[i] = to;
						else if (CatalogStore.IsUnder(list[i], from))
							list[i] = to + CatalogStore.TrimFolder(list[i]).Substring(from.Length);
			});
		}

		public void SetOriginal(short relationshipType, int original, int child)
		{
			ChangeImages(delegate
			{
				CatalogImage childImage = RequireImage(child);
				CatalogImage originalImage = RequireImage(original);
				childImage.OriginalState = relationshipType;
				childImage.OriginalID = original;
				childImage.Stamp = CatalogStore.NextStamp();
				if (originalImage.OriginalState == 0)
				{
					originalImage.OriginalState = RelationshipOriginal;
					originalImage.Stamp = CatalogStore.NextStamp();
				}
			});
		}

		/// <summary>Registers a caller's handler for a binary field and gives back the field's tag.</summary>
		public short SetupBinaryFieldTag(ref object handler)
		{
			lock (_BinaryFieldHandlers)
			{
				short tag = (short)(3000 + _BinaryFieldHandlers.Count);
				_BinaryFieldHandlers.Add(tag, handler);
				return tag;
			}
		}

		#endregion

		#region Image data

		CatalogImage RequireImage(int id)
		{
			CatalogImage image = FindImage(id);
			if (image == null)
				throw new ArgumentException("No image with ID " + id + ".");
			return image;
		}

		/// <summary>Runs a change to images: through the store when catalog images may change, else under the instance lock.</summary>
		void ChangeImages(Action change)
		{
			lock (this)
				Store.Change(change);
		}

		public object GetImageData(short tag, int imageID)
		{
			if (tag == TagSearchType || tag == TagSearchData || tag == TagSearchOperator)
				lock (this)
					return SearchSetting(tag, (short)imageID);
			return ReadActive(delegate
			{
				CatalogImage image = FindImage(imageID);
				return image == null ? null : GetValue(image, tag);
			});
		}

		public object GetDisplayImageData(short tag, int displayIndex)
		{
			return ReadActive(delegate
			{
				List<int> display = Display();
				if (displayIndex < 0 || displayIndex >= display.Count)
					return null;
				CatalogImage image = FindImage(display[displayIndex]);
				return image == null ? null : GetValue(image, tag);
			});
		}

		public void SetImageData(short tag, int imageID, object value)
		{
			if (imageID > TempIDBase)
				lock (this)
					SetValue(RequireImage(imageID), tag, value);
			else
				ChangeImages(delegate { SetValue(RequireImage(imageID), tag, value); });
		}

		/// <summary>Sets a value of a catalog image, whichever collection is active.</summary>
		public void SetCatalogImageData(short tag, int imageID, object value)
		{
			CatalogStore store = Store;
			store.Change(delegate
			{
				CatalogImage image = store.Find(imageID);
				if (image == null)
					throw new ArgumentException("No catalog image with ID " + imageID + ".");
				SetValue(image, tag, value);
			});
		}

		public void SetImageDataOnSelections(short tag, object value)
		{
			if (tag == 0)
				return;
			int[] selection;
			lock (this)
				selection = _Selection.ToArray();
			foreach (int id in selection)
				SetImageData(tag, id, value);
		}

		object GetValue(CatalogImage image, short tag)
		{
			switch (tag)
			{
				case TagImageID: return image.ID;
				case TagOriginalState: return image.OriginalState;
				case TagHidden: return image.Hidden;
				case TagOriginalID: return image.OriginalID;
				case TagArchive: return image.Archive;
				case TagPhotographicOriginal: return image.PhotographicOriginal;
				case TagPathname: return image.Path;
				case TagFilename: return Path.GetFileName(image.Path);
				case TagFileSize: return image.FileSize;
				case TagFileModTime: return image.FileModTime;
				case TagFolder: case TagFolderTree: return CatalogStore.FolderOf(image.Path);
				case TagDateTime: return image.Date.AddTicks(image.TimeOffsetTicks);
				case TagTimeOffset: return TimeSpan.FromTicks(image.TimeOffsetTicks);
				case TagTimeSource: return image.TimeSource;
				case TagGPS: return image.Gps;
				case TagGPSSource: return image.GpsSource;
				case TagPlaceName: return string.Empty;
				case TagWidth: MeasureImage(image); return image.Width;
				case TagHeight: MeasureImage(image); return image.Height;
				case TagExifDateTime: return image.ExifDateTime.HasValue ? (object)image.ExifDateTime.Value : null;
				case TagEXIFGPS: return image.ExifGps;
				case TagCaption: return image.Caption ?? string.Empty;
				case TagAlbumOrder: case TagAlbumCaption:
				{
					CatalogGroupLink link = AlbumLink(image.ID);
					if (tag == TagAlbumOrder)
						return link == null ? 0 : link.AlbumOrder;
					return link == null ? null : link.AlbumCaption;
				}
				case GroupAlbum: case GroupCD: case GroupRoll: case GroupKeyword: case GroupPerson: case GroupAction:
				{
					// the first group of the type the image belongs to, in the low two bytes
					foreach (CatalogGroup group in Store.Groups)
						if (group.Tag == tag && group.FindLink(image.ID) != null)
							return (int)(ushort)group.ID;
					return 0;
				}
				default:
					throw new ArgumentException("Unknown image tag " + tag + ".");
			}
		}

		/// <summary>The album link of the image: in the album searched for, else its first album.</summary>
		CatalogGroupLink AlbumLink(int imageID)
		{
			List<short> albums;
			if (_SearchGroups.TryGetValue(GroupAlbum, out albums))
				foreach (short id in albums)
				{
					CatalogGroup album = Store.FindGroup(GroupAlbum, id);
					CatalogGroupLink link = album == null ? null : album.FindLink(imageID);
					if (link != null)
						return link;
				}
			foreach (CatalogGroup group in Store.Groups)
				if (group.Tag == GroupAlbum)
				{
					CatalogGroupLink link = group.FindLink(imageID);
					if (link != null)
						return link;
				}
			return null;
		}

		/// <summary>
		/// The search set on a search tag (given in place of the image ID): SearchType 0 none,
		/// 1 a value, 2 a range; SearchData the value or range; SearchOperator the operator.
		/// </summary>
		object SearchSetting(short setting, short searchTag)
		{
			object value;
			switch (setting)
			{
				case TagSearchType:
					return _SearchValues.ContainsKey(searchTag) ? 1 : _SearchRanges.ContainsKey(searchTag) ? 2 : 0;
				case TagSearchData:
					if (_SearchValues.TryGetValue(searchTag, out value) || _SearchRanges.TryGetValue(searchTag, out value))
						return value;
					return null;
				default:
					int op;
					_SearchOperators.TryGetValue(searchTag, out op);
					return op;
			}
		}

		/// <summary>Reads the pixel size from the file the first time it is asked for.</summary>
		static void MeasureImage(CatalogImage image)
		{
			if (image.Width != 0 || image.Height != 0)
				return;
			try
			{
				using (FileStream fs = new FileStream(image.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (Image picture = Image.FromStream(fs, false, false))
				{
					image.Width = picture.Width;
					image.Height = picture.Height;
				}
			}
			catch (Exception) { }
		}

		void SetValue(CatalogImage image, short tag, object value)
		{
			switch (tag)
			{
				case TagHidden: image.Hidden = Convert.ToInt32(value); break;
				case TagArchive: image.Archive = Convert.ToInt16(value); break;
				case TagPhotographicOriginal: image.PhotographicOriginal = Convert.ToInt16(value); break;
				case TagPathname:
				{
					string path = (string)ConvertTo(value, typeof(string));
					if (image.ID > TempIDBase)
						image.Path = path;
					else
						Store.Rename(image, path);
					break;
				}
				case TagFilename:
				{
					string path = Path.Combine(CatalogStore.FolderOf(image.Path), (string)ConvertTo(value, typeof(string)));
					if (image.ID > TempIDBase)
						image.Path = path;
					else
						Store.Rename(image, path);
					break;
				}
				case TagFileSize: image.FileSize = Convert.ToInt32(value); break;
				case TagFileModTime: image.FileModTime = (DateTime)ConvertTo(value, typeof(DateTime)); break;
				case TagDateTime: image.Date = (DateTime)ConvertTo(value, typeof(DateTime)); image.TimeOffsetTicks = 0; break;
				case TagTimeOffset: image.TimeOffsetTicks = ((TimeSpan)ConvertTo(value, typeof(TimeSpan))).Ticks; break;
				case TagTimeSource: image.TimeSource = Convert.ToInt16(value); break;
				case TagGPS: image.Gps = Convert.ToUInt64(value); break;
				case TagGPSSource: image.GpsSource = Convert.ToInt16(value); break;
				case TagWidth: image.Width = Convert.ToInt32(value); break;
				case TagHeight: image.Height = Convert.ToInt32(value); break;
				case TagExifDateTime: image.ExifDateTime = (DateTime)ConvertTo(value, typeof(DateTime)); break;
				case TagEXIFGPS: image.ExifGps = Convert.ToUInt64(value); break;
				case TagCaption: image.Caption = (string)ConvertTo(value, typeof(string)); break;
				case TagAlbumOrder: case TagAlbumCaption:
				{
					CatalogGroupLink link = AlbumLink(image.ID);
					if (link == null)
						throw new ArgumentException("Image " + image.ID + " is in no album.");
					if (tag == TagAlbumOrder)
						link.AlbumOrder = Convert.ToInt32(value);
					else
						link.AlbumCaption = (string)ConvertTo(value, typeof(string));
					break;
				}
				default:
					throw new ArgumentException("Image tag " + tag + " cannot be set.");
			}
			image.Stamp = CatalogStore.NextStamp();
		}

		/// <summary>Loads the image file into memory (the file stays free).</summary>
		public object GetImage(string imagePath)
		{
			using (FileStream fs = new FileStream(imagePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (Image picture = Image.FromStream(fs))
				return new Bitmap(picture);
		}

		#endregion

		#region Lists

		/// <summary>The tag's values of the display list (All: of the whole active collection), ordered by extendOnTag.</summary>
		public object GetList(short tag, short extendOnTag)
		{
			return ReadActive(delegate
			{
				List<CatalogImage> images;
				if (extendOnTag == TagAll)
					images = Ordered(ActiveImages(), 0);
				else
				{
					images = new List<CatalogImage>();
					foreach (int id in Display())
					{
						CatalogImage image = FindImage(id);
						if (image != null)
							images.Add(image);
					}
					if (extendOnTag != 0)
						images = Ordered(images, extendOnTag);
				}
				return ValueArray(tag, images);
			});
		}

		/// <summary>The tag's values of the images whose searchTag value matches.</summary>
		public object GetListFromValue(short imageTag, short searchTag, object value)
		{
			return ReadActive(delegate
			{
				List<CatalogImage> images = Ordered(ActiveImages(), 0);
				images = images.FindAll(delegate(CatalogImage i) { return Matches(i, searchTag, value); });
				return ValueArray(imageTag, images);
			});
		}

		/// <summary>The tag's values of a group's images, oldest link first; null when there is no such group.</summary>
		public object GetListFromGroup(short imageTag, short groupTag, short groupID)
		{
			return ReadActive(delegate
			{
				CatalogGroup group = Store.FindGroup(groupTag, groupID);
				if (group == null)
					return null;
				List<CatalogImage> images = new List<CatalogImage>();
				foreach (CatalogGroupLink link in group.Links)
				{
					CatalogImage image = Store.Find(link.ImageID);
					if (image != null)
						images.Add(image);
				}
				return ValueArray(imageTag, images);
			});
		}

		Array ValueArray(short tag, List<CatalogImage> images)
		{
			Array values = Array.CreateInstance(TagType(tag), images.Count);
			for (int i = 0; i < images.Count; i++)
				values.SetValue(GetValue(images[i], tag), i);
			return values;
		}

		List<CatalogImage> Ordered(List<CatalogImage> images, short tag)
		{
			List<CatalogImage> ordered = new List<CatalogImage>(images);
			ordered.Sort(delegate(CatalogImage a, CatalogImage b) { return a.ID.CompareTo(b.ID); });
			if (tag == 0 || tag == TagAll || tag == TagImageID)
				return ordered;
			TagType(tag);
			List<KeyValuePair<IComparable, CatalogImage>> keyed = new List<KeyValuePair<IComparable, CatalogImage>>();
			foreach (CatalogImage image in ordered)
				keyed.Add(new KeyValuePair<IComparable, CatalogImage>(GetValue(image, tag) as IComparable, image));
			StableSort(keyed, delegate(KeyValuePair<IComparable, CatalogImage> a, KeyValuePair<IComparable, CatalogImage> b)
			{
				return Compare(a.Key, b.Key);
			});
			ordered.Clear();
			foreach (KeyValuePair<IComparable, CatalogImage> k in keyed)
				ordered.Add(k.Value);
			return ordered;
		}

		static int Compare(IComparable a, IComparable b)
		{
			if (a == null || b == null)
				return (a == null ? 0 : 1) - (b == null ? 0 : 1);
			if (a is string)
				return string.Compare((string)a, (string)b, StringComparison.OrdinalIgnoreCase);
			return a.CompareTo(b);
		}

		static void StableSort<T>(List<T> list, Comparison<T> comparison)
		{
			List<KeyValuePair<int, T>> indexed = new List<KeyValuePair<int, T>>();
			for (int i = 0; i < list.Count; i++)
				indexed.Add(new KeyValuePair<int, T>(i, list[i]));
			indexed.Sort(delegate(KeyValuePair<int, T> a, KeyValuePair<int, T> b)
			{
				int c = comparison(a.Value, b.Value);
				return c != 0 ? c : a.Key.CompareTo(b.Key);
			});
			for (int i = 0; i < list.Count; i++)
				list[i] = indexed[i].Value;
		}

		#endregion

		#region Groups

		public short CreateGroup(short groupTag)
		{
			if (groupTag < GroupAlbum || groupTag > GroupAction)
				throw new ArgumentException("Unknown group tag " + groupTag + ".");
			return Store.Change(delegate { return Store.CreateGroup(groupTag).ID; });
		}

		/// <summary>The IDs of the groups of a type, oldest first.</summary>
		public object GetGroupList(short groupTag)
		{
			return Store.Read(delegate
			{
				List<short> ids = new List<short>();
				foreach (CatalogGroup group in Store.Groups)
					if (group.Tag == groupTag)
						ids.Add(group.ID);
				ids.Sort();
				return ids.ToArray();
			});
		}

		/// <summary>A group's info field; null for a missing group or an unset text or date (numbers read 0, an album's type 1, user).</summary>
		public object GetGroupInfo(short groupTag, short groupID, short fieldTag)
		{
			Type type = GroupFieldType(groupTag, fieldTag);
			return Store.Read(delegate
			{
				CatalogGroup group = Store.FindGroup(groupTag, groupID);
				if (group == null)
					return null;
				object value;
				if (group.Info.TryGetValue(fieldTag, out value))
					return value;
				if (fieldTag == AlbumType)
					return (short)1;
				if (type == typeof(string) || type == typeof(DateTime))
					return null;
				return Convert.ChangeType(0, type);
			});
		}

		public void SetGroupInfo(short groupTag, short groupID, short fieldTag, object value)
		{
			Type type = GroupFieldType(groupTag, fieldTag);
			Store.Change(delegate
			{
				CatalogGroup group = Store.FindGroup(groupTag, groupID);
				if (group == null)
					throw new ArgumentException("No group " + groupID + " of tag " + groupTag + ".");
				if (value == null)
					group.Info.Remove(fieldTag);
				else
					group.Info[fieldTag] = ConvertTo(value, type);
			});
		}

		/// <summary>Deletes the group and its image links; the images stay.</summary>
		public void DeleteGroup(short groupTag, short groupID)
		{
			Store.Change(delegate
			{
				CatalogGroup group = Store.FindGroup(groupTag, groupID);
				if (group == null)
					throw new ArgumentException("No group " + groupID + " of tag " + groupTag + ".");
				Store.Groups.Remove(group);
			});
			lock (this)
			{
				List<short> ids;
				if (_SearchGroups.TryGetValue(groupTag, out ids))
					ids.Remove(groupID);
			}
		}

		/// <summary>Links (operation 1) or unlinks (2) a catalog image and a group.</summary>
		public void SetImageGroup(short operation, short groupTag, short groupID, int imageID)
		{
			Store.Change(delegate
			{
				CatalogGroup group = Store.FindGroup(groupTag, groupID);
				if (group == null)
					throw new ArgumentException("No group " + groupID + " of tag " + groupTag + ".");
				CatalogGroupLink link = group.FindLink(imageID);
				switch (operation)
				{
					case OperationAdd:
						if (Store.Find(imageID) == null)
							throw new ArgumentException("No catalog image with ID " + imageID + ".");
						if (link == null)
						{
							link = new CatalogGroupLink();
							link.ImageID = imageID;
							group.Links.Add(link);
						}
						break;
					case OperationDelete:
						if (link != null)
							group.Links.Remove(link);
						break;
					default:
						throw new ArgumentException("Unknown group operation " + operation + ".");
				}
				CatalogImage image = Store.Find(imageID);
				if (image != null)
					image.Stamp = CatalogStore.NextStamp();
			});
		}

		/// <summary>The IDs of the groups of a type the image is in; null for an unknown image.</summary>
		public object GetImageGroups(short groupTag, int imageID)
		{
			return Store.Read(delegate
			{
				if (Store.Find(imageID) == null)
					return null;
				List<short> ids = new List<short>();
				foreach (CatalogGroup group in Store.Groups)
					if (group.Tag == groupTag && group.FindLink(imageID) != null)
						ids.Add(group.ID);
				ids.Sort();
				return ids.ToArray();
			});
		}

		/// <summary>Sets a value of an image within a group (album order, album caption).</summary>
		public void SetImageGroupData(short groupTag, short groupID, int imageID, short tag, object value)
		{
			Store.Change(delegate
			{
				CatalogGroupLink link = Link(groupTag, groupID, imageID);
				if (link == null)
					throw new ArgumentException("Image " + imageID + " is not in group " + groupID + " of tag " + groupTag + ".");
				if (tag == TagAlbumOrder)
					link.AlbumOrder = Convert.ToInt32(value);
				else if (tag == TagAlbumCaption)
					link.AlbumCaption = (string)ConvertTo(value, typeof(string));
				else
					throw new ArgumentException("Image tag " + tag + " is not a group value.");
				Store.Find(imageID).Stamp = CatalogStore.NextStamp();
			});
		}

		public object GetImageGroupData(short groupTag, short groupID, int imageID, short tag)
		{
			return Store.Read(delegate
			{
				CatalogGroupLink link = Link(groupTag, groupID, imageID);
				if (link == null)
					return null;
				if (tag == TagAlbumOrder)
					return (object)link.AlbumOrder;
				if (tag == TagAlbumCaption)
					return link.AlbumCaption;
				CatalogImage image = Store.Find(imageID);
				return image == null ? null : GetValue(image, tag);
			});
		}

		CatalogGroupLink Link(short groupTag, short groupID, int imageID)
		{
			CatalogGroup group = Store.FindGroup(groupTag, groupID);
			return group == null ? null : group.FindLink(imageID);
		}

		#endregion

		#region Folder lists

		/// <summary>
		/// A folder list (ManagedFolderTag: 1 managed, 2 managed trees, 3 unmanaged, 4 excluded,
		/// 5 and 6 the managed folders and trees added since the list was last asked for, which
		/// reading empties).
		/// </summary>
		public object GetManagedFolders(short tag)
		{
			if (tag < CatalogStore.ManagedFolder || tag > CatalogStore.FolderTreeToUpdate)
				throw new ArgumentException("Unknown folder list " + tag + ".");
			if ((tag == CatalogStore.FolderToUpdate || tag == CatalogStore.FolderTreeToUpdate)
				&& Store.Read(delegate { return Store.FolderList(tag).Count; }) > 0)
				return Store.Change(delegate
				{
					List<string> list = Store.FolderList(tag);
					string[] folders = list.ToArray();
					list.Clear();
					return folders;
				});
			return Store.Read(delegate { return Store.FolderList(tag).ToArray(); });
		}

		/// <summary>Adds (operation 1) or removes (2) a folder of a folder list.</summary>
		public void SetManagedFolder(short tag, short operation, string folder)
		{
			if (tag < CatalogStore.ManagedFolder || tag > CatalogStore.ExcludedFolder)
				throw new ArgumentException("Unknown folder list " + tag + ".");
			if (string.IsNullOrEmpty(folder))
				throw new ArgumentException("A folder list entry must name a folder.");
			bool changed = Store.Read(delegate
			{
				bool present = Store.FolderList(tag).Exists(delegate(string f) { return CatalogStore.SameFolder(f, folder); });
				return operation == OperationAdd ? !present : present;
			});
			if (!changed)
				return;
			Store.Change(delegate { ChangeFolderList(Store, tag, operation, folder); });
		}

		internal static void ChangeFolderList(CatalogStore store, short tag, short operation, string folder)
		{
			List<string> list = store.FolderList(tag);
			if (operation == OperationAdd)
			{
				if (list.Exists(delegate(string f) { return CatalogStore.SameFolder(f, folder); }))
					return;
				list.Add(folder);
				if (tag == CatalogStore.ManagedFolder || tag == CatalogStore.ManagedFolderTree)
				{
					List<string> toUpdate = store.FolderList(tag == CatalogStore.ManagedFolder ? CatalogStore.FolderToUpdate : CatalogStore.FolderTreeToUpdate);
					if (!toUpdate.Exists(delegate(string f) { return CatalogStore.SameFolder(f, folder); }))
						toUpdate.Add(folder);
				}
			}
			else if (operation == OperationDelete)
				list.RemoveAll(delegate(string f) { return CatalogStore.SameFolder(f, folder); });
			else
				throw new ArgumentException("Unknown folder operation " + operation + ".");
		}

		public void SetManagementOnFolders(object managedFolders, object managedFolderTrees, object unmanagedFolders)
		{
			Store.Change(delegate
			{
				ReplaceFolders(CatalogStore.ManagedFolder, managedFolders);
				ReplaceFolders(CatalogStore.ManagedFolderTree, managedFolderTrees);
				ReplaceFolders(CatalogStore.UnManagedFolder, unmanagedFolders);
			});
		}

		void ReplaceFolders(short tag, object folders)
		{
			Store.FolderList(tag).Clear();
			if (folders != null)
				foreach (object folder in (IEnumerable)folders)
					if (folder != null && folder.ToString().Length > 0)
						ChangeFolderList(Store, tag, OperationAdd, folder.ToString());
		}

		#endregion

		#region Vacuum

		/// <summary>1 once the scanner program has gone through its folders, else 0.</summary>
		public short InitialVacuumCompleted()
		{
			return Store.Read(delegate { return Store.InitialVacuumDone ? (short)1 : (short)0; });
		}

		/// <summary>Takes the catalog as it is on disk now (another program may have changed it) before a vacuum.</summary>
		public void VacuumPrep()
		{
			Store.Read(delegate { return Store.Images.Count; });
		}

		/// <summary>Compacts the catalog: drops links to images that are gone and repeated links, and rewrites the file.</summary>
		public void VacuumFinal()
		{
			Store.Change(delegate
			{
				foreach (CatalogGroup group in Store.Groups)
				{
					HashSet<int> seen = new HashSet<int>();
					group.Links.RemoveAll(delegate(CatalogGroupLink l) { return Store.Find(l.ImageID) == null || !seen.Add(l.ImageID); });
				}
				foreach (CatalogImage image in Store.Images.Values)
					if (image.OriginalID != 0 && Store.Find(image.OriginalID) == null)
						image.OriginalID = 0;
				foreach (List<string> list in Store.Folders.Values)
				{
					List<string> unique = new List<string>();
					foreach (string folder in list)
						if (!unique.Exists(delegate(string f) { return CatalogStore.SameFolder(f, folder); }))
							unique.Add(folder);
					list.Clear();
					list.AddRange(unique);
				}
			});
		}

		#endregion

		#region Search

		public void SetSearchValue(short tag, object value)
		{
			CheckSearchTag(tag);
			lock (this)
			{
				if (tag == TagAll)
					ClearSearchState();
				else
					_SearchValues[tag] = value;
			}
			DisplayChanged();
		}

		/// <summary>The range is a two-element array: low and high, both included.</summary>
		public void SetSearchRange(short tag, object range)
		{
			CheckSearchTag(tag);
			Array array = range as Array;
			if (array == null || array.Length != 2)
				throw new ArgumentException("A search range is an array of two values.");
			lock (this)
				_SearchRanges[tag] = range;
			DisplayChanged();
		}

		/// <summary>Operation 4 searches the tag's range; any other compares with the value.</summary>
		public void SetSearchOperator(short tag, int operation)
		{
			CheckSearchTag(tag);
			lock (this)
				_SearchOperators[tag] = operation;
			DisplayChanged();
		}

		public void ClearSearch(short tag)
		{
			lock (this)
			{
				if (tag == TagAll)
					ClearSearchState();
				else
				{
					_SearchValues.Remove(tag);
					_SearchRanges.Remove(tag);
					_SearchOperators.Remove(tag);
				}
			}
			DisplayChanged();
		}

		void ClearSearchState()
		{
			_SearchValues.Clear();
			_SearchRanges.Clear();
			_SearchOperators.Clear();
			_SearchGroups.Clear();
			_SearchGroupOperators.Clear();
		}

		static void CheckSearchTag(short tag)
		{
			if (tag != TagAll && tag != TagDuplicate)
				TagType(tag);
		}

		/// <summary>Adds a group to the search of its type; the ID 32767 ends the search of that type.</summary>
		public void SetSearchGroup(short groupTag, short groupID)
		{
			lock (this)
			{
				if (groupID == NoGroupSearch)
					_SearchGroups.Remove(groupTag);
				else
				{
					List<short> ids;
					if (!_SearchGroups.TryGetValue(groupTag, out ids))
						_SearchGroups.Add(groupTag, ids = new List<short>());
					if (!ids.Contains(groupID))
						ids.Add(groupID);
				}
			}
			DisplayChanged();
		}

		/// <summary>How the groups of one type combine: 0 in any, 1 in all, 2 not in all, 3 in none.</summary>
		public void SetSearchGroupOperator(short groupTag, int operation)
		{
			if (operation < 0 || operation > 3)
				throw new ArgumentException("Unknown search group operator " + operation + ".");
			lock (this)
				_SearchGroupOperators[groupTag] = operation;
			DisplayChanged();
		}

		public void ClearSearchGroup(short groupTag)
		{
			lock (this)
			{
				_SearchGroups.Remove(groupTag);
				_SearchGroupOperators.Remove(groupTag);
			}
			DisplayChanged();
		}

		bool InSearch(CatalogImage image)
		{
			foreach (KeyValuePair<short, object> value in _SearchValues)
			{
				int op;
				if (_SearchOperators.TryGetValue(value.Key, out op) && op == SearchRangeOperator && _SearchRanges.ContainsKey(value.Key))
					continue;
				if (!Matches(image, value.Key, value.Value))
					return false;
			}
			foreach (KeyValuePair<short, object> range in _SearchRanges)
			{
				int op;
				if (_SearchValues.ContainsKey(range.Key) && !(_SearchOperators.TryGetValue(range.Key, out op) && op == SearchRangeOperator))
					continue;
				Array bounds = (Array)range.Value;
				IComparable v = GetValue(image, range.Key) as IComparable;
				if (v == null || CompareTo(v, bounds.GetValue(0)) < 0 || CompareTo(v, bounds.GetValue(1)) > 0)
					return false;
			}
			foreach (KeyValuePair<short, List<short>> groups in _SearchGroups)
			{
				if (groups.Value.Count == 0)
					continue;
				int inGroups = 0;
				foreach (short id in groups.Value)
				{
					CatalogGroup group = Store.FindGroup(groups.Key, id);
					if (group != null && group.FindLink(image.ID) != null)
						inGroups++;
				}
				int op;
				_SearchGroupOperators.TryGetValue(groups.Key, out op);
				bool match;
				switch (op)
				{
					case 1: match = inGroups == groups.Value.Count; break;
					case 2: match = inGroups < groups.Value.Count; break;
					case 3: match = inGroups == 0; break;
					default: match = inGroups > 0; break;
				}
				if (!match)
					return false;
			}
			return true;
		}

		int CompareTo(IComparable value, object bound)
		{
			if (bound == null)
				return 0;
			return Compare(value, (IComparable)ConvertTo(bound, value.GetType()));
		}

		bool Matches(CatalogImage image, short tag, object value)
		{
			switch (tag)
			{
				case TagAll:
					return true;
				case TagDuplicate:
					return image.OriginalState == RelationshipDuplicate;
				case TagPathname:
					return string.Equals(image.Path, Convert.ToString(value), StringComparison.OrdinalIgnoreCase);
				case TagFolder:
					return CatalogStore.SameFolder(CatalogStore.FolderOf(image.Path), Convert.ToString(value));
				case TagFolderTree:
					foreach (string folder in Convert.ToString(value).Split(';'))
						if (folder.Length > 0 && CatalogStore.IsUnder(image.Path, folder))
							return true;
					return false;
				case TagDateTime:
					return ((DateTime)GetValue(image, tag)).Date == ((DateTime)ConvertTo(value, typeof(DateTime))).Date;
				default:
					object own = GetValue(image, tag);
					return own != null && own.Equals(ConvertTo(value, own.GetType()));
			}
		}

		#endregion

		#region Display list and selection

		/// <summary>The display list, built when missing (under the instance and store locks).</summary>
		List<int> Display()
		{
			if (_Display == null)
				RebuildDisplay();
			return _Display;
		}

		void RebuildDisplay()
		{
			Store.Read(delegate
			{
				List<CatalogImage> images = ActiveImages().FindAll(InSearch);
				Sort(images);
				_Display = new List<int>(Ids(images));
				_DisplayStamp = CatalogStore.NextStamp();
				return 0;
			});
		}

		void DisplayChanged()
		{
			lock (this)
				RebuildDisplay();
			Notify(delegate(ICallback c) { c.UpdateDisplayView(); });
		}

		/// <summary>
		/// Sort orders: 0 date newest first, 1 path A-Z, 2 album order, 3 date oldest first,
		/// 4 path Z-A, 5 date in 30 periods newest first (oldest first within one), 6 file name A-Z,
		/// 7 file name Z-A.
		/// </summary>
		void Sort(List<CatalogImage> images)
		{
			images.Sort(delegate(CatalogImage a, CatalogImage b) { return a.ID.CompareTo(b.ID); });
			Comparison<CatalogImage> byDate = delegate(CatalogImage a, CatalogImage b) { return ((DateTime)GetValue(a, TagDateTime)).CompareTo((DateTime)GetValue(b, TagDateTime)); };
			Comparison<CatalogImage> byPath = delegate(CatalogImage a, CatalogImage b) { return string.Compare(a.Path, b.Path, StringComparison.OrdinalIgnoreCase); };
			Comparison<CatalogImage> byName = delegate(CatalogImage a, CatalogImage b) { return string.Compare(Path.GetFileName(a.Path), Path.GetFileName(b.Path), StringComparison.OrdinalIgnoreCase); };
			switch (_SortOrder)
			{
				case 0: StableSort(images, delegate(CatalogImage a, CatalogImage b) { return byDate(b, a); }); break;
				case 1: StableSort(images, byPath); break;
				case 2:
				{
					CatalogGroup album = null;
					List<short> albums;
					if (_SearchGroups.TryGetValue(GroupAlbum, out albums) && albums.Count > 0)
						album = Store.FindGroup(GroupAlbum, albums[0]);
					StableSort(images, delegate(CatalogImage a, CatalogImage b)
					{
						return AlbumPosition(album, a).CompareTo(AlbumPosition(album, b));
					});
					break;
				}
				case 3: StableSort(images, byDate); break;
				case 4: StableSort(images, delegate(CatalogImage a, CatalogImage b) { return byPath(b, a); }); break;
				case 5:
				{
					if (images.Count == 0)
						break;
					long min = long.MaxValue, max = long.MinValue;
					foreach (CatalogImage image in images)
					{
						long t = ((DateTime)GetValue(image, TagDateTime)).Ticks;
						min = Math.Min(min, t);
						max = Math.Max(max, t);
					}
					long span = Math.Max(1, (max - min) / 30 + 1);
					StableSort(images, delegate(CatalogImage a, CatalogImage b)
					{
						long ta = ((DateTime)GetValue(a, TagDateTime)).Ticks, tb = ((DateTime)GetValue(b, TagDateTime)).Ticks;
						int bucket = ((tb - min) / span).CompareTo((ta - min) / span);
						return bucket != 0 ? bucket : ta.CompareTo(tb);
					});
					break;
				}
				case 6: StableSort(images, byName); break;
				case 7: StableSort(images, delegate(CatalogImage a, CatalogImage b) { return byName(b, a); }); break;
			}
		}

		static long AlbumPosition(CatalogGroup album, CatalogImage image)
		{
			if (album == null)
				return 0;
			for (int i = 0; i < album.Links.Count; i++)
				if (album.Links[i].ImageID == image.ID)
					return ((long)album.Links[i].AlbumOrder << 32) + i;
			return long.MaxValue;
		}

		public void SetSortOrder(short sortOrder)
		{
			if (sortOrder < 0 || sortOrder > 7)
				throw new ArgumentException("Unknown sort order " + sortOrder + ".");
			lock (this)
				_SortOrder = sortOrder;
			DisplayChanged();
		}

		public int GetNumDisplayImages()
		{
			return ReadActive(delegate { return Display().Count; });
		}

		/// <summary>Rebuilds the display list and reports it whole.</summary>
		public void UpdateDisplay()
		{
			DisplayChanged();
		}

		/// <summary>Rebuilds the display list and reports each entry added, deleted or changed since it was last built.</summary>
		public void MergeDisplayUpdates()
		{
			List<int> before;
			long since;
			List<int> after;
			List<KeyValuePair<short, KeyValuePair<int, int>>> changes = new List<KeyValuePair<short, KeyValuePair<int, int>>>();
			lock (this)
			{
				before = _Display;
				since = _DisplayStamp;
				RebuildDisplay();
				after = _Display;
				if (before == null)
					before = new List<int>();
				Store.Read(delegate
				{
					HashSet<int> now = new HashSet<int>(after);
					for (int i = before.Count - 1; i >= 0; i--)
						if (!now.Contains(before[i]))
							changes.Add(Change(OperationDelete, i, before[i]));
					HashSet<int> old = new HashSet<int>(before);
					for (int i = 0; i < after.Count; i++)
					{
						if (!old.Contains(after[i]))
							changes.Add(Change(OperationAdd, i, after[i]));
						else
						{
							CatalogImage image = FindImage(after[i]);
							if (image != null && image.Stamp > since)
								changes.Add(Change(OperationModify, i, after[i]));
						}
					}
					return 0;
				});
			}
			foreach (KeyValuePair<short, KeyValuePair<int, int>> change in changes)
			{
				KeyValuePair<short, KeyValuePair<int, int>> c = change;
				Notify(delegate(ICallback cb) { cb.ModifyDisplayView(c.Key, c.Value.Key, c.Value.Value); });
			}
		}

		static KeyValuePair<short, KeyValuePair<int, int>> Change(short operation, int index, int id)
		{
			return new KeyValuePair<short, KeyValuePair<int, int>>(operation, new KeyValuePair<int, int>(index, id));
		}

		/// <summary>Brings the catalog and the display to the views at once.</summary>
		public void UpdateFinal()
		{
			lock (this)
				RebuildDisplay();
			Notify(delegate(ICallback c) { c.UpdateCatalogView(); });
			Notify(delegate(ICallback c) { c.UpdateDisplayView(); });
		}

		/// <summary>Reports the image to show and the visible part of the display list, held within the list.</summary>
		public void UpdateTargetImage(int target, int viewBegin, int viewEnd)
		{
			int count = GetNumDisplayImages();
			int last = Math.Max(0, count - 1);
			int begin = Math.Max(0, Math.Min(viewBegin, last));
			int end = Math.Max(begin, Math.Min(viewEnd, last));
			int t = Math.Max(0, Math.Min(target, last));
			Notify(delegate(ICallback c) { c.UpdateTargetImage(t, begin, end); });
		}

		/// <summary>Operation 1 selects, 2 deselects, any other toggles the image.</summary>
		public void SetImageSelection(short operation, int imageID)
		{
			lock (this)
			{
				bool selected = _Selection.Contains(imageID);
				bool select = operation == OperationAdd || (operation != OperationDelete && !selected);
				if (select && !selected)
					_Selection.Add(imageID);
				else if (!select)
					_Selection.Remove(imageID);
			}
			Notify(delegate(ICallback c) { c.UpdateSelectionHighlight(imageID); });
			Notify(delegate(ICallback c) { c.UpdateSelections(); });
		}

		public void SetSelectionList(object idList)
		{
			int[] ids = idList == null ? new int[0] : IntArray(idList);
			lock (this)
			{
				_Selection.Clear();
				foreach (int id in ids)
					if (!_Selection.Contains(id))
						_Selection.Add(id);
			}
			Notify(delegate(ICallback c) { c.UpdateSelections(); });
		}

		public object GetSelectionList()
		{
			lock (this)
				return _Selection.ToArray();
		}

		public void ClearSelectionList()
		{
			lock (this)
				_Selection.Clear();
			Notify(delegate(ICallback c) { c.UpdateSelections(); });
		}

		#endregion

		#region Asset lists

		/// <summary>The assets of an album-info asset list (positions 1 to Count).</summary>
		static IEnumerable<IHPODAIBase> Assets(object assetList)
		{
			if (assetList == null)
				yield break;
			IHPODAIAssetList list = assetList as IHPODAIAssetList;
			if (list == null)
				throw new ArgumentException("The collection must be an asset list.");
			for (int i = 1; i <= list.Count; i++)
			{
				IHPODAIBase asset = list[i] as IHPODAIBase;
				if (asset != null)
					yield return asset;
			}
		}

		/// <summary>The source file of an asset: its still, visual or audio source.</summary>
		static string AssetSource(IHPODAIBase asset)
		{
			string file = null;
			if (asset is IHPODAIStillAudio)
				file = ((IHPODAIStillAudio)asset).StillSourceFile;
			else if (asset is IHPODAIVideoAudio)
				file = ((IHPODAIVideoAudio)asset).VisualSourceFile;
			else if (asset is IHPODAIAudio)
				file = ((IHPODAIAudio)asset).AudioSourceFile;
			return string.IsNullOrEmpty(file) ? null : file;
		}

		#endregion
	}
}
