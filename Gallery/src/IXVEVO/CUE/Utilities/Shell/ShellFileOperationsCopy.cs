using System;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities.Win32;

namespace IXVEVO.CUE.Utilities.Shell
{
	public sealed partial class ShellFileOperations
	{
                /// <summary>
                /// Desc : Copies a file, or a null-separated list of files, using the native Windows Shell
                /// </summary>
                /// <param name="sourceName">Original file name (FQDN), or names each ended by '\0'</param>
                /// <param name="targetName">Target file name or directory (FQDN)</param>
                /// <param name="confirm">Handle any user interaction with a error dialog</param>
                /// <param name="renameOnCollision">Specifies whether to rename files on collision or not</param>
                /// <param name="wantNameMappings">Indicates whether the name mapping should be created</param>
                /// <param name="nameMappings">Output array with the source and new names of the files renamed on collision</param>
                /// <returns>Returns true if the files are successfully copied.</returns>
                public static bool CopyFile(String sourceName, string targetName, bool confirm, bool renameOnCollision, bool wantNameMappings, ref Shell32.SHNAMEMAPPING[] nameMappings)
                {
                    bool returnValue = true;

                        try
                        {
                            _Active = true;

                            Shell32.SHFILEOPSTRUCT FileOp = new Shell32.SHFILEOPSTRUCT();

                            FileOp.wFunc = Convert.ToUInt32(Win32Defs.FileFunc.FO_COPY);

                            if (!confirm)
                                FileOp.fFlags |= Win32Defs.ShellFileFlags.FOF_NOCONFIRMATION;
                            if (renameOnCollision)
                                FileOp.fFlags |= Win32Defs.ShellFileFlags.FOF_RENAMEONCOLLISION;
                            if (wantNameMappings)
                                FileOp.fFlags |= Win32Defs.ShellFileFlags.FOF_WANTMAPPINGHANDLE;

                            FileOp.pFrom = sourceName + '\0';
                            FileOp.pTo = targetName + '\0';

                            if (Shell32.SHFileOperation(ref FileOp) != 0)
                            returnValue = false;

                            // The mapping block lists the files given a new name on collision; it
                            // is copied out and freed here.
                            if (FileOp.hNameMappings != IntPtr.Zero)
                            {
                                int count = Marshal.ReadInt32(FileOp.hNameMappings);
                                IntPtr mapping = Marshal.ReadIntPtr(FileOp.hNameMappings, IntPtr.Size);
                                int size = Marshal.SizeOf(typeof(Shell32.SHNAMEMAPPING));

                                nameMappings = new Shell32.SHNAMEMAPPING[count];
                                for (int i = 0; i < count; i++)
                                {
                                    nameMappings[i] = (Shell32.SHNAMEMAPPING)Marshal.PtrToStructure(new IntPtr(mapping.ToInt64() + i * size), typeof(Shell32.SHNAMEMAPPING));
                                }
                                Shell32.SHFreeNameMappings(FileOp.hNameMappings);
                            }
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
	}
}
