using System;
using System.IO;

namespace IXVEVO.CUE.Gallery.ImageVault
{
    /// <summary>
    /// Stores asset information.
    /// </summary>
    [Serializable]
    public sealed class AssetInfo
    {
        private string vaultFilename;
        private string originalPath;
        private uint crc = 0;

        /// <summary>
        /// Constructs an AssetInfo object with a filename that is an asset
        /// </summary>
        /// <param name="filename">A filename to am asset</param>
        public AssetInfo(string filename)
        {
            // FileInfo throws for a null or empty path before the existence check runs.
            FileInfo fi = new FileInfo(filename);
            if (!fi.Exists)
            {
                // Only existing files are accepted; a missing one raises FileLoadException.
                throw new FileLoadException(filename + " doesn't exist!");
            }

            // FullName turns relative input into an absolute path, so the stored path and the
            // vault key never depend on the working directory.
            originalPath = fi.FullName;
            vaultFilename = DigitalNegative.CalcDigitalNegativeFileName(originalPath);

        }   // AssetInfo constructor for a file

        /// <summary>
        /// Retrieves the unique key for this asset for use in the vault.
        /// The vault key is the file name that generated from CRC on the full asset path name. 
        /// The asset path name can be retrieved via the AssetKey property.
        /// </summary>
        public string VaultKey
        {
            get
            {
                return (vaultFilename);
            }
        }

        /// <summary>
        /// Retrieves the asset key for this asset.
        /// The asset key is the full path name of the asset.
        /// </summary>
        public string AssetKey
        {
            get
            {
                // Lowercased with the current culture so keys match regardless of path casing;
                // AssetFileName keeps the original casing.
                return (originalPath.ToLower());
            }
        }

        /// <summary>
        /// Retrieves the CRC of the asset file.
        /// </summary>
        public uint CRC
        {
            get
            {
                return (crc);
            }
        }

        /// <summary>
        /// Retrieves the asset filename.
        /// </summary>
        public string AssetFileName
        {
            get
            {
                return (originalPath);
            }
        }

    }   // AssetInfo class
}
