/*
 * Holds the settings of one application shown in the Print tab, extending PlugInData with icon
 * names, string IDs, a priority, a category, an asset type and online-service details.
 * GetObjectData writes each field under a fixed key, and the serialization constructor reads the
 * same keys back, so the two must stay in step. Enums are stored as their names and parsed back on
 * read. The ServiceClassInfo object is excluded from both binary and XML serialization, so it is
 * null after a round trip.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Utilities.Data;
using System.Runtime.InteropServices;
using IXVEVO.InstantShare;

namespace IXVEVO.CUE.Gallery.PrintTab
{
    /// <summary>
    /// Container class that exnapsulates the data of the application to show within Print tab.
    /// </summary>
    [Serializable]
    [ComVisible(false)] //Interop with Gallery is not allowed anymore.
    public sealed class PrintAppPluginData : PlugInData, IPrioritySortable
    {
        /// <summary>
        /// Keys used in the SerializationInfo bag. Renaming one breaks reading of data written
        /// under the old name, because GetString and GetValue throw SerializationException when a
        /// key is absent.
        /// </summary>
        private const string PRINT_APP_ID = "_PrintAppID";
        private const string VERSION = "_Version";
        private const string PRIORITY = "_Priority";
        private const string PLUGIN_PICTURE = "_PrintPlugInPicture";
        private const string PLUGIN_ICON_NORMAL = "_PrintPlugInIconNormal";
        private const string PLUGIN_ICON_HOVER = "_PrintPlugInIconHover";
        private const string PLUGIN_ICON_DOWN = "_PrintPlugInIconDown";
        private const string PLUGIN_ICON_DISABLED = "_PrintPlugInIconDisabled";
        private const string PLUGIN_SPECIFIC_DATA = "_PlugInSpecificData";
        private const string NAME_STRING_ID = "_NameStringID";
        private const string TOOLTIP_ID = "_ToolTipID";
        private const string PLUGIN_DATA = "_PlugInData";
        private const string LAUNCH_TYPE = "_LaunchType";
        private const string CATEGORY = "_CategoryStr";
        private const string ONLINE_SERVICE_FLAG = "_OnlineServiceFlag";
        private const string ONLINE_SERVICE_CLASS_TYPE = "_OnlineServiceClassType";
        private const string ASSET_TYPE = "_AssetTypeStr";

        private int _Priority;
        /// <summary>
        /// Kept in step with _CategoryStr only during deserialization. The setter changes _Category
        /// alone, and GetObjectData writes _Category.ToString(), so _CategoryStr is just a holder
        /// for the name read back.
        /// </summary>
        private Category _Category;
        private AssetType _AssetType;
        private string _PrintAppID = String.Empty;
        private string _Version = String.Empty;
        private string _PrintPlugInIconNormal = String.Empty;
        private string _PrintPlugInIconHover = String.Empty;
        private string _PrintPlugInIconDown = String.Empty;
        private string _PrintPlugInIconDisabled = String.Empty;
        private string _PlugInSpecificData = String.Empty;
        private string _NameStringID = String.Empty;
        private string _ToolTipID = String.Empty;
        private PlugInData _PlugInData = null;
        private string _LaunchType = String.Empty;
        /// <summary>
        /// Textual form of the category as read from the stream. It is parsed into _Category in the
        /// serialization constructor.
        /// </summary>
        private string _CategoryStr = String.Empty;
        private Boolean _OnlineServiceFlag = false;
        private string _OnlineServiceClassType = String.Empty;
        /// <summary>
        /// NonSerialized, so GetObjectData does not write it, and an instance built by the
        /// serialization constructor leaves it null until a caller assigns it again.
        /// </summary>
        [NonSerialized]private ServiceClassInfo _ServiceClassInfo = null;
        /// <summary>
        /// Textual form of the asset type as read from the stream, parsed into _AssetType the same
        /// way the category is.
        /// </summary>
        private string _AssetTypeStr = String.Empty;

        public PrintAppPluginData()
            : base()
        {
        }

        /// <summary>
        /// Required for serialization
        /// </summary>
        public PrintAppPluginData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads every field written by GetObjectData. The base constructor has already
            // restored the inherited PlugInData state. Because reads are by key, their order here
            // does not have to match the write order.
            _PrintAppID = info.GetString(PRINT_APP_ID);
            _Version = info.GetString(VERSION);
            _Priority = info.GetInt32(PRIORITY);
            _PrintPlugInIconNormal = info.GetString(PLUGIN_ICON_NORMAL);
            _PrintPlugInIconHover = info.GetString(PLUGIN_ICON_HOVER);
            _PrintPlugInIconDown = info.GetString(PLUGIN_ICON_DOWN);
            _PrintPlugInIconDisabled = info.GetString(PLUGIN_ICON_DISABLED);
            _PlugInSpecificData = info.GetString(PLUGIN_SPECIFIC_DATA);
            _NameStringID = info.GetString(NAME_STRING_ID);
            _ToolTipID = info.GetString(TOOLTIP_ID);
            // The nested PlugInData may have been stored as null, in which case the cast yields
            // null.
            _PlugInData = (PlugInData)info.GetValue(PLUGIN_DATA, typeof(PlugInData));
            _LaunchType = info.GetString(LAUNCH_TYPE);
            _CategoryStr = info.GetString(CATEGORY);
            // Enum.Parse matches the name written by Category.ToString(). For example, a stored
            // name that is no longer a Category member makes Enum.Parse throw ArgumentException,
            // which aborts deserialization of the whole object.
            _Category = (Category)Enum.Parse(typeof(Category), _CategoryStr);
            // The flag is written as a string such as "True". GetBoolean converts it back through
            // the SerializationInfo converter.
            _OnlineServiceFlag = info.GetBoolean(ONLINE_SERVICE_FLAG);
            _OnlineServiceClassType = info.GetString(ONLINE_SERVICE_CLASS_TYPE);
            _AssetTypeStr = info.GetString(ASSET_TYPE);
            // Same name-to-enum conversion as for the category. An unknown or empty name throws
            // here.
            _AssetType = (AssetType)Enum.Parse(typeof(AssetType), _AssetTypeStr);
        }

        public string PrintAppID
        {
            get { return _PrintAppID; }
            set { _PrintAppID = value; }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public int Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        public string PrintPlugInIconNormal
        {
            get { return _PrintPlugInIconNormal; }
            set { _PrintPlugInIconNormal = value; }
        }
        public string PrintPlugInIconHover
        {
            get { return _PrintPlugInIconHover; }
            set { _PrintPlugInIconHover = value; }
        }
        public string PrintPlugInIconDown
        {
            get { return _PrintPlugInIconDown; }
            set { _PrintPlugInIconDown = value; }
        }
        public string PrintPlugInIconDisabled
        {
            get { return _PrintPlugInIconDisabled; }
            set { _PrintPlugInIconDisabled = value; }
        }

        /// <summary>
        /// This Data is used for private communication between various print plugins
        /// which do not interface with tray.
        /// </summary>
        public string PlugInSpecificData
        {
            get { return _PlugInSpecificData; }
            set { _PlugInSpecificData = value; }
        }

        public string NameStringID
        {
            get { return _NameStringID; }
            set { _NameStringID = value; }
        }

        public string ToolTipID
        {
            get { return _ToolTipID; }
            set { _ToolTipID = value; }
        }

        /// <summary>
        /// Exposes the nested _PlugInData field under a different public name. It is the object
        /// serialized under the "_PlugInData" key.
        /// </summary>
        public PlugInData PlugInResourceAssembly
        {
            get { return _PlugInData; }
            set { _PlugInData = value; }
        }

        public string LaunchType
        {
            get { return _LaunchType; }
            set { _LaunchType = value; }
        }

        public Category Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        
        public Boolean OnlineServiceFlag
        {
            get { return _OnlineServiceFlag; }
            set { _OnlineServiceFlag = value; }
        }

        public string OnlineServiceClassType
        {
            get { return _OnlineServiceClassType; }
            set { _OnlineServiceClassType = value; }
        }
        /// <summary>
        /// Excluded from XML serialization too, matching its NonSerialized backing field, so XML
        /// copies also come back without it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ServiceClassInfo ServiceClassInfo
        {
            get { return _ServiceClassInfo; }
            set { _ServiceClassInfo = value; }
        }
        public AssetType AssetType
        {
            get { return _AssetType; }
            set { _AssetType = value; }
        }

        /// <summary>
        /// Serializes this plugin data
        /// </summary>
        /// <param name="info">Serialization container</param>
        /// <param name="context">Serialziation context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each value is added under the same key the serialization constructor reads. A key
            // added twice would make AddValue throw SerializationException.
            info.AddValue(PRINT_APP_ID, _PrintAppID);
            info.AddValue(VERSION, _Version);
            info.AddValue(PRIORITY, _Priority);
            info.AddValue(PLUGIN_ICON_NORMAL, _PrintPlugInIconNormal);
            info.AddValue(PLUGIN_ICON_HOVER, _PrintPlugInIconHover);
            info.AddValue(PLUGIN_ICON_DOWN, _PrintPlugInIconDown);
            info.AddValue(PLUGIN_ICON_DISABLED, _PrintPlugInIconDisabled);
            info.AddValue(PLUGIN_SPECIFIC_DATA, _PlugInSpecificData);
            info.AddValue(NAME_STRING_ID, _NameStringID);
            info.AddValue(TOOLTIP_ID, _ToolTipID);
            // Stored with the declared type PlugInData, matching the typeof(PlugInData) used by
            // GetValue when reading.
            info.AddValue(PLUGIN_DATA, _PlugInData, typeof(PlugInData));
            info.AddValue(LAUNCH_TYPE, _LaunchType);
            // The enum is written as its member name rather than its number, so the stream depends
            // on the member names staying unchanged.
            info.AddValue(CATEGORY, _Category.ToString());
            // Written as a string, while the constructor reads it with GetBoolean. This works only
            // because the converter can parse "True" and "False".
            info.AddValue(ONLINE_SERVICE_FLAG, _OnlineServiceFlag.ToString());
            info.AddValue(ONLINE_SERVICE_CLASS_TYPE, _OnlineServiceClassType);
            info.AddValue(ASSET_TYPE, _AssetType.ToString());
            // Lets the base class add its own keys to the same bag, which its serialization
            // constructor reads back.
            base.GetObjectData(info, context);
        }
    }
}
