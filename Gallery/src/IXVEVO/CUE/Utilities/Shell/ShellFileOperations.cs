using System;
using System.Text;
using System.Collections.Specialized;
using System.IO;
using IXVEVO.CUE.Utilities.Win32;

namespace IXVEVO.CUE.Utilities.Shell
{
        /// <summary>
        /// Performs File/Folder operations using the native Windows Shell 
        ///  This class provides file operations functionality so that these operations can be easily 
        ///  performed and in the future, modified to include additional functionality.
        ///  
        ///  See the following MSDN link for further information: http://msdn2.microsoft.com/en-us/library/bb762164.aspx
        /// </summary>
	public sealed partial class ShellFileOperations
	{
                /// <summary>
                /// True only while one of the shell calls below is running. Each method sets it on
                /// entry and clears it in a finally block, so it is false again even when the call
                /// throws.
                /// </summary>
                private static bool _Active = false;

		/// <summary>
		/// Every member is static, so instances are never created.
		/// </summary>
		private ShellFileOperations()
		{

		}

                /// <summary>
                /// Gets whether this class is currently performing an operation
                /// </summary>
                public static bool Active
                {
                    // Callers can only read this; only the operation methods in this class change
                    // it.
                    get { return _Active; }
                }

                /// <summary>
                /// Desc : Renames a file/folder using the native Windows Shell 
                /// </summary>
                /// <param name="fileSourceName">Original name of file/folder (FQDN)</param>
                /// <param name="fileNewName">New name of file/folder (FQDN)</param>
                /// <returns>Returns true if the file/folder is successfully renamed.</returns>
                public static bool RenameFile(String fileSourceName, String fileNewName)
                {
                    // Same result rule as MoveFile: false on a non-zero shell result or an
                    // exception.
                    bool returnValue = true;
			try
			{
                                _Active = true;

                                Shell32.SHFILEOPSTRUCT FileOp = new Shell32.SHFILEOPSTRUCT();

				FileOp.wFunc = Convert.ToUInt32(Win32Defs.FileFunc.FO_RENAME);
                                // The shell reads pFrom and pTo as lists in which each name ends
                                // in a null character and the list ends with one more. The '\0'
                                // appended here ends the name, and the null added when the string
                                // is marshaled ends the list. For example, "C:\a.txt" reaches the
                                // shell as "C:\a.txt\0\0".
                                FileOp.pFrom = fileSourceName + '\0';
                                FileOp.pTo = fileNewName + '\0';

                                if (Shell32.SHFileOperation(ref FileOp) != 0)
                                returnValue = false;
			}
			catch
			{
                                returnValue = false;
			}
                        finally
                        {
                            _Active = false;
                        }

                        return returnValue;
                    }

                /// <summary>
                /// Desc : Copies a file from one location to another with file collision handling
                /// </summary>
                /// <param name="sourceName">Original file name (FQDN)</param>
                /// <param name="targetName">Target file name (FQDN)</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <param name="renameOnCollision">Specifies whether to rename files on collision or not</param>
                /// <returns>Returns true if the file name is successfully copied.</returns>
                /// <remarks>
                /// The renameMapping SHNAMEMAPPING array output parameter is only valid if
                /// the fFlags input parameter has the following flag set: SHNAMEMAPPINGFLAGS.SHNAMEMAPPING_EXPORT
                /// </remarks>
                public static bool CopyFile(String sourceName, string targetName, bool confirm, bool renameOnCollision)
                {
                    // No name mappings are requested, so this array stays null and exists only to
                    // fill the ref parameter of the six-argument overload.
                    Shell32.SHNAMEMAPPING[] renameMapping = null;

                    return CopyFile(sourceName, targetName, confirm, renameOnCollision, false, ref renameMapping);
                }

                /// <summary>
                /// Desc : Copies a file from one location to another
                /// </summary>
                /// <param name="sourceName">Original file name (FQDN)</param>
                /// <param name="targetName">Target file name (FQDN)</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <returns>Returns true if the file name is successfully copied.</returns>
                public static bool CopyFile(String sourceName, string targetName, bool confirm)
                {
                    Shell32.SHNAMEMAPPING[] renameMapping = null;

                    return CopyFile(sourceName, targetName, confirm, false, false,  ref renameMapping);
                }                

