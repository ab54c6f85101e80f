using System;
using System.IO;
using System.Web;
using System.Text;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Security.Permissions;
using System.Diagnostics;
using System.Xml;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using IXVEVO.CUE.Utilities.Diagnostics;

namespace IXVEVO.CUE.Utilities.Data {
	/// <summary>
	/// Plug-In Data Serializable Object Class.
	/// </summary>
	[Serializable()]
	public class PlugInData: ISerializable {
		// Constants.
		private const string PLUG_IN_NAME = "_PlugInName";
		private const string PLUG_IN_TYPE = "_PlugInType";
		private const string ASSEMBLY_NAME = "_AssemblyName";
		private const string ASSEMBLY_VERSION = "_AssemblyVersion";
		private const string ASSEMBLY_PUBLIC_KEY_TOKEN = "_AssemblyPublicKeyToken";
		private const string ASSEMBLY_CULTURE = "_AssemblyCulture";

		private const string HP_PLUGINDATA_FOLDER = @"IXVEVO\Digital Imaging\PlugInData";

		// Serializable Members
		private string _plugInName;
		private string _plugInType;
		private string _assemblyName;
		private string _assemblyVersion;
		private string _assemblyPublicKeyToken;
		private string _assemblyCulture;

		// Non-Serializable Members
		[NonSerialized]
		static private System.Collections.Hashtable _plugInDataTypeSerializerMap =
				new System.Collections.Hashtable();

		#region Public Attributes (get, set)

		/// <summary>
		/// Get or Set PlugIn Name Attribute.
		/// </summary>
		public string PlugInName {
			get {
				return _plugInName;
			}
			set {
				// Set Member.
				_plugInName = value;
			}
		}

		/// <summary>
		/// Get or Set PlugIn Type Attribute.
		/// </summary>
		public string PlugInType {
			get {
				return _plugInType;
			}
			set {
				// Set Member.
				_plugInType = value;
			}
		}

		/// <summary>
		/// Get or Set Assembly Name Attribute.
		/// </summary>
		public string AssemblyName {
			get {
				return _assemblyName;
			}
			set {
				// Set Member.
				_assemblyName = value;
			}
		}

		/// <summary>
		/// Get or Set Assembly Version Attribute.
		/// </summary>
		public string AssemblyVersion {
			get {
				return _assemblyVersion;
			}
			set {
				// Set Member.
				_assemblyVersion = value;
			}
		}

		/// <summary>
		/// Get or Set Assembly Public Key Token Attribute.
		/// </summary>
		public string AssemblyPublicKeyToken {
			get {
				return _assemblyPublicKeyToken;
			}
			set {
				if (value == null) {
					_assemblyPublicKeyToken = "null";
					return;
				}
				// Set Member.
				_assemblyPublicKeyToken = value;
			}
		}

