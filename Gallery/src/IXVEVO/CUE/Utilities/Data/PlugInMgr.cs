namespace IXVEVO.CUE.Utilities.Data {

  using System;
  using System.Globalization;
  using System.Collections;
  using System.IO;
  using System.Reflection;

  /// <summary>
  /// Plug-In Manager class
  /// </summary>
  /// <remarks> 
  /// Responsible for loading plug-in data objects. Manages a map of plug-in
  /// config obejcts.
  /// </remarks>
  public class PlugInMgr {

    #region Private Properties

    /// <summary>
    /// _plugInDataMap maps PlugInName to its PlugInData, and _plugInObjectCache maps the same names
    /// to created instances. The two are filled independently. Reloading the data map leaves the
    /// cache as it is.
    /// </summary>
    private string           _defaultPlugInName;
    private Hashtable        _plugInDataMap;
    protected Hashtable      _plugInObjectCache;

    #endregion


    #region Public Properties
    /// <summary>
    /// Get/Set Default PlugInName
    /// </summary>
    public string DefaultPlugInName {
      get { return _defaultPlugInName; }
      set { 
        // Hashtable.ContainsKey throws ArgumentNullException for null, so the default name is
        // never null. The check runs only when this setter is used. Replacing or repopulating
        // PlugInDataMap does not check it again.
        if (PlugInDataMap.ContainsKey(value)) {
          _defaultPlugInName = value; 
        } else {
          throw new ArgumentException("Default PlugIn Name Does Not Match a Key in the Map.");
        }
      }
    }


    /// <summary>
    /// Get/Set PlugInDataMap.
    /// </summary>
    public Hashtable PlugInDataMap {
      get { return _plugInDataMap; }
      // Setting a new map leaves DefaultPlugInName and PlugInObjectCache unchanged.
      set { _plugInDataMap = value; }
    }

    /// <summary>
    /// Get/Set PlugInObjectCache
    /// </summary>
    public Hashtable PlugInObjectCache {
       get { return _plugInObjectCache; }
       set { _plugInObjectCache = value; }
    }


    #endregion

    #region Constructor

    /// <summary>
    /// Default Constructor
    /// </summary>
    public PlugInMgr() {
      string local_strMessage = null;
      string local_strClassName = "PlugInMgr";
      string local_strMethodName = "PlugInMgr()";

      // The try/finally only guarantees the END trace, even if an initialisation throws.
      try {
        // Trace Message
        local_strMessage = "S T A R T  Default Constructor.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
        
        // Initialize PlugIn Data Map.
        PlugInDataMap = new Hashtable();

        // Initialize PlugIn Object Cache.
        PlugInObjectCache = new Hashtable();

      } finally {
        // Trace Message
        local_strMessage = "E N D  Default Constructor.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
      }
    }


    #endregion


    #region Public Methods


    /// <summary>
    /// Populate the PlugInDataMap by loading the Plug-In Config XML files into
    /// PlugInData objects. 
    /// </summary>
    /// <param name="folderLoc">Folder where the PlugIn Config XML files are stored.</param>
    /// <param name="filePattern">Search pattern for the XML Config file names.</param>
    /// <param name="plugInDataType">Runtime System.Type of the PlugInData object. 
    /// Must be System.Type of PlugInData or one of its sub-classes.
    /// </param>
    public void PopulatePlugInDataMap(string folderLoc, string filePattern, Type plugInDataType) {

      string      local_strMessage = null;
      string[]    local_strFiles;
      string      local_strFile;

      string      local_strClassName = "PlugInMgr";
      string      local_strMethodName = "PopulatePlugInDataMap()";

      int         local_nCount;
      bool        local_bFirst;
      PlugInData  local_PIData;

      try {

        // Trace Message.
        local_strMessage = "S T A R T  PopulatePlugInDataMap() Method.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Test for Invalid input.
        if (folderLoc == null) {
           throw new ArgumentNullException("PlugIn Folder Location NOT Specified!");
        }

        // Test if Folder Loc is valid.
        if (!Directory.Exists(folderLoc)) { 
          throw new ArgumentException("Invalid PlugIn Folder Location!");
        }

        // test for invalid pattern string.
        if (filePattern == null) {
          throw new ArgumentNullException("PlugIn File Search Pattern NOT Specified");
        }        

        // Test for empty pattern string.
        if (filePattern.Length == 0) {
          throw new ArgumentException("PlugIn File Search Pattern NOT Specified");
        }        

        // Test for Invalid object type.
        if (plugInDataType != typeof(PlugInData) && !plugInDataType.IsSubclassOf(typeof(PlugInData))) {
          // A type outside the PlugInData hierarchy returns quietly before the Clear below, so the
          // previous map stays in place. A null plugInDataType instead throws at IsSubclassOf and
          // is rethrown by the outer catch.
          local_strMessage = "Invalid Plug. Not Sub-Class of PlugInData";
          PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
          return;             
        }
        
        // Clear current contents of the PlugInDataMap.
        PlugInDataMap.Clear();

        // Trace Message.
        local_strMessage = "Get List of Config Files that Match the Search Pattern.";
        // The map has been cleared at this point. If Directory.GetFiles throws, the map stays
        // empty and the exception is rethrown.
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Get List of Filenames that match the search pattern.
        local_strFiles = Directory.GetFiles(folderLoc, filePattern);

        // Trace Message.
        local_strMessage = "Parse XML Config File.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Parse XML config files and create PlugInData objects.
        local_bFirst = true;
        // Directory.GetFiles guarantees no order. That order decides which file gives the default
        // name and which one keeps a duplicate name.
        for (local_nCount=0; local_nCount < local_strFiles.Length; local_nCount++) {
          local_PIData = null;
          local_strFile = local_strFiles[local_nCount];
          try {

            // Each file has its own try. A load failure, or a null or duplicate PlugInName that
            // makes Hashtable.Add throw, is traced and that file is skipped.
            local_PIData = (PlugInData) PlugInData.LoadFromXml(local_strFile, plugInDataType, true);
            if (local_PIData != null) {
              PlugInDataMap.Add(local_PIData.PlugInName, local_PIData);

              // use first name as default.
              if (local_bFirst) {
                // This is set after Add, so the name is already a key and the setter cannot throw.
                // If no file loads, the map stays empty and DefaultPlugInName keeps its earlier
                // value.
                DefaultPlugInName = local_PIData.PlugInName;
                local_bFirst = false;
              }
            }
          } catch (Exception local_ex0) {

            // Trace Message.
            local_strMessage = String.Format(CultureInfo.InvariantCulture, "*** Exception : {0}", local_ex0.Message);
            PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
          }
        }

      } catch (Exception local_ex) {
        
        // Trace Message.
        local_strMessage = String.Format(CultureInfo.InvariantCulture, "*** Exception : {0}", local_ex.Message);
        // Only argument checks and GetFiles failures arrive here. Per-file errors are handled
        // inside the loop.
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Re-throw
        throw (local_ex);
      } finally {

        // Trace Message.
        local_strMessage = "E N D  PopulatePlugInDataMap() Method.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
      }
    }



    /// <summary>
    /// Return reference to a PlugInData object with the given name from the Plug-In Data Map.
    /// </summary>
    /// <param name="plugInName">Name of the PlugIn. (Matches the Attribute ID in the PlugIn XML Config File.)</param>
    /// <returns>Reference to PlugInData object that matches the given ID or null if can't find.</returns>
    public PlugInData GetPlugInDataObject(string plugInName) {

      string       local_strMessage;
      string       local_strClassName = "PlugInMgr";
      string       local_strMethodName = "GetPlugInDataObject()";
      PlugInData   local_PIData;

      try {

        // Trace Message.
        local_strMessage = "S T A R T  GetPlugInDataObject() Method.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Set to default value.
        local_PIData = null;

        // Trace Message.
        local_strMessage = "Test If PlugIn Name Is In Map.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Test if PlugIn Name Exists.
        if (!PlugInDataMap.Contains(plugInName)) {

          // Build error message.
          local_strMessage = String.Format(CultureInfo.InvariantCulture, "Unable to Locate PlugIn {0}!", plugInName);
          // This is thrown only to reach the catch below, so callers get null, not an exception. A
          // null name takes the same path, because Hashtable.Contains throws
          // ArgumentNullException, a subclass of ArgumentException.
          throw new ArgumentException(local_strMessage);
        }

        // Trace Message.
        local_strMessage = "Get PlugInData Object From Map.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Get the PlugInData Object.
        local_PIData = (PlugInData) PlugInDataMap[plugInName];

        // Return reference.
        return (local_PIData);

      } catch (ArgumentException local_ex1) {

        // Trace Message.
        local_strMessage = String.Format(CultureInfo.InvariantCulture, "*** Argument Exception: {0}", local_ex1.Message);
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        return (null);  

      } finally {
        
        // Trace Message.
        local_strMessage = "E N D  GetPlugInDataObject() Method.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
      }

    }

    /// <summary>
    /// Return reference to instance of the PlugInObject with the matching ID. Will
    /// Get the PlugInData object with the ID key, use the information in the PlugInData 
    /// object to load the PlugIn Delegate Assembly Library and instantiate an instance
    /// of the Object. All PlugIn objects must be sub-classes of the PlugInObjectBase object.
    /// <remarks>
    /// This method loads the .Net assembly library and instantiate an instance of the PlugIn
    /// Object.    
    /// </remarks>
    /// </summary>
    /// <param name="plugInName">Name of the PlugIn Library.</param>
    /// <returns>Reference to PlugIn Object instance or null on error.</returns>
    public object GetPlugInInstance(string plugInName) {

      object          local_PlugInObject;
      PlugInData      local_PlugInData;
      string          local_strMessage;
      string          local_strClassName = "PlugInMgr";
      string          local_strMethodName = "GetPlugInInstance()";

      try {

        // Trace Message.
        local_strMessage = "S T A R T  GetPlugInInstance() Method.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Test Input.
        if (plugInName == null) {
          // This is checked before the cache lookup, since Hashtable.Contains rejects a null key.
          // Like every failure in this method, it ends in the outer catch and a null return.
          throw new ArgumentException("Invalid PlugIn Name (ID)");
        }

        // Trace Message.
        local_strMessage = "Check If Object Is Already Cached In PlugInObjectCache.";
        // A cached instance is returned as is and shared by all callers, even after
        // PopulatePlugInDataMap has reloaded the data map. Nothing in this class removes entries.
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Check if in PlugInObject Cache.
        if (PlugInObjectCache.Contains(plugInName)) {
          
          // Trace Message.
          local_strMessage = "Retrieve PlugIn Object From Cache Map.";
          PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

          // Retrieve from map.
          local_PlugInObject = PlugInObjectCache[plugInName];

          // Trace Message.
          local_strMessage = "Return Reference to PlugIn Object.";
          PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

          // Return reference.
          return(local_PlugInObject);
        }

        try {

          // Trace Message.
          local_strMessage = "Get PlugInData Object.";
          PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

          // Get PlugInData Object.
          local_PlugInData = GetPlugInDataObject(plugInName);
          // GetPlugInDataObject reports a missing or null name as null rather than throwing.
          if (local_PlugInData == null) {

            // Trace Message.
            local_strMessage = String.Format(CultureInfo.InvariantCulture, "*** Unable to get PlugIn Data Object for PlugIn Name = {0}", plugInName);
            PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
            return (null);
                     
          }

        } catch (Exception local_ex0) {

          // Trace Message.
          local_strMessage = String.Format(CultureInfo.InvariantCulture, "*** Exception: {0}", local_ex0.Message);
          PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

          // Return failure.
          return (null);
        }

        try {
          
          // Create the PlugInObject.
          local_PlugInObject = local_PlugInData.CreateInstance();
          if (local_PlugInObject == null) {

            // Trace Message.
            local_strMessage = "*** Unable to Create Instance of PlugIn Object";
            PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
            return (null);
       
          }

        } catch (Exception local_ex1) {

          // Trace Message.
          local_strMessage = String.Format(CultureInfo.InvariantCulture, "*** Exception: {0}", local_ex1.Message);
          PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
          
          // Return failure.
          return (null);

        }

        // Trace Message.
        local_strMessage = "Add PlugIn Object To Cache Map.";
        // Only non-null instances are cached, so a failed creation is tried again on the next
        // call.
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Cache PlugIn Library Object.
        PlugInObjectCache.Add(plugInName, local_PlugInObject);

        // Trace Message.
        local_strMessage = "Return Reference to PlugIn Object.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);

        // Return results.
        return (local_PlugInObject);

      } catch (Exception local_ex) {

        // Trace Message.
        local_strMessage = String.Format(CultureInfo.InvariantCulture, "*** Exception: {0}", local_ex.Message);
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
        
        // This is also reached if the cache Add throws. The caller gets null instead of an
        // exception.
        return (null);  
      } finally {
        
        // Trace Message.
        local_strMessage = "E N D  GetPlugInInstance() Method.";
        PlugInMgrTrace.TraceMsg(local_strClassName, local_strMethodName, local_strMessage);
      }
    }

    #endregion
  }
}