                /// <summary>
                /// Desc : Copies a file from one location to another
                /// </summary>
                /// <param name="sourceName">Original file name (FQDN)</param>
                /// <param name="targetName">Target file name (FQDN)</param>
                /// <returns>Returns true if the file name is successfully copied.</returns>
		public static bool CopyFile(String sourceName, string targetName)
		{
                    Shell32.SHNAMEMAPPING[] renameMapping = null;

                    // Defaults are confirmation on, no rename on collision and no name mappings.
                    return CopyFile(sourceName, targetName, true, false, false, ref renameMapping);
		}                

                /// <summary>
                /// Copies a group of files into a directory location
                /// </summary>
                /// <param name="fileSourceName">Array of string values that contains file names to move</param>
                /// <param name="directoryTargetName">Name of target directory</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <param name="renameOnCollision">Specifies whether to rename files on collision or not</param>
                /// <param name="wantNameMappings">Indicates whether the name mapping should be created</param>
                /// <param name="nameMappings">Output array containing source and target file names</param>
                /// <returns>Returns true if the file names are successfully copied.</returns>
                public static bool CopyFiles(String[] fileSourceName, string directoryTargetName, bool confirm, bool renameOnCollision, bool wantNameMappings, ref Shell32.SHNAMEMAPPING[] nameMappings)
                {
                    // A null or empty list counts as success, and no shell call is made.
                    if (((fileSourceName == null)) || (fileSourceName.Length == 0))
                        return true;

                    StringBuilder builder = new StringBuilder();

                    // Each name gets its own terminator, so {"C:\a", "C:\b"} becomes
                    // "C:\a\0C:\b\0". An empty or null entry puts two nulls in a row, which the
                    // shell reads as the end of the list, so any names after it are not processed.
                    for (int i = 0; i < fileSourceName.Length; i++)
                    {
                        builder.Append(fileSourceName[i]);
                        builder.Append("\0");
                    }

                    // The whole list goes through the single-file overload as one pFrom string,
                    // and every source is copied into the one target directory.
                    return CopyFile(builder.ToString(), directoryTargetName, confirm, renameOnCollision, wantNameMappings, ref nameMappings);
                }                

                /// <summary>
                /// Copies a group of files into a directory location
                /// </summary>
                /// <param name="fileSourceName">Array of string values that contains file names to move</param>
                /// <param name="directoryTargetName">Name of target directory</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <param name="renameOnCollision">Specifies whether to rename files on collision or not</param>
                /// <returns>Returns true if the file names are successfully copied.</returns>
                public static bool CopyFiles(String[] fileSourceName, string directoryTargetName, bool confirm, bool renameOnCollision)
                {
                    Shell32.SHNAMEMAPPING[] renameMapping = null;

                    return CopyFiles(fileSourceName, directoryTargetName, confirm, renameOnCollision, false, ref renameMapping);
                }

                /// <summary>
                /// Copies a group of files into a directory location
                /// </summary>
                /// <param name="fileSourceName">Array of string values that contains file names to move</param>
                /// <param name="directoryTargetName">Name of target directory</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <returns>Returns true if the file names are successfully copied.</returns>
                public static bool CopyFiles(String[] fileSourceName, string directoryTargetName, bool confirm)
                {
                    Shell32.SHNAMEMAPPING[] renameMapping = null;

                    return CopyFiles(fileSourceName, directoryTargetName, confirm, false, false, ref renameMapping);
                }

                /// <summary>
                /// Copies a group of files into a directory location
                /// </summary>
                /// <param name="fileSourceName">Array of string values that contains file names to move</param>
                /// <param name="directoryTargetName">Name of target directory</param>
                /// <returns>Returns true if the file names are successfully copied.</returns>
                public static bool CopyFiles(String[] fileSourceName, string directoryTargetName)
                {
                    Shell32.SHNAMEMAPPING[] renameMapping = null;

                    return CopyFiles(fileSourceName, directoryTargetName, true, false, false, ref renameMapping);
                }

