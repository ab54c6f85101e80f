using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using Timer = System.Windows.Forms.Timer;

namespace IXVEVO.CUE.Gallery.ImageVault
{
    /// <summary>
    /// Settings stored for ImageVault
    /// </summary>
    public class AppSettings : IDisposable
    {
        // Storage file name;
        private string settingsFilename = null;

        // Stored settings
        private Hashtable settings = new Hashtable();

        // Dirty flag means that the store may have been written since the last sync
        private bool dirty = false;

        /// Timer for the settings at expire 
        private Timer saveSettingsTimer = null;
        private Mutex ImageVaultLock = null;

        /// <summary>
        /// Setting object for the Asset Vault
        /// </summary>
        /// <param name="filename"></param>
        public AppSettings(String filename)
        {
            FileInfo fileInfo = new System.IO.FileInfo(filename);
            // create a mutex and acquire it
            ImageVaultLock = new Mutex(false, "HPGallery:" + fileInfo.Name); ;
            ImageVaultLock.WaitOne();

            settingsFilename = filename;
            LoadSettings();

            saveSettingsTimer = new Timer();
            saveSettingsTimer.Interval = 3000;
            saveSettingsTimer.Enabled = true;
            saveSettingsTimer.Tick += new EventHandler(SaveSettingsEvent);

            ImageVaultLock.ReleaseMutex();

        }   // constructor

        /// <summary>
        /// Disposes of the Asset Vault setting object
        /// </summary>
        public void Dispose()
        {
            try
            {
                saveSettingsTimer.Enabled = false;
                saveSettingsTimer.Tick -= new EventHandler(SaveSettingsEvent);

                if (File.Exists(settingsFilename))
                {
                    SaveSettings();
                }

                ImageVaultLock.Close();
            }
            catch (Exception x)
            {
                System.Diagnostics.Trace.WriteLine("ImageVault ~AppSettings exception: " + x.Message);
            }
        }

        /// <summary>
        /// Distructor
        /// </summary>
        ~AppSettings()
        {
            Dispose();
        }

        private void SaveSettingsEvent(object sender, EventArgs e)
        {
            SaveSettings();
        }

        // Load settings from storage
        private void LoadSettings()
        {

            if (File.Exists(settingsFilename))
            {
                // Open the file containing the data that we want to deserialize.
                FileStream fs = new FileStream(settingsFilename, FileMode.Open);
                IFormatter formatter = new BinaryFormatter();
                int count = 0;
                bool useCompatibilityMode = false;

                try
                {
                    count = (int)(formatter.Deserialize(fs));
                    for (int i = 0; i < count; i++)
                    {
                        settings[(string)(formatter.Deserialize(fs))] = formatter.Deserialize(fs);
                    }
                    fs.Close();
                    dirty = false;
                }
                catch (Exception e)
                {
                    useCompatibilityMode = true;
                    System.Diagnostics.Trace.WriteLine("AppSettings.LoadSettings: Use binder for compatibility - file: " + settingsFilename + " Message: " + e.Message);
                }

                if (useCompatibilityMode)
                {
                    try
                    {
                        try
                        {
                            fs.Close();
                        }
                        catch
                        {
                        }

                        // Open the file containing the data that we want to deserialize.
                        fs = new FileStream(settingsFilename, FileMode.Open);
                        formatter = new BinaryFormatter();
                        formatter.Binder = new AssetVaultDeserializationBinder();

                        count = (int)(formatter.Deserialize(fs));
                        for (int i = 0; i < count; i++)
                        {
                            settings[(string)(formatter.Deserialize(fs))] = formatter.Deserialize(fs);
                        }
                        fs.Close();
                        dirty = false;
                    }
                    catch
                    {
                        dirty = true;
                    }
                }
            }

        }   // LoadSettings

        // Save Settings to storage
        private void SaveSettings()
        {
            try
            {
                if (dirty)
                {
                    ImageVaultLock.WaitOne();

                    FileStream fs = null;
                    try
                    {
                        // Open a file and serialize the object into it in binary format.
                        fs = new FileStream(settingsFilename, FileMode.Create);
                        IFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(fs, settings.Count);
                        foreach (string s in settings.Keys)
                        {
                            formatter.Serialize(fs, s);
                            formatter.Serialize(fs, settings[s]);
                        }

                        // Close the file.
                        fs.Close();
                        dirty = false;
                    }
                    finally
                    {
                        if (fs != null)
                        {
                            fs.Close();
                        }
                        ImageVaultLock.ReleaseMutex();
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Exception: " + e.Message);
            }
        }   // SaveSettings

        /// <summary>
        /// Vault key information for an asset 
        /// </summary>
        public object this[string key]
        {
            get
            {
                ImageVaultLock.WaitOne();
                object o = settings[key];
                ImageVaultLock.ReleaseMutex();
                return (o);
            }
            set
            {
                ImageVaultLock.WaitOne();
                settings[key] = value;
                dirty = true;
                ImageVaultLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Determines if the setting object already has an Vault key attached
        /// to the asset name
        /// </summary>
        /// <param name="assetKey">The Vault key to query</param>
        /// <returns>true if Vault is already assiciated with the file</returns>
        public bool Contains(string assetKey)
        {
            bool contains = false;

            try
            {
                contains = settings.Contains(assetKey);
            }
            catch
            {
            }

            return contains;
        }

        /// <summary>
        /// Add an asset to the Vault key database
        /// </summary>
        /// <param name="vaultKey">The storage Vault key for the asset</param>
        /// <param name="assetInfo">The asset and its information</param>
        public void Add(string vaultKey, AssetInfo assetInfo)
        {
            try
            {
                ImageVaultLock.WaitOne();
                settings.Add(vaultKey, assetInfo);
                dirty = true;
            }
            catch
            {
                throw;
            }
            finally
            {
                ImageVaultLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Clears the settings object.
        /// </summary>
        public void Clear()
        {
            settings.Clear();
            dirty = true;
        }

        /// <summary>
        /// Removes a specific key from the setting object.
        /// </summary>
        /// <param name="key">Key to remove</param>
        public void Remove(string key)
        {
            try
            {
                ImageVaultLock.WaitOne();
                settings.Remove(key);
                dirty = true;
                ImageVaultLock.ReleaseMutex();
            }
            catch
            {
            }
        }   // Remove

        /// <summary>
        /// Gets enumerator to the inner structure
        /// </summary>
        /// <returns>Inner enumerator</returns>
        public IDictionaryEnumerator GetEnumerator()
        {
            return settings.GetEnumerator();
        }

        /// <summary>
        /// Count of settings
        /// </summary>
        public int Count
        {
            get { return settings.Count; }
        }

        /// <summary>
        /// Collection of keys
        /// </summary>
        public ICollection Keys
        {
            get { return settings.Keys; }
        }

        /// <summary>
        /// Reloads the settings from the file 
        /// associated with this setting object
        /// </summary>
        public void Reload()
        {
            LoadSettings();
        }

    }   // AppSetting class
}
