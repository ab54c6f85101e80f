using System;

namespace IXVEVO.CUE.Utilities.Win32
{
	/// <summary>
	/// Win32 definitions shared by the native shell wrappers.
	/// </summary>
	public sealed class Win32Defs
	{
		/// <summary>
		/// The operation SHFileOperation performs (SHFILEOPSTRUCT.wFunc).
		/// </summary>
		public enum FileFunc : uint
		{
			FO_MOVE = 0x0001,
			FO_COPY = 0x0002,
			FO_DELETE = 0x0003,
			FO_RENAME = 0x0004
		}

		/// <summary>
		/// Options of a shell file operation (SHFILEOPSTRUCT.fFlags).
		/// </summary>
		[Flags]
		public enum ShellFileFlags : ushort
		{
			/// <summary>
			/// pTo holds one destination for each name in pFrom rather than one folder for all.
			/// </summary>
			FOF_MULTIDESTFILES = 0x0001,
			FOF_CONFIRMMOUSE = 0x0002,
			/// <summary>
			/// No progress dialog.
			/// </summary>
			FOF_SILENT = 0x0004,
			/// <summary>
			/// A name already taken at the destination gets a new name instead of being replaced.
			/// </summary>
			FOF_RENAMEONCOLLISION = 0x0008,
			/// <summary>
			/// Answers yes to every prompt, including the prompt to replace a file.
			/// </summary>
			FOF_NOCONFIRMATION = 0x0010,
			/// <summary>
			/// Fills hNameMappings with the names given on collision; free it with
			/// SHFreeNameMappings.
			/// </summary>
			FOF_WANTMAPPINGHANDLE = 0x0020,
			/// <summary>
			/// A delete moves the items to the recycle bin instead of removing them for good.
			/// </summary>
			FOF_ALLOWUNDO = 0x0040,
			/// <summary>
			/// A wildcard name in pFrom matches files only, not folders.
			/// </summary>
			FOF_FILESONLY = 0x0080,
			FOF_SIMPLEPROGRESS = 0x0100,
			/// <summary>
			/// Creates a missing destination folder without asking.
			/// </summary>
			FOF_NOCONFIRMMKDIR = 0x0200,
			FOF_NOERRORUI = 0x0400,
			FOF_NOCOPYSECURITYATTRIBS = 0x0800
		}

		private Win32Defs()
		{
		}
	}
}