                /// <summary>
                /// Desc : Moves a file from one location to another
                /// </summary>
                /// <param name="sourceName">Original file name (FQDN)</param>
                /// <param name="targetName">Target file name (FQDN)</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <returns>Returns true if the file name is successfully moved.</returns>
                public static bool MoveFile(String sourceName, String targetName, bool confirm)
		{
                    // Starts as success and is cleared only when the shell returns non-zero or the
                    // call throws.
                    bool returnValue = true;

                        try
                        {
                            _Active = true;

                            Shell32.SHFILEOPSTRUCT FileOp = new Shell32.SHFILEOPSTRUCT();

                            FileOp.wFunc = Convert.ToUInt32(Win32Defs.FileFunc.FO_MOVE);

                            // Without confirm, FOF_NOCONFIRMATION answers yes to every prompt the
                            // shell would otherwise show, including prompts to overwrite.
                            if (!confirm)
                                FileOp.fFlags |= Win32Defs.ShellFileFlags.FOF_NOCONFIRMATION;

                            FileOp.pFrom = sourceName + '\0';
                            FileOp.pTo = targetName + '\0';

                            // SHFileOperation returns zero on success, and any other value is
                            // reported as false.
                            if (Shell32.SHFileOperation(ref FileOp) != 0)
                            returnValue = false;
		}
		catch
		{
                        returnValue = false;
		}
                        finally
                        {
                            _Active = false;
                        }

                        return returnValue;
		}

                /// <summary>
                /// Desc : Moves a file from one location to another
                /// </summary>
                /// <param name="sourceName">Original file name (FQDN)</param>
                /// <param name="targetName">Target file name (FQDN)</param>
                /// <returns>Returns true if the file name is successfully moved.</returns>
                public static bool MoveFile(String sourceName, String targetName)
                {
                    // Confirmation stays on by default.
                    return MoveFile(sourceName, targetName, true);
                }

                /// <summary>
                /// Desc : Moves a group of files into a directory location
                /// </summary>
                /// <param name="fileSourceName">Array of string values that contains file names to move</param>
                /// <param name="directoryTargetName">Name of target directory</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <returns>true if the file names are successfully moved.</returns>
                public static bool MoveFiles(String[] fileSourceName, string directoryTargetName, bool confirm)
                {
                    // A null or empty list is reported as moved without calling the shell.
                    if (((fileSourceName == null)) || (fileSourceName.Length == 0))
                        return true;

                    String filesToMove = "";
                    StringBuilder builder = new StringBuilder();

                    for (int i = 0; i < fileSourceName.Length; i++)
                    {
                        builder.Append(fileSourceName[i]);
                        builder.Append("\0");
                    }
                    filesToMove = builder.ToString();

                    // MoveFile appends another '\0' after the last name's own terminator. The list
                    // therefore reaches the shell ending in at least two nulls, which is what
                    // marks its end.
                    return MoveFile(filesToMove, directoryTargetName, confirm);
                }

                /// <summary>
                /// Desc : Moves a group of files into a directory location
                /// </summary>
                /// <param name="fileSourceName">Array of string values that contains file names to move</param>
                /// <param name="directoryTargetName">Name of target directory</param>
                /// <returns>true if the file names are successfully moved.</returns>
                public static bool MoveFiles(String[] fileSourceName, string directoryTargetName)
                {
                    return MoveFiles(fileSourceName, directoryTargetName, true);
                }

