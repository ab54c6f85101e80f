namespace IXVEVO.CUE.Utilities.Data {

  using System;
  using System.Web;
  using System.IO;
  using System.IO.IsolatedStorage;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Formatters.Binary;
  using System.Xml.Serialization;
  using System.Globalization;

  /// <summary>
  ///		PreferenceData is the base abstract class for all preferences 
  ///   datatype.
  /// </summary>
  /// <remarks>
  /// All sub-classes of PreferenceData must implement the Validate()
  /// and Serialize() methods and the default constructor methods. In
  /// Addition all sub-classes must be marked with the Serializable()
  /// attribute and be inside a dll that uses strong-name binding.
  /// </remarks>
  /// <seealso cref="Preferences"/>
  [Serializable()]
  public abstract class PreferenceData {

    #region methods

    /// <summary>
    /// Implement the Validate() method which is used to validate the contents 
    /// the preferences data stored within the object. 
    /// </summary>
    /// <remarks>
    /// Sub-classes of the PreferenceData object must implement this 
    /// method to validate the data stored in the PreferenceData object.
    /// </remarks>
    /// <returns>Returns true on success false otherwise.</returns>
    protected abstract bool Validate();


    /// <summary>
    /// Implement the Serialize() method which will serialize the object
    /// to a storage location. 
    /// </summary>
    /// <remarks>
    /// Sub-classes of the PreferenceData object must implement this 
    /// method to serialize the PreferenceData object.
    /// </remarks>
    public abstract void Serialize();



    /// <summary>
    /// Serialize the preferences object to the location of the user's
    /// isolated storage specified by the xmlFile param.
    /// </summary>
    /// <param name="xmlFile">XML filename.</param>
    /// <param name="targetClass"> Serializable Class being instatiated.</param> 
    /// <param name="instance">Must pass instance of preferences object. Note that 
    /// this must be the same object that was passed (i.e. this).</param> 
    protected static void SerializeToIsoStorageXML(string xmlFile, Type targetClass, PreferenceData instance) {
      // xmlFile and targetClass must be non-null; only an empty name is rejected with
      // ArgumentException. The store is scoped per user and per assembly, so
      // CreateFromIsoStorageXML finds the file only under the same scope and name.
      IsolatedStorageFile   local_IsoStore = null;
      IsolatedStorageFileStream  local_Stream = null;
      string                local_strErrMsg = null;

      // Test inputs.
      if (xmlFile.Length == 0) {
        throw new ArgumentException("Invalid data file name.", "xmlFile"); 
      } 
      // Test for class match type.
      if (targetClass != typeof(PreferenceData) && !targetClass.IsSubclassOf(typeof(PreferenceData))) {
        local_strErrMsg = String.Format(CultureInfo.InvariantCulture, "Invalid class. Not sub class of {0}", typeof(PreferenceData).ToString());
        throw new ArgumentException(local_strErrMsg, "targetClass");
      }

      // Test for runtime object.
      if (instance == null) {
        throw new ArgumentNullException("instance");
      }

      // FileMode.Create truncates an existing file, so a shorter document leaves none of the old
      // bytes. Any failure from here on is traced and swallowed. The caller cannot tell from this
      // method whether the file was written.
      try {

        // Get the IsolatedStorage for Assembly and User.
        local_IsoStore =  IsolatedStorageFile.GetStore(
          IsolatedStorageScope.Assembly | 
          IsolatedStorageScope.User, null,null);

        // Create stream to the preferences data file.
        local_Stream  =
          new IsolatedStorageFileStream(
          xmlFile,
          FileMode.Create,
          local_IsoStore);

        // Create a XmlSerializer for the DataObject.
        XmlSerializer x = new XmlSerializer(targetClass);
                   
        // Serialize the object to the file stream.
        x.Serialize(local_Stream, instance);

      } catch (Exception e) {
        
        // trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** SerializeToIsoStorageXML serialization exception: {0}\n", 
          e.Message);

      } finally {
        // Close the stream.
        if (local_Stream != null) local_Stream.Close();
        // The stream is closed before the store that owns it is disposed.
        if (local_IsoStore != null) local_IsoStore.Dispose();
      }
    }


    /// <summary>
    /// Deserialize the preferences data object from the Isolated Storage 
    /// special folder for the user
    /// (i.e. c:\Documents and Settings\User\Local Settings\Application Data\ )
    /// </summary>
    /// <param name="xmlFile">filename of XML file of serialized Preferences data.</param>
    /// <param name="targetClass"> Serializable Class being instatiated.</param> 
    /// <returns>Instance of the preferences object created form stream.</returns>
    protected static PreferenceData CreateFromIsoStorageXML(string xmlFile, Type targetClass) {
      // This never returns null. A read or parse failure leaves the result null, and
      // ValidateOrCreateDefault builds a default instance. Only the argument checks and validation
      // errors reach the caller. With FileMode.OpenOrCreate a missing file is created empty;
      // deserializing it throws, and the general catch traces that before a default is built.
      PreferenceData              local_retVal = null;
      IsolatedStorageFile        local_IsoStore = null;
      IsolatedStorageFileStream  local_Stream = null;
      string                     local_strErrMsg;

      // Test inputs.
      if (xmlFile.Length == 0) {
        throw new ArgumentException("Invalid data file name", "xmlFile"); 
      } 

      // Test for class match type.
      if (targetClass != typeof(PreferenceData) && !targetClass.IsSubclassOf(typeof(PreferenceData))) {
        local_strErrMsg = String.Format(CultureInfo.InvariantCulture, "Invalid class. Not subclass of {0}", typeof(PreferenceData).ToString());
        throw new ArgumentException(local_strErrMsg, "targetClass");
      }

      // Deserialize
      try {

        // Get the IsolatedStorage for Assembly and User.
        local_IsoStore =  IsolatedStorageFile.GetStore(
          IsolatedStorageScope.Assembly | 
          IsolatedStorageScope.User, null,null);

        // Open the file stream.
        local_Stream =
          new IsolatedStorageFileStream(
          xmlFile,
          FileMode.OpenOrCreate,
          local_IsoStore);

        // Create a XmlSerializer for the targetClass.
        XmlSerializer x = new XmlSerializer(targetClass);
                   
        // Deserialized the object from the stream.
        local_retVal = (PreferenceData) x.Deserialize(local_Stream);

      } catch (FileNotFoundException) {

        // Trace exception.
        System.Diagnostics.Trace.WriteLineIf(
          true, 
          "\n   *** CreateFromIsoStorageXML {0} not found, create default object\n", 
          xmlFile);

      } catch (Exception e) {

        // Trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** CreateFromIsoStorageXML deserialization exception: {0}\n", 
          e.Message);

      } finally {
        // Close the stream.
        if (local_Stream != null) local_Stream.Close();
        if (local_IsoStore != null) local_IsoStore.Dispose();
      }

      // Validate object.
      try {
        local_retVal = ValidateOrCreateDefault(local_retVal, targetClass);

      } catch (Exception e) {
        
        // trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** CreateFromIsoStorageXML validation exception: {0}\n", 
          e.Message);

        // Re-throw
        throw (e);
      }

      // return reference to object.
      return (local_retVal);
    }


    /// <summary>
    /// Serialize the preferences object to path. 
    /// </summary>
    /// <param name="xmlFile">XML filename.</param>
    /// <param name="targetClass"> Serializable Class being instatiated.</param> 
    /// <param name="instance">Must pass instance of preferences object. Note that 
    /// this must be the same object that was passed (i.e. this).</param> 
    /// <remarks>
    /// Requires Read and Append permissions to the target path.
    /// </remarks>
    protected static void SerializeToPathXML(string xmlFile, Type targetClass, PreferenceData instance) {
      // xmlFile and targetClass must be non-null; only an empty name is rejected.
      TextWriter  local_Writer = null;
      string      local_strErrMsg = null;

      // Test inputs.
      if (xmlFile.Length == 0) {
        throw new ArgumentException("Invalid data file name.", "xmlFile"); 
      } 
      // Test for class match type.
      if (targetClass != typeof(PreferenceData) && !targetClass.IsSubclassOf(typeof(PreferenceData))) {
        local_strErrMsg = String.Format(CultureInfo.InvariantCulture, "Invalid class. Not sub class of {0}", typeof(PreferenceData).ToString());
        throw new ArgumentException(local_strErrMsg, "targetClass");
      }

      // Test for runtime object.
      if (instance == null) {
        throw new ArgumentNullException("instance");
      }

      // StreamWriter(path) replaces any existing file. Only ArgumentException is caught, so IO,
      // access and XmlSerializer errors reach the caller. The finally still closes the writer.
      try {

        // Create a XmlSerializer for the DataObject.
        XmlSerializer x = new XmlSerializer(targetClass);

        // Create Stream
        local_Writer = new StreamWriter(xmlFile);
                           
        // Serialize the object to the file stream.
        x.Serialize(local_Writer, instance);

      } catch (ArgumentException e) {

        // trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** SerializeToPathXML serialization exception: {0}\n", 
          e.Message);

      } finally {
        // Close the stream.
        if (local_Writer != null) local_Writer.Close();
      }

    }


    /// <summary>
    /// Deserialize the preferences data object file at the specified path.
    /// </summary>
    /// <param name="xmlFile">filename of XML file of serialized Preferences data.</param>
    /// <param name="targetClass"> Serializable Class being instatiated.</param> 
    /// <returns>Instance of the preferences object created form stream.</returns>
    protected static PreferenceData CreateFromPathXML(string xmlFile, Type targetClass) {
      // This never returns null. A missing file takes the FileNotFoundException branch. A missing
      // folder, malformed XML or a root element of another type fall into the general catch. Each
      // case ends with a default instance from ValidateOrCreateDefault.
      PreferenceData local_retVal = null;
      TextReader      local_Stream = null;
      string          local_strErrMsg;

      // Test inputs.
      if (xmlFile.Length == 0) {
        throw new ArgumentException("Invalid data file name", "xmlFile"); 
      } 

      // Test for class match type.
      if (targetClass != typeof(PreferenceData) && !targetClass.IsSubclassOf(typeof(PreferenceData))) {
        local_strErrMsg = String.Format(CultureInfo.InvariantCulture, "Invalid class. Not subclass of {0}", typeof(PreferenceData).ToString());
        throw new ArgumentException(local_strErrMsg, "targetClass");
      }

      // Deserialize
      try {

        // Create Reader.
        local_Stream = new StreamReader(xmlFile);

        // Create a XmlSerializer for the targetClass.
        XmlSerializer x = new XmlSerializer(targetClass);
                   
        // Deserialized the object from the stream.
        local_retVal = (PreferenceData) x.Deserialize(local_Stream);

      } catch (FileNotFoundException) {

        // Trace exception.
        System.Diagnostics.Trace.WriteLineIf(
          true, 
          "\n   *** CreateFromPathXML {0} not found, create default object\n", 
          xmlFile);

      } catch (Exception e) {

        // Trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** CreateFromPathXML deserialization exception: {0}\n", 
          e.Message);

      } finally {
        // Close the stream.
        if (local_Stream != null) local_Stream.Close();
      }

      // Validate object.
      try {
        local_retVal = ValidateOrCreateDefault(local_retVal, targetClass);

      } catch (Exception e) {
        
        // trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** CreateFromPathXML validation exception: {0}\n", 
          e.Message);

        // Re-throw
        throw (e);
      }

      // return reference to object.
      return (local_retVal);
    }

    /// <summary>
    /// Serialize the preferences object to the location of the user's
    /// isolated storage specified by the binFile param.
    /// </summary>
    /// <param name="binFile">Bin filename.</param>
    /// <param name="targetClass"> Serializable Class being instatiated.</param> 
    /// <param name="instance">Must pass instance of preferences object. Note that 
    /// this must be the same object that was passed (i.e. this).</param> 
    protected static void SerializeToIsoStorageBinary(string binFile, Type targetClass, 
      PreferenceData instance ) {

      // Unlike the XML variants, a null binFile is rejected with ArgumentNullException rather than
      // failing on Length.
      IsolatedStorageFile         local_IsoStore = null;
      IsolatedStorageFileStream   local_Stream = null;
      string                      local_strErrMsg = null;

      // Test inputs.
      if (binFile == null) {
        throw new ArgumentNullException("binFile", "PreferenceData.SerializeToIsoStorageBinary"); 
      }
      if (binFile.Length == 0) {
        throw new ArgumentException("PreferenceData.SerializeToIsoStorageBinary: Invalid data file name.", "binFile"); 
      } 
      // Test for class match type.
      if (targetClass != typeof(PreferenceData) && !targetClass.IsSubclassOf(typeof(PreferenceData))) {
        local_strErrMsg = String.Format(CultureInfo.InvariantCulture, "PreferenceData.SerializeToIsoStorageBinary: Invalid class. Not an instance or sub class of {0}", typeof(PreferenceData).ToString());
        throw new ArgumentException(local_strErrMsg, "targetClass");
      }
      // Test for runtime object.
      if (instance == null) {
        throw new ArgumentNullException("instance", "PreferenceData.SerializeToIsoStorageBinary");
      }



      // BinaryFormatter needs the runtime type of instance, and every object it references, to be
      // serializable. Otherwise it throws SerializationException, which is traced and swallowed
      // like every failure here.
      try {
        // Get the IsolatedStorage for Assembly and User.
        local_IsoStore =  IsolatedStorageFile.GetStore(
          IsolatedStorageScope.Assembly | 
          IsolatedStorageScope.User, null,null);

        // Create stream to the preferences data file.
        local_Stream  =
          new IsolatedStorageFileStream(binFile,
          FileMode.OpenOrCreate,
          local_IsoStore);

        // Create binary IFormatter.
        BinaryFormatter formatter = new BinaryFormatter();
                   
        // Serialize the object to the file stream.
        formatter.Serialize(local_Stream, instance);

      } catch (Exception e) {
        
        // trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** PreferenceData.SerializeToIsoStorageBinary serialization exception: {0}\n", 
          e.Message);

      } finally {
        // Close the stream.
        if (local_Stream != null) local_Stream.Close();
        if (local_IsoStore != null) local_IsoStore.Dispose();
      }

      return;
    }


    /// <summary>
    /// Deserialize the preferences data object from the Isolated Storage 
    /// special folder for the user
    /// (i.e. c:\Documents and Settings\User\Local Settings\Application Data\ )
    /// </summary>
    /// <param name="binFile">Bin filename of serialized Preferences data.</param>
    /// <param name="targetClass"> Serializable Class being instatiated.</param> 
    /// <returns>Instance of the preferences object created form stream.</returns>
    protected static PreferenceData CreateFromIsoStorageBinary(string binFile, Type targetClass) {

      // This never returns null. FileMode.OpenOrCreate creates an empty file when none exists.
      // Deserialize throws on it, the general catch traces that, and a default is built below.
      PreferenceData  local_retVal = null;
      IsolatedStorageFile         local_IsoStore = null;
      IsolatedStorageFileStream   local_Stream = null;
      string                      local_strErrMsg;

      // Test inputs.
      if (binFile == null) {
        throw new ArgumentNullException("binFile", "PreferenceData.CreateFromIsoStorageBinary"); 
      }

      if (binFile.Length == 0) {
        throw new ArgumentException("PreferenceData.CreateFromIsoStorageBinary: Invalid data file name", "binFile"); 
      } 

      // Test for class match type.
      if (targetClass != typeof(PreferenceData) && !targetClass.IsSubclassOf(typeof(PreferenceData))) {
        local_strErrMsg = String.Format(CultureInfo.InvariantCulture, "PreferenceData.CreateFromIsoStorageBinary: Invalid class. Not subclass of {0}", typeof(PreferenceData).ToString());
        throw new ArgumentException(local_strErrMsg, "targetClass");
      }


      // Deserialize
      try {

        // Get the IsolatedStorage for Assembly and User.
        local_IsoStore =  IsolatedStorageFile.GetStore(
          IsolatedStorageScope.Assembly | 
          IsolatedStorageScope.User, null,null);

        // Open the file stream.
        local_Stream =
          new IsolatedStorageFileStream(
          binFile,
          FileMode.OpenOrCreate,
          local_IsoStore);

        // Create IFormatter.
        BinaryFormatter formatter = new BinaryFormatter();
        // The binder limits which types the stream may name. Any other type throws
        // SerializationException, and the result becomes a default instance. A preference class
        // with fields of types outside that set can be saved, but it always loads back as a
        // default.
        formatter.Binder = new PreferenceDataBinder(targetClass);
                   
        // Deserialized the object from the stream.
        local_retVal = (PreferenceData) formatter.Deserialize(local_Stream);

      } catch (FileNotFoundException) {

        // Trace exception.
        System.Diagnostics.Trace.WriteLineIf(
          true, 
          "\n   *** CreateFromIsoStorageXML {0} not found, create default object\n", 
          binFile);

      } catch (Exception e) {

        // Trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** CreateFromIsoStorageXML deserialization exception: {0}\n", 
          e.Message);

      } finally {
        // Close the stream.
        if (local_Stream != null) local_Stream.Close();
        if (local_IsoStore != null) local_IsoStore.Dispose();
      }

      // Validate object.
      try {
        local_retVal = ValidateOrCreateDefault(local_retVal, targetClass);

      } catch (Exception e) {
        
        // trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** CreateFromIsoStorageXML validation exception: {0}\n", 
          e.Message);

        // Re-throw
        throw (e);
      }

      // return reference to object.
      return (local_retVal);
    }

    /// <summary>
    /// Serialize the preferences object to path. 
    /// </summary>
    /// <param name="binFile">bin filename.</param>
    /// <param name="targetClass"> Serializable Class being instatiated.</param> 
    /// <param name="instance">Must pass instance of preferences object. Note that 
    /// this must be the same object that was passed (i.e. this).</param> 
    /// <remarks>
    /// Requires Read and Append permissions to the target path.
    /// </remarks>
    protected static void SerializeToPathBinary(string binFile, Type targetClass, 
      PreferenceData instance) {
      FileStream  local_Stream = null;
      string      local_strErrMsg = null;

      // Test inputs.
      if (binFile == null) {
        throw new ArgumentNullException("binFile", "PreferenceData.SerializeToPathBinary"); 
      }
      if (binFile.Length == 0) {
        throw new ArgumentException("PreferenceData.SerializeToPathBinary: Invalid data file name.", "binFile"); 
      } 
      // Test for class match type.
      if (targetClass != typeof(PreferenceData) && !targetClass.IsSubclassOf(typeof(PreferenceData))) {
        local_strErrMsg = String.Format(CultureInfo.InvariantCulture, "PreferenceData.SerializeToPathBinary: Invalid class. Not an instance or sub class of {0}", typeof(PreferenceData).ToString());
        throw new ArgumentException(local_strErrMsg, "targetClass");
      }

      // Test for runtime object.
      if (instance == null) {
        throw new ArgumentNullException("instance", "PreferenceData.SerializeToPathBinary");
      }

      // Only ArgumentException is caught. IO and serialization errors reach the caller once the
      // finally has closed the stream.
      try {

        // Create File Stream.
        local_Stream = new FileStream(binFile, FileMode.OpenOrCreate);

        // Create Binary Formatter.
        BinaryFormatter formatter = new BinaryFormatter();
                           
        // Serialize the object to the file stream.
        formatter.Serialize(local_Stream, instance);

      } catch (ArgumentException e) {

        // trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** PreferenceData.SerializeToPathBinary: serialization exception: {0}\n", 
          e.Message);

      } finally {
        // Close the stream.
        if (local_Stream != null) local_Stream.Close();
      }
      return;
    }


    /// <summary>
    /// Deserialize the preferences data object file at the specified path.
    /// </summary>
    /// <param name="binFile">Bin filename of serialized Preferences data.</param>
    /// <param name="targetClass"> Serializable Class being instatiated.</param> 
    /// <returns>Instance of the preferences object created form stream.</returns>
    protected static PreferenceData CreateFromPathBinary(string binFile, Type targetClass) {

      // FileMode.Open makes a missing file throw FileNotFoundException, which is traced. The
      // result is then a default instance, never null.
      PreferenceData  local_retVal = null;
      FileStream local_Stream = null;
      string                      local_strErrMsg;

      // Test inputs.
      if (binFile == null) {
        throw new ArgumentNullException("binFile", "PreferenceData.CreateFromPathBinary"); 
      }

      if (binFile.Length == 0) {
        throw new ArgumentException("PreferenceData.CreateFromPathBinary: Invalid data file name", "binFile"); 
      } 

      // Test for class match type.
      if (targetClass != typeof(PreferenceData) && !targetClass.IsSubclassOf(typeof(PreferenceData))) {
        local_strErrMsg = String.Format(CultureInfo.InvariantCulture, "PreferenceData.CreateFromPathBinary: Invalid class. Not subclass of {0}", typeof(PreferenceData).ToString());
        throw new ArgumentException(local_strErrMsg, "targetClass");
      }

      // Deserialize
      try {

        // Create File Stream.
        local_Stream = new FileStream(binFile, FileMode.Open);

        // Create Binary Formatter.
        BinaryFormatter formatter = new BinaryFormatter();
        // This applies the same type restriction as CreateFromIsoStorageBinary.
        formatter.Binder = new PreferenceDataBinder(targetClass);
                   
        // Deserialized the object from the stream.
        local_retVal = (PreferenceData) formatter.Deserialize(local_Stream);

      } catch (FileNotFoundException) {

        // Trace exception.
        System.Diagnostics.Trace.WriteLineIf(
          true, 
          "\n   *** PreferenceData.CreateFromPathBinary: {0} not found, create default object\n", 
          binFile);

      } catch (Exception e) {

        // Trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** PreferenceData.CreateFromPathBinary: deserialization exception: {0}\n", 
          e.Message);

      } finally {
        // Close the stream.
        if (local_Stream != null) local_Stream.Close();
      }

      // Validate object.
      try {
        local_retVal = ValidateOrCreateDefault(local_retVal, targetClass);

      } catch (Exception e) {
        
        // trace exception.
        System.Diagnostics.Trace.WriteLineIf(true, 
          "\n   *** PreferenceData.CreateFromPathBinary: validation exception: {0}\n", 
          e.Message);

        // Re-throw
        throw (e);
      }

      // return reference to object.
      return (local_retVal);
    }

    #endregion 

    #region private methods

    /// <summary>
    /// Determine if the target is null or fails the object validation method and
    /// returns a default instance of the target object.
    /// </summary>
    /// <param name="target">PreferenceData object to be tested.</param>
    /// <param name="targetClass">Must be type PreferenceData or subclass instance type.</param>
    /// <returns>Target instance if valid or a default instance.</returns>
    private static PreferenceData ValidateOrCreateDefault(PreferenceData target, Type targetClass) {
     // A null target, or one whose Validate() returns false, is replaced by a new targetClass
     // instance, which is not itself validated. Activator.CreateInstance needs targetClass to be
     // non-abstract with a public parameterless constructor, and throws otherwise. The loaders
     // trace and rethrow that exception.
     PreferenceData local_retVal = null;

     // Test for NULL instance.
     if (target != null) {
       if (target.Validate()) {
         local_retVal = target;
       } else {
         local_retVal = (PreferenceData) Activator.CreateInstance(targetClass);
       }
     } else {
       local_retVal = (PreferenceData) Activator.CreateInstance(targetClass);
     }

     // Return reference to PreferenceData Object.
     return (local_retVal);
    }

    /// <summary>
    /// Restricts binary deserialization to the preference classes and plain system types.
    /// </summary>
    private sealed class PreferenceDataBinder : SerializationBinder {
      private readonly Type _targetClass;

      public PreferenceDataBinder(Type targetClass) {
        _targetClass = targetClass;
      }

      public override Type BindToType(string assemblyName, string typeName) {
        // throwOnError is false, so a type name that cannot be resolved yields null and ends at
        // the SerializationException below.
        Type local_Type = Type.GetType(String.Format(CultureInfo.InvariantCulture, "{0}, {1}", typeName, assemblyName), false);
        if (local_Type != null) {
          // Types from the preference class's own assembly or from this library's assembly pass
          // without further checks.
          if (local_Type.Assembly == _targetClass.Assembly || local_Type.Assembly == typeof(PreferenceData).Assembly) {
            return (local_Type);
          }
          // From the core library, only non-delegate types whose namespace is exactly System,
          // System.Collections or System.Collections.Generic pass. DelegateSerializationHolder is
          // excluded by name because delegates are written to the stream through it. Types from
          // System.IO, System.Reflection or System.Collections.Specialized are rejected.
          if (local_Type.Assembly == typeof(object).Assembly
              && !typeof(Delegate).IsAssignableFrom(local_Type)
              && local_Type.FullName != "System.DelegateSerializationHolder"
              && (local_Type.Namespace == "System" || local_Type.Namespace == "System.Collections" || local_Type.Namespace == "System.Collections.Generic")) {
            return (local_Type);
          }
        }
        // This is thrown inside Deserialize, where the loaders' general catch turns it into a
        // default instance.
        throw new SerializationException(String.Format(CultureInfo.InvariantCulture, "Type {0} is not allowed.", typeName));
      }
    }

    #endregion 
  }
}