		/// <summary>
		/// Get or Set Assembly Culture Attribute.
		/// </summary>
		public string AssemblyCulture {
			get {
				return _assemblyCulture;
			}
			set {
				if (value == null) {
					_assemblyCulture = "neutral";
					return;
				}
				// Set Member.
				_assemblyCulture = value;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Plug-In Data Default Constructor.
		/// </summary>
		public PlugInData() {
			string traceMsg = null;

			string strClass = "PlugInData";
			string strMethod = "PlugInData()";

			try {
				if (Tracing.GetTrace().Enter) {
					traceMsg = "S T A R T  Default Constructor.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				PlugInName = null;
				PlugInType = null;
				AssemblyName = null;
				AssemblyVersion = null;
				AssemblyPublicKeyToken = null;
				AssemblyCulture = null;
			}
			finally {
				if (Tracing.GetTrace().Exit) {
					traceMsg = "E N D  Default Constructor.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
			}
		}


		/// <summary>
		/// Plug-In Data Class Constructor.
		/// </summary>
		/// <param name="plugInName">PlugIn Name.</param>
		/// <param name="plugInType">PlugIn Type.</param>
		/// <param name="assemblyName">Assembly Name.</param>
		/// <param name="assemblyVersion">Assembly Version.</param>
		/// <param name="assemblyPublicKeyToken">Assembly PublicKey Token.</param>
		/// <param name="assemblyCulture">Assembly Culture</param>
		protected PlugInData(string plugInName, string plugInType, 
				string assemblyName, string assemblyVersion, 
				string assemblyPublicKeyToken, string assemblyCulture) {
			string traceMsg = null;

			string strClass = "PlugInData";
			string strMethod = "PlugInData()";

			try {
				if (Tracing.GetTrace().Enter) {
					traceMsg = "S T A R T  Parameterized Constructor.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				PlugInName = plugInName;
				PlugInType = plugInType;
				AssemblyName = assemblyName;
				AssemblyVersion = assemblyVersion;
				AssemblyPublicKeyToken = assemblyPublicKeyToken;
				AssemblyCulture = assemblyCulture;
			}
			finally {
				if (Tracing.GetTrace().Exit) {
					traceMsg = "E N D  Parameterized Constructor.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
			}
		}

		#endregion

		#region ISerializable Members

		/// <summary>
		/// Serialization Constructor.
		/// </summary>
		/// <param name="info">Serialization Information.</param>
		/// <param name="context">Streaming Context.</param>
		public PlugInData(SerializationInfo info, StreamingContext context) {
			_plugInDataTypeSerializerMap = new System.Collections.Hashtable();

			_plugInName = info.GetString(PLUG_IN_NAME);
			_plugInType = info.GetString(PLUG_IN_TYPE);
			_assemblyName = info.GetString(ASSEMBLY_NAME);
			_assemblyVersion = info.GetString(ASSEMBLY_VERSION);
			_assemblyPublicKeyToken = info.GetString(ASSEMBLY_PUBLIC_KEY_TOKEN);
			_assemblyCulture = info.GetString(ASSEMBLY_CULTURE);
		}

		/// <summary>
		/// Override GetObjectData Method.
		/// </summary>
		/// <param name="info">Serialization Information.</param>
		/// <param name="context">Streaming Context.</param>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue(PLUG_IN_NAME, _plugInName);
			info.AddValue(PLUG_IN_TYPE, _plugInType);
			info.AddValue(ASSEMBLY_NAME, _assemblyName);
			info.AddValue(ASSEMBLY_VERSION, _assemblyVersion);
			info.AddValue(ASSEMBLY_PUBLIC_KEY_TOKEN, _assemblyPublicKeyToken);
			info.AddValue(ASSEMBLY_CULTURE, _assemblyCulture);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Return PlugIn Data Assembly Load String.
		/// </summary>
		public string GetAssemblyLoadString() {
			string strAssemblyLoad = null;
			AssemblyName assemblyName = null;

			string traceMsg = null;

			string strClass = "PlugInData";
			string strMethod = "GetAssemblyLoadString()";

			try {
				if (Tracing.GetTrace().Enter) {
					traceMsg = "S T A R T  GetAssemblyLoadString() Method.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				// Validate Current Instance Data.
				if (AssemblyName == null) {
					throw new NullReferenceException("Invalid Assembly Name.");
				}
				if (AssemblyVersion == null) {
					throw new NullReferenceException("Invalid Assembly Version.");
				}

				if (Tracing.GetTrace().Info) {
					traceMsg = "  > PlugInData Members:";
					TraceMsg(strClass, strMethod, traceMsg);
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"    ... AssemblyName           = [\"{0}\"]", AssemblyName);
					TraceMsg(strClass, strMethod, traceMsg);
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"    ... AssemblyVersion        = [\"{0}\"]", AssemblyVersion);
					TraceMsg(strClass, strMethod, traceMsg);
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"    ... AssemblyPublicKeyToken = [\"{0}\"]", 
						AssemblyPublicKeyToken);
					TraceMsg(strClass, strMethod, traceMsg);
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"    ... AssemblyCulture        = [\"{0}\"]", AssemblyCulture);
					TraceMsg(strClass, strMethod, traceMsg);
				}

				assemblyName = new AssemblyName();

				assemblyName.Name = AssemblyName;

				assemblyName.Version = new Version(AssemblyVersion);
				if (AssemblyPublicKeyToken == "null") {
					assemblyName.SetPublicKeyToken(null);
				}
				else {
					byte[] publicKeyToken = ParsePublicKeyToken(AssemblyPublicKeyToken);
					if (publicKeyToken == null) {
						throw new NullReferenceException("Unable to Parse PublicKey Token String.");
					}
					assemblyName.SetPublicKeyToken(publicKeyToken);
				}
				if (AssemblyCulture == "neutral") {
					assemblyName.CultureInfo = new CultureInfo("");
				}
				else {
					assemblyName.CultureInfo = new CultureInfo(AssemblyCulture);
				}
				if (assemblyName.CultureInfo == null) {
					throw new NullReferenceException("Unable to create CultureInfo object.");
				}

				strAssemblyLoad = assemblyName.FullName;

				if (Tracing.GetTrace().Info) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"Return Assembly Load String ... Load String = [\"{0}\"]", 
						strAssemblyLoad);
					TraceMsg(strClass, strMethod, traceMsg);
				}

				return strAssemblyLoad;
			}
			catch (NullReferenceException nre) {
				if (Tracing.GetTrace().Exception) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Null Reference Exception: {0}", nre.Message);
					TraceMsg(strClass, strMethod, traceMsg);
				}
				throw (nre);
			}
			catch (Exception e) {
				if (Tracing.GetTrace().Exception) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Exception: {0}", e.Message);
					TraceMsg(strClass, strMethod, traceMsg);
				}
				throw (e);
			}
			finally {
				if (Tracing.GetTrace().Exit) {
					traceMsg = "E N D  GetAssemblyLoadString() Method.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
			}
		}