                /// <summary>
                /// Desc : Move a file to the recycle bin using the native windows shell
                /// </summary>
                /// <param name="file">Fully Qualified Path and File Name of the file to delete</param>
                /// <param name="confirm">Handle any user interaction with a erro dialog</param>
                /// <returns></returns>
                public static bool DeleteFileToRecycleBin(String file, bool confirm)
                {
                    // Same result rule as MoveFile: false on a non-zero shell result or an
                    // exception.
                    bool returnValue = true;
                        try
                        {
                            _Active = true;

                            Shell32.SHFILEOPSTRUCT FileOp = new Shell32.SHFILEOPSTRUCT();

                            FileOp.wFunc = Convert.ToUInt32(Win32Defs.FileFunc.FO_DELETE);
                            // FOF_ALLOWUNDO is what sends the items to the recycle bin. Without it
                            // the shell deletes them permanently. Plain assignment here means this
                            // is the only flag before the confirm check.
                            FileOp.fFlags = Win32Defs.ShellFileFlags.FOF_ALLOWUNDO;

                            if (!confirm)
                                FileOp.fFlags |= Win32Defs.ShellFileFlags.FOF_NOCONFIRMATION;

                            FileOp.pFrom = file + '\0';
                            // FO_DELETE takes no destination.
                            FileOp.pTo = null;

                            if (Shell32.SHFileOperation(ref FileOp) != 0)
                            returnValue = false;
                    }
                    catch
                    {
                        returnValue = false;
                    }
                        finally
                        {
                            _Active = false;
                        }

                        return returnValue;
                    }

                /// <summary>
                /// Desc : Moves a set of files to the recycle bin using the native windows shell
                /// </summary>
                /// <param name="files">Array of fully qualified path and file names to delete</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <returns></returns>
                public static bool DeleteFilesToRecycleBin(String[] files, bool confirm)
                {
                    // A null or empty array deletes nothing and returns true.
                    if (((files == null)) || (files.Length == 0))
                        return true;

                    StringBuilder builder = new StringBuilder();

                    // Builds the same null-separated list as CopyFiles. DeleteFileToRecycleBin
                    // then adds the final terminator.
                    for (int i = 0; i < files.Length; i++)
                    {
                        builder.Append(files[i]);
                        builder.Append("\0");
                    }

                    return DeleteFileToRecycleBin(builder.ToString(), confirm);
                }

                /// <summary>
                /// Desc : Moves a set of files to the recycle bin using the native windows shell
                /// </summary>
                /// <param name="files">String Collection of fully qualified path and file names to delete</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <returns></returns>
                public static bool DeleteFilesToRecycleBin(StringCollection files, bool confirm)
                {
                    // Same rule for the collection overload: null or empty means nothing to do and
                    // true.
                    if (((files == null)) || (files.Count == 0))
                        return true;

                    StringBuilder builder = new StringBuilder();

                    // Same list layout as the array overload. An empty entry here would also end
                    // the list early.
                    for (int i = 0; i < files.Count; i++)
                    {
                        builder.Append(files[i]);
                        builder.Append("\0");
                    }

                    return DeleteFileToRecycleBin(builder.ToString(), confirm);
                }

                /// <summary>
                /// Desc : Move a folder to the recycle bin using the native windows shell
                /// </summary>
                /// <param name="folder">Fully Qualified Path to the folder to delete</param>
                /// <param name="confirm">Handle any user interaction with a erro dialog</param>
                /// <returns></returns>
                public static bool DeleteFolderToRecycleBin(String folder, bool confirm)
                {
                    bool returnValue = true;
                        try
                        {
                            _Active = true;

                            Shell32.SHFILEOPSTRUCT FileOp = new Shell32.SHFILEOPSTRUCT();

                            FileOp.wFunc = Convert.ToUInt32(Win32Defs.FileFunc.FO_DELETE);
                            // Recycle-bin delete, with the same flag rules as
                            // DeleteFileToRecycleBin.
                            FileOp.fFlags = Win32Defs.ShellFileFlags.FOF_ALLOWUNDO;

                            if (!confirm)
                                FileOp.fFlags |= Win32Defs.ShellFileFlags.FOF_NOCONFIRMATION;

                            FileOp.pFrom = folder + '\0';
                            FileOp.pTo = null;

                            if (Shell32.SHFileOperation(ref FileOp) != 0)
                            returnValue = false;
                        }
                        catch
                        {
                            returnValue = false;
                        }
                        finally
                        {
                            _Active = false;
                        }

                        // A zero shell result is trusted only if the folder is really gone. If it
                        // still exists at that path, the method returns false.
                        if (returnValue)
                            return (!Directory.Exists(folder));
                        else return returnValue;
                }
	}
}
