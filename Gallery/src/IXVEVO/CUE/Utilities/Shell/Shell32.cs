using System;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Utilities.Win32;

namespace IXVEVO.CUE.Utilities.Shell
{
	/// <summary>
	/// Native shell32 declarations used by ShellFileOperations.
	/// </summary>
	public sealed class Shell32
	{
		/// <summary>
		/// Describes one SHFileOperation call. pFrom and pTo are lists of names, each ended by a
		/// null character, with one more null after the last name. The strings are passed as
		/// Unicode, which keeps the null characters inside the lists.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct SHFILEOPSTRUCT
		{
			public IntPtr hwnd;
			public uint wFunc;
			public string pFrom;
			public string pTo;
			public Win32Defs.ShellFileFlags fFlags;
			/// <summary>
			/// Set by the shell when the user cancelled any part of the operation.
			/// </summary>
			[MarshalAs(UnmanagedType.Bool)]
			public bool fAnyOperationsAborted;
			/// <summary>
			/// With FOF_WANTMAPPINGHANDLE: a block holding the number of mappings (an int) followed
			/// by a pointer to that many SHNAMEMAPPING entries.
			/// </summary>
			public IntPtr hNameMappings;
			public string lpszProgressTitle;
		}

		/// <summary>
		/// Old and new name of one item the shell renamed on collision.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		public struct SHNAMEMAPPING
		{
			public string pszOldPath;
			public string pszNewPath;
			public int cchOldPath;
			public int cchNewPath;
		}

		/// <summary>
		/// Copies, moves, renames or deletes the items in pFrom. Returns zero on success.
		/// </summary>
		[DllImport("shell32.dll", CharSet=CharSet.Unicode)]
		public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

		/// <summary>
		/// Frees the hNameMappings block an operation returned.
		/// </summary>
		[DllImport("shell32.dll")]
		public static extern void SHFreeNameMappings(IntPtr hNameMappings);

		private Shell32()
		{
		}
	}
}