		/// <summary>
		/// Create Instance of PlugIn Type.
		/// </summary>
		public Object CreateInstance() {
			String strAssemblyLoad = null;
			String strAssemblyName = null;
			Assembly assembly = null;
			Type plugInType = null;
			Object plugInInstance = null;

			string traceMsg = null;

			string strClass = "PlugInData";
			string strMethod = "CreateInstance()";

			try {
				if (Tracing.GetTrace().Enter) {
					traceMsg = "S T A R T  CreateInstance() Method.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				if (Tracing.GetTrace().Info) {
					traceMsg = "Load PlugIn Assembly Using Strong Name.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				strAssemblyLoad = GetAssemblyLoadString();

				assembly = Assembly.Load(strAssemblyLoad);
			}
			catch (ArgumentNullException ane) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Argument Null Exception: {0}", ane.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				assembly = null;
			}
			catch (FileNotFoundException fnfe) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** File Not Found Exception: {0}", fnfe.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				assembly = null;
			}
			catch (BadImageFormatException bife) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Bad Image Format Exception: {0}", bife.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				assembly = null;
			}
			catch (System.Security.SecurityException se) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Security Exception: {0}", se.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				assembly = null;
			}
			catch (SystemException ex) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Exception: {0}", ex.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				assembly = null;
			}

			// Check for Null Assembly Last Exception.
			if (assembly == null) {
				try {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"Strong Name Failed ... Load PlugIn Assembly Using Weak Name.");
					TraceMsg(strClass, strMethod, traceMsg);

					strAssemblyName = AssemblyName;

					assembly = Assembly.Load(strAssemblyName);
				}
				catch (System.Security.SecurityException se) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"*** Security Exception: {0}", se.Message);
					TraceMsg(strClass, strMethod, traceMsg);
					return null;
				}
				catch (SystemException ex) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"*** Exception: {0}", ex.Message);
					TraceMsg(strClass, strMethod, traceMsg);
					return null;
				}
			}

			try {
				if (Tracing.GetTrace().DetailedInfo) {
					traceMsg = "Get PlugIn Type.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
				plugInType = assembly.GetType(PlugInType);
			}
			catch (System.Security.SecurityException se) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Security Exception: {0}", se.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				return null;
			}
			catch (SystemException ex) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Exception: {0}", ex.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				return null;
			}

			try {
				if (Tracing.GetTrace().DetailedInfo) {
					traceMsg = "Create Instance of Type.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
				plugInInstance = Activator.CreateInstance(plugInType);
				return plugInInstance;
			}
			catch (NotSupportedException nse) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Not Supported Exception: {0}", nse.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				return null;
			}
			catch (System.Reflection.TargetInvocationException tie) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Target Invocation Exception: {0}", tie.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				return null;
			}
			catch (MissingMethodException mme) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Missing Method Exception: {0}", mme.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				return null;
			}
			catch (MethodAccessException mae) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Method Access Exception: {0}", mae.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				return null;
			}
			catch (MemberAccessException mae) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Member Access Exception: {0}", mae.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				return null;
			}
			catch (TypeLoadException tle) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Type Load Exception: {0}", tle.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				return null;
			}
			catch (SystemException ex) {
				traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Exception: {0}", ex.Message);
				TraceMsg(strClass, strMethod, traceMsg);
				return null;
			}
			finally {
				if (Tracing.GetTrace().Exit) {
					traceMsg = "E N D  CreateInstance() Method.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
			}
		}

		/// <summary>
		/// Write PlugIn Data To XML.
		/// </summary>
		/// <param name="xmlFile">XML File.</param>
		/// <param name="plugInType">PlugIn Type.</param>
		public void SaveToXml(string xmlFile, Type plugInType) {
			TextWriter writer = null;
			XmlSerializer serializer = null;

			string traceMsg = null;

			string strClass = "PlugInData";
			string strMethod = "SaveToXml()";

			try {
				if (Tracing.GetTrace().Enter) {
					traceMsg = "S T A R T  SaveToXml() Method.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				// Validate XML Config File Name.
				if (xmlFile.Length == 0) {
					throw new ArgumentException("Invalid XML Config File Name!");
				}

				// Test If Base PlugInData or DirectorySource Type.
				if (Tracing.GetTrace().DetailedInfo) {
					traceMsg = "Test If Type Matches Base Class or Is Derived from Correct Base Class.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
				if ((plugInType != typeof(PlugInData)) && !plugInType.IsSubclassOf(typeof(PlugInData))) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"Invalid Plug. Not Sub-Class of {0}", typeof(PlugInData));
					throw new ArgumentException(traceMsg);
				}

				if (Tracing.GetTrace().DetailedInfo) {
					traceMsg = "Serialize XML Document.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
				serializer = GetXmlSerializer(plugInType);

				writer = new StreamWriter(xmlFile);
				serializer.Serialize(writer, this);
			}
			catch (ArgumentException ae) {
				if (Tracing.GetTrace().Exception) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
						"*** Argument Exception: {0}", ae.Message);
					TraceMsg(strClass, strMethod, traceMsg);
				}
				throw (ae);
			}
			finally {
				if (Tracing.GetTrace().DetailedInfo) {
					traceMsg = "Close XML Writer.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
				if (writer != null) {
					writer.Close();
				}

				if (Tracing.GetTrace().Exit) {
					traceMsg = "E N D  Default Constructor.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
			}
		}

		/// <summary>
		/// Gets XmlSerializer object that either serializes or deserializes
		/// PlugInData-derived objects.  XmlSerializers takes a bit of time to
		/// create then we store in a Hashtable
		/// </summary>
		/// <param name="plugInType"></param>
		/// <returns></returns>
		private static XmlSerializer GetXmlSerializer(Type plugInType) {
			XmlSerializer retVal = null;
			if (_plugInDataTypeSerializerMap.ContainsKey(plugInType)) {
				retVal = (XmlSerializer)_plugInDataTypeSerializerMap[plugInType];
			} else {
				retVal = new XmlSerializer(plugInType);
				_plugInDataTypeSerializerMap.Add(plugInType, retVal);
			}
			
			return retVal;
		}

		// helper function to parse the PublicKeyToken.
		public static byte[] ParsePublicKeyToken(string assemblyPublicKeyToken) {
			byte[] publicKeyToken;
			string hexToParse;

			string traceMsg = null;

			string strClass = "PlugInData";
			string strMethod = "STATIC ParsePublicKeyToken()";

			try {
				if (Tracing.GetTrace().Enter) {
					traceMsg = "S T A R T  STATIC ParsePublicKeyToken() Method.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				// Verify There IS a PublicKeyToken that can be parsed.
				if (assemblyPublicKeyToken == null) {
					throw new ArgumentNullException("Null Input Assembly Public Key Token String.");
				}
				if (assemblyPublicKeyToken.Length < 1) {
					throw new ArgumentException("Empty Input Assembly Public Key Token String.");
				}
 
				// The PublicKeyToken is given as a hex string,
				// i.e. two characters per byte.
				int byteArrayLength = assemblyPublicKeyToken.Length / 2;
				publicKeyToken = new Byte[byteArrayLength];

				// Start with the first token.
				int index = 0;
				for (int i = 0; i < byteArrayLength; i++) {
					// Parse two charactercs at a time.
					hexToParse = assemblyPublicKeyToken.Substring(index, 2);
					index += 2;

					// Convert result to Byte.
					Byte parsedByte = Convert.ToByte(hexToParse, 16);

					// Insert into array.
					publicKeyToken[i] = parsedByte;
				}

				return publicKeyToken;
			}
			catch (ArgumentNullException ane) {
				if (Tracing.GetTrace().Exception) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"*** Argument Null Exception: {0}", ane.Message);
					TraceMsg(strClass, strMethod, traceMsg);
				}
				throw (ane);
			}
			catch (ArgumentException ae) {
				if (Tracing.GetTrace().Exception) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"*** Argument Exception: {0}", ae.Message);
					TraceMsg(strClass, strMethod, traceMsg);
				}
				throw (ae);
			}
			catch (Exception e) {
				if (Tracing.GetTrace().Exception) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"*** Exception: {0}", e.Message);
					TraceMsg(strClass, strMethod, traceMsg);
				}
				throw (e);
			}
			finally {
				if (Tracing.GetTrace().Exit) {
					traceMsg = "E N D  STATIC ParsePublicKeyToken() Method.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
			}
		}

		/// <summary>
		/// Read PlugIn Data From XML.
		/// </summary>
		/// <param name="xmlFile">XML File.</param>
		/// <param name="plugInType">PlugIn Type.</param>
		public static object LoadFromXml(string xmlFile, Type plugInType) {
			return LoadFromXml(xmlFile, plugInType, /*doBinaryCache*/ false);
		}

		/// <summary>
		/// When passed doBinaryCache = true, the loaded object is
		/// cached to %LocalApplicationData%\IXVEVO\Digital Imaging\PlugInData
		/// the first time the object is loaded.  The cached
		/// version takes priority over XML version as long as the cached
		/// version's date time stamp is later than the date time stamp on
		/// the more traditional xml version.
		/// </summary>
		/// <param name="xmlFile"></param>
		/// <param name="plugInType"></param>
		/// <param name="doBinaryCache"></param>
		/// <returns></returns>
		public static object LoadFromXml(string xmlFile, 
			Type plugInType, bool doBinaryCache) 
		{
			PlugInData plugInData = null;
			Stream streamBinary = null;

			string traceMsg = null;

			string strClass = "PlugInData";
			string strMethod = "S T A T I C  LoadFromXml()";
 			string cachedFolderName = Path.Combine(
 				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
 				HP_PLUGINDATA_FOLDER);
			Directory.CreateDirectory(cachedFolderName);
			
			string cachedFilename = Path.GetFullPath(xmlFile).Replace(':', '_').Replace('\\', '_').Replace('/', '_');
			string cachedPath = Path.Combine(cachedFolderName, cachedFilename);

			DateTime lastModifiedTimeXml = File.GetLastWriteTime(xmlFile);
			
			try {
				if (Tracing.GetTrace().Enter) {
					traceMsg = "S T A R T  S T A T I C  LoadFromXml() Method.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				// Validate XML Config File Name.
				if (xmlFile.Length == 0) {
					throw new ArgumentException("Invalid XML Config File Name!");
				}

				// Validate XML Config File Exists.
				if (File.Exists(xmlFile) == false) {
					throw new ArgumentException("XML Config File Does Not Exist!");
				}

				// Test If Base PlugInData or DirectorySource Type.
				if (Tracing.GetTrace().DetailedInfo) {
					traceMsg = "Test If Type Matches Base Class or Is Derived from Correct Base Class.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
				if ((plugInType != typeof(PlugInData)) && !plugInType.IsSubclassOf(typeof(PlugInData))) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"Invalid Plug. Not Sub-Class of {0}", typeof(PlugInData));
					throw new ArgumentException(traceMsg);
				}

				// Read XML Config File.
				if (Tracing.GetTrace().DetailedInfo) {
					traceMsg = "Deserialize XML Document.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				bool isOutOfDate = !doBinaryCache;
				if (doBinaryCache) {
					if (File.Exists(cachedPath)) {
						// if the cached == 0, then we just read the file and we 
						// know that they have the same last modified time;
						// otherwise, need to read
						if (lastModifiedTimeXml.CompareTo(File.GetLastWriteTime(cachedPath)) > 0) {
							isOutOfDate = true;
						} else {
							isOutOfDate = false;
						}
					} else {
						isOutOfDate = true;
					}
				}

				if (isOutOfDate) {
					plugInData = LoadFromXmlInternal(xmlFile, plugInType);
					if (doBinaryCache) {
						try {
							streamBinary = File.Open(cachedPath,	
								FileMode.Create, FileAccess.Write, FileShare.None);
							XmlSerializer formatter = GetXmlSerializer(plugInType);
							formatter.Serialize(streamBinary, plugInData);
							streamBinary.Close();
							streamBinary = null;
							// set the modified time to the same as the xml version
							File.SetLastWriteTime(cachedPath, lastModifiedTimeXml);
						} catch (Exception e) {
							string msg = e.Message;
							Trace.WriteLine("Failed to cache binary PlugInData: " + msg);
						}
					}
				} else {
					// we can deserialize the cached version
					try {
						streamBinary = File.Open(cachedPath,
							FileMode.Open, FileAccess.Read, FileShare.Read);
						XmlSerializer formatter = GetXmlSerializer(plugInType);
						plugInData = (PlugInData)formatter.Deserialize(streamBinary);
					} catch (Exception e) {
						string msg = e.Message;
						Trace.WriteLine("Failed to load cached binary PlugInData: " + msg);
						plugInData = LoadFromXmlInternal(xmlFile, plugInType);
					}
				}

				// Check Configuration Parameters for Errors.
				if (Tracing.GetTrace().DetailedInfo) {
					traceMsg = "Ensure XML Config Elements Are Valid.";
					TraceMsg(strClass, strMethod, traceMsg);
				}

				if (plugInData.PlugInName == null) {
					throw new ArgumentException("PlugInName XML Element in Config File NOT Found!");
				}
				if (plugInData.PlugInType == null) {
					throw new ArgumentException("PlugInType XML Element in Config File NOT Found!");
				}
				if (plugInData.AssemblyName == null) {
					throw new ArgumentException("AssemblyName XML Element in Config File NOT Found!");
				}
				if (plugInData.AssemblyVersion == null) {
					throw new ArgumentException("AssemblyVersion XML Element in Config File NOT Found!");
				}
			}
			catch (XmlException xe) {
				if (Tracing.GetTrace().Exception) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"*** XML Exception: {0}", xe.Message);
					TraceMsg(strClass, strMethod, traceMsg);
				}
				throw (xe);
			}
			catch (ArgumentException ae) {
				if (Tracing.GetTrace().Exception) {
					traceMsg = string.Format(CultureInfo.InvariantCulture, 
							"*** Argument Exception: {0}", ae.Message);
					TraceMsg(strClass, strMethod, traceMsg);
				}
				throw (ae);
			}
			finally {
				if (Tracing.GetTrace().DetailedInfo) {
					traceMsg = "Close XML Text Reader and Memory Stream.";
					TraceMsg(strClass, strMethod, traceMsg);
				}
				if (streamBinary != null) {
					streamBinary.Close();
				}
			}

			if (Tracing.GetTrace().Exit) {
				traceMsg = "E N D  S T A T I C  LoadFromXml() Method.";
				TraceMsg(strClass, strMethod, traceMsg);
			}

			return plugInData;
		}

		/// <summary>
		/// Load the contents of an actual XML file.
		/// </summary>
		private static PlugInData LoadFromXmlInternal(string xmlFile, Type plugInType) {
			TextReader reader = null;
			XmlSerializer serializer = null;
			PlugInData retData = null;

			try {
				System.Diagnostics.Trace.WriteLine("Loading PlugInData From XML File: " +
						xmlFile);
				reader = new StreamReader(xmlFile);
				serializer = GetXmlSerializer(plugInType);

				retData = (PlugInData)serializer.Deserialize(reader);
			}
			finally {
				if (reader != null) {
					reader.Close();
				}
			}

			return retData;
		}

		/// <summary>
		/// TraceMsg Write Out Trace Message.
		/// </summary>
		/// <param name="strClass">Class that Outputs Trace Message.</param>
		/// <param name="strMethod">Method that Outputs Trace Message.</param>
		/// <param name="msg">Trace Message.</param>
		public static void TraceMsg(string strClass, string strMethod, string msg) {
			string strFullMsg = null;

			// Build Message to Trace.
			strFullMsg = string.Format(CultureInfo.InvariantCulture, 
				"{0} --- [{1}.{2}] {3}", DateTime.Now.ToString(), strClass, strMethod, msg);

			// Write Trace in Debug Build Only.
#if DEBUG
			Trace.WriteLineIf(Tracing.GetTrace().Info, strFullMsg);
#endif
		}
		#endregion
	}
}
